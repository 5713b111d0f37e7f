using System;
using System.Collections.Generic;
using ProjetoAmazonia.main;
using ProjetoAmazonia.objetos_game;
using ProjetoAmazonia.Utils;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;

namespace ProjetoAmazonia.Views
{
    /// <summary>
    /// Floresta: uma View3D com o grid de um local e arvores espalhadas pelos seus tiles, tantas
    /// quanto a densidade pede.
    /// </summary>
    public class ViewFloresta
    {
        public static bool isDebug = false;
        public View3D view;
        private double densidade = 0.5;
        private static Random rnd = new Random();

        /// <summary>
        /// Abre a floresta de um local e entra no loop da view.
        /// </summary>
        public class Testes
        {
            public Testes()
            {
                CenarioFloresta();
            }
            private void CenarioFloresta()
            {
                ViewFloresta floresta = new ViewFloresta();
                floresta.Initiatize();
                floresta.view.Show();
                floresta.view.Loop();
            }
        }

        /// <summary>
        /// A view so existe depois desta chamada; quem nao a chama atribui a sua propria view.
        /// </summary>
        public void Initiatize()
        {
            view = new View3D();
            view.Name = "floresta";
            UtilAmazonia.BuildGrid(view, ConfigGame.positionGrid, ConfigGame.pntSizeGridLocal.X, ConfigGame.pntSizeGridLocal.Y);
            List<FastBitmapGDI> imagens = view.images;
            BuildFlorest(view.arvores, densidade, ref imagens, view);
        }

        /// <summary>
        /// Cada tile do grid da view recebe uma arvore com a chance dada pela densidade: 0.3 planta
        /// em cerca de 30% dos tiles, 1 em todos. As arvores vao para floresta, e images passa a
        /// ser a lista de imagens da view, onde elas sao desenhadas.
        /// </summary>
        public void BuildFlorest(List<Arvore> floresta, double densidade, ref List<FastBitmapGDI> images, View3D view)
        {
            // n pontos do grid formam n - 1 tiles em cada direcao
            for (int x = 0; x < view.grid.sizeCityX - 1; x++)
            {
                for (int z = 0; z < view.grid.sizeCityY - 1; z++)
                {
                    if (rnd.NextDouble() < densidade)
                    {
                        MyVetor tile = view.grid.vectorsGrid[x, z];
                        GenerateUmaArvore((int)tile.X, (int)tile.Z, 1, view.grid.posicao3DGrid, floresta, view);
                    }
                }
            }
            images = view.images;
            if (isDebug)
            {
                Console.WriteLine($"arvores na floresta: {floresta.Count}");
            }
        }

        /// <summary>
        /// Uma arvore de especie sorteada no ponto posicaoGrid + (x, 0, z), com a base no chao do
        /// grid e altura sorteada entre meia e uma e meia vez fatorTamanho vezes a altura media.
        /// Ela entra em arvores e nas imagens da view.
        /// </summary>
        public static void GenerateUmaArvore(int x, int z, int fatorTamanho, MyVetor posicaoGrid, List<Arvore> arvores, View3D view)
        {
            double altura = ConfigGame.alturaArvoreMedia * fatorTamanho * (0.5 + rnd.NextDouble());
            MyVetor dims = new MyVetor(altura, altura, altura);
            MyVetor posicao = new MyVetor(posicaoGrid.X + x, view.grid.vectorsGrid[0, 0].Y - altura, posicaoGrid.Z + z);
            List<string> especies = LocalGameMapaPlanetario.lstFileNameImagesArvore;

            Arvore arvore = new Arvore(especies[rnd.Next(especies.Count)], dims, Game.game.CurrentPlayer, posicao);
            arvore.imagemArvore.tipo = "arvore";
            arvores.Add(arvore);
            view.images.Add(arvore.imagemArvore);
        }
    }
}
