using System.Windows.Forms;

namespace ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom
{
    public class crtInput : UserControl
    {
        public delegate void CallBackFunction();
        public string NAME;
        public string DESCRIPTION;

        public crtInput(CallBackFunction callback)
        {
        }
    }
}
