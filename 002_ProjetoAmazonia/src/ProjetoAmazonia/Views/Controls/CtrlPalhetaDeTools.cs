/*
 * Shows a sideways-scrolling strip of tool icons for either a 2D ViewGDI or a 3D View3D, and runs
 * the chosen tool's begin and end callbacks. ADDTool paints each Tool's icon into one bitmap and
 * gives it a rectangle. A double-click hit-tests those rectangles and charges madeira and pedra.
 * For cursor-based tools it then creates a ctrlPickupItem wired to the view's picture box. The
 * static toolCurrent must be set before the pickup is clicked, because the pickup's click handler
 * calls toolCurrent's end callback. The static pntMouse, written by the 2D pickup as it moves, is
 * what FncComprar_2D_END reads to find the clicked location.
 */
using ProjectAuxProcessingImagesGameResources.images;
using ProjectRecursos.main;
using ProjetoAmazonia.game_items.edificios.Gerenciadores;
using ProjetoAmazonia.main;
using ProjetoAmazonia.objetos_game;
using ProjetoAmazonia.Utils;
using ProjetoJogoIsometrico1.Game;
using RenderGDIFast.main;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ProjetoJogoIsometrico1.Views;
using ProjetoAmazonia.infraestrutura;
using ProjetoAmazonia.infraestrutura.currsores;

namespace ProjetoAmazonia.Views.Controls
{


    /// <summary>
    /// The static fields are shared by every palette instance and by ctrlPickupItem, so arming a
    /// tool in one view changes toolCurrent for all of them.
    /// </summary>
    public class CtrlPalhetaDeTools : UserControl
    {
        /// <summary>
        /// Hold the size of the most recently added icon. ADDTool overwrites them on every add, and
        /// FncRegar3DEND reads them as the Regamento size.
        /// </summary>
        public static int sizeX=80,sizeY=80;
        private static  MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();
        /// <summary>
        /// Tool whose end callback the pickup runs on release. Both double-click handlers also read
        /// it to strip the previous tool's auxiliary controls before arming a new one.
        /// </summary>
        public static Tool toolCurrent;
        /// <summary>
        /// Icons are painted in list order, and the double-click handlers test every rectangle in
        /// this order without stopping at the first hit.
        /// </summary>
        public List<Tool> tools = new List<Tool>();
        PictureBox pictBxContainer;
        Panel pnlPictureBoxContainer;
        /// <summary>
        /// Last mouse point seen by the 2D pickup over the view's picture box; FncComprar_2D_END
        /// hit-tests the planet's locais against it.
        /// </summary>
        public static Point pntMouse;
        public View3D view3d;
        public ViewGDI view2D;
        ctrlPickupItem pickupItem;
        CtrlMercadao mercadao;

        /// <summary>
        /// Next free icon slot in the strip bitmap; ADDTool advances locX and moves to a new row
        /// when it wraps.
        /// </summary>
        int locY=0;
        int locX=10;
        /// <summary>
        /// Adds no tools and leaves view2D unset. The 2D double-click handler dereferences view2D
        /// first thing, so the public field must be assigned before the strip is double-clicked.
        /// </summary>
        public CtrlPalhetaDeTools()
        {
            this.DoubleBuffered = true;
            this.Size = new Size(400, 90);
            pnlPictureBoxContainer = new Panel
            {
                Size = new Size(300, 100),
                Location = new Point(0, 0),
                AutoScroll = true,
            };

            // The picture box (400 + 550 = 950 wide) and its bitmap (960 wide) are wider than the
            // 300-pixel panel, so the panel's AutoScroll gives a horizontal scroll bar. Icons are
            // drawn straight into this bitmap.
            pictBxContainer = new PictureBox
            {
                Size = new Size(this.Size.Width + 550, 100),
                Image = new Bitmap(this.Size.Width + 560, 100)
            };

            pnlPictureBoxContainer.Controls.Add(pictBxContainer);
            this.Controls.Add(pnlPictureBoxContainer);
            pictBxContainer.MouseDoubleClick += PictBxContainer_MouseDoubleClick____2D____;

        }
        /// <summary>
        /// Builds the 2D palette with a single comprar tool, whose callbacks are the FncComprar_2D_
        /// pair.
        /// </summary>
        public CtrlPalhetaDeTools(ViewGDI viewGDI)
        {
            this.DoubleBuffered = true;
            this.Size = new Size(400, 90);
            view2D = viewGDI;

            pnlPictureBoxContainer = new Panel
            {
                Size = new Size(300, 100),
                Location = new Point(0, 0),
                AutoScroll = true,
            };

            pictBxContainer = new PictureBox
            {
                Size = new Size(this.Size.Width + 550, 100),
                Image = new Bitmap(this.Size.Width + 560, 100)
            };

            pnlPictureBoxContainer.Controls.Add(pictBxContainer);
            this.Controls.Add(pnlPictureBoxContainer);

            // This Tool overload takes the callbacks first and the auxiliary control type last.
            // Listing ctrlPickupItem makes the next activation remove a leftover pickup.
            Tool tool = new Tool(
                FncComprar_2D_BEGIN
                ,
                this.FncComprar_2D_END
                , "comprar", "adquire regioes, edificios, arvores,etc... mediante pagamento em créditos de carbono",
                new CursorSifrao( 35, 35,Color.Gold, 3.5f).texturaCursor2D,

                  typeof(ctrlPickupItem)
                );
            this.ADDTool(tool);

            pictBxContainer.MouseDoubleClick += PictBxContainer_MouseDoubleClick____2D____;
            pictBxContainer.MouseWheel += PictBxContainer_MouseWheel;


        }

        /// <summary>
        /// Arms the 2D tool under a double-click. It first clears panels left by an earlier tool,
        /// then charges 3 madeira and 3 pedra. It then puts up a pickup that follows the mouse
        /// until a click on the view's picture box runs the tool's end callback.
        /// </summary>
        private void PictBxContainer_MouseDoubleClick____2D____(object sender, MouseEventArgs e)
        {


            //remove ferramentas
            RemoveTool(view2D, typeof(CtrlInventario), typeof(CtrlBuilder), typeof(ctrlPickupItem));

            for (int i = 0; i < tools.Count; i++)
            {
                Rectangle rect = new Rectangle(tools[i].location, tools[i].sizeImage);

                if (rect.Contains(e.Location))
                {
                    //remove ctrls de cada tool
                    if (toolCurrent != null)
                    {
                        //remove ctrls de tool
                        if (toolCurrent.controlsAuxiliarType!=null)
                        {
                            // Uses the ViewGDI overload, which also takes the shared pickup image
                            // out of view2D.images.
                            RemoveTool(view2D, toolCurrent.controlsAuxiliarType);
                        }
                    }

                    //debitar recursos usados
                    double madeiras = 3, pedras = 3;
                    //valida madeira
                    if (!UtilAmazonia.ResourceTemSuficiente("madeira", madeiras))
                    {
                        // Both stocks are checked before either is debited, so a failed check here
                        // or below returns with nothing charged and no pickup made. The previous
                        // tool's panels are already removed by then.
                        view2D.mensagens.SendMessage($"você não tem x{madeiras} madeira para usar este tool!");
                        return;
                    }


                    //valida pedra
                    if (!UtilAmazonia.ResourceTemSuficiente("pedra", pedras))
                    {
                        view2D.mensagens.SendMessage($"você não tem x{pedras} pedra para usar este tool!");
                        return;
                    }

                    //debita recursos
                    UtilAmazonia.ResourceDebita("pedra", pedras);
                    UtilAmazonia.ResourceDebita("madeira", madeiras);

                    // The constructor adds the pickup to view2D's controls and replaces the static
                    // ctrlPickupItem.imageTool, which is then added to the view's image list
                    // below.
                    pickupItem = new ctrlPickupItem(view2D, this.tools[i].imageTool);

                    //evento do click
                    pickupItem.fncLocationAtingido_2D_ = tools[i].fncBegin2D;

                    //pga evento do form principal...
                    view2D.pcBxContainer.MouseClick += pickupItem.CtrlPickupItem_2D_Click;
                    // MouseClick releases the pickup, and MouseMove updates pntMouse and the icon
                    // position. The pickup's click handler takes both off again.
                    view2D.pcBxContainer.MouseMove += pickupItem.PickUpMove_2D_;
                    view2D.images.Add(ctrlPickupItem.imageTool);
                    // Set before any click can reach the pickup, because the pickup's click
                    // handler throws when toolCurrent is null.
                    toolCurrent = tools[i];
                    // For the comprar tool this opens the CtrlBuilder and CtrlInventario panels.
                    tools[i].fncBegin2D(view2D);
                    view2D.Focus();
                    view2D.Show();
                    view2D.Loop();
                }

            }


        }

     



        /// <summary>
        /// Places CtrlBuilder at (850, 250) and CtrlInventario at (850, 50). Both are removed by
        /// FncComprar_2D_END or by the next double-click on the strip.
        /// </summary>
        public void FncComprar_2D_BEGIN(ViewGDI view___2D____)
        {
            CtrlBuilder ctrlBuilder = new CtrlBuilder(view___2D____);
            ctrlBuilder.Location = new Point(850, 250);
            view___2D____.Controls.Add(ctrlBuilder);

            CtrlInventario inventario = new CtrlInventario(view___2D____);
            inventario.Location = new Point(850, 50);
            view___2D____.Controls.Add(inventario);
        }

        /// <summary>
        /// Runs when the 2D pickup is clicked. It closes the panels and refreshes the inventory,
        /// then charges each entry of locais whose on-screen box contains pntMouse and whose
        /// ValidaConstrucao passes.
        /// </summary>
        public void FncComprar_2D_END(ViewGDI view)
        {
            //remove Controls
            RemoveTool(view, typeof(ctrlPickupItem), typeof(CtrlBuilder), typeof(CtrlInventario));
            UtilAmazonia.AtualizaCtrlInventario(view);

            //visitar locaizao atinida

            List<LocalGameMapaPlanetario> locais = Game.game.CurrentPlanet.locais;

            // A missing or empty list throws rather than letting the click do nothing.
            if (locais == null || locais.Count == 0)
            {
                throw new Exception("nao ha locais no jogo, voce desenvolvedor esqueceu de instanciar alguns locais,ou de chamar uma funcao apropriada que faca isso.");
            }

            for (int i = 0; i < locais.Count; i++)
            {
                // The box is built from pos2D truncated to int plus the image size. For example,
                // pos2D (100.7, 40.2) with a 64x32 image covers x 100 to 163 and y 40 to 71, so
                // pntMouse (120, 50) is inside.
                Rectangle rect = new Rectangle((int)locais[i].pos2D.X, (int)locais[i].pos2D.Y, locais[i].szImage.Width, locais[i].szImage.Height);
                // The loop does not break on a match, so overlapping boxes are each charged and
                // each rerun the view loop.
                if (rect.Contains(pntMouse) && locais[i].ValidaConstrucao())
                {
                    locais[i].ContabilizacaoDeCustos();
                    view.Show();
                    view.Loop();

                }
            }







        }
        /// <summary>
        /// Builds the 3D palette: nine tools added in a fixed order, which is their left-to-right
        /// order in the strip.
        /// </summary>
        public CtrlPalhetaDeTools(View3D view)
        {
            this.DoubleBuffered = true;
            this.Size = new Size(350, 90);
            view3d = view;

            pnlPictureBoxContainer = new Panel
            {
                Size = new Size(300, 100),
                Location = new Point(0, 0),
                AutoScroll = true,
            };

            pictBxContainer = new PictureBox
            {
                Size = new Size(this.Size.Width+550, 100),
                Image = new Bitmap(this.Size.Width + 560, 100)
            };

            pnlPictureBoxContainer.Controls.Add(pictBxContainer);
            this.Controls.Add(pnlPictureBoxContainer);
            pictBxContainer.MouseDoubleClick += CtrlPalhetaDeTools_MouseDoubleClick__3D___;
            pictBxContainer.MouseWheel += PictBxContainer_MouseWheel;
            // The estrada icon is rendered from a CursorEstrada texture instead of being loaded
            // from a file.
            Bitmap tijolobmp = new CursorEstrada(80, 80, 3, GridCityImage.instance()).textura;

            Tool estrada = new Tool("construção de estradas", "pavimenta estradas e constroi o progresso",
                tijolobmp,
                FncConstruirRoad_BEGIN,
                FncConstruirRoad_END,
                typeof(ctrlPickupItem)
                );

            Tool toolRegar = new Tool("regador", "regar arvores",
                "tools images/toolRegador.png",
                FncRegar3dBegin,
                FncRegar3DEND,
                typeof(ctrlPickupItem)
                );



            Tool toolExplodir = new Tool("dinamite", "explodir construcoes ilegais",
                "tools images/toolExplosivo.png",
                FncExplodir3DBegin,
                FncExplodir3DEnd,
                typeof(ctrlPickupItem)
                );

            Tool toolPlantar = new Tool("plantar", "plantar muda de arvores",
                "tools images/toolPlantarMudaDeArvore.png",
                FncPlantar3DBEGIN,
                FncPlantar3DEND,
                typeof(ctrlPickupItem)
                );

            Tool toolChover = new Tool("chover", "chamar uma chuva",
                "tools images/toolChuva.png",
                FncChoverBEGIN,
                FncChoverEND,
                typeof(ctrlPickupItem)
                );

            // Listing CtrlBuilder as well means switching away from this tool also removes the
            // builder panel.
            Tool construir = new Tool("construcao", "construir edificios",
                "tools images/toolConstruir.png",
                FncConstruir3DBEGIN,
                FncConstruir3DEND,
                typeof(ctrlPickupItem), typeof(CtrlBuilder)
                );


            Tool comprar = new Tool("comprar", "adquire objetos",
                new CursorSifrao(45, 45, Color.Gold, 3.5f).texturaCursor2D,
                FncComprar3DBEGIN,
                FncComprar3dEND,
                typeof(ctrlPickupItem)
                );



            // No auxiliary type is given and comCursor3D is false. Activation therefore only calls
            // the begin callback, with no pickup, and leaves toolCurrent unchanged.
            Tool geracaoDePessoas = new Tool("cidadaos","gera cidadaos","tools images/toolGeradorDeCidadaos.png",FncGeracaoPessoa_BEGIN,FncGeracaoPessoa_END);
            geracaoDePessoas.comCursor3D = false;

            Tool mercado = new Tool("mercado", "comercio de recursos", "tools images/toolMercado.png", FncMercadao_BEGIN, FncMercadao_END);
            mercado.comCursor3D = false;

            this.ADDTool(toolPlantar);
            this.ADDTool(comprar);
            this.ADDTool(construir);
            this.ADDTool(estrada);
            this.ADDTool(toolRegar);
            this.ADDTool(toolExplodir);
            this.ADDTool(toolChover);
            this.ADDTool(geracaoDePessoas);
            this.ADDTool(mercado);
        }



        /// <summary>
        /// Scrolls 3 pixels per wheel event in the wheel's direction: Delta 120 gives 3*120/120 =
        /// 3, and Delta -120 gives -3. The new X is applied only while it stays from 0 up to, but
        /// not including, the panel width.
        /// </summary>
        private void PictBxContainer_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta != 0)
            {
                int signalScroll = 3 * System.Math.Abs(e.Delta) / e.Delta;

                int xPosition = signalScroll + this.pnlPictureBoxContainer.AutoScrollPosition.X;


                if (xPosition >= 0 && xPosition < this.pnlPictureBoxContainer.Width)
                {

                    this.pnlPictureBoxContainer.AutoScrollPosition = new Point(xPosition,
                                                      this.pnlPictureBoxContainer.AutoScrollPosition.Y);
                }
            }


        }

        /// <summary>
        /// 3D counterpart of the 2D handler, charging 10 madeira and 5 pedra and refreshing the
        /// inventory before the tool starts. Tools with comCursor3D get a pickup and a tile cursor
        /// and end on the next picture-box click; the others only run their begin callback.
        /// </summary>
        private void CtrlPalhetaDeTools_MouseDoubleClick__3D___(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < tools.Count; i++)
            {
                Rectangle rect = new Rectangle(tools[i].location, tools[i].sizeImage);

                if (rect.Contains(e.Location))
                {

                    if (toolCurrent != null)
                    {
                        //remove ctrls de tool
                        if (toolCurrent.controlsAuxiliarType != null)
                        {
                            // RemoveControls runs RemoveTool and then a second removal pass over
                            // the same types.
                            RemoveControls(view3d, toolCurrent.controlsAuxiliarType);
                        }
                    }


                    //debitar recursos usados
                    double madeiras = 10, pedras = 5;
                    //valida madeira
                    if (!UtilAmazonia.ResourceTemSuficiente("madeira", madeiras))
                    {
                        // As in 2D, a failed check returns before anything is debited, but after
                        // the previous tool's controls are gone.
                        view3d.mensagens.SendMessage($"você não tem x{madeiras} madeira para usar este tool!");
                        return;
                    }


                    //valida pedra
                    if (!UtilAmazonia.ResourceTemSuficiente("pedra", pedras))
                    {
                        view3d.mensagens.SendMessage($"você não tem x{pedras} pedra para usar este tool!");
                        return;
                    }

                    //debita recursos
                    UtilAmazonia.ResourceDebita("pedra", pedras);
                    UtilAmazonia.ResourceDebita("madeira", madeiras);

                    UtilAmazonia.AtualizaCtrlInventario(view3d);



                    if (tools[i].comCursor3D)
                    {
                        // The pickup's 3D constructor replaces view3d.cursor with a new tile
                        // cursor, so the cursor image added below is the new one. Swapping these
                        // steps would add the old cursor's image instead.
                        pickupItem = new ctrlPickupItem(this.tools[i].imageTool, view3d);
                        //evento clik
                        pickupItem.fncLocationFinalAtingido_3D = tools[i].fncBegin3D;
                        view3d.Controls.Add(pickupItem);
                        //pga evento do form principal...
                        view3d.pcBxContainer.MouseClick += pickupItem.CtrlPickupItem_ONEClick;
                        view3d.pcBxContainer.MouseMove += pickupItem.PickUpMove_3D_;
                        view3d.images.Add(view3d.cursor.imageCursor);
                        view3d.images.Add(ctrlPickupItem.imageTool);
                        toolCurrent = tools[i];
                        tools[i].fncBegin3D(view3d);
                        view3d.pcBxContainer.Focus();
                        view3d.Show();
                        view3d.Loop();

                    }
                    else if (!tools[i].comCursor3D)//caso naodepende do cursor...
                    {
                        // These tools are charged like cursor tools, but toolCurrent is not
                        // changed, so the next activation removes the auxiliary controls of
                        // whatever tool was current before.
                        tools[i].fncBegin3D(view3d);
                    }
                }


            }
        }


        /// <summary>
        /// Places the icon at the current slot, draws it at its own size, then advances by width +
        /// 3, wrapping once locX / slot passes 10. With 80-pixel icons the slot is 83; after the
        /// eleventh add locX = 10 + 11*83 = 923 and 923/83 = 11, so the twelfth icon starts a new
        /// row at x 10.
        /// </summary>
        public void ADDTool(Tool tool)
        {
            tool.SetLocation(new Point(locX, locY));
            tools.Add(tool);

            // Overwritten per tool, so the wrap test uses the size of the icon just added.
            sizeX = tool.sizeImage.Width;
            sizeY = tool.sizeImage.Height;
            Graphics.FromImage(pictBxContainer.Image).DrawImage(tool.imageTool.image, locX, locY, sizeX, sizeY);
            locX += sizeX + 3;
            if ((locX / (sizeX + 3)) > 10)
            {
                locX = 10;
                locY += sizeY;
            }



        }

        /// <summary>
        /// Takes the cursor image and the shared pickup image out of the 3D draw list. It then
        /// removes each control whose exact runtime type is listed, so subclasses of a listed type
        /// are not matched. An empty typesControls only clears the two images. Removed pickups also
        /// get their picture-box handlers unhooked.
        /// </summary>
        public static void RemoveTool(View3D view3d, params Type[] typesControls)
        {
            //ckeca e remove todos
            view3d.images.Remove(view3d.cursor.imageCursor);
            view3d.images.Remove(ctrlPickupItem.imageTool);


            if (typesControls.Length > 0)
            {
                foreach (var type in typesControls)
                {
                    foreach (Control item in view3d.Controls)
                    {
                        if (item.GetType() == type)
                        {
                            view3d.Controls.Remove(item);
                            // o cursor tirado antes do clique nao pode mais terminar a ferramenta
                            if (item is ctrlPickupItem pickup)
                            {
                                view3d.pcBxContainer.MouseClick -= pickup.CtrlPickupItem_ONEClick;
                                view3d.pcBxContainer.MouseMove -= pickup.PickUpMove_3D_;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs RemoveTool for the 2D view, then a second pass removing any listed control still
        /// found.
        /// </summary>
        public static void RemoveControls(ViewGDI view, params Type[] typesControls)
        {
            //ckeca e remove todos
            RemoveTool(view, typesControls);

            if (typesControls.Length > 0)
            {
                foreach (var type in typesControls)
                {
                    foreach (Control item in view.Controls)
                    {
                        if (item.GetType() == type)
                        {
                            view.Controls.Remove(item);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same two passes for the 3D view, using the View3D RemoveTool that also unhooks pickups.
        /// </summary>
        public static void RemoveControls(View3D view, params Type[] typesControls)
        {
            //ckeca e remove todos
            RemoveTool(view, typesControls);

            if (typesControls.Length > 0)
            {
                foreach (var type in typesControls)
                {
                    foreach (Control item in view.Controls)
                    {
                        if (item.GetType() == type)
                        {
                            view.Controls.Remove(item);
                        }
                    }
                }
            }


        }
        /// <summary>
        /// 2D version: removes only the shared pickup image, with no cursor image and no handler
        /// unhooking. The pickup's own click handler takes its handlers off.
        /// </summary>
        public static void RemoveTool(ViewGDI view2D, params Type[] typesControls)
        {
            //ckeca e remove todos
            view2D.images.Remove(ctrlPickupItem.imageTool);


            if (typesControls.Length > 0)
            {
                foreach (var type in typesControls)
                {
                    foreach (Control item in view2D.Controls)
                    {
                        if (item.GetType() == type)
                        {
                            view2D.Controls.Remove(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens CtrlMercadao in front of the other controls, since child index 0 is the top of the
        /// z-order. view3d is set first because the return callback removes the panel through that
        /// field.
        /// </summary>
        public void FncMercadao_BEGIN(View3D view)
            {

                view3d = view;
                mercadao = new CtrlMercadao(view);
                mercadao.Location = new Point(300, 300);
                mercadao.AddCallBackFunctionRetorno(CallBackFunctionRetornoDoMercado);

                view.Controls.Add(mercadao);
                view.Controls.SetChildIndex(mercadao, 0);
                view.Refresh();
            
        }

        /// <summary>
        /// Empty; the mercado tool has comCursor3D false, so no pickup is created that could call
        /// it.
        /// </summary>
        public void FncMercadao_END(View3D view)
        {
        }

        /// <summary>
        /// Registered with CtrlMercadao. It removes that panel, plus the cursor and pickup images,
        /// from view3d.
        /// </summary>
        private void  CallBackFunctionRetornoDoMercado()
        {
                CtrlPalhetaDeTools.RemoveTool(this.view3d, typeof(CtrlMercadao));
        }

        /// <summary>
        /// Only constructs CtrlGeradorCidadaos; no reference to it is kept here.
        /// </summary>
        public void FncGeracaoPessoa_BEGIN(View3D view)
        {
            CtrlGeradorCidadaos gerador = new CtrlGeradorCidadaos(view);
        }

        public void FncGeracaoPessoa_END(View3D view)
        {
        }
        

        /// <summary>
        /// Only constructs CtrlManagerPavimentadorDeEstrada for the view; no reference is kept.
        /// </summary>
        public void FncConstruirRoad_BEGIN(View3D view)
        {
            new CtrlManagerPavimentadorDeEstrada(view);
        }

        /// <summary>
        /// Removes the pickup control and, through RemoveTool, the cursor and pickup images.
        /// </summary>
        public void FncConstruirRoad_END(View3D view)
        {
            RemoveTool(view,typeof(ctrlPickupItem));
        }


        /// <summary>
        /// Empty; the 3D comprar work happens entirely at release, in FncComprar3dEND.
        /// </summary>
        public void FncComprar3DBEGIN(View3D view)
        {

        }

        //finaliza comprando
        public void FncComprar3dEND(View3D view)
        {
            new Comprar(view);
        }

        /// <summary>
        /// Places CtrlBuilder at (900, 480), bound to the current player. The construcao tool lists
        /// it as auxiliary, so a later activation removes it.
        /// </summary>
        public void FncConstruir3DBEGIN(View3D view)
        {
            CtrlBuilder ctrlBuilder = new CtrlBuilder(view);
            ctrlBuilder.Location = new Point(900, 480);
            ctrlBuilder.SetPlayer(Game.game.CurrentPlayer);
            view.Controls.Add(ctrlBuilder);
        }

        /// <summary>
        /// Needs a building chosen in CtrlBuilder (static isSelected). Otherwise the panel is
        /// removed from view3d and the release only shows a message.
        /// </summary>
        public void FncConstruir3DEND(View3D view)
        {
            if (!CtrlBuilder.isSelected)
            {
                RemoveTool(view3d,typeof(CtrlBuilder));
                view.mensagens.SendMessage("primeirio selecione o edificio, no menu de edificios. construção cancelada.");
                return;
            }

            new Construcao(view);
        }

        public void FncExplodir3DBegin(View3D view)
        {

        }

        /// <summary>
        /// The Explosao size is one grid tile, truncated to whole pixels.
        /// </summary>
        public void FncExplodir3DEnd(View3D view)
        {
            Size size = new Size((int)view.grid.dimsTile.X, (int)view.grid.dimsTile.Y);
            MyVetor loc = new MyVetor(view.cursor.imageCursor.x3d,
                view.cursor.imageCursor.y3d - 1.5 * view.grid.dimsTile.Y,
                view.cursor.imageCursor.z3d);

            Explosao explosao = new Explosao(size, view);
        }





        /// <summary>
        /// The size comes from the static sizeX/sizeY, that is, the last icon added to any palette.
        /// The position is the cursor's 3D point shifted by 1.82 tile heights on Y.
        /// </summary>
        public void FncRegar3DEND(View3D view)
        {
            Size size = new Size(sizeX, sizeY);

            MyVetor loc = new MyVetor(view.cursor.imageCursor.x3d,
                view.cursor.imageCursor.y3d - 1.82 * view.grid.dimsTile.Y,
                view.cursor.imageCursor.z3d);


            Regamento regamento = new Regamento(view, loc, size, view.cursor);
        }

        public void FncRegar3dBegin(View3D view)
        {
        }

        public void FncChoverBEGIN(View3D view)
        {
           
        }

        public void FncChoverEND(View3D view)
        {
            // Chuva gets the view's current cursor, which for this tool is the tile cursor set by
            // the pickup.
            Chuva chuva = new Chuva(view, 1, 45, view.cursor);
        }



        public void FncPlantar3DBEGIN(View3D view)
        {
        }

        public void FncPlantar3DEND(View3D view)
        {
            // The Plantar factor comes from ConfigGame.factorPlantar, narrowed to float.
            Plantar plantar = new Plantar(view, (float)ConfigGame.factorPlantar);
        }





        /// <summary>
        /// Manual scenario: constructing Testes creates a ViewCidade, shows its view and enters its
        /// loop.
        /// </summary>
        public class Testes
        {
            public Testes()
            {
                CenarioPalhetaToolsView2D();
            }

            private void CenarioPalhetaToolsView2D()
            {
                ViewCidade view = new ViewCidade();

                view.view.Show();
                view.Loop();
            }



        }
    }
}
