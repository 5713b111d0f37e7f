/*
 * Runs the planet flow on a fresh game: the space view with its colonisation route, the planet map
 * with its buy tool, site views and the city, and the editor script that builds a site. Views are
 * driven by calling their non-public handlers through Clica, with points from Sobre or the static
 * palette mouse point, and since each opened view loops, Roda runs the action under a timer that
 * throws Saida to get out. The constructor rebuilds the static planet list and the game, so site
 * and planet indexes (Terra at 0, Marte at 1, the city and the north forest as sites 0 and 1) are
 * the same in every fact.
 */
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.main;
using ProjetoAmazonia.objetos_game;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Testes
{
    /// <summary>
    /// The planet map, its sites, buying a site and colonising Marte, run in the shipped dados/
    /// folder on a new game (Play) whose current planet is Terra, as the city's TO planet sets it.
    /// The game's views end in a loop that never returns; a form timer throws Saida out of it.
    /// </summary>
    [Collection("dados")]
    public class PlanetaTestes : IDisposable
    {
        /// <summary>
        /// Thrown only by these tests' timers and frame objects to break out of a view loop; any
        /// other exception still fails the test.
        /// </summary>
        class Saida : Exception { }
        /// <summary>
        /// Taken before the constructor changes folder; Dispose returns to it.
        /// </summary>
        readonly string dirAnterior = Directory.GetCurrentDirectory();

        public PlanetaTestes()
        {
            Directory.SetCurrentDirectory(ColecaoDados.pastaDados);
            MyTransformacaoIsometrica.FactorIsometrico = 3;
            MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.paraDeitadaLaizq;
            // The planet list is static, so it is emptied before the new game fills it again;
            // otherwise planets from earlier tests would pile up and shift the indexes.
            Planeta.planetas.Clear();
            Game.isToRunningGame = false;
            Game.isDebug = false;
            Game.game = new Game();
            Game.game.Initiatize();
            // The current planet is set to Terra, the first planet in the list.
            Game.game.CurrentPlanet = Planeta.planetas[0];
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(dirAnterior);
        }

        /// <summary>Runs a, which ends in a view's loop, and leaves that loop a few frames later.</summary>
        static void Roda(Action a)
        {
            // A Windows Forms timer ticks only while window messages are pumped, so it fires from
            // inside the view's loop, about 250 ms after that loop starts.
            Timer timer = new Timer { Interval = 250 };
            // The timer stops before throwing, so Saida is raised once and no later tick reaches
            // the next test.
            timer.Tick += (s, e) => { timer.Stop(); throw new Saida(); };
            timer.Start();
            // Saida may arrive as the inner exception of a wrapper, for example when it passes
            // through a reflected Invoke, which wraps it in TargetInvocationException.
            try { a(); }
            catch (Exception e) when (e is Saida || e.InnerException is Saida) { }
            finally { timer.Dispose(); }
        }

        static void Clica(Control c, string metodo, EventArgs e)
        {
            // Finds the non-public instance method with one parameter of the event's exact runtime
            // type and invokes it on the control; if no such method exists, GetMethod returns null
            // and the call throws.
            c.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        static MouseEventArgs Sobre(LocalGameMapaPlanetario local)
        {
            // A double click 5 pixels right of and below the site's 2D corner, so it falls on the
            // site's image.
            return new MouseEventArgs(MouseButtons.Left, 2, (int)local.pos2D.X + 5, (int)local.pos2D.Y + 5, 0);
        }

        /// <summary>The map palette's $ tool, with the mouse (pntMouse) over the site.</summary>
        static Tool ComprarSobre(ViewMapaPlanetario mapa, LocalGameMapaPlanetario local)
        {
            // The buy tool reads the static palette mouse point, so it is set over the site first;
            // Single throws unless the map has exactly one palette holding exactly one tool named
            // "comprar".
            CtrlPalhetaDeTools.pntMouse = new Point((int)local.pos2D.X + 5, (int)local.pos2D.Y + 5);
            return mapa.Controls.OfType<CtrlPalhetaDeTools>().Single().tools.Single(k => k.Name == "comprar");
        }

        static void ParaOEspaco(ViewMapaPlanetario mapa)
        {
            // The button must be the only one labelled "TO space"; the click opens the space view,
            // whose loop Roda leaves.
            Roda(() => Clica(mapa.Controls.OfType<Button>().Single(k => k.Text == "TO space"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
        }

        [Fact]
        public void ColonizarMarteGastaUmaNaveEMarcaOPlanetaComSeusLocais()
        {
            Planeta marte = Planeta.planetas[1];
            ViewInterplanetario view = Game.game.viewInterplanetario;
            view.Initialize();
            Game.game.CurrentPlayer.ships.Add(new StarShip());
            // The route is created only for what its constructor does with the view and the
            // planets; the reference is not kept.
            new ColonizacaoPlaneta(view, Planeta.planetas);
            // the last object of each frame leaves the loop every second frame
            int quadros = 0;
            // The counter is captured by the lambda, so every second frame throws: each
            // DoisQuadros call runs two frames and then leaves.
            ObjetoGame fim = new ObjetoGame { image = new FastBitmapGDI(new Bitmap(1, 1)), _Update = v => { if (++quadros % 2 == 0) throw new Saida(); } };
            fim.image.Begin();
            view.objetos.Add(fim);
            // EndDraw is called after the catch because the throw leaves Loop in the middle of a
            // frame.
            void DoisQuadros() { try { view.Loop(); } catch (Saida) { view.EndDraw(); } }
            DoisQuadros();
            Assert.False(marte.isAlreadyColonized);

            MouseEventArgs clique = new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);
            // Two clicks at the same point; afterwards exactly one ship must be left in the
            // player's list.
            view.PcBxContainer_MouseClick(view, clique);
            view.PcBxContainer_MouseClick(view, clique);
            Assert.Single(Game.game.CurrentPlayer.ships);
            DoisQuadros();

            Assert.True(marte.isAlreadyColonized);
            Assert.Equal(new[] { "vale marineris" }, marte.locais.Select(k => k.Name));
        }

        [Fact]
        public void ComprarUmLocalNoMapaDebitaSeuCustoUmaVez()
        {
            ViewMapaPlanetario mapa = new ViewMapaPlanetario("mapas planetarios/terra.png");
            LocalGameMapaPlanetario floresta = Game.game.CurrentPlanet.locais[1];
            Tool comprar = ComprarSobre(mapa, floresta);
            // Fifty madeira is credited before the snapshot, so the balance read below already
            // includes it.
            UtilAmazonia.ResourceCredita("madeira", 50);
            double madeira = UtilAmazonia.GetResource("madeira");

            Roda(() => comprar.fncEnd2D(mapa));
            Assert.Equal(Game.game.CurrentPlayer.Name, floresta.Pertence);
            // The second buy runs outside Roda because the site is already the player's, so the
            // call returns without entering a loop and only writes a message.
            comprar.fncEnd2D(mapa);

            // With M madeira at the snapshot, both calls together must leave M - 100: the cost is
            // taken once.
            Assert.Equal(madeira - 100, UtilAmazonia.GetResource("madeira"));
            Assert.Equal("você já tem: floresta do norte!", mapa.mensagens.Mensagens.Last());
        }

        [Fact]
        public void ComprarUmLocalDeOutroJogadorNaoTomaODonoNemDebita()
        {
            ViewMapaPlanetario mapa = new ViewMapaPlanetario("mapas planetarios/terra.png");
            LocalGameMapaPlanetario floresta = Game.game.CurrentPlanet.locais[1];
            // The site is given to another name before buying; the tool must leave that owner and
            // the balance as they were.
            floresta.Pertence = "outro jogador";
            Tool comprar = ComprarSobre(mapa, floresta);
            UtilAmazonia.ResourceCredita("madeira", 50);
            double madeira = UtilAmazonia.GetResource("madeira");

            Roda(() => comprar.fncEnd2D(mapa));

            Assert.Equal("outro jogador", floresta.Pertence);
            Assert.Equal(madeira, UtilAmazonia.GetResource("madeira"));
        }

        [Fact]
        public void ComprarACidadeNoMapaRespondeQueJaTemEATerraFicaComDoisLocais()
        {
            ViewMapaPlanetario mapa = new ViewMapaPlanetario("mapas planetarios/terra.png");
            // Site 0 is the city the player already owns, so buying it only adds a message, and
            // Terra must still list exactly the city and the north forest.
            Tool comprar = ComprarSobre(mapa, Game.game.CurrentPlanet.locais[0]);

            Roda(() => comprar.fncEnd2D(mapa));

            Assert.Equal("você já tem: cidadePrincipal!", mapa.mensagens.Mensagens.Last());
            Assert.Equal(new[] { "cidadePrincipal", "floresta do norte" }, Game.game.CurrentPlanet.locais.Select(k => k.Name));
        }

        [Fact]
        public void ARotaDeColonizacaoVaiAoPlanetaMaisPertoDoMouse()
        {
            ViewInterplanetario view = Game.game.viewInterplanetario;
            // o mouse em (600, 400) aponta (200, 0, 1200); Venus fica a 212 dele, Marte a 1213
            view.posXMouse = 600;
            view.posYMouse = 400;
            // Added before Initialize so the view sees Venus; (350, 0, 1350) is sqrt(150² + 150²)
            // ≈ 212 from the pointed point.
            Planeta.planetas.Add(new Planeta("Venus", "mapas planetarios/marte.png", new MyVetor(350, 0, 1350)));
            view.Initialize();
            ColonizacaoPlaneta rota = new ColonizacaoPlaneta(view, Planeta.planetas);

            rota.Update(view);
            rota.___MouseClick(view, new MouseEventArgs(MouseButtons.Left, 1, 600, 400, 0));

            Assert.StartsWith("colonização para: Venus ", view.mensagens.Mensagens.Last());
        }

        [Fact]
        public void UmaRotaSemPlanetaPorColonizarSaiDaViewDoEspaco()
        {
            ViewInterplanetario view = Game.game.viewInterplanetario;
            view.Initialize();
            ColonizacaoPlaneta rota = new ColonizacaoPlaneta(view, Planeta.planetas);
            // Marte colonizado enquanto a rota esta aberta, como o faz a de outra nave
            Planeta.planetas[1].isAlreadyColonized = true;

            // One Update after Marte is marked colonised must take the route's image out of the
            // view and the route out of its objects.
            rota.Update(view);

            Assert.DoesNotContain(rota.image, view.images);
            Assert.DoesNotContain(rota, view.objetos);
        }

        [Fact]
        public void OEditorDaAoLocalOsBonusDoScriptACadaCreateLocal()
        {
            // Two temporary files, the script and the output, both deleted once the local is read
            // back.
            string script = Path.GetTempFileName(), saida = Path.GetTempFileName();
            File.WriteAllLines(script, new[] { "posicao;10;10", "CriarBonus;recurso madeira;10" });
            EditorJogo editor = new EditorJogo();
            // The same script and output file are used for two calls, so the test reads what the
            // output holds after the second.
            editor.CreateLocal("mata", "edificios/editado fbx/small fortress.png", script, 15, 15, 35, 35, saida);
            editor.CreateLocal("mata", "edificios/editado fbx/small fortress.png", script, 15, 15, 35, 35, saida);
            int index = 0;
            // Parsing starts at index 0, so the first local in the output file is read.
            LocalGameMapaPlanetario local = LocalGameMapaPlanetario.LOAD_toLines(File.ReadAllLines(saida).ToList(), ref index);
            File.Delete(script);
            File.Delete(saida);

            // After two calls the madeira bonus must still be 10, the script's value, not a sum of
            // both.
            Assert.Equal(10, local.bonusLocal.bonusProducao["madeira"]);
        }

        [Fact]
        public void ColonizarEscreveAConfirmacaoNaViewDoEspaco()
        {
            ParaOEspaco(new ViewMapaPlanetario("mapas planetarios/terra.png"));
            ViewInterplanetario espaco = Game.game.viewInterplanetario;
            // A click at (10, 10) in the space view, which ParaOEspaco left open.
            espaco.PcBxContainer_MouseClick(espaco, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            // the frame after the click shows the confirmation, the next one leaves the loop
            espaco.objetos.Add(new ObjetoGame { _Update = v => throw new Saida() });
            try { espaco.Loop(); } catch (Saida) { espaco.EndDraw(); }

            Assert.Equal(new[] { "você colonizou um planeta!" }, espaco.mensagens.Mensagens);
        }

        [Fact]
        public void GoToPlanetVoltaDoEspacoAoMapaEDeleAoEspacoDeNovo()
        {
            ParaOEspaco(new ViewMapaPlanetario("mapas planetarios/terra.png"));
            Roda(() => Clica(Game.game.viewInterplanetario.btnGoToPlanetMap, "OnClick", EventArgs.Empty));
            // The newest open map form is taken, since the space view's button opens a map form
            // rather than giving one back.
            ViewMapaPlanetario mapa = Application.OpenForms.OfType<ViewMapaPlanetario>().Last();
            Assert.True(mapa.Visible);

            ParaOEspaco(mapa);
            Assert.True(Game.game.viewInterplanetario.Visible);
        }

        [Fact]
        public void IrAoMapaEVoltarGuardaEdificiosEArvoresEODiarioDaCidade()
        {
            ViewCidade cidade = new ViewCidade();
            cidade.Initiatize();
            ctrlDiario diario = Game.game.CurrentPlayer.diarioLog;
            diario.ADDItem("uma missão aceita", "resources/co2.png");
            diario.Visible = true;
            // ToList takes snapshots, so the comparisons after the round trip are against the
            // lists as they were before leaving the city.
            var edificios = cidade.view.edificios.ToList();
            var arvores = cidade.view.arvores.ToList();
            Assert.NotEmpty(edificios);
            Assert.NotEmpty(arvores);
            double madeira = UtilAmazonia.GetResource("madeira");

            // The city's button goes to the planet map; then double-clicking the city site opens
            // it again.
            Roda(() => Clica(cidade.view.btnGoToPlanetMap, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            ViewMapaPlanetario mapa = Game.game.CurrentMapaPlanetario;
            LocalGameMapaPlanetario local = mapa.locais.Single(k => k.Name == "cidadePrincipal");
            Roda(() => local.View_MouseDoubleClick(mapa.pcBxContainer, Sobre(local)));

            Assert.NotSame(cidade.view, Game.game.CurrentView3D);
            // The reopened city is a different view but must hold equal buildings and trees, with
            // madeira unchanged, so nothing was charged or rebuilt on the way.
            Assert.Equal(edificios, Game.game.CurrentView3D.edificios);
            Assert.Equal(arvores, Game.game.CurrentView3D.arvores);
            Assert.Equal(madeira, UtilAmazonia.GetResource("madeira"));
            Assert.False(diario.IsDisposed);
            // The diary is not disposed with the old view; it must now be a child of the new city
            // view.
            Assert.Same(Game.game.CurrentView3D, diario.Parent);
        }

        [Fact]
        public void FecharACidadeAbertaDoMapaNaoAbreAViewSimplesDoLocal()
        {
            ViewCidade cidade = new ViewCidade();
            cidade.Initiatize();
            Roda(() => Clica(cidade.view.btnGoToPlanetMap, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            ViewMapaPlanetario mapa = Game.game.CurrentMapaPlanetario;
            LocalGameMapaPlanetario local = mapa.locais.Single(k => k.Name == "cidadePrincipal");

            // o primeiro quadro fecha a cidade; um segundo so vem se outra view abriu depois dela
            Timer timer = new Timer { Interval = 250 };
            // If the current view is already disposed on a tick, the loop is left; otherwise the
            // current view is closed, so a view opened after the city would be closed on a later
            // tick.
            timer.Tick += (s, e) => { if (Game.game.CurrentView3D.IsDisposed) throw new Saida(); Game.game.CurrentView3D.Close(); };
            timer.Start();
            try { local.View_MouseDoubleClick(mapa.pcBxContainer, Sobre(local)); }
            catch (Exception e) when (e is Saida || e.InnerException is Saida) { }
            finally { timer.Dispose(); }

            // The city must end closed, and the simple site view must not have been made visible
            // as the city closed.
            Assert.True(Game.game.CurrentView3D.IsDisposed);
            Assert.False(local.viewLocal.Visible);
        }

        [Fact]
        public void UmLocalAbreSuaViewComSuasArvoresEAbreDeNovoDepoisDoGoToPlanet()
        {
            ViewMapaPlanetario mapa = new ViewMapaPlanetario("mapas planetarios/terra.png");
            LocalGameMapaPlanetario floresta = mapa.locais[1];
            // The forest's trees are snapshot before its view is first opened, so opening cannot
            // replace them unnoticed.
            var arvores = floresta.viewLocal.arvores.ToList();
            Assert.NotEmpty(arvores);

            Roda(() => floresta.View_MouseDoubleClick(mapa.pcBxContainer, Sobre(floresta)));
            Assert.Equal(arvores, floresta.viewLocal.arvores);
            Assert.Equal(arvores, floresta.arvores);

            // Leaving through the site view's own button and double-clicking the site again must
            // show the same view with the same trees.
            Roda(() => Clica(floresta.viewLocal.btnGoToPlanetMap, "OnClick", EventArgs.Empty));
            Roda(() => floresta.View_MouseDoubleClick(mapa.pcBxContainer, Sobre(floresta)));
            Assert.True(floresta.viewLocal.Visible);
            Assert.Equal(arvores, floresta.viewLocal.arvores);
        }

        [Fact]
        public void UmScriptComCriarFlorestaDaAoLocalUmaArvoreEmCadaTileComDensidade1()
        {
            string script = Path.GetTempFileName();
            // CriarFloresta with density 1 must give one tree per tile, the count checked below.
            File.WriteAllLines(script, new[] { "nomeLocal;mata", "imagemLocal;small fortress.png", "posicao;10;10", "CriarFloresta;1" });
            LocalGameMapaPlanetario local = EditorJogo.LOAD(script);
            // o script lido pode ser escrito de novo
            File.WriteAllLines(script, new string[0]);
            File.Delete(script);

            // The expected count is (sizeCityX - 1) × (sizeCityY - 1), so a 15 by 15 grid would
            // give 14 × 14 = 196 trees; each tree's image must also be among the view's images.
            Assert.Equal((local.viewLocal.grid.sizeCityX - 1) * (local.viewLocal.grid.sizeCityY - 1), local.viewLocal.arvores.Count);
            Assert.All(local.viewLocal.arvores, k => Assert.Contains(k.imagemArvore, local.viewLocal.images));
        }
    }
}
