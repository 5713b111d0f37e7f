/*
 * Game view that places 3D world items on a 2D buffer by subtracting the camera position and
 * applying an isometric projection, and routes mouse input to building panels. The constructor
 * hooks mouse movement on the inner picture box and adds a double-click handler to the base view's
 * list. Mouse moves record the cursor position, which DeslocamentoCamera reads to pan the camera
 * near the edges. Loop redraws the buffer from the text, image and object lists until the form is
 * disposed. Double-clicks hit-test the edificios list with the same camera offset and projection
 * to open a management panel on top. Clone copies the camera position and item lists into a fresh
 * view, and the nested Testes class holds manual scenarios.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MyGameOfResources3_0.main.City;
using parser.ProgramacaoOrentadaAObjetos;
using ProjectAuxProcessingImagesGameResources.images;
using ProjectRecursos.main;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.game_items.edificios;
using ProjetoAmazonia.game_items.edificios.Gerenciadores;
using ProjetoAmazonia.infraestrutura;
using ProjetoAmazonia.main;
using ProjetoAmazonia.Views;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.infraestrutura;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using classeObjeto3dTestes;

namespace ProjetoJogoIsometrico1.Views {
    public class View3D : ViewGDI {
        public static bool isDebug = false;
        /// <summary>
        /// A single projection shared by all views, used both for hit-testing buildings and by the
        /// camera, so clicks and drawing use the same mapping.
        /// </summary>
        static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();
        public Camera3D camera = new Camera3D(0, 0.0, 0);
        public GridCityImage grid = null;
        /// <summary>
        /// Throttles edge panning: DeslocamentoCamera moves the camera only when this timer reports
        /// it is time to act.
        /// </summary>
        TimeReaction timerDeslocCamara = new TimeReaction(500);
        public CursorTile cursor;

        /// <summary>
        /// Items placed in this view; edificios is the list the double-click hit test walks in
        /// index order.
        /// </summary>
        public List<Arvore> arvores = new List<Arvore>();
        public List<Building> edificios = new List<Building>();
        public List<RoadImage> estradas = new List<RoadImage>();

        /// <summary>
        /// When false, double-clicks open no panel at all, even over a building.
        /// </summary>
        public bool isCallManagersBuildings = true;

        public View3D() : base() {
            Location = ConfigGame.locationView3D;
            Size = new Size(1000, 700);
            pcBxContainer.Location = new Point(50, 50);
            // Coordinates arrive relative to the picture box, which is why DeslocamentoCamera
            // measures the edge zones against pcBxContainer's size.
            pcBxContainer.MouseMove += View3D_MouseMove;
            cursor = new CursorTile(80, 80, Color.Yellow, 3);
            handlerDoubleClick.Add(HandlerEdificioDoubleClick);

        }

        /// <summary>
        /// Hit-tests each building's projected image rectangle against the click. A click over
        /// several overlapping buildings opens a panel for the first one only.
        /// </summary>
        void HandlerEdificioDoubleClick(object sender, MouseEventArgs e) {
            Point point = e.Location;
            if (edificios == null || !isCallManagersBuildings) {

            } else {
                for (int i = 0; i < edificios.Count; i++) {
                    // The building's world position is made relative to the camera before
                    // projecting. For example, a building at x 100 with the camera at x 40 is
                    // projected from x 60, so panning the camera shifts every hit box.
                    MyVetor posBuilding3D = MyVetor.Sub(edificios[i].image.GetPos3D(), camera.GetCoords3D());
                    MyVetor pos2D = isometrica.GetPonto2D(posBuilding3D);
                    // The projected point is the top-left corner of the hit box, and the box takes
                    // the building image's width and height.
                    Rectangle rec = new Rectangle((int)pos2D.X, (int)pos2D.Y,
                     edificios[i].image.image.Width, edificios[i].image.image.Height);
                    if (rec.Contains(point)) {

                        // A farm name gets the farm panel only.
                        if (edificios[i].Name.Contains("fazenda")) {
                            mensagens.SendMessage("aguarde alguns segundos até estar tudo pronto para o gerenciamento desta fazenda...");
                            mensagens.Refresh();
                            CtrlManagerFarm ctr = new CtrlManagerFarm(edificios[i], Game.Game.game.CurrentPlayer, this);
                            ctr.Location = new Point(50, 50);
                            Controls.Add(ctr);
                            Controls.SetChildIndex(ctr, 0);
                            // The view's Loop that dispatched this click keeps drawing with the
                            // panel on top.
                            return;
                        }
                        // The research-center panel is built from the view alone; unlike the other
                        // two panels, it does not receive the building or the player.
                        if (edificios[i].Name.Contains("centro de pesquisa industrial")) {
                            CtrlManagerIndustrialResearchCenter ctr = new CtrlManagerIndustrialResearchCenter(this);
                            ctr.Location = new Point(50, 50);
                            Controls.Add(ctr);
                            Controls.SetChildIndex(ctr, 0);
                            return;
                        } else {
                            // Any name that matches neither check gets the generic building panel.
                            CtrlManagerBuilding ctr = new CtrlManagerBuilding(edificios[i], Game.Game.game.CurrentPlayer, this);
                            ctr.Location = new Point(50, 50);
                            Controls.Add(ctr);
                            // Child index 0 puts the new panel at the front of the z-order, above
                            // everything else in the view.
                            Controls.SetChildIndex(ctr, 0);
                            return;
                        }


                    }

                }
            }

        }
        public void View3D_MouseMove(object sender, MouseEventArgs e) {
            // The position is stored before the handlers run, so any handler that reads posXMouse
            // or posYMouse sees the current location.
            this.posXMouse = e.X;
            this.posYMouse = e.Y;
            if (handlersMove == null || handlersMove.Count <= 0) {


            } else {
                // Registered move handlers run in list order with the original sender and event
                // arguments.
                for (int i = 0; i < handlersMove.Count; i++) {
                    handlersMove[i].Invoke(sender, e);
                }

            }
        }
        public View3D Clone() {

            View3D cloneViw3d = new View3D();
            // The clone gets its own camera at the same coordinates, so panning one view does not
            // move the other.
            cloneViw3d.camera = new Camera3D(camera.x, camera.y, camera.z);
            cloneViw3d.Location = this.Location;
            cloneViw3d.Name = this.Name;


            // The lists are new but hold the same item references, so adding or removing items in
            // one view leaves the other's lists unchanged.
            for (int i = 0; i < arvores.Count; i++) {
                cloneViw3d.arvores.Add(arvores[i]);
            }
            for (int i = 0; i < edificios.Count; i++) {
                cloneViw3d.edificios.Add(edificios[i]);

            }
            for (int i = 0; i < estradas.Count; i++) {
                cloneViw3d.estradas.Add(estradas[i]);
            }
            for (int i = 0; i < images.Count; i++) {
                cloneViw3d.images.Add(images[i]);
            }
            return cloneViw3d;
        }
        /// <summary>
        /// Blocking render loop. The caller's thread stays here until the window is closed.
        /// </summary>
        public void Loop() {
            this.Refresh();
            while (!IsDisposed) {


                BeginDraw();


                // Draw order sets layering: texts first, then images, then objects, so later
                // layers paint over earlier ones.
                Buffer.Clear(Color.Black);
                for (int i = 0; i < textos.Count; i++) {
                    if (textos[i] != null) {
                        textos[i].Draw(Buffer);
                    }
                }
                if (isDebug) {

                    Console.WriteLine($"numero de imagens:  {images.Count}");

                }
                for (int i = 0; i < images.Count; i++) {
                    if (images[i] == null) continue;
                    // Images without a pixel array are skipped.
                    if (images[i].arrayBytesRGB == null) continue;
                    images[i].Draw(Buffer, camera);
                }


                for (int j = 0; j < objetos.Count; j++) {
                    if (objetos[j] == null) continue;
                    if (objetos[j].image != null) objetos[j].Draw(this);
                    // The update callback runs every frame for each non-null object, even one with
                    // no image to draw.
                    objetos[j]._Update.Invoke(this);
                }


                EndDraw();

            }
        }
        public void DeslocamentoCamera() {
            // Checks run left, right, top, then bottom, and each match returns, so only one axis
            // moves per tick. For example, a mouse at (10, 10) is in both the left and top zones,
            // but only camera.x decreases by 3.8.
            if (timerDeslocCamara.IsTimeToAct() && isInsideBuffer) {
                if (posXMouse < 30) {
                    camera.x -= 3.8;
                    return;
                }
                if (posXMouse > pcBxContainer.Width - 30) {
                    camera.x += 3.8;
                    return;
                }
                if (posYMouse < 30) {
                    camera.z -= 3.8;
                    return;
                }
                // The bottom edge is checked last, so it needs no return.
                if (posYMouse > pcBxContainer.Height - 30) {
                    camera.z += 3.8;
                }
            }
        }
        public class Testes {
            public Testes() {
                // Constructing Testes runs the stress scenario immediately and blocks on console
                // input.
                CenarioTesteStressImagens();
            }
            void CenarioTesteStressImagens() {

                string testeImage = "images tree/plantas tropicais/baque.png";

                TimeSpan ts = new TimeSpan(0, 0, 0, 0, 0);

                // Builds 800 objects from the same image path at position (20, 20, 20) and wraps
                // each one in a FastBitmapGDI. None are kept or drawn.
                for (int i = 0; i < 800; i++) {
                    classeObjeto3dTestes.ObjetoUnidimensional objTest = new ObjetoUnidimensional(testeImage,
                    new MyVetor(new double[] { 20, 20, 20 }));
                    FastBitmapGDI img = new FastBitmapGDI(objTest.imageOut, 0, 0);
                }


                Console.WriteLine("tempo decorrido: " + ts.ToString());

                Console.WriteLine("pressione enter para terminar");
                // Waits for Enter before the constructor returns.
                Console.ReadLine();

            }
            void CenarioDesenhoGrid() {

                GridCityImage grid = new GridCityImage();
                View3D view = new View3D();
                view.ADD(new FastBitmapGDI(grid.bmpGrid, 50, 50, 50, 100, 100));
                view.ADD(new FastBitmapGDI(new Bitmap("verdejantesCampos/plantas/glariosa/glariosa.png"), 50, 50, 50,80,80));

                view.Show();
                // Loop blocks until the view is disposed, so nothing after it runs while the
                // window is open.
                view.Loop();
            }

        }
    }
}
