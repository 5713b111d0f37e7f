/*
 * Turns one isometric vehicle picture into four direction sprites and a data file, all inside the
 * constructor. It scales the picture to the 2D projection of the 3D dimensions and wraps it in an
 * ObjetoUnidimensional. It then levels it through NivelamentoObjeto3D with a slightly turned basis
 * and derives four views from that reference by mirroring and rotating. Each view is cropped with
 * FastCutter, then saved as one PNG per view, and a text file is written through ConfigFile. The
 * nested Testes class builds one vehicle and paints its views in a window.
 */
using classeObjeto3dTestes;
using ProjectAuxProcessingImagesGameResources.main;
using ProjectAuxProcessingImagesGameResources.main.configs;
using ProjectAuxProcessingImagesGameResources.util;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace MyGameOfResources3_0.main.City.objetos_city
{
    public class VeiculoImage
    {
        /// <summary>
        /// Shared by every instance; only the constructor uses it, to turn the 3D dimensions into a
        /// 2D pixel size.
        /// </summary>
        private static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();
      

        /// <summary>
        /// Selects which mirror sequence builds the views. The exports read four list entries, and
        /// only these two values add them.
        /// </summary>
        public enum orientation
        {
          leftDown=0,
          RightDown=1,
        }

        private orientation orientacaoImage = orientation.leftDown;


        public class ImageDirecao
        {
          public enum direction
            {
                norte,
                sul,
                leste,
                oeste,
            }

            public Bitmap image;
            public direction direcao;

            public ImageDirecao(Bitmap image, direction direcao)
            {
                this.image = image;
                this.direcao = direcao;
            }
        }

        public string fileNameImageIsometric;
        private Bitmap bitmapImage2D;

        public MyVetor posicaoCurrent;

        public ObjetoUnidimensional veiculoImage3D;
        /// <summary>
        /// After construction this holds the four cropped views in the order oeste, norte, sul,
        /// leste, the same order used for the file names and by Testes.
        /// </summary>
        public List<Bitmap> bmpDirecoes = new List<Bitmap>();
        public List<ObjetoUnidimensional> veiculos3DDirecoes = new List<ObjetoUnidimensional>();

        public MyVetor dimsVeiculo;
        private double maxDimsVeiculo;

        private string descricao;

        private AttributesRPG caracteristicasVeiculo;
        

    public VeiculoImage(string fileNameImageIsometric,string pathName,string nameExport, MyVetor dims3D,orientation orientacao,string description,AttributesRPG caracteristicas)

        {
            this.descricao = description;

            this.orientacaoImage = orientacao;

            this.caracteristicasVeiculo = caracteristicas;

            // The folder has to exist before ExportImage opens its FileStream inside it.
            if (!Directory.Exists(pathName + "/" + nameExport))
            {
                Directory.CreateDirectory(pathName + "/" + nameExport);
            }

            MyVetor ponto2D = isometrica.GetPonto2D(dims3D);
       
            // The cast truncates the projected size, so 120.9 becomes 120 pixels.
            Size sizeBmp2D = new Size((int)ponto2D.X, (int)ponto2D.Y);
            this.fileNameImageIsometric = fileNameImageIsometric;

            this.dimsVeiculo = dims3D;
            // Keeps the largest of the three dimensions, e.g. (60, 40, 80) gives 80.
            maxDimsVeiculo = dims3D.X;
            if (maxDimsVeiculo < dims3D.Y) maxDimsVeiculo = dims3D.Y;
            if (maxDimsVeiculo < dims3D.Z) maxDimsVeiculo = dims3D.Z;

            Bitmap bmpOriginal = new Bitmap(this.fileNameImageIsometric);

            
            // The 3D object below is built from this resized copy, not from the file at its own
            // size.
            this.bitmapImage2D = new Bitmap(bmpOriginal, sizeBmp2D);


            BaseOrtonormal baseOrtonormal = new BaseOrtonormal();
            // The basis starts from the standard axes and is turned by 10 in the XY and YZ planes
            // before it is used for leveling.
            MudancaDeBaseOrtonormal mudanca = new MudancaDeBaseOrtonormal(baseOrtonormal.eixoX, baseOrtonormal.eixoY, baseOrtonormal.eixoZ);
            mudanca.RotateXY(10);
            mudanca.RotateYZ(10);

            ObjetoUnidimensional objeto3D = new ObjetoUnidimensional(bitmapImage2D,dimsVeiculo);
            // Wrapping the leveled result in a new Bitmap gives the flips below their own bitmap
            // to read from.
            Bitmap bmpReferencia = new Bitmap(NivelamentoObjeto3D.Nivela(ref objeto3D, mudanca));
         
          
            // leftDown takes the reference, its vertical mirror, that mirror passed with 225 to
            // Util.Util.RotateImage, and the horizontal mirror.
            if (this.orientacaoImage == orientation.leftDown)
            {
                bmpDirecoes.Add(bmpReferencia);//+45 graus

                bmpDirecoes.Add(FlipY(bmpReferencia));//+135 graus

                bmpDirecoes.Add(Util.Util.RotateImage(FlipY(bmpReferencia), 225));//-135 graus

                bmpDirecoes.Add(FlipX(bmpReferencia));//-45 graus
            }
         
            if(this.orientacaoImage == orientation.RightDown)
            {
                // The reference is mirrored first here, so the third entry, mirrored again, is the
                // leveled image as produced. The list order still maps to oeste, norte, sul,
                // leste.
                bmpReferencia = FlipX(bmpReferencia);

                bmpDirecoes.Add(bmpReferencia);

                bmpDirecoes.Add(FlipY(bmpReferencia));

                bmpDirecoes.Add(FlipX(bmpReferencia));

                bmpDirecoes.Add(Util.Util.RotateImage(FlipY(bmpReferencia), -270));




            }

           
           // Trims each view to the bounding box of pixels with alpha above zero. A view with no
           // visible pixel comes back as a full copy.
           for (int i = 0; i < bmpDirecoes.Count; i++)
            {
                bmpDirecoes[i] = FastCutter.Cut(bmpDirecoes[i]);
            }
            


            //gerando arquivos
            ExportImage(bmpDirecoes[0],nameExport,pathName,"oeste");
            // Names follow list index, so reordering the Add calls above changes which view is
            // saved under which direction.
            ExportImage(bmpDirecoes[1], nameExport, pathName, "norte");
            ExportImage(bmpDirecoes[2], nameExport, pathName, "sul");
            ExportImage(bmpDirecoes[3], nameExport, pathName, "leste");

            // Runs last and writes nameExport.txt into the same folder as the PNGs.
            ExportData(nameExport,pathName);
        }
        /// <summary>
        /// Writes pathExport/nomeExport/nomeExport_direction.png. FileMode.Create replaces a file
        /// already there.
        /// </summary>
        private void ExportImage(Bitmap image,string nomeExport,string pathExport,string direction)
        {
            string pathToSave = pathExport + "/" + nomeExport + "/" + nomeExport + "_" + direction + ".png";
            FileStream fs = new FileStream(pathToSave, FileMode.Create, FileAccess.Write);
            image.Save(fs, ImageFormat.Png);
            fs.Close();
            fs.Dispose();
        }

        /// <summary>
        /// Each ADD becomes a name:value line. The numbers use the current culture's format. Names
        /// must not contain ':', because ConfigFile's readers split at the first colon.
        /// </summary>
        private void ExportData(string nomeExport,string pathExport)
        {
            ConfigFile configFile = new ConfigFile(nomeExport + ".txt", pathExport + "/" + nomeExport);


            //inclui as dimensoes, a descricao e os atributos
            configFile.ADD("dimX", dimsVeiculo.X.ToString());
            configFile.ADD("dimY", dimsVeiculo.Y.ToString());
            configFile.ADD("dimZ", dimsVeiculo.Z.ToString());
            configFile.ADD("descricao", descricao);
            // With null attributes only dimensions and description are written. atributos and
            // valores are paired by index, so valores needs at least as many entries.
            if(caracteristicasVeiculo != null)
            {
                for (int i = 0; i < caracteristicasVeiculo.atributos.Count; i++)
                {
                    configFile.ADD(caracteristicasVeiculo.atributos[i], caracteristicasVeiculo.valores[i]);
                }
            }
            
           
            configFile.SAVE();
        }

        /// <summary>
        /// Mirrors left to right: column x goes to Width - 1 - x, so in a 100-wide image column 0
        /// lands at 99. The new bitmap is 32bpp ARGB, so transparency survives.
        /// </summary>
        private Bitmap FlipX(Bitmap imagemOriginal)
        {
            Bitmap imagemRotacionada = new Bitmap(imagemOriginal.Width, imagemOriginal.Height);

            for (int x = 0; x < imagemOriginal.Width; x++)
            {
                for (int y = 0; y < imagemOriginal.Height; y++)
                {
                    imagemRotacionada.SetPixel(imagemOriginal.Width - x - 1, y, imagemOriginal.GetPixel(x, y));
                }
            }

            return imagemRotacionada;
        }

        /// <summary>
        /// Mirrors top to bottom the same way: row y goes to Height - 1 - y.
        /// </summary>
        private Bitmap FlipY(Bitmap imagemOriginal)
        {

            Bitmap imagemRotacionada = new Bitmap(imagemOriginal.Width, imagemOriginal.Height);

            for (int x = 0; x < imagemOriginal.Width; x++)
            {
                for (int y = 0; y < imagemOriginal.Height; y++)
                {
                    imagemRotacionada.SetPixel(x, imagemOriginal.Height - y - 1, imagemOriginal.GetPixel(x, y));
                }
            }

            return imagemRotacionada;
        }

        public class Testes
        {
          string fileNameImageRightDown ="imagesItens/aeroVeiculo_217192618.png";
            
            
            VeiculoImage veiculo;
            public Testes()
            {
                CenarioInstanciacaoVeiculo();
            }
            private void CenarioInstanciacaoVeiculo()
            {
                // Reads the picture relative to the working directory and writes its output under
                // pathVeiculos/veiculo1 there.
                veiculo = new VeiculoImage(this.fileNameImageRightDown,"pathVeiculos","veiculo1",new MyVetor(new double[] {60, 60, 60 }),orientation.RightDown,"um veiculo voador economico",null);

                System.Windows.Forms.Form form = new System.Windows.Forms.Form();
                form.Size = new Size(900, 800);
                form.Location = new Point(0, 0);
                form.Paint += WndTestes_Paint;
                // ShowDialog blocks until the window closes, so the Testes constructor returns
                // only then.
                form.ShowDialog();  
            }

            private void WndTestes_Paint(object sender,System.Windows.Forms.PaintEventArgs e)
            {
                e.Graphics.Clear(Color.White);

                if(veiculo != null)
                {

                    int posY = 100;

                    // Labels follow the export order, so label i names bmpDirecoes[i].
                    List<string> direcoes = new List<string>(new string[] {"oeste","norte","sul","leste"});
                    Font font = new Font("arial", 20);
                    SolidBrush solidBrush = new SolidBrush(Color.DarkGreen);  


                    for(int i = 0; i < veiculo.bmpDirecoes.Count; i++)
                    {
                        if(veiculo.bmpDirecoes[i] != null)
                        {
                            e.Graphics.DrawImage(veiculo.bmpDirecoes[i], 300, posY);
                            e.Graphics.DrawString(direcoes[i], font, solidBrush, 320, posY);    
                            // Views are stacked with a 3-pixel gap. Each label starts 20 pixels
                            // into its image's left edge.
                            posY += veiculo.bmpDirecoes[i].Height +3;  
                        }
                    }
                    
                }
            }
        }
    }
}
