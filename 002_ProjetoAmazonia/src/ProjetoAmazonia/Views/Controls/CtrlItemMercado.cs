using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    public class CtrlItemMercado : UserControl
    {
        public class Testes
        {
        }
    }
}
