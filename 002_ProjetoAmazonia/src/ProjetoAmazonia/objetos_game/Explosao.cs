/*
 * Plays a timed explosion at the cursor's 3D position, then clears nearby things from the view.
 * The constructor loads the frames shared by all explosions, places them at the cursor, registers
 * the object with the view and lowers the global alpha. The view's callback then calls Update,
 * which moves to the next frame on each timer tick. After the last frame, Update removes images,
 * objects, trees and buildings within a fixed radius, restores the alpha and reports how many
 * trees fell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using RenderGDIFast.main;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using ProjetoJogoIsometrico1.Views;
using parser.ProgramacaoOrentadaAObjetos; 
using ProjetoAmazonia.Views;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.infraestrutura;
using ProjectAuxProcessingImagesGameResources.images;
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjetoAmazonia.Views.Controls;

namespace ProjetoAmazonia.objetos_game 
{

    public class Explosao : ObjetoGame
    {
        public MyVetor localDaExplosao;
        /// <summary>
        /// Static, so all instances share the same frames, and they are loaded only once.
        /// </summary>
        static List<FastBitmapGDI> frames = null;  
        public Size sizeFrames;

        static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica(); 
        public TimeReaction timer;

        private int fps = 10;

        /// <summary>
        /// Index of the next frame to show, starting at 0.
        /// </summary>
        private int countFrames;

        public Explosao(Size sizeFrames,
            View3D view)
        {
            // The cursor image is taken off the screen so the explosion is drawn in its place.
            if(view.cursor.imageCursor != null)
            {
                view.images.Remove(view.cursor.imageCursor);
            }

            // Cloned so that later cursor moves do not shift the explosion.
            localDaExplosao = view.cursor.GetPosition().Clone();
            this.sizeFrames = sizeFrames;
            _Update = new ViewGDI.CallBackFunctionView3D(Update);

            // One frame every 1000 / 10 = 100 ms, so a 12-frame sequence lasts about 1.2 s.
            timer = new TimeReaction(1000 / (double)fps);

            // Only the size passed by the first explosion is used, because later ones reuse the
            // shared frames. An empty folder still leaves a non-null list, so Load is not retried.
            if(frames == null)
            {
                Load(this.sizeFrames); 
            }

            // The frames are shared, so each new explosion moves them all to its own location.
            for(int i = 0; i < frames.Count; i++)
            {
                frames[i].SetPos3d(localDaExplosao);
            }

            this.xx3d = localDaExplosao.X;
            this.yy3d = localDaExplosao.Y;
            this.zz3d = localDaExplosao.Z;

            // The starting image is a separate FastBitmapGDI copied from the first frame's image
            // between End and Begin on that frame.
            frames[0].End();
            this.image = new FastBitmapGDI(frames[0].image, 0, 0);
            this.image.AsANormalImage();
            this.image.SetPos3d(localDaExplosao);
            frames[0].Begin();

            view.objetos.Add(this);

            // This global transparency stays in force until the sequence ends and Update sets it
            // back to 128.
            FastBitmapGDI.AlphaTransparent = 20;

            MySound.PlaySom("explosao");
        }

        /// <summary>
        /// Acts only when the timer fires. The frame at countFrames is shown before the index moves
        /// on, so the last frame is set on the same tick that triggers cleanup.
        /// </summary>
        public  void Update(View3D view)
        {
            if(timer.IsTimeToAct())
            {
                image = frames[countFrames];
                image.SetPos3d(localDaExplosao);

                countFrames++;

                // explosao acabou
                if(countFrames == frames.Count)
                {
                    // remove ferramenta
                    CtrlPalhetaDeTools.RemoveTool(view, new System.Type[] { typeof(ctrlPickupItem) });
                    // explosao sai da tela
                    view.images.Remove(image);

                    // explosao sai dos objetos do view3.0
                    view.objetos.Remove(this);

                    // Camera offset added to the positions of view images and buildings before
                    // measuring distance. Objects and trees are compared without it.
                    MyVetor cameraPos = new MyVetor(
                        new double[] { view.camera.x, view.camera.y, view.camera.z });

                    // Tile vector (X, 0, Y): the grid's tile width and depth, with no height.
                    MyVetor tileSize = new MyVetor(
                        new double[] { view.grid.dimsTile.X, 0, view.grid.dimsTile.Y });

                    MyVetor explosaoLocation = this.localDaExplosao.Clone();

                    MySound.StopSom("explosao"); 

                    int countRemoved = 0;
                    // Removal radius in every loop is twice Hipotenusa3D of the tile vector. For
                    // example, if that gives 5, anything closer than 10 is removed.
                    for(int i = 0; i < view.images.Count; i++)
                    {
                        MyVetor imagePos = view.images[i].GetPos3D();
                        imagePos = MyVetor.Add(imagePos, cameraPos);

                        double dist = UtilAmazonia.Distance3D(explosaoLocation, imagePos);
                        double distMin = 2 * UtilAmazonia.Hipotenusa3D(tileSize);

                        if (dist < distMin)
                        {
                            countRemoved++;
                            // i is stepped back after RemoveAt so the element that shifts into
                            // slot i is not skipped.
                            view.images.RemoveAt(i);
                            i--;
                        }
                    }

                    for (int i = 0; i < view.objetos.Count; i++)
                    {
                        if (view.objetos[i].image != null)
                        {
                            MyVetor imagePos = view.objetos[i].image.GetPos3D().Clone(); 

                            double dist = UtilAmazonia.Distance3D(explosaoLocation, imagePos);
                            double distMin = 2 * UtilAmazonia.Hipotenusa3D(tileSize);

                            if (dist < distMin)
                            {
                                countRemoved++;
                                // This explosion is already out of objetos, so it cannot remove
                                // itself here.
                                view.objetos.RemoveAt(i);
                                i--;
                            }
                        }
                    }

                    // Only trees are counted for the closing message. Images, objects and
                    // buildings removed here are not included.
                    int qtd = 0;
                    if (view.arvores != null && view.arvores.Count > 0)
                    {
                        for (int i = 0; i < view.arvores.Count; i++)
                        {
                            MyVetor imagePos = view.arvores[i].pos3D.Clone();

                            double dist = UtilAmazonia.Distance3D(explosaoLocation, imagePos);
                            double distMin = 2 * UtilAmazonia.Hipotenusa3D(tileSize);

                            if (dist < distMin)
                            {
                                qtd++;
                                // a arvore demolida deixa tambem de ser do jogador
                                ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.arvores.Remove(view.arvores[i]);
                                view.arvores.RemoveAt(i);
                                i--;
                            }
                        }
                    }

                    // os edificios cuja imagem a explosao tirou saem da view e do jogador
                    for (int i = 0; i < view.edificios.Count; i++)
                    {
                        // This assumes every building has an image, unlike the object loop, which
                        // checks for null.
                        MyVetor imagePos = MyVetor.Add(view.edificios[i].image.GetPos3D(), cameraPos);
                        if (UtilAmazonia.Distance3D(explosaoLocation, imagePos) < 2 * UtilAmazonia.Hipotenusa3D(tileSize))
                        {
                            ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.Buildings.Remove(view.edificios[i]);
                            view.edificios.RemoveAt(i);
                            i--;
                        }
                    }

                    FastBitmapGDI.AlphaTransparent = 128;
                    view.mensagens.SendMessage(string.Format("{0} arvores foram demolidas.", qtd));
                }
            }
        }

        /// <summary>
        /// Scales every PNG in the EXPLOSION folder to sizeFrames, in the order GetFiles returns
        /// them. If the folder is missing, the list stays empty.
        /// </summary>
        public void Load(Size sizeFrames)
        {
            frames = new List<FastBitmapGDI>();
            DirectoryInfo directory = new DirectoryInfo("EXPLOSION");
            if (directory.Exists)
            {
                FileInfo[] files = directory.GetFiles("*.png");
                if (files != null)
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        Bitmap bitmap = new System.Drawing.Bitmap(files[i].FullName);
                        frames.Add(new FastBitmapGDI(new System.Drawing.Bitmap(bitmap, sizeFrames), 0, 0));
                        frames[frames.Count - 1].AsANormalImage(); 
                        frames[frames.Count - 1].SetPos3d(localDaExplosao);
                    }
                }
            }
        }

        /// <summary>
        /// Manual scenario: builds a forest view with one tree, fires an explosion at the cursor
        /// and enters the view's loop.
        /// </summary>
        public class Testes
        {
            public Testes()
            {
                CenarioVerExplosao();
            }
            private void CenarioVerExplosao()
            {
                List<Arvore> arvores = new List<Arvore>();

                ViewFloresta viewFloresta = new ViewFloresta();
                viewFloresta.Initiatize();

                ViewFloresta.GenerateUmaArvore(35, 35, 3, viewFloresta.view.grid.posicao3DGrid, arvores, viewFloresta.view);

                Explosao explosao = new Explosao(new Size(40, 40), viewFloresta.view); 

                viewFloresta.view.Show();
                viewFloresta.view.Loop();
            }
        }  

    }
}
