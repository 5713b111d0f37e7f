/*
 * Turns an image into a 3D point object and rotates it step by step into a list of rendered
 * frames. It also keeps a three-axis base that can be rotated, saved to a config file and loaded
 * back to level an object through NivelamentoObjeto3D.Nivela. AnimationObjeto3d owns one
 * ObjetoUnidimensional and changes it in place, so each call builds on the rotations already
 * applied. SaveBaseOrtonormal and MudaBaseOrtonormal use the same keys, eixoX, eixoY and eixoZ,
 * each stored as an "X;Y;Z" string. When loading fails, the code prints a message, waits for Enter
 * and ends the process with exit code 1. The nested Testes class runs these paths and shows the
 * results in a WinForms window.
 */
using classeObjeto3dTestes;
using ProjectAuxProcessingImagesGameResources.util;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace classeObjeto3dTestes
{
    /// <summary>
    /// Holds one 3D object built from an image file and renders rotated frames of it.
    /// </summary>
    public class AnimationObjeto3d
    {
        public ObjetoUnidimensional objeto;
        public string fileNameImage;
        /// <summary>
        /// The source image resized to the width and height that
        /// MyTransformacaoIsometrica.GetPonto2D gives for dims.
        /// </summary>
        public Bitmap imageIN;
        public Bitmap imageOUT;
        /// <summary>
        /// The mean of all object points, set once in the constructor.
        /// </summary>
        public MyVetor pontoCentralObjeto;
        public AnimationObjeto3d(string fileName, MyVetor dims)
        {
            MyTransformacaoIsometrica transformacaoIsometrica = new MyTransformacaoIsometrica();
            MyVetor pontoDeEstudoDePixelOuScreen = transformacaoIsometrica.GetPonto2D(dims);
            fileNameImage = fileName;
            Bitmap imageInit = new Bitmap(fileName);
            this.imageIN = new Bitmap(imageInit, (int)pontoDeEstudoDePixelOuScreen.X, (int)pontoDeEstudoDePixelOuScreen.Y);
            objeto = ObjetoUnidimensional.BuildObjeto3D(fileNameImage, dims);
            pontoCentralObjeto = new MyVetor(new double[] { 0, 0, 0 });
            // Sums each coordinate over every point, then divides by the point count to get the
            // centroid. For example, points (0,0,0) and (2,4,6) give (1,2,3).
            for (int cont = 0; cont < objeto.pontos3d.Count; cont++)
            {
                pontoCentralObjeto.X += objeto.pontos3d[cont].X;
                pontoCentralObjeto.Y += objeto.pontos3d[cont].Y;
                pontoCentralObjeto.Z += objeto.pontos3d[cont].Z;
            }
            pontoCentralObjeto.X /= objeto.pontos3d.Count;
            pontoCentralObjeto.Y /= objeto.pontos3d.Count;
            pontoCentralObjeto.Z /= objeto.pontos3d.Count;
        }
        /// <summary>
        /// Splits each total angle into qtdFrames equal steps. For example, 90 over 30 frames gives
        /// 3 per frame. With qtdFrames of zero or less the loop never runs and the list comes back
        /// empty.
        /// </summary>
        public List<Bitmap> BuildAnimation(double angleTotalXZ,double angleTotalYZ, double angleTotalXY, int qtdFrames)
        {
            double incTotalAngleXZ = angleTotalXZ / qtdFrames;
            double incTotalAngleYZ = angleTotalYZ / qtdFrames;
            double incTotalAngleXY = angleTotalXY / qtdFrames;
            List<Bitmap> newFramesAnimated = new List<Bitmap>();
            for (int cont = 0; cont<qtdFrames; cont++)
            {
                // The rotation adds up on the shared object, so frame k shows k+1 steps. The last
                // frame reaches the full totals, and the unrotated pose is never rendered. The
                // increments are passed in the order XY, XZ, YZ, not in the order of the
                // parameters.
                objeto.Rotate(incTotalAngleXY, incTotalAngleXZ, incTotalAngleYZ);
                Bitmap imageOut = ObjetoUnidimensional.BuildImage2D(objeto.pontos3d, objeto.dimensoes, objeto);
                newFramesAnimated.Add(imageOut);
            }
            return newFramesAnimated;
        }
    }
    /// <summary>
    /// Three axis vectors that start as the standard X, Y and Z unit vectors unless others are
    /// given.
    /// </summary>
    public class MudancaDeBaseOrtonormal
    {
        public MyVetor eixoX;
        public MyVetor eixoY;
        public MyVetor eixoZ;
        public MudancaDeBaseOrtonormal()
        {
            eixoX = new MyVetor(new double[] { 1, 0, 0 });
            eixoY = new MyVetor(new double[] { 0, 1, 0 });
            eixoZ = new MyVetor(new double[] { 0, 0, 1 });
        }
        /// <summary>
        /// Keeps the passed vector references as they are.
        /// </summary>
        public MudancaDeBaseOrtonormal(MyVetor eixoX, MyVetor eixoY, MyVetor eixoZ)
        {
            this.eixoX = eixoX;
            this.eixoY = eixoY;
            this.eixoZ = eixoZ;
        }
        /// <summary>
        /// Builds a BaseOrtonormal from Clone results of the three current axes.
        /// </summary>
        public BaseOrtonormal GeraBase()
        {
            BaseOrtonormal baseOrtonormal = new BaseOrtonormal();
            baseOrtonormal.eixoX = eixoX.Clone();
            baseOrtonormal.eixoY = eixoY.Clone();
            baseOrtonormal.eixoZ = eixoZ.Clone();
            return baseOrtonormal;
        }
        /// <summary>
        /// Uses the first angle slot of MyVetor.Rotate on eixoX and eixoZ and leaves eixoY
        /// unchanged. Rotate returns a vector that replaces the field.
        /// </summary>
        public void RotateXZ(double incAnglePlanoXZDegrees)
        {
            eixoX = eixoX.Rotate(incAnglePlanoXZDegrees, 0, 0);
            eixoZ = eixoZ.Rotate(incAnglePlanoXZDegrees,0,0);
        }
        /// <summary>
        /// Uses the second Rotate slot on eixoX and eixoY and leaves eixoZ unchanged.
        /// </summary>
        public void RotateXY(double incAnglePlanoXYDegrees)
        {
            eixoX = eixoX.Rotate(0, incAnglePlanoXYDegrees, 0);
            eixoY = eixoY.Rotate(0, incAnglePlanoXYDegrees, 0);
        }
        /// <summary>
        /// Uses the third Rotate slot on eixoY and eixoZ and leaves eixoX unchanged.
        /// </summary>
        public void RotateYZ(double incAnglePlanoYZDegrees)
        {
            eixoY = eixoY.Rotate( 0, 0,incAnglePlanoYZDegrees);
            eixoZ = eixoZ.Rotate( 0, 0, incAnglePlanoYZDegrees);
        }

        /// <summary>
        /// Writes each axis with its components joined by ';'. For example, the default X axis
        /// becomes "1;0;0". CLEAR runs before the three ADD calls so the saved file holds only
        /// these keys.
        /// </summary>
        public static void SaveBaseOrtonormal(MudancaDeBaseOrtonormal mudancaDeBase, string fileNameBaseOrtonormal, string diretorioDoArquivo)
        {
            // Default ToString follows the current culture, and GetCoords parses with double.Parse
            // in the same culture, so a file reads back correctly on a machine with the same
            // settings.
            string eixoX = mudancaDeBase.eixoX.X.ToString() + ";" + mudancaDeBase.eixoX.Y.ToString() + ";" + mudancaDeBase.eixoX.Z.ToString();
            string eixoY = mudancaDeBase.eixoY.X.ToString() + ";" + mudancaDeBase.eixoY.Y.ToString() + ";" + mudancaDeBase.eixoY.Z.ToString();
            string eixoZ = mudancaDeBase.eixoZ.X.ToString() + ";" + mudancaDeBase.eixoZ.Y.ToString() + ";" + mudancaDeBase.eixoZ.Z.ToString();
            ConfigFile configBaseOrtonormal = new ConfigFile(fileNameBaseOrtonormal, diretorioDoArquivo);
            configBaseOrtonormal.CLEAR();
            configBaseOrtonormal.ADD("eixoX", eixoX);
            configBaseOrtonormal.ADD("eixoY", eixoY);
            configBaseOrtonormal.ADD("eixoZ", eixoZ);
            configBaseOrtonormal.SAVE();
        }
        /// <summary>
        /// Reads the three axes, builds a base from them and passes the object by ref to Nivela.
        /// </summary>
        public static void MudaBaseOrtonormal(ref ObjetoUnidimensional objeto, string fileNameBaseOrtonormal, string diretorioDoArquivo)
        {
            ConfigFile configBaseOrtonormal = new ConfigFile(fileNameBaseOrtonormal, diretorioDoArquivo);
            if (configBaseOrtonormal == null)
            {
                Console.WriteLine("houve um erro no arquivo de base ortonormal\nverifique o diretorio onde o arquivo esta\ndeve estar no mesmo diretorio do aplicativo.\nPressione enter para sair e fixar");
                Console.ReadLine();
                Environment.Exit(1);
            }
            string str_eixoX = configBaseOrtonormal.READ_ITEM("eixoX");
            string str_eixoY = configBaseOrtonormal.READ_ITEM("eixoY");
            string str_eixoZ = configBaseOrtonormal.READ_ITEM("eixoZ");
            // If any of the three keys is missing, the process ends before any parsing is tried.
            if (str_eixoX == null || str_eixoY == null || str_eixoZ == null)
            {
                Console.WriteLine("nao encontro os dados da base ornonormal\ndeve ter os items: eixoX,eixoY,eixoZ\nPressione enter para sair e fixar");
                Console.ReadLine();
                Environment.Exit(1);
            }
            // Catches exceptions thrown while building the base or leveling the object and ends
            // the process with the error message.
            try
            {
                MyVetor eixoX = GetCoords(str_eixoX);
                MyVetor eixoY = GetCoords(str_eixoY);
                MyVetor eixoZ = GetCoords(str_eixoZ);
                MudancaDeBaseOrtonormal mudancaDeBase = new MudancaDeBaseOrtonormal(eixoX,eixoY,eixoZ);
                NivelamentoObjeto3D.Nivela(ref objeto,mudancaDeBase);
            }
            catch (Exception e)
            {
                Console.WriteLine("houve um erro no arquivo de base ortonormal\nverifique se as coordenadas estão separados por ponto-e-virgula, e tres numeros para cada eixo\nmensagem de erro: {0}\nPressione enter para sair e fixar", e.Message);
                Console.ReadLine();
                Environment.Exit(1);
            }
        }
        /// <summary>
        /// Splits on ';' and parses every part. Only the first three values are used, so "1;0;0;9"
        /// gives (1,0,0). Fewer than three parts, or a part that cannot be parsed, throws inside
        /// the try and ends the process.
        /// </summary>
        private static MyVetor GetCoords(string str_eixoX)
        {
            MyVetor result = new MyVetor(new double[] { 0, 0, 0 });
            try
            {
                string[] substrings = str_eixoX.Split(';');
                double[] coordenadas = new double[substrings.Length];
                for (int cont = 0; cont < substrings.Length; cont++)
                {
                    coordenadas[cont]= double.Parse(substrings[cont]);
                }
                result.X = coordenadas[0];result.Y = coordenadas[1];result.Z = coordenadas[2];
            }
            catch (Exception e)
            {
                Console.WriteLine("erro na formatacao de coordenadas, base ortornormal\nmensagem de erro:  " + e.Message+"\npressione enter para sair e fixar");
                Console.ReadLine();
                Environment.Exit(1);
            }
            return result;
        }
        public class Testes
        {
            ObjetoUnidimensional objetoIn;
            Bitmap imageIN;
            /// <summary>
            /// Builds only the save scenario.
            /// </summary>
            public Testes()
            {
                CenarioSalvarDadosBaseOrtonormalParaArquivoDeTexto();
            }
            /// <summary>
            /// Rotates the standard base by 1 degree in the first Rotate slot and saves it to
            /// baseOrtonormal1.txt in the working directory.
            /// </summary>
            private void CenarioSalvarDadosBaseOrtonormalParaArquivoDeTexto()
            {
                MyVetor eixoX = new MyVetor(new double[] { 1, 0, 0 });
                MyVetor eixoY = new MyVetor(new double[] { 0, 1, 0 });
                MyVetor eixoZ = new MyVetor(new double[] { 0, 0, 1 });
                MudancaDeBaseOrtonormal mudancaDeBase = new MudancaDeBaseOrtonormal(eixoX,eixoY,eixoZ);
                mudancaDeBase.RotateXZ(1);
                MudancaDeBaseOrtonormal.SaveBaseOrtonormal(mudancaDeBase, "baseOrtonormal1.txt", System.IO.Directory.GetCurrentDirectory());
            }
            /// <summary>
            /// Loads a base from baseOrtonormal.txt, levels the object and opens a modal window
            /// that draws objetoIn.imageOut.
            /// </summary>
            private void CenarioAplicacaoBaseOrtonormalArquivoDeTexto()
            {
                objetoIn = ObjetoUnidimensional.BuildObjeto3D("imagesItens/buildingAlien14.png", new MyVetor(new double[] { 60, 60, 60 }));
                string fileNameBaseOrtonormal = "baseOrtonormal.txt";
                string diretorioDoArquivo = System.IO.Directory.GetCurrentDirectory();
                MudancaDeBaseOrtonormal.MudaBaseOrtonormal(ref objetoIn, fileNameBaseOrtonormal, diretorioDoArquivo);
                Form Wnd = new Form() { Size = new System.Drawing.Size(800, 600), Location = new System.Drawing.Point(0, 0) };
                Wnd.Paint += Wnd_Paint;
                Wnd.ShowDialog();
            }
            private void CenarioMudancaDeBaseNivelamento()
            {
                string aa = "imagesItens/plantAlien33346887.png";
                objetoIn = new ObjetoUnidimensional(aa, new MyVetor(new double[] { 60, 60, 60 }));
                // The standard Z axis, turned by -45 degrees in the first Rotate slot, becomes the
                // third axis. eixoW (1,0,0) is passed as the first axis.
                MyVetor eixoU = new MyVetor(new double[] { 0, 0, 1 });
                MyVetor eixoV = new MyVetor(new double[] { 0, 1, 0 });
                MyVetor eixoW = new MyVetor(new double[] { 1, 0, 0 });
                eixoU = eixoU.Rotate(-45, 0, 0);
                MudancaDeBaseOrtonormal mudancaDeBase = new MudancaDeBaseOrtonormal(eixoW,eixoV,eixoU);
                // The bitmap that Nivela returns is kept so Wnd_Paint can draw it next to the
                // object's own output image.
                imageIN = NivelamentoObjeto3D.Nivela(ref objetoIn, mudancaDeBase);
                Form Wnd = new Form() { Size = new System.Drawing.Size(800, 600), Location = new System.Drawing.Point(0, 0) };
                Wnd.Paint += Wnd_Paint;
                Wnd.ShowDialog();
            }
            /// <summary>
            /// Draws the leveled image at (100,100) and the object's output image at (300,100).
            /// Each is drawn only if it is not null.
            /// </summary>
            private void Wnd_Paint(object sender, PaintEventArgs e)
            {
                if (imageIN != null) e.Graphics.DrawImage(imageIN, 100, 100);
                if (objetoIn != null && objetoIn.imageOut != null) e.Graphics.DrawImage(objetoIn.imageOut, 300, 100);
            }
        }

    }
}
