/*
 * Static helpers for an isometric forest game: they rotate bitmaps, convert between tile indices,
 * grid-local positions, world positions and screen points, build FastBitmapGDI images from
 * ObjetoUnidimensional objects, plant and grow trees in a View3D, and read or change the current
 * player's inventory through the shared Game.game object. BuildGrid fills the GridCityImage
 * singleton and assigns it to view.grid. CalcTileByPosition and the two BuildUmBosque overloads
 * then read that grid's tile size, origin and tile vectors. A tree lives both as a FastBitmapGDI
 * in view.images, which is drawn, and as an Arvore record in view.arvores or the player's arvores.
 * CrescerArvores replaces the drawn image and repoints the matching records at the new one. The
 * nested Testes and TestesMatrizes classes hold scenarios that open windows or wait on the console
 * to show the results of the same geometry and matrix math.
 */
using ProjectAuxProcessingImagesGameResources.images;
using ProjectRecursos.main;

using ProjetoAmazonia.Views;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;

using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;

using RenderGDIFast.main;

using classeObjeto3dTestes;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using ProjetoAmazonia.infraestrutura;
using ProjetoAmazonia.game_items;
using System.Drawing.Drawing2D;

namespace ProjetoAmazonia.Utils
{
    /// <summary>
    /// Has only static members and two nested scenario classes and keeps no state of its own. Every
    /// method works on the view, object or vectors it is given, or on Game.game and the
    /// GridCityImage singleton.
    /// </summary>
    public class UtilAmazonia
    {

        /// <summary>
        /// Returns a new bitmap sized to hold the source turned by angle degrees about its centre;
        /// the source bitmap is not modified. Because GDI+ uses a y-down surface, a positive angle
        /// appears clockwise on screen.
        /// </summary>
        public static Bitmap RotateImage(Bitmap bitmap, float angle)
        {
            // convertendo para radianos
            float angleRad = angle * (float)Math.PI / 180.0f;

            // Cosine and sine are used only to size the bounding box; the drawing itself is
            // rotated by RotateTransform, which takes degrees.
            float cosOrAngle = (float)Math.Cos(angleRad);
            float senOrAngle = (float)Math.Sin(angleRad);

            // obtendo dimensões da imagem original
            var width = bitmap.Width;
            var height = bitmap.Height;

            // calculando dimensões da nova imagem, de acordo com forumulas em aula:
            var newWidth = (int)(width * Math.Abs(cosOrAngle) + height * Math.Abs(senOrAngle));
            var newHeight = (int)(width * Math.Abs(senOrAngle) + height * Math.Abs(cosOrAngle));

            // criando a bitmap var da imagem rotacionada
            var rotatedBitmap = new Bitmap(newWidth, newHeight);
            // Copies the source DPI so DrawImage at the end does not rescale the source by a
            // resolution ratio; under Mono a bitmap made in memory has none, and 0 is refused.
            if (bitmap.HorizontalResolution > 0)
                rotatedBitmap.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);

            // armazenando o estado original do objeto gráfico
            using (var graphics = Graphics.FromImage(rotatedBitmap))
            {
                // A new Bitmap defaults to 32-bit ARGB. Clearing it to transparent leaves the
                // corners outside the rotated source see-through.
                graphics.Clear(Color.Transparent);

                // Bicubic interpolation together with high-quality smoothing, pixel offset and
                // compositing resamples the rotated pixels with softened edges instead of
                // nearest-neighbour stair steps.
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphics.CompositingQuality = CompositingQuality.HighQuality;

                // The three transforms compose so the source centre lands on the new centre: move
                // to the new centre, rotate, then move back by half the source size. Both halvings
                // use integer division, so odd sizes shift the image by half a pixel.
                graphics.TranslateTransform(newWidth / 2, newHeight / 2);

                //rotacionando
                graphics.RotateTransform(angle);

                //movendo para o ponto da imagem de origem
                graphics.TranslateTransform(-bitmap.Width / 2, -bitmap.Height / 2);

                //desenhando a imagem original na nova graphics
                graphics.DrawImage(bitmap, new Point(0, 0));

            }
            // The caller receives a new GDI+ bitmap and is responsible for disposing it.
            return rotatedBitmap;
        }


        /// <summary>
        /// Divides a grid-local position by the singleton's tile size and truncates toward zero to
        /// get a tile column and row. The row comes from position.Y, not Z. Example with 45x45
        /// tiles: (100, 30) gives (2.22, 0.67), which becomes tile (2, 0). Negative values between
        /// -1 and 0 tile widths also truncate to 0.
        /// </summary>
        public static Point CalcTileByPosition(MyVetor position)
        {
            double x = position.X / GridCityImage.instance().dimsTile.X;
            double y = position.Y / GridCityImage.instance().dimsTile.Y;
            Point index_tile = new Point((int)x, (int)y);
            return index_tile;
        }

        // calculos da semana 06 -------------------------------------------
        public static MyVetor GetLocation(double x2, double y2, double Y3_fixo, bool isPositionTotal, View3D view)
        {
            // Inverts the oblique projection of GetPoint2D for a point known to lie at height
            // Y3_fixo. With x2 = x + z/f and y2 = y + z/f, depth is z = (y2 − Y3)·f and x = x2 −
            // z/f. Example with f = 3, screen (50, 20), Y3 = 0: z = 60 and x = 30, giving (30, 0,
            // 60), which GetPoint2D maps back to (50, 20).
            var fatorIso = MyTransformacaoIsometrica.FactorIsometrico;
            var dy = ((y2 - Y3_fixo) * fatorIso);
            var x = x2 - dy / fatorIso;
            MyVetor result = new MyVetor(x, Y3_fixo, dy);
            // Without isPositionTotal the result stays relative to the grid. Otherwise
            // GetPositionTotal moves it into world space.
            if(!isPositionTotal)
                return result;

            return GetPositionTotal(result, view);
        }

        /// <summary>
        /// Straight-line Euclidean distance. CrescerArvores compares it with a reach derived from
        /// the tile size.
        /// </summary>
        public static double Distance3D(MyVetor v1, MyVetor v2)
        {
            double result = Math.Sqrt((v1.X - v2.X) * (v1.X - v2.X) + (v1.Y - v2.Y) * (v1.Y - v2.Y) + (v1.Z - v2.Z) * (v1.Z - v2.Z));
            return result;
            
        }

        /// <summary>
        /// Length of the vector measured from the origin. CrescerArvores applies it to the tile
        /// size laid on the XZ plane, which gives the tile diagonal.
        /// </summary>
        public static double Hipotenusa3D(MyVetor v1)
        {
            double result = Math.Sqrt(v1.X * v1.X + v1.Y * v1.Y + v1.Z * v1.Z);
            return result;     
        }

        /// <summary>
        /// Converts a grid-local point to world space by adding the grid origin and then the camera
        /// offset. Example: grid at (100, 0, 100), local (30, 0, 60) and camera (5, 0, −5) give
        /// (135, 0, 155).
        /// </summary>
        public static MyVetor GetPositionTotal(MyVetor posicaoNoGrid, View3D view)
        {
            // The camera keeps separate x, y and z fields, so they are packed into a vector before
            // the addition.
            MyVetor ponto_camera = new MyVetor(view.camera.x, view.camera.y, view.camera.z);
            MyVetor result = MyVetor.Add(MyVetor.Add(view.grid.posicao3DGrid, posicaoNoGrid), ponto_camera);          
            return result;
        }

        /// <summary>
        /// Loads the bitmap through CacheImagens by file name and lets ObjetoUnidimensional render
        /// it at the requested 3D size. The rendered imageOut is wrapped in a FastBitmapGDI placed
        /// at (0, 0). Callers must set the position afterwards, as CrescerArvores does with
        /// SetPos3d.
        /// </summary>
        public static FastBitmapGDI GetImage(string fileNameImage, MyVetor dims)
        {
            FastBitmapGDI result = null;
            ObjetoUnidimensional objeto = new ObjetoUnidimensional(CacheImagens.GetBitmapGDI(fileNameImage), dims);
            result = new FastBitmapGDI(objeto.imageOut, 0, 0);         
            result.AsANormalImage();
            return result;
        }


        /// <summary>
        /// Levels the object in the YZ plane by the given angle and wraps the resulting bitmap.
        /// objeto is passed by value into this method, so if NivelaYZ replaces it through ref, only
        /// this local copy changes and the caller's variable still refers to the original object.
        /// </summary>
        public static FastBitmapGDI GetImagemNivelaYZ(ObjetoUnidimensional objeto, double anguloNivelamentoYZ)
        {
            
            FastBitmapGDI result = null;
            Bitmap imagemNivelada = NivelamentoObjeto3D.NivelaYZ(ref objeto, anguloNivelamentoYZ);
            result = new FastBitmapGDI(imagemNivelada, 0, 0);
            result.AsANormalImage();
            return result;
        }


        /// <summary>
        /// Scales dims.Y by the image's width/height ratio before rendering, and the caller sees
        /// the new Y through ref. Example: a 200x100 image with dims (55, 55, 55) ends with dims.Y
        /// = 110. The file is read here directly, not through CacheImagens, and read again by
        /// ObjetoUnidimensional.
        /// </summary>
        public static FastBitmapGDI GetImageProporcional(string fileNameImage, ref MyVetor dims)
        {
            Bitmap auxBitmap = new Bitmap(fileNameImage);

            var proporcao = (double)auxBitmap.Width /(double)auxBitmap.Height;
            dims.Y *=proporcao;
            FastBitmapGDI result = new FastBitmapGDI( new ObjetoUnidimensional(fileNameImage, dims).imageOut, 0, 0);
            result.AsANormalImage();
            return result;
        }


        /// <summary>
        /// Oblique projection: depth Z shifts both screen axes by Z/f. Example with f = 3: (30, 0,
        /// 60) gives (50, 20). GetLocation reverses this mapping, and f must not be zero.
        /// </summary>
        public static MyVetor GetPoint2D(MyVetor vt3d, double f)
        {
            return new MyVetor(vt3d.X + vt3d.Z / f, vt3d.Y + vt3d.Z / f);
        }

        /// <summary>
        /// Changes the basis of every point of objeto in place. GetMatrixChangeBase produces three
        /// vectors from the target axes, which become the columns of a 3x3 matrix. Each point is
        /// multiplied by that matrix, and the 2D image is redrawn from the moved points.
        /// </summary>
        public static void GetImageMudancaDeBaseVrs2(ObjetoUnidimensional objeto, MyVetor eixoX, MyVetor eixoY, MyVetor eixoZ)
        {
            MyVetor v1 = new MyVetor(3);
            MyVetor v2 = new MyVetor(3);
            MyVetor v3 = new MyVetor(3);

            GetMatrixChangeBase(eixoX, eixoY, eixoZ, ref v1, ref v2, ref v3);

            // MUDANÇA DE BASE ORTONORMAL semana 12 /corrigida---------------------------------------------------
            Matriz m = new Matriz(3, 3);

            // v1, v2 and v3 fill columns 0, 1 and 2 in turn. The data index is [row, column].
            m.data[0, 0] = v1.X;
            m.data[1, 0] = v1.Y;
            m.data[2, 0] = v1.Z;
            m.data[0, 1] = v2.X;
            m.data[1, 1] = v2.Y;
            m.data[2, 1] = v2.Z;
            m.data[0, 2] = v3.X;
            m.data[1, 2] = v3.Y;
            m.data[2, 2] = v3.Z;

            // Points are overwritten without keeping a copy, so calling this twice applies the
            // transform twice.
            for (int i = 0; i < objeto.pontos3d.Count; i++)
            {
                objeto.pontos3d[i] = MyVetor.Mul(objeto.pontos3d[i], m);
            }

            // The image is rebuilt from the transformed points with the object's current
            // dimensions, so imageOut reflects the new basis.
            ObjetoUnidimensional.BuildImage2D(objeto.pontos3d, objeto.GetDimensoes(), objeto);
        }


        /// <summary>
        /// Builds N with eixoX, eixoY and eixoZ as rows 0, 1 and 2, inverts it, and multiplies each
        /// unit vector by the inverse. The three results go out through the ref parameters,
        /// replacing the caller's vectors. With identity axes N and its inverse are both the
        /// identity, so the outputs are the unit vectors and the object is left unchanged.
        /// </summary>
        internal static void GetMatrixChangeBase(MyVetor eixoX, MyVetor eixoY, MyVetor eixoZ, ref MyVetor mX, ref MyVetor mY, ref MyVetor mz)
        {
            // calculo da matriz de alinhamento semana 11- update
            double mX1 = 1, mX2 = 0, mX3 = 0;
            // Together with the mX values above, these are the rows of the 3x3 identity, the
            // source basis the target axes are measured against.
            double mY1 = 0, mY2 = 1, mY3 = 0;
            double mZ1 = 0, mZ2 = 0, mZ3 = 1;

            // Components of the target axes. They are read once, so later changes to the MyVetor
            // arguments do not affect this call.
            double nX1 = eixoX.X, nX2 = eixoX.Y, nX3 = eixoX.Z;
            double nY1 = eixoY.X, nY2 = eixoY.Y, nY3 = eixoY.Z;
            double nZ1 = eixoZ.X, nZ2 = eixoZ.Y, nZ3 = eixoZ.Z;

            /// MUDANÇA DE BASE ORTONORMAL semana 12-------------------------------------------------------------------------

            //passo 6.2. obter a matriz n inversa de n. 
            Matriz n = new Matriz(3, 3);
            // Each axis becomes a row: the first row index follows the axis, the second follows
            // its X, Y or Z component.
            n.data[0, 0] = nX1;
            n.data[1, 0] = nY1;
            n.data[2, 0] = nZ1;
            n.data[0, 1] = nX2;
            n.data[1, 1] = nY2;
            n.data[2, 1] = nZ2;
            n.data[0, 2] = nX3;
            n.data[1, 2] = nY3;
            n.data[2, 2] = nZ3;
            Matriz ni = n.Inversa(); //N^-1

            //passo 6.3. --------------->$ $
            MyVetor v1 = new MyVetor(mX1, mX2, mX3);
            MyVetor v2 = new MyVetor(mY1, mY2, mY3);
            MyVetor v3 = new MyVetor(mZ1, mZ2, mZ3);

            // Multiplying a unit vector by the inverse picks out one line of it. mX, mY and mz
            // together therefore carry the whole of N⁻¹.
            mX = MyVetor.Mul(v1, ni);
            mY = MyVetor.Mul(v2, ni);
            mz = MyVetor.Mul(v3, ni);
        }

        /// <summary>
        /// Grows trees near the cursor in two passes. The first pass raises taxaCrescimento of
        /// every Arvore in view.arvores within reach. The second pass rebuilds each "arvore" image
        /// within reach at its size scaled per axis, then repoints the matching Arvore records at
        /// the new image. Reach is fatorAlcanceEfeito times the tile diagonal; with 45x45 tiles and
        /// a factor of 2 it is 2·63.64 = 127.3. Returns true if at least one image was rebuilt.
        /// </summary>
        public static bool CrescerArvores(View3D view, MyVetor posicaoCursor, double fatorAlcanceEfeito, double crescimentoX, double crescimentoY, double crescimentoZ)
        {
            // A new Random is created on every call, so the growth increments are not reproducible
            // between calls.
            Random random = new Random();
            MyVetor copyPosicaoCursor = posicaoCursor.Clone();
            // The tile's width and depth are laid on X and Z with Y = 0, so Hipotenusa3D gives the
            // tile diagonal on the ground plane.
            MyVetor dimsTile = new MyVetor(view.grid.dimsTile.X, 0, view.grid.dimsTile.Y);
            int qtdArvores = 0;
            int qteMinhasArvores = 0;
            bool result = false;

            // If view.images is empty, neither pass runs: the method returns false and posts no
            // message.
            if(view.images.Count > 0)
            {
                List<Arvore> lstArvoresAdd = view.arvores;
                if (lstArvoresAdd != null && lstArvoresAdd.Count > 0)
                    for (int w = 0; w < lstArvoresAdd.Count; w++)
                    {
                        double distance = UtilAmazonia.Distance3D(copyPosicaoCursor, lstArvoresAdd[w].pos3D);
                        double distanceMaxima = fatorAlcanceEfeito * UtilAmazonia.Hipotenusa3D(dimsTile);
                        if (distance < distanceMaxima)
                        {
                            // Each tree in reach gets an increase chosen uniformly in [0, 1.5).
                            lstArvoresAdd[w].taxaCrescimento += 1.5 * random.NextDouble();
                        }
                    }

                // Entries are replaced in place rather than removed or added, so the list size
                // stays the same and the index loop stays valid.
                for (int i = 0; i < view.images.Count; i++)
                {
                    // Only images tagged "arvore" are considered, which is the tag BuildUmBosque
                    // sets. Other images such as the grid are left alone.
                    if (view.images[i].tipo == "arvore")
                    {
                        double distance = UtilAmazonia.Distance3D(copyPosicaoCursor, view.images[i].GetPos3D());
                        double distanceMaxima = fatorAlcanceEfeito * UtilAmazonia.Hipotenusa3D(dimsTile);
                        if (distance < distanceMaxima)
                        {
                            // An image without a file name cannot be reloaded at a new size, so it
                            // is skipped and does not count.
                            if (view.images[i].fileNameImagem != null)
                            {
                                // The old dims are cloned before the image is replaced, because
                                // the base correction below needs the old height. Example: (40,
                                // 40, 40) with growth (1.1, 1.2, 1.1) becomes (44, 48, 44).
                                MyVetor dims = view.images[i].GetDims().Clone();
                                MyVetor newDims = new MyVetor(dims.X * crescimentoX, dims.Y * crescimentoY, dims.Z * crescimentoZ);
                                qtdArvores++;
                                MyVetor posImgCopy = view.images[i].GetPos3D().Clone();
                                // File name, type and owner are saved first because GetImage
                                // returns a fresh FastBitmapGDI that has none of them. They are
                                // copied back after the replacement.
                                string fileNameAux = view.images[i].fileNameImagem.ToString();
                                string tipoAux = view.images[i].tipo.ToString();
                                string pertenceAux = view.images[i].pertence;
                                // The old image object is dropped from the list. Any Arvore record
                                // that still references it is updated below only if its position
                                // and owner match.
                                view.images[i] = UtilAmazonia.GetImage(fileNameAux, newDims);

                                // A tree's Y is the top of its image, since BuildUmBosque lifts it
                                // by its height. Adding the old height and subtracting the new one
                                // keeps the base on the ground. Example: ground 0, old height 40
                                // puts Y at −40; new height 48 gives −40 + 40 − 48 = −48, and the
                                // base stays at 0.
                                posImgCopy = MyVetor.Sub(MyVetor.Add(posImgCopy.Clone(), new MyVetor(0, dims.Y, 0)), new MyVetor(0, newDims.Y, 0));
                                view.images[i].SetPos3d(posImgCopy);
                                view.images[i].SetDims(newDims);
                                view.images[i].fileNameImagem = fileNameAux;
                                view.images[i].tipo = tipoAux;
                                view.images[i].pertence = pertenceAux;
                                // Only trees owned by the current player are matched in the
                                // player's own list.
                                if (view.images[i].pertence == Game.game.CurrentPlayer.Name)
                                {
                                    // The match uses X and Z plus the owner. Y has just changed
                                    // because of growth, but X and Z are never changed here and
                                    // are copied from the same values, so exact double equality
                                    // still holds.
                                    int indexLocal = Game.game.CurrentPlayer.arvores.FindIndex(k => k.pos3D.X == posImgCopy.X
                                        && k.pos3D.Z == posImgCopy.Z
                                        && k.pertence == Game.game.CurrentPlayer.Name);
                                    if (indexLocal >= 0)
                                    {
                                        // Clones keep the Arvore from sharing vector objects with
                                        // the image or with posImgCopy.
                                        Game.game.CurrentPlayer.arvores[indexLocal].dims = newDims.Clone();
                                        Game.game.CurrentPlayer.arvores[indexLocal].pos3D = posImgCopy.Clone();
                                        // a arvore passa a imagem nova, a que a view desenha
                                        Game.game.CurrentPlayer.arvores[indexLocal].imagemArvore = view.images[i];
                                        // Counts only the current player's trees that were
                                        // actually found in their list. This is the second number
                                        // in the message.
                                        qteMinhasArvores++;
                                    }
                                   
                                }
                                // The world list is searched with the current player's name as
                                // owner, so trees of other owners in view.arvores keep their old
                                // dims and image reference.
                                int indexMundo = view.arvores.FindIndex(k => k.pos3D.X == posImgCopy.X
                                        && k.pos3D.Z == posImgCopy.Z
                                        && k.pertence == Game.game.CurrentPlayer.Name);
                                if(indexMundo >= 0)
                                {
                                    view.arvores[indexMundo].dims = newDims.Clone();
                                    view.arvores[indexMundo].pos3D = posImgCopy.Clone();
                                    view.arvores[indexMundo].imagemArvore = view.images[i];
                                }

                                // Set as soon as an image is rebuilt, whether or not any Arvore
                                // record matched.
                                result = true;
                            }
                        }
                    }
                }
            }
            // A message is posted only when something grew. Earlier messages are cleared first.
            if (qtdArvores > 0)
            {
                view.mensagens.ClearMessages();
                view.mensagens.SendMessage(String.Format("{0} cresceram! E {1} suas também!", qtdArvores, qteMinhasArvores));
            }
              
            return result;
        }

        /// <summary>
        /// Gives pixels per frame: 1000/fps is milliseconds per frame, and pixels/(1000·seconds) is
        /// pixels per millisecond. Example: 1,200,000 pixels over 2 s at 60 fps gives 16.67 ms ·
        /// 600 px/ms = 10,000 pixels per frame.
        /// </summary>
        public static double EstimativaPixelsTempo(double qtdTotalDePixels, double tempoTotalEmSegundos, double fps)
        {
            return 1000.0 / fps * qtdTotalDePixels / (1000.0 * tempoTotalEmSegundos);
        }

        /// <summary>
        /// Plants a cluster of trees around one random tile. Each tree gets a random position
        /// within 80 units of the tile corner, a random cube size of 10 to 60, and a random
        /// species. Each tree is added both to the returned list and to view.images. The caller
        /// decides whether to add the Arvore records to view.arvores or to a player.
        /// </summary>
        public static List<Arvore> BuildUmBosque(int fatorIntensidade, List<string> lstEspeciesArvoreImage, View3D view)
        {
            List<Arvore> result = new List<Arvore>();
            int qteTilesX = view.grid.sizeCityX;
            int qteTilesY = view.grid.sizeCityY;

            // The first and last tile corners are converted to world space, because the tree
            // positions are built in world space and clamped against them.
            MyVetor firstTilePosition = MyVetor.Add(view.grid.posicao3DGrid, view.grid.vectorsGrid[0, 0]);
            MyVetor lastTilePosition = MyVetor.Add(view.grid.posicao3DGrid, view.grid.vectorsGrid[qteTilesX - 1, qteTilesY - 1]);
            Random random = new Random();

            // Random.Next excludes its upper bound, so the indices range from 0 to size − 1.
            int iIndLinTile = random.Next(0, qteTilesX);
            int iIndColTile = random.Next(0, qteTilesY);
            // Every tree starts at the height of tile [0, 0], so the ground is taken as flat.
            double yFixo = view.grid.vectorsGrid[0, 0].Y;
            // fatorIntensidade must be at least 1, because Random.Next throws when the maximum is
            // below the minimum. With a factor of 1 the count is 6 to 11.
            int qteArvoresPorColuna = random.Next(6, 12 * fatorIntensidade);
            for (int i = 0; i < qteArvoresPorColuna; i++)
            {       
                 // The random offset places each tree 0 to 80 units along X and Z from the chosen
                 // tile's corner.
                 double px = view.grid.posicao3DGrid.X +  view.grid.vectorsGrid[iIndLinTile, iIndColTile].X +  random.NextDouble() * 80;
                
                 double pz = view.grid.posicao3DGrid.Z + view.grid.vectorsGrid[iIndLinTile, iIndColTile].Z + random.NextDouble() * 80;

                MyVetor posArvore = new MyVetor(px, yFixo, pz);

                // dimensões em 3d:
                double tam = random.NextDouble() * 50 + 10;
                // tam falls in [10, 60), and the image is a cube of that size.
                MyVetor dimsImagem = new MyVetor(tam, tam, tam);
                // Y is moved up by the height so it marks the top of the image with the base on
                // the ground. CrescerArvores depends on this when it resizes a tree.
                posArvore.Y -= dimsImagem.Y;

                // Positions past the grid edges are pulled back inside: one tile in from the first
                // tile, two tiles in from the last. The tiles are taken in world space, as px and
                // pz are, by adding the grid origin.
                if (posArvore.X < firstTilePosition.X)
                    posArvore.X = firstTilePosition.X + view.grid.dimsTile.X;
                if (posArvore.Z < firstTilePosition.Z)
                    posArvore.Z = firstTilePosition.Z + view.grid.dimsTile.Y;
                if (posArvore.X > lastTilePosition.X)
                    posArvore.X = lastTilePosition.X - 2 * view.grid.dimsTile.X;
                if (posArvore.Z > lastTilePosition.Z)
                    posArvore.Z = lastTilePosition.Z - 2 * view.grid.dimsTile.Y;

                // The species list must not be empty, or the indexer throws. The owner is always
                // the current player.
                Arvore arvore = new Arvore(lstEspeciesArvoreImage[random.Next(lstEspeciesArvoreImage.Count)], dimsImagem, Game.game.CurrentPlayer, posArvore);
                // The file name and the "arvore" tag are what CrescerArvores uses to find the
                // image and reload it at a new size.
                arvore.imagemArvore.fileNameImagem = arvore.fileNameImage;
                arvore.imagemArvore.tipo = "arvore";
               
                // Separate clones for the image and the Arvore keep them from sharing vectors, so
                // moving one does not move the other.
                arvore.imagemArvore.dims = dimsImagem.Clone();
                arvore.imagemArvore.SetPos3d(posArvore.Clone());
                arvore.pos3D = posArvore.Clone();
                result.Add(arvore);
                // The grid image is inserted at index 0 and trees are appended, so trees come
                // after the ground in view.images.
                view.images.Add(arvore.imagemArvore);
            }
          return result;
        }


        /// <summary>
        /// Same as the overload above, but centred on a given tile instead of a random one.
        /// indexPosition must be inside the tile vector array, or the lookup throws.
        /// </summary>
        public static List<Arvore> BuildUmBosque(int fatorIntensidade, List<string> lstEspeciesArvoreImage, View3D view, Point indexPosition)
        {
            List<Arvore> result = new List<Arvore>();
            int qteTilesX = view.grid.sizeCityX;
            int qteTilesY = view.grid.sizeCityY;

            MyVetor firstTilePosition = MyVetor.Add(view.grid.posicao3DGrid, view.grid.vectorsGrid[0, 0]);
            MyVetor lastTilePosition = MyVetor.Add(view.grid.posicao3DGrid, view.grid.vectorsGrid[qteTilesX - 1, qteTilesY - 1]);
            Random random = new Random();

            double yFixo = view.grid.vectorsGrid[0, 0].Y;
            int qteArvoresPorColuna = random.Next(6, 12 * fatorIntensidade);
            for (int i = 0; i < qteArvoresPorColuna; i++)
            {
                // Offsets of 0 to 80 units from the chosen tile's corner, in world space.
                double px = view.grid.posicao3DGrid.X +  view.grid.vectorsGrid[indexPosition.X, indexPosition.Y].X + random.NextDouble() * 80;

                double pz = view.grid.posicao3DGrid.Z + view.grid.vectorsGrid[indexPosition.X, indexPosition.Y].Z + random.NextDouble() * 80;

                MyVetor posArvore = new MyVetor(px, yFixo, pz);

                // dimensões em 3d:
                double tam = random.NextDouble() * 50 + 10;
                MyVetor dimsImagem = new MyVetor(tam, tam, tam);
                // The same top-of-image convention as the first overload.
                posArvore.Y -= dimsImagem.Y;

                // Out-of-grid positions are pulled back in exactly as in the first overload: one
                // tile inside at the low edges, two tiles inside at the high edges.
                if (posArvore.X < firstTilePosition.X)
                    posArvore.X = firstTilePosition.X + view.grid.dimsTile.X;
                if (posArvore.Z < firstTilePosition.Z)
                    posArvore.Z = firstTilePosition.Z + view.grid.dimsTile.Y;
                if (posArvore.X > lastTilePosition.X)
                    posArvore.X = lastTilePosition.X - 2 * view.grid.dimsTile.X;
                if (posArvore.Z > lastTilePosition.Z)
                    posArvore.Z = lastTilePosition.Z - 2 * view.grid.dimsTile.Y;

                // The species is picked uniformly, and an empty list throws.
                string filename = lstEspeciesArvoreImage[random.Next(lstEspeciesArvoreImage.Count)];
                Arvore arvore = new Arvore(filename, dimsImagem, Game.game.CurrentPlayer, posArvore);
                arvore.imagemArvore.fileNameImagem = arvore.fileNameImage;
                arvore.imagemArvore.tipo = "arvore";

                arvore.imagemArvore.dims = dimsImagem.Clone();
                arvore.imagemArvore.SetPos3d(posArvore.Clone());
                arvore.pos3D = posArvore.Clone();
                result.Add(arvore);
                view.images.Add(arvore.imagemArvore);
            }

            return result;
        }



        /// <summary>
        /// Builds the ground bitmap in the GridCityImage singleton from its tile size (truncated to
        /// int) and the requested tile counts. It also stores the origin and size in the singleton
        /// and makes that singleton view.grid. The bitmap is wrapped at the origin's screen
        /// position and placed first in view.images.
        /// </summary>
        public static FastBitmapGDI BuildGrid(View3D view, MyVetor positionGrid, int sizeTilesCidadeX, int sizeTilesCidadeY)
        {
            int dimX = (int)GridCityImage.instance().dimsTile.X;
            int dimY = (int)GridCityImage.instance().dimsTile.Y;
            GridCityImage.instance().BuildGridGround(dimX, dimY, sizeTilesCidadeX, sizeTilesCidadeY);
            // view.grid becomes this same singleton on the next line, so the later origin
            // assignment overwrites this one with an equal clone.
            GridCityImage.instance().posicao3DGrid = positionGrid.Clone();
            view.grid = GridCityImage.instance();
            view.grid.posicao3DGrid = positionGrid.Clone();
            view.grid.sizeCityX = sizeTilesCidadeX;
            view.grid.sizeCityY = sizeTilesCidadeY;
            // Projects the grid's world origin to the screen point where the ground bitmap's
            // corner is drawn.
            MyVetor point2d = new MyTransformacaoIsometrica().GetPonto2D(positionGrid);

            FastBitmapGDI image = new FastBitmapGDI(GridCityImage.instance().bmpGrid, 
                                                    point2d.X, 
                                                    point2d.Y);
            image.name = "image grid";
            image.AsANormalImage();
            // Inserting at index 0 puts the ground before every image already in view.images.
            view.images.Insert(0, image);
            return image;
        }

        // inventário e recursos

        public static double GetResource(string nomeRecurso)
        {
            // Looks up the first inventory entry with that name and returns 0 when there is none.
            int iIndex = Game.game.CurrentPlayer.Inventario.FindIndex(k => k.Name == nomeRecurso);
            if (iIndex == -1)
                return 0;
            return Game.game.CurrentPlayer.Inventario[iIndex].Quantity;
        }

        public static bool ResourceTemSuficiente(string nomeRecurso, double quantidade)
        {
            // Amounts below 0.01, including negatives, always count as affordable, even when the
            // player has no entry for the resource.
            if (quantidade < 0.01)
                return true;
            // A missing resource means not enough. Otherwise a stock equal to the amount is
            // enough; for example, 5 in stock against 5 asked returns true.
            int iIndex = Game.game.CurrentPlayer.Inventario.FindIndex(k => k.Name == nomeRecurso);
            if (iIndex == -1)
                return false;
            if (Game.game.CurrentPlayer.Inventario[iIndex].Quantity >= quantidade)
                return true;
            else
                return false;
        }

        public static void ResourceDebita(string nomeRecurso, double quantidade)
        {
            // An unknown name is ignored. Quantity has no lower bound here, so it goes below zero
            // unless the caller first checked ResourceTemSuficiente.
            int iIndex = Game.game.CurrentPlayer.Inventario.FindIndex(k => k.Name == nomeRecurso);
            if (iIndex == -1)
                return;
            Game.game.CurrentPlayer.Inventario[iIndex].Quantity -= quantidade;
        }

        public static void ResourceCredita(string nomeRecurso, double quantidade)
        {
            // When the player has no entry, the matching entry from ResourcesDefault gets its
            // Quantity set to the credited amount and is added to the inventory. A name that is
            // also absent from the defaults is dropped without notice.
            int iIndex = Game.game.CurrentPlayer.Inventario.FindIndex(k => k.Name == nomeRecurso);
            if (iIndex == -1)
            {
                Resource recurso = Resource.ResourcesDefault().Find(k => k.Name == nomeRecurso);
                if(recurso != null)
                {
                    recurso.Quantity = quantidade;
                    Game.game.CurrentPlayer.Inventario.Add(recurso);
                }
               
                return;
            }
            Game.game.CurrentPlayer.Inventario[iIndex].Quantity += quantidade;
        }

        public static int GetQtdBuildings(string nomeEdificio)
        {
            // Counts the current player's buildings whose Name matches exactly. Names are compared
            // case-sensitively.
            List<Building> lstFind = Game.game.CurrentPlayer.Buildings.FindAll(k => k.Name == nomeEdificio);
            if (lstFind == null || lstFind.Count() == 0)
                return 0;
            return lstFind.Count;
        }

        /// <summary>
        /// Greedy word wrap. Each word is appended with a trailing space, and a new line starts
        /// when the running count plus the next word exceeds the limit. Example with limit 10 and
        /// "abc", "defg", "hi": the counts are 4, then 9, then 9 + 2 = 11 &gt; 10, so the result is
        /// ["abc defg ", "hi "].
        /// </summary>
        public static List<string> FormataTexto(List<string> texto, int qtdCaracteresPorLinha)
        {
            List<string> result = new List<string>();
            // null gives an empty list. An empty list gives one empty string, added after the
            // loop.
            if (texto == null)
                return result;
            string strOut = "";
            int charCount = 0;
            for (int i = 0; i < texto.Count; i++)
            {
                // The check leaves out the trailing space, so a line can reach the limit plus one
                // character. A first word longer than the limit adds an empty string before it.
                if (charCount + texto[i].Length > qtdCaracteresPorLinha)
                {
                    // The count restarts at the new word plus its space, matching what strOut now
                    // holds.
                    charCount = texto[i].Length + 1;
                    result.Add(strOut);
                    strOut = texto[i] + " ";
                    continue;
                }
                strOut += texto[i] + " ";
                charCount += texto[i].Length + 1;
            }
            result.Add(strOut);
            return result;
        }

        /// <summary>
        /// Humans count at their training percentage, and bots at Building.fatorProdutividadeBots
        /// times their improvement percentage. Example: 10 workers at 80% and 4 bots at 50% give 8
        /// + 2·fatorProdutividadeBots.
        /// </summary>
        public static double CalculoWorkForce(Building building)
        {
            double resultado = building.workHumanForce * 1.0 * (building.workOperarioTreinamento / 100.0) +
                building.workerBots * Building.fatorProdutividadeBots * (building.workBotAperfeicoamento / 100.0);
            return resultado;
        }

        //2021-10-12
        // UPDATE 2021-10-17 PARA ROTAÇÃO, ACRESCENTADO o eixo do angulo ypara SE COMPLEMENTAR O AFUNILAMENTO 
        // VARIADO DE OBJETOS CILÍNDRICOS.
        public static void Afunilamento(ObjetoUnidimensional objeto, double angXZGraus, double angYZGraus)
        {
            // translação do vetor de Y até Z para o eixo do plano Z = mZ = 0: pt = pt - vetorTranslacao  
            MyVetor dims = objeto.GetDimensoes();
            // Turns every point in two steps and then rebuilds the image. The first step rotates
            // about a pivot at (0, height, depth) using Rotate's first angle. The second rotates
            // about (0, height, 0) using Rotate's third angle. A zero angle skips its step.
            MyVetor vetorTranslacao = new MyVetor(0, dims.Y, dims.Z);

            if (angXZGraus != 0)
            {
                for (int i = 0; i < objeto.pontos3d.Count; i++)
                {
                    // Subtracting the pivot, rotating about the origin and adding the pivot back
                    // makes each point turn about the pivot rather than the world origin.
                    objeto.pontos3d[i] = MyVetor.Sub(objeto.pontos3d[i], vetorTranslacao);
                    objeto.pontos3d[i] = objeto.pontos3d[i].Rotate(angXZGraus, 0, 0);
                    objeto.pontos3d[i] = MyVetor.Add(objeto.pontos3d[i], vetorTranslacao);
                }
            }
            // Dimensions are read again, so the second pivot uses the object's extents as they are
            // after the first rotation.
            dims = objeto.GetDimensoes();
            vetorTranslacao = new MyVetor(0, dims.Y, 0); //<---trasla para centroid do eixo dos cilindros

            if (angYZGraus != 0)
            {
                for (int i = 0; i < objeto.pontos3d.Count; i++)
                {
                    objeto.pontos3d[i] = MyVetor.Sub(objeto.pontos3d[i], vetorTranslacao);
                    objeto.pontos3d[i] = objeto.pontos3d[i].Rotate(0, 0, angYZGraus);
                    objeto.pontos3d[i] = MyVetor.Add(objeto.pontos3d[i], vetorTranslacao);
                }

            }

            // The image is redrawn from the moved points. Without this the object keeps its old
            // picture.
            objeto.BuildImage();
        }

        public static void DesAfunilamentoYZ(ObjetoUnidimensional objeto, double angXZGraus, double angYZGraus)
        {
            // translação do vetor de Y até Z para o eixo do plano Z = mZ = 0: pt = pt - vetorTranslacao  
            MyVetor dims = objeto.GetDimensoes();
            // Applies the two rotations in the opposite order to Afunilamento: the third-angle
            // rotation about (0, 0, depth) first, then the first-angle rotation about (0, height,
            // depth). Nothing changes between the two dimension reads, so both pivots come from
            // the starting dimensions.
            MyVetor vetorTranslacao = new MyVetor(0, dims.Y, dims.Z);

            dims = objeto.GetDimensoes();
            MyVetor vetorTranslacao2 = new MyVetor(0, 0, dims.Z);

            {
                // A zero angle skips its pass. The order matters, because rotations about
                // different pivots do not commute.
                if (angYZGraus != 0)
                {
                    for (int i = 0; i < objeto.pontos3d.Count; i++)
                    {
                        objeto.pontos3d[i] = MyVetor.Sub(objeto.pontos3d[i], vetorTranslacao2);
                        objeto.pontos3d[i] = objeto.pontos3d[i].Rotate(0, 0, angYZGraus );
                        objeto.pontos3d[i] = MyVetor.Add(objeto.pontos3d[i], vetorTranslacao2);
                    }
                }
                // This pass uses the pivot taken before the first pass moved the points.
                if (angXZGraus != 0)
                {
                    for (int i = 0; i < objeto.pontos3d.Count; i++)
                    {
                        objeto.pontos3d[i] = MyVetor.Sub(objeto.pontos3d[i], vetorTranslacao);
                        objeto.pontos3d[i] = objeto.pontos3d[i].Rotate(angXZGraus, 0, 0);
                        objeto.pontos3d[i] = MyVetor.Add(objeto.pontos3d[i], vetorTranslacao);
                    }
                }

                // Rebuilds the image once, after both passes.
                objeto.BuildImage();
            }
        }

        /// <summary>
        /// Refreshes every control whose exact type is CtrlInventario with the current player's
        /// data. Subclasses are not matched, and a null view is ignored.
        /// </summary>
        public static void AtualizaCtrlInventario(View3D view)
        {
            if (view != null)
            {
                for (int i = 0; i < view.Controls.Count; i++)
                {
                    if (view.Controls[i].GetType() == typeof(CtrlInventario))
                    {
                        (view.Controls[i] as CtrlInventario).Atualiza(Game.game.CurrentPlayer);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the player with the given name. If it is the current player, the current player
        /// is returned. Otherwise the first match in Game.game.players is returned. If there is no
        /// match, a new player with only Name set is added to that list and returned, so repeated
        /// calls with the same name get the same object.
        /// </summary>
        public static ModelPlayer ObtemPlayerCorrect(string pertence)
        {
            ModelPlayer currentPlayer = Game.game.CurrentPlayer;
            ModelPlayer playerFind = new ModelPlayer();
            playerFind.Name = pertence;
            //Verificar se é o player corrente
            if (pertence != Game.game.CurrentPlayer.Name)
            {
                //verificar se existe player na lista.
                playerFind = new ModelPlayer();
                playerFind.Name = pertence;
                // The empty-list branch and the not-found branch below both register the new
                // player, so the same name is never added twice through this method.
                if (Game.game.players.Count == 0)
                {
                    Game.game.players.Add(playerFind);
                    return playerFind;
                }
                else
                {
                    int iIndexPlayerAux = Game.game.players.FindIndex(k => k.Name == pertence);
                    if (iIndexPlayerAux < 0)
                    {
                        Game.game.players.Add(playerFind);
                        return playerFind;
                    }
                    else //obter o player da lista
                    {
                        return Game.game.players[iIndexPlayerAux];
                    }
                }
            }          
            else//retorna o Player CurrentPlayer
               return currentPlayer;
        }


        /// <summary>
        /// Same as the View3D overload, but each matched control also triggers view.Refresh so the
        /// window repaints.
        /// </summary>
        public static void AtualizaCtrlInventario(ViewGDI view)
        {
            if (view != null)
            {
                for (int i = 0; i < view.Controls.Count; i++)
                {
                    if (view.Controls[i].GetType() == typeof(CtrlInventario))
                    {
                        (view.Controls[i] as CtrlInventario).Atualiza(Game.game.CurrentPlayer);
                        view.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Scenarios that build objects and show them in modal windows or on the console. The
        /// fields hold what the paint handlers draw. The constructor runs the rotation scenario, so
        /// creating an instance blocks until that window closes.
        /// </summary>
        public class Testes
        {
            /// <summary>
            /// Image drawn by WndTestes_Paint; set by CenarioVisualizacaoObjetoArvore.
            /// </summary>
            FastBitmapGDI imagemArvore;
            Bitmap imagemNivelada;
            /// <summary>
            /// Objects shared between a scenario and its paint handler. objetoCalculoAnterior holds
            /// the object leveled with MudancaDeBaseOrtonormal.
            /// </summary>
            ObjetoUnidimensional objeto1, objeto2, objeto3, objetoCalculoAnterior;
            /// <summary>
            /// Target axes that WndTestes_Paint1 draws as yellow lines.
            /// </summary>
            MyVetor eixoX_alvo, eixoY_alvo, eixoZ_alvo;
            Bitmap image1, image2, imageGrid;

            public Testes()
            {
                // Runs the first scenario as part of construction.
                CenarioRotacaoObjeto();
            }

            //2021-10-15 Objetos da semana 10
            private void CenarioRotacaoObjeto()
            {
                // Rebuilds the singleton's ground as 5x5 tiles of 45 units. Any other code reading
                // GridCityImage.instance() sees this grid afterwards.
                GridCityImage.instance().BuildGridGround(45, 45, 5, 5);
                imageGrid = GridCityImage.instance().bmpGrid;
                objeto1 = new ObjetoUnidimensional("edificios/fazenda hidroponica2.png", new MyVetor(45, 45, 45));
                objeto2 = new ObjetoUnidimensional("edificios/fazenda hidroponica2.png", new MyVetor(45, 45, 45));
                // Both objects come from the same file at the same size. One is tilted in one
                // step, the other in both reversed steps, so they can be compared side by side.
                Afunilamento(objeto1, -25.0, 0);
                DesAfunilamentoYZ(objeto2, -25.0, -25.0);
                Form wnd = new Form
                {
                    Size = new Size(800, 600),
                    Location = new Point(0, 0),
                };

                // ShowDialog blocks until the window is closed. The paint handler draws from the
                // fields set above.
                wnd.Paint += new PaintEventHandler(Wnd_Paint);
                wnd.ShowDialog();
            }

            private void Wnd_Paint(object sender, PaintEventArgs e)
            {
                // The grid is drawn at the projection of (50, 50, 50), and the objects at X = 130
                // and X = 210.
                if (objeto1 != null)
                {
                    MyTransformacaoIsometrica iso = new MyTransformacaoIsometrica();
                    MyVetor ponto3d = new MyVetor(50, 50, 50);
                    MyVetor ponto2d = iso.GetPonto2D(ponto3d);
                    e.Graphics.Clear(Color.Black);
                    e.Graphics.DrawImage(imageGrid, (int)ponto2d.X, (int)ponto2d.Y);
                    if (objeto1 != null)
                    {
                        MyVetor ponto3d2 = new MyVetor(130, objeto1.dimensoes.Y, 50);
                        MyVetor ponto2d2 = iso.GetPonto2D(ponto3d2);
                        e.Graphics.DrawImage(objeto1.imageOut, (int)ponto2d2.X, (int)ponto2d2.Y);
                    }

                    if (objeto2 != null)
                    {
                        // objeto1's height is used for objeto2 too; both were built 45 units tall.
                        MyVetor ponto3d2 = new MyVetor(210,  objeto1.dimensoes.Y, 50);
                        MyVetor ponto2d2 = iso.GetPonto2D(ponto3d2);
                        e.Graphics.DrawImage(objeto2.imageOut, (int)ponto2d2.X, (int)ponto2d2.Y);
                    }
                }
            }

            public void CenarioVisualizacaoObjetosUnidimensionais()
            {
                // The aspect ratio and its diagonal are computed but not stored.
                double s = (double)Screen.PrimaryScreen.Bounds.Width / (double)Screen.PrimaryScreen.Bounds.Height;
                Math.Sqrt(s * s + 1);
                // These are static settings of MyTransformacaoIsometrica. They stay in effect for
                // all later projections in the process.
                MyTransformacaoIsometrica.FactorIsometrico = 3;
                MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.acimaDoMeio;
              

                string nameImage = "images/buildingAlien14.png";
                double tam = 100;
                objeto1 = new ObjetoUnidimensional(nameImage, new MyVetor(tam, tam, tam));
                Form wnd = new Form
                {
                    Size = new Size(800, 600),
                    Location = new Point(0, 0),
                };

                wnd.Paint += new PaintEventHandler(WndTestsObjects_Paint);
                wnd.ShowDialog();
            }

            private void WndTestsObjects_Paint(object sender, PaintEventArgs e)
            {
                if (objeto1 != null)
                {
                    e.Graphics.Clear(Color.Black);
                    // Draws the rendered object at a fixed screen point, without projection.
                    e.Graphics.DrawImage(objeto1.imageOut, 50, 300);
                }
            }
            /// <summary>
            /// SEMANA 09 - Atividade 2 - 
            /// </summary>
            private void CenarioControls()
            {
                //Testando 2bitmap.rotateFlip, crop e rect; etc.... Controle de apontar e clicar.

                View3D view3D = new View3D();
              
                // imageTool is read through the type, so it is static and shared by all
                // ctrlPickupItem instances.
                ctrlPickupItem pickUpController = new ctrlPickupItem(new FastBitmapGDI("tools images/toolExplosivo.png", 0, 0, 80, 80), view3D);

                // The tool image is placed in 3D and added to the view, which draws it and moves
                // it on mouse movement.
                ctrlPickupItem.imageTool.SetPos3d(new MyVetor(150, 50, 150));

                view3D.grid = GridCityImage.instance();
                view3D.images.Add(ctrlPickupItem.imageTool);
                view3D.MouseMove += pickUpController.PickUpMove_3D_;
                view3D.Show();
                // Loop runs the view's render loop after the window is shown.
                view3D.Loop();
            }

            //2021-10-05 tela da semana 08 atividade 01

            private void CenarioCorrecaoImagensTools()
            {
                //2021-09-22 //Transformar Pixels Transparentes para Pixels Totalmente Transparentes, Por CauAAAA!!!!
                //Graças ao Plugin industry do PhotoShop que eu não tinha que mexer pixel por pixel no Photoshop delete and 
                //choiceCrazyBrush!!!
                RemovePixelsTransparentes("tools images/toolRegador.png");
                // Each call rewrites the named file on disk.
                RemovePixelsTransparentes("tools images/toolExplosivo.png");
                RemovePixelsTransparentes("tools images/toolChuva.png");
                RemovePixelsTransparentes("tools images/toolPlantarMudaDeArvore.png");
                Console.WriteLine("processamento de pixels quase transparentes feito.\nPressione ENTER para encerrar"); //2021-09-22 
                Console.ReadLine();
            }

            /// <summary>
            /// Sets every pixel with alpha below 128 to fully transparent black and saves over the
            /// source file as PNG. Pixels with alpha 128 or more are left unchanged.
            /// </summary>
            private void RemovePixelsTransparentes(string fileNameImage)
            {
                Bitmap aux = MyGameOfResources3_0.Util.Util.LOADimageSafe(fileNameImage);

                for (int l = 0; l < aux.Height; l++)
                    for (int c = 0; c < aux.Width; c++)
                    {
                        // GetPixel and SetPixel go through GDI+ one pixel at a time, so large
                        // images are slow.
                        if (((aux.GetPixel(c, l).A) < 128))
                            aux.SetPixel(c, l, Color.FromArgb(0, 0, 0, 0));
                    }

                // FileMode.Create truncates the existing file before writing.
                FileStream fs2 = new FileStream(fileNameImage, FileMode.Create, FileAccess.Write);
                aux.Save(fs2, ImageFormat.Png);
                fs2.Close();
            }

            private void CenarioVistaImagensTools()
            {
                // carrega imagem das tools em bmp.

                // limpa e desenha!.....
                string nameImage1 = "tools images/toolRegador.png";
                string nameImage2 = "tools images/toolExplosivo.png";
                // Loaded straight from disk, without the image cache.
                image1 = new Bitmap(nameImage1);
                image2 = new Bitmap(nameImage2);

                Form wnd = new Form
                {
                    Size = new Size(800, 600),
                    Location = new Point(0, 0),
                };

              wnd.Paint += new PaintEventHandler(WndTestesVisual_Paint);
                wnd.ShowDialog();
            }

            private void WndTestesVisual_Paint(object sender, PaintEventArgs e)
            {
                if (image1 != null)
                {
                    e.Graphics.Clear(Color.Black);
                    // Both tools are drawn scaled to 150x150.
                    e.Graphics.DrawImage(image1, 50, 50, 150, 150);
                    e.Graphics.DrawImage(image2, 300, 50, 150, 150);
                }
            }

            /// <summary>
            /// 2021-09-20 
            /// CENÁRIO apenas para existir semana 04 em diante
            /// </summary>
            private void CenarioPontoFixo2D()
            {
                // Projects a known 3D point, then reconstructs it with GetLocation at height 0 in
                // grid-local space, so the printed vectors can be compared.
                MyVetor p3d = new MyVetor(200, 0, 50);
                MyVetor p2d = new MyTransformacaoIsometrica().GetPonto2D(p3d);

                ViewFloresta rnd = new ViewFloresta();
                // The view is needed only as a parameter. With isPositionTotal false, GetLocation
                // does not read its grid or camera.
                rnd.Initiatize();
                MyVetor ponto3dReconstituido = GetLocation(p2d.X, p2d.Y, 0, false, rnd.view);
                p2d.PrintVector("vetor 2d:  ");
                p3d.PrintVector("vetor 3d original:  ");
                ponto3dReconstituido.PrintVector("vetor 3d reconstituido:  ");

                Console.WriteLine("tecle enter para encerrar.");
                Console.ReadLine();
            }

            // cena aux para calcular e imprimir a matriz de mudança de base
            private void CenarioCalculoDeMatrizMudancaDeBase()
            {
                // Sets the global isometric factor used by later projections.
                MyTransformacaoIsometrica.FactorIsometrico = 3.0;
                MyVetor eixoX_P = new MyVetor(1, 0, 0);
                MyVetor eixoY_P = new MyVetor(0, 1, 0);
                MyVetor eixoZ_P = new MyVetor(0, 0, 1);

                MyVetor mX = new MyVetor(3);
                MyVetor mY = new MyVetor(3);
                MyVetor mZ = new MyVetor(3);
                // With identity axes the three outputs are the unit vectors, so the printed result
                // shows no change of basis.
                GetMatrixChangeBase(eixoX_P, eixoY_P, eixoZ_P, ref mX, ref mY, ref mZ);

                string nameImage1 = "edificios/fazenda hidroponica2.png";
                string nameImage2 = "images/building572896.png";
                string nameImage3 = "images/buildingAlien14.png";
                double tam = 80;
                objeto1 = new ObjetoUnidimensional(nameImage1, new MyVetor(tam, tam, tam));
                objetoCalculoAnterior = new ObjetoUnidimensional(nameImage1, new MyVetor(tam, tam, tam));
                objeto2 = new ObjetoUnidimensional(nameImage2, new MyVetor(tam, tam, tam));
                objeto3 = new ObjetoUnidimensional(nameImage3, new MyVetor(tam, tam, tam));

                // ALVO:
                // vetor x de referência:
                eixoX_alvo = new MyVetor(1, 0, 0);

                //vetor y de referência:
                eixoY_alvo = new MyVetor(0, 1, 0);

                // vetor z de referência:
                eixoZ_alvo = new MyVetor(0, 0, 1);
                // The Y axis is turned by Rotate's third angle and the Z axis by its first. The
                // target basis is then no longer the identity.
                eixoY_alvo = eixoY_alvo.Rotate(0, 0, -20);
                eixoZ_alvo = eixoZ_alvo.Rotate(-15, 0, 0);

                MudancaDeBaseOrtonormal mb = new MudancaDeBaseOrtonormal(eixoX_alvo, eixoY_alvo, eixoY_alvo);
                // The object leveled with MudancaDeBaseOrtonormal is drawn at (400, 50), next to
                // the three objects changed by GetImageMudancaDeBaseVrs2.
                imagemNivelada = NivelamentoObjeto3D.Nivela(ref objetoCalculoAnterior, mb);
                GetImageMudancaDeBaseVrs2(objeto1, eixoX_alvo, eixoY_alvo, eixoZ_alvo);
                GetImageMudancaDeBaseVrs2(objeto2, eixoX_alvo, eixoY_alvo, eixoZ_alvo);
                GetImageMudancaDeBaseVrs2(objeto3, eixoX_alvo, eixoY_alvo, eixoZ_alvo);

                Form wnd = new Form
                {
                    Size = new Size(800, 600),
                    Location = new Point(0, 0)
                };

                wnd.Paint += new PaintEventHandler(WndTestes_Paint1);
                wnd.ShowDialog();
            }

            /// <summary>
            /// Input images are drawn on the left and transformed ones on the right. The target
            /// axes are drawn as yellow lines from (100, 100).
            /// </summary>
            private void WndTestes_Paint1(object sender, PaintEventArgs e)
            {
                if (objeto1 != null)
                {
                    e.Graphics.Clear(Color.Black);
                    e.Graphics.DrawImage(objeto1.imageIn, 50, 100);
                    e.Graphics.DrawImage(objeto2.imageIn, 50, 200);
                    e.Graphics.DrawImage(objeto3.imageIn, 50, 300);
                    e.Graphics.DrawImage(objeto1.imageOut, 300, 100);
                    e.Graphics.DrawImage(objeto2.imageOut, 300, 200);
                    e.Graphics.DrawImage(objeto3.imageOut, 300, 400);

                    if (imagemNivelada != null)
                        e.Graphics.DrawImage(imagemNivelada, 400, 50);

                    MyTransformacaoIsometrica iso = new MyTransformacaoIsometrica();
                    Pen pen = new Pen(Color.Yellow, 3);
                    MyVetor pX = iso.GetPonto2D(eixoX_alvo);
                    MyVetor pY = iso.GetPonto2D(eixoY_alvo);
                    MyVetor pZ = iso.GetPonto2D(eixoZ_alvo);
                    // Each axis is projected, scaled by 50, and its Y negated, because screen Y
                    // grows downward.
                    e.Graphics.DrawLine(pen, 100, 100, (float)(100 + pX.X * 50), (float)(100 - pX.Y * 50));
                    e.Graphics.DrawLine(pen, 100, 100, (float)(100 + pY.X * 50), (float)(100 - pY.Y * 50));
                    e.Graphics.DrawLine(pen, 100, 100, (float)(100 + pZ.X * 50), (float)(100 - pZ.Y * 50));
                }
            }

            // 2021-09-20 Visualizar Objetos Unidimensionais - Semana 08.
            private void CenarioVisualizacaoObjetoArvore()
            {
                //2021-09-10
                string nameImage = "images tree/plantas tropicais/masterbio.png";

                MyVetor tam = new MyVetor(55, 55, 55);


                // tam.Y is widened by the image's aspect ratio through ref.
                imagemArvore = UtilAmazonia.GetImageProporcional(nameImage, ref tam);
                imagemArvore.End();

                Form wnd = new Form();

                wnd.Paint += new PaintEventHandler(WndTestes_Paint);
                wnd.ShowDialog();
            }

            private void WndTestes_Paint(object sender, PaintEventArgs e)
            {
                if (imagemArvore != null)
                {
                    e.Graphics.Clear(Color.Black);
                    e.Graphics.DrawImage(imagemArvore.image, 50, 50);
                }
            }
        }

        /// <summary>
        /// Console scenarios for matrix math: color mixing by matrix, 3x2 projections padded to
        /// 3x3, 2x2 inverses, and building a left inverse for a 3x2 matrix.
        /// </summary>
        public class TestesMatrizes
        {
            public TestesMatrizes()
            {
            }

            /// <summary>
            /// Prints the first six entries of column 0, so the matrix must have at least six rows.
            /// </summary>
            private void PrintVectorColor(String caption, MathNet.Numerics.LinearAlgebra.Matrix<double> vtCorGray) 
            {
                Console.Write(caption + "  ");
                for (int i = 0; i < 6; i++)
                    Console.Write(String.Format("{0}  ", vtCorGray[i,0]));
                Console.WriteLine();
                Console.WriteLine();
            }

            private void CenarioMatrizGray()
            {
                // Column 0 holds (1/3, 1/3, 1/3, 0) and the other columns match the identity. A
                // row color times this matrix has its first channel replaced by the mean of R, G
                // and B, with the others unchanged. The determinant is 1/3, so the inverse exists.
                MathNet.Numerics.LinearAlgebra.Matrix<double> M33 = MathNet.Numerics.LinearAlgebra.Matrix<double>.Build.Dense(4,4);
                M33[0, 0] = 1.0/ 3.0;
                M33[1, 0] = 1.0 / 3.0;
                M33[2, 0] = 1.0 / 3.0;
                M33[3, 0] = 0;
                M33[0, 1] = 0;
                M33[1, 1] = 1;
                M33[2, 1] = 0;
                M33[3, 1] = 0;
                M33[0, 2] = 0;
                M33[1, 2] = 0;
                M33[2, 2] = 1;
                M33[3, 2] = 0;
                M33[0, 3] = 0;
                M33[1, 3] = 0;
                M33[2, 3] = 0;
                M33[3, 3] = 1;
                // The inverse undoes the mixing: R = 3·R′ − G − B.
                MathNet.Numerics.LinearAlgebra.Matrix<double> M33I = M33.Inverse();
                PrintMatrix(M33I, "matriz de cor gray, inversa", 4, 4);

                //guardando as cores
                MathNet.Numerics.LinearAlgebra.Matrix<double> vtCor = MathNet.Numerics.LinearAlgebra.Matrix<double>.Build.Dense(1,4);
                vtCor[0, 0] = 110; //R
                vtCor[0, 1] = 5; //G
                vtCor[0, 2] = 20; //B
                vtCor[0, 3] = 1;
                // multiplicando o vetor cor pela matriz gray,
                MathNet.Numerics.LinearAlgebra.Matrix<double> vtCorGray = vtCor * M33;
                PrintMatrix(vtCorGray, string.Format("cor gray de {0},{1},{2}", vtCor[0, 0], vtCor[0, 1], vtCor[0, 2]), 1, 4);
                // Multiplying back by the inverse gives 3·45 − 5 − 20 = 110, restoring (110, 5,
                // 20, 1).
                MathNet.Numerics.LinearAlgebra.Matrix<double> vtCorRetorno = vtCorGray * M33I;
                PrintMatrix(vtCorRetorno, string.Format("cor retorno de {0},{1},{2}", vtCorRetorno[0, 0], vtCorRetorno[0, 1], vtCorRetorno[0, 2]), 1, 4);
               
                Console.WriteLine("pressione ENTER para terminar.");
                Console.ReadLine();
            }

            private void CenarioValidacaoMatriz32()
            {
                MyTransformacaoIsometrica iso = new MyTransformacaoIsometrica();
                // A 3x3 matrix with 1/f in the third entry of each column stands in for a 3x2
                // projection, so that it can be inverted.
                MatrizesNaoQuadraticas.Matrizes matriz32 = new MatrizesNaoQuadraticas.Matrizes(3, 3);

                //valor fixo de x = fator isometrico.
                double fator = MyTransformacaoIsometrica.FactorIsometrico;
                matriz32.SetElement(0, 0, 1);
                matriz32.SetElement(1, 0, 0);
                matriz32.SetElement(2, 0, 1/fator);
                matriz32.SetElement(0, 1, 0);
                matriz32.SetElement(1, 1, 1);
                matriz32.SetElement(2, 1, 1/fator);
                matriz32.SetElement(0, 2, 0);
                matriz32.SetElement(1, 2, 0);
                matriz32.SetElement(2, 2, 1/fator);
                MatrizesNaoQuadraticas.Matrizes matriz32Inv = matriz32.Inverse();

                MathNet.Numerics.LinearAlgebra.Matrix<double> m32 = matriz32.GetMatriz();
                PrintMatrix(m32, "MATRIZ 3x2 original, adaptado para 3x3", 3, 3);
                MathNet.Numerics.LinearAlgebra.Matrix<double> m32_inv = matriz32Inv.GetMatriz();
                PrintMatrix(m32_inv, "MATRIZ INVERSA 3X2 para 3x3 adaptação", 3, 3);

                MyVetor vt3d = new MyVetor(2, 3, 5);
                //multiplica m32 por  vt3d - vetor 3x1 <- matriz 3x2
                MyVetor vtx2dAux = GetPonto3d(m32, vt3d);

                //multiplica m32inv por vtx2dAux e
                //verifica se volta com vtx2dAux (2,3,5)
                MyVetor vtx3d = GetPonto3d(m32_inv, vtx2dAux);
                vt3d.PrintVector("vetor 3d ida: ");
                vtx3d.PrintVector("vetor 3d volta: ");

                //copia para vetor com x e y
                MyVetor vtNormal = new MyVetor(5, 8, 1);
                MyVetor p3d = GetPonto3d(m32_inv, vtNormal);
                //até aqui é como calcular sem as variáveis livres da matriz 3x2
                //dcoordenada arbitrada de z:
                double z = (vtNormal.X - p3d.X) * fator;
                p3d.Z = z;
                p3d.PrintVector("vetor COM variavel livre: ");

                //compara com pseudo matriz
                //p2d e 3d:
                MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.acimaDoMeio; // 0 = a cima da metade 1 = abaixo da metade
                MyVetor vector2D = new MyVetor(5, 8);
                MyVetor vector3D = iso.GetPonto3D(vector2D);
                vector3D.PrintVector("vetor com pseudo-matrizes: ");
                Console.WriteLine($"fator isometrico: {fator} \n\npressione enter para terminar o cenario.");
                Console.ReadLine();
            }

            /// <summary>
            /// Runs the comparison for four screen points. Each waits for Enter.
            /// </summary>
            private void CenarioVariosVetoresMultplicadoPorPseudoMatriz()
            {
                PrintiCenarioPseudoMatriz(new MyVetor(100, 99));
                PrintiCenarioPseudoMatriz(new MyVetor(50, 48));
                PrintiCenarioPseudoMatriz(new MyVetor(5, 4));
                PrintiCenarioPseudoMatriz(new MyVetor(1, 5));
            }

            private void PrintiCenarioPseudoMatriz(MyVetor v_2D)
            {
                MyTransformacaoIsometrica iso = new MyTransformacaoIsometrica();

                //valor fixo de x = fator isometrico.
                double fator = MyTransformacaoIsometrica.FactorIsometrico;
                MathNet.Numerics.LinearAlgebra.Matrix<double> M32 = MathNet.Numerics.LinearAlgebra.Matrix<double>.Build.Sparse(3, 3);
                M32[0, 0] = 1;
                M32[1, 0] = 0;
                M32[2, 0] = 1 / fator;
                M32[0, 1] = 0;
                M32[1, 1] = 1;
                M32[2, 1] = 1 / fator;
                M32[0, 2] = 0;
                M32[1, 2] = 0;
                M32[2, 2] = 1;
                // Switches the static configuration for this conversion. It is switched back
                // below, and acimaDoMeio stays in effect afterwards.
                MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.abaixoDoMeio; // 0 = a cima da metade 1 = abaixo da metade
                
                MyVetor vtx2d = new MyVetor(v_2D.X, v_2D.Y);
                MyVetor vtx3d = iso.GetPonto3D(vtx2d);
                // Since x2 = x + z/f and y2 = y + z/f, the two differences add up to 2z/f, so z =
                // diff·f/2. Example with f = 3: 3D (30, 0, 60) projects to (50, 20), the
                // difference is 70 − 30 = 40, and 40·3/2 = 60.
                double zAux = (vtx2d.X + vtx2d.Y - (vtx3d.X + vtx3d.Y) )* fator / 2.0; //FATOR E DIVISÃO POR 2 PORQUE DEMOROU DEMAIS PARA CALCULAR NA MÃO.
                vtx3d.Z = zAux;
                vtx3d.PrintVector("vetor 3d nao quadratica: ");

                MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.acimaDoMeio; // 0 = a cima da metade 1 = abaixo da metade
                MyVetor vector2D = new MyVetor(v_2D.X, v_2D.Y);
                MyVetor vector3D = iso.GetPonto3D(vector2D);
                vector3D.PrintVector("vetor 3d COM pseudo matriz: ");

                Console.WriteLine("pressione Enter para encerrar.\n\n\n\n\n");
                Console.ReadLine();
            }

            private void CenarioCalcM23()
            {
                //declarando M32 para cálculo da questão
                //valor fixo de x = fator isometrico.
                double fator = MyTransformacaoIsometrica.FactorIsometrico;
                // A is 2x3 and L is 3x2, so A·L is 2x2. (A·L)⁻¹·A is then a 2x3 matrix M with M·L
                // = (A·L)⁻¹(A·L) = I₂, a left inverse of L. It exists only when A·L is invertible.
                Matriz m32 = new Matriz(2,3);
                m32.data[0, 0] = 0.1;
                m32.data[0, 1] = 0.3;
                m32.data[0, 2] = 2;
                m32.data[1, 0] = 0.9;
                m32.data[1, 1] = 2.1;
                m32.data[1, 2] = 1.1;

                Matriz m32Livre = new Matriz(3, 2);
                m32Livre.data[0, 0] = 1;
                m32Livre.data[0, 1] = 0;
                m32Livre.data[1, 0] = 1/fator;
                m32Livre.data[1, 1] = 0;
                m32Livre.data[2, 0] = 1;
                m32Livre.data[2, 1] = 1/fator;

                Matriz m22Aux = Matriz.Mul(m32, m32Livre);
                Matriz m22 = Matriz.Mul(CalcM22Inversa(m22Aux), m32);
                m32Livre.PrintMatrix("matriz original M32:");
                m22.PrintMatrix("matriz m23:");
                Console.WriteLine("matriz identidade 2x2: ");
                // Multiplying the result by L prints the 2x2 identity, up to rounding.
                Matriz.Mul(m22, m32Livre).PrintMatrix("I2: ");

                Console.WriteLine("pressione enter para terminar.");
                Console.ReadLine();

                //Calcular o ponto 3d resultado de: v2d * m22
                //==============================================================
                MyTransformacaoIsometrica iso = new MyTransformacaoIsometrica();
                MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.acimaDoMeio; 
                
                MyVetor vt2d = new MyVetor(5, 7);

                //x=y
                MyVetor vtx2d = new MyVetor(vt2d.X, vt2d.Y);
                //usa pseudo matrizes
                MyVetor vtx3d = iso.GetPonto3D(vtx2d);
                //usa multiplicação de matriz  por vetor transporto
                MyVetor vtZYPelaMatrizAux = MyVetor.Mul(new MyVetor(vt2d.X, vt2d.Y), m22);

                vtx3d.PrintVector("vetor com m23 pseudo matriz: ");
                vtZYPelaMatrizAux.PrintVector("vetor com m23 nao quadratica com matriz auxiliar: ");
                Console.WriteLine("pressione enter para terminar.");
                Console.ReadLine();
            }

            /// <summary>
            /// Inverts a 2x2 matrix by the adjugate over the determinant. Example: [[1, 3], [4, 5]]
            /// has det = −7, so the inverse is [[−5/7, 3/7], [4/7, −1/7]]. A determinant of zero
            /// makes every entry infinite or NaN.
            /// </summary>
            private Matriz CalcM22Inversa(Matriz M)
            {
                double det = M.data[0,0]*M.data[1,1] - M.data[0,1]*M.data[1,0];
                Matriz m22Inv = new Matriz(2, 2);
                //matriz 2 x 2 m
                m22Inv.data[0, 0] = M.data[1, 1] * (1.0 / det);
                m22Inv.data[0, 1] = -M.data[0, 1] * (1.0 / det);
                m22Inv.data[1, 0] = -M.data[1, 0] * (1.0 / det);
                m22Inv.data[1, 1] = M.data[0, 0] * (1.0 / det);
                return m22Inv;
            }

            private void CenarioValidacaoMatrizInversa()
            {
                Matriz m22 = new Matriz(2, 2);
                m22.data[0, 0] = 1;
                m22.data[0, 1] = 3;
                m22.data[1, 0] = 4;
                m22.data[1, 1] = 5;
                double det = m22.data[0, 0] * m22.data[1, 1] - m22.data[0, 1] * m22.data[1, 0];
                Matriz m22Inv = new Matriz(2, 2);
                m22Inv.data[0,0] = m22.data[1, 1] * (1.0 / det);
                m22Inv.data[0, 1] = -m22.data[0, 1] * (1.0 / det);
                m22Inv.data[1, 0] = -m22.data[1, 0] * (1.0 / det);
                m22Inv.data[1, 1] = m22.data[0, 0] * (1.0 / det);
                // M·M⁻¹ should print as the identity, up to rounding.
                Matriz m22Id = Matriz.Mul(m22, m22Inv);
                m22Id.PrintMatrix("matriz identidade de M*M(-1): ");
                m22.PrintMatrix("matriz original: ");
                m22Inv.PrintMatrix("matriz invesa: ");

                Console.WriteLine("pressione ENTER para terminar.");
                Console.ReadLine();

                //calcula a matriz m23 usando como arg1 a M32 aqui inclusa, multiplica com
                //a matriz m22 actual para resultar na matriz m23
                double fator = MyTransformacaoIsometrica.FactorIsometrico;
                Matriz m32 = new Matriz(2, 3);
                m32.data[0, 0] = 1;
                m32.data[0, 1] = 3;
                m32.data[0, 2] = 7;
                m32.data[1, 0] =2;
                m32.data[1, 1] = 3;
                m32.data[1, 2] = 5;
                Matriz m32Livre = new Matriz(3, 2);
                m32Livre.data[0, 0] = 1;
                m32Livre.data[0, 1] = 0;
                m32Livre.data[1, 0] = 1/fator;
                m32Livre.data[1, 1] = 0;
                m32Livre.data[2, 0] = 1;
                m32Livre.data[2, 1] = 1/fator;
                // The same left-inverse construction as CenarioCalcM23, with different values in
                // A.
                Matriz m22Aux = Matriz.Mul(m32, m32Livre);
                Matriz m23 = Matriz.Mul(CalcM22Inversa(m22Aux), m32);
                m32.PrintMatrix("matriz original M32");
                m23.PrintMatrix("matriz m23:");
                Console.WriteLine("pressione enter para terminar.");
                Console.ReadLine();
            }

            /// <summary>
            /// Row vector times a 3x3 matrix: each output component is the dot product of the input
            /// with one column. The input's Z takes part, so a 2D vector contributes whatever its Z
            /// holds.
            /// </summary>
            private MyVetor GetPonto3d(MathNet.Numerics.LinearAlgebra.Matrix<double> m, MyVetor v2d)
            {
                MyVetor v3d = new MyVetor(3);
                v3d.X = v2d.X * m[0, 0] + v2d.Y * m[1, 0] + v2d.Z * m[2, 0];
                v3d.Y = v2d.X * m[0, 1] + v2d.Y * m[1, 1] + v2d.Z * m[2, 1];
                v3d.Z = v2d.X * m[0, 2] + v2d.Y * m[1, 2] + v2d.Z * m[2, 2];
                return v3d;
            }

            /// <summary>
            /// Copies a Matrizes element by element into a MathNet sparse matrix of the same size,
            /// indexing by [row, column].
            /// </summary>
            private MathNet.Numerics.LinearAlgebra.Matrix<double> PreencheMatriz(MatrizesNaoQuadraticas.Matrizes m)
            {
                MathNet.Numerics.LinearAlgebra.Matrix<double> r = MathNet.Numerics.LinearAlgebra.Matrix<double>.Build.Sparse(m.linhas, m.colunas);
                for (int l = 0; l < m.linhas; l++)
                    for (int c = 0; c < m.colunas; c++)
                    {
                        r[l, c] = m.GetElement(l, c);
                    }
                return r;
            }

            /// <summary>
            /// Prints countlin x countcol entries with the "N1" format: one decimal place and the
            /// current culture's separators. The counts must not exceed the matrix size.
            /// </summary>
            private void PrintMatrix(MathNet.Numerics.LinearAlgebra.Matrix<double> m, string title, int countlin, int countcol)
            {
                Console.WriteLine($"\n\n{title}");
                for (int l = 0; l < countlin; l++)
                {
                    for (int c = 0; c < countcol; c++)
                    {
                        Console.Write($"{m[l, c].ToString("N1")} , ");
                    }
                    Console.WriteLine();
                }
            }

            /// <summary>
            /// Prints every element in full precision, one row per line, using the matrix's own row
            /// and column counts.
            /// </summary>
            private void PrintMatrizes(MatrizesNaoQuadraticas.Matrizes m, string title)
            {
                Console.WriteLine(title);
                for (int l = 0; l < m.linhas; l++)
                {
                    for (int c = 0; c < m.colunas; c++)
                    {
                        Console.Write($"{m.GetElement(l, c)},");
                    }
                    Console.WriteLine();
                }
            }
        }
    }
}
