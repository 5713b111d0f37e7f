/*
 * Holds only a manual check: Testes opens a form with a Modal that has a title and a single detail
 * line, attached to the form before it is shown as a dialog.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    /// <summary>
    /// O Modal com apenas um titulo e um texto.
    /// </summary>
    public class CntrlModalTexto
    {
        public class Testes
        {
            public Testes()
            {
                Form wnd = new Form() { Size = new Size(600, 400) };
                Modal modal = new Modal();
                modal.ADDTitle("titulo");
                modal.ADDetalhes(new List<string>() { "um texto de teste para o modal." });
                modal.ADDParent(wnd);
                wnd.ShowDialog();
            }
        }
    }
}
