namespace ProjetoAmazonia.Views.Controls
{
    partial class CrtlSlideHistoria
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rctBxTextoDeHistoria = new System.Windows.Forms.RichTextBox();
            this.lblProximoSlide = new System.Windows.Forms.Label();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rctBxTextoDeHistoria
            // 
            this.rctBxTextoDeHistoria.BackColor = System.Drawing.Color.CadetBlue;
            this.rctBxTextoDeHistoria.ForeColor = System.Drawing.Color.LightGreen;
            this.rctBxTextoDeHistoria.Location = new System.Drawing.Point(46, 63);
            this.rctBxTextoDeHistoria.Name = "rctBxTextoDeHistoria";
            this.rctBxTextoDeHistoria.Size = new System.Drawing.Size(658, 456);
            this.rctBxTextoDeHistoria.TabIndex = 0;
            this.rctBxTextoDeHistoria.Text = "";
            // 
            // lblProximoSlide
            // 
            this.lblProximoSlide.AutoSize = true;
            this.lblProximoSlide.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProximoSlide.ForeColor = System.Drawing.Color.LightGreen;
            this.lblProximoSlide.Location = new System.Drawing.Point(654, 569);
            this.lblProximoSlide.Name = "lblProximoSlide";
            this.lblProximoSlide.Size = new System.Drawing.Size(121, 29);
            this.lblProximoSlide.TabIndex = 1;
            this.lblProximoSlide.Text = "prossiga:";
            this.lblProximoSlide.Click += new System.EventHandler(this.lblProximoSlide_Click);
            this.lblProximoSlide.MouseEnter += new System.EventHandler(this.lblProximoSlide_MouseEnter);
            this.lblProximoSlide.MouseLeave += new System.EventHandler(this.lblProximoSlide_MouseLeave);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = System.Drawing.Color.LightGreen;
            this.lblTitulo.Location = new System.Drawing.Point(41, 17);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(103, 29);
            this.lblTitulo.TabIndex = 2;
            this.lblTitulo.Text = "Historia";
            // 
            // CrtlSlideHistoria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.CadetBlue;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.lblProximoSlide);
            this.Controls.Add(this.rctBxTextoDeHistoria);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "CrtlSlideHistoria";
            this.Size = new System.Drawing.Size(804, 633);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RichTextBox rctBxTextoDeHistoria;
        public System.Windows.Forms.Label lblProximoSlide;
        private System.Windows.Forms.Label lblTitulo;
    }
}
