using ProjectAuxProcessingImagesGameResources.main.configs;
using System.Windows.Forms;

namespace ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom
{
    public class ctrItemsProjeto : UserControl
    {
        public delegate void CallBackFunction();
        public static string keyNameProject = "projeto";
        public ItemProjeto itemSelected;

        public void Activate(CallBackFunction callback)
        {
        }

        public void LoadConfigFile()
        {
        }

        public class Testes
        {
        }
    }
}
