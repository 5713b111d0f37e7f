using ProjetoAmazonia.infraestrutura;
using ProjetoJogoIsometrico1.Views;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Testes
{
    /// <summary>
    /// Os testes que mudam a pasta atual e Game.game. Os sons do jogo sao carregados uma vez, a
    /// partir de dados/: o SoundPlayer le o arquivo so ao tocar, em outra thread, e os testes
    /// trocam de pasta antes disso.
    /// </summary>
    [CollectionDefinition("dados")]
    public class ColecaoDados : ICollectionFixture<ColecaoDados.SonsCarregados>
    {
        /// <summary>
        /// A pasta dados/ do jogo, vista da pasta de saida dos testes.
        /// </summary>
        public static readonly string pastaDados = Path.Combine(Path.GetDirectoryName(typeof(ColecaoDados).Assembly.Location), "../../../../002_ProjetoAmazonia/dados");

        public class SonsCarregados : IDisposable
        {
            public SonsCarregados()
            {
                string dirAnterior = Directory.GetCurrentDirectory();
                Directory.SetCurrentDirectory(pastaDados);
                BindingFlags estatico = BindingFlags.Static | BindingFlags.NonPublic;
                typeof(MySound).GetMethod("Initialize", estatico).Invoke(null, null);
                foreach (string campo in new[] { "SonsDoJogo", "MusicasDoJogo" })
                    foreach (SoundPlayer som in ((Dictionary<string, SoundPlayer>)typeof(MySound).GetField(campo, estatico).GetValue(null)).Values)
                        som.Load();
                Directory.SetCurrentDirectory(dirAnterior);
            }

            /// <summary>
            /// As janelas que os testes abriram e deixaram abertas prendem o processo no fim.
            /// </summary>
            public void Dispose()
            {
                foreach (Form janela in Application.OpenForms.Cast<Form>().ToList())
                    janela.Dispose();
            }
        }
    }

    class Saida : Exception { }

    /// <summary>
    /// Os eventos dos controles disparados como o WinForms os dispara, sem a janela na tela.
    /// </summary>
    static class Controles
    {
        public static void Dispara(Control controle, string evento, EventArgs e)
        {
            typeof(Control).GetMethod(evento, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controle, new object[] { e });
        }

        public static IEnumerable<Control> Todos(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(f => new[] { f }.Concat(Todos(f)));
        }
    }

    /// <summary>
    /// As ofertas, os turnos e os paineis do jogo terminam em view.Show() e num loop que nunca
    /// retorna; esta view sai em Show().
    /// </summary>
    class ViewDeTeste : View3D
    {
        protected override void SetVisibleCore(bool value) { if (value) throw new Saida(); }

        public static void Roda(Action a) { try { a(); } catch (Exception e) when (e is Saida || e.InnerException is Saida) { } }
    }
}
