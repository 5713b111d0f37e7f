/*
 * Builds a road cursor by rendering a short RoadImage from grid point (0,0) to (0,5) on the given
 * GridCityImage. It trims the result with FastCutter, scales it to sizeX by sizeY and wraps it in
 * a FastBitmapGDI.
 */
using MyGameOfResources3_0.main.City;
using ProjectAuxProcessingImagesGameResources.util;
using ProjectRecursos.main;
using RenderGDIFast.main;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.infraestrutura.currsores
{
    public class CursorEstrada
    {
        public Bitmap textura;
        public FastBitmapGDI imageCursor;

        public CursorEstrada(int sizeX, int sizeY, float sizeLine, GridCityImage grid)
        {
            Size size = new Size(sizeX, sizeY);
            textura = new Bitmap(150, 150);

            RoadImage roadImage = new RoadImage(new Point(0, 0), new Point(0, 5), true, grid);
            textura = roadImage.imageRoadBitmap;

            textura = FastCutter.Cut(textura);
            // Whatever area Cut returns is stretched to sizeX by sizeY, without keeping its
            // proportions.
            textura = new Bitmap(textura, sizeX, sizeY);

            imageCursor = new FastBitmapGDI(textura, 0, 0);
            imageCursor.AsANormalImage();
            imageCursor.name = "cursorsMais";
        }
    }
}
