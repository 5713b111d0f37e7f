namespace ProjetoAmazonia.Views.Controls
{
    partial class MenuGameOver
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
            this.lblGameOverText = new System.Windows.Forms.Label();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.lblTextScore = new System.Windows.Forms.Label();
            this.lblTotalScore = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblGameOverText
            // 
            this.lblGameOverText.AutoSize = true;
            this.lblGameOverText.Font = new System.Drawing.Font("Microsoft Sans Serif", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGameOverText.ForeColor = System.Drawing.Color.LightGreen;
            this.lblGameOverText.Location = new System.Drawing.Point(215, 39);
            this.lblGameOverText.Name = "lblGameOverText";
            this.lblGameOverText.Size = new System.Drawing.Size(291, 51);
            this.lblGameOverText.TabIndex = 0;
            this.lblGameOverText.Text = "GAME OVER";
            // 
            // pnlContainer
            // 
            this.pnlContainer.AutoScroll = true;
            this.pnlContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlContainer.Location = new System.Drawing.Point(77, 191);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(639, 376);
            this.pnlContainer.TabIndex = 2;
            // 
            // lblTextScore
            // 
            this.lblTextScore.AutoSize = true;
            this.lblTextScore.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextScore.ForeColor = System.Drawing.Color.LightGreen;
            this.lblTextScore.Location = new System.Drawing.Point(71, 131);
            this.lblTextScore.Name = "lblTextScore";
            this.lblTextScore.Size = new System.Drawing.Size(102, 32);
            this.lblTextScore.TabIndex = 3;
            this.lblTextScore.Text = "Score:";
            // 
            // lblTotalScore
            // 
            this.lblTotalScore.AutoSize = true;
            this.lblTotalScore.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalScore.ForeColor = System.Drawing.Color.LightGreen;
            this.lblTotalScore.Location = new System.Drawing.Point(377, 617);
            this.lblTotalScore.Name = "lblTotalScore";
            this.lblTotalScore.Size = new System.Drawing.Size(119, 32);
            this.lblTotalScore.TabIndex = 4;
            this.lblTotalScore.Text = "TOTAL:";
            // 
            // MenuGameOver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.CadetBlue;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.lblTotalScore);
            this.Controls.Add(this.lblTextScore);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.lblGameOverText);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "MenuGameOver";
            this.Size = new System.Drawing.Size(857, 716);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblGameOverText;
        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.Label lblTextScore;
        private System.Windows.Forms.Label lblTotalScore;
    }
}
