/*
 * Builds a crosshair cursor, a circle crossed by a vertical and a horizontal line, and passes it
 * through Tile so it becomes an isometric texture lying on the ground plane. SetPosition turns a
 * mouse position in a View3D into a 3D location with UtilAmazonia.GetLocation and stores it on the
 * FastBitmapGDI; GetPosition reads that location back. The nested Testes class opens a View3D,
 * adds the cursor image to its image list and moves the cursor on each mouse move, printing the
 * mouse, cursor, window and container positions.
 */
using ProjetoAmazonia.Utils;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.infraestrutura
{
    public class CursorTile
    {
        public Bitmap texturaCursor2D;
        public FastBitmapGDI imageCursor;

        /// <summary>
        /// These hold the size passed to the constructor; the texture that Tile produces is derived
        /// from it by the isometric projection, so its dimensions need not match.
        /// </summary>
        public int SizeX;
        public int SizeY;

        public CursorTile(int sizeX, int sizeY, Color corCursor, float sizeLine)
        {
            SizeX = sizeX;
            SizeY = sizeY;

            Size size = new Size(sizeX, sizeY);
            texturaCursor2D = new Bitmap(size.Width, size.Height);

            Graphics graph = Graphics.FromImage(texturaCursor2D);
            Pen pen = new Pen(new SolidBrush(corCursor), sizeLine);
            graph.DrawEllipse(pen, 0, 0, size.Width, size.Height);
            graph.DrawLine(pen, size.Width / 2, 0, size.Width / 2, size.Height);
            graph.DrawLine(pen, 0, size.Height / 2, size.Width, size.Height / 2);

            // Tile reprojects every pixel of the flat drawing, so the cursor's final image is
            // TexturaTile rather than texturaCursor2D.
            Tile tile = new Tile(texturaCursor2D, new MyVetor(new double[] { size.Width, size.Height }));

            imageCursor = new FastBitmapGDI(tile.TexturaTile, 0, 0) ;
            imageCursor.name = "cursor3D";
            imageCursor.AsANormalImage();
        }

        public void SetPosition(int mousePosX, int mousePosY, View3D view)
        {
            // The 3D position is recomputed from screen coordinates on every call; nothing from
            // the previous position is kept.
            imageCursor.SetPos3d(UtilAmazonia.GetLocation(mousePosX, mousePosY, 0, false,view));
        }


        public MyVetor GetPosition()
        {
            return imageCursor.GetPos3D();
        }

        public class Testes
        {
            CursorTile cursor;
            View3D wndTests;
            public Testes() { CenarioVisualizacaoCursor(); }

            private void CenarioVisualizacaoCursor()
            {
                wndTests = new View3D();
                wndTests.pcBxContainer.MouseMove += WndTests_MouseMove;

                cursor = new CursorTile(35, 35, Color.Yellow, 3f);
                cursor.SetPosition(50,50,wndTests);
                wndTests.images.Add(cursor.imageCursor);
                wndTests.BackColor = Color.Black;
                wndTests.Show();
                wndTests.Loop();
            
            }

            private string StrPosition(string caption, int x, int y)
            {
                return caption + ": < " + x.ToString() + ", " + y.ToString() + ">";
            }

            private void WndTests_MouseMove(object sender, MouseEventArgs e)
            {

                cursor.SetPosition(e.X, e.Y, wndTests);

                // Old messages are cleared before the four readouts for this move are sent.
                wndTests.mensagens.ClearMessages();
                wndTests.mensagens.SendMessage(StrPosition("mouse a: ", e.X, e.Y));
                wndTests.mensagens.SendMessage(StrPosition("cursor a: ", (int)cursor.GetPosition().X, (int)cursor.GetPosition().Y));
                wndTests.mensagens.SendMessage(StrPosition("location tela: ", wndTests.Location.X, wndTests.Location.Y));
                wndTests.mensagens.SendMessage(StrPosition("location container: ", wndTests.pcBxContainer.Location.X, wndTests.pcBxContainer.Location.Y));
                
                // Both the container and the form are refreshed so that the moved cursor and the
                // new messages are redrawn.
                wndTests.pcBxContainer.Refresh();
                wndTests.Refresh();

            }

        }
    }
}
