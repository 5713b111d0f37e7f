/*
 * Provides a small confirmation panel with a title, a details box and three buttons labeled Yes,
 * No and later, each of which runs a callback supplied by the caller. Callers configure it through
 * ADDParent, ADDetalhes, ADDTitle and ADDCallBackFunction in any order, and nothing is checked
 * during setup. When a button is clicked, its handler requires non-empty details, its own callback
 * and a parent, throwing otherwise, and then only calls that callback. The control never hides or
 * removes itself, so closing it is left to the callbacks.
 */
using ProjetoAmazonia.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    public class Modal : UserControl
    {
        ProjectAuxProcessingImagesGameResources.images.ViewGDI.CallBackFunction fncAceita;
        ProjectAuxProcessingImagesGameResources.images.ViewGDI.CallBackFunction fncNAOAceita;
        ProjectAuxProcessingImagesGameResources.images.ViewGDI.CallBackFunction fncMaisTarde;
        private Button btnSim;
        private Button btnNao;
        private RichTextBox rctBxDetalhes;
        private Label lblTitle;
        private Button btnMaisTarde;

        public Modal()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Attaches the modal to the given container. Every button click requires a parent to be
        /// set.
        /// </summary>
        public void ADDParent(Control parent)
        {
            this.Parent = parent;
            parent.Controls.Add(this);
        }
        /// <summary>
        /// Replaces the details text with the lines returned by UtilAmazonia.FormataTexto; if that
        /// result is empty, later button clicks throw.
        /// </summary>
        public void ADDetalhes(List<string> linhasDesc)
        {
            rctBxDetalhes.Lines = UtilAmazonia.FormataTexto(linhasDesc, 15).ToArray();
        }
        /// <summary>
        /// Keys are matched exactly and case-sensitively: "sim" for Yes, "nao" for No and "tarde"
        /// for later. Registering a key again replaces the earlier callback, and any other key
        /// throws immediately.
        /// </summary>
        public void ADDCallBackFunction(string type, ProjectAuxProcessingImagesGameResources.images.ViewGDI.CallBackFunction func)
        {
            if (type == "sim")
            {
                this.fncAceita = func;
            }
            else if (type == "nao")
            {
                this.fncNAOAceita = func;
            }
            else if (type == "tarde")
            {
                this.fncMaisTarde = func;
            }
            else
            { throw new Exception("voce tem que setar o type para: [sim], ou [nao], ou [tarde]"); }

        }
        public void ADDTitle(String titulo)
        {
            lblTitle.Text = titulo;
        }
        /// <summary>
        /// No sits at the left (x = 26), Yes in the middle (x = 102) and later at the right (x =
        /// 189) of the 311x195 panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSim = new System.Windows.Forms.Button();
            this.btnNao = new System.Windows.Forms.Button();
            this.rctBxDetalhes = new System.Windows.Forms.RichTextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnMaisTarde = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSim
            // 
            this.btnSim.BackColor = System.Drawing.Color.CadetBlue;
            this.btnSim.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSim.ForeColor = System.Drawing.Color.White;
            this.btnSim.Location = new System.Drawing.Point(102, 161);
            this.btnSim.Name = "btnSim";
            this.btnSim.Size = new System.Drawing.Size(70, 30);
            this.btnSim.TabIndex = 0;
            this.btnSim.Text = "Yes";
            this.btnSim.UseVisualStyleBackColor = false;
            this.btnSim.Click += new System.EventHandler(this.btnSim_Click);
            // 
            // btnNao
            // 
            this.btnNao.BackColor = System.Drawing.Color.CadetBlue;
            this.btnNao.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNao.ForeColor = System.Drawing.Color.White;
            this.btnNao.Location = new System.Drawing.Point(26, 162);
            this.btnNao.Name = "btnNao";
            this.btnNao.Size = new System.Drawing.Size(70, 30);
            this.btnNao.TabIndex = 1;
            this.btnNao.Text = "No";
            this.btnNao.UseVisualStyleBackColor = false;
            this.btnNao.Click += new System.EventHandler(this.btnNao_Click);
            // 
            // rctBxDetalhes
            // 
            this.rctBxDetalhes.BackColor = System.Drawing.Color.CadetBlue;
            this.rctBxDetalhes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rctBxDetalhes.ForeColor = System.Drawing.Color.White;
            this.rctBxDetalhes.Location = new System.Drawing.Point(17, 50);
            this.rctBxDetalhes.Name = "rctBxDetalhes";
            this.rctBxDetalhes.Size = new System.Drawing.Size(271, 96);
            this.rctBxDetalhes.TabIndex = 2;
            this.rctBxDetalhes.Text = "";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(21, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(58, 25);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "titulo";
            // 
            // btnMaisTarde
            // 
            this.btnMaisTarde.BackColor = System.Drawing.Color.CadetBlue;
            this.btnMaisTarde.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMaisTarde.ForeColor = System.Drawing.Color.White;
            this.btnMaisTarde.Location = new System.Drawing.Point(189, 161);
            this.btnMaisTarde.Name = "btnMaisTarde";
            this.btnMaisTarde.Size = new System.Drawing.Size(75, 30);
            this.btnMaisTarde.TabIndex = 4;
            this.btnMaisTarde.Text = "later";
            this.btnMaisTarde.UseVisualStyleBackColor = false;
            this.btnMaisTarde.Click += new System.EventHandler(this.btnMaisTarde_Click);
            // 
            // Modal
            // 
            this.BackColor = System.Drawing.Color.LightGreen;
            this.Controls.Add(this.btnMaisTarde);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.rctBxDetalhes);
            this.Controls.Add(this.btnNao);
            this.Controls.Add(this.btnSim);
            this.Name = "Modal";
            this.Size = new System.Drawing.Size(311, 195);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The checks run in a fixed order, so when nothing has been configured the missing-details
        /// error is the one reported.
        /// </summary>
        private void btnNao_Click(object sender, EventArgs e)
        {
            if (rctBxDetalhes.Lines == null || rctBxDetalhes.Lines.Length == 0)
            {
                throw new Exception("devenvolvedor, voce esqueceu de adiciona os detalhes, no metodo ADDDetalhes");
            }
            if (fncNAOAceita == null)
            {
                throw new Exception("desenvolvedor, voce esqueceu de adicionar uma call backfunction para [nao aceita]");
            }
            if (this.Parent == null)
            {
                throw new Exception("desenvolvedor, voce esqueceu de adicionar um parent, no metodo ADDParent()");
            }
            fncNAOAceita();
        }
        private void btnSim_Click(object sender, EventArgs e)
        {
            if (rctBxDetalhes.Lines == null || rctBxDetalhes.Lines.Length == 0)
            {
                throw new Exception("devenvolvedor, voce esqueceu de adiciona os detalhes, no metodo ADDDetalhes");
            }
            if (fncAceita == null)
            {
                throw new Exception("desenvolvedor, voce esqueceu de adicionar uma call backfunction para [sim aceita]");
            }
            if (this.Parent == null)
            {
                throw new Exception("desenvolvedor, voce esqueceu de adicionar um parent, no metodo AddParent()");
            }
            fncAceita();



        }
        private void btnMaisTarde_Click(object sender, EventArgs e)
        {

            if (rctBxDetalhes.Lines == null || rctBxDetalhes.Lines.Length == 0)
            {
                throw new Exception("devenvolvedor, voce esqueceu de adiciona os detalhes, no metodo ADDDetalhes");
            }
            if (fncMaisTarde == null)
            {
                throw new Exception("desenvolvedor, voce esqueceu de adicionar uma call backfunction para [mais tarde], com tag: tarde");
            }
            if (this.Parent == null)
            {
                throw new Exception("desenvolvedor, voce esqueceu de adicionar um parent, no metodo AddParent()");
            }
            fncMaisTarde();


        }



    }
}
