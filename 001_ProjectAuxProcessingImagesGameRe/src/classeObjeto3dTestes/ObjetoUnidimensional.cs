/*
 * Converts a 2D bitmap into a list of coloured 3D points and renders those points back into a 2D
 * bitmap. The constructors load and resize the input image, then Init fills pontos3d from the
 * pixels whose alpha exceeds AlphaChannel (BuildPontos3D) and rasterises them (BuildImage).
 * BuildImage, Resize, both Rotate overloads and DrawBox change pontos3d in place: SetMinVectors3D
 * moves the minimum corner to the origin, Resize scales each axis to dimensoes, and projection
 * through the shared transform fills imageOut. BuildObjeto3D is a separate static path that
 * samples three faces of a box against the image with BuildMapeamento3Dto2D. The ResolutionFaces
 * and AlphaChannel setters rebuild at once, so the object must already hold its points and
 * dimensions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using ProjetoMatrizesNaoQuadraticas;
using ProjectAuxProcessingImagesGameResources.main;
using MyGameOfResources3_0.Util;
using System.Linq;

namespace classeObjeto3dTestes
{
    /// <summary>
    /// Com escala, rotate, imagem, e dinamica entre pontos 8 por escala. 
    /// Por exemplo, ponto(100, 100, 100) corresponde a ponto (100 + k, 100 + k, 100 + k) de uma nova escala. 
    /// Mas os pontos intermediarios preservam as propriedades topologicas do objeto
    /// </summary>
    public class ObjetoUnidimensional
    {
        /// <summary>
        /// Imagem 2D que será transformada em objeto 3D
        /// </summary>
        public Bitmap imageIn { get; private set; }

        /// <summary>
        /// Imagen final do objeto 3D
        /// </summary>
        public Bitmap imageOut { get; private set; }

        /// <summary>
        /// One transform instance shared by every object; BuildImage, DrawBox, PointDrawBox and the
        /// path constructor read it, while other methods create their own
        /// MyTransformacaoIsometrica.
        /// </summary>
        private static MyTransformacaoIsometrica transformacao = new MyTransformacaoIsometrica();

        /// <summary>
        /// Side length, in pixels, of the square DrawPoint fills; nothing else in the class reads
        /// it.
        /// </summary>
        private int resolucaoParaDesenho = 4;

        /// <summary>
        /// Resolucao da face do objeto 3D
        /// </summary>
        public int ResolutionFaces
        {
            get
            {
                return this.resolucaoParaDesenho;
            }
            set
            {
                // Zero or negative values are ignored without error; any positive value runs a
                // full BuildImage, which also re-normalises and rescales pontos3d.
                if (value > 0)
                {
                    this.resolucaoParaDesenho = value;
                    BuildImage();
                }
            }
        }

        /// <summary>
        /// valor padrão = 15
        /// minimo=0
        /// maximo=255
        /// </summary>
        public byte AlphaChannel
        {
            get
            {
                return this._alphaChannelImages3d;
            }
            set
            {
                // For a byte the range test always holds, so the setter is gated only by pontos3d
                // and dimensoes being non-null. BuildPontos3D then rebuilds the points from
                // imageIn, so any earlier rotation or Centraliza is lost.
                if (value >= 0 && value <= 255 && this.pontos3d != null && this.dimensoes != null)
                {
                    this._alphaChannelImages3d = value;
                    BuildPontos3D();
                    BuildImage();
                }
            }
        }
        /// <summary>
        /// A pixel becomes a point only when its alpha is strictly greater than this; with the
        /// default 15, alphas 0 through 15 are skipped.
        /// </summary>
        private byte _alphaChannelImages3d = 15;

        /// <summary>
        /// pontos do objeto 3d
        /// </summary>
        public List<MyVetor> pontos3d = new List<MyVetor>();

        /// <summary>
        /// dimensoes do objeto 3d
        /// </summary>
        public MyVetor dimensoes { get; set; }

        /// <summary>
        /// Only the path constructor sets this; Clone and BuildObjeto3D leave it null.
        /// </summary>
        public string fileNameImageIn { get; set; }

        /// <summary>
        /// Indices into the eight-element corner lists in DrawBox. The three digits are X, Y, Z,
        /// with 1 meaning the maximum on that axis, so vertice101 is (Xmax, Ymin, Zmax).
        /// </summary>
        public const int vertice000 = 0;
        public const int vertice001 = 1;
        public const int vertice010 = 2;
        public const int vertice011 = 3;
        public const int vertice100 = 4;
        public const int vertice101 = 5;
        public const int vertice110 = 6;
        public const int vertice111 = 7;

        /// <summary>
        /// Stores a copy of the dimensions only; imageIn stays null and pontos3d stays the empty
        /// list from its initializer until Clone or BuildObjeto3D fill them.
        /// </summary>
        public ObjetoUnidimensional(MyVetor dimensoes)
        {
            this.dimensoes = dimensoes.Clone();
        }

        public ObjetoUnidimensional(Bitmap _imageIn, MyVetor dimensoes)
        {
            this.dimensoes = dimensoes.Clone();
            var t = new MyTransformacaoIsometrica();
            // The input is resized to the projection of the box size through GetPonto2D, truncated
            // to int, so the sprite and the box share one pixel scale.
            MyVetor pontoImagemIn = t.GetPonto2D(dimensoes);
            var s = new System.Drawing.Size((int)pontoImagemIn.X, (int)pontoImagemIn.Y);
            this.imageIn = new Bitmap(_imageIn, s);
            Init(dimensoes);
        }

        public ObjetoUnidimensional(string path, MyVetor dimensoes)
        {
            // Here the size comes from multiplying the dimensions by the shared transform's m32,
            // and Math.Abs keeps both sizes positive even if a projected component is negative.
            MyVetor vetorAux = MyVetor.Mul(dimensoes, transformacao.m32);
            var s = new System.Drawing.Size(Math.Abs((int)vetorAux.X), Math.Abs((int)vetorAux.Y));
            this.fileNameImageIn = path;
            // The file bitmap serves only as the source of the resized copy that replaces it on
            // the next line.
            this.imageIn = new Bitmap(path);
            this.imageIn = new Bitmap(imageIn, s);
            Init(dimensoes);
        }

        private void Init(MyVetor dimensoes)
        {
            // dimensoes is rebuilt from X, Y and Z alone, dropping any colour or extra components
            // of the argument. BuildPontos3D must run before BuildImage because BuildImage reads
            // the new pontos3d.
            this.pontos3d = new List<MyVetor>();
            this.dimensoes = new MyVetor(new double[3] { dimensoes.X, dimensoes.Y, dimensoes.Z });
            this.BuildPontos3D();
            this.BuildImage();
        }

        public ObjetoUnidimensional Clone()
        {
            // Copies dimensoes, imageIn and each point; fileNameImageIn, AlphaChannel and
            // ResolutionFaces keep their defaults in the copy.
            var newObjeto = new ObjetoUnidimensional(this.dimensoes);
            newObjeto.imageIn = new Bitmap(this.imageIn);
            newObjeto.pontos3d = new List<MyVetor>();
            for (int i = 0; i < this.pontos3d.Count; i++)
            {
                newObjeto.pontos3d.Add(this.pontos3d[i].Clone());
            }
            // Regenerates imageOut; this also normalises and rescales the copied points to
            // dimensoes, so the copy's points can differ from the source's.
            newObjeto.BuildImage();
            return newObjeto;
        }

        public static ObjetoUnidimensional BuildObjeto3D(string fileNameImage2DEntrada, MyVetor dims3D)
        {
            // Builds an object from box faces instead of from per-pixel unprojection: the sprite
            // is resized to the projected box, sampled face by face, and each sprite pixel keeps a
            // single 3D point.
            var transformacao = new MyTransformacaoIsometrica();

            Dictionary<MyVetor, List<MyVetor>> mapa3DProImagem2D = null;
            Dictionary<MyVetor, List<MyVetor>> mapaImagem2dPro3d = null;

            var vetorAux = transformacao.GetPonto2D(dims3D);

            Bitmap imageIn = new Bitmap(fileNameImage2DEntrada);

            Bitmap imageIn3D = new Bitmap(imageIn, new System.Drawing.Size((int)vetorAux.X, (int)vetorAux.Y));

            RenderGDIFast.main.FastBitmapGDI fastProcessingImage = new RenderGDIFast.main.FastBitmapGDI(imageIn3D);
            // Both maps are passed as null; BuildMapeamento3Dto2D replaces whatever the ref
            // arguments hold.
            BuildMapeamento3Dto2D(fastProcessingImage, ref mapa3DProImagem2D, ref mapaImagem2dPro3d, dims3D);

            List<MyVetor> listOut = new List<MyVetor>();

            foreach (var el in mapaImagem2dPro3d)
            {
                // Value[0] is the first 3D point that landed on this pixel, that is, the one from
                // the earliest face loop that reached it (face y = 0, then x = 0, then z =
                // dims.Z). Whether two projections share a key depends on MyVetor's Equals and
                // GetHashCode, as for any Dictionary key.
                listOut.Add(el.Value[0]);
            }

            var objetoRetornado = new ObjetoUnidimensional(dims3D);

            objetoRetornado.pontos3d = listOut.ToList();
            // Assigns the caller's vector itself rather than a copy; the Resize inside BuildImage
            // then replaces it with a clone.
            objetoRetornado.dimensoes = dims3D;

            // imageIn is reloaded at the file's own size, while the points came from the resized
            // copy built above.
            objetoRetornado.imageIn = Util.LOADimageSafe(fileNameImage2DEntrada);

            objetoRetornado.BuildImage();

            return objetoRetornado;
        }

        /// <summary>
        /// Gera a imagem 2D a partir dos pontos 3D do objeto e a guarda no objeto.
        /// </summary>
        public static Bitmap BuildImage2D(List<MyVetor> pontos3DDoObjeto, MyVetor dims, ObjetoUnidimensional objeto)
        {
            // Renders the given points as 2x2 blocks, writes the list and a copy of the bitmap
            // into objeto, and returns a second copy. SetMinVectors3D shifts the caller's list in
            // place, and objeto.pontos3d then refers to that same list.
            var transformacao = new MyTransformacaoIsometrica();
            var aux = transformacao.GetPonto2D(dims);

            // Three extra pixels on each side leave room for the +1 neighbours of points that
            // project onto the last row or column.
            Bitmap image2DOut = new Bitmap((int)aux.X + 3, (int)aux.Y + 3);

            RenderGDIFast.main.FastBitmapGDI fastProcessingImage2DOut = new RenderGDIFast.main.FastBitmapGDI(image2DOut);
            fastProcessingImage2DOut.Begin();

            MyTransformacaoIsometrica transformacao2 = new MyTransformacaoIsometrica();

            SetMinVectors3D(pontos3DDoObjeto);

            for (int i = 0; i < pontos3DDoObjeto.Count; i++)
            {
                var aux2 = transformacao2.GetPonto2D(pontos3DDoObjeto[i]);
                Color cor = pontos3DDoObjeto[i].cor;

                // Each point covers a 2x2 block anchored at its projection; SetPixelObjeto3D drops
                // any of the four pixels that falls outside the bitmap.
                SetPixelObjeto3D(fastProcessingImage2DOut, aux2.X, aux2.Y, cor);
                SetPixelObjeto3D(fastProcessingImage2DOut, aux2.X, aux2.Y + 1, cor);
                SetPixelObjeto3D(fastProcessingImage2DOut, aux2.X + 1, aux2.Y, cor);
                SetPixelObjeto3D(fastProcessingImage2DOut, aux2.X + 1, aux2.Y + 1, cor);
            }

            fastProcessingImage2DOut.End();

            objeto.pontos3d = pontos3DDoObjeto;
            objeto.imageOut = new Bitmap(fastProcessingImage2DOut.image);

            return new Bitmap(fastProcessingImage2DOut.image);
        }

        private static void SetPixelObjeto3D(RenderGDIFast.main.FastBitmapGDI processingImage, double x, double y, Color cor)
        {
            // The bounds test runs on the double values before truncation, so x = -0.5 is skipped
            // instead of being truncated to column 0.
            if (x >= 0 && y >= 0 && x < processingImage.image.Width && y < processingImage.image.Height)
            {
                processingImage.SetPixelFast((int)x, (int)y, cor);
            }
        }

        public static void SetMinVectors3D(List<MyVetor> pontos3DDoObjeto)
        {
            // These seeds are overwritten by the out arguments of GetMin3d_Max3d.
            double Xmin = 10000;
            double Ymin = 10000;
            double Zmin = 10000;

            double Xmax = -10000;
            double Ymax = -10000;
            double Zmax = -10000;

            ObjetoUnidimensional.GetMin3d_Max3d(out Xmin, out Ymin, out Zmin, out Xmax, out Ymax, out Zmax, pontos3DDoObjeto);

            // Subtracts each axis minimum in place, so the smallest coordinate on every axis
            // becomes 0; X values {3, 7} become {0, 4}. An empty list is left as it is.
            for (int i = 0; i < pontos3DDoObjeto.Count; i++)
            {
                pontos3DDoObjeto[i].X -= Xmin;
                pontos3DDoObjeto[i].Y -= Ymin;
                pontos3DDoObjeto[i].Z -= Zmin;
            }
        }

        private void BuildPontos3D()
        {
            // Replaces pontos3d with one point per qualifying pixel, scanning column by column,
            // and unprojects each pixel's (i, j) position through GetPonto3D.
            MyTransformacaoIsometrica transf = new MyTransformacaoIsometrica();
            RenderGDIFast.main.FastBitmapGDI fastProcessingImage = new RenderGDIFast.main.FastBitmapGDI(this.imageIn);

            // Begin and End enclose every GetPixelFast call on this wrapper.
            fastProcessingImage.Begin();

            this.pontos3d = new List<MyVetor>();
            for (int i = 0; i < this.imageIn.Width; i++)
            {
                for (int j = 0; j < this.imageIn.Height; j++)
                {
                    if (fastProcessingImage.GetPixelFast(i, j).A > this.AlphaChannel)
                    {
                        Color aux = fastProcessingImage.GetPixelFast(i, j);
                        Color cor = Color.FromArgb(aux.A, aux.R, aux.G, aux.B);
                        MyVetor pontoAux = new MyVetor(cor, new double[2] { i, j });
                        MyVetor point3Daux = transf.GetPonto3D(pontoAux);
                        // The colour is set again on the vector that GetPonto3D returns, so each
                        // point keeps its pixel's colour whatever that method sets.
                        point3Daux.cor = cor;
                        this.pontos3d.Add(point3Daux);
                    }
                }
            }

            fastProcessingImage.End();
        }

        /// <summary>
        /// Builder do mapeamento de pontos 3D para 2D e vice-versa
        /// </summary>
        /// <param name="mapa3D_para2D"> mapa com chave igual ao ponto 3d do objeto e valor lista igual ao ponto 2d passar referencia como parametro</param>
        /// <param name="mapa2D_para3D">mapa com chave sendo igual ao ponto 2d e valor igual a lista de pontos 3d passar referencia como parametro</param>
        /// <param name="dims">dimensao do objeto3d</param>
        public static void BuildMapeamento3Dto2D(RenderGDIFast.main.FastBitmapGDI image2D, ref Dictionary<MyVetor, List<MyVetor>> mapa3D_para2D, ref Dictionary<MyVetor, List<MyVetor>> mapa2D_para3D, MyVetor dims)
        {
            // Samples three faces of the box: y = 0 over X by Z, x = 0 over Z by Y, and z = dims.Z
            // over X by Y. Each grid point is projected with GetPonto2D; only points that land on
            // a non-transparent sprite pixel are kept, and both map directions record the pair
            // with the pixel's colour.
            var trans = new MyTransformacaoIsometrica();

            // Wraps image2D.image in a new FastBitmapGDI rather than using image2D, so Begin and
            // End here are paired on this wrapper only.
            RenderGDIFast.main.FastBitmapGDI fastProcessingImage = new RenderGDIFast.main.FastBitmapGDI(image2D.image);
            fastProcessingImage.Begin();

            double x, y, z;
            x = dims.X;
            y = dims.Y;
            z = dims.Z;

            // Any dictionaries passed in are discarded, so callers may pass null.
            mapa3D_para2D =
                new Dictionary<MyVetor, List<MyVetor>>();

            mapa2D_para3D =
                new Dictionary<MyVetor, List<MyVetor>>();

            // First face: points (i, 0, j) with i below dims.X and j below dims.Z, projected to
            // find which sprite pixel they fall on.
            for (int i = 0; i < (int)x; i++)
            {
                for (int j = 0; j < (int)z; j++)
                {
                    MyVetor aux = new MyVetor(new double[] { i, 0, j });

                    MyVetor pontoImg2d = trans.GetPonto2D(aux);

                    // Only the right and bottom edges are tested, comparing the double values
                    // before the int casts below.
                    if (pontoImg2d.X >= fastProcessingImage.image.Width || pontoImg2d.Y >= fastProcessingImage.image.Height)
                        continue;

                    // Only fully transparent pixels are skipped here, unlike BuildPontos3D, which
                    // uses the AlphaChannel threshold.
                    if (fastProcessingImage.GetPixelFast((int)pontoImg2d.X, (int)pontoImg2d.Y).A == 0)
                        continue;

                    pontoImg2d.cor = fastProcessingImage.GetPixelFast((int)pontoImg2d.X, (int)pontoImg2d.Y);
                    aux.cor = fastProcessingImage.GetPixelFast((int)pontoImg2d.X, (int)pontoImg2d.Y);

                    List<MyVetor> listAux = new List<MyVetor>();

                    // On a miss TryGetValue sets listAux to null, so a fresh list is created and
                    // added; on a hit the existing list is extended through the indexer.
                    if (!mapa3D_para2D.TryGetValue(aux, out listAux))
                    {
                        if (listAux == null)
                        {
                            listAux = new List<MyVetor>();
                        }
                        listAux.Add(pontoImg2d);

                        mapa3D_para2D.Add(aux, listAux);
                    }
                    else
                    {
                        mapa3D_para2D[aux].Add(pontoImg2d);
                    }

                    // mapeamento inverso
                    List<MyVetor> listAux2 = new List<MyVetor>();

                    // The reverse map groups every 3D point whose projection equals this 2D key;
                    // BuildObjeto3D keeps only the first point of each group.
                    if (!mapa2D_para3D.TryGetValue(pontoImg2d, out listAux2))
                    {
                        if (listAux2 == null)
                        {
                            listAux2 = new List<MyVetor>();
                        }

                        listAux2.Add(aux);

                        mapa2D_para3D.Add(pontoImg2d, listAux2);
                    }
                    else
                    {
                        mapa2D_para3D[pontoImg2d].Add(aux);
                    }
                }
            }

            // Second face, x = 0: i runs over Z and j over Y. Edge points (0, 0, k) were already
            // produced by the first face, so their lists can receive a second entry.
            for (int i = 0; i < (int)z; i++)
            {
                for (int j = 0; j < (int)y; j++)
                {
                    MyVetor aux = new MyVetor(new double[] { 0, j, i });
                    MyVetor pontoImg2d = trans.GetPonto2D(aux);
                    if (pontoImg2d.X >= fastProcessingImage.image.Width || pontoImg2d.Y >= fastProcessingImage.image.Height)
                        continue;

                    if (fastProcessingImage.GetPixelFast((int)pontoImg2d.X, (int)pontoImg2d.Y).A == 0)
                        continue;

                    pontoImg2d.cor = fastProcessingImage.GetPixelFast((int)pontoImg2d.X, (int)pontoImg2d.Y);
                    aux.cor = fastProcessingImage.GetPixelFast((int)pontoImg2d.X, (int)pontoImg2d.Y);

                    List<MyVetor> listAux = new List<MyVetor>();

                    if (!mapa3D_para2D.TryGetValue(aux, out listAux))
                    {
                        if (listAux == null)
                        {
                            listAux = new List<MyVetor>();
                        }
                        listAux.Add(pontoImg2d);

                        mapa3D_para2D.Add(aux, listAux);
                    }
                    else
                    {
                        mapa3D_para2D[aux].Add(pontoImg2d);
                    }

                    // mapeamento inverso
                    List<MyVetor> listAux2 = new List<MyVetor>();

                    if (!mapa2D_para3D.TryGetValue(pontoImg2d, out listAux2))
                    {
                        if (listAux2 == null)
                        {
                            listAux2 = new List<MyVetor>();
                        }

                        listAux2.Add(aux);

                        mapa2D_para3D.Add(pontoImg2d, listAux2);
                    }
                    else
                    {
                        mapa2D_para3D[pontoImg2d].Add(aux);
                    }
                }
            }
            // fim dos dois, aqui resta o ultimo

            for (int i = 0; i < (int)x; i++)
            {
                for (int j = 0; j < (int)y; j++)
                {
                    MyVetor aux = new MyVetor(new double[] { i, j, z });

                    MyVetor pontoImg2d = trans.GetPonto2D(aux);

                    if (pontoImg2d.X >= fastProcessingImage.image.Width || pontoImg2d.Y >= fastProcessingImage.image.Height)
                        continue;

                    if (fastProcessingImage.GetPixelFast((int)pontoImg2d.X, (int)pontoImg2d.Y).A == 0)
                        continue;

                    pontoImg2d.cor = fastProcessingImage.GetPixelFast((int)pontoImg2d.X, (int)pontoImg2d.Y);
                    aux.cor = fastProcessingImage.GetPixelFast((int)pontoImg2d.X, (int)pontoImg2d.Y);

                    List<MyVetor> listAux = new List<MyVetor>();

                    if (!mapa3D_para2D.TryGetValue(aux, out listAux))
                    {
                        if (listAux == null)
                        {
                            listAux = new List<MyVetor>();
                        }
                        listAux.Add(pontoImg2d);

                        mapa3D_para2D.Add(aux, listAux);
                    }
                    else
                    {
                        mapa3D_para2D[aux].Add(pontoImg2d);
                    }

                    // mapeamento inverso
                    List<MyVetor> listAux2 = new List<MyVetor>();

                    if (!mapa2D_para3D.TryGetValue(pontoImg2d, out listAux2))
                    {
                        if (listAux2 == null)
                        {
                            listAux2 = new List<MyVetor>();
                        }

                        listAux2.Add(aux);

                        mapa2D_para3D.Add(pontoImg2d, listAux2);
                    }
                    else
                    {
                        mapa2D_para3D[pontoImg2d].Add(aux);
                    }
                }
            }

            fastProcessingImage.End();
        }

        public void Centraliza()
        {
            // Subtracts the mean point so the points centre on the origin; coordinates may turn
            // negative. The image is not rebuilt, and the next BuildImage shifts the minimum
            // corner back to the origin. With no points PointCentral returns null, but the loop
            // then never runs.
            var centralPonto = this.PointCentral();
            for (int i = 0; i < this.pontos3d.Count; i++)
            {
                this.pontos3d[i] = MyVetor.Sub(this.pontos3d[i], centralPonto);
            }
        }

        public void BuildImage()
        {
            // Normalise and then scale to dimensoes, so the projected points always fit the box
            // that sizes the output bitmap.
            ObjetoUnidimensional.SetMinVectors3D(this.pontos3d);
            this.Resize(this.dimensoes);

            List<MyVetor> pontos2d = new List<MyVetor>();
            for (int i = 0; i < this.pontos3d.Count; i++)
            {
                MyVetor aux = transformacao.GetPonto2D(this.pontos3d[i]);
                // Copies the point's colour with its own alpha onto the projected vector.
                aux.cor = Color.FromArgb(this.pontos3d[i].cor.A, this.pontos3d[i].cor);
                pontos2d.Add(aux);
            }

            // 2D bounding box of the projected points; the shift below moves its minimum corner to
            // (0, 0), so projected X values {-12, 30} become {0, 42}.
            MyVetor min = new MyVetor(new double[2] { 10000, 1000 });
            MyVetor max = new MyVetor(new double[2] { -10000, -1000 });

            for (int i = 0; i < pontos2d.Count; i++)
            {
                if (pontos2d[i].X < min.X)
                    min.X = pontos2d[i].X;
                if (pontos2d[i].Y < min.Y)
                    min.Y = pontos2d[i].Y;
                if (pontos2d[i].X > max.X)
                    max.X = pontos2d[i].X;
                if (pontos2d[i].Y > max.Y)
                    max.Y = pontos2d[i].Y;
            }

            for (int i = 0; i < pontos2d.Count; i++)
            {
                pontos2d[i].X -= min.X;
                pontos2d[i].Y -= min.Y;
            }

            var transformacaoAux = new MyTransformacaoIsometrica();
            // The bitmap size comes from the projected dimensions, not from the bounding box
            // above, so points past that size are dropped by the bounds test below.
            var pontoImagemOut = transformacaoAux.GetPonto2D(this.dimensoes);

            int aux1 = (int)pontoImagemOut.X;
            int aux2 = (int)pontoImagemOut.Y;

            var imageOut2 = new Bitmap(aux1, aux2);

            RenderGDIFast.main.FastBitmapGDI fastProcessingImageImageOut = new RenderGDIFast.main.FastBitmapGDI(imageOut2);
            fastProcessingImageImageOut.Begin();

            Graphics gOut = Graphics.FromImage(imageOut2);
            for (int i = 0; i < pontos2d.Count; i++)
            {
                // Math.Round uses banker's rounding by default, so 2.5 goes to pixel 2 and 3.5 to
                // pixel 4. Each point sets one pixel, unlike the 2x2 blocks of BuildImage2D.
                Point pontoDesenho = new Point((int)Math.Round(pontos2d[i].X), (int)Math.Round(pontos2d[i].Y));

                if (pontoDesenho.X >= 0 && pontoDesenho.Y >= 0 && pontoDesenho.X < imageOut2.Width && pontoDesenho.Y < imageOut2.Height)
                {
                    SetPixelObjeto3D(fastProcessingImageImageOut, pontoDesenho.X, pontoDesenho.Y, pontos2d[i].cor);
                }
            }

            fastProcessingImageImageOut.End();

            this.imageOut = new Bitmap(fastProcessingImageImageOut.image);
        }

        private void DrawPoint(Point ponto, Graphics g, Color corPonto)
        {
            // Fills a square of side ResolutionFaces whose top-left corner is ponto; with
            // resolution 4 at (10, 10) the corners are (10, 10), (10, 14), (14, 14) and (14, 10).
            SolidBrush br = new SolidBrush(corPonto);

            Point pontoAux1 = new Point(ponto.X, ponto.Y);
            Point pontoAux2 = new Point(ponto.X, ponto.Y + this.ResolutionFaces);
            Point pontoAux3 = new Point(ponto.X + this.ResolutionFaces, ponto.Y + this.ResolutionFaces);
            Point pontoAux4 = new Point(ponto.X + this.ResolutionFaces, ponto.Y);

            // The first corner is repeated at the end to close the polygon.
            Point[] ponPoints = new Point[5] { pontoAux1, pontoAux2, pontoAux3, pontoAux4, pontoAux1 };
            g.FillPolygon(br, ponPoints);
        }

        public MyVetor GetDimensoes()
        {
            // A null list is rebuilt from imageIn first, which requires imageIn; an empty list is
            // not rebuilt.
            if (this.pontos3d == null)
            {
                if (this.imageIn == null)
                    throw new Exception("imagem 2d e nulo!");
                this.BuildPontos3D();
                this.BuildImage();
            }

            double Xmax = -10000;
            double Ymax = -10000;
            double Zmax = -10000;

            double Xmin = 10000;
            double Ymin = 10000;
            double Zmin = 10000;

            GetMin3d_Max3d(out Xmin, out Ymin, out Zmin, out Xmax, out Ymax, out Zmax, this.pontos3d);

            // Extent on each axis is max minus min. With an empty list the seeds of GetMin3d_Max3d
            // remain, giving -1000 - 1000 = -2000 on every axis.
            return new MyVetor(new double[3] { Xmax - Xmin, Ymax - Ymin, Zmax - Zmin });
        }

        public void Resize(MyVetor novaDimensoes)
        {
            // Normalising first makes the scaling below stretch away from the origin, so the
            // minimum corner stays at 0.
            ObjetoUnidimensional.SetMinVectors3D(this.pontos3d);

            MyVetor dimensoesAtuaisDoObjetoCurr = ProjectAuxProcessingImagesGameResources.main.FuncionalidadesObjeto3D.GetDimensoesAtuaisObjeto3D(this);

            // Per-axis factor is new extent over current extent: with a current X extent of 50 and
            // a new one of 100, e1 = 2 and X = 25 becomes 50. If a measured extent is 0, the
            // double division yields infinity or NaN.
            double e1 = novaDimensoes.X / dimensoesAtuaisDoObjetoCurr.X;
            double e2 = novaDimensoes.Y / dimensoesAtuaisDoObjetoCurr.Y;
            double e3 = novaDimensoes.Z / dimensoesAtuaisDoObjetoCurr.Z;

            for (int i = 0; i < this.pontos3d.Count; i++)
            {
                this.pontos3d[i].X *= e1;
                this.pontos3d[i].Y *= e2;
                this.pontos3d[i].Z *= e3;
            }

            // Stores a copy, so later changes to the caller's vector do not reach this object.
            this.dimensoes = novaDimensoes.Clone();
        }

        public void Rotate(double angleDegreesPlaneXY, double angleDegreesPlaneXZ, double angleDegreesPlaneYZ)
        {
            // Rotates about the mean point: each point is moved to it, rotated and moved back,
            // then the whole set is normalised, rescaled to the same dimensoes and redrawn.
            MyVetor pontoCentralObjeto = this.PointCentral();

            for (int i = 0; i < this.pontos3d.Count; i++)
            {
                // The colour is saved before Sub, Rotate and Add replace the vector, then written
                // onto the final vector.
                Color cor1 = Color.FromArgb(this.pontos3d[i].cor.A, this.pontos3d[i].cor);
                this.pontos3d[i] = MyVetor.Sub(this.pontos3d[i], pontoCentralObjeto);
                // The angles reach MyVetor.Rotate in the order XZ, XY, YZ, not in this method's
                // parameter order.
                this.pontos3d[i] = this.pontos3d[i].Rotate(angleDegreesPlaneXZ, angleDegreesPlaneXY, angleDegreesPlaneYZ);
                this.pontos3d[i] = MyVetor.Add(this.pontos3d[i], pontoCentralObjeto);
                this.pontos3d[i].cor = Color.FromArgb(cor1.A, cor1);
            }

            ObjetoUnidimensional.SetMinVectors3D(this.pontos3d);
            // Rescaling to the stored dimensoes stretches the rotated points back into the same
            // box, whatever extents the rotation produced.
            this.Resize(this.dimensoes);
            this.BuildImage();
        }

        public void Rotate(MyVetor vetor_around, double angleDegrees)
        {
            // Rotates about vetor_around directly, with no shift to the centre; normalising and
            // rescaling afterwards bring the points back into the box.
            for (int i = 0; i < this.pontos3d.Count; i++)
            {
                this.pontos3d[i] = this.pontos3d[i].Rotate(vetor_around, angleDegrees);
                // The colour is read after rotation and written back unchanged, so each point
                // keeps whatever colour Rotate produced.
                Color cor1 = Color.FromArgb(this.pontos3d[i].cor.A, this.pontos3d[i].cor);
                this.pontos3d[i].cor = Color.FromArgb(cor1.A, cor1);
            }

            ObjetoUnidimensional.SetMinVectors3D(this.pontos3d);
            this.Resize(this.dimensoes);
            this.BuildImage();
        }

        public void DrawBox(ref Bitmap imageContainer)
        {
            // A null point list is rebuilt from imageIn, which must exist; an empty list is used
            // as it is.
            if (this.pontos3d == null)
            {
                if (this.imageIn == null)
                    throw new Exception("imagem de entrada do objetoCurr 3d nula.");
                this.BuildPontos3D();
                this.Resize(this.dimensoes);
                this.BuildImage();
            }

            Point location = new Point(0, 0);

            // dimensoes is overwritten with the measured extents, so later Resize and BuildImage
            // calls target this measured size.
            this.dimensoes = this.GetDimensoes();

            // The bitmap size is the dimensions multiplied by m32, plus a 5-pixel margin; the
            // caller's bitmap reference is replaced below.
            MyVetor dimensoesParaImagem2D = MyVetor.Mul(this.dimensoes, ObjetoUnidimensional.transformacao.m32);

            double Xmin = 10000, Ymin = 10000, Zmin = 10000, Xmax = -10000, Ymax = -10000, Zmax = -10000;

            ObjetoUnidimensional.GetMin3d_Max3d(out Xmin, out Ymin, out Zmin, out Xmax, out Ymax, out Zmax, this.pontos3d);

            // Points are shifted only when some minimum is negative; the corners below still use
            // the min and max read before this shift.
            if (!(Xmin >= 0 && Ymin >= 0 && Zmin >= 0))
            {
                for (int i = 0; i < this.pontos3d.Count; i++)
                {
                    this.pontos3d[i].X -= Xmin;
                    this.pontos3d[i].Y -= Ymin;
                    this.pontos3d[i].Z -= Zmin;
                }
            }

            imageContainer = new Bitmap((int)dimensoesParaImagem2D.X + 5, (int)dimensoesParaImagem2D.Y + 5);

            Graphics gImg = Graphics.FromImage(imageContainer);

            Pen pen = new Pen(Color.Red, 3f);

            List<MyVetor> listaDimensoes = new List<MyVetor>();

            //000
            for (int i = 0; i < 8; i++)
                listaDimensoes.Add(new MyVetor(new double[3] { 0, 0, 0 }));

            listaDimensoes[vertice000] = new MyVetor(new double[3] { Xmin, Ymin, Zmin });
            //001
            listaDimensoes[vertice001] = new MyVetor(new double[3] { Xmin, Ymin, Zmax });
            //010
            listaDimensoes[vertice010] = new MyVetor(new double[3] { Xmin, Ymax, Zmin });
            //011
            listaDimensoes[vertice011] = new MyVetor(new double[3] { Xmin, Ymax, Zmax });
            //100
            listaDimensoes[vertice100] = new MyVetor(new double[3] { Xmax, Ymin, Zmin });
            //101
            listaDimensoes[vertice101] = new MyVetor(new double[3] { Xmax, Ymin, Zmax });
            //110
            listaDimensoes[vertice110] = new MyVetor(new double[3] { Xmax, Ymax, Zmin });
            //111 
            listaDimensoes[vertice111] = new MyVetor(new double[3] { Xmax, Ymax, Zmax });


            List<Point> listaInOut = new List<Point>();

            for (int i = 0; i < 8; i++)
                listaInOut.Add(new Point());

            // Every corner is projected with PointDrawBox at origin (0, 0), so the box sits in the
            // top-left of the new bitmap.
            listaInOut[vertice000] = this.PointDrawBox(listaDimensoes[vertice000], location);
            listaInOut[vertice001] = this.PointDrawBox(listaDimensoes[vertice001], location);
            listaInOut[vertice010] = this.PointDrawBox(listaDimensoes[vertice010], location);
            listaInOut[vertice011] = this.PointDrawBox(listaDimensoes[vertice011], location);
            listaInOut[vertice100] = this.PointDrawBox(listaDimensoes[vertice100], location);
            listaInOut[vertice101] = this.PointDrawBox(listaDimensoes[vertice101], location);
            listaInOut[vertice110] = this.PointDrawBox(listaDimensoes[vertice110], location);
            listaInOut[vertice111] = this.PointDrawBox(listaDimensoes[vertice111], location);

            // Twelve edges in three groups: the Y-minimum rectangle, the Y-maximum rectangle, and
            // the four edges along Y that join them.
            gImg.DrawLine(pen, listaInOut[vertice000], listaInOut[vertice100]);
            gImg.DrawLine(pen, listaInOut[vertice100], listaInOut[vertice101]);
            gImg.DrawLine(pen, listaInOut[vertice101], listaInOut[vertice001]);
            gImg.DrawLine(pen, listaInOut[vertice001], listaInOut[vertice000]);

            gImg.DrawLine(pen, listaInOut[vertice010], listaInOut[vertice110]);
            gImg.DrawLine(pen, listaInOut[vertice110], listaInOut[vertice111]);
            gImg.DrawLine(pen, listaInOut[vertice111], listaInOut[vertice011]);
            gImg.DrawLine(pen, listaInOut[vertice011], listaInOut[vertice010]);

            gImg.DrawLine(pen, listaInOut[vertice000], listaInOut[vertice010]);
            gImg.DrawLine(pen, listaInOut[vertice100], listaInOut[vertice110]);
            gImg.DrawLine(pen, listaInOut[vertice101], listaInOut[vertice111]);
            gImg.DrawLine(pen, listaInOut[vertice001], listaInOut[vertice011]);

            Font font1 = new Font("Arial", 11.5f);

            SolidBrush brush1 = new SolidBrush(Color.Green);

            // Each corner is labelled with its three-digit X, Y, Z bit pattern at its projected
            // position.
            gImg.DrawString("000", font1, brush1, listaInOut[vertice000]);
            gImg.DrawString("001", font1, brush1, listaInOut[vertice001]);

            gImg.DrawString("010", font1, brush1, listaInOut[vertice010]);
            gImg.DrawString("011", font1, brush1, listaInOut[vertice011]);

            gImg.DrawString("100", font1, brush1, listaInOut[vertice100]);
            gImg.DrawString("101", font1, brush1, listaInOut[vertice101]);

            gImg.DrawString("110", font1, brush1, listaInOut[vertice110]);
            gImg.DrawString("111", font1, brush1, listaInOut[vertice111]);
        }

        public static void GetMin3d_Max3d(out double Xmin, out double Ymin, out double Zmin, out double Xmax, out double Ymax, out double Zmax, List<MyVetor> pontos3d)
        {
            // Seeds start at 1000 and -1000, so the reported minimum is never above 1000 and the
            // maximum never below -1000; with an empty list all six outputs keep their seeds.
            Xmin = 1000;
            Ymin = 1000;
            Zmin = 1000;

            Xmax = -1000;
            Ymax = -1000;
            Zmax = -1000;

            for (int i = 0; i < pontos3d.Count; i++)
            {
                if (pontos3d[i].X < Xmin)
                    Xmin = pontos3d[i].X;

                if (pontos3d[i].Y < Ymin)
                    Ymin = pontos3d[i].Y;

                if (pontos3d[i].Z < Zmin)
                    Zmin = pontos3d[i].Z;

                if (pontos3d[i].X > Xmax)
                    Xmax = pontos3d[i].X;

                if (pontos3d[i].Y > Ymax)
                    Ymax = pontos3d[i].Y;

                if (pontos3d[i].Z > Zmax)
                    Zmax = pontos3d[i].Z;
            }
        }

        /// <summary>
        /// Transforma um ponto 3d em identico 2d deslocado de uma origem
        /// </summary>
        /// <param name="v3d">ponto em 3d</param>
        /// <param name="location">ponto de origem em relacao em 2d</param>
        /// <returns>ponto 2d deslocado da origem em (x,y)</returns>
        private Point PointDrawBox(MyVetor v3d, Point location)
        {
            // Multiplies the point by the shared transform's m32, truncates X and Y to int and
            // adds the 2D origin.
            MyVetor aux = MyVetor.Mul(v3d, transformacao.m32);
            return new Point((int)aux.X + location.X, (int)aux.Y + location.Y);
        }

        /// <summary>
        /// Retorna o ponto central 3d do objeto
        /// </summary>
        /// <returns>ponto 3d central do objeto 3d</returns>
        public MyVetor PointCentral()
        {
            // Returns the arithmetic mean of the points, so (0, 0, 0) and (2, 4, 6) give (1, 2,
            // 3); for a null or empty list it returns null, which callers must handle.
            if (this.pontos3d == null || this.pontos3d.Count == 0)
            {
                return null;
            }

            MyVetor v = new MyVetor(new double[3] { 0, 0, 0 });

            for (int i = 0; i < this.pontos3d.Count; i++)
            {
                v.X += this.pontos3d[i].X;
                v.Y += this.pontos3d[i].Y;
                v.Z += this.pontos3d[i].Z;
            }

            v.X /= this.pontos3d.Count;
            v.Y /= this.pontos3d.Count;
            v.Z /= this.pontos3d.Count;

            return v;
        }
    }
}
