/*
 * Draws a "forbidden" cursor texture, a circle with a diagonal stroke in the given colour and pen
 * width, then wraps it in a FastBitmapGDI named for the renderer. The nested Testes class opens a
 * modal form that paints the raw texture for a visual check.
 */
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.infraestrutura
{
    public class CursorProibido
    {
        public Bitmap texturaCursorProibido;
        public FastBitmapGDI imageCursor;
        public CursorProibido(int sizeX, int sizeY, Color corCursor, float sizeLine)
        {
            Size size = new Size(sizeX, sizeY);
            // The canvas is enlarged by sizeLine + 1 so the outer half of the pen is not cut at
            // the right and bottom edges; for example, 45x45 with a line of 4.3 gives 45 + 5 = 50,
            // a 50x50 canvas.
            texturaCursorProibido = new Bitmap(size.Width + (int)(sizeLine + 1), size.Height + (int)(sizeLine + 1));

            Graphics graph = Graphics.FromImage(texturaCursorProibido);
            // relaySize scales the 6-pixel inset of the diagonal inversely with the cursor size:
            // 35 / 45 ≈ 0.78 gives an inset of about 4.7 pixels.
            float relaySize = 35f / sizeX;
            Pen pen = new Pen(new SolidBrush(corCursor), sizeLine);
            graph.DrawEllipse(pen, 0, 0, size.Width, size.Height);
            graph.DrawLine(pen, 6f * relaySize, 6f * relaySize, (size.Width) - 6f * relaySize, (size.Height) - 6f * relaySize);

            // Scales the enlarged canvas back down to sizeX by sizeY, so the whole drawing, pen
            // overhang included, fits the requested size.
            texturaCursorProibido = new Bitmap(texturaCursorProibido, sizeX, sizeY);
            imageCursor = new FastBitmapGDI(texturaCursorProibido, 0,0);
            imageCursor.AsANormalImage();
            imageCursor.name = "cursorProibicao";
        }

        public class Testes
        {
            CursorProibido cursor;
            public Testes() { CenarioVisualizacaoImagem(); }

            private void CenarioVisualizacaoImagem()
            {
                cursor = new CursorProibido(45,45,Color.Red,4.3f);
                Form wndtests = new Form() { Size = new Size(800, 600), Location = new Point(0, 0) };
                wndtests.Paint += WndTestes_Paint;
                wndtests.ShowDialog();

            }

            private void WndTestes_Paint(object sender, PaintEventArgs e)
            {
                if (cursor != null)
                {
                    e.Graphics.Clear(Color.Black);
                    e.Graphics.DrawImage(cursor.texturaCursorProibido, 50, 50);
                }
            }
        }
    }
}
