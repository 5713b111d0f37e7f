/*
 * Lets the player pick an uncolonized planet with the mouse and send a colonization to it. The
 * constructor places every planet sprite at its isometric 2D spot. It registers a transparent
 * view-sized overlay, itself as an updatable object and a click handler, but only when some planet
 * is still uncolonized and the player owns ships. Each Update finds the uncolonized planet nearest
 * the mouse, stores its index and draws a red line to it from the current planet. A click spends
 * one ship, unregisters everything and starts a timed message whose callback marks the stored
 * planet colonized.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjectAuxProcessingImagesGameResources.images;
using ProjectRecursos.main;
using ProjetoAmazonia.main;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views.Controls;
using ProjetoAmazonia.game_items;
using parser.ProgramacaoOrentadaAObjetos;
using ProjetoJogoIsometrico1.Views;
using System.Drawing;
using System.Drawing.Drawing2D;
using ProjetoJogoIsometrico1.Game;
using ProjetoAmazonia.infraestrutura;

using classeObjeto3dTestes;
using System.Reflection;

using ProjetoAmazonia.infraestrutura.currsores;

namespace ProjetoAmazonia.objetos_game
{
    public class ColonizacaoPlaneta: ObjetoGame
    {
        private List<Planeta> planetas;
        /// <summary>
        /// Slot of the overlay in view.images, taken as the list count just before the add, so
        /// Update can write the redrawn overlay back in place.
        /// </summary>
        private int indexImageView;
        private ViewGDI view;
        private static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();
        /// <summary>
        /// Written by Update and read by the click and by the timer callback, so a click acts on
        /// whichever planet the last Update picked.
        /// </summary>
        private int indexPlanetaMaisProximo = 0;
        public ColonizacaoPlaneta(ViewGDI view,List<Planeta> __planetas)
        {
            planetas = __planetas;
            bool isFound = false;
            // The 2D position is set for every planet, colonized or not; isFound only records
            // whether at least one is still open.
            for (int i = 0; i < planetas.Count; i++)
            {
                if (!planetas[i].isAlreadyColonized)
                {
                   
                    isFound = true;
                    
                }
                // ajusta a posicao do planeta no mapa
                MyVetor posLocal = isometrica.GetPonto2D(planetas[i].position);
                planetas[i].planetaImagem.SetPos2D(posLocal);
            }
            // Both early returns leave nothing registered with the view and leave this.view unset.
            if (!isFound)
            {
                view.mensagens.ClearMessages();
                view.mensagens.SendMessage("nao há nenhum planeta por colonizar. operação cancelada");
                return;
            }
            if (Game.game.Player.ships.Count == 0)
            {
                view.mensagens.ClearMessages();
                view.mensagens.SendMessage("voce nao tem nenhuma nave colonizadora para isto. operação cancelada");
                return;
            }

            _Update = new ViewGDI.CallBackFunctionView3D(Update);
            // Transparent canvas the size of the view; Update clears it and redraws the line on
            // every call.
            image = new FastBitmapGDI(new Bitmap(view.Size.Width, view.Size.Height), 0, 0);
            image.name = "navegacao";
            image.AsANormalImage();
            image.SetPos3d(new MyVetor(0, 0, 0));
            indexImageView = view.images.Count; // indice da imagem
            view.images.Add(image);
            view.objetos.Add(this);
            view.handlerClick.Add(new ViewGDI._MouseClick(___MouseClick));
            this.view = view; // salva o estado atual do objeto declarado desta forma, dentro do construtor

        }
        public void CallBackFunctionOPlanetaFoiColonizado()
        {
            Planeta.planetas[indexPlanetaMaisProximo].isAlreadyColonized = true;// coloniza o planeta mais proximo do atual
        }
        public void ___MouseClick(object sender, MouseEventArgs e)
        {
            view.mensagens.SendMessage("colonização para: " + planetas[indexPlanetaMaisProximo].name + "  iniciado,estimativa de chegada: 10 minutos");
            // diminui  a quantidade de naves colonizadoras
            if (Game.game.CurrentPlayer != null && Game.game.CurrentPlayer.ships != null && Game.game.CurrentPlayer.ships.Count > 0)
            {
                // Ships are spent from the front of the list, one per click; the guard skips the
                // removal when the current player has none.
                Game.game.CurrentPlayer.ships.RemoveAt(0);
            }
           
            // remove-se da lista de objetos
            view.objetos.Remove(this);
            // remove-se da imagens
            view.images.Remove(image);
            // A new delegate for the same method and target compares equal, so Remove finds the
            // handler added in the constructor.
            view.handlerClick.Remove(new ViewGDI._MouseClick(___MouseClick));
            // The colonised flag is set by this callback when the timer runs out, after the click.
            TimerMensagem m = new TimerMensagem(view, 0, "você colonizou um planeta!", new TimerMensagem.CallBackFunction(CallBackFunctionOPlanetaFoiColonizado));
        }
        public override void Draw(View3D view)
        {
            image.Draw(this.view.Buffer);
        }
        public void Update(View3D ___view)
        {
            MyVetor posMouse = UtilAmazonia.GetLocation(view.posXMouse, view.posYMouse, 0, false, ___view);
            // Sentinel far point: a planet is taken only if it is nearer the mouse than the best
            // so far, starting from this point's distance.
            MyVetor posApontadaMouse = new MyVetor(10000, 1000, 10000);
            image.Clear(Color.FromArgb(0, 0, 0, 0));
            bool isFound = false;
            // The scan starts at 1, so the planet at index 0 is never offered as a target.
            for (int i = 1; i < planetas.Count; i++)
            {

                if (!planetas[i].isAlreadyColonized)
                {
                    MyVetor posCadaPlaneta = planetas[i].position;
                    if (MyVetor.Sub(posCadaPlaneta, posMouse).Module() < MyVetor.Sub(posApontadaMouse, posMouse).Module())
                    {
                        posApontadaMouse = posCadaPlaneta.Clone();
                        indexPlanetaMaisProximo = i;
                        isFound = true;
                    }
                }
            }
            // With no target the overlay and handler are dropped at once and nothing is drawn for
            // this call.
            if (!isFound)
            {
                view.mensagens.SendMessage("nao há nenhum planeta a colonizar! operacao cancelada.");
                view.objetos.Remove(this);
                view.handlerClick.Remove(new ViewGDI._MouseClick(___MouseClick));
                view.images.Remove(image);
                return;
            }
            // The GDI drawing on image.image sits between End and Begin on the fast bitmap.
            image.End();
            Graphics g = Graphics.FromImage(image.image);
            // Both endpoints are offset by half the planet image size, so the line joins sprite
            // centres; for example, a 64x64 sprite shifts the point by (32, 32).
            PointF pontoApontadoMouse = this.FromVetorToPointF(posApontadaMouse, new MyVetor(planetas[indexPlanetaMaisProximo].planetaImagem.image.Width/2, planetas[indexPlanetaMaisProximo].planetaImagem.image.Height/2));
            PointF pontoAtual = FromVetorToPointF(Game.game.CurrentPlanet.position, new MyVetor(Game.game.CurrentPlanet.planetaImagem.image.Width / 2, Game.game.CurrentPlanet.planetaImagem.image.Height / 2));
            Pen p = new Pen(Color.Red, 3.5f);
            g.DrawLine(p, pontoAtual, pontoApontadoMouse);
            image.Begin();
            view.images[indexImageView] = image;
        }
       
        private PointF FromVetorToPointF(MyVetor v_3D,MyVetor dimsPlaneta)
        {
            MyVetor v2D = isometrica.GetPonto2D(v_3D); // pega o ponto 2D da transformada
            return new PointF((float)(v2D.X + dimsPlaneta.X), (float)(v2D.Y + dimsPlaneta.Y));
        }
    }
}
