/*
 * Constructs the building selected in CtrlBuilder at the cursor over a nine-second animation. The
 * constructor pauses the view's building managers and copies the selected template into a new
 * Building placed under the cursor, with its tile indices. It also prepares a hammer image and a
 * tapered copy of the building image at alpha 0, then registers itself. Every 100 ms tick,
 * UpdateConstrucao swings the hammer by rotating the unrotated hammer bitmap and raises the
 * ghost's alpha. Once the accumulated time passes the total, it gives the building to the player
 * and the view, debits its costs, clears the builder selection and tools, and restores the
 * managers.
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

namespace ProjetoAmazonia.objetos_game
{
    public class Construcao : ObjetoGame
    {
        // configuracoes
        private double fps = 10;
        /// <summary>
        /// Compared with countMilliSegundos, which grows in 100 ms steps, so completion comes on
        /// the 91st tick, the first whose count (9100) exceeds 9000.
        /// </summary>
        private double totalMilliSegundosConstrucao = 9000;
        private float incAngulo { get; set; }
        private Building edificioConstruir;
        /// <summary>
        /// Multiplies the accumulated angle when the hammer is rotated; it flips on each tick where
        /// that angle exceeds 90 in magnitude.
        /// </summary>
        private float signalRotacao = -1;
        private MyVetor posicaoMarteloEfeito;
        private MyVetor posBuilding;
        private double distanciaChao;
        //----
        private TimeReaction timer;
        private double countMilliSegundos = 0;
        private float angulosTotal = 0f;
        private double alphaChannel = 0;
        // atribuido da effito alphaChannel
        private double incAlphaChannel = 0;
        private FastBitmapGDI imageEffectAlphaChanel;
        private int indexImageAlphaChannel;
        private MyVetor posCursor;
        /// <summary>
        /// Unrotated 80x80 hammer used as the source for every frame, so each rotation starts from
        /// the original pixels and not from an already rotated frame.
        /// </summary>
        private Bitmap initialImage;

        public Construcao(View3D view)
        {
            // nao deixa atualizar as cidades, para fazer o efeito na imagem
            view.isCallManagersBuildings = false;
            int indiceEdificio = CtrlBuilder.indexBuildingSelected;
            // Without a selection the managers are switched back on and the object is never added
            // to view.objetos.
            if (indiceEdificio < 0)
            {
                view.mensagens.SendMessage("selecione primeiro o edificio que deseja construir. operação cancelada, até selecionar o ediicio");
                view.isCallManagersBuildings = true;
                return;
            }
            Building modelo = Building.Edificios()[indiceEdificio];
            // A new Building built from the template's fields; the position and tile indices set
            // below go on this instance, not on the template entry.
            edificioConstruir = new Building(modelo.position, modelo.fileNameImage, modelo.Name, modelo.Description, modelo.Type, modelo.TypeDescription, modelo.Costs, modelo.EquacoesDeProducao);
            // aqui, posCursor esta sem o dimension do building, por isto chama-se algo provisorio
            posCursor = view.cursor.GetPosition().Clone();
            posBuilding = MyVetor.Sub(view.cursor.GetPosition().Clone(), view.camera.GetCoords3D());
            posBuilding.Y -= edificioConstruir.dims.Y;
            // Centres the building on the cursor image; for example, a cursor 64 wide and a
            // building 40 wide give an offset of 32 - 20 = 12.
            posBuilding.X -= (view.cursor.imageCursor.image.Width / 2d) - (edificioConstruir.dims.X / 2);
            // The same centring on the vertical screen axis, using the building's depth dims.Z.
            posBuilding.Y -= (view.cursor.imageCursor.image.Height / 2d) - (edificioConstruir.dims.Z / 2);
            edificioConstruir.position = posBuilding.Clone();
            // Tile indices come from an integer cast, which truncates toward zero; for example, X
            // = 200 with tiles 64 wide gives tile 3.
            edificioConstruir.posXTile = (int)(posBuilding.X / ProjectRecursos.main.GridCityImage.instance().dimsTile.X);
            edificioConstruir.posYTile = (int)(posBuilding.Z / ProjectRecursos.main.GridCityImage.instance().dimsTile.Y);
            // Height of the hammer above the ground: two tile heights.
            distanciaChao = 2 * view.grid.dimsTile.Y;
            posicaoMarteloEfeito = view.cursor.GetPosition();
            posicaoMarteloEfeito.Y -= distanciaChao;
            posicaoMarteloEfeito = MyVetor.Add(posicaoMarteloEfeito, view.camera.GetCoords3D());

            image = new FastBitmapGDI(@"tools images/toolConstruir.PNG", 0, 0, 0, 80, 40);
            image.SetPos3d(posicaoMarteloEfeito);
            image.name = "tool builder";
            image.AsANormalImage();


            Bitmap initialImage = new Bitmap(@"tools images/toolConstruir.PNG");
            this.initialImage = new Bitmap(initialImage, new Size(80, 80));
            //---------------
            timer = new TimeReaction(1000/fps);
            _Update = new ViewGDI.CallBackFunctionView3D(UpdateConstrucao);
            incAngulo = (float)UtilAmazonia.EstimativaPixelsTempo(90, totalMilliSegundosConstrucao/1000, fps);

            incAlphaChannel = UtilAmazonia.EstimativaPixelsTempo(255, totalMilliSegundosConstrucao/1000, fps);

            view.objetos.Add(this);
            // Undoes the lift and then raises the hammer by the tapered image's height; the hammer
            // takes this position only when UpdateConstrucao recreates its image.
            posicaoMarteloEfeito.Y += distanciaChao;
            ObjetoUnidimensional objetoUnidimensional = new ObjetoUnidimensional(edificioConstruir.fileNameImage, edificioConstruir.dims);
            UtilAmazonia.Afunilamento(objetoUnidimensional, -25, -15);// valor positivo aumenta
            objetoUnidimensional.GetDimensoes();
            posicaoMarteloEfeito.Y -= objetoUnidimensional.dimensoes.Y;


            imageEffectAlphaChanel = new FastBitmapGDI(objetoUnidimensional.imageOut, 0, 0);
            imageEffectAlphaChanel.AsANormalImage();
            // The ghost starts fully transparent and climbs toward 255 by the end of the build.
            imageEffectAlphaChanel.SetAlpha(0);
            imageEffectAlphaChanel.name = "AlphaBuilidng";
            imageEffectAlphaChanel.SetPos3d(posBuilding);
            view.images.Add(imageEffectAlphaChanel);
            // Slot remembered so that each tick can write the ghost back in place.
            indexImageAlphaChannel = view.images.Count - 1;

            // TRECHO -> inicia som -- som
            MySound.PlaySom("construcao");
        }
        public void UpdateConstrucao(View3D view)
        {
            if (timer.IsTimeToAct())
            {
                countMilliSegundos += 1000d / fps;
                // Strict comparison: the tick that brings the count to exactly 9000 still
                // animates.
                if (countMilliSegundos > totalMilliSegundosConstrucao)
                {
                    // adiciona-se mais um edf
                    Game.game.CurrentPlayer.Buildings.Add(edificioConstruir);
                    // adiciona na view
                    view.edificios.Add(edificioConstruir);
                    // remove a cursor e o efeito
                    view.images.Remove(view.cursor.imageCursor);
                    // The ghost is taken out and re-added at the end of view.images, renamed after
                    // the building, so it stays on screen as the finished building's image.
                    view.images.Remove(imageEffectAlphaChanel);
                    // adiciona o building no seu real position
                    edificioConstruir.image.SetPos3d(posBuilding);
                    imageEffectAlphaChanel.SetPos3d(posBuilding);
                    imageEffectAlphaChanel.name ="building "+ edificioConstruir.Name;
                    view.images.Add(imageEffectAlphaChanel);
                    // remove o this do objetos
                    view.objetos.Remove(this);
                    // The building managers resume only once the effect is over.
                    view.isCallManagersBuildings = true;
                    view.mensagens.ClearMessages();
                    view.mensagens.SendMessage("construcao de: " + edificioConstruir.Name + " foi bem sucedida! congratulações!");
                    // debita dos recursos do inventario, os recursos utilizados para construcao
                    List<Resource> resources = edificioConstruir.Costs;
                    for (int i = 0; i < resources.Count; i++)
                    {
                        UtilAmazonia.ResourceDebita(resources[i].Name, resources[i].Quantity);
                    }
                    UtilAmazonia.AtualizaCtrlInventario(view);
                    // remove as ferramentas
                    CtrlBuilder.indexBuildingSelected = -1;
                    CtrlBuilder.isSelected = false;
                    CtrlPalhetaDeTools.RemoveTool(view, typeof(CtrlBuilder), typeof(ctrlPickupItem));
                    // stop som
                    MySound.StopSom("construcao");
                    return;
                }

                // The angle only grows, by incAngulo per tick; the sign flip below changes the
                // swing direction.
                angulosTotal += incAngulo;
                if (Math.Abs(angulosTotal) > 90) // obs o periodo de uma martelada é a cada 180 graus, saindo de 90 ate -90
                {
                    signalRotacao *= -1;
                }
                // gira
                image.End();
                // A copy is rotated, so initialImage stays unrotated; the result replaces the
                // hammer image just below.
                Bitmap resultado = UtilAmazonia.RotateImage(new Bitmap(initialImage), signalRotacao * angulosTotal);
                image.Begin();
                image = new FastBitmapGDI(resultado, 0, 0);
                image.SetPos3d(posicaoMarteloEfeito);
                image.AsANormalImage();

                // Alpha rises by incAlphaChannel per tick and is clamped so the byte cast stays in
                // range.
                alphaChannel += incAlphaChannel;
                if (alphaChannel > 255)
                {
                    alphaChannel = 255;
                }
                imageEffectAlphaChanel.SetAlpha((byte)alphaChannel);
                // Writes the ghost back into the slot recorded in the constructor.
                view.images[indexImageAlphaChannel] = imageEffectAlphaChanel;
            }
        }
        public override void Draw(View3D view)
        {
            // The hammer is drawn here, apart from view.images, using the camera.
            image.Draw(view.Buffer, view.camera);
        }
    }
}
