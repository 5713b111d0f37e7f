/*
 * Draws a plus-sign cursor as two filled bars on a 150x150 canvas, trims the canvas with
 * FastCutter, scales it to sizeX by sizeY and wraps it in a FastBitmapGDI. The nested Testes class
 * shows the trimmed texture on a modal form.
 */
using ProjectAuxProcessingImagesGameResources.util;
using RenderGDIFast.main;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.infraestrutura.currsores
{
    internal class CursorMais
    {
        public Bitmap textura;
        public FastBitmapGDI imageCursor;

        public CursorMais(int sizeX, int sizeY, Color corCursor, float sizeLine)
        {
            Size size = new Size(sizeX, sizeY);
            textura = new Bitmap(150, 150);

            SolidBrush brush = new SolidBrush(corCursor);
            Pen pen = new Pen(brush, sizeLine);
            Graphics graph = Graphics.FromImage(textura);

            // The plus is always drawn at a fixed 30-pixel size whatever sizeX and sizeY are; only
            // the final resize supplies the scale.
            float espessuraBarra = 8;
            float comprimentoBarra = 30;
            // Centres each bar across the other: (30 / 2) - (8 / 2) = 11, so the horizontal bar
            // spans y 11 to 19 and the vertical bar x 11 to 19, crossing around (15, 15).
            float posx = (comprimentoBarra/2) - (espessuraBarra / 2);
            float posy = (comprimentoBarra / 2) - (espessuraBarra / 2);
            RectangleF recHorizontal = new RectangleF(0, posy, comprimentoBarra, espessuraBarra);
            RectangleF recVertical = new RectangleF(posx, 0, espessuraBarra, comprimentoBarra);
            graph.FillRectangle(brush, recVertical);
            graph.FillRectangle(brush, recHorizontal);

            // Because the cut comes first, the resize works on what Cut returns rather than on the
            // mostly empty 150x150 canvas.
            textura = FastCutter.Cut(textura);
            textura = new Bitmap(textura, sizeX, sizeY);
            imageCursor = new FastBitmapGDI(textura, 0, 0);
            imageCursor.AsANormalImage();
            imageCursor.name = "cursorsMais";
        }

        public class Testes
        {
            CursorMais cursor;
            public Testes() { CenarioVisualizacaoImagem(); }

            private void CenarioVisualizacaoImagem()
            {
                cursor = new CursorMais(60, 60, Color.Green, 1f);
                Form wndtests = new Form() { Size = new Size(800, 600), Location = new Point(0, 0) };
                wndtests.Paint += WndTestes_Paint;
                wndtests.ShowDialog();

            }

            private void WndTestes_Paint(object sender, PaintEventArgs e)
            {
                if (cursor != null)
                {
                    e.Graphics.Clear(Color.Black);
                    e.Graphics.DrawImage(cursor.textura, 50, 50);
                }
            }
        }
    }
}
