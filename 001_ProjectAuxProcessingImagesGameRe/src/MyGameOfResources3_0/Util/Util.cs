using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace MyGameOfResources3_0.Util
{
    /*
    * FILE: MyGameOfResources3_0/ProjectResources/main/Util/Util.cs
        PURPOSE: Helper utilities for the MyGameOfResources3_0 resource project. Provides
            convenience functions used by game objects and the isometric
            renderer — placing a building on the city grid, image loading that
            closes the source file, Euclidean distance, image rotation, swap helpers,
            and conversion from 3D world vectors to 2D screen points.

        CLASS: Util
            - PUBLIC METHODS:
                - public static MyVetor PosicionaUmEdificioNoGrid(int xTile, int yTile, ObjetoUnidimensional objeto1)
                    DESCRIPTION: Returns the 2D isometric position where a building is drawn
                        on tile (xTile, yTile): grid position plus the tile vector minus the
                        object's dimensions, projected to 2D.

                - public Util()
                    DESCRIPTION: Default constructor for the helper class. Empty body.
                    INTEGRATION: Not necessary to construct; call static methods directly.

                - public static Bitmap LOADimageSafe(string filenameImage)
                    DESCRIPTION: Loads an image from disk. Opens a FileStream with
                        FileAccess.Read, constructs a Bitmap from that stream, then closes
                        and disposes the stream.
                    PARAMETERS: string filenameImage - path to image file to load.
                    RETURNS: Bitmap - resulting image bitmap.

                - public static double distance(MyVetor v1, MyVetor v2)
                    DESCRIPTION: Computes Euclidean distance between two 3D vectors (MyVetor).
                    RETURNS: double - distance sqrt((x1-x2)^2 + (y1-y2)^2 + (z1-z2)^2).

                - public static Bitmap RotateImage(Bitmap bitmap, float angle)
                    DESCRIPTION: Rotates a bitmap about its center by angle degrees and returns
                        a newly allocated Bitmap sized to contain the rotated pixels.
                        - Converts degrees to radians and computes cos/sin.
                        - Computes new bounding box dimensions (newWidth/newHeight).
                        - Creates a new Bitmap with same resolution as source.
                        - Uses Graphics with high quality interpolation/smoothing/pixel offset/
                          compositing modes.
                        - Translates graphics origin to image center, applies rotation, then
                          translates back and draws the original image.
                    PARAMETERS: Bitmap bitmap - source image (not modified by this call).
                        float angle - rotation angle in degrees (as used by Graphics.RotateTransform).
                    RETURNS: Bitmap - new bitmap with transparent background.

                - public static void swap(ref double n1, ref double n2)
                    DESCRIPTION: Swap two double variables.

                - public static void swap(ref int n1, ref int n2)
                    DESCRIPTION: Swap two int variables.

                - public static PointF GetPointFFrom3DVector(MyVetor vetor)
                    DESCRIPTION: Projects a 3D world vector (MyVetor) into an isometric screen
                        position using the static isometric transformer
                        (isometrica.GetPonto2D) and returns a PointF suitable for GDI+ drawing
                        calls (DrawPolygon, FillPolygon, DrawLine).
    */
    public class Util
    {
        /// <summary>
        /// Returns a screen position: the grid origin plus the tile vector minus the object's
        /// dimensions, projected to 2D. It needs instance() to have been called first, because it
        /// reads singletonGrid directly.
        /// </summary>
        public static MyVetor PosicionaUmEdificioNoGrid(int xTile, int yTile,classeObjeto3dTestes.ObjetoUnidimensional objeto1)
        {
            return isometrica.GetPonto2D(MyVetor.Add(ProjectRecursos.main.GridCityImage.instance().posicao3DGrid, MyVetor.Sub(ProjectRecursos.main.GridCityImage.singletonGrid.vectorsGrid[xTile, yTile], objeto1.dimensoes)));
        }

        static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();

        public Util()
        {

        }


        /// <summary>
        /// loads an image and closes the source file
        /// </summary>
        public static Bitmap LOADimageSafe(string filenameImage)
        {
            FileStream file = new FileStream(filenameImage, System.IO.FileMode.Open, FileAccess.Read);
            // A Bitmap built from a stream needs that stream for as long as the Bitmap lives, so a
            // copy is returned and the one read from the stream is disposed before it is closed.
            Bitmap image;
            using (Bitmap lida = new Bitmap(file)) image = new Bitmap(lida);
            file.Close(); file.Dispose();
            return image;
        }

        /// <summary>
        /// Euclidean distance between two vectors (MyVetor) in 3D
        /// </summary>
        public static double distance(MyVetor v1, MyVetor v2)
        {
            return Math.Sqrt((v1.X - v2.X) * (v1.X - v2.X) + (v1.Y - v2.Y) * (v1.Y - v2.Y) + (v1.Z - v2.Z) * (v1.Z - v2.Z));
        }

        /// <summary>
        /// rotate a bitmap
        /// </summary>
        public static Bitmap RotateImage(Bitmap bitmap, float angle)
        {
            var radians = angle * (float)Math.PI / 180;
            var cossine = (float)Math.Cos(radians);
            var sine = (float)Math.Sin(radians);
            var oldWidth = bitmap.Width;
            var oldHeight = bitmap.Height;
            // Bounding box of the rotated rectangle: w|cos| + h|sin|. For a 100x50 image at 90
            // degrees this gives 50x100.
            var newWidth = (int)(oldWidth * Math.Abs(cossine) + oldHeight * Math.Abs(sine));
            var newHeight = (int)(oldWidth * Math.Abs(sine) + oldHeight * Math.Abs(cossine));
            Bitmap rotated = new Bitmap(newWidth, newHeight);
            // Under Mono's libgdiplus a bitmap made with new Bitmap(w, h) reports 0 dpi, which
            // SetResolution refuses, so the resolution is copied only when there is one.
            if (bitmap.HorizontalResolution > 0) rotated.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
            using (var g = Graphics.FromImage(rotated))
            {
                g.Clear(Color.Transparent);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                // Integer halves; odd sizes shift the picture half a pixel.
                g.TranslateTransform(newWidth / 2, newHeight / 2);
                g.RotateTransform(angle);
                // Rotates about the source image's centre, which lands on the centre of the new
                // bitmap.
                g.TranslateTransform(-bitmap.Width / 2, -bitmap.Height / 2);
                g.DrawImage(bitmap, new Point(0, 0));
            }
            return rotated;
        }

        /// <summary>
        /// swap helpers
        /// </summary>
        public static void swap(ref double n1, ref double n2)
        {
            double tmp = n1;
            n1 = n2;
            n2 = tmp;
        }
        public static void swap(ref int n1, ref int n2)
        {
            int tmp = n1;
            n1 = n2;
            n2 = tmp;
        }


        /// <summary>
        /// a polygon between points require a PointF array
        /// so this method is helpfull to convert a 3d vetor
        /// to a 2d PointF
        /// </summary>
        public static PointF GetPointFFrom3DVector(MyVetor vetor) // xyz
        {
            // The returned point is not offset, so the caller must size its bitmap to fit
            // coordinates measured from the projection of the origin.
            MyVetor pntPosition = isometrica.GetPonto2D(vetor); // updating to current isometric position onto screen 2d;
            return new PointF((float)pntPosition.X, (float)pntPosition.Y);
        }
    }
}
