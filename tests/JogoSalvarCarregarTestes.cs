/*
 * Saves the game into temp files with Game.SAVE and reads it back with Game.LOAD, then checks that
 * players, sites, planets, trees, roads, missions-free planets and ships come back as saved. The
 * menu's city view is rebuilt on the loaded lists before checking. NovoJogo resets the static
 * planet list and Game.game before every save and again before every load, so whatever is asserted
 * after LOAD comes from the files. Single planets and sites are round-tripped on their own, and
 * one test reads the main menu's story and about texts. Each instance gets a unique temp prefix,
 * and Dispose removes every file and folder made under it.
 */
using MyGameOfResources3_0.main.City;
using ProjectRecursos.main;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.main;
using ProjetoAmazonia.objetos_game;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoJogoIsometrico1.Game;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Testes
{
    /// <summary>
    /// Game.SAVE then Game.LOAD, and the menu's texts, run in the shipped dados/ folder.
    /// </summary>
    [Collection("dados")]
    public class JogoSalvarCarregarTestes : IDisposable
    {
        readonly string dirAnterior = Directory.GetCurrentDirectory();
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so every test instance writes under
        /// its own prefix and tests do not read each other's saves.
        /// </summary>
        readonly string save = Path.Combine(Path.GetTempPath(), "amazonia_" + Guid.NewGuid().ToString("N"));

        public JogoSalvarCarregarTestes()
        {
            Directory.SetCurrentDirectory(ColecaoDados.pastaDados);
            // The isometric settings are fixed for every test before any grid or image position is
            // computed.
            MyTransformacaoIsometrica.FactorIsometrico = 3;
            MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.paraDeitadaLaizq;
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(dirAnterior);
            // File.Delete does not throw when the file is absent, so tests that wrote only some of
            // these files still clean up.
            File.Delete(save + "_player");
            File.Delete(save + "_planetas");
            File.Delete(save + "_jogador");
            // The folder exists only for tests that save a site or copy the ship image into it.
            if (Directory.Exists(save)) Directory.Delete(save, true);
        }

        static void NovoJogo()
        {
            // Planeta.planetas is static, so it is emptied before the new game's Initiatize; the
            // tests index planets[0] and planets[1] by position.
            Planeta.planetas.Clear();
            Game.isToRunningGame = false;
            Game.isDebug = false;
            Game.game = new Game();
            Game.game.Initiatize();
        }

        [Fact]
        public void SaveDepoisLoadRestauraJogadorCidadeELocais()
        {
            NovoJogo();
            ModelPlayer jogador = Game.game.CurrentPlayer;
            // The credit makes the saved madeira amount differ from a fresh game, so the check
            // after LOAD catches an amount that was not restored.
            UtilAmazonia.ResourceCredita("madeira", 7);
            jogador.Buildings.Add(Building.Edificios().Find(k => k.Name == "silo"));
            Arvore regada = new Arvore("images tree/plantas tropicais/flatos.png", new MyVetor(20, 20, 20), jogador, new MyVetor(1, 2, 3));
            // A growth rate of 2.5 on the player's own tree; its carbon credits are compared after
            // LOAD to two decimal places.
            regada.taxaCrescimento = 2.5;
            jogador.arvores.Add(regada);
            // uma estrada como a pavimentacao a deixa na cidade
            jogador.localCidadePrincipal.viewLocal.estradas.Add(new RoadImage(new Point(2, 3), new Point(7, 3), false, GridCityImage.instance()));
            // A city without trees: what follows its trees (its farm, the next site) must still load.
            jogador.localCidadePrincipal.viewLocal.arvores.Clear();
            var floresta = Planeta.planetas[0].locais[1].viewLocal.arvores;
            // The forest site must have trees, or the tree comparison after LOAD would pass on two
            // empty lists.
            Assert.NotEmpty(floresta);
            double madeira = UtilAmazonia.GetResource("madeira");
            Game.game.SAVE(save + "_player", save + "_planetas");

            NovoJogo();
            Game.game.LOAD(save + "_player", save + "_planetas");

            var locais = Planeta.planetas[0].locais;
            Assert.Equal(new[] { "cidadePrincipal", "floresta do norte" }, locais.Select(k => k.Name));
            Assert.Equal(new[] { "fazenda" }, locais[0].viewLocal.edificios.Select(k => k.Name));
            Assert.Empty(locais[0].viewLocal.arvores);
            // Positions are compared as two-decimal strings, so small floating differences from
            // writing and reading the numbers do not fail the test.
            Assert.Equal(floresta.Select(k => k.imagemArvore.x3d.ToString("N2")), locais[1].viewLocal.arvores.Select(k => k.imagemArvore.x3d.ToString("N2")));
            // a view desenha as imagens com pixels na sua posicao 3D
            MyVetor pavimentada = GridCityImage.instance().vectorsGrid[2, 3];
            // The road's start cell (2,3) must be redrawn as an image with pixels at that grid
            // point's x and z.
            Assert.Contains(locais[0].viewLocal.images, k => k.arrayBytesRGB != null && k.x3d == pavimentada.X && k.z3d == pavimentada.Z);

            // What the menu's LOAD does next: a city view on the loaded lists, then its Initiatize.
            ViewCidade viewCidade = new ViewCidade();
            viewCidade.view.images = locais[0].viewLocal.images;
            viewCidade.view.arvores = locais[0].viewLocal.arvores;
            viewCidade.view.edificios = locais[0].viewLocal.edificios;
            viewCidade.view.estradas = locais[0].viewLocal.estradas;
            viewCidade.Initiatize();

            jogador = Game.game.CurrentPlayer;
            Assert.Equal(madeira, UtilAmazonia.GetResource("madeira"));
            Assert.Equal(new[] { "fazenda", "silo" }, jogador.Buildings.Select(k => k.Name));
            Assert.Equal(new[] { "flatos" }, jogador.arvores.Select(k => k.especie));
            // The third argument compares the carbon credits to two decimal places.
            Assert.Equal(regada.creditosCarbono, jogador.arvores[0].creditosCarbono, 2);
            Assert.Equal(new[] { "fazenda" }, viewCidade.view.edificios.Select(k => k.Name));
        }

        [Fact]
        public void ArvoresLidasCrescemComARegaEAsDoJogadorRendemMais()
        {
            NovoJogo();
            ModelPlayer jogador = Game.game.CurrentPlayer;
            // uma arvore plantada como o Plantar a deixa, ao lado do bosque da cidade
            Arvore plantada = new Arvore("images tree/plantas tropicais/flatos.png", new MyVetor(20, 20, 20), jogador, new MyVetor(1, 2, 3));
            // The planted tree goes into the site's trees and images and the player's list, typed
            // "arvore" and owned by the player, as planting leaves it.
            plantada.imagemArvore.tipo = "arvore";
            plantada.imagemArvore.pertence = jogador.Name;
            jogador.localCidadePrincipal.viewLocal.arvores.Add(plantada);
            jogador.localCidadePrincipal.viewLocal.images.Add(plantada.imagemArvore);
            jogador.arvores.Add(plantada);
            Game.game.SAVE(save + "_player", save + "_planetas");

            NovoJogo();
            Game.game.LOAD(save + "_player", save + "_planetas");
            // a cidade que o LOAD do menu abre
            LocalGameMapaPlanetario local = Planeta.planetas[0].locais[0];
            ViewCidade cidade = new ViewCidade();
            cidade.view.images = local.viewLocal.images;
            cidade.view.arvores = local.viewLocal.arvores;
            cidade.Initiatize();
            ModelPlayer lido = Game.game.CurrentPlayer;
            // o bosque continua a venda
            Assert.Contains(cidade.view.images, k => k.tipo == "arvore" && k.pertence != lido.Name);
            double creditos = lido.arvores.Single().creditosCarbono;

            // Growing must succeed, report the player's own tree in the last message, and raise
            // that tree's carbon credits above the value read after LOAD.
            Assert.True(UtilAmazonia.CrescerArvores(cidade.view, new MyVetor(1, 2, 3), 2, 1.05, 1.15, 1.05));
            Assert.EndsWith("E 1 suas também!", cidade.view.mensagens.Mensagens.Last());
            Assert.True(lido.arvores.Single().creditosCarbono > creditos);
        }

        [Fact]
        public void SaveDepoisLoadGuardaODonoOCustoEOBonusDosLocais()
        {
            NovoJogo();
            Game.game.SAVE(save + "_player", save + "_planetas");

            NovoJogo();
            Game.game.LOAD(save + "_player", save + "_planetas");

            var locais = Planeta.planetas[0].locais;
            // The city belongs to the current player and the forest to "nenhum".
            Assert.Equal(new[] { Game.game.CurrentPlayer.Name, "nenhum" }, locais.Select(k => k.Pertence));
            Assert.Equal(100, locais[1].resourcesCost.Single(k => k.Name == "madeira").Quantity);
            // The forest's cost of 100 madeira and its production bonus of 10 madeira must come
            // back.
            Assert.Equal(10, locais[1].bonusLocal.bonusProducao["madeira"]);
            // o proximo SAVE reescreve o arquivo de planetas lido (noutro arquivo de jogador: o ModelPlayer.LOAD deixa o seu aberto)
            Game.game.SAVE(save + "_jogador", save + "_planetas");
        }

        [Fact]
        public void SaveDepoisLoadGuardaMarteColonizadoComSeuLocal()
        {
            NovoJogo();
            // The colonized flag on the second planet must survive, along with its one site.
            Planeta.planetas[1].isAlreadyColonized = true;
            Game.game.SAVE(save + "_player", save + "_planetas");

            NovoJogo();
            Game.game.LOAD(save + "_player", save + "_planetas");

            Assert.True(Planeta.planetas[1].isAlreadyColonized);
            Assert.Equal(new[] { "vale marineris" }, Planeta.planetas[1].locais.Select(k => k.Name));
        }

        [Fact]
        public void UmPlanetaSemLocaisVoltaDasLinhasComSuaPosicaoESalvaDeNovo()
        {
            NovoJogo();
            int index = 0;
            // SAVE_InLine's lines are read back from index 0; index is passed by ref, so it is
            // reset before each read.
            Planeta marte = Planeta.LOAD_InLine(Planeta.planetas[1].SAVE_InLine(), ref index);
            Assert.Equal(new[] { 100.0, 150, 0 }, new[] { marte.position.X, marte.position.Y, marte.position.Z });

            // o planeta lido nao tem imagem, so o nome dela
            index = 0;
            marte = Planeta.LOAD_InLine(marte.SAVE_InLine(), ref index);
            Assert.Equal("mapas planetarios/marte.png", marte.fileNameImagemPlaneta);
            Assert.Equal(new[] { 100.0, 150, 0 }, new[] { marte.position.X, marte.position.Y, marte.position.Z });
        }

        [Fact]
        public void SaveDepoisLoadGuardaANaveComDoisPontosNoCaminhoDaImagem()
        {
            NovoJogo();
            // The folder name holds a colon. The saved line already has one after the
            // fileNameDownLeft key, so the whole full path must still come back after it.
            Directory.CreateDirectory(save + "/C:naves");
            File.Copy("starships/Atios/front/0001.png", save + "/C:naves/0001.png");
            string imagem = Path.GetFullPath(save + "/C:naves/0001.png");
            Game.game.CurrentPlayer.ships.Clear();
            // The copied image is the ship's first file, the one expected under fileNameDownLeft.
            Game.game.CurrentPlayer.ships.Add(new StarShip(imagem, "starships/Atios/back/0001.png", new MyVetor(0, 0, 0), 2, 100, Game.game.viewInterplanetario));
            Game.game.SAVE(save + "_player", save + "_planetas");

            NovoJogo();
            Game.game.LOAD(save + "_player", save + "_planetas");

            Assert.Contains("fileNameDownLeft:" + imagem, Game.game.CurrentPlayer.ships.Single().SAVE_inLines());
        }

        [Fact]
        public void UmLocalSalvoDuasVezesNaMesmaPastaVoltaComSuasArvoresEEstradas()
        {
            NovoJogo();
            LocalGameMapaPlanetario floresta = Planeta.planetas[0].locais[1];
            floresta.ADDEstrada(2, 3, 7, 3);
            // The site is saved twice into the same folder; the second save over the first must
            // still load.
            floresta.SAVE("floresta", save);
            floresta.SAVE("floresta", save);

            LocalGameMapaPlanetario lido = LocalGameMapaPlanetario.LOAD("floresta", save);

            Assert.Equal(floresta.viewLocal.arvores.Count, lido.viewLocal.arvores.Count);
            // The one road must come back with its start and end cells.
            Assert.Equal(new[] { "2,3 7,3" }, lido.viewLocal.estradas.Select(k => $"{k.pntInicio.X},{k.pntInicio.Y} {k.pntFim.X},{k.pntFim.Y}"));
        }

        [Fact]
        public void MenuMostraOsTextosDeHistoriaEDeAbout()
        {
            string[] linhas = null;
            // Declared as null first so the lambda can refer to itself when it unsubscribes.
            EventHandler fecha = null;
            fecha = (s, e) =>
            {
                // Application.Idle fires only while a message loop runs, so the test relies on the
                // menu's constructor running one; the handler waits until the menu is among the
                // open forms.
                MenuPrincipal menu = Application.OpenForms.OfType<MenuPrincipal>().FirstOrDefault();
                if (menu == null) return;
                // Unsubscribed on the first pass that finds the menu, so the lines are read once,
                // and closing the menu lets the constructor return.
                Application.Idle -= fecha;
                linhas = menu.Controls.OfType<RichTextBox>().SelectMany(k => k.Lines).ToArray();
                menu.Close();
            };
            Application.Idle += fecha;

            new MenuPrincipal();

            // The menu's rich text boxes, read in control order, must hold the story file's lines
            // followed by the about file's lines.
            Assert.Equal(File.ReadAllLines("textos/HistoriaDoJogo.txt").Concat(File.ReadAllLines("textos/aboutTexto")), linhas);
        }
    }
}
