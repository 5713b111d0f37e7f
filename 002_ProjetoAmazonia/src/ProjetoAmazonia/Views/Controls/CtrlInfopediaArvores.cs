/*
 * Lists the tree templates from ConfigGame.TemplateArvores as a vertical stack of
 * CtrlViewTextoEImagens entries inside a scrolling, bordered panel. For each template,
 * ConstroiUmInfo turns species, description, average size, carbon credits and purchase price into
 * text lines shown next to the template image. The constructor places each entry 3 px below the
 * previous one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    public class CtrlInfopediaArvores : UserControl
    {
        IContainer components;
        Panel pnlContainer;
        List<CtrlViewTextoEImagens> textoEImagens = new List<CtrlViewTextoEImagens>();
        public CtrlInfopediaArvores()
        {
            InitializeComponent();
            this.Size = new Size(550, 700);
            this.DoubleBuffered = true;
            pnlContainer.AutoScroll = true;
            pnlContainer.BorderStyle = BorderStyle.Fixed3D;
            // These settings replace the designer's panel size and position-independent options;
            // once the stacked entries exceed 400 px in height the panel scrolls.
            pnlContainer.Size = new Size(500, 400);
            int xController = 0;
            int yController = 0;
            int maxSizeX = 0;
            var arvores = main.ConfigGame.TemplateArvores;
            if (arvores != null && arvores.Count > 0)
            {
                foreach (var arvore in arvores)
                {
                    CtrlViewTextoEImagens temp = ConstroiUmInfo(arvore);
                    temp.Location = new Point(xController, yController);
                    pnlContainer.Controls.Add(temp);
                    yController = yController + temp.Size.Height + 3;
                    maxSizeX = temp.Size.Width;
                }
            }

            // The panel ends up as wide as the last entry placed; with a null or empty template
            // list the width stays 0.
            pnlContainer.Size = new Size(maxSizeX, pnlContainer.Size.Height);
        }

        private CtrlViewTextoEImagens ConstroiUmInfo(Arvore arvore)
        {
            List<string> textos = new List<string>();
            textos.Add("especie: " + arvore.especie);
            textos.Add("descrição útil: " + arvore.descricao);
            // Only the Y component of dims is shown as the size, with one decimal, while carbon
            // credits get three.
            textos.Add("tamanho medio: " + arvore.dims.Y.ToString("N1"));
            textos.Add("creditos de carbono capturados, em media: " + arvore.creditosCarbono.ToString("N3"));
            textos.Add("recursos para compra: x" + arvore.qtdRecursoPreco.ToString() + " de " + arvore.NomeRecursoPreco);

            CtrlViewTextoEImagens ret = new CtrlViewTextoEImagens(arvore.fileNameImage, textos);
            return ret;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlContainer.Location = new System.Drawing.Point(21, 28);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(272, 718);
            this.pnlContainer.TabIndex = 0;
            // 
            // CtrlInfopediaArvores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContainer);
            this.Name = "CtrlInfopediaArvores";
            this.Size = new System.Drawing.Size(340, 760);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Manual check that shows the control in a modal 800×600 window.
        /// </summary>
        public class Test
        {
            public Test()
            {
                CenarioVisualizacao();
            }

            private void CenarioVisualizacao()
            {
                CtrlInfopediaArvores control = new CtrlInfopediaArvores();
                Form myWnd = new Form() { Size = new Size(800, 600), Location = new Point(0, 0), Controls = { control } };
                myWnd.ShowDialog();
            }
        }
    }
}
