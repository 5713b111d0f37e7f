/*
 * Exercises the engine's building blocks through xUnit facts: the vector maths and the isometric
 * projection, the interval timer, sprite drawing into a buffer with and without a camera, text
 * resizing, and the mouse handling of the GDI and 3D views. Each fact builds its own view or
 * bitmap and drives it with mouse events from the Mouse helper. The constructor switches to the
 * shared data folder and fixes the isometric factor and layout, so the screen points asserted
 * below follow from those settings. Dispose restores the folder and clears the static current
 * tool, so later tests do not inherit either.
 */
using parser.ProgramacaoOrentadaAObjetos;
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjectAuxProcessingImagesGameResources.images;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.game_items.edificios;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.infraestrutura;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Testes.Controles;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Testes
{
    /// <summary>
    /// This class shares the "dados" collection with the planet tests, and parallel runs are off
    /// for the whole assembly, because both change the process-wide current directory and static
    /// game state.
    /// </summary>
    [Collection("dados")]
    public class NucleoTestes : IDisposable
    {
        /// <summary>
        /// Read when the instance is built, before the constructor body changes the directory, so
        /// it holds the folder to return to in Dispose.
        /// </summary>
        readonly string dirAnterior = Directory.GetCurrentDirectory();

        public NucleoTestes()
        {
            // Tests load resources by relative path, so every test must start inside the data
            // folder.
            Directory.SetCurrentDirectory(ColecaoDados.pastaDados);
            MyTransformacaoIsometrica.FactorIsometrico = 3;
            MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.paraDeitadaLaizq;
        }

        public void Dispose()
        {
            // The cursor test sets a static current tool; clearing it here keeps that tool from
            // reaching the next test.
            CtrlPalhetaDeTools.toolCurrent = null;
            Directory.SetCurrentDirectory(dirAnterior);
        }

        static MouseEventArgs Mouse(int x, int y)
        {
            // A left-button event with a click count of 2 at (x, y) and no wheel delta, used for
            // clicks, double clicks and moves alike.
            return new MouseEventArgs(MouseButtons.Left, 2, x, y, 0);
        }

        static FastBitmapGDI Vermelha(int largura, int altura)
        {
            Bitmap bmp = new Bitmap(largura, altura);
            // The bitmap is filled red before it is wrapped, and Begin is called before it is
            // returned, so callers can draw with the sprite at once.
            Graphics.FromImage(bmp).Clear(Color.Red);
            FastBitmapGDI imagem = new FastBitmapGDI(bmp);
            imagem.Begin();
            return imagem;
        }

        static FastBitmapGDI Buffer(int largura, int altura)
        {
            FastBitmapGDI buffer = new FastBitmapGDI(new Bitmap(largura, altura));
            // Begin comes before Clear, so the buffer is ready for drawing and every pixel starts
            // black.
            buffer.Begin();
            buffer.Clear(Color.Black);
            return buffer;
        }

        [Fact]
        public void RotateAddESubGuardamACorDoPrimeiroOperando()
        {
            // Checks that Rotate, Add and Sub keep the color of the first operand, and that
            // rotating (1, 0, 0) by 90 puts it on Z, or on Y when turned about the axis (0, 0, 1).
            MyVetor v = new MyVetor(Color.Red, new double[] { 1, 0, 0 });
            MyVetor r = v.Rotate(90, 0, 0);
            Assert.Equal(0, r.X, 9);
            Assert.Equal(1, r.Z, 9);
            Assert.Equal(Color.Red, r.cor);
            // (1, 0, 0) + (1, 2, 3) = (2, 2, 3), and below (1, 0, 0) - (1, 2, 3) = (0, -2, -3);
            // the expected vectors carry no color, so these asserts hold only if equality compares
            // coordinates, and the color is checked on its own.
            Assert.Equal(new MyVetor(2, 2, 3), MyVetor.Add(v, new MyVetor(1, 2, 3)));
            Assert.Equal(Color.Red, MyVetor.Add(v, new MyVetor(1, 2, 3)).cor);
            Assert.Equal(new MyVetor(0, -2, -3), MyVetor.Sub(v, new MyVetor(1, 2, 3)));
            Assert.Equal(Color.Red, MyVetor.Sub(v, new MyVetor(1, 2, 3)).cor);
            MyVetor emTornoDeZ = v.Rotate(new MyVetor(0, 0, 1), 90);
            Assert.Equal(1, emTornoDeZ.Y, 9);
            Assert.Equal(0, emTornoDeZ.X, 9);
        }

        [Fact]
        public void ProjecaoIsometricaEInversaVoltamAoPonto()
        {
            // Set again here so the fact does not depend on the constructor; with factor 3 and
            // this layout, (2, 3, 6) must project to (4, 5), and multiplying by m32 must give the
            // same point.
            MyTransformacaoIsometrica.FactorIsometrico = 3;
            MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.paraDeitadaLaizq;
            MyTransformacaoIsometrica iso = new MyTransformacaoIsometrica();
            MyVetor p2d = iso.GetPonto2D(new MyVetor(2, 3, 6));
            Assert.Equal(new MyVetor(4, 5), p2d);
            Assert.Equal(p2d, MyVetor.Mul(new MyVetor(2, 3, 6), iso.m32));
            // Going from screen to 3D and back must return (10, 7) to within 9 decimal places.
            MyVetor volta = iso.GetPonto2D(iso.GetPonto3D(new MyVetor(10, 7)));
            Assert.Equal(10, volta.X, 9);
            Assert.Equal(7, volta.Y, 9);
        }

        [Fact]
        public void TimeReactionRespondeUmaVezPorIntervalo()
        {
            // Within the first 100 ms it must not fire; after sleeping 150 ms it fires once, and
            // an immediate second call is false, so there is one action per interval.
            TimeReaction t = new TimeReaction(100);
            Assert.False(t.IsTimeToAct());
            Thread.Sleep(150);
            Assert.True(t.IsTimeToAct());
            Assert.False(t.IsTimeToAct());
        }

        [Fact]
        public void CliquesEMovimentoNaImagemDeUmaViewGDIRodamSeusHandlers()
        {
            ViewGDI view = new ViewGDI();
            int cliques = 0, duplos = 0, movimentos = 0;
            view.handlerClick.Add((s, e) => cliques++);
            view.handlerDoubleClick.Add((s, e) => duplos++);
            view.handlersMove.Add((s, e) => movimentos++);
            // The mouse enters first, so the view can count the pointer as inside the buffer
            // before the click, double click and move reach it.
            Dispara(view.pcBxContainer, "OnMouseEnter", EventArgs.Empty);
            Dispara(view.pcBxContainer, "OnMouseClick", Mouse(5, 5));
            Dispara(view.pcBxContainer, "OnMouseDoubleClick", Mouse(5, 5));
            Dispara(view.pcBxContainer, "OnMouseMove", Mouse(6, 6));
            // Each handler list must have run exactly once for its own event.
            Assert.Equal(new[] { 1, 1, 1 }, new[] { cliques, duplos, movimentos });
            Assert.True(view.isInsideBuffer);
            view.Dispose();
        }

        [Fact]
        public void DuploCliqueNaFazendaAbreSoOPainelDelaEVoltaAoLoopQueJaRoda()
        {
            Game.isDebug = false;
            Game.game = new Game();
            Game.game.CurrentPlayer.Initialize();
            // The first building of a freshly initialised player is the one expected to open the
            // farm panel.
            Building fazenda = Game.game.CurrentPlayer.Buildings[0];
            fazenda.image.SetPos3d(new MyVetor(40, 0, 40));
            View3D view = new ViewDeTeste();
            view.edificios.Add(fazenda);
            // um Loop aberto pelo clique sai no seu primeiro quadro
            view.objetos.Add(new ObjetoGame { _Update = v => throw new Saida() });
            MyVetor p = new MyTransformacaoIsometrica().GetPonto2D(fazenda.image.GetPos3D());
            // This static list is reset before the click, so its state does not come from an
            // earlier test.
            CtrlManagerFarm.equacaoDeProducaoList = null;

            // The double click lands 5 pixels right of and below the farm's projected point,
            // inside its image; the frame object above throws Saida on the first frame of any loop
            // the click starts.
            Dispara(view.pcBxContainer, "OnMouseDoubleClick", Mouse((int)p.X + 5, (int)p.Y + 5));
            Assert.Single(view.Controls.OfType<CtrlManagerFarm>());
            Assert.Empty(view.Controls.OfType<CtrlManagerBuilding>());
            view.Dispose();
        }

        [Fact]
        public void LoopDaViewTerminaQuandoSuaJanelaFecha()
        {
            // Each view is shown and gets an object that closes the view on its first frame and
            // throws Saida on any later one, so a Loop that does not stop after the close fails
            // the test.
            ViewGDI[] views = { new ViewGDI(), new View3D() };
            foreach (ViewGDI view in views)
            {
                int quadros = 0;
                view.Show();
                // fecha a janela no primeiro quadro; um segundo quadro sai do Loop
                view.objetos.Add(new ObjetoGame { _Update = v => { if (quadros++ > 0) throw new Saida(); view.Close(); } });
            }
            // The second view is cast so the call binds to View3D's own Loop if that method hides
            // the base one.
            views[0].Loop();
            ((View3D)views[1]).Loop();
            Assert.All(views, v => Assert.True(v.IsDisposed));
        }

        [Fact]
        public void ImagemMovidaComACameraForaDaOrigemFicaNoPontoRelativoACamera()
        {
            FastBitmapGDI buffer = Buffer(40, 40);
            FastBitmapGDI sprite = Vermelha(4, 2);
            Camera3D camera = new Camera3D(10, 0, 10);
            // This first draw happens before a position is set; the buffer is cleared afterwards,
            // so only the later draws are checked.
            sprite.Draw(buffer, camera);
            sprite.SetPos3d(new MyVetor(12, 3, 16));
            buffer.Clear(Color.Black);
            sprite.Draw(buffer, camera);
            // (2, 3, 6) a partir da camera e o ponto (4, 5) da tela
            Assert.Equal(Color.Red.ToArgb(), buffer.GetPixelFast(4, 5).ToArgb());
            // a camera que anda so em z leva a imagem para (2, 3, 3), o ponto (3, 4)
            camera.z += 3;
            buffer.Clear(Color.Black);
            sprite.Draw(buffer, camera);
            Assert.Equal(Color.Red.ToArgb(), buffer.GetPixelFast(3, 4).ToArgb());
        }

        [Fact]
        public void ImagemQuePassaDaBordaDireitaNaoReapareceNaLinhaSeguinte()
        {
            FastBitmapGDI buffer = Buffer(6, 8);
            FastBitmapGDI sprite = Vermelha(4, 2);
            // The 4 by 2 sprite starts at x = 4 in a buffer 6 wide, so columns 6 and 7 fall
            // outside; written past the row end, they would reappear at (0, 6).
            sprite.xPos = 4;
            sprite.yPos = 5;
            sprite.SetPos3d(new MyVetor(2, 3, 6));
            sprite.Draw(buffer);
            Assert.Equal(Color.Red.ToArgb(), buffer.GetPixelFast(5, 5).ToArgb());
            // Both draw paths must clip at the right edge: (5, 5) is red and (0, 6) stays black.
            Assert.Equal(Color.Black.ToArgb(), buffer.GetPixelFast(0, 6).ToArgb());
            buffer.Clear(Color.Black);
            // With the camera at the origin, the 3D point (2, 3, 6) projects to (4, 5), the same
            // place as xPos and yPos, so the camera path must give the same pixels.
            sprite.Draw(buffer, new Camera3D(0, 0, 0));
            Assert.Equal(Color.Red.ToArgb(), buffer.GetPixelFast(5, 5).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), buffer.GetPixelFast(0, 6).ToArgb());
        }

        [Fact]
        public void TextoVazioEDepoisTrocadoGuardaOTextoNovoAoMudarAFonte()
        {
            // Starting from empty text, then changing the text and the font size, must give the
            // same image width as building "um texto" directly at size 20.
            FastTextGDI texto = new FastTextGDI("", 0, 0, 17, Color.Yellow);
            texto.ChangeText("um texto");
            texto.ChangeSizeFont(20);
            Assert.Equal(new FastTextGDI("um texto", 0, 0, 20, Color.Yellow).textGDI.image.Width, texto.textGDI.image.Width);
        }

        [Fact]
        public void CursorDeFerramenta3DSoltoNaoSegueMaisOMouseSobreAView()
        {
            Game.game = new Game();
            View3D view = new ViewDeTeste();
            // A 15 by 15 grid gives the view ground under the mouse before the cursor is used.
            UtilAmazonia.BuildGrid(view, new MyVetor(20, 200, 20), 15, 15);
            ctrlPickupItem cursor = new ctrlPickupItem(new FastBitmapGDI(new Bitmap(8, 8)), view);
            // The tool's second action throws Saida, so the double click below ends through it and
            // Roda returns.
            CtrlPalhetaDeTools.toolCurrent = new Tool("regador", "", new Bitmap(5, 5), v => { }, v => throw new Saida());
            ViewDeTeste.Roda(() => Dispara(cursor, "OnMouseDoubleClick", Mouse(100, 50)));

            // After the tool is dropped, its image is placed at a known point, and a later mouse
            // move over the view must leave that point unchanged.
            ctrlPickupItem.imageTool.SetPos3d(new MyVetor(1, 2, 3));
            Dispara(view, "OnMouseMove", Mouse(120, 60));
            Assert.Equal(new MyVetor(1, 2, 3), ctrlPickupItem.imageTool.GetPos3D());
            view.Dispose();
        }
    }
}
