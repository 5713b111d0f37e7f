using ProjetoAmazonia.game_items;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    public class CtrlShowBonusBuilding : UserControl
    {
        public CtrlShowBonusBuilding(EquacaoDeProducao equacao, Control parent, int x, int y)
        {
        }
    }
}
