/*
 * A Windows Forms screen for running a farm building: it shows the building, lists its production
 * recipes as pictures and in a combo box, sets how many human and bot workers the farm uses, adds
 * or removes plantation buildings beside it in the 3D view, and opens a market panel. Recipes are
 * read from the *.DAT files in the "equacoes" folder once per process into two static lists, the
 * recipes and their picture controls. Every instance reuses these lists and rewrites them into its
 * own building, so one index k names the same recipe in the building, the lists, the combo box and
 * the picture panel. The field indexEquacaoSelected holds the selected recipe: picture clicks,
 * panel scrolling and the combo box set it, while the worker handlers and the add button read it.
 * The worker up-downs write straight into the building and are copied to every plantation. QUIT
 * settles the change in workers against the player's inventory, unhooks the shared pictures and
 * hands control back to the view's loop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Graphics = System.Drawing.Graphics;
using Pen = System.Drawing.Pen;
using Brushes = System.Drawing.Brushes;
using WinPoint = System.Drawing.Point;
using WinSize = System.Drawing.Size;
using RectangleF = System.Drawing.RectangleF;
using Color = System.Drawing.Color;
using System.IO;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using ProjetoJogoIsometrico1.Views;
using static ProjectAuxProcessingImagesGameResources.images.ViewGDI;
using RenderGDIFast.main;
using ProjetoJogoIsometrico1.Game;
using ProjetoAmazonia.Views.Controls;
using ProjetoAmazonia.main;
using ProjetoAmazonia.Utils;
using ProjectRecursos.main;

namespace ProjetoAmazonia.game_items.edificios
{
    public class CtrlManagerFarm : UserControl            
    {
        /// <summary>
        /// The farm being managed; the worker up-down handlers write its workerBots and
        /// workHumanForce directly, so changes take effect before QUIT.
        /// </summary>
        private Building edificio;        
        /// <summary>
        /// Starts at 0, so the worker handlers and the add button act on the first recipe until the
        /// user picks one.
        /// </summary>
        private int indexEquacaoSelected;
        private ProjetoJogoIsometrico1.Views.View3D view;
        private ModelPlayer player;
        private SumarioEdificio sumario;
        private CtrlShowBonusBuilding showBonus;
        private CtrlInventario ctrlInventario;

        /// <summary>
        /// Static, so recipes are read from disk once per process; every instance then fills its
        /// combo box, recipe panel and inventory control from them.
        /// </summary>
        public static List<EquacaoDeProducao> equacaoDeProducaoList;
        /// <summary>
        /// Parallel to equacaoDeProducaoList, one picture control per recipe at the same index;
        /// each new screen moves these same controls into its own panel.
        /// </summary>
        public static List<CtrlImagemEquacaoDeProducao> ctrlImagemEquacaoDeProducao;

        /// <summary>
        /// Fields added through this screen, in creation order; the remove button always takes the
        /// last one.
        /// </summary>
        public List<Building> plantacoes = new List<Building>();
        /// <summary>
        /// Summary controls kept in the same order as plantacoes, so index k in both lists names
        /// the same field.
        /// </summary>
        private List<SumarioPlantacao> sumarioPlantacaos = new List<SumarioPlantacao>();
        private string filePlantationWheat = @"edificios/TilePlantation59413791.png";
        /// <summary>
        /// Position of the next summary inside pnlViewPlantationsFarm; the Y value grows by each
        /// summary's height plus a 3-pixel gap.
        /// </summary>
        private int locXSumario = 5;
        private int locYSumario = 5;
        /// <summary>
        /// Offsets of the next field from the farm's grid position, in world X and Z; they advance
        /// across the tile grid and wrap to a new row.
        /// </summary>
        private double locXNextPlantacao = 0;
        private double locYNextPlantacao = 0;
        /// <summary>
        /// Workers the farm had when this screen opened; QUIT takes from the inventory only what the
        /// screen added to them.
        /// </summary>
        private double botsAoAbrir, humanosAoAbrir;

        /// <summary>
        /// The building is stored and its starting workers are recorded before any control can
        /// change them. The up-downs are then capped by the inventory, the shared recipes are
        /// loaded if needed and copied into the building, and the inventory control is placed last.
        /// </summary>
        public CtrlManagerFarm(Building edificio, ModelPlayer player__, ProjetoJogoIsometrico1.Views.View3D view__)
        {
            InitializeComponent();            
            this.DoubleBuffered = true;
            this.BackColor = Color.White;
            this.edificio = edificio;
            // Taken before any handler runs, so the values QUIT compares against are the farm's
            // own starting counts.
            botsAoAbrir = edificio.workerBots;
            humanosAoAbrir = edificio.workHumanForce;
            this.edificio.image.End();
            this.Location = new Point(0,0);
            // The building's picture is copied, scaled to the picture box's designer size, between
            // the End and Begin calls on the building's image.
            pctBxImageBuilding.Image = new Bitmap(edificio.image.image, pctBxImageBuilding.Size);
            pctBxImageBuilding.Size = pctBxImageBuilding.Image.Size; edificio.image.Begin();
            view = view__;
            player = player__;

            // Without recipes no bonus panel or summary is built here, and sumario stays null
            // until a recipe picture is clicked.
            if (edificio.EquacoesDeProducao != null && edificio.EquacoesDeProducao.Count > 0)
            {
                // These use the building's first recipe as it stands before the list is cleared
                // and refilled further down.
                this.showBonus = new CtrlShowBonusBuilding(edificio.EquacoesDeProducao[0], this, 0, this.pnlViewPlantationsFarm.Location.Y + this.pnlViewPlantationsFarm.Height + 5);
                this.sumario = new SumarioEdificio(0, 0, edificio.EquacoesDeProducao[0]);
                sumario.Location = new Point(this.pnlGerenciadorTrabalho.Location.X, this.pnlGerenciadorTrabalho.Location.Y + this.pnlGerenciadorTrabalho.Size.Height + 50);
                this.Controls.Add(sumario);
            }

            // Workers are looked up by name; if either resource is missing, its up-down keeps the
            // control's default range.
            Resource botWorker = this.player.Inventario.Find(k => k.Name == "worker bot");Resource humanWorker = this.player.Inventario.Find(k => k.Name == "pessoa");
            if (botWorker != null)
            {
                // The up-down cannot go above what the player owns. For example, 4 worker bots in
                // the inventory gives a range of 0 to 4.
                this.nmpUpDwnBotWorkers.Maximum = (int)botWorker.Quantity;
                this.nmpUpDwnBotWorkers.Minimum = 0;
            }
            if (humanWorker != null)
            {
                this.nmUpDwnHumanWorkers.Maximum = (int)humanWorker.Quantity;
                this.nmUpDwnHumanWorkers.Minimum = 0;
            }

            // The static null check makes loading happen once per process; a missing folder or an
            // empty one still leaves non-null empty lists, so the folder is not searched again.
            if (equacaoDeProducaoList == null)
            {
                equacaoDeProducaoList = new List<EquacaoDeProducao>();
                ctrlImagemEquacaoDeProducao = new List<CtrlImagemEquacaoDeProducao>();
                string dirEquacoes = "equacoes";
                if (Directory.Exists(dirEquacoes))
                {
                    DirectoryInfo di = new DirectoryInfo(dirEquacoes);
                    FileInfo[] equsFiles = di.GetFiles("*.DAT");
                    if (equsFiles.Length > 0)
                    {
                        // Each recipe is added to the building before its image control is built
                        // with the building's last index, since that control reads the recipe at
                        // that index from the building.
                        for (int k = 0; k < equsFiles.Length; k++)
                        {
                            // Files are loaded in the order GetFiles returns them, and that order
                            // becomes the recipe index used everywhere else.
                            equacaoDeProducaoList.Add(EquacaoDeProducao.LOAD(equsFiles[k].FullName));
                            edificio.EquacoesDeProducao.Add(equacaoDeProducaoList[k]);
                            ctrlImagemEquacaoDeProducao.Add(new CtrlImagemEquacaoDeProducao(edificio, edificio.EquacoesDeProducao.Count - 1));
                        }
                    }
                }
            }
            // Clearing and refilling makes the building's recipe list equal to the shared list,
            // element by element, which is what lets one index address the building, the combo box
            // and the picture controls.
            edificio.EquacoesDeProducao.Clear();
            int locY = 0;
            for (int k = 0; k < equacaoDeProducaoList.Count; k++)
            {
                cmbBoxEquacoesDeProducao.Items.Add(equacaoDeProducaoList[k].Producing.Name);
                edificio.EquacoesDeProducao.Add(equacaoDeProducaoList[k]);
                // Rows are stacked downward with a 3-pixel gap, starting from the panel's
                // location. With rows 50 pixels high, the offsets are 0, 53 and 106.
                ctrlImagemEquacaoDeProducao[k].Location = new Point(this.pnlEquacoesDeProducao.Location.X, locY + this.pnlEquacoesDeProducao.Location.Y);
                // The index given when a control was created refers to the building that first
                // loaded the recipes, so it is reset to k for this building.
                ctrlImagemEquacaoDeProducao[k].indexEquacaoNoEdificio = k;
                // The pictures are shared between instances, so this handler is removed again in
                // btnQuit_Click.
                ctrlImagemEquacaoDeProducao[k].pctBxImagemEquacao.MouseClick += PctBxImagemEquacao_MouseClick;
                locY += ctrlImagemEquacaoDeProducao[k].Size.Height + 3;
                this.pnlEquacoesDeProducao.Controls.Add(ctrlImagemEquacaoDeProducao[k]);
            }
            this.pnlEquacoesDeProducao.Scroll += PnlEquacoesDeProducao_Scroll;

            this.Refresh();

            // controle de fornecimento de itens                
            this.ctrlInventario = new CtrlInventario(view__);
            // Built from Game.game.CurrentPlayer rather than the player passed in; SetChildIndex 0
            // puts it at the front of the z-order, above the designer panels.
            this.ctrlInventario.Atualiza(Game.game.CurrentPlayer);
            this.ctrlInventario.Location = new Point(50, this.pnlViewPlantationsFarm.Location.Y + this.pnlViewPlantationsFarm.Height + 1);
            this.Controls.Add(ctrlInventario);
            this.Controls.SetChildIndex(ctrlInventario, 0);
        }

        /// <summary>
        /// Shows the clicked recipe's product name and a 45x45 copy of its image file, then
        /// replaces the building summary with one for that recipe.
        /// </summary>
        private void PctBxImagemEquacao_MouseClick(object sender, MouseEventArgs e)
        {
            Point posMouse = new Point(e.X, e.Y);
            // The row is the recipe whose picture was clicked; the click's Y is relative to that
            // picture.
            indexEquacaoSelected = ctrlImagemEquacaoDeProducao.FindIndex(k => k.pctBxImagemEquacao == sender);
            // indexEquacaoSelected comes from FindIndex over the shared picture controls, and it
            // is used directly as an index into the building's recipes.
            if (indexEquacaoSelected < ctrlImagemEquacaoDeProducao.Count)
            {
                string itemAlimento = edificio.EquacoesDeProducao[indexEquacaoSelected].Producing.Name;
                string fileAlimento = ProjetoAmazonia.main.ConfigGame.GetFileNameImage(itemAlimento);
                // The product's image is read from disk on every click, using the file name that
                // ConfigGame.GetFileNameImage returns for the product.
                Bitmap imagem = new Bitmap(fileAlimento);
                this.lblInfoAlimentoSelecionado.Text = itemAlimento;
                this.pctBxImagemAlimentoSelecionado.Image = new Bitmap(imagem, 45, 45);
                this.pctBxImagemAlimentoSelecionado.Refresh();
                if (edificio.EquacoesDeProducao != null && edificio.EquacoesDeProducao.Count > 0)
                {
                    // The old summary is taken out before the new one is added, so only one
                    // building summary is on screen at a time.
                    this.Controls.Remove(sumario);
                    this.sumario = new SumarioEdificio(0, 0, edificio.EquacoesDeProducao[indexEquacaoSelected]);
                    sumario.Location = new Point(this.pnlGerenciadorTrabalho.Location.X, this.pnlGerenciadorTrabalho.Location.Y + this.pnlGerenciadorTrabalho.Size.Height + 50);
                    this.Controls.Add(sumario);
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Treats every row as having the first row's height plus the 3-pixel gap. For example,
        /// rows 50 pixels high and a scroll value of 120 give 120 / 53 = 2, the third recipe.
        /// </summary>
        private void PnlEquacoesDeProducao_Scroll(object sender, ScrollEventArgs e)
        {
            indexEquacaoSelected = e.NewValue / (ctrlImagemEquacaoDeProducao[0].Size.Height + 3);
        }

        /// <summary>
        /// Both worker handlers copy both up-downs into the building, so a change to either one
        /// keeps the two counts in step. Each then redraws the selected recipe's picture and pushes
        /// the new counts to every plantation summary.
        /// </summary>
        private void nmUpDwnHumanWorkers_ValueChanged(object sender, EventArgs e)
        {
            this.edificio.workerBots = (int)this.nmpUpDwnBotWorkers.Value;
            this.edificio.workHumanForce = (int)this.nmUpDwnHumanWorkers.Value;
            ctrlImagemEquacaoDeProducao[indexEquacaoSelected].ReconstroiImagemEquacao_Fast(edificio, indexEquacaoSelected);
            AtualizaSumariosPlantacao();
            this.Refresh();
            
        }

        private void nmpUpDwnBotWorkers_ValueChanged(object sender, EventArgs e)
        {
            this.edificio.workerBots = (int)this.nmpUpDwnBotWorkers.Value;
            this.edificio.workHumanForce = (int)this.nmUpDwnHumanWorkers.Value;
            ctrlImagemEquacaoDeProducao[indexEquacaoSelected].ReconstroiImagemEquacao_Fast(edificio, indexEquacaoSelected);
            AtualizaSumariosPlantacao();
            this.Refresh();
        }

        /// <summary>
        /// Worked example: a farm opened with 2 bots and set to 5 takes 3 bots from the inventory;
        /// set to 0 instead, it returns 2.
        /// </summary>
        private void btnQuit_Click(object sender, EventArgs e)
        {
            // Leaving the screen takes the workers assigned on it out of the player's inventory
            // (and gives back those it took off the farm); a resource missing by name is skipped.
            int posBotWorker = player.Inventario.FindIndex(k => k.Name == "worker bot");
            if (posBotWorker >= 0)
            {
                player.Inventario[posBotWorker].Quantity -= edificio.workerBots - botsAoAbrir;
            }

            int posHumanWorker = player.Inventario.FindIndex(k => k.Name == "pessoa");
            if (posHumanWorker >= 0)
            {
                player.Inventario[posHumanWorker].Quantity -= edificio.workHumanForce - humanosAoAbrir;
            }

            // The building is found by Id in the player's list and written back into that slot.
            int posBuilding = player.Buildings.FindIndex(k => k.Id == edificio.Id);
            if (posBuilding >= 0)
            {
                player.Buildings[posBuilding] = edificio;
            }

            // The recipe pictures are shared: the next opening of a farm hooks its own click.
            foreach (CtrlImagemEquacaoDeProducao ctrlImagem in ctrlImagemEquacaoDeProducao)
                ctrlImagem.pctBxImagemEquacao.MouseClick -= PctBxImagemEquacao_MouseClick;
            // The screen removes itself from the view; Show and Loop then resume the 3D view's own
            // loop.
            view.Controls.Remove(this);
            view.Show();
            view.Loop();
        }

        /// <summary>
        /// Each click adds a new market control to pnlMercadao. When the market returns, the
        /// callback refreshes the inventory control.
        /// </summary>
        private void btnIrMercadao_Click(object sender, EventArgs e)
        {
            CtrlMercadao ctrlMercadao = new CtrlMercadao(view);
            ctrlMercadao.AddCallBackFunctionRetorno(new CallBackFunction(CallBackFunctionRetornoMercadao));
            this.pnlMercadao.Controls.Add(ctrlMercadao);
            this.Refresh();
        }

        private void CallBackFunctionRetornoMercadao()
        {
            // faz algumas atualizações no inventário
            ctrlInventario.Atualiza(Game.game.CurrentPlayer);
        }

        

        private void cmbBoxEquacoesDeProducao_SelectedValueChanged(object sender, EventArgs e)
        {
            // The combo box items were added in recipe order, so its selected index is the recipe
            // index.
            indexEquacaoSelected = cmbBoxEquacoesDeProducao.SelectedIndex;
        }

        private void btnAddPlantation_Click(object sender, EventArgs e)
        {
            // The plantation is requested by product name, and AddPlantation looks the recipe up
            // again by that name, so among recipes with the same product name the first one in the
            // list is used.
            string nomeAlimento = equacaoDeProducaoList[indexEquacaoSelected].Producing.Name;
            AddPlantation(nomeAlimento);
            this.Refresh();
        }

        /// <summary>
        /// Undoes the newest field everywhere it was registered: the view's buildings and images,
        /// the player's buildings, the panel and the summary list. No wood or stone is returned,
        /// and the grid offsets stay where they are, so the next field takes the following grid
        /// slot.
        /// </summary>
        private void btnRemovePlantation_Click(object sender, EventArgs e)
        {
            if (plantacoes.Count > 0)
            {
                this.view.edificios.Remove(plantacoes[plantacoes.Count - 1]);
                this.view.images.Remove(plantacoes[plantacoes.Count - 1].image);
                player.Buildings.Remove(plantacoes[plantacoes.Count - 1]);
                // The panel's children are removed by position, which relies on the panel holding
                // the summaries in the same order as plantacoes.
                this.pnlViewPlantationsFarm.Controls.RemoveAt(this.plantacoes.Count - 1);
                this.locYSumario -= this.sumarioPlantacaos[sumarioPlantacaos.Count - 1].Height + 3; // corrige o nova posição da próxima plantação
                this.sumarioPlantacaos.RemoveAt(this.plantacoes.Count - 1);
                plantacoes.RemoveAt(plantacoes.Count - 1);                
            }
        }

        /// <summary>
        /// Rebuilds every field summary from scratch after the farm's worker counts change,
        /// restarting the layout at Y = 5. With no fields it does nothing and leaves the panel as
        /// it is.
        /// </summary>
        private void AtualizaSumariosPlantacao()
        {
            if (plantacoes != null && plantacoes.Count > 0)
            {
                sumarioPlantacaos.Clear();
                this.pnlViewPlantationsFarm.Controls.Clear();
                locYSumario = 5;
                for (int k = 0; k < plantacoes.Count; k++)
                {
                    // Each field takes the farm's worker counts, so all fields share one setting.
                    plantacoes[k].workerBots = edificio.workerBots;
                    plantacoes[k].workHumanForce = edificio.workHumanForce;
                    // The label comes from the field's own first recipe, the one it was created
                    // with in AddPlantation.
                    SumarioPlantacao sumarioPlantacao = new SumarioPlantacao(plantacoes[k].EquacoesDeProducao[0].Producing.Name, plantacoes[k]);
                    sumarioPlantacao.Location = new Point(locXSumario, locYSumario);
                    this.pnlViewPlantationsFarm.Controls.Add(sumarioPlantacao);
                    sumarioPlantacaos.Add(sumarioPlantacao);
                    locYSumario += sumarioPlantacao.Size.Height + 3;
                }                
                this.Refresh();
            }
        }

        /// <summary>
        /// Adds one field for the recipe whose product name matches. An unknown name does nothing
        /// and shows no message. Wood and stone are checked before the building is validated, and
        /// each failure stops the method with a message to the player.
        /// </summary>
        public void AddPlantation(string nomeAlimento)
        {
            EquacaoDeProducao equacaoAlimentoProducing = equacaoDeProducaoList.Find(k => k.Producing.Name == nomeAlimento);
            if (equacaoAlimentoProducing != null)
            {
                List<Resource> listResourcesWallet = new List<Resource>();
                // The new field's wallet holds 10 "madeira", taken from a fresh default resource
                // list.
                listResourcesWallet.Add(Resource.ResourcesDefault().Find(k => k.Name == "madeira"));
                listResourcesWallet[0].Quantity = 10;
                MyVetor dimsTiles = GridCityImage.instance().dimsTile;
                // The offset moves before any cost check, so a refused attempt still uses up a
                // grid slot. With a tile width of 64, the first two fields get X offsets 67 and
                // 134; the third reaches 201, which is above 192, so it goes back to 0 on a new
                // row.
                locXNextPlantacao += dimsTiles.X + 3;
                if (locXNextPlantacao > 3 * dimsTiles.X)
                {
                    locXNextPlantacao = 0;
                    locYNextPlantacao += dimsTiles.Y;
                }
                // The offset is added to the farm tile's grid vector, with locX in the first
                // component, 0 in the second and locY in the third.
                MyVetor posicaoNovaPlantacao = MyVetor.Add(GridCityImage.instance().vectorsGrid[edificio.posXTile, edificio.posYTile], new MyVetor(new double[3]{locXNextPlantacao, 0, locYNextPlantacao}));
                Building plantacaoAlimentoProductor = new Building(posicaoNovaPlantacao, filePlantationWheat, "plantacaoTrigo",
                "plantação milenar descoberta na Antiguidade", "plantacao", "", listResourcesWallet, new List<EquacaoDeProducao> { equacaoAlimentoProducing }, 0, 0);
                // Each field costs 11 wood and 11 stone, checked against the current player's
                // resources by name.
                double custoMadeira = 10 + 1;
                double custoPedra = 10 + 1;
                if (!UtilAmazonia.ResourceTemSuficiente("madeira", custoMadeira))
                {
                    this.view.mensagens.SendMessage(string.Format("você não tem madeira suficiente para a construção! é preciso x{0} madeira.", custoMadeira));
                    return;
                }
                if (!UtilAmazonia.ResourceTemSuficiente("pedra", custoPedra))
                {
                    this.view.mensagens.SendMessage(string.Format("você não tem pedra suficiente para a construção! é preciso x{0} pedra.", custoPedra));
                    return;
                }
                // The tile coordinates are worked out from the world position, so a field whose
                // offset reaches a neighbouring tile is recorded on that tile.
                plantacaoAlimentoProductor.position = posicaoNovaPlantacao.Clone();
                Point pntTile = UtilAmazonia.CalcTileByPosition(posicaoNovaPlantacao);
                plantacaoAlimentoProductor.posXTile = pntTile.X;
                plantacaoAlimentoProductor.posYTile = pntTile.Y;
                if (Resource.ValidaConstrucao(Game.game.CurrentPlayer, plantacaoAlimentoProductor))
                {
                    // Wood and stone are taken only once the field is accepted.
                    UtilAmazonia.ResourceDebita("madeira", custoMadeira);UtilAmazonia.ResourceDebita("pedra", custoPedra);
                    this.plantacoes.Add(plantacaoAlimentoProductor);
                    view.edificios.Add(plantacaoAlimentoProductor);
                    player.Buildings.Add(plantacaoAlimentoProductor);
                    // The field's picture is wrapped in a new FastBitmapGDI positioned at the
                    // field's 3D point and added to the view's images, so the view draws it.
                    FastBitmapGDI imagePlantationItem = new FastBitmapGDI(plantacaoAlimentoProductor.image.image, 0, 0);
                    plantacaoAlimentoProductor.image = imagePlantationItem;
                    imagePlantationItem.AsANormalImage();
                    imagePlantationItem.SetPos3d(posicaoNovaPlantacao);
                    this.view.images.Add(imagePlantationItem);
                    // adiciona sumario desta plantacao;
                    SumarioPlantacao sumarioPlantacao = new SumarioPlantacao(nomeAlimento, plantacaoAlimentoProductor);
                    sumarioPlantacao.Location = new Point(locXSumario, locYSumario);                    
                    locYSumario += (sumarioPlantacao.Size.Height + 3);                    
                    this.pnlViewPlantationsFarm.Controls.Add(sumarioPlantacao);
                    this.sumarioPlantacaos.Add(sumarioPlantacao);
                    this.Refresh();
                }
                else
                {
                    this.view.mensagens.SendMessage("recursos insuficientes para a construir uma plantação.");
                    this.Refresh();
                }
            }
        }

        private System.ComponentModel.IContainer components = null;
        private Panel pnlEquacoesDeProducao;
        private Button btnIrMercadao;
        private NumericUpDown nmUpDwnHumanWorkers;
        private NumericUpDown nmpUpDwnBotWorkers;
        private Label lblHuamanWorlersSet;
        private Label lblWorkerBotsSet;
        private Panel pnlMercadao;
        private Button btnQuit;
        private ComboBox cmbBoxEquacoesDeProducao;
        private Label lblInfoAlimentoSelecionado;
        private PictureBox pctBxImagemAlimentoSelecionado;
        private Panel pnlGerenciadorTrabalho;
        private Panel pnlViewPlantationsFarm;
        private Button btnAddPlantation;
        private Button btnRemovePlantation;
        private Panel pnlButtons;
        private Label lblDescriptivePlantacoes;
        private PictureBox pctBxImageBuilding;
        private Label label1;

        /// <summary>
        /// Disposes the designer's component container, if there is one, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the child controls and wires their events; the worker up-downs'
        /// ValueChanged handlers are therefore attached before the constructor sets their ranges.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlEquacoesDeProducao = new Panel();
            this.btnIrMercadao = new Button();
            this.nmUpDwnHumanWorkers = new NumericUpDown();
            this.nmpUpDwnBotWorkers = new NumericUpDown();
            this.lblHuamanWorlersSet = new Label();
            this.lblWorkerBotsSet = new Label();
            this.pnlMercadao = new Panel();
            this.btnQuit = new Button();
            this.cmbBoxEquacoesDeProducao = new ComboBox();
            this.lblInfoAlimentoSelecionado = new Label();
            this.pctBxImagemAlimentoSelecionado = new PictureBox();
            this.pnlGerenciadorTrabalho = new Panel();
            this.pnlViewPlantationsFarm = new Panel();
            this.btnAddPlantation = new Button();
            this.btnRemovePlantation = new Button();
            this.pnlButtons = new Panel();
            this.lblDescriptivePlantacoes = new Label();
            this.pctBxImageBuilding = new PictureBox();
            this.label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.nmUpDwnHumanWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmpUpDwnBotWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctBxImagemAlimentoSelecionado)).BeginInit();
            this.pnlGerenciadorTrabalho.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctBxImageBuilding)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlEquacoesDeProducao
            // 
            this.pnlEquacoesDeProducao.AutoScroll = true;
            this.pnlEquacoesDeProducao.BackColor = Color.LightGreen;
            this.pnlEquacoesDeProducao.BorderStyle = BorderStyle.Fixed3D;
            this.pnlEquacoesDeProducao.Location = new Point(179, 38);
            this.pnlEquacoesDeProducao.Name = "pnlEquacoesDeProducao";
            this.pnlEquacoesDeProducao.Size = new Size(800, 200);
            this.pnlEquacoesDeProducao.TabIndex = 0;
            // 
            // btnIrMercadao
            // 
            this.btnIrMercadao.AutoSize = true;
            this.btnIrMercadao.BackColor = Color.LightGreen;
            this.btnIrMercadao.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnIrMercadao.ForeColor = Color.White;
            this.btnIrMercadao.Location = new Point(23, 15);
            this.btnIrMercadao.Name = "btnIrMercadao";
            this.btnIrMercadao.Size = new Size(151, 42);
            this.btnIrMercadao.TabIndex = 1;
            this.btnIrMercadao.Text = "Ir ao Mercado";
            this.btnIrMercadao.UseVisualStyleBackColor = false;
            this.btnIrMercadao.Click += new EventHandler(this.btnIrMercadao_Click);
            // 
            // nmUpDwnHumanWorkers
            // 
            this.nmUpDwnHumanWorkers.Location = new Point(154, 95);
            this.nmUpDwnHumanWorkers.Name = "nmUpDwnHumanWorkers";
            this.nmUpDwnHumanWorkers.Size = new Size(150, 22);
            this.nmUpDwnHumanWorkers.TabIndex = 2;
            this.nmUpDwnHumanWorkers.ValueChanged += new EventHandler(this.nmUpDwnHumanWorkers_ValueChanged);
            // 
            // nmpUpDwnBotWorkers
            // 
            this.nmpUpDwnBotWorkers.Location = new Point(154, 153);
            this.nmpUpDwnBotWorkers.Name = "nmpUpDwnBotWorkers";
            this.nmpUpDwnBotWorkers.Size = new Size(150, 22);
            this.nmpUpDwnBotWorkers.TabIndex = 3;
            this.nmpUpDwnBotWorkers.ValueChanged += new EventHandler(this.nmpUpDwnBotWorkers_ValueChanged);
            // 
            // lblHuamanWorlersSet
            // 
            this.lblHuamanWorlersSet.AutoSize = true;
            this.lblHuamanWorlersSet.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHuamanWorlersSet.Location = new Point(6, 91);
            this.lblHuamanWorlersSet.Name = "lblHuamanWorlersSet";
            this.lblHuamanWorlersSet.Size = new Size(142, 20);
            this.lblHuamanWorlersSet.TabIndex = 4;
            this.lblHuamanWorlersSet.Text = "human workers:";
            // 
            // lblWorkerBotsSet
            // 
            this.lblWorkerBotsSet.AutoSize = true;
            this.lblWorkerBotsSet.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblWorkerBotsSet.Location = new Point(41, 155);
            this.lblWorkerBotsSet.Name = "lblWorkerBotsSet";
            this.lblWorkerBotsSet.Size = new Size(107, 20);
            this.lblWorkerBotsSet.TabIndex = 5;
            this.lblWorkerBotsSet.Text = "worker bots";
            // 
            // pnlMercadao
            // 
            this.pnlMercadao.AutoScroll = true;
            this.pnlMercadao.Location = new Point(1001, 47);
            this.pnlMercadao.Name = "pnlMercadao";
            this.pnlMercadao.Size = new Size(468, 344);
            this.pnlMercadao.TabIndex = 6;
            // 
            // btnQuit
            // 
            this.btnQuit.BackColor = Color.LightGreen;
            this.btnQuit.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnQuit.ForeColor = Color.White;
            this.btnQuit.Location = new Point(23, 80);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new Size(151, 46);
            this.btnQuit.TabIndex = 7;
            this.btnQuit.Text = "QUIT";
            this.btnQuit.UseVisualStyleBackColor = false;
            this.btnQuit.Click += new EventHandler(this.btnQuit_Click);
            // 
            // cmbBoxEquacoesDeProducao
            // 
            this.cmbBoxEquacoesDeProducao.FormattingEnabled = true;
            this.cmbBoxEquacoesDeProducao.Location = new Point(12, 23);
            this.cmbBoxEquacoesDeProducao.Name = "cmbBoxEquacoesDeProducao";
            this.cmbBoxEquacoesDeProducao.Size = new Size(191, 24);
            this.cmbBoxEquacoesDeProducao.TabIndex = 8;
            this.cmbBoxEquacoesDeProducao.SelectedValueChanged += new EventHandler(this.cmbBoxEquacoesDeProducao_SelectedValueChanged);
            // 
            // lblInfoAlimentoSelecionado
            // 
            this.lblInfoAlimentoSelecionado.AutoSize = true;
            this.lblInfoAlimentoSelecionado.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoAlimentoSelecionado.Location = new Point(237, 51);
            this.lblInfoAlimentoSelecionado.Name = "lblInfoAlimentoSelecionado";
            this.lblInfoAlimentoSelecionado.Size = new Size(77, 18);
            this.lblInfoAlimentoSelecionado.TabIndex = 9;
            this.lblInfoAlimentoSelecionado.Text = "alimento:";
            // 
            // pctBxImagemAlimentoSelecionado
            // 
            this.pctBxImagemAlimentoSelecionado.Location = new Point(344, 23);
            this.pctBxImagemAlimentoSelecionado.Name = "pctBxImagemAlimentoSelecionado";
            this.pctBxImagemAlimentoSelecionado.Size = new Size(60, 60);
            this.pctBxImagemAlimentoSelecionado.TabIndex = 10;
            this.pctBxImagemAlimentoSelecionado.TabStop = false;
            // 
            // pnlGerenciadorTrabalho
            // 
            this.pnlGerenciadorTrabalho.BorderStyle = BorderStyle.Fixed3D;
            this.pnlGerenciadorTrabalho.Controls.Add(this.cmbBoxEquacoesDeProducao);
            this.pnlGerenciadorTrabalho.Controls.Add(this.pctBxImagemAlimentoSelecionado);
            this.pnlGerenciadorTrabalho.Controls.Add(this.nmUpDwnHumanWorkers);
            this.pnlGerenciadorTrabalho.Controls.Add(this.lblInfoAlimentoSelecionado);
            this.pnlGerenciadorTrabalho.Controls.Add(this.nmpUpDwnBotWorkers);
            this.pnlGerenciadorTrabalho.Controls.Add(this.lblHuamanWorlersSet);
            this.pnlGerenciadorTrabalho.Controls.Add(this.lblWorkerBotsSet);
            this.pnlGerenciadorTrabalho.Location = new Point(531, 264);
            this.pnlGerenciadorTrabalho.Name = "pnlGerenciadorTrabalho";
            this.pnlGerenciadorTrabalho.Size = new Size(412, 189);
            this.pnlGerenciadorTrabalho.TabIndex = 11;
            // 
            // pnlViewPlantationsFarm
            // 
            this.pnlViewPlantationsFarm.AutoScroll = true;
            this.pnlViewPlantationsFarm.BorderStyle = BorderStyle.Fixed3D;
            this.pnlViewPlantationsFarm.Location = new Point(107, 275);
            this.pnlViewPlantationsFarm.Name = "pnlViewPlantationsFarm";
            this.pnlViewPlantationsFarm.Size = new Size(308, 166);
            this.pnlViewPlantationsFarm.TabIndex = 12;
            // 
            // btnAddPlantation
            // 
            this.btnAddPlantation.AutoSize = true;
            this.btnAddPlantation.BackColor = Color.LightGreen;
            this.btnAddPlantation.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnAddPlantation.ForeColor = Color.White;
            this.btnAddPlantation.Location = new Point(23, 167);
            this.btnAddPlantation.Name = "btnAddPlantation";
            this.btnAddPlantation.Size = new Size(151, 40);
            this.btnAddPlantation.TabIndex = 14;
            this.btnAddPlantation.Text = "Add Plantacao";
            this.btnAddPlantation.UseVisualStyleBackColor = false;
            this.btnAddPlantation.Click += new EventHandler(this.btnAddPlantation_Click);
            // 
            // btnRemovePlantation
            // 
            this.btnRemovePlantation.AutoSize = true;
            this.btnRemovePlantation.BackColor = Color.LightGreen;
            this.btnRemovePlantation.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnRemovePlantation.ForeColor = Color.White;
            this.btnRemovePlantation.Location = new Point(207, 169);
            this.btnRemovePlantation.Name = "btnRemovePlantation";
            this.btnRemovePlantation.Size = new Size(175, 38);
            this.btnRemovePlantation.TabIndex = 15;
            this.btnRemovePlantation.Text = "Remove Plantacao";
            this.btnRemovePlantation.UseVisualStyleBackColor = false;
            this.btnRemovePlantation.Click += new EventHandler(this.btnRemovePlantation_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnIrMercadao);
            this.pnlButtons.Controls.Add(this.btnRemovePlantation);
            this.pnlButtons.Controls.Add(this.btnQuit);
            this.pnlButtons.Controls.Add(this.btnAddPlantation);
            this.pnlButtons.Location = new Point(1001, 397);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(396, 246);
            this.pnlButtons.TabIndex = 16;
            // 
            // lblDescriptivePlantacoes
            // 
            this.lblDescriptivePlantacoes.AutoSize = true;
            this.lblDescriptivePlantacoes.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblDescriptivePlantacoes.Location = new Point(113, 253);
            this.lblDescriptivePlantacoes.Name = "lblDescriptivePlantacoes";
            this.lblDescriptivePlantacoes.Size = new Size(237, 20);
            this.lblDescriptivePlantacoes.TabIndex = 17;
            this.lblDescriptivePlantacoes.Text = "Plantacoes desta Fazenda:";
            // 
            // pctBxImageBuilding
            // 
            this.pctBxImageBuilding.Location = new Point(36, 68);
            this.pctBxImageBuilding.Name = "pctBxImageBuilding";
            this.pctBxImageBuilding.Size = new Size(85, 66);
            this.pctBxImageBuilding.TabIndex = 18;
            this.pctBxImageBuilding.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(30, 30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(93, 20);
            this.label1.TabIndex = 19;
            this.label1.Text = "FAZENDA";
            // 
            // CtrlManagerFarm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pctBxImageBuilding);
            this.Controls.Add(this.lblDescriptivePlantacoes);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlViewPlantationsFarm);
            this.Controls.Add(this.pnlGerenciadorTrabalho);
            this.Controls.Add(this.pnlMercadao);
            this.Controls.Add(this.pnlEquacoesDeProducao);
            this.Name = "CtrlManagerFarm";
            this.Size = new Size(1487, 704);
            ((System.ComponentModel.ISupportInitialize)(this.nmUpDwnHumanWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmpUpDwnBotWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctBxImagemAlimentoSelecionado)).EndInit();
            this.pnlGerenciadorTrabalho.ResumeLayout(false);
            this.pnlGerenciadorTrabalho.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctBxImageBuilding)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Hand-run visual scenarios that build the screen against the static Game.game player.
        /// </summary>
        public class Testes
        {
            public Testes()
            {
                // Only the bonus scenario runs from here; the recipe-loading scenario runs only if
                // called directly.
                CenarioVisualControlShowBonus();
            }

            private void CenarioVisualControlShowBonus()
            {
                View3D view = new View3D();
                // The two bonuses are added to the shared current player, so they stay after the
                // scenario ends.
                Game.game.CurrentPlayer.bonusUpgrades.Add(new BonusGeneric("h2o", 0.5));
                Game.game.CurrentPlayer.bonusUpgrades.Add(new BonusGeneric("co2", 0.2));
                // The farm is the first building from Building.Edificios(); the field below is
                // added only if the player has enough wood and stone and the building is
                // validated.
                CtrlManagerFarm CtrlManagerFarm = new CtrlManagerFarm(Building.Edificios()[0], Game.game.CurrentPlayer, view);                
                CtrlManagerFarm.AddPlantation("alimento repolho");
                view.Controls.Add(CtrlManagerFarm);
                // Index 0 puts the farm screen in front of the view's other controls before the
                // loop starts.
                view.Controls.SetChildIndex(CtrlManagerFarm, 0);
                view.Show();
                view.Loop();
            }

            private void CenarioVisualizacaoCarregamentoEquacoesDeProducao()
            {
                View3D view = new View3D();
                CtrlManagerFarm CtrlManagerFarm = new CtrlManagerFarm(Building.Edificios()[0],Game.game.CurrentPlayer, view);
                CtrlManagerFarm.AddPlantation("alimento repolho");
                // The control is added through the Controls collection initializer and the form is
                // shown modally, so the call blocks until the form is closed.
                Form form = new Form()
                {
                    Location = new System.Drawing.Point(0, 0),
                    Size = new System.Drawing.Size(1400, 600),
                    Controls = { CtrlManagerFarm }
                };
                form.ShowDialog();
            }
        }
    }
}
