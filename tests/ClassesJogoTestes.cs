/*
 * xUnit tests that open the market from the tool palette and buy a resource, round-trip production
 * recipes, buildings, resources and the player through their SAVE/LOAD methods, and drive the
 * journal control. Each test gets a fresh instance. The constructor points the working directory
 * at the shared data folder, replaces the static Game.game, credits 100 carbon credits and opens a
 * View3D. Dispose undoes the directory change and deletes a per-instance temp folder. Tests that
 * write files create that folder first; those that also switch into it must switch back before
 * reading relative data.
 */
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Testes.Controles;

namespace Testes
{
    /// <summary>
    /// Mercado, diario e os arquivos de receitas, edificios, recursos e jogador, na pasta dados/.
    /// </summary>
    [Collection("dados")]
    public class ClassesJogoTestes : IDisposable
    {
        /// <summary>
        /// The currency resource. The constructor credits 100 of it, and the market test expects it
        /// to be absent from the rows and to drop to 90 after one purchase.
        /// </summary>
        const string credito = "crédito de carbono";
        readonly string dirAnterior = Directory.GetCurrentDirectory();
        readonly View3D view;
        /// <summary>
        /// Unique per test instance: the "N" format gives 32 hex digits with no hyphens. Only the
        /// saving tests create it, so Dispose checks that it exists before deleting.
        /// </summary>
        readonly string pasta = Path.Combine(Path.GetTempPath(), "amazonia_" + Guid.NewGuid().ToString("N"));

        public ClassesJogoTestes()
        {
            // Relative paths such as the building list and resource files resolve against the data
            // folder from here on.
            Directory.SetCurrentDirectory(ColecaoDados.pastaDados);
            // The static game is replaced before crediting, so every test starts from the same 100
            // credits whatever earlier tests bought.
            Game.game = new Game();
            UtilAmazonia.ResourceCredita(credito, 100);
            view = new View3D();
        }

        public void Dispose()
        {
            view.Dispose();
            // Restores the directory captured before the constructor changed it, so tests in other
            // classes find their own relative paths.
            Directory.SetCurrentDirectory(dirAnterior);
            if (Directory.Exists(pasta)) Directory.Delete(pasta, true);
        }

        /// <summary>O jogo como roda na maquina do autor: virgula decimal.</summary>
        static void EmPtBR(Action a)
        {
            // pt-BR formats and parses doubles with a comma, so 2.5 is written as "2,5". The
            // finally block puts the culture back even when an assertion inside throws.
            CultureInfo antes = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try { a(); }
            finally { Thread.CurrentThread.CurrentCulture = antes; }
        }

        static void Clica(Control c, string texto)
        {
            Dispara(Todos(c).OfType<Button>().First(b => b.Text == texto), "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void PalhetaAbreOMercadoQueVendeTodoRecursoComPrecoEVoltarOTiraDaView()
        {
            view.Show();
            new CtrlPalhetaDeTools().FncMercadao_BEGIN(view);
            // Single also proves the palette added exactly one market to the view.
            CtrlMercadao mercado = view.Controls.OfType<CtrlMercadao>().Single();
            // o jogador nao tem co2; a moeda e o que nao tem preco nao sao negociados
            var linhas = Todos(mercado).OfType<CtrlItemMercado>().ToList();
            Assert.DoesNotContain(linhas, k => k.nomeRecurso == credito || k.nomeRecurso == "arvores");
            // as linhas passam da altura do painel: a ultima e alcancada rolando
            Panel painel = (Panel)linhas.Last().Parent;
            painel.ScrollControlIntoView(linhas.Last());
            Assert.InRange(linhas.Last().Bottom, 0, painel.ClientSize.Height);
            // Buying one co2 costs 10 credits here: 100 becomes 90, and co2 goes from 0 to 1.
            Clica(linhas.Single(k => k.nomeRecurso == "co2"), "comprar");
            Assert.Equal(90, UtilAmazonia.GetResource(credito));
            Assert.Equal(1, UtilAmazonia.GetResource("co2"));

            Clica(mercado, "voltar");
            Assert.Empty(view.Controls.OfType<CtrlMercadao>());
        }

        [Fact]
        public void ReceitaSalvaEmPtBRVoltaComAQuantidadeFracionaria()
        {
            Directory.CreateDirectory(pasta);
            EmPtBR(() =>
            {
                EquacaoDeProducao eq = new EquacaoDeProducao();
                eq.AddResourceCONSOME("h2o", 2.5);
                eq.AddResoucePRODUTO("alimento", 0.5);
                eq.SAVE(pasta + "/receita.DAT");
                // Reads back under the same pt-BR culture, so the comma-formatted quantities must
                // parse to 2.5 and 0.5.
                EquacaoDeProducao lida = EquacaoDeProducao.LOAD(pasta + "/receita.DAT");
                Assert.Equal(2.5, lida.Consuming[0].Quantity);
                Assert.Equal(0.5, lida.Producing.Quantity);
            });
        }

        [Fact]
        public void EdificioSalvoEmLinhasEmPtBRVoltaNoLugarComSuasReceitas()
        {
            EmPtBR(() =>
            {
                EquacaoDeProducao eq = new EquacaoDeProducao();
                eq.AddResourceCONSOME("h2o", 2.5);
                eq.AddResoucePRODUTO("alimento", 0.5);
                // onde a construcao deixa um edificio na cidade
                Building b = new Building(new MyVetor(0, 0, 0), "edificios/fazenda hidroponica2.png", "fazenda", "", "", "", new List<Resource>(), new List<EquacaoDeProducao> { eq })
                { position = new MyVetor(233.5, -24.5, 318), posXTile = 6, posYTile = 9 };
                // LOAD_inLines starts reading at i and advances it through ref, so i is reset to 0
                // before the second read of the same list.
                List<string> linhas = b.SAVE_InLines();
                int i = 0;
                Building lido = Building.LOAD_inLines(linhas, ref i);
                // Interpolation also runs under pt-BR, so the expected text uses commas: 233.5
                // prints as "233,5".
                Assert.Equal("233,5 -24,5 318 6 9", $"{lido.position.X} {lido.position.Y} {lido.position.Z} {lido.posXTile} {lido.posYTile}");
                Assert.Equal(2.5, lido.EquacoesDeProducao[0].Consuming[0].Quantity);
                Assert.Equal(0.5, lido.EquacoesDeProducao[0].Producing.Quantity);

                // uma lista antiga, que termina nas receitas, sem posicao
                i = 0;
                // Dropping the last three lines leaves a list that ends after the recipes; loading
                // it must still succeed and keep the name.
                Assert.Equal("fazenda", Building.LOAD_inLines(linhas.GetRange(0, linhas.Count - 3), ref i).Name);
            });
        }

        [Fact]
        public void EdificioSalvoEmArquivoVoltaComCustosEReceitas()
        {
            // The template building comes from the data folder, so this runs before the directory
            // changes.
            Building fazenda = Building.Edificios().Find(k => k.Name == "fazenda");
            Directory.CreateDirectory(pasta);
            // SAVE writes relative to the working directory. The directory is switched back right
            // after, and LOAD is given the Buildings subfolder explicitly.
            Directory.SetCurrentDirectory(pasta);
            fazenda.SAVE();
            Directory.SetCurrentDirectory(ColecaoDados.pastaDados);

            Building lido = Building.LOAD("fazenda.bld", pasta + "/Buildings/");
            // Costs and ingredients are compared in order, as "name quantity" strings.
            Assert.Equal(new[] { "madeira 50", "pedra 100" }, lido.Costs.Select(k => k.Name + " " + k.Quantity));
            EquacaoDeProducao eq = lido.EquacoesDeProducao.Single();
            Assert.Equal(new[] { "h2o 20", "terra 1", "co2 20" }, eq.Consuming.Select(k => k.Name + " " + k.Quantity));
            Assert.Equal("alimento 50", eq.Producing.Name + " " + eq.Producing.Quantity);
        }

        [Fact]
        public void RecursoSalvoVoltaComSeuIdESuaQuantidadeESoltaOArquivo()
        {
            Directory.CreateDirectory(pasta);
            Directory.SetCurrentDirectory(pasta);
            Resource h2o = new Resource("h2o", "alimento essencial", "alimento", 7);
            h2o.ADDResourceData("potável");
            h2o.SAVE();
            // LOAD takes only the name and resolves it in the working directory, which is still
            // the temp folder.
            Resource lido = Resource.LOAD("h2o");
            Assert.Equal(h2o.Id, lido.Id);
            Assert.Equal(7, lido.Quantity);
            Assert.Equal(new[] { "potável" }, lido.caracteristicasExtras);
            // salvar de novo o arquivo lido
            h2o.SAVE();
        }

        [Fact]
        public void JogadorCarregadoSoltaOArquivoParaOProximoSave()
        {
            Directory.CreateDirectory(pasta);
            Game.game.SAVE(pasta + "/player", pasta + "/planetas");
            // Same pattern: the second SAVE overwrites the file LOAD just read and fails if LOAD
            // left it open.
            ModelPlayer.LOAD(pasta + "/player");
            Game.game.SAVE(pasta + "/player", pasta + "/planetas");
        }

        [Fact]
        public void DiarioTemItensAteORemoverDoUltimo()
        {
            ctrlDiario diario = new ctrlDiario(view);
            Assert.False(diario.hasItensDiario);
            diario.ADDItem("missão 1", "sem imagem.png");
            // Adding the same title twice, then removing it once, must leave only the other entry.
            // The final assert holds only if no copy of "missão 1" survives.
            diario.ADDItem("missão 1", "sem imagem.png");
            diario.ADDItem("pesquisa 1", "sem imagem.png");
            diario.RemoveItem("missão 1");
            Assert.True(diario.hasItensDiario);
            diario.RemoveItem("pesquisa 1");
            Assert.False(diario.hasItensDiario);
        }
    }
}
