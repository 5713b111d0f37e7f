using ProjectAuxProcessingImagesGameResources.images;
using ProjetoJogoIsometrico1.Views;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    public class CtrlMercadao : UserControl
    {
        public CtrlMercadao(View3D view)
        {
        }

        public void AddCallBackFunctionRetorno(ViewGDI.CallBackFunction callback)
        {
        }

        public class Testes
        {
        }
    }
}
