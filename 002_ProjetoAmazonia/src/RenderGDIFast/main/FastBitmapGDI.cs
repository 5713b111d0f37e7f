using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using  ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjectAuxProcessingImagesGameResources.images;

namespace RenderGDIFast.main
{

    /// <summary>
    /// Renderizador de imagens feito em cima da biblioteca GDI+ do Csharp
    /// Aqui é possivel usar tecnicas de otimização de pixels direto na memoria
    /// ideal para jogos e simulações em 2D;
    /// </summary>
    public class FastBitmapGDI
    {
        //
        /// uint minimo de transparencia da aplha da imagem
        //
        public static byte AlphaTransparent = 128;

        ///
        /// ponteiro para imagens
        /// 
        private IntPtr ptr;

        /// <summary>
        /// tamanho da imagemem byte;
        /// </summary>
        public int sizeBytes;

        /// <summary>
        /// imagem em formato de 1 array em bites 
        /// so as cores e tranparencia dos pixels
        /// </summary>
        public byte[] arrayBytesRGB;

        //
        ////
        /// imagem convencional iterada pelo framework dotnet 
        //
        public Bitmap image;

        ///
        /// propriedade para imagens
        /// 
        private System.Drawing.Imaging.BitmapData bitmapData;

        ///
        /// largura da imagem
        /// 
        private int width;

        ///
        /// altura da imagem
        /// 
        private int height;

        ///
        /// posicao x da imagem
        /// 
        public double xPos;

        ///
        /// posicao y da imagem
        /// 
        public double yPos;

        /// <summary>
        /// position 3d
        /// </summary>
        private double x3;
        /// <summary>
        /// Kept apart from the public x3d/y3d/z3d properties so SetPos3d can set all three and
        /// project only once.
        /// </summary>
        private double y3;
        private double z3;
        /// <summary>
        /// no arquivo de uma imagem como o filename da png
        /// </summary>
        public string fileNameImagem;

        /// <summary>
        /// Each setter reprojects with the current x3, y3 and z3, so after setting x3d alone the
        /// cached 2D point mixes the new x with the old y and z until the others are set.
        /// </summary>
        public double x3d
        {
            get { return x3; }
            set
            {
                this.x3 = value;
                this.pos3DPara2d = isometrica.GetPonto2D(MyVetor.Sub(new MyVetor(x3, y3, z3), coordsCamera));
            }
        }
        public double y3d
        {
            get { return y3; }
            set
            {
                this.y3 = value;
                this.pos3DPara2d = isometrica.GetPonto2D(MyVetor.Sub(new MyVetor(x3, y3, z3), coordsCamera));
            }

        }

        public double z3d
        {
            get { return z3; }
            set
            {
                this.z3 = value;
                this.pos3DPara2d = isometrica.GetPonto2D(MyVetor.Sub(new MyVetor(x3, y3, z3), coordsCamera));
            }
        }

        /// <summary>
        /// nome da image
        /// </summary>
        public string name = "";

        /// <summary>
        /// identificador de tipos feitos pelo usario
        /// </summary>
        public string tipo = "";

        /// <summary>
        /// Last camera position seen by the camera Draw; pos3DPara2d is the 3D position minus this,
        /// projected, and is recomputed when the camera differs from this.
        /// </summary>
        private MyVetor coordsCamera = new MyVetor(0, 0, 0);
        private MyVetor pos3DPara2d = new MyVetor(0, 0, 0);

        /// <summary>
        /// One isometric transform shared by every instance, since it is static.
        /// </summary>
        private static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();

        /// <summary>
        /// Dimensões do objeto no espaco em 3d
        /// </summary>
        public MyVetor dims = new MyVetor(1, 1, 1);

        public string pertence = "";

        public FastBitmapGDI(string fileNameImage, double x2d, double y2d, int width, int height)
        {
            this.xPos = x2d;
            this.yPos = y2d;
            this.width = width;
            this.height = height;
            this.fileNameImagem = fileNameImage;

            // The file bitmap is rescaled to width x height, and that copy is copied again into
            // image, so the pixel array always matches the width and height fields.
            image = new Bitmap(new Bitmap(new Bitmap(fileNameImage), width, height));
        }

        public FastBitmapGDI(Bitmap imageIN) : this(imageIN, 0, 0)
        {
        }

        public FastBitmapGDI(Bitmap imageIN, double x2d, double y2d)
        {
            // Here width and height come from the source bitmap, so no scaling is done.
            image = new Bitmap(imageIN);
            this.width = imageIN.Width;
            this.height = imageIN.Height;
            this.xPos = x2d;
            this.yPos = y2d;
        }

        public FastBitmapGDI(string fileNameImage, double x3d, double y3d, double z3d, int width, int height) //new func
        {
            // Going through the properties projects the 3D point right away, so pos3DPara2d is
            // valid before the first camera draw.
            this.x3d = x3d; //  Dependencias need do  Mathvetors
            this.y3d = y3d;
            this.z3d = z3d;
            this.width = width;
            this.height = height;

            image = new Bitmap(new Bitmap(new Bitmap(fileNameImage), width, height));
            this.fileNameImagem = fileNameImage;
        }
        public FastBitmapGDI(Bitmap imageIN, double x3d, double y3d, double z3d, int width, int height) //new func
        {
            this.x3d = x3d; //  Dependencias need do  MyVetors
            this.y3d = y3d;
            this.z3d = z3d;
            this.width = width;
            this.height = height;
            image = new Bitmap(new Bitmap(imageIN, width, height));
        }

        /// <summary>
        /// Locks the pixels just like Begin; End must follow before the Bitmap is used by GDI+
        /// again.
        /// </summary>
        public void AsANormalImage() //new func
        {
            Begin();
        }

        public void SetPos3d(MyVetor v)
        {
            this.x3 = v.X;
            this.y3 = v.Y;
            this.z3 = v.Z;
            this.pos3DPara2d = isometrica.GetPonto2D(MyVetor.Sub(v, coordsCamera));
        }

        public MyVetor GetPos3D()
        {
            return new MyVetor(x3, y3, z3);
        }

        public void SetPos2D(MyVetor v)
        {
            this.xPos = v.X;
            this.yPos = v.Y;
        }

        public MyVetor GetPos2D()
        {
            return new MyVetor(xPos, yPos);
        }

        /// <summary>
        /// Stores a copy so that later changes to the caller's vector do not change dims.
        /// </summary>
        public void SetDims(MyVetor newDims)
        {
            dims = newDims.Clone();
        }

        public MyVetor GetDims()
        {
            return dims.Clone();
        }
        //
        /// Prepara a image para manipular pixels em array de bits
        //
        public void Begin()
        {
            // Always locked as 32bpp premultiplied ARGB, so every pixel is 4 bytes in B, G, R, A
            // order whatever the file format.
            this.bitmapData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb);
            this.ptr = bitmapData.Scan0;
            // Stride can be negative for bottom-up bitmaps, so its absolute value is used; with a
            // stride of 200 and 50 rows that gives 10000 bytes.
            this.sizeBytes = Math.Abs(bitmapData.Stride) * image.Height;
            // The array is allocated only once and reused by later Begin calls, so the image size
            // must not change between calls or the copy no longer fits.
            if (arrayBytesRGB == null || arrayBytesRGB.Length == 0)
            {
                arrayBytesRGB = new byte[sizeBytes];
            }
            Marshal.Copy(ptr, arrayBytesRGB, 0, sizeBytes);
        }

        //
        /// Finaliza a edicao da imagem apartir da conversao de byteArray  para imagem no formato do C#
        //
        public void End()
        {
            // Every End must pair with one earlier Begin, because UnlockBits fails on a bitmap
            // that is not locked.
            if (arrayBytesRGB != null)
            {
                Marshal.Copy(arrayBytesRGB, 0, ptr, sizeBytes);
                this.image.UnlockBits(bitmapData);
            }
        }

        /// <summary>
        /// Writes the color as B, G, R, A to match the locked 32bpp layout.
        /// </summary>
        public void Clear(Color cor)
        {
            for (int i = 0; i < arrayBytesRGB.Length; i += 4)
            {
                arrayBytesRGB[i] = cor.B;
                arrayBytesRGB[i + 1] = cor.G;
                arrayBytesRGB[i + 2] = cor.R;
                arrayBytesRGB[i + 3] = cor.A;
            }
        }

        /// <summary>
        /// Pixels whose B, G and R are all 5 or less keep their alpha; this treats near-black
        /// pixels as background.
        /// </summary>
        public void SetAlpha(byte newAlpha)
        {
            for (int i = 0; i < arrayBytesRGB.Length; i += 4)
            {
                byte B = arrayBytesRGB[i];
                byte G = arrayBytesRGB[i + 1];
                byte R = arrayBytesRGB[i + 2];

                if (B > 5 || G > 5 || R > 5)
                {
                    arrayBytesRGB[i + 3] = newAlpha;
                }
            }
        }
        //
        /// draw na buffer a imagem atual 
        /// image - this o buffer principal
        //

        public void Draw(FastBitmapGDI buffer)
        {
            /// posicao atual da imagem na array principal
            if (xPos < 0 || yPos < 0) { return; }

            // Row-major start offset: at (10, 3) in an 800-wide buffer it is (3*800+10)*4 = 9640.
            int currentIndex = (((int)this.yPos * buffer.width) + (int)this.xPos) * 4;



            //contar a imagem a ser atualizada no buffer
            int pos = 0;
            // Source rows are read with no stride padding, which works because 32bpp rows have no
            // padding.
            for (int h = 0; h < this.height; h++)
            {
                for (int w = 0; w < this.width; w++)
                {
                    //context de segurança para não estourar os limites da array principal e a do objeto
                    if ((currentIndex + 4) >= buffer.arrayBytesRGB.Length || (pos + 4) >= this.arrayBytesRGB.Length)
                    {
                        // When either array would be overrun the whole draw stops, so a sprite
                        // that sticks out past the bottom of the buffer is cut off there.
                        return; ///nao precisa mais continuarrrr
                    }
                    //caracteristicas de processor de imagem
                    // Columns past the right edge are skipped like transparent pixels, so they do
                    // not wrap into the next row.
                    if (this.arrayBytesRGB[pos + 3] < AlphaTransparent || (int)this.xPos + w >= buffer.width)
                    {
                        pos += 4;
                        currentIndex += 4;
                    }
                    else
                    {
                        //nesse for e setado os pixels alteados pelo objeto sobre a array principal
                        for (int i = 0; i < 4; i++)
                        {
                            buffer.arrayBytesRGB[currentIndex++] = this.arrayBytesRGB[pos++];
                        }
                    }
                }
                //pulando a distancia para o proximo x
                currentIndex += (buffer.width - this.width) * 4;
            }


        }

        //pretence a image e desenha na image do parametro
        public static void Draw(FastBitmapGDI buffer, FastBitmapGDI imageToDraw, double x, double y)
        {
            /// posicao atual da imagem na array principal
            if (imageToDraw.xPos < 0 || imageToDraw.yPos < 0) { return; }

            // Uses the x and y arguments, but the early return above checks imageToDraw's own
            // position instead.
            int currentIndex = (int)(y * buffer.width + x) * 4;


            //contar a imagem a ser atualizada no buffer
            int posID = 0;
            for (int h = 0; h < imageToDraw.height; h++)
            {
                for (int w = 0; w < imageToDraw.width; w++)
                {
                    //context de segurança para não estourar os limites da array principal e a do objeto
                    if ((currentIndex + 4) >= buffer.arrayBytesRGB.Length || (posID + 4) >= imageToDraw.arrayBytesRGB.Length)
                    {
                        return; ///nao precisa mais continuarrrr
                    }

                    if (currentIndex < 0 || posID < 0)
                    {
                        return;
                    }

                    //caracteristicas de processor de imagem
                    if (imageToDraw.arrayBytesRGB[posID + 3] < AlphaTransparent || (int)x + w >= buffer.width)
                    {
                        posID += 4;
                        currentIndex += 4;
                    }
                    else
                    {
                        //nesse for e setado os pixels alteados pelo objeto sobre a array principal
                        for (int i = 0; i < 4; i++)
                        {
                            buffer.arrayBytesRGB[currentIndex++] = imageToDraw.arrayBytesRGB[posID++];
                        }
                    }
                }
                //pulando a distancia para o proximo x
                currentIndex += (buffer.width - imageToDraw.width) * 4;
            }
        }

        //pretence a image e desenha na image do parametro na pos individual
        public static void Draw(FastBitmapGDI buffer, FastBitmapGDI imageToDraw)
        {
            /// posicao atual da imagem na array principal
            if (imageToDraw.xPos < 0 || imageToDraw.yPos < 0) { return; }

            int currentIndex = (((int)imageToDraw.yPos * buffer.width) + (int)imageToDraw.xPos) * 4;


            //contar a imagem a ser atualizada no buffer
            int posID = 0;
            for (int i = 0; i < imageToDraw.height; i++)
            {
                for (int j = 0; j < imageToDraw.width; j++)
                {
                    //context de segurança para não estourar os limites da array principal e a do objeto
                    if ((currentIndex + 4) >= buffer.arrayBytesRGB.Length || (posID + 4) >= imageToDraw.arrayBytesRGB.Length)
                    {
                        return; ///nao precisa mais continuarrrr
                    }


                    if (currentIndex < 0 || posID < 0)
                    {
                        return;
                    }

                    //caracteristicas de processor de imagem
                    if (imageToDraw.arrayBytesRGB[posID + 3] < AlphaTransparent || (int)imageToDraw.xPos + j >= buffer.width)
                    {
                        posID += 4;
                        currentIndex += 4;
                    }
                    else
                    {
                        //nesse for e setado os pixels alteados pelo objeto sobre a array principal
                        for (int k = 0; k < 4; k++)
                        {
                            buffer.arrayBytesRGB[currentIndex++] = imageToDraw.arrayBytesRGB[posID++];
                        }
                    }
                }
                //pulando a distancia para o proximo x
                currentIndex += (buffer.width - imageToDraw.width) * 4;
            }

        }


        /// <summary>
        /// Draws at the isometric projection of the 3D position minus the camera, not at xPos/yPos.
        /// </summary>
        public void Draw(FastBitmapGDI buffer, ProjetoJogoIsometrico1.infraestrutura.Camera3D camera)
        {
            /// posicao atual da imagem na array principal

            if (camera.GetCoords3D().X != coordsCamera.X || camera.GetCoords3D().Y != coordsCamera.Y || camera.GetCoords3D().Z != coordsCamera.Z)
            {
                coordsCamera = camera.GetCoords3D().Clone();
                this.pos3DPara2d = isometrica.GetPonto2D(MyVetor.Sub(this.GetPos3D(), coordsCamera));
            }

            int currentIndex = (((int)pos3DPara2d.Y * buffer.width) + (int)pos3DPara2d.X) * 4;


            //contar a imagem a ser atualizada no buffer
            int posID = 0;
            for (int h = 0; h < this.image.Height; h++)
            {
                for (int w = 0; w < this.image.Width; w++)
                {
                    //context de segurança para não estourar os limites da array principal e a do objeto
                    if ((currentIndex + 4) >= buffer.arrayBytesRGB.Length || (posID + 4) >= this.arrayBytesRGB.Length)
                    {
                        return; ///nao precisa mais continuarrrr
                    }

                    // Pixels above the top edge of the buffer are skipped one at a time instead of
                    // ending the draw, so sprites partly above the screen still show their lower
                    // part.
                    if (currentIndex < 0)
                    {
                        currentIndex += 4;
                        posID += 4;
                        continue;
                    }

                    //caracteristicas de processor de imagem
                    // Columns left or right of the buffer are skipped, so they do not wrap into
                    // another row.
                    if (this.arrayBytesRGB[posID + 3] < AlphaTransparent || (int)pos3DPara2d.X + w < 0 || (int)pos3DPara2d.X + w >= buffer.width)
                    {
                        posID += 4;
                        currentIndex += 4;
                    }
                    else
                    {
                        //nesse for e setado os pixels alteados pelo objeto sobre a array principal
                        for (int i = 0; i < 4; i++)
                        {
                            buffer.arrayBytesRGB[currentIndex++] = this.arrayBytesRGB[posID++];
                        }
                    }
                }
                //pulando a distancia para o proximo x
                currentIndex += (buffer.width - this.width) * 4;
            }


        }



        /// <summary>
        /// Pega diretamente da array de bytes o o pixel da image apartir 
        /// da operação x+ y*image.Width;
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public Color GetPixelFast(int x, int y)
        {
            if (arrayBytesRGB == null) { return Color.FromArgb(0, 0, 0, 0); }
            // Index uses image.Width as the row length, valid only between Begin and End with the
            // same image.
            int currentIndex = (y * this.image.Width + x) * 4;
            return Color.FromArgb(arrayBytesRGB[currentIndex + 3], arrayBytesRGB[currentIndex + 2], arrayBytesRGB[currentIndex + 1], arrayBytesRGB[currentIndex]);
        }


        public void SetPixelFast(int x, int y, Color cor)
        {
            int currentIndex = (y * this.image.Width + x) * 4;
            arrayBytesRGB[currentIndex + 3] = cor.A;
            arrayBytesRGB[currentIndex + 2] = cor.R;
            arrayBytesRGB[currentIndex + 1] = cor.G;
            arrayBytesRGB[currentIndex] = cor.B;
        }

        /// <summary>
        /// The result is a new image; imageIN is locked and unlocked here, so it must not already
        /// be locked by the caller.
        /// </summary>
        public static FastBitmapGDI FlipX(FastBitmapGDI imageIN)
        {
            FastBitmapGDI img = new FastBitmapGDI(new Bitmap(imageIN.width, imageIN.height), 0, 0);
            img.Begin();
            imageIN.Begin();

            for (int y = 0; y < img.image.Height; y++)
            {
                for (int x = 0; x < img.image.Width; x++)
                {
                    // Mirrors the column: in a 50-wide image, x=0 reads source column 49.
                    Color p = imageIN.GetPixelFast(img.width - 1 - x, y);
                    img.SetPixelFast(x, y, p);
                }
            }
            imageIN.End();
            img.End();
            return img;
        }

        public static FastBitmapGDI FlipY(FastBitmapGDI imageIN)
        {
            FastBitmapGDI img = new FastBitmapGDI(new Bitmap(imageIN.width, imageIN.height), 0, 0);
            img.Begin();
            imageIN.Begin();

            for (int y = 0; y < img.image.Height; y++)
            {
                for (int x = 0; x < img.image.Width; x++)
                {
                    img.SetPixelFast(x, img.image.Height - 1 - y, imageIN.GetPixelFast(x, y));
                }
            }
            imageIN.End();
            img.End();
            return img;
        }


        /// <summary>
        /// One key:value line per field, in the format LOAD reads; numbers use the current culture,
        /// so files do not carry between locales.
        /// </summary>
        public void SAVE(string fileName)
        {
            FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            StreamWriter streamWriter = new StreamWriter(fileStream);

            streamWriter.WriteLine("nome:" + this.name);

            streamWriter.WriteLine("tipo:" + this.tipo);


            streamWriter.WriteLine("pertence:" + this.pertence);

            //width:
            streamWriter.WriteLine("width:" + this.width.ToString());

            //height:
            streamWriter.WriteLine("height:" + this.height.ToString());

            //x3:
            streamWriter.WriteLine("x3:" + this.x3d.ToString());

            //y3:
            streamWriter.WriteLine("y3:" + this.y3d.ToString());

            //z3:
            streamWriter.WriteLine("z3:" + this.z3d.ToString());

            //xPos:
            streamWriter.WriteLine("xPos:" + this.xPos.ToString());

            //yPos:
            streamWriter.WriteLine("yPos:" + this.yPos.ToString());

            //fileNameImagem:
            streamWriter.WriteLine("fileNameImagem:" + this.fileNameImagem);

            streamWriter.WriteLine("dimsX:" + this.dims.X.ToString());

            streamWriter.WriteLine("dimsY:" + this.dims.Y.ToString());

            streamWriter.WriteLine("dimsZ:" + this.dims.Z.ToString());

            streamWriter.Close();
            fileStream.Close();

            streamWriter.Dispose();
            fileStream.Dispose();
        }

        /// <summary>
        /// Lines are split at the first colon only, so values such as file paths with a drive
        /// letter stay whole.
        /// </summary>
        public static FastBitmapGDI LOAD(string fileName)
        {
            string nome = "";
            string tipo = "";
            string pertence = "";
            double x2d = 0, y2d = 0, _x3 = 0, _y3 = 0, _z3 = 0;
            int wid = 0, ht = 0;
            string fileNameImagem = "";
            MyVetor dimensoes = new MyVetor(0, 0, 0);


            FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            StreamReader stream = new StreamReader(file);

            // An empty line yields the key "" and throws, as does any unknown key.
            while (stream.EndOfStream == false)
            {
                string line = stream.ReadLine();

                if (line != null)
                {
                    string[] split = line.Split(new char[] { ':' }, 2);
                    switch (split[0])
                    {
                        case "nome":
                            {
                                nome = split[1];
                                break;
                            }
                        case "tipo":
                            {
                                tipo = split[1];
                                break;
                            }
                        case "pertence":
                            {
                                pertence = split[1];
                                break;
                            }
                        case "width":
                            {
                                wid = int.Parse(split[1]);
                                break;
                            }
                        case "height":
                            {
                                ht = int.Parse(split[1]);
                                break;
                            }
                        case "xPos":
                            {
                                x2d = double.Parse(split[1]);
                                break;
                            }
                        case "yPos":
                            {
                                y2d = double.Parse(split[1]);
                                break;
                            }
                        case "x3":
                            {
                                _x3 = double.Parse(split[1]);
                                break;
                            }
                        case "y3":
                            {
                                _y3 = double.Parse(split[1]);
                                break;
                            }
                        case "z3":
                            {
                                _z3 = double.Parse(split[1]);
                                break;
                            }
                        case "fileNameImagem":
                            {
                                fileNameImagem = split[1];
                                break;
                            }
                        case "dimsX":
                            {
                                dimensoes.X = double.Parse(split[1]);
                                break;
                            }
                        case "dimsY":
                            {
                                dimensoes.Y = double.Parse(split[1]);
                                break;
                            }
                        case "dimsZ":
                            {
                                dimensoes.Z = double.Parse(split[1]);
                                break;
                            }
                        default:
                            {
                                throw new ArgumentException("propriedade não pertencente a imagem!");
                            }
                    }
                }


            }

            stream.Close();
            file.Close();

            stream.Dispose();
            file.Dispose();

            // The image file path must still be valid on load, because the constructor reads the
            // image file again.
            return new FastBitmapGDI(fileNameImagem, _x3, _y3, _z3, wid, ht)
            {
                xPos = x2d,
                yPos = y2d,
                name = nome,
                tipo = tipo,
                pertence = pertence,
                dims = dimensoes
            };
        }

        public override string ToString()
        {
            return "pertence:" + pertence + " nome:" + name + "  tipo:  " + tipo + "  [X: " + x3d.ToString("N1") + "  Y: " + y3d.ToString("N1") + "  Z:" + z3d.ToString("N1") + "]";
        }

        public class Testes
        {
            ObjetoGame obj1;
            ObjetoGame obj2;

            FastBitmapGDI img;
            FastBitmapGDI imagFlipX;
            FastBitmapGDI imagFlipY;

            public Testes()
            {
                CenarioFlipX_FlipY();
            }

            private void CenarioFlipX_FlipY()
            {
                img = new FastBitmapGDI(new Bitmap(new Bitmap(@"resources/madeira.png"), 50, 50), 0, 0);

                imagFlipX = FastBitmapGDI.FlipX(img);
                // FlipX and FlipY lock and unlock img themselves, so img must not be locked by the
                // caller at this point.
                imagFlipY = FastBitmapGDI.FlipY(img);

                Form wnd = new Form() { Size = new Size(800, 600), Location = new Point(0, 0) };
                wnd.Paint += WndTestes_Paint;
                wnd.ShowDialog();
            }

            private void WndTestes_Paint(object sender, PaintEventArgs e)
            {
                if (imagFlipY != null)
                {
                    e.Graphics.Clear(Color.Black);
                    e.Graphics.DrawImage(img.image, 0, 0);
                    e.Graphics.DrawImage(imagFlipX.image, 200, 0);
                    e.Graphics.DrawImage(imagFlipY.image, 400, 0);
                }
            }

            private void CenarioDeslocamento()
            {
                obj1 = new ObjetoGame(Update1, @"verdejantesCampos/plantas/glariosa/glariosa.png", 50, 50, 100, 100);
                obj2 = new ObjetoGame(Update2, @"verdejantesCampos/plantas/glariosa/glariosa.png", 50, 50, 200, 100);

                ViewGDI view = new ViewGDI();

                view.SetFps(20);
                view.ADD(obj1);
                view.ADD(obj2);

                view.Show();

                view.Loop();
            }

            public void Update1(ProjetoJogoIsometrico1.Views.View3D view)
            {
                obj1.Y += 0.5;
            }
            public void Update2(ProjetoJogoIsometrico1.Views.View3D view)
            {
                obj2.Y -= 0.5;
            }
        }
    }
}
