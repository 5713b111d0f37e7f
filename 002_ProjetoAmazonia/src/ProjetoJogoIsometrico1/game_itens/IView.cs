/*
 * Contract for a view: a name, a description, lists of game objects, bitmaps and text it draws,
 * and entry points for initialization and the main loop.
 */
using System.Collections.Generic;
using ProjectAuxProcessingImagesGameResources.game_itens;
using RenderGDIFast.main;
using ProjetoJogoIsometrico1.infraestrutura;

namespace ProjetoJogoIsometrico1.game_itens
{
    public interface IView
    {
        string Name{get;set;}
        string Description{get;set;}

        #region listas de elementos que compoe uma view
        List<ObjetoGame> objetos { get; set; }
        List<FastBitmapGDI> images { get; set; }
        List<FastTextGDI> textos { get; set; }
        #endregion


        void Initiatize();
        void Loop();
    }
}
