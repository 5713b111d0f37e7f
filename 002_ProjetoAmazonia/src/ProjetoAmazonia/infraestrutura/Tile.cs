/*
 * Turns a flat texture into an isometric tile. Both constructors scale the source image to dims
 * and then call MakeTile. MakeTile treats each pixel (j, i) as the 3D point (j, 0, i), projects it
 * with a shared MyTransformacaoIsometrica, and writes its colour into TexturaTile at the projected
 * 2D spot. The nested Testes class loads a grass image at 65x65 and paints the result on a form.
 */
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ProjetoAmazonia.infraestrutura
{


    public class Tile
    {
        /// <summary>
        /// Static, so every tile uses the same transform instance.
        /// </summary>
        static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();
        public string fileNameImageTile;
        Bitmap image;

        public Bitmap TexturaTile { get; set; }

        public Tile(string fileNameImageTile, MyVetor dims)
        {
            Bitmap originalImage  = new Bitmap(fileNameImageTile);
            image = new Bitmap(originalImage, (int)dims.X, (int)dims.Y);
            MakeTile();
        }

        public Tile(Bitmap texturaTile, MyVetor dims)
        {
            image = new Bitmap(texturaTile, (int)dims.X, (int)dims.Y);
            MakeTile();
        }

        public void MakeTile()
        {
                var allPixelTextura = new List<MyVetor>();

                for (int i = 0; i < image.Height; i++)
                {
                    for (int j = 0; j < image.Width; j++)
                    {
                        Color cor = image.GetPixel(j, i);
                        // The row index i becomes the third coordinate and the second is 0, which
                        // places the image on a horizontal plane before projection.
                        var pixel = new MyVetor(new double[] { j, 0, i });
                        pixel.cor = Color.FromArgb(cor.A, cor);
                        allPixelTextura.Add(pixel);
                    }
                }

                //Ponto no canto inferior direito.
                MyVetor max2D = isometrica.GetPonto2D(allPixelTextura[allPixelTextura.Count - 1]);
                // The output size comes from the projection of the last pixel, (width-1, 0,
                // height-1), plus 3 pixels of margin. This is a precondition: every other
                // projected pixel must fall inside these bounds, because SetPixel throws outside
                // them.
                TexturaTile = new Bitmap((int)max2D.X + 3, (int)max2D.Y + 3);
                for (int i = 0; i < allPixelTextura.Count; i++)
                {
                    MyVetor ponto2D = isometrica.GetPonto2D(allPixelTextura[i]);
                    // Pixels are written in row order, so when several source pixels truncate to
                    // the same spot the later one wins; spots that no pixel hits keep the new
                    // bitmap's initial transparent value.
                    TexturaTile.SetPixel((int)ponto2D.X, (int)ponto2D.Y, allPixelTextura[i].cor);
                }
           
        }

        public class Testes
        {
            Tile umTile;
            public Testes() { CenarioVisualizacaoUmTile(); }

            private void CenarioVisualizacaoUmTile()
            {
                 string fileNameImageTile = @"tiles images/grass_green_block_256x.png";
                umTile = new Tile(fileNameImageTile, new MyVetor(new double[] { 65,65 }));
                Form wndtests = new Form();
                wndtests.Paint += WndTestes_Paint;
                wndtests.ShowDialog();

            }

            private void WndTestes_Paint(object sender, PaintEventArgs e)
            {
                if(umTile != null)
                {
                    e.Graphics.Clear(Color.Black);
                    e.Graphics.DrawImage(umTile.TexturaTile, 50, 50);
                }
            }
        }
    }
}
