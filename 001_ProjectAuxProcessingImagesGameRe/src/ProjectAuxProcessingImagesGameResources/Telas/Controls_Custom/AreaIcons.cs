using System.Windows.Forms;

namespace ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom
{
    public class AreaIcons : UserControl
    {
        public delegate void CallBackFunction();
        public string fileNameSelected;

        public AreaIcons(int x, int y, CallBackFunction callback, string fileNameConfigIni)
        {
        }
    }
}
