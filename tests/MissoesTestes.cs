/*
 * Tests missions, the story slides and the game-over score on a ViewDeTeste in the data folder.
 * The constructor creates a new Game, points its current view and the player's diary at the test
 * view, clears the static list of running missions, and builds the SpawMissoes whose Update checks
 * and closes the missions. Aceita runs a mission's offer, clicks Yes on the Modal that the offer
 * left on the view, and returns the newest running mission. Tests that change the static turn
 * counter or the completed-research names restore them in finally blocks.
 */
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.main;
using ProjetoAmazonia.main.missoes;
using ProjetoAmazonia.main.pesquisas;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static ProjetoJogoIsometrico1.Game.Missoes;

namespace Testes
{
    /// <summary>
    /// Missions, story and game over, run in the shipped dados/ folder, on a ViewDeTeste.
    /// </summary>
    [Collection("dados")]
    public class MissoesTestes : IDisposable
    {
        readonly string dirAnterior = Directory.GetCurrentDirectory();
        readonly ViewDeTeste view;
        readonly SpawMissoes spaw;

        public MissoesTestes()
        {
            Directory.SetCurrentDirectory(ColecaoDados.pastaDados);
            Game.game = new Game();
            view = new ViewDeTeste();
            Game.game.CurrentView3D = view;
            Game.game.CurrentPlayer.diarioLog = new ctrlDiario(view);
            // The running-mission list is static, so it is cleared here and again in Dispose to
            // keep missions from moving between tests.
            UmaMissao.missoesAcontecendo.Clear();
            spaw = new SpawMissoes(view);
        }

        public void Dispose()
        {
            UmaMissao.missoesAcontecendo.Clear();
            Directory.SetCurrentDirectory(dirAnterior);
        }

        static void Roda(Action a) { ViewDeTeste.Roda(a); }

        /// <summary>Runs the offer and presses its Yes button; returns the accepted mission.</summary>
        UmaMissao Aceita(Action oferta)
        {
            Roda(oferta);
            Modal modal = null;
            // If several Modals are present, the last one in the view's Controls is used; with
            // none, modal stays null and the next line throws.
            foreach (Control c in view.Controls) if (c is Modal m) modal = m;
            // OnClick is protected on Control, so it is reached by reflection with NonPublic and
            // Instance and called on the btnSim child.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(modal.Controls["btnSim"], new object[] { EventArgs.Empty });
            Assert.DoesNotContain(modal, view.Controls.Cast<Control>());
            // Accepting is expected to append the mission, so the last entry is the one just
            // accepted.
            return UmaMissao.missoesAcontecendo[UmaMissao.missoesAcontecendo.Count - 1];
        }

        [Fact]
        public void MissaoAceitaVaiAoDiarioECumpridaPagaUmaVez()
        {
            UmaMissao missao = Aceita(() => new MissaoProduzirRecursos("h2o", 300, view));
            Assert.True(Game.game.CurrentPlayer.diarioLog.hasItensDiario);

            // 300 h2o, exactly the target amount, must not complete the mission or pay anything.
            UtilAmazonia.ResourceCredita("h2o", 300);
            spaw.Update();
            Assert.Contains(missao, UmaMissao.missoesAcontecendo);
            Assert.Equal(0, UtilAmazonia.GetResource("crédito de carbono"));

            UtilAmazonia.ResourceCredita("h2o", 1);
            spaw.Update();
            // A second update after the payment must not pay again; the total stays 200.
            spaw.Update();
            Assert.Equal(200, UtilAmazonia.GetResource("crédito de carbono"));
            Assert.Empty(UmaMissao.missoesAcontecendo);
            Assert.False(Game.game.CurrentPlayer.diarioLog.hasItensDiario);
        }

        [Fact]
        public void MissaoExpiradaFalhaSemRecompensa()
        {
            UmaMissao missao = Aceita(() => new MissaoProduzirRecursos("h2o", 300, view));
            UtilAmazonia.ResourceCredita("h2o", 301);
            // A deadline one unit before now makes the mission fail, even with 301 h2o in stock.
            missao.dataTermino = UmaMissao.GetTimeTotal() - 1;
            spaw.Update();
            Assert.Empty(UmaMissao.missoesAcontecendo);
            Assert.Equal(0, UtilAmazonia.GetResource("crédito de carbono"));
            Assert.False(Game.game.CurrentPlayer.diarioLog.hasItensDiario);
        }

        [Fact]
        public void PlantarContaAsArvoresPlantadasEPagaWorkerBots()
        {
            Aceita(() => new MissaoPlantarMaisDe20Arvores(3, 5, view));
            // With 2 of the 3 trees planted, the mission stays open; the third tree completes it
            // and pays 5 bots.
            MissaoPlantarMaisDe20Arvores.plantasPlantadas = 2;
            spaw.Update();
            Assert.Single(UmaMissao.missoesAcontecendo);
            MissaoPlantarMaisDe20Arvores.plantasPlantadas++;
            spaw.Update();
            Assert.Equal(5, UtilAmazonia.GetResource("worker bot"));
        }

        [Fact]
        public void ConstruirEdificiosOfereceTodosOsEdificiosEPagaPontosDeVitoria()
        {
            // Twenty missions are accepted, then five of each of the four building kinds are
            // added, so one update closes all twenty missions for 2000 points in all.
            for (int i = 0; i < 20; i++)
                Aceita(() => new MissaoConstruirEdificios(view, 10));
            foreach (string nome in new[] { "fábrica", "fazenda", "centro de pesquisa industrial", "condominio" })
                for (int i = 0; i < 5; i++)
                    Game.game.CurrentPlayer.Buildings.Add(Building.Edificios().Find(k => k.Name == nome));
            spaw.Update();
            Assert.Empty(UmaMissao.missoesAcontecendo);
            Assert.Equal(2000, Game.game.CurrentPlayer.PontosDeVitoria);
        }

        [Fact]
        public void ArvoresDeTamanhoMedioContaSoAsAltasEPagaCreditos()
        {
            UmaMissao missao = Aceita(() => new Missao20ArvoresDeTamanhoMedio(view, 2));
            Assert.Contains("cultive até 2 árvores", missao.Description);
            ModelPlayer p = Game.game.CurrentPlayer;
            // Heights of 30 and 10: only one tree counts at first, so the mission for 2 stays open
            // until the second tree is raised to 25.
            foreach (double altura in new[] { 30, 10 })
                p.arvores.Add(new Arvore("images tree/plantas tropicais/flatos.png", new MyVetor(10, altura, 10), p, new MyVetor(0, 0, 0)));
            spaw.Update();
            Assert.Single(UmaMissao.missoesAcontecendo);

            p.arvores[1].dims = new MyVetor(10, 25, 10);
            spaw.Update();
            Assert.Equal(500, UtilAmazonia.GetResource("crédito de carbono"));
        }

        [Fact]
        public void NovaMissaoSoVemTresMinutosEMeioDepoisDaUltima()
        {
            // Ten back-to-back generations may leave at most one offer on the view.
            for (int i = 0; i < 10; i++)
                Roda(spaw.GenerateMissions);
            Assert.InRange(view.Controls.OfType<Modal>().Count(), 0, 1);
        }

        [Fact]
        public void MissaoSalvaVoltaComSeuPrazoEPagaSoSeCumpridaNoPrazo()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "amazonia_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            // Files are saved and read relative to a throwaway current folder.
            Directory.SetCurrentDirectory(pasta);
            try
            {
                new Resource("h2o", "alimento essencial", "alimento").SAVE();
                MissaoProduzirRecursos salva = new MissaoProduzirRecursos { recurso = new Resource("h2o", "", ""), qtdRecurso = 300, reward = "h2o", qtdRecompensa = 50 };
                salva.dataInicio = UmaMissao.GetTimeTotal();
                // The deadline is 60000 after the start, and the loaded copy must keep the same
                // value.
                salva.dataTermino = salva.dataInicio + 60000;
                salva.SAVE(pasta, "missao");
                MissaoProduzirRecursos lida = MissaoProduzirRecursos.LOAD(pasta, "missao");
                Assert.Equal(salva.dataTermino, lida.dataTermino);
                new UmaMissao("base", "", 15).SAVE(pasta, "base");
                UmaMissao.LOAD(pasta, "base");
                // os arquivos lidos podem ser salvos de novo
                salva.SAVE(pasta, "missao");
                new UmaMissao("base", "", 15).SAVE(pasta, "base");

                lida.view = view;
                UtilAmazonia.ResourceCredita("h2o", 301);
                // Past the deadline nothing is paid, and h2o stays at 301.
                lida.dataTermino = UmaMissao.GetTimeTotal() - 1;
                lida.TerminoMissao(view);
                Assert.Equal(301, UtilAmazonia.GetResource("h2o"));
                lida.dataTermino = UmaMissao.GetTimeTotal() + 60000;
                lida.TerminoMissao(view);
                // Within the deadline the reward of 50 h2o is paid: 301 + 50 = 351.
                Assert.Equal(351, UtilAmazonia.GetResource("h2o"));
            }
            finally
            {
                // The working folder is moved back to the data folder before the temp folder is
                // deleted, because Windows does not delete a folder that is the current directory.
                Directory.SetCurrentDirectory(ColecaoDados.pastaDados);
                Directory.Delete(pasta, true);
            }
        }

        [Fact]
        public void HistoriaMostraSeusSlidesNosSeusTurnosEAposSuasPesquisas()
        {
            List<int> turnos = new List<int>();
            CtrlContaAHistoria inicio = null;
            int antes = ConfigGame.turnoCurrent;
            try
            {
                GerenciadorPesquisas.nomesPesquisasCompletadas.Add("usinas sustentáveis");
                ConfigGame.turnoCurrent = 4;
                // With "usinas sustentáveis" completed at turn 4, two updates must show its slide
                // once, not twice.
                Roda(() => Game.game.GerenciadorDeHistoria.Update(view));
                Roda(() => Game.game.GerenciadorDeHistoria.Update(view));
                Assert.Single(view.Controls.Cast<Control>(), c => c is CtrlContaAHistoria);
                GerenciadorPesquisas.nomesPesquisasCompletadas.Clear();

                for (int t = 1; t <= 60; t++)
                {
                    int n = view.Controls.Count;
                    ConfigGame.turnoCurrent = t;
                    Roda(() => Game.game.GerenciadorDeHistoria.Update(view));
                    // A turn is recorded when an update adds a control to the view.
                    if (view.Controls.Count > n) turnos.Add(t);
                    // Relies on the slide shown at turn 3 being the first control in the view.
                    if (t == 3) inicio = (CtrlContaAHistoria)view.Controls[0];
                }
            }
            finally { ConfigGame.turnoCurrent = antes; GerenciadorPesquisas.nomesPesquisasCompletadas.Clear(); }
            Assert.Equal(new[] { 3, 15, 25, 35, 55 }, turnos);
            Assert.Equal(3, inicio.Controls.Count);
            Assert.Contains("O comeco", ((RichTextBox)inicio.Controls[0].Controls["rctBxTextoDeHistoria"]).Text);
        }

        [Fact]
        public void TurnoDaHistoriaMostraOsSlidesESegueComAProducaoEOsCreditos()
        {
            ModelPlayer p = Game.game.CurrentPlayer;
            EquacaoDeProducao eq = new EquacaoDeProducao();
            eq.AddResoucePRODUTO("alimento", 10);
            // A farm whose only recipe produces 10 alimento and consumes nothing, and one tree, so
            // the turn's production and credits are easy to predict.
            p.Buildings.Add(new Building(new MyVetor(0, 0, 0), "edificios/fazenda hidroponica2.png", "fazenda", "", "", "", new List<Resource>(), new List<EquacaoDeProducao> { eq }));
            p.arvores.Add(new Arvore("images tree/plantas tropicais/flatos.png", new MyVetor(10, 20, 10), p, new MyVetor(0, 0, 0)));
            ViewCidade cidade = new ViewCidade();
            cidade.view = view;
            Game.game.spawMissoes = spaw;
            int antes = ConfigGame.turnoCurrent;
            try
            {
                ConfigGame.turnoCurrent = 2;
                // The turn starts from turn 2 and must show a story slide and still run production
                // and tree credits.
                Roda(cidade.Turn);
            }
            finally { ConfigGame.turnoCurrent = antes; }
            Assert.Contains(view.Controls.Cast<Control>(), c => c is CtrlContaAHistoria);
            Assert.Equal(10, UtilAmazonia.GetResource("alimento"));
            // uma arvore da altura media sequestra 1 credito por turno
            Assert.Equal(1, UtilAmazonia.GetResource("crédito de carbono"));
        }

        [Fact]
        public void GameOverSomaAsLinhasDaPontuacao()
        {
            UtilAmazonia.ResourceCredita("crédito de carbono", 100);
            UtilAmazonia.ResourceCredita("pessoa", 2);
            UtilAmazonia.ResourceCredita("worker bot", 1);
            Game.game.CurrentPlayer.Buildings.Add(Building.Edificios()[0]);
            MenuGameOver menu = new MenuGameOver();
            // 100*3 credits + 2*100 research + 2*25 citizens + 1*50 bots + 1*50 buildings
            Assert.Equal("TOTAL: 650", menu.Controls["lblTotalScore"].Text);
        }
    }
}
