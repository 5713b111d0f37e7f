/*
 * Runs a timed purchase of the trees near the cursor, paid with an inventory resource. The
 * constructor checks that there are trees and that the player holds the resource named as the
 * first tree's price. It then adds four gold dollar-sign images above the cursor and records the
 * view.images positions of nearby unowned tree images, plus the matching view.arvores positions.
 * Update fades those tree images up from alpha 100 and raises the dollar signs. When the 2.5 s
 * total timer fires, it removes the signs, charges each tree's price, transfers ownership, credits
 * the tree count and unregisters itself.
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

using ProjetoAmazonia.infraestrutura.currsores;
using System.Linq;

namespace ProjetoAmazonia.objetos_game
{
    public class Comprar : ObjetoGame
    {
       
        /// <summary>
        /// timerTotal ends the purchase; the other two pace the fade and the rise of the dollar
        /// signs.
        /// </summary>
        private TimeReaction timerTotal, timerEfectsSifraos, timerEfectsAlphaChanel;
        private double tempoToTotalEmSegundosEfeito = 2.5;
        /// <summary>
        /// Per-tick alpha step and current alpha; the fade covers 255 - minAlphaChannel = 155
        /// levels over the effect time.
        /// </summary>
        private double incAphaEffects, totalAlphaChanel;
        private double minAlphaChannel = 100;
        private List<FastBitmapGDI> imagesSifraoEfeito = new List<FastBitmapGDI>();
        private int countSifraoImages = 4;
        private double incPosSifraoEfeito;
        /// <summary>
        /// Positions in view.images of the tree images that fade in and are marked as owned at the
        /// end.
        /// </summary>
        private List<int> indicesIMAGENS_ArvoresCompradas = new List<int>();
        /// <summary>
        /// Positions in view.images of the dollar-sign images that Update moves.
        /// </summary>
        private List<int> indicesImagensSifrao = new List<int>();
        /// <summary>
        /// Positions in view.arvores of the trees actually charged for; only trees whose position
        /// exactly matches an image get an entry.
        /// </summary>
        private List<int> indicesArvoresCompradas = new List<int>();
       
        public Comprar(View3D view)
        {
            // Placeholder 20x20 image; the visible effects are the separate dollar-sign images and
            // the tree images themselves.
            image = new FastBitmapGDI(new Bitmap(20,20), 0, 0);
            image.AsANormalImage();
            // Registered before validation, so each failed check below removes it again.
            view.objetos.Add(this);
            _Update = new ViewGDI.CallBackFunctionView3D(Update);
            incAphaEffects = UtilAmazonia.EstimativaPixelsTempo(255 - minAlphaChannel, tempoToTotalEmSegundosEfeito, view.fps);
            totalAlphaChanel = minAlphaChannel;
            timerTotal = new TimeReaction(tempoToTotalEmSegundosEfeito * 1000);
            // One alpha step every 2500 / 155 ≈ 16.1 ms, so the 155 levels span the same 2.5 s as
            // timerTotal.
            timerEfectsAlphaChanel = new TimeReaction((tempoToTotalEmSegundosEfeito*1000)/(255-minAlphaChannel));
            // A quarter of a frame period; at 30 fps this is 1000 / 30 / 4 ≈ 8.3 ms.
            timerEfectsSifraos = new TimeReaction(1000d / view.fps/countSifraoImages); // em milessegundos, instantanemente quanto o efeito atualiza
            incPosSifraoEfeito = UtilAmazonia.EstimativaPixelsTempo(50, tempoToTotalEmSegundosEfeito, view.fps);//crescendo 50 pixels, em 2.5 segundos,acrescenta x pixels a cada tempo total
            // validacao
            if (view.arvores == null || view.arvores.Count == 0)
            {
                view.mensagens.SendMessage("nenhuma arvore para comprar! operacao cancelada.");
                CtrlPalhetaDeTools.RemoveTool(view, typeof(ctrlPickupItem));
                view.objetos.Remove(this);
            }
            else
            {
                // Only the first tree's price resource is checked here; each selected tree's own
                // price is checked again when the purchase completes.
                if (Game.game.CurrentPlayer.Inventario.FindIndex(k => k.Name == view.arvores[0].NomeRecursoPreco) < 0)
                {
                    view.mensagens.SendMessage("voce não tem recursos para comprar!");
                    CtrlPalhetaDeTools.RemoveTool(view, typeof(ctrlPickupItem));
                    view.objetos.Remove(this);
                }
                else
                {
                    // efeito sifrao : quando selecionado todos as arvores que serao compradas serao postas em evidencia
                    for (int i = 0; i < countSifraoImages; i++)
                    {
                        CursorSifrao sifrao = new CursorSifrao(35, 35, Color.Gold, 3);
                        imagesSifraoEfeito.Add(new FastBitmapGDI(sifrao.texturaCursor2D, 0, 0));
                        // All four signs start at the same point, the cursor position taken
                        // relative to the camera.
                        imagesSifraoEfeito[i].SetPos3d(MyVetor.Sub(view.cursor.GetPosition(), view.camera.GetCoords3D()));
                        // Shifted by 1.7 tile heights along -y, the same direction Update keeps
                        // moving them.
                        imagesSifraoEfeito[i].y3d -= 1.7*view.grid.dimsTile.Y;
                        imagesSifraoEfeito[i].name = "image sifrao";
                        imagesSifraoEfeito[i].AsANormalImage();
                        // The count before the add equals the index the image receives.
                        indicesImagensSifrao.Add(view.images.Count);
                        view.images.Add(imagesSifraoEfeito[i]);
                    }

                    // vai comprar apenas as arvores menores ou igua a 2.5 qtd celula
                    // vai pegar todos as arvores abaixo do vetor maximo definido abaixo.
                   double qtdCelulasInspecao = 2.5;
                   MyVetor posCursor = MyVetor.Sub(view.cursor.GetPosition().Clone(), view.camera.GetCoords3D());


                    // Tile footprint on the ground plane: tile X on x, tile Y on z, and zero
                    // height.
                    MyVetor dimsTile =new MyVetor(view.grid.dimsTile.X,0, view.grid.dimsTile.Y);
                    // busca todos as arvores nao do jogador atual, e nas mais de 2.5 qtdCelulas, para comprar
                    for (int i = 0; i < view.images.Count; i++)
                    {
                        if (view.images[i].tipo == "arvore"&& view.images[i].pertence != Game.game.CurrentPlayer.Name)
                        {
                            MyVetor posAtualImagem = view.images[i].GetPos3D().Clone();
                            double distance = UtilAmazonia.Distance3D(posCursor, posAtualImagem);
                            // The search radius is 2.5 times Hipotenusa3D of that footprint; it is
                            // the same for every iteration.
                            double max = qtdCelulasInspecao * UtilAmazonia.Hipotenusa3D(dimsTile);
                            // Exact coordinate match between a tree and its image; an image with
                            // no matching tree still fades and becomes owned, but nothing is
                            // charged for it.
                            int indexArvore   = view.arvores.FindIndex(k => k.pos3D.X == view.images[i].x3d && k.pos3D.Y == view.images[i].y3d && k.pos3D.Z == view.images[i].z3d);
                            if (distance  < max)
                            {
                                if (indexArvore >= 0)
                                {
                                    indicesArvoresCompradas.Add(indexArvore);
                                }
                                // esse valor do for significa os indices das arvores no ViewGDI.Images related
                                indicesIMAGENS_ArvoresCompradas.Add(i); // essas arvores receberao o efeito alphachanel aumentando
                            }
                        }
                    }

                    //inicia som
                    MySound.PlaySom("compra");

                }
            }

        }
        public void Update(View3D view)
        {
            MyVetor posCursor = MyVetor.Sub(view.cursor.GetPosition().Clone(), view.camera.GetCoords3D());


            // The fade runs only while images are selected; each tick writes the current alpha to
            // all of them and then advances it.
            if (timerEfectsAlphaChanel.IsTimeToAct() && indicesIMAGENS_ArvoresCompradas.Count > 0)
            {
                for (int i = 0; i < indicesIMAGENS_ArvoresCompradas.Count; i++)
                {
                    view.images[indicesIMAGENS_ArvoresCompradas[i]].SetAlpha((byte)totalAlphaChanel);// a arvore ficara mais vizivel a cada interacao
                }
                totalAlphaChanel += incAphaEffects;
                // Clamping keeps the byte cast in range once the fade passes full opacity.
                if (totalAlphaChanel > 255)
                {
                    totalAlphaChanel = 255;
                }

            }
            if(timerEfectsSifraos.IsTimeToAct())
            {
                for(int i =0;i< indicesImagensSifrao.Count; i++)
                {
                    // Every sign moves by the same step, so the group rises together.
                    view.images[indicesImagensSifrao[i]].y3d -= incPosSifraoEfeito;
                }
               
            }
            // faz a compra : esse vai ser o ultimo efeito acontecer
            if (timerTotal.IsTimeToAct())
            {
                // remove as imagens do sifrao
                for (int i = 0; i < view.images.Count; i++)
                {
                    if (view.images[i].name == "image sifrao")
                    {
                        view.images.RemoveAt(i);
                        i--;
                    }
                }

                // compra a arvore do inventario
                int  contadorArvoresCompradas = 0;
                if (view.arvores != null)
                {
                    
                    // inicio validando se vale a pena comprar as arvores, pois pode ser que o cara nao tenha os recursos.
                   
                    for (int i = 0; i < indicesArvoresCompradas.Count; i++)
                    {
                        // The price resource is looked up per tree, since each tree carries its
                        // own NomeRecursoPreco.
                        int indexEquivalente = Game.game.CurrentPlayer.Inventario.FindIndex(k => k.Name == view.arvores[indicesArvoresCompradas[i]].NomeRecursoPreco);
                        // When the resource is missing, the loop stops without crediting or
                        // refreshing the inventory control; trees handled in earlier iterations
                        // keep their ownership and debits.
                        if (indexEquivalente < 0)
                        {
                            view.mensagens.SendMessage("recursos insuficientes para a compra. Voce precisa de 1 pedra para concluir a compra. ação paralisada.");
                            CtrlPalhetaDeTools.RemoveTool(view, typeof(ctrlPickupItem));
                            view.objetos.Remove(this);
                            MySound.StopSom("compra");
                            return;
                        }
                        else
                        {
                            // Running short partway through keeps the trees already bought in
                            // earlier iterations, with their images, credit and inventory refresh.
                            if (Game.game.CurrentPlayer.Inventario[indexEquivalente].Quantity < view.arvores[indicesArvoresCompradas[i]].qtdRecursoPreco)
                            {
                                // Only the trees before index i get their image marked as owned;
                                // the current tree is neither charged nor marked.
                                for (int j = 0; j < i; j++)
                                    view.arvores[indicesArvoresCompradas[j]].imagemArvore.pertence = Game.game.CurrentPlayer.Name;
                                UtilAmazonia.ResourceCredita("arvores", contadorArvoresCompradas);
                                UtilAmazonia.AtualizaCtrlInventario(view);
                                CtrlPalhetaDeTools.RemoveTool(view, typeof(ctrlPickupItem));
                                view.mensagens.SendMessage("voce comprou:  " + contadorArvoresCompradas.ToString()+ " arvores.");
                                view.mensagens.SendMessage("recursos insuficientes para a compra. Voce precisa de 1 pedra para concluir a compra. ação paralisada.");
                                CtrlPalhetaDeTools.RemoveTool(view, typeof(ctrlPickupItem));
                                view.objetos.Remove(this);
                                MySound.StopSom("compra");
                                return;
                            }
                        }

                        // Ownership, full opacity, the debit of qtdRecursoPreco and the addition
                        // to the player's list all happen per tree; for example, a price of 2 on a
                        // stack of 5 leaves 3 for the next tree.
                        view.arvores[indicesArvoresCompradas[i]].pertence = Game.game.CurrentPlayer.Name;
                        view.arvores[indicesArvoresCompradas[i]].imagemArvore.SetAlpha(255);// a arvore ficara mais vizivel a cada interacao
                        // remove o recurso usado para compra
                        Game.game.CurrentPlayer.Inventario[indexEquivalente].Quantity -= view.arvores[indicesArvoresCompradas[i]].qtdRecursoPreco;

                        // aumenta a quantidade de arvores do Player;
                        Game.game.CurrentPlayer.arvores.Add(view.arvores[indicesArvoresCompradas[i]]);
                        contadorArvoresCompradas++;
                    }
                    // Ownership goes on every faded image, including images with no matching entry
                    // in view.arvores.
                    for (int i = 0; i < indicesIMAGENS_ArvoresCompradas.Count; i++)
                    {
                        view.images[indicesIMAGENS_ArvoresCompradas[i]].pertence = Game.game.CurrentPlayer.Name;
                    }
                }
                
               view.mensagens.SendMessage("voce comprou:  " +contadorArvoresCompradas.ToString()+ " arvores.");
               // This also runs when view.arvores is null, crediting zero trees.
               UtilAmazonia.ResourceCredita("arvores", contadorArvoresCompradas);
               UtilAmazonia.AtualizaCtrlInventario(view);
               CtrlPalhetaDeTools.RemoveTool(view, typeof(ctrlPickupItem));
               view.objetos.Remove(this);
                //para o som
                MySound.StopSom("compra");
            }

            
        }
    }
}
