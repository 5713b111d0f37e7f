using ProjectAuxProcessingImagesGameResources.images;
using ProjetoAmazonia.objetos_game;
using System.Collections.Generic;

namespace ProjetoAmazonia.Views
{
    public class ViewMapaPlanetario : ViewGDI
    {
        public List<LocalGameMapaPlanetario> locais = new List<LocalGameMapaPlanetario>();

        public ViewMapaPlanetario(string fileNameMapa)
        {
        }

        public class MyTeste
        {
        }
    }
}
