using classeObjeto3dTestes;
using MyGameOfResources3_0.main.City.objetos_city;
using ProjectAuxProcessingImagesGameResources.main;
using ProjectAuxProcessingImagesGameResources.main.configs;
using ProjectAuxProcessingImagesGameResources.Telas;
using ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom;
using ProjectAuxProcessingImagesGameResources.util;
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
        string dirAntigo = Directory.GetCurrentDirectory();
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        double fatorAntigo = MyTransformacaoIsometrica.FactorIsometrico;
        MyTransformacaoIsometrica.Configuracao configAntiga = MyTransformacaoIsometrica.configTransformacao;

        // A projecao com que a ferramenta roda (os testes do jogo deixam outra).
        public FerramentaImagensTestes()
        {
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            Application.Idle += FechaMensagens;
            MyTransformacaoIsometrica.FactorIsometrico = 10;
            MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.paraLaizqDpraCima;
        }

        public void Dispose()
        {
            MyTransformacaoIsometrica.FactorIsometrico = fatorAntigo;
            MyTransformacaoIsometrica.configTransformacao = configAntiga;
            Application.Idle -= FechaMensagens;
            Directory.SetCurrentDirectory(dirAntigo);
            Directory.Delete(dir, true);
        }

        // Os botoes avisam e perguntam com MessageBox; o dialogo e respondido com Yes assim que aparece.
        static void FechaMensagens(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
                if (f.GetType().Name == "MessageBoxForm") { f.DialogResult = DialogResult.Yes; return; }
        }

        // Retangulo opaco encostado em cima e a direita, longe do canto esquerdo: o objeto 3D so sai
        // se a imagem inteira for lida, reduzida ao tamanho da caixa projetada.
        static string Png(string nome)
        {
            Bitmap b = new Bitmap(100, 100);
            using (Graphics g = Graphics.FromImage(b)) g.FillRectangle(Brushes.SeaGreen, 40, 0, 60, 100);
            b.Save(nome, ImageFormat.Png);
            return Path.GetFullPath(nome);
        }

        static T Campo<T>(object o, string nome)
        {
            return (T)o.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static void Clica(object o, string metodo, object sender = null)
        {
            o.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { sender, EventArgs.Empty });
        }

        // A tela de edificios com a imagem carregada nas dims dos seus campos (45), um atributo e o nome casa.
        static TelaMudancaBase TelaEdificio(string atributo, string valor)
        {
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
            for (int x = 0; x < b.Width; x++) for (int y = 0; y < b.Height; y++) if (b.GetPixel(x, y).A > 0) n++;
            return n;
        }

        [Fact]
        public void ProjetoAdicionadoEListadoEOPainelMostraSeusItems()
        {
            new PlantImage(Png("a.png"), "p2/plantas", "arvore", new MyVetor(20.0, 20, 20), 0, "d", new AttributesRPG()).ExportImage();
            TelaPrincipal tela = new TelaPrincipal();
            Campo<TextBox>(tela, "txtBxNewProject").Text = "p2";
            Clica(tela, "btnAddProject_Click");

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
            File.WriteAllText("templateEdificios.txt", "vida:800\n");
            TelaPrincipal principal = new TelaPrincipal();
            Campo<TextBox>(principal, "txtBxNewProject").Text = "proj";
            Clica(principal, "btnAddProject_Click");

            string[] mostradas = null;
            decimal dimX = 0;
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
            Clica(itens, "BtnItem_Click", Campo<FlowLayoutPanel>(itens, "pnlItems").Controls[0]);
            Application.Idle -= leEFecha;

            Assert.Equal(new[] { "vida:  500" }, mostradas);
            Assert.Equal(91, dimX);
        }

        [Fact]
        public void VeiculoExportaAsQuatroVistasEOsDados()
        {
            AttributesRPG a = new AttributesRPG();
            a.Add("preco", "50");
            new VeiculoImage(Png("a.png"), "proj/veiculos", "carro", new MyVetor(30.0, 30, 30), VeiculoImage.orientation.leftDown, "um carro", a);

            foreach (string d in new[] { "oeste", "norte", "sul", "leste" })
                Assert.True(File.Exists("proj/veiculos/carro/carro_" + d + ".png"), d);
            Assert.Contains("preco:50", File.ReadAllLines("proj/veiculos/carro/carro.txt"));
        }

        [Fact]
        public void TemplateSalvoVoltaAoSerCarregado()
        {
            File.WriteAllText("template.txt", "preco:10\n");
            ctrlProperties c = new ctrlProperties();
            c.LoadTemplate("template.txt");
            c.Popula("vida", "5");
            Clica(c, "btnSaveTemplate_Click");

            ctrlProperties lido = new ctrlProperties();
            lido.LoadTemplate("template.txt");
            Assert.Equal(new[] { "preco", "vida" }, lido.caracteristicas.atributos);
            Assert.Equal(new[] { "10", "5" }, lido.caracteristicas.valores);
        }

        [Fact]
        public void OsTresIniDeDadosMostramIconesQueDevolvemOArquivo()
        {
            Directory.SetCurrentDirectory(Path.Combine(Path.GetDirectoryName(typeof(ColecaoDados).Assembly.Location), "../../../../001_ProjectAuxProcessingImagesGameRe/dados"));
            foreach (string ini in new[] { "TelaRecorte.ini", "TelaMudancaDeBase.ini", "telaVeiculoConfig.ini" })
            {
                string escolhido = null;
                AreaIcons area = null;
                area = new AreaIcons(0, 0, () => escolhido = area.fileNameSelected, ini);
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
            Campo<BaseOrtonormal>(tela, "baseOrtonormal").RotateXY(30);
            double x = Campo<BaseOrtonormal>(tela, "baseOrtonormal").eixoX.X;
            Clica(tela, "btnSaveBaseOrtonormal_Click");
            Clica(tela, "btnLoadBase_Click");

            Assert.NotEqual(1, x, 3);
            Assert.Equal(x, Campo<BaseOrtonormal>(tela, "baseOrtonormal").eixoX.X, 9);
        }

        [Fact]
        public void FastCutterCortaNosPixelsVisiveisSemFantasmaDaImagem()
        {
            Bitmap b = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.FillRectangle(Brushes.Blue, 2, 2, 2, 2);
                g.FillRectangle(Brushes.Blue, 10, 10, 2, 2);
            }
            Bitmap c = FastCutter.Cut(b);

            Assert.Equal(new Size(10, 10), c.Size);
            Assert.Equal(255, c.GetPixel(0, 0).A);
            Assert.Equal(0, c.GetPixel(5, 5).A);
        }
    }
}
