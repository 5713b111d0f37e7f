/*
 * Holds the state of the base-change screen and builds it: the loaded object, its unmodified copy,
 * the dimension vector, the orthonormal base, and the project that SAVE writes into. The
 * constructor adds an icon area, whose callback loads an object the way LOAD does, and a
 * properties control whose attributes SAVE writes out. The Paint handler draws whatever the event
 * handlers last stored. A nested Testes class runs a standalone levelling scenario in its own
 * window.
 */
using classeObjeto3dTestes;
using ProjectAuxProcessingImagesGameResources.util;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ProjectAuxProcessingImagesGameResources.Telas
{
    public partial class TelaMudancaBase : Form
    {
        public string fileNameObjeto3D = null;
        public Bitmap imageCurrente = null;
        public ObjetoUnidimensional objetoCurrente = null;
        /// <summary>
        /// Never transformed itself; handlers clone it into objetoCurrente before each change.
        /// </summary>
        public ObjetoUnidimensional objetoOriginal = null;
        public MyVetor dimensoesObjetoCurrente = null;
        /// <summary>
        /// Created in the constructor; wheel steps and typed totals store their rotated axes here.
        /// </summary>
        private BaseOrtonormal baseOrtonormal = null;
        private Telas.Controls_Custom.AreaIcons areaIconsLoad = null;
        public Telas.Controls_Custom.ctrlProperties ctrlProps = null;
        public main.configs.AttributesRPG propriedadesRPG = null;

        /// <summary>
        /// Rotation step per wheel notch, signed by the wheel direction.
        /// </summary>
        private double INC_ANGLE = 0.2;
        private main.configs.Projeto projetoCurr = null;

        public TelaMudancaBase(string nomeProjeto)
        {
            InitializeComponent();

            this.Text = "tela de base ortonormal aplicado em objeto 3D";
            // Double buffering avoids flicker from the frequent Refresh calls.
            this.DoubleBuffered = true;
            projetoCurr = new main.configs.Projeto(nomeProjeto, "um projeto testes");

            this.Paint += TelaMudancaDeBase_Paint;
            this.MouseWheel += TelaMudancaBase_MouseWheel;

            // The initial dimensions are the designer defaults of 45 on each axis.
            dimensoesObjetoCurrente = new MyVetor(new double[] { (double)numbUDdimensaoX.Value, (double)numbUDDimensaoY.Value, (double)numDbDimensaoZ.Value });
            // A reopened item sets its own dims before the screen opens: the fields show them.
            this.Load += (s, e) =>
            {
                numbUDdimensaoX.Value = (decimal)dimensoesObjetoCurrente.X;
                numbUDDimensaoY.Value = (decimal)dimensoesObjetoCurrente.Y;
                numDbDimensaoZ.Value = (decimal)dimensoesObjetoCurrente.Z;
            };

            baseOrtonormal = new BaseOrtonormal();
           
            areaIconsLoad = new Telas.Controls_Custom.AreaIcons(950, 190, CallBackFunctionAreaIcons, "TelaMudancaDeBase.ini");
            this.Controls.Add(areaIconsLoad);

            ctrlProps = new Telas.Controls_Custom.ctrlProperties();
            ctrlProps.Location = new Point(950, 500);
            ctrlProps.LoadTemplate("templateEdificios.txt");
            this.Controls.Add(ctrlProps);
        }

        /// <summary>
        /// Loads the chosen icon's file as LOAD does, but without checking the dimension fields:
        /// the dimension vector is used as it stands.
        /// </summary>
        private void CallBackFunctionAreaIcons()
        {
            fileNameObjeto3D = areaIconsLoad.fileNameSelected;

            objetoCurrente = new ObjetoUnidimensional(fileNameObjeto3D, dimensoesObjetoCurrente);
            objetoOriginal = new ObjetoUnidimensional(fileNameObjeto3D, dimensoesObjetoCurrente);
            objetoCurrente.BuildImage();

            imageCurrente = new Bitmap(fileNameObjeto3D);
            this.Refresh();
        }

        private void TelaMudancaDeBase_Paint(object sender, PaintEventArgs e)
        {
            // The background is cleared only when an object image exists, and the original is
            // drawn beside it at (250,100).
            if ((objetoCurrente != null) && (objetoCurrente.imageOut != null))
            {
                e.Graphics.Clear(Color.White);
                e.Graphics.DrawImage(objetoCurrente.imageOut, 100, 100);
                e.Graphics.DrawImage(objetoOriginal.imageOut, 250, 100);
            }

            if (imageCurrente != null) e.Graphics.DrawImage(imageCurrente, 100, 300);
        }

        #region teste pequeno em padrao strague para testar algumas classes
        /// <summary>
        /// Constructing Testes runs the scenario at once and blocks in a modal window until that
        /// window is closed.
        /// </summary>
        public class Testes
        {
            private ObjetoUnidimensional objeto1;
            private ObjetoUnidimensional objeto2;
            private System.Drawing.Bitmap image1;
            private System.Drawing.Bitmap image2;
            public Testes() { CenarioNivelamento(); }

            private void CenarioNivelamento()
            {
                MyVetor d = new MyVetor(new double[] { 50, 50, 50 });

                objeto1 = new ObjetoUnidimensional("imagesItens/buildingAlien14.png", d);
                objeto2 = new ObjetoUnidimensional("imagesItens/buildingAlien17.png", d);

                // Both objects are levelled with -25, the value NIVELA passes for a typed 25.
                image1 = NivelamentoObjeto3D.NivelaXZ(ref objeto1, -25);
                image2 = NivelamentoObjeto3D.NivelaXZ(ref objeto2, -25);

                Form frm = new Form()
                {
                    Size = new System.Drawing.Size(800, 600),
                    Location = new System.Drawing.Point(0, 0)
                };
                frm.Paint += WndTeste_Paint;
                frm.ShowDialog();
            }

            private void WndTeste_Paint(object sender, PaintEventArgs e)
            {
                e.Graphics.Clear(Color.DarkOliveGreen);

                if (image1 != null) e.Graphics.DrawImage(image1, 50, 200);
                if (image2 != null) e.Graphics.DrawImage(image2, 300, 200);
            }
        }
        #endregion
    }
}
