/*
 * Entry point: sets the static projection settings, then runs the ClasseDeTestesGame constructor,
 * which must come after them.
 */
using System.Windows.Forms;
using ProjetoAmazonia.Views;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.testes;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using ProjectAuxProcessingImagesGameResources.game_itens;
using RenderGDIFast.main;
using ProjetoJogoIsometrico1.Views;
using ProjetoAmazonia.main;
using ProjetoJogoIsometrico1.game_itens;

namespace ProjetoAmazonia
{
    internal class Program
    {
        static void Main(string[] args)
        {
            
            MyTransformacaoIsometrica.FactorIsometrico = 3;
            // With factor 3 this layout maps (X, Y, Z) to (X + Z/3, Y + Z/3), so (0, 0, 30) lands
            // at (10, 10).
            MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.paraDeitadaLaizq;
            new ClasseDeTestesGame();

        }
    }
}
