using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Testes.Controles;

namespace Testes
{
    /// <summary>
    /// Mercado e diario, na pasta dados/.
    /// </summary>
    [Collection("dados")]
    public class ClassesJogoTestes : IDisposable
    {
        const string credito = "crédito de carbono";
        readonly string dirAnterior = Directory.GetCurrentDirectory();
        readonly View3D view;

        public ClassesJogoTestes()
        {
            Directory.SetCurrentDirectory(ColecaoDados.pastaDados);
            Game.game = new Game();
            UtilAmazonia.ResourceCredita(credito, 100);
            view = new View3D();
        }

        public void Dispose()
        {
            view.Dispose();
            Directory.SetCurrentDirectory(dirAnterior);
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
            CtrlMercadao mercado = view.Controls.OfType<CtrlMercadao>().Single();
            // o jogador nao tem co2; a moeda e o que nao tem preco nao sao negociados
            var linhas = Todos(mercado).OfType<CtrlItemMercado>().ToList();
            Assert.DoesNotContain(linhas, k => k.nomeRecurso == credito || k.nomeRecurso == "arvores");
            // as linhas passam da altura do painel: a ultima e alcancada rolando
            Panel painel = (Panel)linhas.Last().Parent;
            painel.ScrollControlIntoView(linhas.Last());
            Assert.InRange(linhas.Last().Bottom, 0, painel.ClientSize.Height);
            Clica(linhas.Single(k => k.nomeRecurso == "co2"), "comprar");
            Assert.Equal(90, UtilAmazonia.GetResource(credito));
            Assert.Equal(1, UtilAmazonia.GetResource("co2"));

            Clica(mercado, "voltar");
            Assert.Empty(view.Controls.OfType<CtrlMercadao>());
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
    }
}
