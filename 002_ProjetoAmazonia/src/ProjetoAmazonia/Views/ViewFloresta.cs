using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using System.Collections.Generic;

namespace ProjetoAmazonia.Views
{
    public class ViewFloresta
    {
        public static bool isDebug = false;
        public View3D view;

        public void Initiatize()
        {
        }

        public void BuildFlorest(List<Arvore> floresta, double densidade, ref List<FastBitmapGDI> images, View3D view)
        {
        }

        public static void GenerateUmaArvore(int a, int b, int c, MyVetor posicao, List<Arvore> arvores, View3D view)
        {
        }

        public class Testes
        {
        }
    }
}
