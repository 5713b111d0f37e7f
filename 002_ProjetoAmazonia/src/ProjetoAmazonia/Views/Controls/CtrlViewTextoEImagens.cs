/*
 * Lays out a 60 px square image beside a label of joined lines and sizes the control to fit both.
 * The static colour and font size are read at construction.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    /// <summary>
    /// Uma imagem a esquerda e linhas de texto a direita. A cor e o tamanho do texto sao
    /// estaticos: valem para os controles criados depois de muda-los.
    /// </summary>
    public class CtrlViewTextoEImagens : UserControl
    {
        public static Color corTexto = Color.Black;
        public static int tamanhoFonteTexto = 10;

        public CtrlViewTextoEImagens(string fileNameImage, List<string> textos)
        {
            PictureBox pcBxImagem = new PictureBox() { Location = new Point(0, 0), Size = new Size(60, 60), SizeMode = PictureBoxSizeMode.Zoom };
            // A missing file leaves the picture empty rather than failing.
            if (System.IO.File.Exists(fileNameImage))
                pcBxImagem.Image = new Bitmap(fileNameImage);
            Label lblTextos = new Label()
            {
                Location = new Point(65, 0),
                AutoSize = true,
                ForeColor = corTexto,
                Font = new Font("Arial", tamanhoFonteTexto),
                Text = string.Join("\n", textos)
            };
            Controls.Add(pcBxImagem);
            Controls.Add(lblTextos);
            // Width is 65 plus the text width; height is the text height but never under 60, so
            // one short line still shows the whole image.
            Size = new Size(65 + lblTextos.PreferredWidth, System.Math.Max(60, lblTextos.PreferredHeight));
        }

        public class Testes
        {
            public Testes()
            {
                Form wnd = new Form() { Size = new Size(500, 200) };
                // Draws two lines next to resources/noImage.png when that file exists.
                wnd.Controls.Add(new CtrlViewTextoEImagens("resources/noImage.png", new List<string>() { "linha 1", "linha 2" }));
                wnd.ShowDialog();
            }
        }
    }
}
