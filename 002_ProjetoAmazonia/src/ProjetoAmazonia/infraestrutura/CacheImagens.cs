/*
 * Caches images loaded from files, keyed by file name, in three static dictionaries that every
 * caller shares for the lifetime of the process. On first request, GetImage loads a FastBitmapGDI
 * through UtilAmazonia and also stores an ObjetoUnidimensional under the same key. ResizeImage
 * later clones that object and resizes the clone into a fresh image. GetBitmapGDI keeps its own
 * dictionary of plain Bitmaps, so the two lookups never share entries.
 */
using classeObjeto3dTestes;
using ProjetoAmazonia.Utils;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ProjetoAmazonia.infraestrutura
{
    public class CacheImagens
    {
        static Dictionary<string, Bitmap> bitmaps = new Dictionary<string, Bitmap>();
        static Dictionary<string, FastBitmapGDI> imagesInCache = new Dictionary<string, FastBitmapGDI>();
        static Dictionary<string, ObjetoUnidimensional> objetosInCache = new Dictionary<string, ObjetoUnidimensional>();

        public static FastBitmapGDI GetImage(string fileNameImage, MyVetor dims)
        {
            

            // A cache hit returns the stored instance itself, so all callers share one object, and
            // the dims argument of later calls is ignored.
            if (imagesInCache.ContainsKey(fileNameImage))
            {
                FastBitmapGDI imageCopia = imagesInCache[fileNameImage];
                return imageCopia;
            }

            FastBitmapGDI cachedImage = UtilAmazonia.GetImage(fileNameImage, dims);
            imagesInCache.Add(fileNameImage, cachedImage); 
            // This is the only place objects are stored, so ResizeImage works only for names first
            // requested through GetImage.
            objetosInCache.Add(fileNameImage, new ObjetoUnidimensional(fileNameImage, dims));
            return cachedImage;
        }

        public static FastBitmapGDI ResizeImage(string fileNameImage, MyVetor newdims)
        {

            try
            {
                // Cloning leaves the cached object unchanged; an unknown key throws and ends in
                // the null return below.
                ObjetoUnidimensional objeto3dClone = objetosInCache[fileNameImage].Clone();
                objeto3dClone.Resize(newdims);
                return new FastBitmapGDI(objeto3dClone.imageOut, 0, 0);
            }
            catch (Exception e)
            {
                string erro = e.Message;
            }
            return null;
        }

        public static Bitmap GetBitmapGDI(string fileNameImage)
        {

            if (bitmaps.ContainsKey(fileNameImage))
            {
                Bitmap image = bitmaps[fileNameImage];
                return image;
            }

            Bitmap bitmap = new Bitmap(fileNameImage);
            bitmaps.Add(fileNameImage, bitmap);

            return bitmap;
        }
    }
}
