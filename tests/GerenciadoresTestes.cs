/*
 * Tests the building manager panels against the shipped data folder, on a fresh Game and player
 * built by the constructor for each test. Each test finds WinForms controls by name with Acha,
 * fires their protected event methods with Dispara, and then checks the player's resources, the
 * research state and the view's children. Some statics are shared across tests: Game.game, the
 * running-research list and CtrlManagerFarm's static lists. Each test resets the ones it reads
 * before building a panel. Dispose puts the catalog farm's workers back and restores the working
 * directory; the "dados" collection keeps these tests from running in parallel with other tests
 * that change the same directory and statics.
 */
using MyGameOfResources3_0.main.City;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.game_items.edificios;
using ProjetoAmazonia.game_items.edificios.Gerenciadores;
using ProjetoAmazonia.main.pesquisas;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Testes.Controles;

namespace Testes
{
    /// <summary>
    /// Os gerenciadores abertos ao clicar duas vezes num edificio da cidade, com os dados de dados/,
    /// num jogo normal (Play); o QUIT de um painel volta ao loop da view, que aqui sai em Show().
    /// </summary>
    [Collection("dados")]
    public class GerenciadoresTestes : IDisposable
    {
        /// <summary>
        /// Captured when the instance is built, before the constructor switches into the data
        /// folder, so Dispose can return to it.
        /// </summary>
        private readonly string dirAnterior = Environment.CurrentDirectory;
        private readonly ModelPlayer jogador;
        private readonly View3D view;

        public GerenciadoresTestes()
        {
            // Must come before new Game() below, so that anything the game reads by relative path
            // comes from the data folder.
            Environment.CurrentDirectory = ColecaoDados.pastaDados;
            // Cleared before the Game is created so each test starts as a normal game; Game.game
            // is static and is replaced for every test.
            Game.isDebug = false;
            Game.game = new Game();
            jogador = Game.game.CurrentPlayer;
            // The player is initialized before any manager panel is built on it.
            jogador.Initialize();
            // The panels are hosted on this test view; per the class comment, its loop exits in
            // Show(), so a QUIT can run without blocking.
            view = new ViewDeTeste();
        }

        public void Dispose()
        {
            // a fazenda do jogador e a do catalogo: os seus trabalhadores voltam aos do catalogo
            Building fazenda = Building.Edificios().Find(k => k.Name == "fazenda");
            // One person and no bots is the farm's starting point that the worker tests count
            // from.
            fazenda.workHumanForce = 1;
            fazenda.workerBots = 0;
            // The view is disposed before the directory is restored, the reverse of the
            // constructor's order.
            view.Dispose();
            Environment.CurrentDirectory = dirAnterior;
        }

        /// <summary>
        /// Controls.Find with true searches every nested child by Name and the first match is cast
        /// to T; no match throws IndexOutOfRangeException and a control of another type throws
        /// InvalidCastException.
        /// </summary>
        private static T Acha<T>(Control pai, string nome) where T : Control
        {
            return (T)pai.Controls.Find(nome, true)[0];
        }

        [Fact]
        public void SpinnerDeBotsDoEdificioVaiAteOsBotsQueOJogadorTem()
        {
            // Index 0 is the farm, the same building Dispose resets.
            Building fazenda = jogador.Buildings[0];
            CtrlManagerBuilding gerente = new CtrlManagerBuilding(fazenda, jogador, view);
            NumericUpDown bots = Acha<NumericUpDown>(gerente, "nmUpDownWorkersBot");
            // Setting Value raises ValueChanged; the test expects the spinner's Maximum to equal
            // the player's whole "worker bot" stock, and the building's workerBots to follow the
            // spinner.
            bots.Value = bots.Maximum;
            Assert.Equal(UtilAmazonia.GetResource("worker bot"), fazenda.workerBots);
        }

        [Fact]
        public void PesquisaIniciadaNoCentroTerminaAposSeuTempoEAplicaBonus()
        {
            jogador.Buildings.Add(Building.Edificios().Find(k => k.Name == "centro de pesquisa industrial"));
            jogador.diarioLog = new ctrlDiario(view);
            // Static research state from earlier tests is cleared: the center count, the running
            // researches and the to-do list, which the manager's constructor must refill because
            // index 0 is read right after it.
            Pesquisa.countCentrosPesquisa = 0;
            Pesquisa.pesquisasEmAndamento.Clear();
            CtrlManagerIndustrialResearchCenter.pesquisasPorFazer = null;
            CtrlManagerIndustrialResearchCenter centro = new CtrlManagerIndustrialResearchCenter(view);
            Pesquisa escolhida = CtrlManagerIndustrialResearchCenter.pesquisasPorFazer[0];
            // a pesquisa dura seu tempo dividido pelas pessoas: 300 ms
            UtilAmazonia.ResourceCredita("pessoa", escolhida.tempoTotalDaPesquisa / 300.0);
            // A left double click at (10,5) in the drawing area starts the first research, which
            // the test expects to add a diary entry.
            Dispara(Acha<PictureBox>(centro, "pctBxAreaDesenhoPesquisasSendoFeitas"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 5, 0));
            Assert.True(jogador.diarioLog.hasItensDiario);

            // An update right after the start must not complete the research yet, since its 300 ms
            // have not passed.
            GerenciadorPesquisas.Update(view);
            Assert.DoesNotContain(escolhida.name, GerenciadorPesquisas.nomesPesquisasCompletadas);

            // The first production bonus of the first reward; its key has the form "recurso
            // madeira", which becomes "madeira" once "recurso" is removed and the rest is trimmed.
            var recompensa = escolhida.rewards[0].bonusProducao.First();
            string recurso = recompensa.Key.Replace("recurso", "").Trim();
            double antes = UtilAmazonia.GetResource(recurso);
            // 400 ms is past the 300 ms duration set by the credited people, so the next update
            // completes the research.
            Thread.Sleep(400);
            GerenciadorPesquisas.Update(view);
            Assert.Contains(escolhida.name, GerenciadorPesquisas.nomesPesquisasCompletadas);
            Assert.Equal(antes + recompensa.Value, UtilAmazonia.GetResource(recurso));
            // Completion also applies the upgrade value, grants the victory points once, and
            // removes the diary entry.
            Assert.Equal(escolhida.bonusUpgrades[0].Valor, jogador.BonusUpgradeDePesquisas(escolhida.bonusUpgrades[0].Name));
            Assert.Equal(escolhida.pontosDeVitoria, jogador.PontosDeVitoria);
            Assert.False(jogador.diarioLog.hasItensDiario);
            Assert.True(escolhida.bonusUpgrades[0].Valor > 1);

            // Roda lets the QUIT return to the view loop; afterwards the center panel must no
            // longer be a child of the view.
            ViewDeTeste.Roda(() => Dispara(Acha<Button>(centro, "btnQuit"), "OnClick", EventArgs.Empty));
            Assert.DoesNotContain(centro, view.Controls.Cast<Control>());
        }

        [Fact]
        public void MercadoDaFazendaVendeOQueAReceitaConsomeEOCampoProduzNoTurno()
        {
            Building fazenda = jogador.Buildings[0];
            // The static recipe list is nulled so that the manager rebuilds it from this farm and
            // not from an earlier test.
            CtrlManagerFarm.equacaoDeProducaoList = null;
            CtrlManagerFarm gerente = new CtrlManagerFarm(fazenda, jogador, view);
            // Each recipe image held by the manager must have the same width as one built directly
            // for the same farm and index.
            for (int k = 0; k < fazenda.EquacoesDeProducao.Count; k++)
                Assert.Equal(new CtrlImagemEquacaoDeProducao(fazenda, k).pctBxImagemEquacao.Width, CtrlManagerFarm.ctrlImagemEquacaoDeProducao[k].pctBxImagemEquacao.Width);

            // o aipo consome h2o 15, terra 1 e co2 3, e o jogo comeca sem terra e sem co2
            Dispara(Acha<Button>(gerente, "btnIrMercadao"), "OnClick", EventArgs.Empty);
            // Clicking the market button must leave exactly one CtrlMercadao inside pnlMercadao;
            // Single throws otherwise.
            CtrlMercadao mercado = Acha<Panel>(gerente, "pnlMercadao").Controls.OfType<CtrlMercadao>().Single();
            // One terra and three co2 are bought, each through the first "comprar" button of the
            // item whose nomeRecurso matches.
            foreach (string recurso in new[] { "terra", "co2", "co2", "co2" })
                Dispara(Todos(mercado).OfType<CtrlItemMercado>().Single(k => k.nomeRecurso == recurso).Controls.OfType<Button>().First(b => b.Text == "comprar"), "OnClick", EventArgs.Empty);
            // The expected balance, 100 - 10 - 3 * 10, is 60 carbon credits.
            Assert.Equal(100 - 10 - 3 * 10, UtilAmazonia.GetResource("crédito de carbono"));

            ComboBox receitas = Acha<ComboBox>(gerente, "cmbBoxEquacoesDeProducao");
            // The recipe is selected by its text before the plantation is added, so the new field
            // grows aipo.
            receitas.SelectedIndex = receitas.Items.IndexOf("alimento aipo");
            Dispara(Acha<Button>(gerente, "btnAddPlantation"), "OnClick", EventArgs.Empty);

            // Processing runs over a ToList copy, so the loop does not break if processing changes
            // the building list.
            foreach (Building edificio in jogador.Buildings.ToList())
                Building.ToDoProcessingResouces(jogador, edificio, view);
            // After one turn the field yields 30 aipo and the three co2 bought are all consumed,
            // bringing co2 back to 0.
            Assert.Equal(30, UtilAmazonia.GetResource("alimento aipo"));
            Assert.Equal(0, UtilAmazonia.GetResource("co2"));
        }

        [Fact]
        public void InventarioDoPainelDaFazendaMostraAEnciclopediaSemTirarADaCidade()
        {
            // The city inventory is added to the view before the farm panel is built. A WinForms
            // control has only one parent, so both panels holding one child per default resource
            // shows that the farm panel did not take the city's controls.
            CtrlInventario daCidade = new CtrlInventario(view);
            view.Controls.Add(daCidade);
            CtrlManagerFarm.equacaoDeProducaoList = null;
            CtrlManagerFarm gerente = new CtrlManagerFarm(jogador.Buildings[0], jogador, view);
            int recursos = Resource.ResourcesDefault().Count;
            Assert.Equal(recursos, Acha<Panel>(gerente, "pnlInfoPediaRecursos").Controls.Count);
            Assert.Equal(recursos, Acha<Panel>(daCidade, "pnlInfoPediaRecursos").Controls.Count);
        }

        [Fact]
        public void FazendaReabertaTemSuasReceitasEOQuitTiraOsTrabalhadoresUmaVez()
        {
            Building fazenda = jogador.Buildings[0];
            CtrlManagerFarm.equacaoDeProducaoList = null;
            CtrlManagerFarm gerente = new CtrlManagerFarm(fazenda, jogador, view);
            // The recipe count of the first opening, compared after reopening to detect missing or
            // duplicated recipes.
            int receitas = Acha<ComboBox>(gerente, "cmbBoxEquacoesDeProducao").Items.Count;
            // a fazenda tem 1 pessoa: passa a 2 pessoas e 1 bot
            Acha<NumericUpDown>(gerente, "nmUpDwnHumanWorkers").Value = 2;
            Acha<NumericUpDown>(gerente, "nmpUpDwnBotWorkers").Value = 1;
            // The first QUIT applies the farm's workers: one person more than the starting one,
            // and one bot.
            ViewDeTeste.Roda(() => Dispara(Acha<Button>(gerente, "btnQuit"), "OnClick", EventArgs.Empty));

            CtrlManagerFarm reaberta = new CtrlManagerFarm(fazenda, jogador, view);
            Assert.Equal(receitas, Acha<ComboBox>(reaberta, "cmbBoxEquacoesDeProducao").Items.Count);
            // The reopened panel must show the same recipes in both the combo box and the recipe
            // panel, not one set per opening.
            Assert.Equal(receitas, Acha<Panel>(reaberta, "pnlEquacoesDeProducao").Controls.Count);
            ViewDeTeste.Roda(() => Dispara(Acha<Button>(reaberta, "btnQuit"), "OnClick", EventArgs.Empty));
            // The expected 3 - 1 people and 2 - 1 bots take away only the extra person and the one
            // bot assigned; the second QUIT must not take them again.
            Assert.Equal(3 - 1, UtilAmazonia.GetResource("pessoa"));
            Assert.Equal(2 - 1, UtilAmazonia.GetResource("worker bot"));
        }

        [Fact]
        public void PesquisaComVariasRecompensasDaTodasEOsPontosUmaVez()
        {
            jogador.Buildings.Add(Building.Edificios().Find(k => k.Name == "centro de pesquisa industrial"));
            Pesquisa.countCentrosPesquisa = 0;
            Pesquisa.pesquisasEmAndamento.Clear();
            // Two rewards, the first with two production bonuses, to check that every bonus of
            // every reward is applied.
            BonusProdutction madeiraEPedra = new BonusProdutction(), h2o = new BonusProdutction();
            madeiraEPedra.bonusProducao.Add("recurso madeira", 5);
            madeiraEPedra.bonusProducao.Add("recurso pedra", 7);
            h2o.bonusProducao.Add("recurso h2o", 1);
            // The research is built with 10 victory points and put straight into the running list,
            // without a research center's panel.
            Pesquisa pesquisa = new Pesquisa("p", "d", 0, new List<BonusGeneric>(), madeiraEPedra, h2o) { pontosDeVitoria = 10 };
            Pesquisa.pesquisasEmAndamento.Add(pesquisa);
            double madeira = UtilAmazonia.GetResource("madeira"), pedra = UtilAmazonia.GetResource("pedra");

            // One update completes it: madeira goes up by 5 and pedra by 7, and the points are
            // counted once, so the total is 10, not 20.
            GerenciadorPesquisas.Update(view);
            Assert.Equal(madeira + 5, UtilAmazonia.GetResource("madeira"));
            Assert.Equal(pedra + 7, UtilAmazonia.GetResource("pedra"));
            Assert.Equal(10, jogador.PontosDeVitoria);
        }

        [Fact]
        public void FazendaSemReceitasAbreEOCliqueNumaImagemEscolheSuaReceita()
        {
            Building fazenda = jogador.Buildings[0];
            // The recipe list is emptied before opening. The later assertion indexes
            // fazenda.EquacoesDeProducao[2], so the test expects the manager to fill the list
            // again.
            fazenda.EquacoesDeProducao.Clear();
            CtrlManagerFarm gerente = new CtrlManagerFarm(fazenda, jogador, view);
            // A single left click on the third static recipe image must select that recipe, and
            // the info label must show its produced resource's name.
            Dispara(CtrlManagerFarm.ctrlImagemEquacaoDeProducao[2].pctBxImagemEquacao, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Assert.Equal(fazenda.EquacoesDeProducao[2].Producing.Name, Acha<Label>(gerente, "lblInfoAlimentoSelecionado").Text);
        }

        [Fact]
        public void ImagemDaReceitaAlargaComOBonusDePesquisa()
        {
            Building fazenda = jogador.Buildings[0];
            int semBonus = new CtrlImagemEquacaoDeProducao(fazenda, 0).pctBxImagemEquacao.Width;
            // A bonus of 2 on the resource produced by recipe 0 must make that recipe's image
            // wider than it is without bonuses.
            jogador.bonusUpgrades.Add(new BonusGeneric(fazenda.EquacoesDeProducao[0].Producing.Name, 2));
            Assert.True(new CtrlImagemEquacaoDeProducao(fazenda, 0).pctBxImagemEquacao.Width > semBonus);
        }

        [Fact]
        public void CampoCustaSoSeAceitoMostraSeuLucroESaiDaViewAoSerRemovido()
        {
            CtrlManagerFarm.equacaoDeProducaoList = null;
            CtrlManagerFarm gerente = new CtrlManagerFarm(jogador.Buildings[0], jogador, view);
            ComboBox receitas = Acha<ComboBox>(gerente, "cmbBoxEquacoesDeProducao");
            receitas.SelectedIndex = receitas.Items.IndexOf("alimento aipo");
            // um campo custa 11 madeira e 11 pedra
            UtilAmazonia.ResourceDebita("madeira", UtilAmazonia.GetResource("madeira") - 11);
            UtilAmazonia.ResourceDebita("pedra", UtilAmazonia.GetResource("pedra") - 11);
            int imagens = view.images.Count;
            // The view's image count is taken before the field is added, so that removing the
            // field can be checked against it.
            Dispara(Acha<Button>(gerente, "btnAddPlantation"), "OnClick", EventArgs.Empty);
            Assert.Single(gerente.plantacoes);
            Assert.Equal(0, UtilAmazonia.GetResource("madeira"));

            // 3 pessoas no campo de aipo: lucro 90, seis moedas, alem dos 150 pixels do sumario
            Acha<NumericUpDown>(gerente, "nmUpDwnHumanWorkers").Value = 3;
            Bitmap sumario = (Bitmap)Acha<Panel>(gerente, "pnlViewPlantationsFarm").Controls.OfType<SumarioPlantacao>().Single().pcBxContainer.Image;
            // Scans row 25 from x = 150 to the right edge for any pixel that is not transparent;
            // Math.Max avoids a negative count, which Enumerable.Range rejects, when the image is
            // narrower than 150.
            Assert.Contains(Enumerable.Range(150, Math.Max(0, sumario.Width - 150)), x => sumario.GetPixel(x, 25).A > 0);

            Dispara(Acha<Button>(gerente, "btnRemovePlantation"), "OnClick", EventArgs.Empty);
            // Removing the field must also remove its images from the view, bringing the count
            // back to what it was.
            Assert.Equal(imagens, view.images.Count);
        }

        [Fact]
        public void EstradaComecaNoPontoMaisPertoESemPedraNaoFazNada()
        {
            // The isometric factor and layout must be set before BuildGrid, because the screen
            // points in the comment below depend on them.
            MyTransformacaoIsometrica.FactorIsometrico = 3;
            MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.paraDeitadaLaizq;
            UtilAmazonia.BuildGrid(view, new MyVetor(20, 200, 20), 15, 15);
            CtrlManagerPavimentadorDeEstrada estrada = new CtrlManagerPavimentadorDeEstrada(view);
            // a estrada de (9,9) a (12,9) custa 3 pedras
            UtilAmazonia.ResourceDebita("pedra", UtilAmazonia.GetResource("pedra") - 3);

            // na tela, (400,100) cai no ponto (300,0,300) do grid, mais perto do (9,9); (525,105) no (12,9)
            estrada.MouseMove(null, new MouseEventArgs(MouseButtons.Left, 2, 400, 100, 0));
            estrada.MouseDoubleClick(null, new MouseEventArgs(MouseButtons.Left, 2, 400, 100, 0));
            estrada.MouseMove(null, new MouseEventArgs(MouseButtons.Left, 2, 525, 105, 0));
            estrada.MouseDoubleClick(null, new MouseEventArgs(MouseButtons.Left, 2, 525, 105, 0));
            // A third double click after the stone is spent must not build a second road;
            // Assert.Single returns the only road for the point checks.
            estrada.MouseDoubleClick(null, new MouseEventArgs(MouseButtons.Left, 2, 525, 105, 0));

            RoadImage feita = Assert.Single(view.estradas);
            Assert.Equal(new Point(9, 9), feita.pntInicio);
            Assert.Equal(new Point(12, 9), feita.pntFim);
            Assert.Equal(0, UtilAmazonia.GetResource("pedra"));
        }
    }
}
