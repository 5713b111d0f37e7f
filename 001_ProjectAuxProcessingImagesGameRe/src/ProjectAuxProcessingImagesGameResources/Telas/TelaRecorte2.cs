/*
 * Builds a 3D object from a PNG image and the typed dimensions, shows its isometric image, and
 * lets the user cut base levels, rotate it with the mouse wheel, undo steps and export the result
 * to a project folder. objetoCurr is the working object that every handler reads and replaces, and
 * imageCurr holds its latest rendered image, which the Paint handler draws. Before each cut or
 * rotation a clone of objetoCurr is pushed onto objetosBack, and BACK pops the newest clone. LOAD
 * and an icon pick both rebuild objetoCurr from the dimension boxes. SAVE validates the fields,
 * asks the project for a folder and exports the edited object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using classeObjeto3dTestes;
using ProjectAuxProcessingImagesGameResources.main;
using ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom;
using ProjectAuxProcessingImagesGameResources.main.configs;


namespace ProjectAuxProcessingImagesGameResources.Telas
{
    public class TelaRecorte2 : Form
    {
        /// <summary>
        /// Test entry point: constructing it builds a sample object, cuts a range of its base and
        /// then opens a form on the same image.
        /// </summary>
        public class Testes
        {
            private ObjetoUnidimensional plant = null;
            public Testes()
            {
                TesteCorteBase();
            }

            private void TesteCorteBase()
            {
                string fileNameImage = "imagesItens/plantAlien33346887.png";

                plant = ObjetoUnidimensional.BuildObjeto3D(fileNameImage, new MyVetor(new double[] {50, 50, 50 }));
                // The cut range is measured down from the top of dimensoes.Y; if Y is 50, levels
                // 25 to 34 are passed.
                FuncionalidadesObjeto3D.RemoveBaseVectors(ref plant, (plant.dimensoes.Y - 25), (plant.dimensoes.Y - 16));
                

                // ShowDialog blocks until the form is closed; the form builds its own object from
                // the file rather than using plant.
                TelaRecorte2 c = new TelaRecorte2(fileNameImage, "plantImages", new MyVetor(new double[] {50, 50, 50 }), "project1");
                c.ShowDialog();
            }
        }

        /// <summary>
        /// Projects 3D vectors to 2D screen offsets; used both to size the box bitmap and to place
        /// the paint marker.
        /// </summary>
        MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();
        private ObjetoUnidimensional objetoCurr, objetoOriginal;
        private Bitmap imageCurr, boxImage;
        public Controls_Custom.ctrlProperties ctrlProperties = new Controls_Custom.ctrlProperties();
        /// <summary>
        /// Passed unchanged to PlantImage on save.
        /// </summary>
        private double y_recorte = 0;
        private string fileName = "", pathDir = "";
        AreaIcons areaIcons;
        /// <summary>
        /// Undo stack of clones; the last entry is the state just before the most recent cut or
        /// rotation.
        /// </summary>
        private List<ObjetoUnidimensional> objetosBack = new List<ObjetoUnidimensional>();

        private System.ComponentModel.IContainer components = null;
        private Button btnSalvar;
        private TextBox txtBxDimsX;
        private TextBox txtBxDimsY;
        private TextBox txtBxDimsZ;
        private Label lblDimsX;
        private Label lblDimsY;
        private Label lblDimsZ;
        private TextBox txtBxPixelCorteBaseXZ;
        private Label lblCorteImageXZ;
        private TextBox txtBxPixelCorteBaseXY;
        private Label lblCorteBaseXY;
        private GroupBox grpBoxDimensoes;
        private GroupBox grpBxCorteBase;
        private Button btnLoad;
        private TextBox txtBNamePlantImage;
        private Label lblNameImage;
        private TextBox txtDecriptionImage;
        private Label lblDescription;
        private Button btnBACK;
        private Label lblRotacaoXZ;
        private GroupBox grpBxNameDescription;
        private Button btnNivelamento;


        /// <summary>
        /// InitializeComponent must run first so the text boxes and the label used by the wheel
        /// handler exist before anything reads them.
        /// </summary>
        public TelaRecorte2(string fileNameImage,string pathName,MyVetor dimsPlant,string nomeProjeto)
        {
            InitializeComponent();

            //inicializa pasta projeto
            //=============================================
            projeto1 = new Projeto(nomeProjeto,"projeto de testes");

            objetoCurr = ObjetoUnidimensional.BuildObjeto3D(fileNameImage, dimsPlant);
            objetoOriginal = objetoCurr.Clone();

            MyVetor dims = objetoCurr.dimensoes;
            MyVetor pontoBox = isometrica.GetPonto2D(dims);

            // The bitmap is the projected corner of the dimensions plus a 5 pixel margin; a
            // projection of (70.6, 45.2) truncates to 70 and 45, giving a 75 by 50 bitmap.
            boxImage = new Bitmap((int)pontoBox.X + 5, (int)pontoBox.Y + 5);
            
            objetoCurr.DrawBox(ref boxImage);

            imageCurr = objetoCurr.imageOut;
            fileName = fileNameImage;
            pathDir = pathName;

            // These size and colour settings come after InitializeComponent, so they replace the
            // 1293 by 770 client size set there.
            this.Size = new Size(900, 700);
            this.Location = new Point(0, 0);
            this.DoubleBuffered = true;
            this.ForeColor = Color.White;
            this.BackColor = Color.DarkGreen;
            this.Text = "Tela de Recortes";

            // The wheel reaches the form from the control that has the focus; it turns the object
            // while the cursor is over the label.
            this.MouseWheel += (s, e) => { if (lblRotacaoXZ.Bounds.Contains(PointToClient(Cursor.Position))) LblRotacaoXZ_MouseWheel(s, e); };

            // Painting is done in the form's own Paint handler, so every Refresh below redraws the
            // current image and marker.
            this.Paint += TelaRecorte2_Paint;

            //================================================
            areaIcons = new AreaIcons(1300, 20, new ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom.AreaIcons.CallBackFunction(CallBackFunctionAreaIcons), "TelaRecorte.ini");
            // The callback is invoked by AreaIcons and reads the chosen file back through
            // areaIcons.fileNameSelected.
            this.Controls.Add(areaIcons);


            ctrlProperties = new Controls_Custom.ctrlProperties()
            {
                Location = new Point(1000, 350)
            };
            // The loaded template supplies the caracteristicas that are passed to PlantImage on
            // save.
            ctrlProperties.LoadTemplate("templateRecortePlantas.txt");
            this.Controls.Add(ctrlProperties);
        }

        /// <summary>
        /// Rebuilds the working object from the selected icon using the current dimension boxes; a
        /// non-numeric box throws in double.Parse and ends in the message below. objetosBack is not
        /// cleared, so BACK afterwards returns a clone made before the reload.
        /// </summary>
        private void CallBackFunctionAreaIcons()
        {
            try
            {
                MyVetor dims = new MyVetor(new double[] { double.Parse(txtBxDimsX.Text), double.Parse(txtBxDimsY.Text), double.Parse(txtBxDimsZ.Text) });
                fileName = areaIcons.fileNameSelected;
                objetoCurr = ObjetoUnidimensional.BuildObjeto3D(fileName, dims);
                objetoOriginal = objetoCurr.Clone();

                imageCurr = objetoCurr.imageOut;

                this.Refresh();

            }catch(Exception ex)
            {
                MessageBox.Show("ocorreu um erro na selecao de icon\nMessagem de erro: " + ex.Message);
            }
        }

        /// <summary>
        /// Draws the image with its top-left corner at (400, 300), then a 5 by 5 yellow square at
        /// the projected maximum non-transparent vector, using the same offset. Nothing is drawn
        /// while imageCurr is null.
        /// </summary>
        private void TelaRecorte2_Paint(object sender, PaintEventArgs e)
        {
            if (imageCurr != null)
            {
                e.Graphics.Clear(Color.DarkGreen);
                e.Graphics.DrawImage(imageCurr, 400, 300);

                SolidBrush sb = new SolidBrush(Color.Yellow);
                MyVetor vMaxNaoTransparente = FuncionalidadesObjeto3D.CalculoMaximoVetorNaoTransparente(objetoCurr);
                MyVetor posScreen = isometrica.GetPonto2D(vMaxNaoTransparente);

                // With a projected point of (12, -30) the marker is drawn at (412, 270).
                e.Graphics.FillRectangle(sb, (400 + (float)posScreen.X),(300 + (float)posScreen.Y),5,5);

            }
        }

        private Projeto projeto1 = null;

        /// <summary>
        /// Checks run in order and the first empty field shows its message and stops the save;
        /// invalid numbers or failures in saving or exporting are caught and reported below.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtBxDimsX.Text == "")
                {
                    MessageBox.Show("por favor, entre com um valor para dimensão X do objeto 3D");
                    return;
                }

                if (txtBxDimsY.Text == "")
                {
                    MessageBox.Show("por favor, entre com um valor para dimensão Y do objeto 3D");
                    return;
                }

                if (txtBxDimsZ.Text == "")
                {
                    MessageBox.Show("por favor, entre com um valor para dimensão Z do objeto 3D");
                    return;
                }

                if (txtBNamePlantImage.Text == null || txtBNamePlantImage.Text == "")
                {
                    MessageBox.Show("por favor, entre com o nome do objeto 3d a salvar em arquivo");
                    return;
                }

                if (txtDecriptionImage.Text == null || txtDecriptionImage.Text=="")
                {
                    MessageBox.Show("por favor, entre com a descricao do objeto 3d a salvar em arquivo");
                    return;
                }

                // The folder name drops ".txt", so "alien.txt" saves under "alien", while
                // PlantImage still receives the full text.
                string nomePlantCur = txtBNamePlantImage.Text.Replace(".txt", "");
                // The folder path returned by the project replaces pathDir and is passed to
                // PlantImage.
                pathDir = projeto1.SAVE("plantas", nomePlantCur);

                MyVetor dims = new MyVetor(new double[] {double.Parse(txtBxDimsX.Text),double.Parse(txtBxDimsY.Text),double.Parse(txtBxDimsZ.Text) });

                
                PlantImage plantImage = new PlantImage(fileName, pathDir, txtBNamePlantImage.Text, dims, y_recorte, txtDecriptionImage.Text, ctrlProperties.caracteristicas);
                // The export takes the object as edited on screen (cuts, rotations, BACK), not the
                // one PlantImage rebuilt from the source file.
                plantImage.PlantImageObjeto3d = objetoCurr;
                plantImage.bmpImage2d = objetoCurr.imageOut;
                
                plantImage.ExportImage();

                MessageBox.Show("plant image objeto 3d salvo em arquivo:  " + txtBNamePlantImage.Text);

                //limpa campos para digitar novamente.
                txtBNamePlantImage.Text = "";
                // Only name and description are cleared; the dimensions and the edited object stay
                // for the next save.
                txtDecriptionImage.Text = "";

                this.Refresh();
            }catch(Exception ex)
            {
                MessageBox.Show("ocorreu um erro no processamento de salvar o objeto 3D currente:\nMensagem de erro:  " + ex.Message);
            }
        }

        /// <summary>
        /// carrega uma nova imagem a ser tratada pelo objeto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // Dimensions are checked before the dialog opens, because the object is built from
                // them as soon as a file is chosen.
                if (txtBxDimsX == null || txtBxDimsX.Text == "")
                {
                    MessageBox.Show("por favor, preencha o campo de dimensoes X");
                    return;
                }

                if (txtBxDimsY == null || txtBxDimsY.Text == "")
                {
                    MessageBox.Show("por favor, preencha o campo de dimensoes Y");
                    return;
                }

                if (txtBxDimsZ == null || txtBxDimsZ.Text == "")
                {
                    MessageBox.Show("por favor, preencha o campo de dimensoes Z");
                    return;
                }

                OpenFileDialog df = new OpenFileDialog();
                df.Filter = "PNG|*.png";
                if(df.ShowDialog() == DialogResult.OK)
                {
                    // Parsing happens only after OK, so cancelling the dialog leaves the current
                    // object, image and file name untouched.
                    MyVetor dims = new MyVetor(new double[] { double.Parse(txtBxDimsX.Text), double.Parse(txtBxDimsY.Text), double.Parse(txtBxDimsZ.Text) });
                    fileName = df.FileName;
                    objetoCurr = ObjetoUnidimensional.BuildObjeto3D(fileName, dims);
                    objetoOriginal = objetoCurr.Clone();

                    imageCurr = objetoCurr.imageOut;

                    this.Refresh();
                }

            }catch(Exception ex)
            {
                MessageBox.Show("ocorreu um erro no processamento da imagem do objeto 3d\nMensagem de erro:  " + ex.Message);
            }
        }

        /// <summary>
        /// trata do back de operações no controle do usuario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBACK_Click(object sender, EventArgs e)
        {
            // Restores a clone of the newest entry, so later edits to objetoCurr cannot change
            // anything still on the stack, then drops that entry.
            if (objetosBack != null && objetosBack.Count > 0)
            {
                objetoCurr = objetosBack[objetosBack.Count - 1].Clone();
                objetosBack.RemoveAt(objetosBack.Count - 1);
                imageCurr = objetoCurr.imageOut;
                this.Refresh();
            }
            else
            {
                MessageBox.Show("nenhuma operacao anterior feita ainda.");
            }
        }

        /// <summary>
        /// Cuts a single level of the object's base, counted as pixels down from the top of its Y
        /// dimension.
        /// </summary>
        private void btnNivelamento_Click(object sender, EventArgs e)
        {
            try
            {
                if (objetoCurr != null)
                {
                    if (txtBxPixelCorteBaseXZ.Text == null || txtBxPixelCorteBaseXZ.Text == "")
                    {
                        MessageBox.Show("por favor, entre com os pixels de corte da base do objeto 3D");
                        return;
                    }

                    //faz a copia de backup do objeto 3d
                    //=============================================
                    objetosBack.Add(objetoCurr.Clone());

                    //remove base pixels da planta 
                    //===============================
                    double corte = objetoCurr.dimensoes.Y - double.Parse(txtBxPixelCorteBaseXZ.Text);
                    // With dimensoes.Y of 40 and a value of 6, corte is 34, passed as both bounds
                    // so one level is removed; the ref lets the call replace objetoCurr.
                    FuncionalidadesObjeto3D.RemoveBaseVectors(ref objetoCurr, corte, corte);
                    //=================================
                    imageCurr = objetoCurr.imageOut;
                    this.Refresh();
                }
            }catch(Exception ex)
            {
                MessageBox.Show("ocorreu um erro no processamento de corte.\nMensagem de erro:\n" + ex.Message);
            }
        }

        private void LblRotacaoXZ_MouseWheel(object sender, MouseEventArgs e)
        {
            // Integer division of Delta by its absolute value gives the sign of the turn: 120
            // gives 1 and -240 gives -1.
            float ang = e.Delta / Math.Abs(e.Delta);

            if (objetoCurr != null)
            {
                //faz backup do objeto currente.
                objetosBack.Add(objetoCurr.Clone());

                //determina a posicao para rotacao do objeto
                //=======================================================
                MyVetor dimsObj = FuncionalidadesObjeto3D.GetDimensoesAtuaisObjeto3D(objetoCurr);
                // The pivot is (0, 0, Z) of the object's current dimensions; each point is shifted
                // so the pivot sits at the origin, rotated, then shifted back.
                MyVetor posRot = new MyVetor(new double[] { 0, 0, dimsObj.Z });

                //roda a matriz current.
                //==================================
                for (int i=0; i < objetoCurr.pontos3d.Count; i++)
                {
                    objetoCurr.pontos3d[i].X -= posRot.X;
                    objetoCurr.pontos3d[i].Y -= posRot.Y;
                    objetoCurr.pontos3d[i].Z -= posRot.Z;


                    // Rotate returns a new point that replaces the list entry; only the first
                    // argument carries the ±1 step.
                    objetoCurr.pontos3d[i] = objetoCurr.pontos3d[i].Rotate(ang,0,0);

                    objetoCurr.pontos3d[i].X += posRot.X;
                    objetoCurr.pontos3d[i].Y += posRot.Y;
                    objetoCurr.pontos3d[i].Z += posRot.Z;
                }

                //=============================================
                objetoCurr.BuildImage();
                imageCurr = objetoCurr.imageOut;
                this.Refresh();
            }
        }

        /// <summary>
        /// A click on the name box clears it so a new name can be typed.
        /// </summary>
        private void txtBNamePlantImage_Click(object sender, EventArgs e)
        {
            txtBNamePlantImage.Text = "";
            this.Refresh();
        }

        private void txtDecriptionImage_MouseClick(object sender, MouseEventArgs e)
        {
            txtDecriptionImage.Text = "";
            this.Refresh();
        }

        /// <summary>
        /// components is never assigned in this class, so only the base Form disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout: each control is created and placed and its handler is wired. The
        /// dimension boxes start at 40, which LOAD and icon picks use unless edited. Layout is
        /// suspended while controls are added to their group boxes and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSalvar = new Button();
            this.txtBxDimsX = new TextBox();
            this.txtBxDimsY = new TextBox();
            this.txtBxDimsZ = new TextBox();
            this.lblDimsX = new Label();
            this.lblDimsY = new Label();
            this.lblDimsZ = new Label();
            this.txtBxPixelCorteBaseXZ = new TextBox();
            this.lblCorteImageXZ = new Label();
            this.txtBxPixelCorteBaseXY = new TextBox();
            this.lblCorteBaseXY = new Label();
            this.grpBoxDimensoes = new GroupBox();
            this.grpBxCorteBase = new GroupBox();
            this.btnNivelamento = new Button();
            this.btnLoad = new Button();
            this.txtBNamePlantImage = new TextBox();
            this.lblNameImage = new Label();
            this.txtDecriptionImage = new TextBox();
            this.lblDescription = new Label();
            this.btnBACK = new Button();
            this.lblRotacaoXZ = new Label();
            this.grpBxNameDescription = new GroupBox();
            this.grpBoxDimensoes.SuspendLayout();
            this.grpBxCorteBase.SuspendLayout();
            this.grpBxNameDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = Color.CadetBlue;
            this.btnSalvar.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSalvar.ForeColor = Color.White;
            this.btnSalvar.Location = new Point(623, 12);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(150, 44);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Text = "SAVE";
            this.btnSalvar.UseVisualStyleBackColor = false;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // txtBxDimsX
            // 
            this.txtBxDimsX.Location = new Point(74, 22);
            this.txtBxDimsX.Name = "txtBxDimsX";
            this.txtBxDimsX.Size = new Size(100, 22);
            this.txtBxDimsX.TabIndex = 1;
            this.txtBxDimsX.Text = "40";
            // 
            // txtBxDimsY
            // 
            this.txtBxDimsY.Location = new Point(74, 61);
            this.txtBxDimsY.Name = "txtBxDimsY";
            this.txtBxDimsY.Size = new Size(100, 22);
            this.txtBxDimsY.TabIndex = 2;
            this.txtBxDimsY.Text = "40";
            // 
            // txtBxDimsZ
            // 
            this.txtBxDimsZ.Location = new Point(74, 110);
            this.txtBxDimsZ.Name = "txtBxDimsZ";
            this.txtBxDimsZ.Size = new Size(100, 22);
            this.txtBxDimsZ.TabIndex = 3;
            this.txtBxDimsZ.Text = "40";
            // 
            // lblDimsX
            // 
            this.lblDimsX.AutoSize = true;
            this.lblDimsX.Location = new Point(7, 25);
            this.lblDimsX.Name = "lblDimsX";
            this.lblDimsX.Size = new Size(47, 16);
            this.lblDimsX.TabIndex = 4;
            this.lblDimsX.Text = "dims X";
            // 
            // lblDimsY
            // 
            this.lblDimsY.AutoSize = true;
            this.lblDimsY.Location = new Point(7, 67);
            this.lblDimsY.Name = "lblDimsY";
            this.lblDimsY.Size = new Size(48, 16);
            this.lblDimsY.TabIndex = 5;
            this.lblDimsY.Text = "dims Y";
            // 
            // lblDimsZ
            // 
            this.lblDimsZ.AutoSize = true;
            this.lblDimsZ.Location = new Point(7, 113);
            this.lblDimsZ.Name = "lblDimsZ";
            this.lblDimsZ.Size = new Size(47, 16);
            this.lblDimsZ.TabIndex = 6;
            this.lblDimsZ.Text = "dims Z";
            // 
            // txtBxPixelCorteBaseXZ
            // 
            this.txtBxPixelCorteBaseXZ.Location = new Point(137, 21);
            this.txtBxPixelCorteBaseXZ.Name = "txtBxPixelCorteBaseXZ";
            this.txtBxPixelCorteBaseXZ.Size = new Size(138, 22);
            this.txtBxPixelCorteBaseXZ.TabIndex = 7;
            // 
            // lblCorteImageXZ
            // 
            this.lblCorteImageXZ.AutoSize = true;
            this.lblCorteImageXZ.Location = new Point(6, 24);
            this.lblCorteImageXZ.Name = "lblCorteImageXZ";
            this.lblCorteImageXZ.Size = new Size(90, 16);
            this.lblCorteImageXZ.TabIndex = 8;
            this.lblCorteImageXZ.Text = "corte base XZ";
            // 
            // txtBxPixelCorteBaseXY
            // 
            this.txtBxPixelCorteBaseXY.Location = new Point(137, 92);
            this.txtBxPixelCorteBaseXY.Name = "txtBxPixelCorteBaseXY";
            this.txtBxPixelCorteBaseXY.Size = new Size(138, 22);
            this.txtBxPixelCorteBaseXY.TabIndex = 9;
            // 
            // lblCorteBaseXY
            // 
            this.lblCorteBaseXY.AutoSize = true;
            this.lblCorteBaseXY.Location = new Point(17, 92);
            this.lblCorteBaseXY.Name = "lblCorteBaseXY";
            this.lblCorteBaseXY.Size = new Size(91, 16);
            this.lblCorteBaseXY.TabIndex = 10;
            this.lblCorteBaseXY.Text = "corte base XY";
            // 
            // grpBoxDimensoes
            // 
            this.grpBoxDimensoes.Controls.Add(this.txtBxDimsY);
            this.grpBoxDimensoes.Controls.Add(this.txtBxDimsX);
            this.grpBoxDimensoes.Controls.Add(this.txtBxDimsZ);
            this.grpBoxDimensoes.Controls.Add(this.lblDimsX);
            this.grpBoxDimensoes.Controls.Add(this.lblDimsY);
            this.grpBoxDimensoes.Controls.Add(this.lblDimsZ);
            this.grpBoxDimensoes.Location = new Point(1086, 23);
            this.grpBoxDimensoes.Name = "grpBoxDimensoes";
            this.grpBoxDimensoes.Size = new Size(185, 151);
            this.grpBoxDimensoes.TabIndex = 11;
            this.grpBoxDimensoes.TabStop = false;
            this.grpBoxDimensoes.Text = "dimensions";
            // 
            // grpBxCorteBase
            // 
            this.grpBxCorteBase.Controls.Add(this.btnNivelamento);
            this.grpBxCorteBase.Controls.Add(this.txtBxPixelCorteBaseXZ);
            this.grpBxCorteBase.Controls.Add(this.lblCorteImageXZ);
            this.grpBxCorteBase.Controls.Add(this.lblCorteBaseXY);
            this.grpBxCorteBase.Controls.Add(this.txtBxPixelCorteBaseXY);
            this.grpBxCorteBase.Location = new Point(971, 192);
            this.grpBxCorteBase.Name = "grpBxCorteBase";
            this.grpBxCorteBase.Size = new Size(310, 243);
            this.grpBxCorteBase.TabIndex = 12;
            this.grpBxCorteBase.TabStop = false;
            this.grpBxCorteBase.Text = "corte base pixels";
            // 
            // btnNivelamento
            // 
            this.btnNivelamento.BackColor = Color.CadetBlue;
            this.btnNivelamento.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnNivelamento.ForeColor = Color.White;
            this.btnNivelamento.Location = new Point(125, 147);
            this.btnNivelamento.Name = "btnNivelamento";
            this.btnNivelamento.Size = new Size(150, 36);
            this.btnNivelamento.TabIndex = 21;
            this.btnNivelamento.Text = "NIVELA";
            this.btnNivelamento.UseVisualStyleBackColor = false;
            this.btnNivelamento.Click += new EventHandler(this.btnNivelamento_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.BackColor = Color.CadetBlue;
            this.btnLoad.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnLoad.ForeColor = Color.White;
            this.btnLoad.Location = new Point(623, 57);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new Size(150, 38);
            this.btnLoad.TabIndex = 13;
            this.btnLoad.Text = "LOAD";
            this.btnLoad.UseVisualStyleBackColor = false;
            this.btnLoad.Click += new EventHandler(this.btnLoad_Click);
            // 
            // txtBNamePlantImage
            // 
            this.txtBNamePlantImage.Location = new Point(122, 30);
            this.txtBNamePlantImage.Name = "txtBNamePlantImage";
            this.txtBNamePlantImage.Size = new Size(152, 22);
            this.txtBNamePlantImage.TabIndex = 14;
            this.txtBNamePlantImage.Click += new EventHandler(this.txtBNamePlantImage_Click);
            // 
            // lblNameImage
            // 
            this.lblNameImage.AutoSize = true;
            this.lblNameImage.Location = new Point(22, 33);
            this.lblNameImage.Name = "lblNameImage";
            this.lblNameImage.Size = new Size(47, 16);
            this.lblNameImage.TabIndex = 15;
            this.lblNameImage.Text = "name: ";
            // 
            // txtDecriptionImage
            // 
            this.txtDecriptionImage.Location = new Point(116, 69);
            this.txtDecriptionImage.Name = "txtDecriptionImage";
            this.txtDecriptionImage.Size = new Size(151, 22);
            this.txtDecriptionImage.TabIndex = 16;
            this.txtDecriptionImage.MouseClick += new MouseEventHandler(this.txtDecriptionImage_MouseClick);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(22, 69);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(79, 16);
            this.lblDescription.TabIndex = 17;
            this.lblDescription.Text = "description: ";
            // 
            // btnBACK
            // 
            this.btnBACK.BackColor = Color.CadetBlue;
            this.btnBACK.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBACK.ForeColor = Color.White;
            this.btnBACK.Location = new Point(623, 108);
            this.btnBACK.Name = "btnBACK";
            this.btnBACK.Size = new Size(150, 36);
            this.btnBACK.TabIndex = 18;
            this.btnBACK.Text = "BACK";
            this.btnBACK.UseVisualStyleBackColor = false;
            this.btnBACK.Click += new EventHandler(this.btnBACK_Click);
            // 
            // lblRotacaoXZ
            // 
            this.lblRotacaoXZ.AutoSize = true;
            this.lblRotacaoXZ.Location = new Point(554, 179);
            this.lblRotacaoXZ.Name = "lblRotacaoXZ";
            this.lblRotacaoXZ.Size = new Size(203, 16);
            this.lblRotacaoXZ.TabIndex = 19;
            this.lblRotacaoXZ.Text = "rotacao plano XZ (mouse Wheel)";
            // 
            // grpBxNameDescription
            // 
            this.grpBxNameDescription.Controls.Add(this.txtBNamePlantImage);
            this.grpBxNameDescription.Controls.Add(this.lblNameImage);
            this.grpBxNameDescription.Controls.Add(this.txtDecriptionImage);
            this.grpBxNameDescription.Controls.Add(this.lblDescription);
            this.grpBxNameDescription.Location = new Point(788, 23);
            this.grpBxNameDescription.Name = "grpBxNameDescription";
            this.grpBxNameDescription.Size = new Size(274, 121);
            this.grpBxNameDescription.TabIndex = 20;
            this.grpBxNameDescription.TabStop = false;
            this.grpBxNameDescription.Text = "name,desc";
            // 
            // TelaRecorte2
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1293, 770);
            this.Controls.Add(this.grpBxNameDescription);
            this.Controls.Add(this.lblRotacaoXZ);
            this.Controls.Add(this.btnBACK);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.grpBxCorteBase);
            this.Controls.Add(this.grpBoxDimensoes);
            this.Controls.Add(this.btnSalvar);
            this.Name = "TelaRecorte2";
            this.Text = "TelaRecorte2";
            this.grpBoxDimensoes.ResumeLayout(false);
            this.grpBoxDimensoes.PerformLayout();
            this.grpBxCorteBase.ResumeLayout(false);
            this.grpBxCorteBase.PerformLayout();
            this.grpBxNameDescription.ResumeLayout(false);
            this.grpBxNameDescription.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
