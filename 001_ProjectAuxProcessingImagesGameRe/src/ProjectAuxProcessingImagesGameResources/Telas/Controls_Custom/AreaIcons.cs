using ProjectAuxProcessingImagesGameResources.util;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom
{
    /// <summary>
    /// Area de icons: mostra as imagens png do diretorio nomeado no arquivo .ini (linha "diretorio:caminho",
    /// lido no diretorio de trabalho) e chama a funcao de retorno com o arquivo escolhido em fileNameSelected.
    /// </summary>
    public class AreaIcons : UserControl
    {
        public delegate void CallBackFunction();

        /// <summary>
        /// Caminho do arquivo de imagem do icon clicado por ultimo.
        /// </summary>
        public string fileNameSelected = null;

        private CallBackFunction callBackFunction;
        private FlowLayoutPanel pnlIcons;
        private Size sizeIcon = new Size(60, 60);

        public AreaIcons(int x, int y, CallBackFunction callback, string fileNameConfigIni)
        {
            this.callBackFunction = callback;
            this.Location = new Point(x, y);
            this.Size = new Size(280, 150);
            this.BackColor = Color.CadetBlue;

            pnlIcons = new FlowLayoutPanel() { Dock = DockStyle.Fill, AutoScroll = true };
            this.Controls.Add(pnlIcons);

            ConfigFile configFile = new ConfigFile(fileNameConfigIni, Directory.GetCurrentDirectory());
            string diretorio = configFile.READ_ITEM("diretorio");
            if (diretorio != null && Directory.Exists(diretorio.Trim()))
            {
                string[] files = Directory.GetFiles(diretorio.Trim(), "*.png");
                Array.Sort(files);
                foreach (string fileName in files)
                {
                    //copia da imagem, para nao deixar o arquivo aberto
                    Bitmap imageTemp = new Bitmap(fileName);
                    PictureBox icon = new PictureBox()
                    {
                        Size = sizeIcon,
                        SizeMode = PictureBoxSizeMode.Zoom,
                        Image = new Bitmap(imageTemp),
                        Tag = fileName
                    };
                    imageTemp.Dispose();
                    icon.Click += Icon_Click;
                    pnlIcons.Controls.Add(icon);
                }
            }
        }

        private void Icon_Click(object sender, EventArgs e)
        {
            fileNameSelected = (string)((PictureBox)sender).Tag;
            callBackFunction();
        }
    }
}
