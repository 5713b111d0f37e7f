using ProjetoJogoIsometrico1.Views;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    public class CtrlGeradorCidadaos : UserControl
    {
        public CtrlGeradorCidadaos(View3D view)
        {
        }
    }
}
