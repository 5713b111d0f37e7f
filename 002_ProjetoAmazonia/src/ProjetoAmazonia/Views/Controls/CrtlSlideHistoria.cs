/*
 * Shows one story slide. The constructor loads every line of a text into the rich text box and
 * leaves the control hidden. Clicking the "prossiga" label hides the control again and calls the
 * callback it was given, so the owner decides which slide comes next.
 */
using ProjectAuxProcessingImagesGameResources.images;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    public partial class CrtlSlideHistoria : UserControl
    {
        ViewGDI.CallBackFunction fncNextSlide;
        public CrtlSlideHistoria(string fileNameTextHistoria, ViewGDI.CallBackFunction fncProsseguirParaProximoSlide)
        {
            InitializeComponent();
            this.DoubleBuffered = true;

            fncNextSlide = fncProsseguirParaProximoSlide;
            // Starts hidden; the owner chooses which slide to show first.
            Visible = false;

            rctBxTextoDeHistoria.Font = new Font("arial", 17, FontStyle.Regular, GraphicsUnit.Pixel);

            List<string> lstStrings = new List<string>();

            FileStream file = new FileStream(fileNameTextHistoria, FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(file);

            // Reads line by line until the end of the stream; an empty text yields an empty Lines
            // array.
            while (!reader.EndOfStream)
            {
                string str = reader.ReadLine();
                if (str != null)
                {
                    lstStrings.Add(str);
                }
            }
            rctBxTextoDeHistoria.Lines = lstStrings.ToArray();
            file.Close();
            reader.Close();

            
            file.Dispose();
            reader.Dispose();
        }

        private void lblProximoSlide_Click(object sender, EventArgs e)
        {
            // Hiding comes before the callback, because the callback may show the next slide or
            // remove the owner.
            Visible = false;
            fncNextSlide();
        }

        private void lblProximoSlide_MouseEnter(object sender, EventArgs e)
        {
            lblProximoSlide.ForeColor = Color.White;
        }

        private void lblProximoSlide_MouseLeave(object sender, EventArgs e)
        {
            lblProximoSlide.ForeColor = Color.LightGreen;
        }
    }
}
