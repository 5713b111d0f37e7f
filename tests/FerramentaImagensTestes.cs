/*
 * xUnit tests for the image tool's screens and helpers: project list, plant cutting, the building
 * base-change screen, vehicle export, the property template, the icon area, the cutter, animation
 * and road images. Private fields are set and private click handlers invoked through reflection.
 * Each instance makes a random temp folder the working directory, so every relative path the tool
 * writes lands there and is deleted in Dispose. The constructor also fixes the static isometric
 * factor and configuration and hooks Application.Idle to answer message boxes; Dispose restores
 * all of it.
 */
using classeObjeto3dTestes;
using MyGameOfResources3_0.main.City;
using MyGameOfResources3_0.main.City.objetos_city;
using MyGameOfResources3_0.Util;
using ProjectAuxProcessingImagesGameResources.main;
using ProjectAuxProcessingImagesGameResources.main.configs;
using ProjectAuxProcessingImagesGameResources.Telas;
using ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom;
using ProjectAuxProcessingImagesGameResources.util;
using ProjectRecursos.main;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Os testes mudam o diretorio corrente e abrem controles WinForms: um de cada vez.
namespace Testes
{
    /// <summary>
    /// Os trabalhos da TelaPrincipal (001), cada um numa pasta temporaria que vira o diretorio de trabalho.
    /// </summary>
    public class FerramentaImagensTestes : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the directory
        /// before it is switched to the temp folder.
        /// </summary>
        string dirAntigo = Directory.GetCurrentDirectory();
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// The static projection values are saved before the constructor overwrites them; Dispose
        /// writes them back for the game tests.
        /// </summary>
        double fatorAntigo = MyTransformacaoIsometrica.FactorIsometrico;
        MyTransformacaoIsometrica.Configuracao configAntiga = MyTransformacaoIsometrica.configTransformacao;

        // A projecao com que a ferramenta roda (os testes do jogo deixam outra).
        public FerramentaImagensTestes()
        {
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            // Idle also fires inside a MessageBox's modal loop, which lets FechaMensagens answer
            // dialogs that would otherwise block the test.
            Application.Idle += FechaMensagens;
            // Expected sizes later computed with MyTransformacaoIsometrica use these static
            // values, so they must be set before any screen or object is built.
            MyTransformacaoIsometrica.FactorIsometrico = 10;
            MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.paraLaizqDpraCima;
        }

        public void Dispose()
        {
            MyTransformacaoIsometrica.FactorIsometrico = fatorAntigo;
            MyTransformacaoIsometrica.configTransformacao = configAntiga;
            Application.Idle -= FechaMensagens;
            Directory.SetCurrentDirectory(dirAntigo);
            // Recursive delete removes every project folder the tool created under the temp
            // folder.
            Directory.Delete(dir, true);
        }

        // Os botoes avisam e perguntam com MessageBox; o dialogo e respondido com Yes assim que aparece.
        static void FechaMensagens(object sender, EventArgs e)
        {
            // The message box is matched by type name. Setting DialogResult on a modal form closes
            // it, and only the first one found is answered per idle pass.
            foreach (Form f in Application.OpenForms)
                if (f.GetType().Name == "MessageBoxForm") { f.DialogResult = DialogResult.Yes; return; }
        }

        // Retangulo opaco encostado em cima e a direita, longe do canto esquerdo: o objeto 3D so sai
        // se a imagem inteira for lida, reduzida ao tamanho da caixa projetada.
        static string Png(string nome)
        {
            // A new Bitmap starts fully transparent, so only the 60x100 strip from x 40 to the
            // right edge is opaque. The full path is returned so later directory changes don't
            // break it.
            Bitmap b = new Bitmap(100, 100);
            using (Graphics g = Graphics.FromImage(b)) g.FillRectangle(Brushes.SeaGreen, 40, 0, 60, 100);
            b.Save(nome, ImageFormat.Png);
            return Path.GetFullPath(nome);
        }

        static T Campo<T>(object o, string nome)
        {
            // Instance fields only, public or not. An unknown name makes GetField return null and
            // the call throw.
            return (T)o.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static void Clica(object o, string metodo, object sender = null)
        {
            // Only non-public handlers are found. The sender defaults to null; handlers that read
            // the clicked control need it passed in.
            o.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { sender, EventArgs.Empty });
        }

        // A tela de edificios com a imagem carregada nas dims dos seus campos (45), um atributo e o nome casa.
        static TelaMudancaBase TelaEdificio(string atributo, string valor)
        {
            // A 45x45x45 object built from the strip image, with a clone kept as the original and
            // the name set to "casa". Saves therefore go under proj/buildings/casa.
            TelaMudancaBase tela = new TelaMudancaBase("proj");
            tela.objetoCurrente = ObjetoUnidimensional.BuildObjeto3D(Png("a.png"), new MyVetor(45.0, 45, 45));
            tela.objetoOriginal = tela.objetoCurrente.Clone();
            tela.ctrlProps.Popula(atributo, valor);
            Campo<TextBox>(tela, "txtNomeEdificio").Text = "casa";
            return tela;
        }

        static int Opacos(Bitmap b)
        {
            int n = 0;
            // Counts pixels with any alpha, so the comparison does not depend on exact colour.
            for (int x = 0; x < b.Width; x++) for (int y = 0; y < b.Height; y++) if (b.GetPixel(x, y).A > 0) n++;
            return n;
        }

        [Fact]
        public void ProjetoAdicionadoEListadoEOPainelMostraSeusItems()
        {
            // The plant is exported under p2 before the project exists, so the project's panel has
            // an item to list once "p2" is added.
            new PlantImage(Png("a.png"), "p2/plantas", "arvore", new MyVetor(20.0, 20, 20), 0, "d", new AttributesRPG()).ExportImage();
            TelaPrincipal tela = new TelaPrincipal();
            Campo<TextBox>(tela, "txtBxNewProject").Text = "p2";
            Clica(tela, "btnAddProject_Click");

            // The default "projeto1" comes first and the new project is appended after it.
            Assert.Equal(new[] { "projeto1", "p2" }, File.ReadAllLines("projetosTelaPrincipal.txt"));
            Assert.Equal("p2", new ConfigFile("ctrlItemProjeto.txt", dir).READ_ITEM(ctrItemsProjeto.keyNameProject));
            FlowLayoutPanel painel = Campo<FlowLayoutPanel>(Campo<ctrItemsProjeto>(tela, "ctrItemsProjeto1"), "pnlItems");
            Assert.Equal("arvore", painel.Controls[0].Text);
        }

        [Fact]
        public void PlantaSalvaComoEstaNaTelaDepoisDoNivelamento()
        {
            TelaRecorte2 tela = new TelaRecorte2(Png("a.png"), "x", new MyVetor(30.0, 30, 30), "proj");
            Campo<TextBox>(tela, "txtBxPixelCorteBaseXZ").Text = "10";
            Clica(tela, "btnNivelamento_Click");
            Campo<TextBox>(tela, "txtBNamePlantImage").Text = "arvore";
            Campo<TextBox>(tela, "txtDecriptionImage").Text = "uma arvore";
            Clica(tela, "btnSalvar_Click");

            // Compares the saved file with the screen's current bitmap by size and opaque count,
            // not pixel by pixel.
            Bitmap salva = new Bitmap("proj/plantas/arvore/arvore.png"), naTela = Campo<Bitmap>(tela, "imageCurr");
            Assert.Equal(naTela.Size, salva.Size);
            Assert.Equal(Opacos(naTela), Opacos(salva));
            Assert.Contains("description:uma arvore", File.ReadAllLines("proj/plantas/arvore/arvore.txt"));
        }

        [Fact]
        public void EdificioSalvoNaPastaQueOItemDoProjetoLeDeVolta()
        {
            Clica(TelaEdificio("preco", "100"), "btnSave_Click");

            ItemProjeto item = new ItemProjeto("proj", "casa", "buildings");
            Assert.Equal("casa.png", Path.GetFileName(item.fileNames[0]));
            Assert.Contains("preco", item.caracteristicasRPG.atributos);
        }

        [Fact]
        public void DimsDoEdificioMudamAImagemSalva()
        {
            TelaMudancaBase tela = TelaEdificio("preco", "100");
            Campo<NumericUpDown>(tela, "numbUDdimensaoX").Value = 91;
            Clica(tela, "btnSave_Click");

            // The expected size is the 2D projection of the 91x45x45 box, truncated to int, under
            // the constructor's factor of 10.
            MyVetor tamanho = new MyTransformacaoIsometrica().GetPonto2D(new MyVetor(91.0, 45, 45));
            Assert.Equal(new Size((int)tamanho.X, (int)tamanho.Y), new Bitmap("proj/buildings/casa/casa.png").Size);
            Assert.Contains("dimX:91", File.ReadAllLines("proj/buildings/casa/casa.txt"));
        }

        [Fact]
        public void ItemReabertoDoPainelMostraSeusAtributosNaoOsDoTemplate()
        {
            TelaMudancaBase salva = TelaEdificio("vida", "500");
            Campo<NumericUpDown>(salva, "numbUDdimensaoX").Value = 91;
            Clica(salva, "btnSave_Click");
            // The template is written after the save with a different value, 800. The reopened
            // item must show its own 500, not the template's.
            File.WriteAllText("templateEdificios.txt", "vida:800\n");
            TelaPrincipal principal = new TelaPrincipal();
            Campo<TextBox>(principal, "txtBxNewProject").Text = "proj";
            Clica(principal, "btnAddProject_Click");

            string[] mostradas = null;
            decimal dimX = 0;
            // The item click returns only after the screen it opens is closed. Its fields are
            // therefore read, and the screen closed, from Idle, which runs inside that screen's
            // message loop.
            EventHandler leEFecha = (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is TelaMudancaBase t)
                    {
                        mostradas = Campo<TextBox>(t.ctrlProps, "txtBxTodasPropriedades").Lines;
                        dimX = Campo<NumericUpDown>(t, "numbUDdimensaoX").Value;
                        t.Close();
                        return;
                    }
            };
            Application.Idle += leEFecha;
            ctrItemsProjeto itens = Campo<ctrItemsProjeto>(principal, "ctrItemsProjeto1");
            // The sender is the panel's first item button, which the handler uses to decide what
            // to open.
            Clica(itens, "BtnItem_Click", Campo<FlowLayoutPanel>(itens, "pnlItems").Controls[0]);
            Application.Idle -= leEFecha;

            // This is the text box's own display format for the saved attribute "vida:500".
            Assert.Equal(new[] { "vida:  500" }, mostradas);
            Assert.Equal(91, dimX);
        }

        [Fact]
        public void VeiculoExportaAsQuatroVistasEOsDados()
        {
            AttributesRPG a = new AttributesRPG();
            a.Add("preco", "50");
            // The constructor alone exports the files; no save call follows.
            new VeiculoImage(Png("a.png"), "proj/veiculos", "carro", new MyVetor(30.0, 30, 30), VeiculoImage.orientation.leftDown, "um carro", a);

            foreach (string d in new[] { "oeste", "norte", "sul", "leste" })
                Assert.True(File.Exists("proj/veiculos/carro/carro_" + d + ".png"), d);
            Assert.Contains("preco:50", File.ReadAllLines("proj/veiculos/carro/carro.txt"));
        }

        [Fact]
        public void TemplateSalvoVoltaAoSerCarregado()
        {
            // The template starts with one attribute. Two more are added, one whose value "08:30"
            // itself contains a colon, and all three must come back in order with the value
            // intact.
            File.WriteAllText("template.txt", "preco:10\n");
            ctrlProperties c = new ctrlProperties();
            c.LoadTemplate("template.txt");
            c.Popula("vida", "5");
            c.Popula("abre", "08:30");
            Clica(c, "btnSaveTemplate_Click");

            ctrlProperties lido = new ctrlProperties();
            lido.LoadTemplate("template.txt");
            Assert.Equal(new[] { "preco", "vida", "abre" }, lido.caracteristicas.atributos);
            Assert.Equal(new[] { "10", "5", "08:30" }, lido.caracteristicas.valores);
        }

        [Fact]
        public void OsTresIniDeDadosMostramIconesQueDevolvemOArquivo()
        {
            // Climbs four levels from the test assembly to the tool's real data folder, where the
            // .ini files and their icons live.
            Directory.SetCurrentDirectory(Path.Combine(Path.GetDirectoryName(typeof(ColecaoDados).Assembly.Location), "../../../../001_ProjectAuxProcessingImagesGameRe/dados"));
            foreach (string ini in new[] { "TelaRecorte.ini", "TelaMudancaDeBase.ini", "telaVeiculoConfig.ini" })
            {
                string escolhido = null;
                AreaIcons area = null;
                // area is declared first so the callback can read it; the callback runs only after
                // the click, when area is assigned.
                area = new AreaIcons(0, 0, () => escolhido = area.fileNameSelected, ini);
                // The first icon sits inside the area's first child container and is passed as the
                // sender.
                Clica(area, "Icon_Click", area.Controls[0].Controls[0]);
                Assert.True(File.Exists(escolhido), ini);
            }
        }

        [Fact]
        public void LoadBaseLeABaseQueSaveBaseGravou()
        {
            TelaMudancaBase tela = new TelaMudancaBase("proj");
            tela.objetoCurrente = ObjetoUnidimensional.BuildObjeto3D(Png("a.png"), new MyVetor(30.0, 30, 30));
            tela.objetoOriginal = tela.objetoCurrente.Clone();
            tela.imageCurrente = tela.objetoCurrente.imageOut;
            // Rotating by 30 moves eixoX.X away from 1. Saving, then loading, must bring back that
            // same value to 9 decimals.
            Campo<BaseOrtonormal>(tela, "baseOrtonormal").RotateXY(30);
            double x = Campo<BaseOrtonormal>(tela, "baseOrtonormal").eixoX.X;
            Clica(tela, "btnSaveBaseOrtonormal_Click");
            Clica(tela, "btnLoadBase_Click");

            Assert.NotEqual(1, x, 3);
            Assert.Equal(x, Campo<BaseOrtonormal>(tela, "baseOrtonormal").eixoX.X, 9);
            // Os grupos de LOAD e das bases cabem inteiros no seu pai.
            foreach (string g in new[] { "grpBxArquivos", "grpbxBaseOrtonormal" })
                Assert.True(Campo<GroupBox>(tela, g).Parent.ClientRectangle.Contains(Campo<GroupBox>(tela, g).Bounds), g);
        }

        [Fact]
        public void FastCutterCortaNosPixelsVisiveisSemFantasmaEDevolveInteiraAImagemTransparente()
        {
            Bitmap b = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(b))
            {
                // Two 2x2 squares at (2,2) and (10,10). Their bounding box runs from 2 to 12 on
                // both axes, giving the expected 10x10 cut.
                g.FillRectangle(Brushes.Blue, 2, 2, 2, 2);
                g.FillRectangle(Brushes.Blue, 10, 10, 2, 2);
            }
            Bitmap c = FastCutter.Cut(b);

            Assert.Equal(new Size(10, 10), c.Size);
            // Cut pixel (0,0) is source (2,2), inside the first square. Cut pixel (5,5) is source
            // (7,7), in the gap between the squares, and must stay transparent.
            Assert.Equal(255, c.GetPixel(0, 0).A);
            Assert.Equal(0, c.GetPixel(5, 5).A);
            // A fully transparent 20x10 image comes back at its full size instead of being cut to
            // nothing.
            Assert.Equal(new Size(20, 10), FastCutter.Cut(new Bitmap(20, 10)).Size);
        }

        [Fact]
        public void AtributosSalvosComONomeDaImagemVoltamNoLoad()
        {
            AttributesRPG a = new AttributesRPG();
            a.Add("preco", "50");
            // SAVE is keyed by the image file name, and LOAD finds the data under that same name.
            a.SAVE("carro.png");

            Assert.Equal(new[] { "50" }, AttributesRPG.LOAD("carro.png").valores);
        }

        [Fact]
        public void AnimacaoGiraCadaQuadroUmaParteDoAnguloTotal()
        {
            // Two frames over 60 degrees versus one frame over 30: the first frame of each must be
            // rotated the same, so their opaque counts match.
            Bitmap primeiroDeDois = new AnimationObjeto3d(Png("a.png"), new MyVetor(30.0, 30, 30)).BuildAnimation(0, 0, 60, 2)[0];
            Bitmap umDeTrinta = new AnimationObjeto3d(Png("a.png"), new MyVetor(30.0, 30, 30)).BuildAnimation(0, 0, 30, 1)[0];

            Assert.Equal(Opacos(umDeTrinta), Opacos(primeiroDeDois));
        }

        // Uma imagem toda opaca: a face de baixo (Y 0) tem pontos em todo X e Z da caixa.
        [Fact]
        public void FaceDeBaixoDoObjetoVaiAteOFundoEmZ()
        {
            Bitmap b = new Bitmap(100, 100);
            using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.SeaGreen);
            b.Save("cheia.png", ImageFormat.Png);
            // A 20x5x40 box from a fully opaque image; some bottom-face point must lie deep in Z,
            // between 20 and 40.
            ObjetoUnidimensional o = ObjetoUnidimensional.BuildObjeto3D("cheia.png", new MyVetor(20.0, 5, 40));

            Assert.Contains(o.pontos3d, p => p.Y == 0 && p.X > 0 && p.Z > 20 && p.Z < 40);
        }

        // Na projecao do jogo, as faixas tem um vinte avos da estrada cada, com o asfalto entre elas, e a
        // ultima acaba no fim.
        [Fact]
        public void EstradaDadaDoFimParaOComecoEAsFaixasAteOFim()
        {
            // Overrides the constructor's factor of 10 for this test; Dispose restores the value
            // saved at construction.
            MyTransformacaoIsometrica.FactorIsometrico = 3;
            RoadImage ida = new RoadImage(new Point(3, 2), new Point(8, 2), false, GridCityImage.instance());
            RoadImage volta = new RoadImage(new Point(8, 2), new Point(3, 2), false, GridCityImage.instance());
            // The same road given from either end must give the same bitmap size and X position.
            Assert.Equal(ida.imageRoadBitmap.Size, volta.imageRoadBitmap.Size);
            Assert.Equal(ida.posicao3DRoad.X, volta.posicao3DRoad.X);

            Func<double, int> naFaixa = passos =>
            {
                // Maps a step count along the road to a bitmap pixel. For example, 2.5 steps give
                // X 10 + 2.5*5*35/20 = 31.875, and 19.5 steps give 180.625.
                PointF p = Util.GetPointFFrom3DVector(new MyVetor(10 + passos * 5 * 35 / 20.0, 0, 10));
                return ida.imageRoadBitmap.GetPixel((int)p.X, (int)p.Y).ToArgb();
            };
            // 2.5 steps falls on the asphalt between stripes, and 19.5 falls in the last stripe
            // before the end.
            Assert.Equal(Color.Black.ToArgb(), naFaixa(2.5));
            Assert.Equal(Color.Yellow.ToArgb(), naFaixa(19.5));
        }

        // O campo vazio ao digitar um angulo novo: a roda e o Enter avisam e nao mexem no objeto.
        [Fact]
        public void AnguloTotalVazioNaoMexeNoObjetoDaOrtonormal()
        {
            TelaMudancaBase tela = new TelaMudancaBase("proj");
            tela.objetoCurrente = ObjetoUnidimensional.BuildObjeto3D(Png("a.png"), new MyVetor(30.0, 30, 30));
            tela.objetoOriginal = tela.objetoCurrente.Clone();
            ObjetoUnidimensional naTela = tela.objetoCurrente;
            Campo<TextBox>(tela, "txtBxTotalAngleYZ").Text = "";
            tela.Show();
            // The wheel event only acts when the cursor is over the rotation label, so the cursor
            // is moved there first; a delta of 120 is one notch.
            Cursor.Position = Campo<Label>(tela, "lblRotacaoYZ_wheelMouse").PointToScreen(new Point(5, 5));
            Controles.Dispara(tela, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            // Enter in the angle box is the second way a new angle is applied.
            tela.GetType().GetMethod("txtBxTotalAngleYZ_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tela, new object[] { null, new KeyEventArgs(Keys.Return) });
            tela.Dispose();

            // With the angle field empty, neither path may replace the object: the reference must
            // be the same one.
            Assert.Same(naTela, tela.objetoCurrente);
        }

        [Fact]
        public void VeiculoComDimensaoQueNaoENumeroAvisaNoSave()
        {
            TelaVeiculos tela = new TelaVeiculos("proj");
            tela.fileNameImageCurrente = Png("a.png");
            Campo<ListBox>(tela, "lstBxOrientacao").SelectedIndex = 0;
            crtInput entrada = Campo<crtInput>(tela, "inputData");
            Campo<TextBox>(entrada, "txtBxName").Text = "carro";
            Campo<TextBox>(entrada, "txtBxDescription").Text = "um carro";
            // OK confirms the name and description, which name the export folder and files.
            Clica(entrada, "btnOK_Click");
            // "4O" ends in a letter, not a zero. After the warning, which FechaMensagens answers,
            // the vehicle is still exported and dims.X is 35.
            Campo<TextBox>(tela, "txtBxDimensaoX").Text = "4O";
            Campo<TextBox>(tela, "txtBxDimensaoY").Text = "35";
            Campo<TextBox>(tela, "txtBxDimensaoZ").Text = "35";
            Clica(tela, "btnSaveVeiculo_Click");

            Assert.True(File.Exists("proj/veiculos/carro/carro_oeste.png"));
            Assert.Equal(35, tela.dims.X);
        }
    }
}
