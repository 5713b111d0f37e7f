/*
 * Builds a WinForms panel over the game view where the player starts research projects. The
 * constructor draws one overlapping research-point icon per 'pessoa' resource unit and loads the
 * pending research list from the 'pesquisas' folder once. It attaches itself to the view only when
 * the player has at least one 'centro de pesquisa industrial'. A double click on the list maps the
 * cursor's Y to a row, copies that Pesquisa into the in-progress lists, reports its bonuses and
 * rewards, and redraws both lists. Both static lists are shared by every instance, so the pending
 * list keeps its removals when the panel is closed and reopened.
 */
using ProjetoJogoIsometrico1.Views;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ProjetoJogoIsometrico1.Game;
using ProjetoAmazonia.main.pesquisas;
using ProjetoAmazonia.Utils;

namespace ProjetoAmazonia.game_items.edificios.Gerenciadores
{
    public class CtrlManagerIndustrialResearchCenter : UserControl
    {
        private View3D view;
        /// <summary>
        /// Null until the first instance loads it from disk; after that every instance draws from
        /// and removes from this same list, so a research that has been started is not offered
        /// again.
        /// </summary>
        public static List<Pesquisa> pesquisasPorFazer = null;
        /// <summary>
        /// Static like the pending list; each Pesquisa added here is the same object that is also
        /// put in Pesquisa.pesquisasEmAndamento.
        /// </summary>
        public static List<Pesquisa> pesquisasJaEmAndamento = new List<Pesquisa>(); //Lista de pesquisas ja começadas, pode ter mais de 1 pesquisa em andamento

        private System.ComponentModel.IContainer components = null;
        private Panel pnlContainerPesquisasDisponiveis;
        private PictureBox pctBxAreaDesenhoPesquisasSendoFeitas;
        private Label llbInfoPesquisas;
        private PictureBox pctBxImagemEdificio;
        private PictureBox pctBxPontoPesquisa;
        private Panel pnlPontoPesquisa;
        private Label lblInfoQtdCientistas;
        private Panel pnlContainerPesquisasEmAndamento;
        private PictureBox pcBxPesquisasEmAndamento;
        private Label lblPesquisaJaSendoFeitas;
        private Button btnQuit;

        /// <summary>
        /// Starts far above any text height so the first measured row replaces it. Both drawing
        /// methods can lower it, and the click handler uses it as the row pitch.
        /// </summary>
        private float minLocY = 100000; /// - é uma coega, mas é para auxilar no click em algum item, logo é a altura minima dentre todos os itens

        public CtrlManagerIndustrialResearchCenter(View3D view)
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            this.Size = new Size(800, 550);
            this.Location = new Point(50, 50);

            // Widened past the designer's 1327x232 so long research lines fit; the surrounding
            // panel auto-scrolls over it.
            pctBxAreaDesenhoPesquisasSendoFeitas.Size = new Size(1500, 500);
            this.view = view;

            pctBxPontoPesquisa.Image = new Bitmap(pctBxPontoPesquisa.Width, pctBxPontoPesquisa.Height);
            Graphics grfTemp = Graphics.FromImage(pctBxPontoPesquisa.Image);
            int qtdCientistas = (int)UtilAmazonia.GetResource("pessoa"); // Number of research points

            int sizeImage = 45;
            int distBetween = 45;
            double prctg = 0.35;

            // The icon is scaled to 45 by 45, because the height argument distBetween equals
            // sizeImage here.
            Bitmap bmpPontoPesquisa = new Bitmap(new Bitmap("resources/pesquisa.png"), sizeImage, distBetween);

            int locX = 5;
            int locY = 5;

            // Each icon moves right by only (int)(0.35 * 45) = 15 pixels, so icons overlap. With 5
            // people they start at x = 5, 20, 35, 50 and 65.
            for(int i = 0;i < qtdCientistas; i++)
            {
                grfTemp.DrawImage(bmpPontoPesquisa, locX, locY);
                locX += (int)(prctg * sizeImage);
            }

            // Loading only when null keeps earlier removals across instances; a list that loads
            // empty is not loaded again.
            if (pesquisasPorFazer == null)
            {
                LoadFromFilesResearches();
            }

            // With no research building, the control is built but is never added to the view, its
            // building image is not loaded and no click handler is hooked.
            if(UtilAmazonia.GetQtdBuildings("centro de pesquisa industrial") <= 0 )
            {
                return;
            }
            // Index 0 puts this control at the front of the view's z-order.
            view.Controls.Add (this);
            view.Controls.SetChildIndex(this, 0);
            
            // The bitmap is copied into a new resized Bitmap before the stream is closed; a Bitmap
            // made from a stream needs that stream open while in use.
            FileStream pdFile = new FileStream("edificios/centro de pesquisa povos aquaticos.png", FileMode.Open, FileAccess.Read);
            Bitmap bmpImagemEdificio = new Bitmap(pdFile);
            pctBxImagemEdificio.Image = new Bitmap(bmpImagemEdificio, pctBxImagemEdificio.Width, pctBxImagemEdificio.Height);

            pdFile.Close();
            pdFile.Dispose();
            // The list is drawn before the double-click handler is hooked, so minLocY already
            // holds a measured row height by the first click whenever the list has entries.
            InserePesquisas();

            pctBxAreaDesenhoPesquisasSendoFeitas.MouseDoubleClick += PctBxAreaDesenhoPesquisasSendoFeitas_DoubleMouseClick;
        }

        /// <summary>
        /// Redraws the pending list onto a new bitmap on each call, one line per research with its
        /// duration. Each row moves down by its measured height plus 3 pixels.
        /// </summary>
        private void InserePesquisas()
        {
            pctBxAreaDesenhoPesquisasSendoFeitas.Image = new Bitmap( pctBxAreaDesenhoPesquisasSendoFeitas.Width, pctBxAreaDesenhoPesquisasSendoFeitas.Height);
            float x = 5;
            float y = 5;
            Graphics grfTemp =  Graphics.FromImage(pctBxAreaDesenhoPesquisasSendoFeitas.Image);
            Font fonte = new Font("arial", 15, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush solidBrushFundo = new SolidBrush(Color.DarkViolet);

            /// - registra cada pesquisa e as mostra com seu tempo de duração
            for(int i = 0;i < pesquisasPorFazer.Count; i++)
            {
                // tempoTotalDaPesquisa is in milliseconds, so 300000 becomes 5 minutes.
                double tempoWithoutMiliseconds = pesquisasPorFazer[i].tempoTotalDaPesquisa / 60000;
                string str = pesquisasPorFazer[i].name + ":  " + pesquisasPorFazer[i].description + " em:  " + tempoWithoutMiliseconds.ToString() + "  minutos";

                /// - medo do width e height da strings..
                SizeF temp = grfTemp.MeasureString(str, fonte);
                grfTemp.DrawString(str, fonte, solidBrushFundo, x, y);

                if (temp.Height < minLocY)
                {
                    minLocY = temp.Height;
                }

                y+= temp.Height + 3;
            }
        }

        /// <summary>
        /// Uses the same layout as InserePesquisas for pesquisasJaEmAndamento, in green and without
        /// the duration. It can also lower minLocY.
        /// </summary>
        private void InserePesquisasJaEmAndamento()
        {
            pcBxPesquisasEmAndamento.Image = new Bitmap(pcBxPesquisasEmAndamento.Width, pcBxPesquisasEmAndamento.Height);

            Graphics grfTemp = Graphics.FromImage(pcBxPesquisasEmAndamento.Image);

            float x = 5;
            float y = 5;
            /// - Insere as pesquisas que ja estao sendo feitas..
            for(int i = 0; i < pesquisasJaEmAndamento.Count; i++)
            {
                Font fonte = new Font("arial", 15, FontStyle.Bold, GraphicsUnit.Pixel);
                SolidBrush solidBrushFundo = new SolidBrush(Color.DarkGreen);
                string str = pesquisasJaEmAndamento[i].name + ":  " + pesquisasJaEmAndamento[i].description;
                SizeF temp = grfTemp.MeasureString(str, fonte);

                grfTemp.DrawString(str, fonte, solidBrushFundo, x, y);
                if (temp.Height < minLocY)
                {
                    minLocY = temp.Height;
                }

                y += temp.Height + 3;
            }
        }

        /// <summary>
        /// Starts the research under the cursor. It first checks that research remains and that a
        /// research center is free, then maps e.Y to a row index, registers a copy of that research
        /// and redraws both lists.
        /// </summary>
        private void PctBxAreaDesenhoPesquisasSendoFeitas_DoubleMouseClick(object sender, MouseEventArgs e)
        {

            if (pesquisasPorFazer.Count == 0)
            {
                view.mensagens.ClearMessages();
                view.mensagens.SendMessage("nao ha mais nenhuma pesquisa a ser feitas..");
                return;
            }

            // Free centers are the player's research buildings minus
            // Pesquisa.countCentrosPesquisa. For example, 3 buildings with a count of 3 leave 0,
            // and the click is refused.
            int qtdCentrosDePesquisasDisponiveis = UtilAmazonia.GetQtdBuildings("centro de pesquisa industrial") - Pesquisa.countCentrosPesquisa;

            if (qtdCentrosDePesquisasDisponiveis < 1)
            {
                view.mensagens.ClearMessages();
                view.mensagens.SendMessage("voce nao tem centros de pesquisa disponivel para esta pesquisa! operação cancelada");
                return;
            }

            // The row pitch is the smallest text height plus the 3-pixel gap. With minLocY at 17,
            // a click at Y = 45 gives 45 / 20 = 2, which selects the third research.
            int line = (int)(e.Y / (minLocY + 3));   //- toda linha ocupa uma posição
            
            // A click below the last row gives an index past the end of the list and does nothing.
            if (line < pesquisasPorFazer.Count)
            {
                Pesquisa pesquisaSelecionada = pesquisasPorFazer[line];
                // The started research is a new object built from the template's fields, with the
                // duration passed divided by 60000. pontosDeVitoria is copied after construction,
                // and the template is removed from the pending list below.
                Pesquisa pesquisaInit = new Pesquisa(pesquisaSelecionada.name,  pesquisaSelecionada.description, pesquisaSelecionada.tempoTotalDaPesquisa / 60000, pesquisaSelecionada.bonusUpgrades, pesquisaSelecionada.rewards.ToArray());
                pesquisaInit.pontosDeVitoria = pesquisaSelecionada.pontosDeVitoria;
                // The same object goes into Pesquisa's static in-progress list and, a few lines
                // below, into this control's list.
                Pesquisa.pesquisasEmAndamento.Add(pesquisaInit);

                Game.game.CurrentPlayer.diarioLog.ADDItem(pesquisaSelecionada.description , "resources/pesquisa.png" );

                pesquisasJaEmAndamento.Add(pesquisaInit);

                view.mensagens.ClearMessages();
                view.mensagens.SendMessage("Resultados quando terminar a pesquisa: ");
                if(pesquisaInit.bonusUpgrades != null &&  pesquisaInit.bonusUpgrades.Count > 0)
                {
                    /// - imprime os bonus..
                    for(int i = 0;i < pesquisaInit.bonusUpgrades.Count; i++)
                    {
                        // A bonus value of 0.1 or less is announced as permanent. Larger values
                        // print as a percentage, so 0.25 shows '25%'.
                        if(pesquisaInit.bonusUpgrades[i].Valor <= 0.1)
                        {
                            view.mensagens.SendMessage("     ------> " + pesquisaInit.bonusUpgrades[i].Name + " infinito para sempre!" );
                        }
                        else
                        {
                            view.mensagens.SendMessage("     ------> " + pesquisaInit.bonusUpgrades[i].Name + ":  " + (pesquisaInit.bonusUpgrades[i].Valor * 100).ToString() + "%");
                        }
                    }
                }


                if(pesquisaInit.rewards != null && pesquisaInit.rewards.Count > 0)
                {
                    for(int i = 0;i < pesquisaInit.rewards.Count; i++)
                    {
                        foreach(var x in pesquisaInit.rewards[i].bonusProducao)
                        {
                            // Each production bonus prints with an explicit sign: 4 shows '+4',
                            // and -3 shows '-' followed by its negated value, 3.
                            if(x.Value >= 0)
                            {
                                view.mensagens.SendMessage("    -----> " + x.Key.ToString() + ":  +" + x.Value.ToString());
                            }
                            else if(x.Value < 0)
                            {
                                view.mensagens.SendMessage("    -----> " + x.Key.ToString() + ":  -" + (-x.Value).ToString());
                            }
                        }
                    }
                }

                // The in-progress list is redrawn before the template is removed. The pending list
                // is then redrawn, so rows shift up and later clicks map to the new order.
                InserePesquisasJaEmAndamento();
                pesquisasPorFazer.Remove( pesquisaSelecionada);

                InserePesquisas();

                // Divides milliseconds by 60 * 1000 to get the minutes shown.
                view.mensagens.SendMessage( string.Format("pesquisa  {0} sendo feita, em: {1} minutos", pesquisaInit.name, pesquisaInit.tempoTotalDaPesquisa/(60*1000)) );
                this.Refresh();

            }
        }


        /// <summary>
        /// Detaches the panel and hands control back to the view's loop. The static lists keep
        /// their contents for the next instance.
        /// </summary>
        private void btnQuit_Click(object sender, EventArgs e)
        {
            view.Controls.Remove(this);
            view.Show();
            view.Loop();
        }

        /// - Carrega a lista de pesquisas disponiveis a partir dos arquivos..
        private void LoadFromFilesResearches()
        {
            // A missing or empty 'pesquisas' folder leaves an empty but non-null list. Each file
            // goes through Pesquisa.LOAD, files that return null are skipped, and the list order
            // follows GetFiles.
            pesquisasPorFazer = new List<Pesquisa>();
            DirectoryInfo dir = new DirectoryInfo("pesquisas");

            if (dir.Exists)
            {
                FileInfo[] arquivos = dir.GetFiles();
                if (arquivos.Length > 0)
                {
                    for(int i = 0;i < arquivos.Length; i++)
                    {
                        Pesquisa temp = Pesquisa.LOAD(arquivos[i].FullName);
                        if (temp != null)
                        {
                            pesquisasPorFazer.Add(temp);
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panels with AutoScroll hold picture boxes larger than themselves so the drawings can
        /// scroll. The constructor later overrides the research area's size and the control's size
        /// set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContainerPesquisasDisponiveis = new Panel();
            this.pctBxAreaDesenhoPesquisasSendoFeitas = new PictureBox();
            this.llbInfoPesquisas = new Label();
            this.pctBxImagemEdificio = new PictureBox();
            this.pctBxPontoPesquisa = new PictureBox();
            this.pnlPontoPesquisa = new Panel();
            this.lblInfoQtdCientistas = new Label();
            this.pnlContainerPesquisasEmAndamento = new Panel();
            this.pcBxPesquisasEmAndamento = new PictureBox();
            this.lblPesquisaJaSendoFeitas = new Label();
            this.btnQuit = new Button();
            this.pnlContainerPesquisasDisponiveis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctBxAreaDesenhoPesquisasSendoFeitas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctBxImagemEdificio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctBxPontoPesquisa)).BeginInit();
            this.pnlPontoPesquisa.SuspendLayout();
            this.pnlContainerPesquisasEmAndamento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBxPesquisasEmAndamento)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContainerPesquisasDisponiveis
            // 
            this.pnlContainerPesquisasDisponiveis.AutoScroll = true;
            this.pnlContainerPesquisasDisponiveis.BorderStyle = BorderStyle.Fixed3D;
            this.pnlContainerPesquisasDisponiveis.Controls.Add(this.pctBxAreaDesenhoPesquisasSendoFeitas);
            this.pnlContainerPesquisasDisponiveis.Location = new Point(28, 152);
            this.pnlContainerPesquisasDisponiveis.Name = "pnlContainerPesquisasDisponiveis";
            this.pnlContainerPesquisasDisponiveis.Size = new Size(740, 161);
            this.pnlContainerPesquisasDisponiveis.TabIndex = 0;
            // 
            // pctBxAreaDesenhoPesquisasSendoFeitas
            // 
            this.pctBxAreaDesenhoPesquisasSendoFeitas.BackColor = Color.LightGreen;
            this.pctBxAreaDesenhoPesquisasSendoFeitas.Location = new Point(3, 1);
            this.pctBxAreaDesenhoPesquisasSendoFeitas.Name = "pctBxAreaDesenhoPesquisasSendoFeitas";
            this.pctBxAreaDesenhoPesquisasSendoFeitas.Size = new Size(1327, 232);
            this.pctBxAreaDesenhoPesquisasSendoFeitas.TabIndex = 1;
            this.pctBxAreaDesenhoPesquisasSendoFeitas.TabStop = false;
            // 
            // llbInfoPesquisas
            // 
            this.llbInfoPesquisas.AutoSize = true;
            this.llbInfoPesquisas.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.llbInfoPesquisas.ForeColor = Color.LightGreen;
            this.llbInfoPesquisas.Location = new Point(30, 117);
            this.llbInfoPesquisas.Name = "llbInfoPesquisas";
            this.llbInfoPesquisas.Size = new Size(128, 22);
            this.llbInfoPesquisas.TabIndex = 1;
            this.llbInfoPesquisas.Text = "PESQUISAS:";
            // 
            // pctBxImagemEdificio
            // 
            this.pctBxImagemEdificio.Location = new Point(28, 14);
            this.pctBxImagemEdificio.Name = "pctBxImagemEdificio";
            this.pctBxImagemEdificio.Size = new Size(116, 70);
            this.pctBxImagemEdificio.TabIndex = 2;
            this.pctBxImagemEdificio.TabStop = false;
            // 
            // pctBxPontoPesquisa
            // 
            this.pctBxPontoPesquisa.Location = new Point(4, 3);
            this.pctBxPontoPesquisa.Name = "pctBxPontoPesquisa";
            this.pctBxPontoPesquisa.Size = new Size(573, 69);
            this.pctBxPontoPesquisa.TabIndex = 3;
            this.pctBxPontoPesquisa.TabStop = false;
            // 
            // pnlPontoPesquisa
            // 
            this.pnlPontoPesquisa.AutoScroll = true;
            this.pnlPontoPesquisa.Controls.Add(this.pctBxPontoPesquisa);
            this.pnlPontoPesquisa.Location = new Point(172, 43);
            this.pnlPontoPesquisa.Name = "pnlPontoPesquisa";
            this.pnlPontoPesquisa.Size = new Size(380, 80);
            this.pnlPontoPesquisa.TabIndex = 4;
            // 
            // lblInfoQtdCientistas
            // 
            this.lblInfoQtdCientistas.AutoSize = true;
            this.lblInfoQtdCientistas.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoQtdCientistas.ForeColor = Color.LightGreen;
            this.lblInfoQtdCientistas.Location = new Point(172, 14);
            this.lblInfoQtdCientistas.Name = "lblInfoQtdCientistas";
            this.lblInfoQtdCientistas.Size = new Size(132, 22);
            this.lblInfoQtdCientistas.TabIndex = 5;
            this.lblInfoQtdCientistas.Text = "CIENTISTAS:";
            // 
            // pnlContainerPesquisasEmAndamento
            // 
            this.pnlContainerPesquisasEmAndamento.AutoScroll = true;
            this.pnlContainerPesquisasEmAndamento.Controls.Add(this.pcBxPesquisasEmAndamento);
            this.pnlContainerPesquisasEmAndamento.Location = new Point(34, 393);
            this.pnlContainerPesquisasEmAndamento.Name = "pnlContainerPesquisasEmAndamento";
            this.pnlContainerPesquisasEmAndamento.Size = new Size(270, 95);
            this.pnlContainerPesquisasEmAndamento.TabIndex = 6;
            // 
            // pcBxPesquisasEmAndamento
            // 
            this.pcBxPesquisasEmAndamento.BackColor = Color.LightGreen;
            this.pcBxPesquisasEmAndamento.Location = new Point(3, 6);
            this.pcBxPesquisasEmAndamento.Name = "pcBxPesquisasEmAndamento";
            this.pcBxPesquisasEmAndamento.Size = new Size(1300, 116);
            this.pcBxPesquisasEmAndamento.TabIndex = 7;
            this.pcBxPesquisasEmAndamento.TabStop = false;
            // 
            // lblPesquisaJaSendoFeitas
            // 
            this.lblPesquisaJaSendoFeitas.AutoSize = true;
            this.lblPesquisaJaSendoFeitas.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPesquisaJaSendoFeitas.ForeColor = Color.LightGreen;
            this.lblPesquisaJaSendoFeitas.Location = new Point(33, 365);
            this.lblPesquisaJaSendoFeitas.Name = "lblPesquisaJaSendoFeitas";
            this.lblPesquisaJaSendoFeitas.Size = new Size(292, 22);
            this.lblPesquisaJaSendoFeitas.TabIndex = 7;
            this.lblPesquisaJaSendoFeitas.Text = "PESQUISAS EM ANDAMENTO:";
            // 
            // btnQuit
            // 
            this.btnQuit.BackColor = Color.LightGreen;
            this.btnQuit.Font = new Font("Microsoft Sans Serif", 13.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnQuit.ForeColor = Color.White;
            this.btnQuit.Location = new Point(645, 443);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new Size(123, 45);
            this.btnQuit.TabIndex = 8;
            this.btnQuit.Text = "QUIT";
            this.btnQuit.UseVisualStyleBackColor = false;
            this.btnQuit.Click += new EventHandler(this.btnQuit_Click);
            // 
            // CtrlManagerIndustrialResearchCenter
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.CadetBlue;
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.lblPesquisaJaSendoFeitas);
            this.Controls.Add(this.pnlContainerPesquisasEmAndamento);
            this.Controls.Add(this.lblInfoQtdCientistas);
            this.Controls.Add(this.pnlPontoPesquisa);
            this.Controls.Add(this.pctBxImagemEdificio);
            this.Controls.Add(this.llbInfoPesquisas);
            this.Controls.Add(this.pnlContainerPesquisasDisponiveis);
            this.Name = "CtrlManagerIndustrialResearchCenter";
            this.Size = new Size(800, 536);
            this.pnlContainerPesquisasDisponiveis.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctBxAreaDesenhoPesquisasSendoFeitas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctBxImagemEdificio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctBxPontoPesquisa)).EndInit();
            this.pnlPontoPesquisa.ResumeLayout(false);
            this.pnlContainerPesquisasEmAndamento.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBxPesquisasEmAndamento)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A manual scenario that opens the panel for a player prepared with buildings and people.
        /// </summary>
        public class Testes
        {
            public Testes()
            {
                CenarioValidacaoVisualDoControl();
            }

            private void CenarioValidacaoVisualDoControl()
            {
                View3D view = new View3D();
                Building edificio = Building.Edificios().Find(k => k.Name == "centro de pesquisa industrial");
                /// - Edificio para teste..
                for(int i = 0; i < 3; i++)
                {
                    // Adds the same Building reference three times to the current player's
                    // buildings before the constructor checks the building count.
                    Game.game.CurrentPlayer.Buildings.Add(edificio);
                }
                /// - Deixa 5 cientistas disponiveis hipoteticamente..
                int indexPopulacao = Game.game.CurrentPlayer.Inventario.FindIndex(k => k.Name == "pessoa");
                // If the inventory has no 'pessoa' entry, the quantity is left unchanged.
                if (indexPopulacao >= 0)
                {
                    Game.game.CurrentPlayer.Inventario[indexPopulacao].Quantity = 5;
                }

                // The constructor itself adds the control to the view when the building count
                // allows it, so the local reference is not used afterwards.
                CtrlManagerIndustrialResearchCenter ctrlManager = new CtrlManagerIndustrialResearchCenter(view);
                view.Show();
                view.Loop();
            }
        }

    }
}
