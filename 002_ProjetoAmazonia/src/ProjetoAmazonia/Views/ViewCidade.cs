/*
 * Builds and runs the city screen, a View3D. The constructor stacks the tool palette, the
 * inventory and a row of buttons (TURN, planet map, save game) down a column at x=900, and adds
 * the player's diary. Initiatize registers the view as current, creates the mission spawner and
 * the isometric grid, seeds a grove if the view has no trees, and places the player's buildings on
 * their grid tiles. Each Turn advances the turn counter, runs the story, victory check and
 * research, processes building production with local bonuses, credits carbon from the player's
 * trees, refreshes inventory, diary and missions, and then loops the view again.
 */
using System.Collections.Generic;
using RenderGDIFast.main;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.game_items;
using System.Drawing;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using MathNet.Numerics.LinearAlgebra;
using ProjetoJogoIsometrico1.Game;
using System.Windows.Forms;
using ProjetoAmazonia.Views;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Views;
using ProjetoAmazonia.main;
using ProjetoAmazonia.main.missoes;

namespace ProjetoAmazonia.Views
{
    public class ViewCidade
    {
        /// <summary>
        /// The window every control and image is added to. Initiatize makes it
        /// Game.game.CurrentView3D, and the planet button stores a Clone of it in the planet's main
        /// city local.
        /// </summary>
        public View3D view;

        public class Testes
        {
            /// <summary>
            /// Opens the city scene directly with Game.isDebug set, using the same call order as
            /// normal play: construct, Initiatize, Show, Loop.
            /// </summary>
            public Testes()
            {
                CenarioConstrucaoCidade();
            }
            private void CenarioConstrucaoCidade()
            {
                Game.isDebug = true;
                ViewCidade viewCity = new ViewCidade();
                viewCity.Initiatize();
                viewCity.view.Show();
                viewCity.view.Loop();
            }
        }

        #region Atributos
        /// <summary>
        /// Player reference read at construction. Initiatize, Turn and FormataRecursosTurn use this
        /// copy rather than reading Game.game.CurrentPlayer again.
        /// </summary>
        private ModelPlayer modelJogador { get; set; } = Game.game.CurrentPlayer;
        static System.Drawing.Font fonte = new System.Drawing.Font("arial", 15f);
        public Button btnTurn, btnSAVE_GAME;//botao para passar a vez
        public ProjetoAmazonia.Views.Controls.CtrlPalhetaDeTools ctrlPalhetaDeTools;
        public ProjetoAmazonia.Views.Controls.CtrlInventario ctrlInventario;

        #endregion

        /// <summary>
        /// Each control is positioned from the one placed before it, so changing one size shifts
        /// everything after it. The inventory sits 5 pixels below the palette, TURN 20 pixels below
        /// the inventory, the planet and save buttons to the right on TURN's row, and the diary to
        /// the right of the save button.
        /// </summary>
        public ViewCidade()
        {
            modelJogador = Game.game.CurrentPlayer;
            view = new View3D();

            ctrlPalhetaDeTools = new Controls.CtrlPalhetaDeTools(view);
            ctrlPalhetaDeTools.Location = new Point(900, 50);
            view.Controls.Add(ctrlPalhetaDeTools);

            //inventario
            ctrlInventario = new Controls.CtrlInventario(view);
            // For example, with the palette at y=50 and 200 high, the inventory starts at y=255.
            ctrlInventario.Location = new Point(900, ctrlPalhetaDeTools.Location.Y + ctrlPalhetaDeTools.Size.Height + 5);
            ctrlInventario.LoadInventarioPlayer();
            view.Controls.Add(ctrlInventario);

            //botao TURN
            btnTurn = new Button() { BackColor = Color.CadetBlue, ForeColor = Color.White, Text = "TURN", Font = fonte, Location = new Point(900, ctrlInventario.Location.Y + ctrlInventario.Size.Height + 20) };

            //botao para ir ao mapa planetario
            view.btnGoToPlanetMap = new Button() { BackColor = Color.CadetBlue, ForeColor = Color.White, Text = "TO planet", AutoSize = true, Font = fonte, Location = new Point(btnTurn.Left + btnTurn.Size.Width + 5, btnTurn.Top) };
            //botao para salvar o jogo
            btnSAVE_GAME = new Button() { BackColor = Color.CadetBlue, ForeColor = Color.White, Text = "SAVE GAME", AutoSize = true, Font = fonte, Location = new Point(view.btnGoToPlanetMap.Left + view.btnGoToPlanetMap.Width + 10, view.btnGoToPlanetMap.Top) };
            btnSAVE_GAME.MouseClick += BtnSAVE_GAME_MouseClick;


            //criando o diario de log do jogador, caso ele ainda nao tenha um
            if (Game.game.CurrentPlayer != null && Game.game.CurrentPlayer.diarioLog == null)
            {
                Game.game.CurrentPlayer.diarioLog = new Controls.ctrlDiario(view);
                Game.game.CurrentPlayer.diarioLog.Location = new Point(btnSAVE_GAME.Left + btnSAVE_GAME.Size.Width + 5, btnSAVE_GAME.Top);
                Game.game.CurrentPlayer.diarioLog.Visible = false;
            }
            view.mensagens.Location = new Point(50, 600);


            btnTurn.MouseClick += BtnTurn_MouseClick;
            view.btnGoToPlanetMap.MouseClick += BtnGoToMapaPlanetario_MouseClick;

            //adicionando itens ao form
            view.Name = "cidade";

            view.Controls.Add(btnTurn);
            view.Controls.Add(view.btnGoToPlanetMap);
            view.Controls.Add(btnSAVE_GAME);
            view.Controls.Add(Game.game.CurrentPlayer.diarioLog);
        }
        /// <summary>
        /// Copies the view's current trees, buildings and roads into the player's main city local
        /// before Game.SAVE, so the file holds the scene as it is now. Refresh makes the "SAVING
        /// GAME..." message appear before the write.
        /// </summary>
        private void BtnSAVE_GAME_MouseClick(object sender, MouseEventArgs e)
        {
            view.mensagens.SendMessage("SAVING GAME...");
            view.Refresh();
            ////atualizand os objetos presentes sobre o planeta
            Game.game.CurrentPlayer.localCidadePrincipal.viewLocal.arvores= view.arvores;
            Game.game.CurrentPlayer.localCidadePrincipal.viewLocal.edificios = view.edificios;
            Game.game.CurrentPlayer.localCidadePrincipal.viewLocal.estradas = view.estradas;

            Game.game.SAVE(ConfigGame.fileNameSavePlayerData, ConfigGame.fileNameSavePlanetsData);
            view.mensagens.SendMessage("GAME SAVED.");
        }
        private void BtnGoToMapaPlanetario_MouseClick(object sender, MouseEventArgs e)
        {
            //o diario do jogador volta na proxima cidade: sai antes que o Close o descarte junto com a view
            view.Controls.Remove(Game.game.CurrentPlayer.diarioLog);
            view.Close();
            //caso ainda não tenha um planeta atribuido ele atribui um planeta padrao, Terra
            if (Game.game.CurrentPlanet == null) { Game.game.CurrentPlanet = Planeta.planetas[0]; }
            Game.game.CurrentMapaPlanetario = new ViewMapaPlanetario("mapas planetarios/terra.png");
            ////buscando o indice do local incluido na view do player
            int indexLocal = Game.game.CurrentMapaPlanetario.locais.FindIndex(k => k.Name == "cidadePrincipal");
            if (indexLocal >= 0)
            {
                // The standard location is set before the Clone so the stored view reopens at
                // ConfigGame.locationView3D.
                view.Location = ConfigGame.locationView3D;
                Game.game.CurrentPlanet.locais[indexLocal].viewLocal = this.view.Clone();
            }

            Game.game.CurrentMapaPlanetario.Show();
            Game.game.CurrentMapaPlanetario.Loop();
        }
        private void BtnTurn_MouseClick(object sender, MouseEventArgs e)
        {
            Turn();
        }

        public void Loop()
        {
            view.Show();
            view.Loop();

        }
        public void Initiatize()
        {
            // Must run after the constructor and before Loop, because the grid, trees and
            // buildings are added to view here.
            if (Game.game != null) { Game.game.CurrentView3D = view; }

            view.BackColor = Color.Black;

            Game.game.spawMissoes = new SpawMissoes(view);
            //// inicializando o grid isometrico
            UtilAmazonia.BuildGrid(view, ConfigGame.positionGrid, ConfigGame.pntSizeGridLocal.X, ConfigGame.pntSizeGridLocal.Y);


            //adicionando imagens ao grid do modo CIRCULAR
            if (view.arvores.Count == 0)
            {
                view.arvores = UtilAmazonia.BuildUmBosque(1, this.lstFileNameImagesArvore, view);
            }

            // Buildings are placed only when the view has none, which avoids adding the player's
            // buildings twice.
            if (view.edificios.Count == 0 && modelJogador.Buildings != null && modelJogador.Buildings.Count > 0)
            {
                for (int i = 0; i < modelJogador.Buildings.Count; i++)
                {
                    MyVetor posTile = view.grid.vectorsGrid[modelJogador.Buildings[i].posXTile, modelJogador.Buildings[i].posYTile];
                    // Tile position is made relative to the camera's 3D coordinates and then
                    // raised by the building's height so its base rests on the tile. For example,
                    // a tile at Y=100 and a building 40 high gives an image Y of 60.
                    MyVetor posLocal = MyVetor.Sub(posTile, view.camera.GetCoords3D());
                    posLocal.Y -= modelJogador.Buildings[i].dims.Y;
                    modelJogador.Buildings[i].image.SetPos3d(posLocal);
                    modelJogador.Buildings[i].position = posLocal.Clone();
                    view.images.Add(modelJogador.Buildings[i].image);
                    view.edificios.Add(modelJogador.Buildings[i]);
                }
            }
        }


        private List<string> lstFileNameImagesArvore = new List<string>() { @"images tree/plantas tropicais/plavor.png", @"images tree/plantas tropicais/flatos.png", @"images tree/plantas tropicais/privia.png" };
        private MyVetor positionGrid = new MyVetor(new double[] { 20, 20, 20 });

        /// <summary>
        /// The turn number is incremented before anything else, so story, research and missions all
        /// see the new value.
        /// </summary>
        public void Turn()
        {
            ConfigGame.turnoCurrent++;
            //reiniciando os ultimos logs
            view.mensagens.ClearMessages();

            //roda a historia durante o jogo
            Game.game.GerenciadorDeHistoria.Update(view);

            //avalia se o jogo foi completado
            GameCompletado();

            //atualizando os status das pesquisas a cada turno
            ProjetoAmazonia.main.pesquisas.GerenciadorPesquisas.Update(view);

            //rodando o ciclo de producao e consumo de recursos e produzindo os habitantes
            List<bool> stayProducing = new List<bool>();
            // stayProducing runs parallel to Buildings by index. A building whose resources could
            // not be processed is flagged false and gets a stop message.
            for (int i = 0; i < modelJogador.Buildings.Count; i++)
            {
                stayProducing.Add(true);
                if (!Building.ToDoProcessingResouces(modelJogador, modelJogador.Buildings[i], this.view))
                {
                    view.mensagens.SendMessage("edificio:  " + modelJogador.Buildings[i].Name + " parou sua producao por falta de recursos");
                    stayProducing[i] = false;
                }
                else //havendo recursos suficientes ele ira produzir e tambem avalia se no local ha bonus de produzao ou nao
                     //se o planeta nao for nulo ele avalia os bonus de producao dos edificios e acrescenta os recursos extra nos atributos do jogador
                if (Game.game.CurrentPlanet != null && modelJogador.Buildings[i].EquacoesDeProducao != null)
                { 
                        ProjetoAmazonia.objetos_game.LocalGameMapaPlanetario localPlanet = Game.game.CurrentPlanet.locais[Game.game.IndexCurrentLocal];
                        for (int j = 0; j < modelJogador.Buildings[i].EquacoesDeProducao.Count; j++)
                        {
                            Resource resQuantProduzida = modelJogador.Buildings[i].EquacoesDeProducao[j].Producing;
                            foreach (var item in localPlanet.bonusLocal.bonusProducao)
                            {
                                if (item.Key == resQuantProduzida.Name)
                                {
                                    UtilAmazonia.ResourceCredita(resQuantProduzida.Name, resQuantProduzida.Quantity * item.Value / 100);
                                }
                            }
                        }
                    
                }
            }
            // Summaries are sent in a second pass, after all production has run, and only for
            // buildings still producing.
            for (int i = 0; i < modelJogador.Buildings.Count; i++)
            {
                if (stayProducing[i]) { view.mensagens.SendMessage($"{FormataRecursosTurn(modelJogador.Buildings[i])}  "); }
            }

            // Every tree of the player credits its creditosCarbono as "crédito de carbono" every
            // turn, and the total is reported in one message. The flag is set whenever the list
            // has at least one tree.
            if (modelJogador.arvores != null && modelJogador.arvores.Count > 0)
            {
                double sequestroDeCarbono = 0;
                bool hasArvoreEstocandoCarbono = false;
                for (int i = 0; i < modelJogador.arvores.Count; i++)
                {
                    hasArvoreEstocandoCarbono = true;
                    sequestroDeCarbono += modelJogador.arvores[i].creditosCarbono;
                    UtilAmazonia.ResourceCredita("crédito de carbono", modelJogador.arvores[i].creditosCarbono);
                }
                if (hasArvoreEstocandoCarbono) { view.mensagens.SendMessage("suas arvores sequestraram " + sequestroDeCarbono.ToString("N1") + " créditos de carbono"); }
            }
            if (ctrlInventario != null) { ctrlInventario.Atualiza(Game.game.CurrentPlayer); ctrlInventario.Refresh(); }

            //verifica se existe algum log no diario e o habilita o diario para abrir na tela
            if (Game.game.CurrentPlayer.diarioLog.hasItensDiario) { Game.game.CurrentPlayer.diarioLog.Visible = true; }
            else { Game.game.CurrentPlayer.diarioLog.Visible = false; }

            // Existing missions are updated before new ones are generated.
            Game.game.spawMissoes.Update();
            Game.game.spawMissoes.GenerateMissions();

            // Turn ends by showing and looping the view again.
            this.Loop();
        }
        /// <summary>
        /// Builds one line per building: each production equation gives "produziu: name xN
        /// consumiu:" followed by its consumed resources, separated by commas with none after the
        /// last. Equations follow one another with no separator, and quantities are rounded with
        /// N0.
        /// </summary>
        public string FormataRecursosTurn(Building edificio)
        {
            string text = edificio.Name + "  ";
            for (int i = 0; i < edificio.EquacoesDeProducao.Count; i++)
            {
                text += "produziu: " + edificio.EquacoesDeProducao[i].Producing.Name + "  x" + edificio.EquacoesDeProducao[i].Producing.Quantity.ToString("N0");
                text += " consumiu:  ";

                for (int j = 0; j < edificio.EquacoesDeProducao[i].Consuming.Count; j++)
                {
                    text += edificio.EquacoesDeProducao[i].Consuming[j].Name + ":  x" + edificio.EquacoesDeProducao[i].Consuming[j].Quantity.ToString("N0");
                    if (j < edificio.EquacoesDeProducao[i].Consuming.Count - 1) { text += ","; }
                }
            }
            return text;
        }



        ///// completando o jogo por pontos , em um jogo mais completo sera necessario completar todas as musicas de um determinado ecossistema
        private void GameCompletado()
        {
            if (Game.game.CurrentPlayer.PontosDeVitoria >= 5000)
            {
                MenuGameOver gameOver = new MenuGameOver();
                view.Controls.Add(gameOver);
                view.Controls.SetChildIndex(gameOver, 0);
                view.Show();
                view.Loop();
            }
        }


    }
}
