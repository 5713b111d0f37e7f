namespace ProjetoAmazonia.Views.Controls
{
    partial class CtrlContaAHistoria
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
            this.SuspendLayout();
            // 
            // CtrlContaAHistoria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtrlContaAHistoria";
            this.Size = new System.Drawing.Size(900, 658);
            this.ResumeLayout(false);
        }
    }
}
