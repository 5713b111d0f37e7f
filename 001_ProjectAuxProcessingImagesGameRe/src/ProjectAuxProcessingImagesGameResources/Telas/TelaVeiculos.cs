/*
 * Edits one vehicle image for a game: it loads a PNG and builds a 3D object from it and the X, Y
 * and Z sizes typed in, lets the user pick an isometric orientation, and saves the vehicle into a
 * project folder. An image comes from the LOAD IMAGE button or from a pick in the icon area, and
 * both paths fill fileNameImageCurrente, imageCurrente and objetoCurrente. Picking an orientation
 * needs a loaded image and opens a name and description prompt. Its callback builds the
 * VeiculoImage through projeto1.SAVE, and the Save button refuses to run until that object exists.
 * The shared dims vector is rewritten in place from the text boxes at each of these steps, and
 * Paint redraws whatever of this state is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using classeObjeto3dTestes;
using System.IO;
using MyGameOfResources3_0.main.City.objetos_city;
using ProjectAuxProcessingImagesGameResources.main.configs;
using ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom;

namespace ProjectAuxProcessingImagesGameResources.Telas
{
    /// <summary>
    /// Adds three controls in its constructor on top of the designer layout: the RPG properties
    /// panel, the icon area and, on demand, an input prompt.
    /// </summary>
    public class TelaVeiculos : Form
    {
        //tela auxiliar pra tratamento de imagem que recursos de jogo
        public ObjetoUnidimensional objetoCurrente = null;
        
        //classes disponiveis
        VeiculoImage.orientation orientacaoVeiculoCurrent = VeiculoImage.orientation.leftDown; //default

        /// <summary>
        /// Set only where a VeiculoImage is built. btnSaveVeiculo_Click refuses while it is null,
        /// and Paint draws its bmpDirecoes when present.
        /// </summary>
        VeiculoImage veiculoImageCurrente = null;

        //objetos 2d auxiliares(quero pintar direcoes)
        public Bitmap imageCurrente = null;
        /// <summary>
        /// Holds the path of the loaded image. The orientation handler refuses while it is null or
        /// empty, and it is passed as the source path to every VeiculoImage.
        /// </summary>
        public string fileNameImageCurrente = null;

        /// <summary>
        /// Set together only by CallBackFunctionRetornoInputData2. While either is null or empty,
        /// the Save button opens a prompt instead of saving.
        /// </summary>
        string nameVeiculo;
        string descricaoVeiculo;

        /// <summary>
        /// Appears only in the confirmation messages and is never passed to projeto1.SAVE.
        /// </summary>
        private string pathNameExportImages = "imagesObjeto";
        //quero pintar texto na tela
        Font fonte = null;
        SolidBrush brush = null;
        /// <summary>
        /// Default 35x35x35 size, copied into the text boxes when the screen opens (a reopened item
        /// sets its own first). It is overwritten on each load or save from the text box values.
        /// </summary>
        public MyVetor dims = new MyVetor(new double[3] { 35, 35, 35 });        

        /// <summary>
        /// Calls CallBackFunctionReturn after a pick, which then reads its fileNameSelected.
        /// </summary>
        AreaIcons areaIconsEditados;

        /// <summary>
        /// proprieades de entrada pro controle de venda
        /// </summary>
        public ctrlProperties propriedadesRPG;

        /// <summary>
        /// A single reference reused by all prompts. Each new prompt replaces it, and the callbacks
        /// read NAME and DESCRIPTION from whichever instance it points to when they run.
        /// </summary>
        crtInput inputData;
        /// <summary>
        /// Draw size for both imageCurrente and objetoCurrente.imageOut. It starts at 100x100 and
        /// is recomputed only in btnLoad_Click.
        /// </summary>
        Size szImageObjeto3DCurrente = new Size(100, 100);

        /// <summary>
        /// Created once per screen with the name given to the constructor. SAVE("veiculos", name)
        /// returns the directory handed to VeiculoImage.
        /// </summary>
        Projeto projeto1;

        //controles da tela
        private IContainer components = null;
        private Button btnLoad;
        private ListBox lstBxOrientacao;
        private Label lblOrientacaoVeiculo;
        private Button btnSaveVeiculo;
        private TextBox txtBxDimensaoX;
        private Label lblDimensaoX;
        private Label lblDimsY;
        private TextBox txtBxDimensaoY;
        private Label lblDimsZ;
        private TextBox txtBxDimensaoZ;
        private GroupBox grdControlsDimensoes;

        public TelaVeiculos(string nomeProjeto)
        {
            // Must run first, because the lines below fill lstBxOrientacao and add controls beside
            // the designer ones.
            InitializeComponent();

            fonte = new Font("arial", 12);
            brush = new SolidBrush(Color.White);

            //instancio o projeto
            projeto1 = new Projeto(nomeProjeto, "projeto de testes");

            //controle de caracteristicas RPG
            propriedadesRPG = new ctrlProperties() { Location = new Point(0, 500) };
            // The template loads before the panel is shown. Its caracteristicas go into every
            // VeiculoImage built on this screen.
            propriedadesRPG.LoadTemplate("templateVeiculos.txt");
            this.Controls.Add(propriedadesRPG);

            //aplicação em double buffering
            this.DoubleBuffered = true;

            //event paint da tela.
            this.Text = "Tela edicao de veiculos";
            this.Paint += new PaintEventHandler(TelaVeiculos_Paint);

            //atribuindo valores iniciais do texBox
            this.Load += (s, e) =>
            {
                // This is the only place dims flows into the boxes. Every later step reads the
                // boxes back into dims.
                txtBxDimensaoX.Text = dims.X.ToString();
                txtBxDimensaoY.Text = dims.Y.ToString();
                txtBxDimensaoZ.Text = dims.Z.ToString();
            };

            //preenchendo informacao de orientacao:
            lstBxOrientacao.Items.Clear();
            // The order matters. The orientation handler maps index 0 to leftDown and index 1 to
            // RightDown.
            lstBxOrientacao.Items.Add("left down");
            lstBxOrientacao.Items.Add("right down");

            //area de icons editados
            areaIconsEditados = new AreaIcons(800, 450, CallBackFunctionReturn, "telaVeiculoConfig.ini");
            this.Controls.Add(areaIconsEditados);

        }

        /// <summary>
        /// Runs the same loading steps as btnLoad_Click, but does not recompute
        /// szImageObjeto3DCurrente, so the previous draw size is kept. An empty or non-numeric
        /// dimension box makes double.Parse throw, and the catch below reports it.
        /// </summary>
        private void CallBackFunctionReturn()
        {
            try
            {
                if (areaIconsEditados.fileNameSelected != null)
                {
                    this.fileNameImageCurrente = areaIconsEditados.fileNameSelected;

                    //derivado de threadinfo, carrego a imagem
                    FileStream fs = new FileStream(this.fileNameImageCurrente, FileMode.Open, FileAccess.Read);

                    // Copies the image into a new Bitmap inside the using block, so the stored
                    // image no longer needs the stream that is closed next.
                    using (Bitmap lida = new Bitmap(fs)) this.imageCurrente = new Bitmap(lida);
                    fs.Close();
                    fs.Dispose();

                    //instanciando o objeto currente
                    this.dims.X = double.Parse(this.txtBxDimensaoX.Text);
                    this.dims.Y = double.Parse(this.txtBxDimensaoY.Text);
                    this.dims.Z = double.Parse(this.txtBxDimensaoZ.Text);


                    // Its imageOut is drawn below the source image, at y 350, by Paint.
                    this.objetoCurrente = ObjetoUnidimensional.BuildObjeto3D(this.fileNameImageCurrente, this.dims);
                    MessageBox.Show("objeto da area de icons, instanciado");

                    //atualiza o form
                    this.Refresh();
                }
            }
            catch (Exception E)
            {
                MessageBox.Show("ocorreu um erro de selecionar uma imagem da area de icons.\nmensagm de erro: " + E.Message);
            }
        }

        private void TelaVeiculos_Paint(object sender, PaintEventArgs e)
        {
            // Each paint starts from a cleared background and then draws the source image, the 3D
            // object and the direction images, in that order, each only if it is set.
            e.Graphics.Clear(Color.DarkGreen);

            //desenho o imageCurrente, se ele estiver ok
            if (this.imageCurrente != null)
            {
                // Scaled to szImageObjeto3DCurrente, whatever the real size of the PNG is.
                e.Graphics.DrawImage(this.imageCurrente, 300, 100, this.szImageObjeto3DCurrente.Width, this.szImageObjeto3DCurrente.Height);
            }

            //desenho imageOut do objeto currente se ele existe
            if (this.objetoCurrente != null && this.objetoCurrente.imageOut != null)
            {
                e.Graphics.DrawImage(this.objetoCurrente.imageOut, 300, 350, szImageObjeto3DCurrente.Width, szImageObjeto3DCurrente.Height);
            }

            //se existe o veiculo image, desenha ele(IMPORTANTE PARA A VERSAO FINAL)
            if (this.veiculoImageCurrente != null && this.veiculoImageCurrente.bmpDirecoes != null)
            {
                //imagem do objeto e  direcoes associadas
                List<string> directions = new List<string>() {"oeste", "norte", "sul", "leste" };

                // Each non-null direction image i is drawn at x 550, y 100 + 70i, and its label at
                // x 500, 60 pixels lower. For example, i = 2 puts the image at y 240 and the word
                // "sul" at y 300.
                for (int i = 0; i < this.veiculoImageCurrente.bmpDirecoes.Count; i++)
                {
                    if (this.veiculoImageCurrente.bmpDirecoes[i] != null)
                    {
                        //imagem da direcao currente
                        e.Graphics.DrawImage(this.veiculoImageCurrente.bmpDirecoes[i],550,100 + (i * 70));

                        //texto informando da qual direcao se trata
                        e.Graphics.DrawString(directions[i], fonte, brush, 500, 160 + (i * 70));
                    }
                }
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked here. Text that is not a number reaches double.Parse
            // below, throws, and ends in the catch message with nothing but the file name and
            // bitmap changed.
            if (txtBxDimensaoX.Text == null || txtBxDimensaoX.Text == "")
            {
                MessageBox.Show("por favor, entre com a dimensão X do veiculo, no componente UI correto");
                return;
            }

            if (txtBxDimensaoY.Text == null || txtBxDimensaoY.Text == "")
            {
                MessageBox.Show("por favor, entre com a dimensão Y do veiculo, no componente UI correto");
                return;
            }

            if (txtBxDimensaoZ.Text == null || txtBxDimensaoZ.Text == "")
            {
                MessageBox.Show("por favor, entre com a dimensão Z do veiculo, no componente UI correto");
                return;
            }

            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "PNG file|*.png";

                // Cancelling the dialog leaves all state as it was.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    //capturo o path da imagem
                    this.fileNameImageCurrente = ofd.FileName;

                    //derivado de threadinfo, carrego a imagem
                    FileStream fs = new FileStream(this.fileNameImageCurrente, FileMode.Open, FileAccess.Read);

                    using (Bitmap lida = new Bitmap(fs)) this.imageCurrente = new Bitmap(lida);
                    fs.Close();
                    fs.Dispose();

                    //instanciando o objeto currente
                    this.dims.X = double.Parse(this.txtBxDimensaoX.Text);
                    this.dims.Y = double.Parse(this.txtBxDimensaoY.Text);
                    this.dims.Z = double.Parse(this.txtBxDimensaoZ.Text);


                    // The isometric projection of dims then sets the draw size to the truncated 2D
                    // point plus 3 on each axis. For example, a projected point of (70.6, 49.2)
                    // gives a 73x52 size.
                    this.objetoCurrente = ObjetoUnidimensional.BuildObjeto3D(this.fileNameImageCurrente, this.dims);

                    //objeto current, quero redfine o bmp a ser desenhado em tela:
                    MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();

                    //vetor de calculo:
                    MyVetor vetorCurrent = isometrica.GetPonto2D(this.dims); //calcula a partir das dimensões do objeto
                                                                             //atribui a dimensao da imagem em tela, a partir do calculo isometrico
                    this.szImageObjeto3DCurrente = new Size((int)vetorCurrent.X + 3, (int)vetorCurrent.Y + 3);

                    MessageBox.Show("objeto carregado");

                    //atualiza o form
                    this.Refresh();

                }
            }
            catch (Exception E)
            {
                MessageBox.Show("ocorreu um erro no carregamento da imagem do objeto.\nmensagem de erro: " + E.Message);
            }
        }

        private void btnSaveVeiculo_Click(object sender, EventArgs e)
        {
            // A VeiculoImage exists only after an image load, an orientation pick and a completed
            // name prompt, so Save requires that whole sequence first.
            if (this.veiculoImageCurrente == null)
            {
                MessageBox.Show("carregue antes um veiculo, com a imagem e orientação direcional");
                return;
            }

            // Checked with TryParse, so a non-numeric box stops the save before the double.Parse
            // calls below can throw.
            if (!double.TryParse(txtBxDimensaoX.Text, out _))
            {
                MessageBox.Show("por favor, entre com a dimensão X do veiculo, no componente UI correto");
                return;
            }

            if (!double.TryParse(txtBxDimensaoY.Text, out _))
            {
                MessageBox.Show("por favor, entre com a dimensão Y do veiculo, no componente UI correto");
                return;
            }

            if (!double.TryParse(txtBxDimensaoZ.Text, out _))
            {
                MessageBox.Show("por favor, entre com a dimensão Z do veiculo, no componente UI correto");
                return;
            }

            //primeiro dados de nome e descricao
            if (nameVeiculo == null || nameVeiculo == "" || descricaoVeiculo == null || descricaoVeiculo == "")
            {
                // The save continues in CallBackFunctionRetornoInput when the prompt returns. The
                // return means nothing is saved on this click.
                inputData = new crtInput(CallBackFunctionRetornoInput);
                inputData.Location = new Point(0, 0);

                this.Controls.Add(inputData);
                return;
            }

            //capturando as dimensões em X, Y e Z
            this.dims.X = double.Parse(txtBxDimensaoX.Text);
            this.dims.Y = double.Parse(txtBxDimensaoY.Text);
            this.dims.Z = double.Parse(txtBxDimensaoZ.Text);

            //diretorio file name
            string fullDirectory = this.projeto1.SAVE("veiculos", this.nameVeiculo);

            //instanciando o objeto VeiculoImage
            this.veiculoImageCurrente = new VeiculoImage(this.fileNameImageCurrente, fullDirectory, this.nameVeiculo, this.dims, this.orientacaoVeiculoCurrent, this.descricaoVeiculo, this.propriedadesRPG.caracteristicas);

            this.Controls.Remove(inputData);

            MessageBox.Show("veiculo:  " + this.descricaoVeiculo + " salvo no diretorio: " + this.pathNameExportImages);
        }

        /// <summary>
        /// A null NAME or DESCRIPTION cancels the save and leaves the input control on screen. The
        /// name used here is local, so the fields nameVeiculo and descricaoVeiculo are not set. A
        /// later Save click will therefore prompt again. A dimension that is not a number cancels
        /// it the same way.
        /// </summary>
        private void CallBackFunctionRetornoInput()
        {
            if (inputData.NAME == null || inputData.DESCRIPTION == null
                || !double.TryParse(txtBxDimensaoX.Text, out _) || !double.TryParse(txtBxDimensaoY.Text, out _) || !double.TryParse(txtBxDimensaoZ.Text, out _))
            {
                MessageBox.Show("operacao cancelada, preencha todos campos");
                return;
            }

            string nameVeiculo = inputData.NAME, description = inputData.DESCRIPTION;

            //capturando as dimensões em X, Y e Z
            this.dims.X = double.Parse(txtBxDimensaoX.Text);
            this.dims.Y = double.Parse(txtBxDimensaoY.Text);
            this.dims.Z = double.Parse(txtBxDimensaoZ.Text);

            //diretorio file name
            string fullDirectory = this.projeto1.SAVE("veiculos", nameVeiculo);

            //instanciando o objeto VeiculoImage
            this.veiculoImageCurrente = new VeiculoImage(this.fileNameImageCurrente, fullDirectory, nameVeiculo, this.dims, this.orientacaoVeiculoCurrent, description, this.propriedadesRPG.caracteristicas);

            this.Controls.Remove(inputData);

            MessageBox.Show("veiculo:  " + description + " salvo no diretorio: " + this.pathNameExportImages);
        }

        /// <summary>
        /// Changes the orientation and then asks for a name and description. The prompt's callback
        /// builds the VeiculoImage with the orientation chosen here.
        /// </summary>
        private void lstBxOrientacao_SelectedIndexChanged(object sender, EventArgs e)
        {
            //antes de redefinir a orientacao, deve ter uma imagem:
            if (this.fileNameImageCurrente == null || this.fileNameImageCurrente == "")
            {
                MessageBox.Show("por favor, carregue uma imagem para prosseguir");
                return;
            }

            // SelectedIndex is -1 when the selection is cleared, and that case is refused below.
            int index = this.lstBxOrientacao.SelectedIndex;

            //indice -1 indica que nenhum item foi selecionado
            if (index == -1)
            {
                MessageBox.Show("indice da lista incorreto.");
                return;
            }

            // For example, clicking "right down" gives index 1, which sets RightDown. Any other
            // index shows an error and opens no prompt.
            switch (index)
            {
                case 0:

                    this.orientacaoVeiculoCurrent = VeiculoImage.orientation.leftDown;

                    break;

                case 1:
                    this.orientacaoVeiculoCurrent = VeiculoImage.orientation.RightDown;
                    break;

                default:
                    MessageBox.Show("ocorreu um erro na definição da orientacao da imagem isometrica.");
                    return;
            }

            //dados de nome e descricao
            inputData = new crtInput(CallBackFunctionRetornoInputData2);
            // The prompt stays on screen until its callback removes it after a valid entry.
            this.Controls.Add(inputData);

            this.Refresh();
        }

        private void CallBackFunctionRetornoInputData2()
        {
            // A null NAME or DESCRIPTION leaves the prompt on screen and all state unchanged.
            if (inputData.NAME == null || inputData.DESCRIPTION == null)
            {
                MessageBox.Show("por favor, entre com o nome e descricao do veiculo");
                return;
            }

            // Storing these fields lets a later Save click go straight to saving instead of
            // prompting again.
            this.nameVeiculo = inputData.NAME;
            this.descricaoVeiculo = inputData.DESCRIPTION;

            //diretorio file name
            string fullDirectory = this.projeto1.SAVE("veiculos", this.nameVeiculo);

            //instanciando o objeto VeiculoImage
            this.veiculoImageCurrente = new VeiculoImage(this.fileNameImageCurrente, fullDirectory, this.nameVeiculo, this.dims, this.orientacaoVeiculoCurrent, this.descricaoVeiculo, this.propriedadesRPG.caracteristicas);

            // inputData.NAME is read here before the prompt is removed from the form.
            MessageBox.Show("veiculo: " + inputData.NAME + " instanciado com sucesso");

            // The Refresh after removal makes Paint show the new bmpDirecoes with their direction
            // labels.
            this.Controls.Remove(inputData);
            this.Refresh();

        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout and connects the click and selection handlers. The three
        /// dimension boxes sit inside grdControlsDimensoes, so their positions are relative to that
        /// group box.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLoad = new Button();
            this.lstBxOrientacao = new ListBox();
            this.lblOrientacaoVeiculo = new Label();
            this.btnSaveVeiculo = new Button();
            this.txtBxDimensaoX = new TextBox();
            this.lblDimensaoX = new Label();
            this.lblDimsY = new Label();
            this.txtBxDimensaoY = new TextBox();
            this.lblDimsZ = new Label();
            this.txtBxDimensaoZ = new TextBox();
            this.grdControlsDimensoes = new GroupBox();
            this.grdControlsDimensoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLoad
            // 
            this.btnLoad.BackColor = Color.CadetBlue;
            this.btnLoad.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnLoad.ForeColor = Color.White;
            this.btnLoad.Location = new Point(1074, 30);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new Size(197, 44);
            this.btnLoad.TabIndex = 0;
            this.btnLoad.Text = "LOAD IMAGE";
            this.btnLoad.UseVisualStyleBackColor = false;
            this.btnLoad.Click += new EventHandler(this.btnLoad_Click);
            // 
            // lstBxOrientacao
            // 
            this.lstBxOrientacao.BackColor = Color.DarkGreen;
            this.lstBxOrientacao.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lstBxOrientacao.ForeColor = Color.White;
            this.lstBxOrientacao.FormattingEnabled = true;
            this.lstBxOrientacao.ItemHeight = 22;
            this.lstBxOrientacao.Location = new Point(853, 43);
            this.lstBxOrientacao.Name = "lstBxOrientacao";
            this.lstBxOrientacao.Size = new Size(180, 50);
            this.lstBxOrientacao.TabIndex = 1;
            this.lstBxOrientacao.SelectedIndexChanged += new EventHandler(this.lstBxOrientacao_SelectedIndexChanged);
            // 
            // lblOrientacaoVeiculo
            // 
            this.lblOrientacaoVeiculo.AutoSize = true;
            this.lblOrientacaoVeiculo.BackColor = Color.DarkGreen;
            this.lblOrientacaoVeiculo.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblOrientacaoVeiculo.ForeColor = Color.White;
            this.lblOrientacaoVeiculo.Location = new Point(628, 43);
            this.lblOrientacaoVeiculo.Name = "lblOrientacaoVeiculo";
            this.lblOrientacaoVeiculo.Size = new Size(194, 25);
            this.lblOrientacaoVeiculo.TabIndex = 2;
            this.lblOrientacaoVeiculo.Text = "orientacao veiculo:";
            // 
            // btnSaveVeiculo
            // 
            this.btnSaveVeiculo.BackColor = Color.CadetBlue;
            this.btnSaveVeiculo.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveVeiculo.ForeColor = Color.White;
            this.btnSaveVeiculo.Location = new Point(1074, 90);
            this.btnSaveVeiculo.Name = "btnSaveVeiculo";
            this.btnSaveVeiculo.Size = new Size(197, 39);
            this.btnSaveVeiculo.TabIndex = 5;
            this.btnSaveVeiculo.Text = "SAVE";
            this.btnSaveVeiculo.UseVisualStyleBackColor = false;
            this.btnSaveVeiculo.Click += new EventHandler(this.btnSaveVeiculo_Click);
            // 
            // txtBxDimensaoX
            // 
            this.txtBxDimensaoX.BackColor = Color.DarkGreen;
            this.txtBxDimensaoX.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtBxDimensaoX.ForeColor = Color.White;
            this.txtBxDimensaoX.Location = new Point(100, 27);
            this.txtBxDimensaoX.Name = "txtBxDimensaoX";
            this.txtBxDimensaoX.Size = new Size(121, 30);
            this.txtBxDimensaoX.TabIndex = 6;
            // 
            // lblDimensaoX
            // 
            this.lblDimensaoX.AutoSize = true;
            this.lblDimensaoX.BackColor = Color.DarkGreen;
            this.lblDimensaoX.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblDimensaoX.ForeColor = Color.White;
            this.lblDimensaoX.Location = new Point(2, 29);
            this.lblDimensaoX.Name = "lblDimensaoX";
            this.lblDimensaoX.Size = new Size(76, 22);
            this.lblDimensaoX.TabIndex = 7;
            this.lblDimensaoX.Text = "dims X:";
            // 
            // lblDimsY
            // 
            this.lblDimsY.AutoSize = true;
            this.lblDimsY.BackColor = Color.DarkGreen;
            this.lblDimsY.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblDimsY.ForeColor = Color.White;
            this.lblDimsY.Location = new Point(6, 90);
            this.lblDimsY.Name = "lblDimsY";
            this.lblDimsY.Size = new Size(76, 22);
            this.lblDimsY.TabIndex = 8;
            this.lblDimsY.Text = "dims Y:";
            // 
            // txtBxDimensaoY
            // 
            this.txtBxDimensaoY.BackColor = Color.DarkGreen;
            this.txtBxDimensaoY.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtBxDimensaoY.ForeColor = Color.White;
            this.txtBxDimensaoY.Location = new Point(100, 90);
            this.txtBxDimensaoY.Name = "txtBxDimensaoY";
            this.txtBxDimensaoY.Size = new Size(121, 30);
            this.txtBxDimensaoY.TabIndex = 9;
            // 
            // lblDimsZ
            // 
            this.lblDimsZ.AutoSize = true;
            this.lblDimsZ.BackColor = Color.DarkGreen;
            this.lblDimsZ.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblDimsZ.ForeColor = Color.White;
            this.lblDimsZ.Location = new Point(7, 159);
            this.lblDimsZ.Name = "lblDimsZ";
            this.lblDimsZ.Size = new Size(75, 22);
            this.lblDimsZ.TabIndex = 10;
            this.lblDimsZ.Text = "dims Z:";
            // 
            // txtBxDimensaoZ
            // 
            this.txtBxDimensaoZ.BackColor = Color.DarkGreen;
            this.txtBxDimensaoZ.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtBxDimensaoZ.ForeColor = Color.White;
            this.txtBxDimensaoZ.Location = new Point(100, 154);
            this.txtBxDimensaoZ.Name = "txtBxDimensaoZ";
            this.txtBxDimensaoZ.Size = new Size(121, 30);
            this.txtBxDimensaoZ.TabIndex = 11;
            // 
            // grdControlsDimensoes
            // 
            this.grdControlsDimensoes.BackColor = Color.DarkGreen;
            this.grdControlsDimensoes.Controls.Add(this.txtBxDimensaoY);
            this.grdControlsDimensoes.Controls.Add(this.txtBxDimensaoZ);
            this.grdControlsDimensoes.Controls.Add(this.txtBxDimensaoX);
            this.grdControlsDimensoes.Controls.Add(this.lblDimsZ);
            this.grdControlsDimensoes.Controls.Add(this.lblDimensaoX);
            this.grdControlsDimensoes.Controls.Add(this.lblDimsY);
            this.grdControlsDimensoes.ForeColor = Color.White;
            this.grdControlsDimensoes.Location = new Point(1074, 169);
            this.grdControlsDimensoes.Name = "grdControlsDimensoes";
            this.grdControlsDimensoes.Size = new Size(245, 204);
            this.grdControlsDimensoes.TabIndex = 12;
            this.grdControlsDimensoes.TabStop = false;
            this.grdControlsDimensoes.Text = "dimensoes";
            // 
            // TelaVeiculos
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1414, 653);
            this.Controls.Add(this.grdControlsDimensoes);
            this.Controls.Add(this.btnSaveVeiculo);
            this.Controls.Add(this.lblOrientacaoVeiculo);
            this.Controls.Add(this.lstBxOrientacao);
            this.Controls.Add(this.btnLoad);
            this.Name = "TelaVeiculos";
            this.Text = "TelaVeiculos";
            this.grdControlsDimensoes.ResumeLayout(false);
            this.grdControlsDimensoes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
