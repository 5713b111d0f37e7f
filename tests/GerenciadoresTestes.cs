using ProjetoAmazonia.game_items;
using ProjetoAmazonia.game_items.edificios;
using ProjetoAmazonia.game_items.edificios.Gerenciadores;
using ProjetoAmazonia.main.pesquisas;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Testes
{
    /// <summary>
    /// Os gerenciadores abertos ao clicar duas vezes num edificio da cidade, com os dados de dados/.
    /// </summary>
    [Collection("dados")]
    public class GerenciadoresTestes : IDisposable
    {
        private readonly string dirAnterior = Environment.CurrentDirectory;
        private readonly ModelPlayer jogador;
        private readonly View3D view;

        public GerenciadoresTestes()
        {
            Environment.CurrentDirectory = ColecaoDados.pastaDados;
            Game.game = new Game();
            jogador = Game.game.CurrentPlayer;
            jogador.Initialize();
            view = new View3D();
        }

        public void Dispose()
        {
            view.Dispose();
            Environment.CurrentDirectory = dirAnterior;
        }

        private static void Dispara(Control controle, string evento, EventArgs e)
        {
            typeof(Control).GetMethod(evento, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controle, new object[] { e });
        }

        private static T Acha<T>(Control pai, string nome) where T : Control
        {
            return (T)pai.Controls.Find(nome, true)[0];
        }

        [Fact]
        public void SpinnerDeBotsDoEdificioVaiAteOsBotsQueOJogadorTem()
        {
            Building fazenda = jogador.Buildings[0];
            CtrlManagerBuilding gerente = new CtrlManagerBuilding(fazenda, jogador, view);
            NumericUpDown bots = Acha<NumericUpDown>(gerente, "nmUpDownWorkersBot");
            bots.Value = bots.Maximum;
            Assert.Equal(UtilAmazonia.GetResource("worker bot"), fazenda.workerBots);
        }

        [Fact]
        public void PesquisaIniciadaNoCentroTerminaAposSeuTempoEAplicaBonus()
        {
            jogador.Buildings.Add(Building.Edificios().Find(k => k.Name == "centro de pesquisa industrial"));
            jogador.diarioLog = new ctrlDiario(view);
            Pesquisa.countCentrosPesquisa = 0;
            Pesquisa.pesquisasEmAndamento.Clear();
            CtrlManagerIndustrialResearchCenter.pesquisasPorFazer = null;
            CtrlManagerIndustrialResearchCenter centro = new CtrlManagerIndustrialResearchCenter(view);
            Pesquisa escolhida = CtrlManagerIndustrialResearchCenter.pesquisasPorFazer[0];
            // a pesquisa dura seu tempo dividido pelas pessoas: 300 ms
            UtilAmazonia.ResourceCredita("pessoa", escolhida.tempoTotalDaPesquisa / 300.0);
            Dispara(Acha<PictureBox>(centro, "pctBxAreaDesenhoPesquisasSendoFeitas"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 5, 0));
            Assert.True(jogador.diarioLog.hasItensDiario);

            GerenciadorPesquisas.Update(view);
            Assert.DoesNotContain(escolhida.name, GerenciadorPesquisas.nomesPesquisasCompletadas);

            var recompensa = escolhida.rewards[0].bonusProducao.First();
            string recurso = recompensa.Key.Replace("recurso", "").Trim();
            double antes = UtilAmazonia.GetResource(recurso);
            Thread.Sleep(400);
            GerenciadorPesquisas.Update(view);
            Assert.Contains(escolhida.name, GerenciadorPesquisas.nomesPesquisasCompletadas);
            Assert.Equal(antes + recompensa.Value, UtilAmazonia.GetResource(recurso));
            Assert.Equal(escolhida.bonusUpgrades[0].Valor, jogador.BonusUpgradeDePesquisas(escolhida.bonusUpgrades[0].Name));
            Assert.Equal(escolhida.pontosDeVitoria, jogador.PontosDeVitoria);
            Assert.False(jogador.diarioLog.hasItensDiario);
        }

        [Fact]
        public void ReceitaEscolhidaNaFazendaProduzNoTurnoSeguinte()
        {
            Building fazenda = jogador.Buildings[0];
            CtrlManagerFarm.equacaoDeProducaoList = null;
            CtrlManagerFarm gerente = new CtrlManagerFarm(fazenda, jogador, view);
            for (int k = 0; k < fazenda.EquacoesDeProducao.Count; k++)
                Assert.Equal(new CtrlImagemEquacaoDeProducao(fazenda, k).pctBxImagemEquacao.Width, CtrlManagerFarm.ctrlImagemEquacaoDeProducao[k].pctBxImagemEquacao.Width);

            ComboBox receitas = Acha<ComboBox>(gerente, "cmbBoxEquacoesDeProducao");
            receitas.SelectedIndex = receitas.Items.IndexOf("alimento aipo");
            Dispara(Acha<Button>(gerente, "btnAddPlantation"), "OnClick", EventArgs.Empty);

            foreach (Building edificio in jogador.Buildings.ToList())
                Building.ToDoProcessingResouces(jogador, edificio, view);
            double producao = fazenda.EquacoesDeProducao[receitas.SelectedIndex].Producing.Quantity;
            Assert.Equal(producao, UtilAmazonia.GetResource("alimento aipo"));
        }
    }
}
