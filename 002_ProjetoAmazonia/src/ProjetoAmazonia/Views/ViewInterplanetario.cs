using ProjetoJogoIsometrico1.Views;

namespace ProjetoAmazonia.Views
{
    public class ViewInterplanetario : View3D
    {
        public void Initialize()
        {
        }

        public class Testes
        {
        }
    }
}
