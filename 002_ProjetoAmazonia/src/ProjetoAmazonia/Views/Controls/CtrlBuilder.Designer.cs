namespace ProjetoAmazonia.Views.Controls
{
    partial class CtrlBuilder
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
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pctBxContainerImages = new System.Windows.Forms.PictureBox();
            this.pnlInfopedia = new System.Windows.Forms.Panel();
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctBxContainerImages)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.AutoScroll = true;
            this.pnlContainer.Controls.Add(this.pctBxContainerImages);
            this.pnlContainer.Location = new System.Drawing.Point(14, 21);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(202, 109);
            this.pnlContainer.TabIndex = 0;
            // 
            // pctBxContainerImages
            // 
            this.pctBxContainerImages.Location = new System.Drawing.Point(3, 14);
            this.pctBxContainerImages.Name = "pctBxContainerImages";
            this.pctBxContainerImages.Size = new System.Drawing.Size(738, 63);
            this.pctBxContainerImages.TabIndex = 1;
            this.pctBxContainerImages.TabStop = false;
            // 
            // pnlInfopedia
            // 
            this.pnlInfopedia.AutoScroll = true;
            this.pnlInfopedia.Location = new System.Drawing.Point(253, 21);
            this.pnlInfopedia.Name = "pnlInfopedia";
            this.pnlInfopedia.Size = new System.Drawing.Size(542, 154);
            this.pnlInfopedia.TabIndex = 1;
            // 
            // CtrlBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlInfopedia);
            this.Controls.Add(this.pnlContainer);
            this.Name = "CtrlBuilder";
            this.Size = new System.Drawing.Size(887, 191);
            this.pnlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctBxContainerImages)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.PictureBox pctBxContainerImages;
        private System.Windows.Forms.Panel pnlInfopedia;
    }
}
