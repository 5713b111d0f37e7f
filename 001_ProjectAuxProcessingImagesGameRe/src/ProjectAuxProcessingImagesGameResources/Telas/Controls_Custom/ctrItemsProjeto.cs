/*
 * Builds a scrolling panel of buttons, one per item folder of the current project, and reports
 * which one is clicked. Activate stores the callback and calls LoadConfigFile, which reads the
 * project name from the config file in the working directory. It then walks the folders
 * project/theme/item for each theme in temas, making an ItemProjeto and a button per folder, with
 * the item kept in the button's Tag. A click copies that item into itemSelected before the
 * callback runs, so the callback reads the choice from that field.
 */
using ProjectAuxProcessingImagesGameResources.main.configs;
using ProjectAuxProcessingImagesGameResources.util;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom
{
    /// <summary>
    /// Lista os items do projeto currente (nomeado em ctrlItemProjeto.txt, no diretorio de trabalho):
    /// cada pasta projeto/tema/nome vira um ItemProjeto; clicar num item o guarda em itemSelected e
    /// chama a funcao de retorno.
    /// </summary>
    public class ctrItemsProjeto : UserControl
    {
        public class Testes
        {
            public Testes()
            {
                Form frm = new Form() { Size = new Size(700, 500) };
                ctrItemsProjeto ctrl = new ctrItemsProjeto() { Size = new Size(600, 400) };
                // The lambda reads ctrl.itemSelected, which BtnItem_Click has already set by the
                // time the callback runs.
                ctrl.Activate(() => MessageBox.Show("item: " + ctrl.itemSelected.nome + ", tema: " + ctrl.itemSelected.tema));
                frm.Controls.Add(ctrl);
                frm.ShowDialog();
            }
        }

        public delegate void CallBackFunction();

        /// <summary>
        /// Chave do nome do projeto no arquivo ctrlItemProjeto.txt.
        /// </summary>
        public static string keyNameProject = "projeto";
        public ItemProjeto itemSelected = null;

        /// <summary>
        /// Fixed theme folders, visited in this order, so plantas buttons always come before
        /// buildings and veiculos buttons.
        /// </summary>
        private string[] temas = new string[] { "plantas", "buildings", "veiculos" };
        private CallBackFunction callBackFunction;
        private Label lblProjeto;
        private FlowLayoutPanel pnlItems;

        public ctrItemsProjeto()
        {
            lblProjeto = new Label() { Dock = DockStyle.Top, Height = 25, ForeColor = Color.White, Text = "projeto:" };
            pnlItems = new FlowLayoutPanel() { Dock = DockStyle.Fill, AutoScroll = true };
            // pnlItems is added before lblProjeto, so the label, last in the collection, is docked
            // first at the top and the panel fills what is left.
            this.Controls.Add(pnlItems);
            this.Controls.Add(lblProjeto);
        }

        public void Activate(CallBackFunction callback)
        {
            this.callBackFunction = callback;
            LoadConfigFile();
        }

        /// <summary>
        /// Le o projeto currente e refaz a lista de items dos temas plantas, buildings e veiculos.
        /// </summary>
        public void LoadConfigFile()
        {
            // Clearing first makes a reload replace the list; itemSelected goes back to null
            // because its button is gone.
            pnlItems.Controls.Clear();
            itemSelected = null;

            ConfigFile configFile = new ConfigFile("ctrlItemProjeto.txt", Directory.GetCurrentDirectory());
            string nomeProjeto = configFile.READ_ITEM(keyNameProject);
            // With no project entry the panel stays empty and the label keeps its previous text.
            if (nomeProjeto == null) return;
            lblProjeto.Text = "projeto: " + nomeProjeto;

            foreach (string tema in temas)
            {
                // A relative path, resolved against the current directory; for example, project
                // abc gives abc/plantas.
                string pathTema = nomeProjeto + "/" + tema;
                if (!Directory.Exists(pathTema)) continue;

                string[] pathItems = Directory.GetDirectories(pathTema);
                // Sorts the full paths within one theme, so the buttons follow the order of the
                // folder names.
                Array.Sort(pathItems);
                foreach (string pathItem in pathItems)
                {
                    try
                    {
                        ItemProjeto item = new ItemProjeto(nomeProjeto, Path.GetFileName(pathItem), tema);
                        Button btnItem = new Button()
                        {
                            Size = new Size(100, 90),
                            Image = item.imageItem,
                            Text = item.nome,
                            TextImageRelation = TextImageRelation.ImageAboveText,
                            ForeColor = Color.White,
                            Tag = item
                        };
                        btnItem.Click += BtnItem_Click;
                        pnlItems.Controls.Add(btnItem);
                    }
                    catch (Exception e)
                    {
                        // A folder whose ItemProjeto constructor throws is skipped and logged; the
                        // remaining folders still load.
                        Console.WriteLine("item do projeto nao carregado: " + pathItem + "\nmensagem de erro: " + e.Message);
                    }
                }
            }
        }

        private void BtnItem_Click(object sender, EventArgs e)
        {
            itemSelected = (ItemProjeto)((Button)sender).Tag;
            // A click before Activate sets itemSelected but calls nothing.
            if (callBackFunction != null) callBackFunction();
        }
    }
}
