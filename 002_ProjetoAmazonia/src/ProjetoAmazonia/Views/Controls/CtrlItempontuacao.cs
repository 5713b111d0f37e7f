/*
 * Builds a fixed 600 by 40 score row from its arguments and keeps the points in scoreDoItem for
 * the caller.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    /// <summary>
    /// Uma linha da pontuacao final: qtdIcones copias da imagem, o titulo e os pontos.
    /// </summary>
    public class CtrlItempontuacao : UserControl
    {
        public double scoreDoItem;

        public CtrlItempontuacao(string fileNameImage, int qtdIcones, string titulo, double pontuacao)
        {
            scoreDoItem = pontuacao;
            Size = new Size(600, 40);
            // A missing file gives a null image, so the icon boxes are drawn empty.
            Image icone = System.IO.File.Exists(fileNameImage) ? new Bitmap(new Bitmap(fileNameImage), 32, 32) : null;
            // At most 10 icons, 34 px apart: the tenth starts at 306 and ends at 338, left of the
            // title at 350.
            for (int i = 0; i < qtdIcones && i < 10; i++)
                Controls.Add(new PictureBox() { Image = icone, Location = new Point(i * 34, 4), Size = new Size(32, 32) });
            Controls.Add(new Label() { Text = titulo, Location = new Point(350, 10), AutoSize = true });
            Controls.Add(new Label() { Text = pontuacao.ToString("0.##"), Location = new Point(520, 10), AutoSize = true });
        }
    }
}
