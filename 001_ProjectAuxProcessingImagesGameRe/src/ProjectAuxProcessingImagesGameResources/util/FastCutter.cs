using RenderGDIFast.main;
using System.Drawing;

namespace ProjectAuxProcessingImagesGameResources.util
{
    public class FastCutter
    {
        public static Bitmap Cut(Bitmap image)
        {
            // Pixel reads go through the fast reader between Begin and End; the bounds are found
            // before End releases it.
            FastBitmapGDI fpc = new FastBitmapGDI(image);
            fpc.Begin();

            Point p1, p2;
            // The box starts inverted, p1 at the far corner and p2 at the origin, so any visible
            // pixel pulls both ends in.
            p1 = new Point(image.Width - 1, image.Height - 1);
            p2 = new Point(0, 0);

            for(int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    // Any pixel with nonzero alpha counts as content, even if almost transparent.
                    if (fpc.GetPixelFast(x,y).A > 0)
                    {
                        if(x < p1.X)
                        {
                            p1 = new Point(x, p1.Y);
                        }
                        if(y < p1.Y)
                        {
                            p1 = new Point(p1.X, y);
                        }

                        if(x > p2.X)
                        {
                            p2 = new Point(x, p2.Y); 
                        }
                        if (y > p2.Y)
                        {
                            p2 = new Point(p2.X, y);
                        }
                    }
                }
            }

            fpc.End();

            // With no visible pixel p2 stays left of or above p1: there is nothing to crop, so a
            // copy of the whole image is returned, as for a one-pixel image.
            if (p2.X < p1.X || p2.Y < p1.Y) return new Bitmap(image);

            // The crop is inclusive of both corners, hence the +1. It starts blank, so only the
            // cropped area is drawn into it.
            Bitmap bmpNovo=new Bitmap(p2.X - p1.X + 1, p2.Y - p1.Y + 1);
            Graphics gBmpNow=Graphics.FromImage(bmpNovo);
            gBmpNow.DrawImage(image, new Rectangle(0, 0, bmpNovo.Width, bmpNovo.Height), new Rectangle(p1.X, p1.Y, p2.X - p1.X + 1, p2.Y - p1.Y + 1),GraphicsUnit.Pixel);


            return bmpNovo;
        }
    }
}
