/*
 * Draws an arrow cursor as a filled eight-point polygon on a 100x100 canvas, trims it with
 * FastCutter, scales it to sizeX by sizeY and wraps it in a FastBitmapGDI. The nested Testes class
 * paints the texture on a modal form for a visual check.
 */
using ProjectAuxProcessingImagesGameResources.util;
using RenderGDIFast.main;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.infraestrutura.currsores
{
    public class CursorSetaEquacaoDeProducao
    {
        public Bitmap textura;
        public FastBitmapGDI imageCursor;

        public CursorSetaEquacaoDeProducao(int sizeX, int sizeY, Color corCursor, float sizeLine)
        {
            Size size = new Size(sizeX, sizeY);
            textura = new Bitmap(100, 100);

            Graphics graph = Graphics.FromImage(textura);
            float relaySize = 35f / sizeX;
            SolidBrush brush = new SolidBrush(corCursor);
            Pen pen = new Pen(brush, sizeLine);

            // The shaft runs from x 0 to 10 between y 10 and 20; the head widens to y 0 to 30 at x
            // 10 and narrows to the tip at (20, 15). Point h repeats a to close the outline, which
            // FillPolygon would close on its own anyway.
            Point a = new Point(0, 10);
            Point b = new Point(10, 10);
            Point c = new Point(10, 0);
            Point d = new Point(20, 15);
            Point e = new Point(10, 30);
            Point f = new Point(10, 20);
            Point g = new Point(0, 20);
            Point h = new Point(0, 10);

            List<Point> lp = new List<Point>() { a, b, c, d, e, f, g, h };

            // The filled shape covers roughly the top-left 20 by 30 pixels of the canvas, leaving
            // the rest empty before the cut.
            graph.FillPolygon(brush, lp.ToArray());

            textura = FastCutter.Cut(textura);
            // Resizing to sizeX by sizeY ignores the proportions of what Cut returns, so a square
            // size such as the test's 60x60 changes the arrow's aspect.
            textura = new Bitmap(textura, sizeX, sizeY);
            imageCursor = new FastBitmapGDI(textura, 0, 0);
            imageCursor.AsANormalImage();
            imageCursor.name = "cursorSeta";
        }

        public class Testes
        {
            CursorSetaEquacaoDeProducao cursor;
            public Testes() { CenarioVisualizacaoImagem(); }

            private void CenarioVisualizacaoImagem()
            {
                cursor = new CursorSetaEquacaoDeProducao(60, 60, Color.Green, 4.3f);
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
