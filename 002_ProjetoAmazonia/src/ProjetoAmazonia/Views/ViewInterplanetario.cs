using ProjetoAmazonia.game_items;
using ProjetoAmazonia.main;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using RenderGDIFast.main;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views
{
    /// <summary>
    /// O espaco entre os planetas: cada planeta de Planeta.planetas na sua posicao 3D e as naves do
    /// jogador. Uma StarShip criada com esta view ja se acrescenta a ela.
    /// </summary>
    public class ViewInterplanetario : View3D
    {
        public ViewInterplanetario() : base()
        {
            Name = "interplanetario";
            // o mesmo botao das views dos locais, de volta ao mapa do planeta
            btnGoToPlanetMap = new Button() { BackColor = Color.CadetBlue, ForeColor = Color.White, Text = "GO TO planet", AutoSize = true, Font = new Font("arial", 18), Location = new Point(900, 250) };
            btnGoToPlanetMap.Click += BtnGoToPlanetMap_Click;
            Controls.Add(btnGoToPlanetMap);
        }

        private void BtnGoToPlanetMap_Click(object sender, EventArgs e)
        {
            Close();
            // Uma view fechada nao se mostra de novo: o proximo TO space abre outra.
            Game.game.viewInterplanetario = new ViewInterplanetario();

            var viewPLANETMAP = new ViewMapaPlanetario(ConfigGame.telaPlanetaTerra);
            viewPLANETMAP.Show();
            viewPLANETMAP.Loop();
        }

        /// <summary>
        /// Pode ser chamado de novo: imagens que ja estao na view nao sao acrescentadas outra vez.
        /// </summary>
        public void Initialize()
        {
            for (int i = 0; i < Planeta.planetas.Count; i++)
            {
                FastBitmapGDI imagemPlaneta = Planeta.planetas[i].planetaImagem;
                imagemPlaneta.SetPos3d(Planeta.planetas[i].position);
                if (!images.Contains(imagemPlaneta))
                {
                    images.Add(imagemPlaneta);
                }
            }

            List<StarShip> naves = Game.game.CurrentPlayer.ships;
            for (int i = 0; i < naves.Count; i++)
            {
                if (!images.Contains(naves[i].downLeft))
                {
                    images.Add(naves[i].downLeft);
                }
            }

            // A StarShip acrescenta sua imagem sem a array de pixels que o Loop desenha.
            for (int i = 0; i < images.Count; i++)
            {
                if (images[i].arrayBytesRGB == null)
                {
                    images[i].Begin();
                }
            }
        }

        public class Testes
        {
            public Testes()
            {
                CenarioPlanetasENaves();
            }

            private void CenarioPlanetasENaves()
            {
                ViewInterplanetario view = Game.game.viewInterplanetario;
                view.Initialize();
                view.Show();
                view.Loop();
            }
        }
    }
}
