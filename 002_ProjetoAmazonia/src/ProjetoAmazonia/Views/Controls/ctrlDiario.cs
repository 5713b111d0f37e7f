/*
 * A scrolling diary panel whose entries are labels keyed by their description text. ADDItem
 * ignores a description that is already present, so the same entry is never listed twice.
 * RemoveItem takes an entry out by the same key. hasItensDiario follows the dictionary: it is true
 * after any add and is recomputed from the count after every remove.
 */
using ProjetoJogoIsometrico1.Views;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    /// <summary>
    /// Diario do jogador: uma linha com imagem por missao ou pesquisa em andamento.
    /// </summary>
    public class ctrlDiario : UserControl
    {
        public bool hasItensDiario = false;
        private Dictionary<string, Control> itens = new Dictionary<string, Control>();
        private FlowLayoutPanel pnlItens;

        public ctrlDiario(View3D view)
        {
            Size = new Size(250, 300);
            BackColor = Color.Beige;
            Controls.Add(new Label() { Text = "Diário", Dock = DockStyle.Top, Font = new Font("Arial", 12, FontStyle.Bold) });
            pnlItens = new FlowLayoutPanel() { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            Controls.Add(pnlItens);
            // The panel is moved to the front, so the title, now at the back, docks first at the
            // top and the panel fills the rest.
            pnlItens.BringToFront();
        }

        public void ADDItem(string descricao, string fileNameImage)
        {
            if (itens.ContainsKey(descricao))
                return;
            Label item = new Label() { Text = descricao, AutoSize = false, Size = new Size(220, 40), ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleRight };
            if (System.IO.File.Exists(fileNameImage))
                item.Image = new Bitmap(new Bitmap(fileNameImage), 32, 32);
            itens.Add(descricao, item);
            pnlItens.Controls.Add(item);
            hasItensDiario = true;
        }

        public void RemoveItem(string descricao)
        {
            if (itens.TryGetValue(descricao, out Control item))
            {
                pnlItens.Controls.Remove(item);
                itens.Remove(descricao);
            }
            // Recomputed even when the key was absent, so the flag always matches the dictionary.
            hasItensDiario = itens.Count > 0;
        }
    }
}
