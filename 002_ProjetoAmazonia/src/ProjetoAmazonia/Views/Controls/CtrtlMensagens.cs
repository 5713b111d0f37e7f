/*
 * A black message board that attaches itself to the given view on construction and keeps every
 * line in Mensagens. SendMessage and ClearMessages change the list and then call the overridden
 * Refresh. Refresh rewrites the label from the whole list before repainting.
 */
using ProjectAuxProcessingImagesGameResources.images;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    /// <summary>
    /// Quadro de mensagens da view: cada SendMessage acrescenta uma linha, ClearMessages limpa.
    /// </summary>
    public class CtrtlMensagens : UserControl
    {
        /// <summary>
        /// A public list: adding to it directly shows nothing until Refresh runs.
        /// </summary>
        public List<string> Mensagens = new List<string>();
        private Label lblMensagens;

        public CtrtlMensagens(ViewGDI view)
        {
            Size = new Size(400, 90);
            BackColor = Color.Black;
            lblMensagens = new Label() { Dock = DockStyle.Fill, ForeColor = Color.Yellow, Font = new Font("Arial", 10) };
            Controls.Add(lblMensagens);
            view.Controls.Add(this);
            // Brought to the front right after being added, so it covers the view's other
            // controls.
            BringToFront();
        }

        public void SendMessage(string mensagem)
        {
            Mensagens.Add(mensagem);
            Refresh();
        }

        public void ClearMessages()
        {
            Mensagens.Clear();
            Refresh();
        }

        public override void Refresh()
        {
            lblMensagens.Text = string.Join("\n", Mensagens);
            base.Refresh();
        }

        public class Testes
        {
            public Testes()
            {
                ViewGDI view = new ViewGDI();
                // Uses the board that the view itself holds.
                view.mensagens.SendMessage("primeira mensagem");
                view.mensagens.SendMessage("segunda mensagem");
                view.ShowDialog();
            }
        }
    }
}
