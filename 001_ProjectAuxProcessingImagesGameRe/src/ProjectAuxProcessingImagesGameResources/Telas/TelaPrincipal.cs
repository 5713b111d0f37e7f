/*
 * Main window of an image-preparation tool: it keeps a list of project names in
 * projetosTelaPrincipal.txt, lets the user pick or add a project, previews one loaded PNG, and
 * opens the editing screens as modal dialogs. The constructor fills the project combo box from
 * that file, creating the file on first run, and registers a callback with the project-items
 * panel. Choosing a project sets projectCurr, writes the project name into ctrlItemProjeto.txt and
 * makes the panel reload. The three screen buttons refuse to open until projectCurr is set. The
 * panel's callback opens the editor that matches the selected item's tema.
 */
using MathNet.Numerics;
using ProjectAuxProcessingImagesGameResources.main.configs;
using ProjectAuxProcessingImagesGameResources.main;
using ProjectAuxProcessingImagesGameResources.Telas;
using ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom;
using ProjectAuxProcessingImagesGameResources.util;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectAuxProcessingImagesGameResources.Telas
{
    public class TelaPrincipal : Form
    {
        private Button btnLoadImage;
        /// <summary>
        /// Starts empty and is set only after a successful load; btnTelaRecorte_Click treats both
        /// null and empty as "no image loaded".
        /// </summary>
        private string fileNameImageCurr = "";
        /// <summary>
        /// Stays null until a PNG loads; while it is null, TelaPrincipal_Paint draws nothing.
        /// </summary>
        private Bitmap imageCurr = null;
        private Button btnTelaRecorte;
        private Button btnToTelaOrtonormal;
        private Button btnTelaVeiculos;
        /// <summary>
        /// Null until a project is chosen in the combo box or added through btnAddProject_Click;
        /// the three screen buttons test this field before opening anything.
        /// </summary>
        private string projectCurr = null;
        private System.ComponentModel.IContainer components = null;

        public TelaPrincipal()
        {
            this.InitializeComponent();
            // Double buffering keeps the repaint triggered by Refresh from flickering while the
            // image is drawn.
            this.DoubleBuffered = true;
            this.Paint += TelaPrincipal_Paint;

            //plataforma para adicionar projetos
            if (File.Exists(this.fileConfig))
            {
                //lendo projetos do arquivo
                FileStream fs = new FileStream(this.fileConfig, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);
                while (!sr.EndOfStream)
                {
                    // Each line of the file becomes one combo item, in file order; duplicate or
                    // blank lines are added as they are.
                    this.cmbBxProjetos.Items.Add(sr.ReadLine());
                }
                sr.Close();
                fs.Close();
                sr.Dispose();
                fs.Dispose();
            }
            else
            {
                // Only when the file is missing: it is created with the single entry "projeto1",
                // and the combo box gets the same entry so the list matches the file.
                FileStream fs = new FileStream(this.fileConfig, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine("projeto1");
                sw.Close();
                fs.Close();
                sw.Dispose();
                fs.Dispose();
                this.cmbBxProjetos.Items.Add("projeto1");
            }

            // Hands the panel CallBackFunctionRetornoControlItemsProjeto, which reads the panel's
            // itemSelected to decide which screen to open.
            this.ctrItemsProjeto1.Activate(this.CallBackFunctionRetornoControlItemsProjeto);
        }

        private void TelaPrincipal_Paint(object sender, PaintEventArgs e)
        {
            // The background is cleared only when there is an image; the image is drawn at the
            // fixed offset (300, 200) in client coordinates.
            if (this.imageCurr != null)
            {
                e.Graphics.Clear(Color.DarkGreen);
                e.Graphics.DrawImage(this.imageCurr, 300f, 200f);
            }
        }

        private void btnLoadImage_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog opd = new OpenFileDialog();
                opd.Filter = "PNG files|*.png";
                if (opd.ShowDialog() == DialogResult.OK)
                {
                    // A Bitmap built from a path keeps that file open while the Bitmap lives. The
                    // path is kept only once the file has loaded as an image.
                    this.imageCurr = new Bitmap(opd.FileName);
                    this.fileNameImageCurr = opd.FileName;
                    // Forces a repaint so TelaPrincipal_Paint draws the newly loaded image.
                    this.Refresh();
                }
            }
            catch (Exception ex)
            {
                // If the dialog or the Bitmap constructor throws, neither imageCurr nor
                // fileNameImageCurr changes, because both assignments come after the Bitmap is
                // built.
                MessageBox.Show("ocorreu um erro ao tentar carregar uma imagem.\nmensagem de erro:  " + ex.Message);
            }
        }

        private void btnTelaRecorte_Click(object sender, EventArgs e)
        {
            if (this.projectCurr == null)
            {
                MessageBox.Show("por favor, entre com o nome do projeto para processguir.");
            }
            else
            {
                if (this.fileNameImageCurr != null && this.fileNameImageCurr != "")
                {
                    MessageBox.Show("A tela recorte proporciona a edição de imagens isometricas de plantas,\nque requer mudanças quanto a base das imagens de plantas");
                    // The screen receives the image path rather than the Bitmap, the relative
                    // directory in pathNameDirectorySaveObjetos, a three-component vector of 35.0
                    // each, and the current project name.
                    Telas.TelaRecorte2 telaRecorte = new Telas.TelaRecorte2(this.fileNameImageCurr, this.pathNameDirectorySaveObjetos, new MyVetor(new[] { 35.0, 35.0, 35.0 }), this.projectCurr);
                    telaRecorte.ShowDialog();
                    // ShowDialog blocks until the screen closes; a form shown modally is not
                    // disposed on close, so it is disposed here.
                    telaRecorte.Dispose();
                }
                else
                {
                    MessageBox.Show("por favor, carregue uma imagem\n para poder acessar esta tela");
                }
            }
        }

        private void btnToTelaOrtonormal_Click(object sender, EventArgs e)
        {
            if (this.projectCurr == null)
            {
                MessageBox.Show("por favor, entre com o nome do projeto para processguir.");
            }
            else
            {
                MessageBox.Show("a tela ortormal proporciona a experimentação de bases ortornomais\nessencial para o nivelamento e padronização de todas imagens de objetos 3d\nincluindo plantas, edificios e veiculos");
                Telas.TelaMudancaBase telaMudancaBases = new TelaMudancaBase(this.projectCurr);
                telaMudancaBases.ShowDialog();
                telaMudancaBases.Dispose();
            }
        }

        private void btnTelaVeiculos_Click(object sender, EventArgs e)
        {
            if (this.projectCurr == null)
            {
                MessageBox.Show("por favor, entre com o nome do projeto para processguir.");
            }
            else
            {
                MessageBox.Show("A tela veiculos permite salvar uma imagem isometrica\n para as 4 direções e dados de um veiculo\ninclusive setar manualmente a orientação direcional\ndo veiculo, essencial para o funcionamento correto das imagens");
                Telas.TelaVeiculos telaVeiculos = new TelaVeiculos(this.projectCurr);
                telaVeiculos.ShowDialog();
                telaVeiculos.Dispose();
            }
        }

        private Button btnAddProject;
        private ComboBox cmbBxProjetos;
        private Label lblProjetos;
        private GroupBox grpBxProjetos;
        private GroupBox grpBxScreens;
        private TextBox txtBxNewProject;
        /// <summary>
        /// Relative directory name; it is passed to TelaRecorte2 both from the cut-screen button
        /// and from the items-panel callback.
        /// </summary>
        private string pathNameDirectorySaveObjetos = "imagesObjeto";

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the click and SelectedIndexChanged handlers; the constructor
        /// must call it before it touches cmbBxProjetos or ctrItemsProjeto1.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLoadImage = new System.Windows.Forms.Button();
            this.btnTelaRecorte = new System.Windows.Forms.Button();
            this.btnToTelaOrtonormal = new System.Windows.Forms.Button();
            this.btnTelaVeiculos = new System.Windows.Forms.Button();
            this.cmbBxProjetos = new System.Windows.Forms.ComboBox();
            this.lblProjetos = new System.Windows.Forms.Label();
            this.btnAddProject = new System.Windows.Forms.Button();
            this.grpBxProjetos = new System.Windows.Forms.GroupBox();
            this.txtBxNewProject = new System.Windows.Forms.TextBox();
            this.grpBxScreens = new System.Windows.Forms.GroupBox();
            this.ctrItemsProjeto1 = new ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom.ctrItemsProjeto();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grpBxProjetos.SuspendLayout();
            this.grpBxScreens.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLoadImage
            // 
            this.btnLoadImage.BackColor = System.Drawing.Color.CadetBlue;
            this.btnLoadImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoadImage.ForeColor = System.Drawing.Color.White;
            this.btnLoadImage.Location = new System.Drawing.Point(813, 30);
            this.btnLoadImage.Name = "btnLoadImage";
            this.btnLoadImage.Size = new System.Drawing.Size(162, 57);
            this.btnLoadImage.TabIndex = 0;
            this.btnLoadImage.Text = "LOAD IMAGE";
            this.btnLoadImage.UseVisualStyleBackColor = false;
            this.btnLoadImage.Click += new System.EventHandler(this.btnLoadImage_Click);
            // 
            // btnTelaRecorte
            // 
            this.btnTelaRecorte.BackColor = System.Drawing.Color.CadetBlue;
            this.btnTelaRecorte.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTelaRecorte.ForeColor = System.Drawing.Color.White;
            this.btnTelaRecorte.Location = new System.Drawing.Point(54, 58);
            this.btnTelaRecorte.Name = "btnTelaRecorte";
            this.btnTelaRecorte.Size = new System.Drawing.Size(279, 50);
            this.btnTelaRecorte.TabIndex = 1;
            this.btnTelaRecorte.Text = "TO CUT SCREEN";
            this.btnTelaRecorte.UseVisualStyleBackColor = false;
            this.btnTelaRecorte.Click += new System.EventHandler(this.btnTelaRecorte_Click);
            // 
            // btnToTelaOrtonormal
            // 
            this.btnToTelaOrtonormal.BackColor = System.Drawing.Color.CadetBlue;
            this.btnToTelaOrtonormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnToTelaOrtonormal.ForeColor = System.Drawing.Color.White;
            this.btnToTelaOrtonormal.Location = new System.Drawing.Point(54, 134);
            this.btnToTelaOrtonormal.Name = "btnToTelaOrtonormal";
            this.btnToTelaOrtonormal.Size = new System.Drawing.Size(279, 54);
            this.btnToTelaOrtonormal.TabIndex = 2;
            this.btnToTelaOrtonormal.Text = "TO ORTONORMAL SCREEN";
            this.btnToTelaOrtonormal.UseVisualStyleBackColor = false;
            this.btnToTelaOrtonormal.Click += new System.EventHandler(this.btnToTelaOrtonormal_Click);
            // 
            // btnTelaVeiculos
            // 
            this.btnTelaVeiculos.BackColor = System.Drawing.Color.CadetBlue;
            this.btnTelaVeiculos.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTelaVeiculos.ForeColor = System.Drawing.Color.White;
            this.btnTelaVeiculos.Location = new System.Drawing.Point(54, 218);
            this.btnTelaVeiculos.Name = "btnTelaVeiculos";
            this.btnTelaVeiculos.Size = new System.Drawing.Size(279, 50);
            this.btnTelaVeiculos.TabIndex = 3;
            this.btnTelaVeiculos.Text = "TO VEICULOS SCREEN";
            this.btnTelaVeiculos.UseVisualStyleBackColor = false;
            this.btnTelaVeiculos.Click += new System.EventHandler(this.btnTelaVeiculos_Click);
            // 
            // cmbBxProjetos
            // 
            this.cmbBxProjetos.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBxProjetos.FormattingEnabled = true;
            this.cmbBxProjetos.Location = new System.Drawing.Point(131, 47);
            this.cmbBxProjetos.Name = "cmbBxProjetos";
            this.cmbBxProjetos.Size = new System.Drawing.Size(171, 33);
            this.cmbBxProjetos.TabIndex = 4;
            this.cmbBxProjetos.SelectedIndexChanged += new System.EventHandler(this.cmbBxProjetos_SelectedIndexChanged);
            // 
            // lblProjetos
            // 
            this.lblProjetos.AutoSize = true;
            this.lblProjetos.BackColor = System.Drawing.Color.CadetBlue;
            this.lblProjetos.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProjetos.ForeColor = System.Drawing.Color.White;
            this.lblProjetos.Location = new System.Drawing.Point(17, 47);
            this.lblProjetos.Name = "lblProjetos";
            this.lblProjetos.Size = new System.Drawing.Size(96, 25);
            this.lblProjetos.TabIndex = 5;
            this.lblProjetos.Text = "projetos:";
            // 
            // btnAddProject
            // 
            this.btnAddProject.BackColor = System.Drawing.Color.CadetBlue;
            this.btnAddProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddProject.ForeColor = System.Drawing.Color.White;
            this.btnAddProject.Location = new System.Drawing.Point(6, 114);
            this.btnAddProject.Name = "btnAddProject";
            this.btnAddProject.Size = new System.Drawing.Size(169, 33);
            this.btnAddProject.TabIndex = 6;
            this.btnAddProject.Text = "ADD project:";
            this.btnAddProject.UseVisualStyleBackColor = false;
            this.btnAddProject.Click += new System.EventHandler(this.btnAddProject_Click);
            // 
            // grpBxProjetos
            // 
            this.grpBxProjetos.Controls.Add(this.txtBxNewProject);
            this.grpBxProjetos.Controls.Add(this.cmbBxProjetos);
            this.grpBxProjetos.Controls.Add(this.btnAddProject);
            this.grpBxProjetos.Controls.Add(this.lblProjetos);
            this.grpBxProjetos.Location = new System.Drawing.Point(25, 30);
            this.grpBxProjetos.Name = "grpBxProjetos";
            this.grpBxProjetos.Size = new System.Drawing.Size(367, 229);
            this.grpBxProjetos.TabIndex = 7;
            this.grpBxProjetos.TabStop = false;
            this.grpBxProjetos.Text = "projects";
            // 
            // txtBxNewProject
            // 
            this.txtBxNewProject.Location = new System.Drawing.Point(187, 114);
            this.txtBxNewProject.Name = "txtBxNewProject";
            this.txtBxNewProject.Size = new System.Drawing.Size(180, 22);
            this.txtBxNewProject.TabIndex = 7;
            // 
            // grpBxScreens
            // 
            this.grpBxScreens.Controls.Add(this.btnToTelaOrtonormal);
            this.grpBxScreens.Controls.Add(this.btnTelaRecorte);
            this.grpBxScreens.Controls.Add(this.btnTelaVeiculos);
            this.grpBxScreens.Location = new System.Drawing.Point(25, 277);
            this.grpBxScreens.Name = "grpBxScreens";
            this.grpBxScreens.Size = new System.Drawing.Size(367, 322);
            this.grpBxScreens.TabIndex = 8;
            this.grpBxScreens.TabStop = false;
            this.grpBxScreens.Text = "Screens";
            // 
            // ctrItemsProjeto1
            // 
            this.ctrItemsProjeto1.BackColor = System.Drawing.Color.CadetBlue;
            this.ctrItemsProjeto1.Location = new System.Drawing.Point(16, 41);
            this.ctrItemsProjeto1.Name = "ctrItemsProjeto1";
            this.ctrItemsProjeto1.Size = new System.Drawing.Size(564, 398);
            this.ctrItemsProjeto1.TabIndex = 9;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctrItemsProjeto1);
            this.groupBox1.Location = new System.Drawing.Point(784, 195);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(637, 506);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Items do projeto:";
            // 
            // TelaPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.CadetBlue;
            this.ClientSize = new System.Drawing.Size(1433, 727);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpBxScreens);
            this.Controls.Add(this.grpBxProjetos);
            this.Controls.Add(this.btnLoadImage);
            this.Name = "TelaPrincipal";
            this.Text = "TelaPrincipal";
            this.grpBxProjetos.ResumeLayout(false);
            this.grpBxProjetos.PerformLayout();
            this.grpBxScreens.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void cmbBxProjetos_SelectedIndexChanged(object sender, EventArgs e)
        {
            int indexCurr = this.cmbBxProjetos.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, and that case is ignored.
            if (indexCurr != -1)
            {
                this.projectCurr = this.cmbBxProjetos.Items[indexCurr].ToString();

                // The order matters: the file in the current directory is cleared, given only the
                // project-name key and saved before LoadConfigFile makes the panel re-read it.
                ConfigFile configFile = new ConfigFile("ctrlItemProjeto.txt",Directory.GetCurrentDirectory());
                configFile.CLEAR();
                configFile.ADD(ctrItemsProjeto.keyNameProject, this.projectCurr);
                configFile.SAVE();
                this.ctrItemsProjeto1.LoadConfigFile();

                MessageBox.Show("mudanca de projeto feito");
                this.Refresh();
            }
        }

        private void btnAddProject_Click(object sender, EventArgs e)
        {
            // Only null or empty text is rejected; a name made only of spaces is accepted.
            if (this.txtBxNewProject.Text == null || this.txtBxNewProject.Text == "")
            {
                MessageBox.Show("por favor, entre com um nome de projeto para adicionar aos projetos");
            }
            else
            {
                // projectCurr takes the typed name before the duplicate check, so it holds that
                // name even when the add is cancelled.
                this.projectCurr = this.txtBxNewProject.Text;
                //lendo projetos do arquivo
                List<string> lst = new List<string>();
                // FileMode.Open expects the file that the constructor read or created to still
                // exist.
                FileStream fs = new FileStream(this.fileConfig, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);
                while (!sr.EndOfStream)
                {
                    lst.Add(sr.ReadLine());
                    // Exact, case-sensitive match: with the file holding "projeto1" and "casa",
                    // entering "casa" cancels before anything is written, while "Casa" is
                    // appended.
                    if (lst[lst.Count - 1] == this.projectCurr)
                    {
                        MessageBox.Show("projeto ja esta na lista, operacao cancelada.");
                        sr.Close();
                        fs.Close();
                        sr.Dispose();
                        fs.Dispose();
                        return;
                    }
                }
                sr.Close();
                fs.Close();
                sr.Dispose();
                fs.Dispose();

                // FileMode.Create truncates the file, so every earlier line is written back and
                // the new name goes last.
                fs = new FileStream(this.fileConfig, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                foreach (string p in lst)
                {
                    sw.WriteLine(p);
                }
                sw.WriteLine(this.projectCurr);
                sw.Close();
                sw.Dispose();
                fs.Close();
                fs.Dispose();

                // The new project is selected in the combo box, which rewrites ctrlItemProjeto.txt
                // and moves the items panel to it.
                this.cmbBxProjetos.SelectedIndex = this.cmbBxProjetos.Items.Add(this.projectCurr);
                MessageBox.Show("projeto: " + this.projectCurr + " salvo, selecione-o\nna lista de projetos.");
                this.Refresh();
            }
        }
        private GroupBox groupBox1;
        private ctrItemsProjeto ctrItemsProjeto1;
        /// <summary>
        /// Relative path, resolved against the current working directory when it is opened; it
        /// holds one project name per line.
        /// </summary>
        private string fileConfig = "projetosTelaPrincipal.txt";
        /// <summary>
        /// Does nothing when the panel has no selected item; otherwise it asks Yes/No and, on Yes,
        /// opens a screen chosen by tema: "plantas" opens TelaRecorte2, "veiculos" opens
        /// TelaVeiculos, and "buildings" or any other value opens TelaMudancaBase with the same
        /// setup, differing only in the prompt text.
        /// </summary>
        public void CallBackFunctionRetornoControlItemsProjeto()
        {
            if (this.ctrItemsProjeto1.itemSelected != null)
            {
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                ItemProjeto itemCurrente = this.ctrItemsProjeto1.itemSelected;
                if (itemCurrente.tema == "plantas")
                {
                    if (MessageBox.Show("deseja entrar na Tela de plantas,\nafim de editar este item?", "mudanca de tela", buttons) == DialogResult.Yes)
                    {
                        // Reads fileNames[0], so the item needs at least one file name; RPG
                        // properties are filled after construction and before ShowDialog so the
                        // screen opens already populated.
                        TelaRecorte2 telaRecorte2 = new TelaRecorte2(itemCurrente.fileNames[0], this.pathNameDirectorySaveObjetos, itemCurrente.dims, itemCurrente.nomeProjeto);
                        telaRecorte2.ctrlProperties.Popula(itemCurrente.caracteristicasRPG);
                        telaRecorte2.ShowDialog();
                        telaRecorte2.Dispose();
                    }
                }
                else if (itemCurrente.tema == "veiculos")
                {
                    if (MessageBox.Show("deseja entrar na Tela de Veiculos,\nafim de editar este item?", "mudança de tela", buttons) == DialogResult.Yes)
                    {
                        TelaVeiculos telaVeiculos = new TelaVeiculos(itemCurrente.nomeProjeto);
                        // All fields are set between the constructor and ShowDialog; the first
                        // object's imageOut and the first file name become the screen's current
                        // image and path.
                        telaVeiculos.objetoCurrente = itemCurrente.objeto[0];
                        telaVeiculos.imageCurrente = itemCurrente.objeto[0].imageOut;
                        telaVeiculos.fileNameImageCurrente = itemCurrente.fileNames[0];
                        telaVeiculos.dims = itemCurrente.dims;
                        telaVeiculos.propriedadesRPG.Popula(itemCurrente.caracteristicasRPG);
                        telaVeiculos.ShowDialog();
                        telaVeiculos.Dispose();
                    }
                }
                else if(itemCurrente.tema == "buildings")
                {
                    if (MessageBox.Show("deseja entrar na Tela de Edição,\nafim de editar este item?", "mudanca de tela", buttons) == DialogResult.Yes)
                    {
                        TelaMudancaBase telaMudancaBase = new TelaMudancaBase(itemCurrente.nomeProjeto);
                        // objetoCurrente receives the item's object itself, while objetoOriginal
                        // and dimensoesObjetoCurrente receive the results of Clone().
                        telaMudancaBase.objetoCurrente = itemCurrente.objeto[0];
                        telaMudancaBase.objetoOriginal = itemCurrente.objeto[0].Clone();
                        telaMudancaBase.dimensoesObjetoCurrente = itemCurrente.dims.Clone();
                        telaMudancaBase.imageCurrente = itemCurrente.objeto[0].imageOut;
                        telaMudancaBase.ctrlProps.Popula(itemCurrente.caracteristicasRPG);
                        telaMudancaBase.ShowDialog();
                        telaMudancaBase.Dispose();
                    }
                }
                else
                {
                    if (MessageBox.Show("entrar na tela de objetos 3d em geral?", "mudanca de tela", buttons) == DialogResult.Yes)
                    {
                        TelaMudancaBase telaMudancaBase = new TelaMudancaBase(itemCurrente.nomeProjeto);
                        // Same setup as the "buildings" branch, used for any tema not matched
                        // above.
                        telaMudancaBase.objetoCurrente = itemCurrente.objeto[0];
                        telaMudancaBase.objetoOriginal = itemCurrente.objeto[0].Clone();
                        telaMudancaBase.dimensoesObjetoCurrente = itemCurrente.dims.Clone();
                        telaMudancaBase.imageCurrente = itemCurrente.objeto[0].imageOut;
                        telaMudancaBase.ctrlProps.Popula(itemCurrente.caracteristicasRPG);
                        telaMudancaBase.ShowDialog();
                        telaMudancaBase.Dispose();
                    }
                }
            }
        }
    }
}
