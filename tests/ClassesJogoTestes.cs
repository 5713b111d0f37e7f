using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Testes
{
    /// <summary>
    /// Mercado, diario e mensagens. A View3D le as arvores de ConfigGame e o mercado a imagem de
    /// cada recurso; elas ficam numa pasta temporaria que e a pasta atual durante o teste.
    /// </summary>
    [Collection("dados")]
    public class ClassesJogoTestes : IDisposable
    {
        const string credito = "crédito de carbono";
        readonly string dirAnterior = Directory.GetCurrentDirectory();
        readonly string dirTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly View3D view;

        public ClassesJogoTestes()
        {
            Directory.CreateDirectory(Path.Combine(dirTemp, "resources"));
            Directory.CreateDirectory(Path.Combine(dirTemp, "images tree/plantas tropicais"));
            Directory.SetCurrentDirectory(dirTemp);
            foreach (string nome in new[] { "resources/madeira", "images tree/plantas tropicais/renomera",
                "images tree/plantas tropicais/ostrio", "images tree/plantas tropicais/rustbenio",
                "images tree/plantas tropicais/vistosi", "images tree/plantas tropicais/privia",
                "images tree/plantas tropicais/flatos" })
            {
                Bitmap b = new Bitmap(8, 8);
                Graphics.FromImage(b).Clear(Color.Green);
                b.Save(nome + ".png");
            }
            Game.game = new Game();
            UtilAmazonia.ResourceCredita(credito, 100);
            UtilAmazonia.ResourceCredita("madeira", 1);
            view = new View3D();
        }

        public void Dispose()
        {
            view.Dispose();
            Directory.SetCurrentDirectory(dirAnterior);
            Directory.Delete(dirTemp, true);
        }

        static IEnumerable<Control> Todos(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(f => new[] { f }.Concat(Todos(f)));
        }

        static void Clica(Control c, string texto)
        {
            Todos(c).OfType<Button>().First(b => b.Text == texto).PerformClick();
        }

        [Fact]
        public void PalhetaAbreOMercadoQueCompraPeloPrecoEVoltarOTiraDaView()
        {
            new CtrlPalhetaDeTools().FncMercadao_BEGIN(view);
            view.Show();
            CtrlMercadao mercado = view.Controls.OfType<CtrlMercadao>().Single();
            // so a madeira tem linha: a moeda nao e negociada
            Clica(Todos(mercado).OfType<CtrlItemMercado>().Single(), "comprar");
            Assert.Equal(70, UtilAmazonia.GetResource(credito));
            Assert.Equal(2, UtilAmazonia.GetResource("madeira"));

            Clica(mercado, "voltar");
            Assert.Empty(view.Controls.OfType<CtrlMercadao>());
        }

        [Fact]
        public void MercadoRecusaQuandoFaltaCreditoOuRecursoEVendePeloPreco()
        {
            CtrlMercadao mercado = new CtrlMercadao(view);
            Assert.False(mercado.Comprar("madeira", 4));
            Assert.False(mercado.Vender("madeira", 2));
            Assert.Equal(100, UtilAmazonia.GetResource(credito));
            Assert.Equal(1, UtilAmazonia.GetResource("madeira"));
            Assert.Equal(2, view.mensagens.Mensagens.Count);

            Assert.True(mercado.Vender("madeira", 1));
            Assert.Equal(130, UtilAmazonia.GetResource(credito));
            Assert.Equal(0, UtilAmazonia.GetResource("madeira"));
        }

        [Fact]
        public void DiarioTemItensAteORemoverDoUltimo()
        {
            ctrlDiario diario = new ctrlDiario(view);
            Assert.False(diario.hasItensDiario);
            diario.ADDItem("missão 1", "sem imagem.png");
            diario.ADDItem("missão 1", "sem imagem.png");
            diario.ADDItem("pesquisa 1", "sem imagem.png");
            diario.RemoveItem("missão 1");
            Assert.True(diario.hasItensDiario);
            diario.RemoveItem("pesquisa 1");
            Assert.False(diario.hasItensDiario);
        }

        [Fact]
        public void MensagensDaViewSeAcumulamNoQuadroAteSeremLimpas()
        {
            view.mensagens.SendMessage("um");
            view.mensagens.SendMessage("dois");
            Assert.Equal(new[] { "um", "dois" }, view.mensagens.Mensagens);
            Assert.Equal("um\ndois", view.mensagens.Controls[0].Text);

            view.mensagens.ClearMessages();
            Assert.Empty(view.mensagens.Mensagens);
            Assert.Equal("", view.mensagens.Controls[0].Text);
        }
    }
}
