/*
 * An IView for the planetary map that holds the hosting Form, the screen size and a drawing
 * offset; its Initiatize and Loop bodies are empty.
 */
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.objetos_game;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.game_itens;
using ProjetoJogoIsometrico1.infraestrutura;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProjetoAmazonia.main
{
    public partial class GameMapaPlanetario : IView
    {
        public string Name { get; set; }="";
        public string Description { get; set; }="";
        /// <summary>
        /// The lists start empty rather than null, so callers can add to them at once.
        /// </summary>
        public List<ObjetoGame> objetos { get; set; } = new List<ObjetoGame>();
        public List<FastBitmapGDI> images { get; set; } = new List<FastBitmapGDI>();
        public List<FastTextGDI> textos { get; set; } = new List<FastTextGDI>();
        public int IndexCurrentLocal { get; set; }
        public ModelPlayer CurrentPlayer { get; set; }

        public int xInicial = 0;
        public int yInicial = 0;

        public MyVetor deslocamento = new MyVetor(500, 100);
        public Form view;

        /// <summary>
        /// Defaults to 1000 by 1000 and is replaced in the constructor by the width and height
        /// passed in, so new GameMapaPlanetario(form, 800, 600) stores (800, 600).
        /// </summary>
        public MyVetor DadosTela = new MyVetor(1000, 1000);
        public GameMapaPlanetario(Form view, int w, int h)
        {
            this.view = view;
            DadosTela = new MyVetor(w, h);

        }

        public void Initiatize()
        {
        }

        public void Loop()
        {
        }

    }
}
