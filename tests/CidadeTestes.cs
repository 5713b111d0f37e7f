/*
 * xUnit tests for the city tools, the production turn and a few helpers, each run on a fresh test
 * view with a 15 by 15 grid. The constructor switches into the shared data folder, sets the
 * isometric transform, creates a new Game, credits 500 madeira and 500 pedra and puts the cursor
 * at (200, 0, 200). Dispose resets the static tool and building selection and returns to the
 * previous folder; the dados collection keeps these tests from running in parallel with others
 * that change folder. Roda calls _Update in a loop until the object leaves view.objetos, and
 * PoeArvore places trees near or away from the cursor.
 */
using MyGameOfResources3_0.main.City;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.game_items.edificios.Gerenciadores;
using ProjetoAmazonia.main;
using ProjetoAmazonia.objetos_game;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using ProjectAuxProcessingImagesGameResources.game_itens;
using classeObjeto3dTestes;
using RenderGDIFast.main;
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
    /// As ferramentas da cidade e o turno, numa View3D com o grid da cidade, na pasta dados/.
    /// </summary>
    [Collection("dados")]
    public class CidadeTestes : IDisposable
    {
        const string arvoreImg = "images tree/plantas tropicais/flatos.png";
        /// <summary>
        /// Saved before the constructor changes directory, so Dispose can restore it.
        /// </summary>
        readonly string dirAnterior = Directory.GetCurrentDirectory();
        readonly View3D view;
        readonly ModelPlayer jogador;

        public CidadeTestes()
        {
            // Done first, so relative image paths such as arvoreImg resolve inside the data
            // folder.
            Directory.SetCurrentDirectory(ColecaoDados.pastaDados);
            MyTransformacaoIsometrica.FactorIsometrico = 3;
            MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.paraDeitadaLaizq;
            // Replaces the shared game before the view and the player are read from it.
            Game.game = new Game();
            view = new ViewDeTeste();
            jogador = Game.game.CurrentPlayer;
            UtilAmazonia.ResourceCredita("madeira", 500);
            UtilAmazonia.ResourceCredita("pedra", 500);
            UtilAmazonia.BuildGrid(view, new MyVetor(20, 200, 20), 15, 15);
            view.cursor.imageCursor.SetPos3d(new MyVetor(200, 0, 200));
        }

        public void Dispose()
        {
            // These are static, so without the reset the next test would start with a building or
            // tool already chosen.
            CtrlBuilder.indexBuildingSelected = -1;
            CtrlPalhetaDeTools.toolCurrent = null;
            view.Dispose();
            Directory.SetCurrentDirectory(dirAnterior);
        }

        // roda os _Update do objeto como o Loop da view, ate ele sair da view
        void Roda(ObjetoGame obj)
        {
            // Capped at 2000 steps of at least 5 ms each, over 10 s of sleep, which leaves room
            // for the 9 s construction.
            for (int i = 0; i < 2000 && view.objetos.Contains(obj); i++)
            {
                obj._Update(view);
                Thread.Sleep(5);
            }
            // Fails when the cap was reached with the object still in the view.
            Assert.DoesNotContain(obj, view.objetos);
        }

        Arvore PoeArvore(MyVetor pos, bool naView)
        {
            Arvore a = new Arvore(arvoreImg, new MyVetor(20, 20, 20), jogador, pos);
            // The tipo lets tests find tree images in view.images by filtering.
            a.imagemArvore.tipo = "arvore";
            view.images.Add(a.imagemArvore);
            // The image always goes into view.images; naView also registers the tree in
            // view.arvores.
            if (naView) view.arvores.Add(a);
            return a;
        }

        [Fact]
        public void ConstruirDebitaOCustoUmaVezComUmEdificioNovoEMantemOInventarioEOCatalogo()
        {
            // sem edificio escolhido a obra e cancelada e os paineis dos edificios continuam abrindo
            new Construcao(view);
            Assert.True(view.isCallManagersBuildings);

            view.Controls.Add(new CtrlInventario(view));
            Building modelo = Building.Edificios()[0];
            FastBitmapGDI sprite = modelo.image;
            view.Controls.Add(new CtrlBuilder(view));
            // Opening the builder must not swap the catalog model's sprite.
            Assert.Same(sprite, modelo.image);
            CtrlBuilder.indexBuildingSelected = 0;
            System.Diagnostics.Stopwatch relogio = System.Diagnostics.Stopwatch.StartNew();
            Construcao obra = new Construcao(view);
            Roda(obra);
            // a obra leva os seus 9 s: 10 passos de 100 ms por segundo
            Assert.True(relogio.Elapsed.TotalSeconds >= 9, relogio.Elapsed.ToString());

            // Each cost is charged once: madeira goes from 500 to 500 minus the first cost.
            Assert.Equal(500 - modelo.Costs[0].Quantity, UtilAmazonia.GetResource("madeira"));
            Assert.Equal(500 - modelo.Costs[1].Quantity, UtilAmazonia.GetResource("pedra"));
            Building novo = Assert.Single(jogador.Buildings);
            // The player gets a new Building with the model's name, not the catalog object itself.
            Assert.NotSame(modelo, novo);
            Assert.Equal(modelo.Name, novo.Name);
            Assert.Contains(novo, view.edificios);
            // The inventory control is still the only one, and the builder panel has closed.
            Assert.Single(view.Controls.OfType<CtrlInventario>());
            Assert.Empty(view.Controls.OfType<CtrlBuilder>());
        }

        [Fact]
        public void PlantarPoeAsArvoresQueContaEAsFazCrescer()
        {
            CtrlPalhetaDeTools.toolCurrent = new Tool("plantar", "", new Bitmap(5, 5), null, null);
            // The counter before planting, compared with the one after.
            int missao = Missoes.MissaoPlantarMaisDe20Arvores.plantasPlantadas;
            Plantar plantar = new Plantar(view, ConfigGame.factorPlantar);
            // um segundo depois da primeira arvore: ela cresce 15 em 3 s e ainda aparece aos poucos
            System.Diagnostics.Stopwatch relogio = null;
            while (relogio == null || relogio.Elapsed.TotalSeconds < 1)
            {
                plantar._Update(view);
                // The clock starts when the first tree appears.
                if (relogio == null && view.arvores.Count > 0) relogio = System.Diagnostics.Stopwatch.StartNew();
                Thread.Sleep(5);
            }
            FastBitmapGDI primeira = view.arvores[0].imagemArvore;
            // Growth per second from the start height of 15; for example, a height of 20 after 1 s
            // is a rate of 5.
            Assert.InRange((primeira.dims.Y - 15) / relogio.Elapsed.TotalSeconds, 3, 6.5);
            byte[] rgba = primeira.arrayBytesRGB;
            // Among pixels that are not near black, the highest alpha must be 1 to 254: the tree
            // is neither invisible nor fully opaque yet.
            Assert.InRange(Enumerable.Range(0, rgba.Length / 4).Where(i => rgba[4 * i] > 5 || rgba[4 * i + 1] > 5 || rgba[4 * i + 2] > 5).Max(i => rgba[4 * i + 3]), 1, 254);
            Roda(plantar);

            int plantadas = view.arvores.Count;
            Assert.True(plantadas > 0);
            Assert.Equal(view.arvores, jogador.arvores);
            Assert.Equal($"voce plantou: x{plantadas} arvores!", view.mensagens.Mensagens.Last());
            // The mission counter rises by exactly the number of trees planted.
            Assert.Equal(missao + plantadas, Missoes.MissaoPlantarMaisDe20Arvores.plantasPlantadas);
            Assert.All(view.arvores, a => Assert.Contains(a.imagemArvore, view.images));
            Assert.True(view.arvores[0].imagemArvore.dims.Y > 15);

            // comprar no mesmo lugar nao vende ao jogador as suas proprias arvores: a compra escolhe
            // pelo dono da imagem
            Assert.All(view.arvores, a => Assert.Equal(jogador.Name, a.imagemArvore.pertence));
            Roda(new Comprar(view));
            Assert.Equal("voce comprou:  0 arvores.", view.mensagens.Mensagens.Last());
            Assert.Equal(500, UtilAmazonia.GetResource("pedra"));
            Assert.Equal(plantadas, jogador.arvores.Count);
        }

        [Fact]
        public void ComprarDebitaOPrecoUmaVezPorArvore()
        {
            // The first two trees sit about 10 to 20 from the cursor at (200, 0, 200); the third,
            // at (600, 600), is far away.
            PoeArvore(new MyVetor(210, -20, 210), true);
            PoeArvore(new MyVetor(190, -20, 220), true);
            PoeArvore(new MyVetor(600, -20, 600), true);
            Comprar compra = new Comprar(view);
            Roda(compra);

            // One pedra per tree: 500 minus 2 is 498, and the player owns the first two trees.
            Assert.Equal(498, UtilAmazonia.GetResource("pedra"));
            Assert.Equal(2, UtilAmazonia.GetResource("arvores"));
            Assert.Equal(view.arvores.Take(2), jogador.arvores);

            // com pedra para uma so, a compra para na segunda e fica com a primeira
            Arvore paga = PoeArvore(new MyVetor(200, -20, 200), true);
            Arvore semPedra = PoeArvore(new MyVetor(220, -20, 200), true);
            // 498 minus 497 leaves 1 pedra, enough for exactly one more tree.
            UtilAmazonia.ResourceDebita("pedra", 497);
            Roda(new Comprar(view));
            // The paid tree takes the last pedra: 1 - 1 = 0, and the tree count reaches 3.
            Assert.Equal(0, UtilAmazonia.GetResource("pedra"));
            Assert.Equal(3, UtilAmazonia.GetResource("arvores"));
            Assert.Equal(jogador.Name, paga.imagemArvore.pertence);
            Assert.NotEqual(jogador.Name, semPedra.imagemArvore.pertence);
            Assert.Equal(3, jogador.arvores.Count);
        }

        [Fact]
        public void RegarFazCrescerSoAsArvoresPertoDoCursorQueCompradasContinuamAVista()
        {
            Arvore longe = PoeArvore(new MyVetor(600, -20, 600), true);
            Arvore perto = PoeArvore(new MyVetor(210, -20, 210), true);
            Regamento regar = new Regamento(view, null, new Size(20, 20), view.cursor);
            // The first frame is kept to compare with a later regador's.
            FastBitmapGDI primeiroQuadro = regar.image;
            Roda(regar);

            // Only the tree near the cursor speeds up; the far one keeps rate 1.
            Assert.True(perto.taxaCrescimento > 1);
            Assert.Equal(1, longe.taxaCrescimento);
            // Trees are found by x3d, 210 near and 600 far. The near one grew past its start
            // height of 20 and is still the tree's own image.
            FastBitmapGDI imgPerto = view.images.Single(i => i.tipo == "arvore" && i.x3d == 210);
            Assert.True(imgPerto.dims.Y > 20);
            Assert.Equal(20, view.images.Single(i => i.tipo == "arvore" && i.x3d == 600).dims.Y);
            Assert.Same(imgPerto, perto.imagemArvore);

            Roda(new Comprar(view));
            Assert.Contains(perto, jogador.arvores);
            Assert.Contains(perto.imagemArvore, view.images);
            byte[] pixels = perto.imagemArvore.arrayBytesRGB;
            // After buying, the highest alpha is 255, so the grown tree is fully opaque.
            Assert.Equal(255, Enumerable.Range(0, pixels.Length / 4).Max(i => pixels[4 * i + 3]));

            // regar de novo comeca nos seus proprios quadros, nao repete os da vez anterior
            Assert.NotSame(primeiroQuadro, new Regamento(view, null, new Size(20, 20), view.cursor).image);
        }

        [Fact]
        public void GotaDeChuvaDesceAAlturaNoTempoDaChuvaEAcabaQuandoTocaOChao()
        {
            // Ground height is taken from the first grid point.
            double chao = view.grid.vectorsGrid[0, 0].Y;
            System.Diagnostics.Stopwatch relogio = System.Diagnostics.Stopwatch.StartNew();
            Chuva.GotaDeChuva alta = new Chuva.GotaDeChuva(50, 5, 45, new MyVetor(100, chao - 50, 100), view);
            Chuva.GotaDeChuva baixa = new Chuva.GotaDeChuva(50, 5, 45, new MyVetor(100, chao - 20, 100), view);
            Assert.False(baixa.isDone);
            // um segundo sem quadros, num passo so: 50 de altura em 5 s sao 10 por segundo
            Thread.Sleep(1000);
            alta.Update(view);
            // Time is read right after alta's update, so the rate uses the time elapsed up to that
            // step.
            double segundos = relogio.Elapsed.TotalSeconds;
            baixa.Update(view);

            // The drop from the start divided by the seconds, about 10 per second; for example, 10
            // after 1.0 s.
            Assert.InRange((alta.imageGota.y3d - (chao - 50)) / segundos, 9, 10.5);
            Assert.False(alta.isDone);
            Assert.True(baixa.isDone);
        }

        [Fact]
        public void DinamiteTiraAsArvoresAtingidasEDeixaAsOutras()
        {
            Arvore perto = PoeArvore(new MyVetor(210, -20, 210), true);
            Arvore longe = PoeArvore(new MyVetor(600, -20, 600), true);
            // The player owns both trees, so removal is checked in both lists.
            jogador.arvores.AddRange(view.arvores);
            Building fazenda = new Building(new MyVetor(0, 0, 0), "edificios/fazenda hidroponica2.png", "fazenda", "", "", "", new List<Resource>(), new List<EquacaoDeProducao>());
            // Placed near the cursor and the tree at 210, far from the one at 600.
            fazenda.image.SetPos3d(new MyVetor(205, -10, 205));
            view.images.Add(fazenda.image);
            view.edificios.Add(fazenda);
            jogador.Buildings.Add(fazenda);
            Explosao explosao = new Explosao(new Size(35, 35), view);
            Roda(explosao);

            // Only the far tree survives, in the view and in the player's list; the farm is gone
            // from both.
            Assert.Equal(new[] { longe }, view.arvores);
            Assert.Equal(new[] { longe }, jogador.arvores);
            Assert.Empty(view.edificios);
            Assert.Empty(jogador.Buildings);
            Assert.DoesNotContain(perto.imagemArvore, view.images);
            Assert.Contains(longe.imagemArvore, view.images);
            Assert.Equal("1 arvores foram demolidas.", view.mensagens.Mensagens.Last());
        }

        [Fact]
        public void ArvoreSalvaECarregaPrecoEPosicaoSemRenomearOJogador()
        {
            Arvore arvore = PoeArvore(new MyVetor(210, -20, 210), true);
            arvore.NomeRecursoPreco = "madeira";
            arvore.qtdRecursoPreco = 3;
            // Height 30 instead of 20, checked after loading as dims.Y.
            arvore.Resize(new MyVetor(20, 30, 20));
            int linha = 0;
            Arvore lida = Arvore.LOAD_inLines(arvore.SAVE_inLines(), ref linha);
            Assert.Equal("madeira", lida.NomeRecursoPreco);
            Assert.Equal(3, lida.qtdRecursoPreco);
            // Position and height round-trip: (210, -20, 210) and 30.
            Assert.Equal(new[] { 210d, -20, 210, 30 }, new[] { lida.imagemArvore.x3d, lida.imagemArvore.y3d, lida.imagemArvore.z3d, lida.imagemArvore.dims.Y });

            // uma arvore do banco de carbono, salva no seu arquivo, volta sem dono
            string arquivo = Path.GetTempFileName();
            new Arvore(arvoreImg, "", new MyVetor(20, 20, 20), new MyVetor(1, 2, 3), 1).SAVE(arquivo);
            string nome = jogador.Name;
            Arvore doBanco = Arvore.LOAD(arquivo);
            File.Delete(arquivo);
            Assert.Equal("ninguem", doBanco.pertence);
            // Loading must leave the current player's name unchanged.
            Assert.Equal(nome, jogador.Name);
        }

        [Fact]
        public void BosqueFicaDentroDoGridForaDaOrigem()
        {
            UtilAmazonia.BuildGrid(view, new MyVetor(700, 200, 700), 15, 15);
            // fim is the grid's last corner: the origin plus vectorsGrid[14, 14] of the 15 by 15
            // grid.
            MyVetor inicio = view.grid.posicao3DGrid, fim = MyVetor.Add(inicio, view.grid.vectorsGrid[14, 14]);
            List<string> especies = new List<string> { arvoreImg };
            List<Arvore> bosque = UtilAmazonia.BuildUmBosque(1, especies, view);
            // A second grove at point (14, 14), the far corner, checks the upper bounds.
            bosque.AddRange(UtilAmazonia.BuildUmBosque(1, especies, view, new Point(14, 14)));
            Assert.All(bosque, a => Assert.InRange(a.pos3D.X, inicio.X, fim.X));
            Assert.All(bosque, a => Assert.InRange(a.pos3D.Z, inicio.Z, fim.Z));
        }

        [Fact]
        public void MaiorEMenorPontoOpacoDeUmObjeto()
        {
            Bitmap bmp = new Bitmap(12, 12);
            // Alpha is 60 where x + y < 6 or > 16 and 255 elsewhere: (0, 0) and (11, 11) are
            // faint, (5, 5) is opaque.
            for (int x = 0; x < 12; x++)
                for (int y = 0; y < 12; y++)
                    bmp.SetPixel(x, y, Color.FromArgb(x + y < 6 || x + y > 16 ? 60 : 255, Color.Green));
            ObjetoUnidimensional objeto = new ObjetoUnidimensional(bmp, new MyVetor(30, 30, 30));
            // Opaque here means an alpha of 128 or more.
            List<MyVetor> opacos = objeto.pontos3d.Where(k => k.cor.A >= 128).ToList();
            MyVetor maior = UtilVetores.CalcMaiorVetorNaoTransparente(objeto);
            // The largest point matches the per-axis maxima of the opaque points.
            Assert.Equal(new[] { opacos.Max(k => k.X), opacos.Max(k => k.Y), opacos.Max(k => k.Z) }, new[] { maior.X, maior.Y, maior.Z });
            MyVetor menor = UtilVetores.CalcMenorVetorNaoTransparente(objeto);
            Assert.Contains(menor, opacos);
            // The smallest point is one of the opaque points and has their least Z.
            Assert.Equal(opacos.Min(k => k.Z), menor.Z);
        }

        static MouseEventArgs Mouse(int x, int y)
        {
            // Left button, two clicks, delta 0: one argument serves both move and double click.
            return new MouseEventArgs(MouseButtons.Left, 2, x, y, 0);
        }

        [Fact]
        public void EstradaDebitaAsPedrasUmaVezNoDuploCliqueEFicaNaLinhaDoInicio()
        {
            // a palheta poe o cursor e a ferramenta antes e os tira depois de criar o pavimentador
            FastBitmapGDI c1 = new FastBitmapGDI(new Bitmap(2, 2)), c2 = new FastBitmapGDI(new Bitmap(2, 2));
            view.images.Add(c1);
            view.images.Add(c2);
            CtrlManagerPavimentadorDeEstrada estrada = new CtrlManagerPavimentadorDeEstrada(view);
            view.images.Remove(c1);
            view.images.Remove(c2);

            // na tela, (105,36) cai no ponto (2,3) do grid e (260,36) no (6,3)
            estrada.MouseMove(null, Mouse(105, 36));
            estrada.MouseDoubleClick(null, Mouse(105, 36));
            // Moves at x = 120, 140 … 260, eight steps along the row y = 36.
            for (int x = 120; x <= 260; x += 20)
                estrada.MouseMove(null, Mouse(x, 36));
            // Nothing is charged while the road is only being drawn.
            Assert.Equal(500, UtilAmazonia.GetResource("pedra"));
            estrada.MouseDoubleClick(null, Mouse(260, 36));

            // Charged once, on the second double click: 500 - 496 = 4 pedras for the road from
            // column 2 to 6.
            Assert.Equal(496, UtilAmazonia.GetResource("pedra"));
            RoadImage feita = Assert.Single(view.estradas);
            Assert.Equal(new Point(2, 3), feita.pntInicio);
            Assert.Equal(new Point(6, 3), feita.pntFim);
        }

        [Fact]
        public void TurnoProduzComBonusDeEquipeEstradaEPesquisaOuParaSemDebitar()
        {
            EquacaoDeProducao eq = new EquacaoDeProducao();
            eq.AddResourceCONSOME("h2o", 2);
            eq.AddResoucePRODUTO("alimento", 10);
            Building fazenda = new Building(new MyVetor(0, 0, 0), "edificios/fazenda hidroponica2.png", "fazenda", "", "", "", new List<Resource>(), new List<EquacaoDeProducao> { eq });
            fazenda.workerBots = 1; // 1 humano + 1 bot x4 = 5
            fazenda.posXTile = 3; fazenda.posYTile = 4;
            // A vertical road from (3, 2) to (3, 6), passing the farm tile (3, 4).
            view.estradas.Add(new RoadImage(new Point(3, 2), new Point(3, 6), false, view.grid));
            jogador.bonusUpgrades.Add(new BonusGeneric("alimento", 2));

            // 9 h2o is too little: the factor of 5 needs 5 x 2 = 10, so the turn returns false and
            // nothing is debited.
            UtilAmazonia.ResourceCredita("h2o", 9);
            Assert.False(Building.ToDoProcessingResouces(jogador, fazenda, view));
            Assert.Equal(9, UtilAmazonia.GetResource("h2o"));
            Assert.Equal(0, UtilAmazonia.GetResource("alimento"));

            UtilAmazonia.ResourceCredita("h2o", 1);
            Assert.True(Building.ToDoProcessingResouces(jogador, fazenda, view));
            // All 10 h2o are consumed. alimento is 5 x 2 x 10 = 100, from the team factor and the
            // bonus of 2, plus the road bonus.
            Assert.Equal(0, UtilAmazonia.GetResource("h2o"));
            Assert.Equal(5 * 2 * 10 + ConfigGame.quantidadeBonusEstrada, UtilAmazonia.GetResource("alimento"));
        }

        [Fact]
        public void CursorDaViewNaoDependeDaPosicaoDaJanelaERotacaoAceitaImagemSemDpi()
        {
            view.Location = new Point(300, 200);
            // The window is moved, but the cursor must still match GetLocation for the same point.
            view.cursor.SetPosition(100, 50, view);
            Assert.Equal(UtilAmazonia.GetLocation(100, 50, 0, false, view), view.cursor.GetPosition());
            // Passes if rotating a bitmap made by scaling does not throw.
            UtilAmazonia.RotateImage(new Bitmap(new Bitmap(10, 10), 8, 8), 30);
        }

        [Fact]
        public void ConstrucaoRecusadaNaoDeixaOCliqueNaCidadeTerminarAFerramentaSeguinte()
        {
            CtrlPalhetaDeTools palheta = new CtrlPalhetaDeTools(view);
            Tool construir = palheta.tools.Single(k => k.Name == "construcao");
            // Double-clicks inside the construction tool's icon, 5 px from its corner.
            ViewDeTeste.Roda(() => Dispara(Todos(palheta).OfType<PictureBox>().First(), "OnMouseDoubleClick", Mouse(construir.location.X + 5, construir.location.Y + 5)));
            CtrlBuilder builder = view.Controls.OfType<CtrlBuilder>().Single();
            int caro = Building.Edificios().FindIndex(k => k.Name == "centro de pesquisa industrial");
            // Thumbnails sit 48 px apart, so caro * 48 + 5 hits the expensive building's image.
            Dispara(builder.Controls.Find("pctBxContainerImages", true)[0], "OnDoubleClick", Mouse(caro * 48 + 5, 5));
            Assert.Equal("este edificio nao pode ser construido, ainda. operação cancelada.", view.mensagens.Mensagens.Last());

            // a proxima ferramenta (um regador) so termina num clique depois de ser escolhida
            CtrlPalhetaDeTools.toolCurrent = new Tool("regador", "", new Bitmap(5, 5), v => { }, v => throw new InvalidOperationException("clique armado"));
            // If this click ran the regador's throwing lambda, the test would fail; no pickup
            // panel may open either.
            Dispara(view.pcBxContainer, "OnMouseClick", Mouse(100, 50));
            Assert.Empty(view.Controls.OfType<ctrlPickupItem>());
        }
    }
}
