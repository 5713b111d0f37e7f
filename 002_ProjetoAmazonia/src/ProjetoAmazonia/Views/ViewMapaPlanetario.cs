using ProjectAuxProcessingImagesGameResources.images;
using ProjetoAmazonia.main;
using ProjetoAmazonia.objetos_game;
using ProjetoJogoIsometrico1.Game;
using RenderGDIFast.main;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ProjetoAmazonia.Views.Controls;

namespace ProjetoAmazonia.Views
{
    /// <summary>
    /// Mapa do planeta atual: a imagem do mapa ao fundo e o icone de cada local do planeta por
    /// cima; um duplo clique sobre um icone fecha o mapa e abre a view daquele local.
    /// </summary>
    public class ViewMapaPlanetario : ViewGDI
    {
        public List<LocalGameMapaPlanetario> locais = new List<LocalGameMapaPlanetario>();

        public ViewMapaPlanetario(string fileNameMapa)
        {
            Name = "mapa planetario";
            // o mapa ocupa todo o buffer, e as mensagens ficam logo abaixo dele
            ADD(new FastBitmapGDI(fileNameMapa, 0, 0, width, height));
            mensagens.Location = new Point(0, height);
            ClientSize = new Size(width + 450, height + mensagens.Height);
            // a paleta 2D (comprar locais) e o botao para o mapa interplanetario, ao lado das mensagens
            CtrlPalhetaDeTools palheta = new CtrlPalhetaDeTools(this) { Location = new Point(mensagens.Right + 10, height) };
            Button btnGoToSpace = new Button() { BackColor = Color.CadetBlue, ForeColor = Color.White, Text = "TO space", AutoSize = true, Font = new Font("arial", 15f), Location = new Point(palheta.Right + 10, height) };
            btnGoToSpace.MouseClick += BtnGoToSpace_MouseClick;
            Controls.Add(palheta);
            Controls.Add(btnGoToSpace);

            // Sem planeta atual a lista fica vazia, para quem criou o mapa preenche-la.
            if (Game.game == null || Game.game.CurrentPlanet == null)
            {
                return;
            }
            // Uma copia da lista do planeta, na mesma ordem, para o indice de um local ser o mesmo
            // nas duas listas.
            locais.AddRange(Game.game.CurrentPlanet.locais);
            for (int i = 0; i < locais.Count; i++)
            {
                if (locais[i].imageLocal != null)
                {
                    images.Add(locais[i].imageLocal);
                }
                locais[i].Activate(this);
            }
        }

        private void BtnGoToSpace_MouseClick(object sender, MouseEventArgs e)
        {
            Close();
            Game.game.viewInterplanetario.Initialize();
            new ColonizacaoPlaneta(Game.game.viewInterplanetario, Planeta.planetas);
            Game.game.CurrentView3D = Game.game.viewInterplanetario;
            Game.game.viewInterplanetario.Show();
            Game.game.viewInterplanetario.Loop();
        }

        public class MyTeste
        {
            public MyTeste()
            {
                CenarioMapaDaTerra();
            }

            private void CenarioMapaDaTerra()
            {
                Game.game.CurrentPlanet = Planeta.planetas[0];
                ViewMapaPlanetario view = new ViewMapaPlanetario("mapas planetarios/terra.png");
                view.Show();
                view.Loop();
            }
        }
    }
}
