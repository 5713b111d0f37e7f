/*
 * Draws a dollar-sign cursor: a near-black filled disc, then two vertical strokes and two arcs
 * forming the S in the cursor colour. The drawing is then wrapped in a FastBitmapGDI. Stroke
 * positions and pen width scale with both the requested size and sizeLine, relative to a reference
 * of 45 pixels and a line of 3.5. The nested Testes class shows the result on a white form.
 */
using ProjectAuxProcessingImagesGameResources.util;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.infraestrutura.currsores
{
    public class CursorSifrao
    {
        public Bitmap texturaCursor2D;
        public FastBitmapGDI imageCursor;

        public int SizeX;
        public int SizeY;

        public CursorSifrao(int sizeX, int sizeY, Color corCursor, float sizeLine)
        {
            SizeX = sizeX;
            SizeY = sizeY;

            Size size = new Size(sizeX, sizeY);
            texturaCursor2D = new Bitmap(size.Width, size.Height);

            Graphics graph = Graphics.FromImage(texturaCursor2D);

            // The pen width grows with the square of sizeLine over 3.5; for 3.25 it is 3.25 *
            // (3.25 / 3.5) ≈ 3.02.
            Pen pen = new Pen(new SolidBrush(corCursor), sizeLine * (sizeLine / 3.5f));
            SolidBrush brush = new SolidBrush(Color.FromArgb(255, 5, 5, 5));

            // With the test values 35 and 3.25, escalaX = (35 / 45) * 0.93 ≈ 0.72, so the two
            // strokes sit about 2.2 pixels either side of the centre.
            float escalaX = (sizeX / 45f) * (sizeLine / 3.5f);
            float escalaY = (sizeY / 45f) * (sizeLine / 3.5f);

            float startAngulo = 75;
            float sweepAngulo = 270;
            float sweepAngulo2 = 270;
            float sweepAngulo3 = 255;
            // size.Width / 2 is integer division, so for a width of 35 the centre is 17, and the
            // arc box is 17 - 2.9 ≈ 14.1 pixels.
            float larguraArco = (size.Width / 2) - ((4 * escalaX));
            float alturaArco = (size.Height / 2) - ((4 * escalaY));

            graph.FillEllipse(brush, 0, 0, size.Width, size.Height);
            // The lower end of each stroke uses escalaY, so the strokes slant when sizeX and sizeY
            // differ and stand vertical when they are equal.
            graph.DrawLine(pen, (size.Width / 2) - (3 * escalaX), 0, (size.Width / 2) - (3 * escalaY), size.Height);
            graph.DrawLine(pen, (size.Width / 2) + (3 * escalaX), 0, (size.Width / 2) + (3 * escalaY), size.Height);
            // The upper arc is a square box swept 270 degrees from 75; the lower arc starts
            // alturaArco + 5 * escalaY down and sweeps 255 degrees from 270. GDI+ measures these
            // angles clockwise from the x-axis.
            graph.DrawArc(pen, (size.Width / 2) - (10 * escalaX), 5 * escalaY, larguraArco, larguraArco, startAngulo, sweepAngulo);
            graph.DrawArc(pen, (size.Width / 2) - (10 * escalaX), (alturaArco) + (5 * escalaY), larguraArco, alturaArco, sweepAngulo2, sweepAngulo3);

            // The bitmap is resized to the size it already has, which produces a new Bitmap with
            // the same content.
            texturaCursor2D = new Bitmap(texturaCursor2D, sizeX, sizeY);
            imageCursor = new FastBitmapGDI(texturaCursor2D, 0, 0);
            imageCursor.name = "cursorSifrao";
            imageCursor.AsANormalImage();
        }

        public class Testes
        {
            CursorSifrao cursor;
            public Testes() { CenarioVisualizacaoImagem(); }

            private void CenarioVisualizacaoImagem()
            {
                cursor = new CursorSifrao(35, 35, Color.Gold, 3.25f);
                Form wndtests = new Form() { Size = new Size(800, 600), Location = new Point(0, 0) };
                wndtests.Paint += WndTestes_Paint;
                wndtests.ShowDialog();

            }

            private void WndTestes_Paint(object sender, PaintEventArgs e)
            {
                if (cursor != null)
                {
                    e.Graphics.Clear(Color.White);
                    e.Graphics.DrawImage(cursor.texturaCursor2D, 50, 50);
                }
            }
        }
    }
}
