/*
 * Makes rain for a limited time. The constructor spawns raindrops at random above the grid tiles,
 * registers Update as the object's update callback, takes the first drop's image as its own, adds
 * itself to view.objetos and starts the rain sound. Each GotaDeChuva moves on its own timer, calls
 * UtilAmazonia.CrescerArvores with its new position, and is marked done once it reaches the ground
 * or that call returns true. Update drops finished raindrops and tears the rain down when its
 * total time has passed or no drop is left. All drops share one static, angle-dependent mask
 * bitmap.
 */
using MathNet.Spatial.Euclidean;
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjectAuxProcessingImagesGameResources.images;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.game_itens;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using parser.ProgramacaoOrentadaAObjetos;
using ProjetoAmazonia.infraestrutura;
using Size = System.Drawing.Size;

namespace ProjetoAmazonia.objetos_game
{
   public class Chuva : ObjetoGame
   {
      /// <summary>
      /// A single drop: it moves along the rain direction on each timer tick, grows trees where it
      /// passes and is done once it touches the ground.
      /// </summary>
      public class GotaDeChuva
      {
         public bool isDone;
         public FastBitmapGDI imageGota;
         public float anguloDaChuva;
         private MyVetor posicaoGota;
         private MyVetor direcaoChuva;
         private double velocidadeChuva;
         private static Random rnd = new Random();
         private TimeReaction timerChuva;
         private System.Diagnostics.Stopwatch relogioPasso = System.Diagnostics.Stopwatch.StartNew();
         public Size sizeGota = new Size(8, 11);
         private double fps = 11;
         /// <summary>
         /// bmpGota and anguloAtualDeChuva are shared by every drop, so the mask is rebuilt only
         /// when a drop asks for a different angle than the last one built.
         /// </summary>
         private static Bitmap bmpGota = null;
         private static float intensidadeGota = 5.5f;
         private static float anguloAtualDeChuva = -10000000;

         public GotaDeChuva(float altitudeDasChuvas, float tempoDeChuvaEmSegundos, 
            float angloInclinacaoDaChuva, 
            MyVetor pos3DGota,
            View3D view)
         {
            anguloDaChuva = angloInclinacaoDaChuva;
            // Direction is (1,0,0) rotated through Rotate(0, angle, 0), so the angle bends the
            // drop's path.
            direcaoChuva = new MyVetor(new double[] { 1, 0, 0 }).Rotate(0,
               angloInclinacaoDaChuva, 0);
            posicaoGota = pos3DGota.Clone();
            velocidadeChuva =
               UtilAmazonia.EstimativaPixelsTempo(altitudeDasChuvas, tempoDeChuvaEmSegundos, fps);
            // With fps at 11, each drop acts at most about every 90.9 ms.
            timerChuva = new TimeReaction(1000 / fps);

            //esta não é a imagem da Gota de chuva, mas sim uma máscara com o ângulo correto
            //que ela irá pintar a gota de chuva
            if ( bmpGota == null || anguloAtualDeChuva != angloInclinacaoDaChuva)
            {
               anguloAtualDeChuva = angloInclinacaoDaChuva;
               bmpGota = new Bitmap(sizeGota.Width, sizeGota.Height);
               Graphics g = Graphics.FromImage(bmpGota);
               Pen reta = new Pen(Color.Blue, intensidadeGota);
               g.DrawLine(reta,
               sizeGota.Width/2- intensidadeGota/2, 0,
                  sizeGota.Width / 2 - intensidadeGota / 2, sizeGota.Height);
               bmpGota = UtilAmazonia.RotateImage(bmpGota, anguloDaChuva);
            }

            imageGota = new FastBitmapGDI( bmpGota, 0,0);
            imageGota.name = "gota";
            imageGota.SetPos3d(pos3DGota);
            imageGota.AsANormalImage();
         }

         public void Update(View3D view)
         {
            if (timerChuva.IsTimeToAct() == true)
            {
               // velocidadeChuva is the fall per 1/fps of a second that covers the altitude in the
               // rain's time: the step counts the time passed since the last one, since the frames
               // come less often than fps, and the slant is added to the fall.
               double queda = velocidadeChuva * relogioPasso.Elapsed.TotalSeconds * fps / direcaoChuva.Y;
               // Restarting right after the read makes each step count only the time since the
               // last one; the first step counts from the drop's creation.
               relogioPasso.Restart();
               MyVetor passo = new MyVetor(new double[] { queda * direcaoChuva.X,
                  queda * direcaoChuva.Y, queda *direcaoChuva.Z });

               posicaoGota = MyVetor.Add(posicaoGota,  passo);
               imageGota.SetPos3d(posicaoGota);

               // The ground test below can only set isDone to true, never clear it.
               isDone = UtilAmazonia.CrescerArvores(view, posicaoGota, 2, 1.01, 1.03, 1.01);
				//acaba se a chuva chegou no chão: a posição é o topo da imagem da gota, e o chão é o
				//nível dos tiles, onde as árvores também se apoiam
               if (posicaoGota.Y + imageGota.image.Height > view.grid.vectorsGrid[0, 0].Y)
               {
                  isDone = true;
               }
            }
         }

         public void Draw(View3D view)
         {
            if (imageGota != null)
            {
               imageGota.Draw(view.Buffer, view.camera);
            }
         }
      }

      private static Random rnd = new Random();

      /// <summary>
      /// Drops start this far above their tile, and tempoDeChuva is both each drop's fall time and
      /// the rain's total lifetime.
      /// </summary>
      private static double alturaDasNuvens = 50;
      private static double tempoDeChuva = 5; //segundos
      
      private CursorTile cursor3D;
      private TimeReaction timerTotalChuva;
      private List<GotaDeChuva> gotas = new List<GotaDeChuva>();

      public Chuva(
         View3D view,
         double intensidadeDaChuva, //1-10
         float anguloDeInclinacaoChuva,
         CursorTile cursor
         )
      {
         this.cursor3D = cursor;
         timerTotalChuva = new TimeReaction(tempoDeChuva * 1000);

         // Visits tiles 0 to sizeCityX-2 and 0 to sizeCityY-2, with (int)(3 * intensity) tries on
         // each tile.
         for (int y = 0; y < view.grid.sizeCityY-1; y++)
         {
            for (int x = 0; x < view.grid.sizeCityX-1; x++)
            {
               for (int i = 0; i < (int)(3 *intensidadeDaChuva); i++)
               {
                  // Each try spawns with a 20% chance: intensity 5 gives 15 tries, so about 3
                  // drops per tile.
                  if (rnd.Next(100) < 20)
                  {
                     // Tile position plus a random 0-11 offset on X and Z, and the cloud height
                     // subtracted on Y, then shifted by the camera's 3D coordinates.
                     MyVetor vStart = MyVetor.Add(view.grid.vectorsGrid[x, y], 
                        new MyVetor(
                           new double[]
                           {rnd.NextDouble()* 11,
                              -alturaDasNuvens,
                              rnd.NextDouble()* 11
                           } ));
                     vStart = MyVetor.Add(vStart, view.camera.GetCoords3D());

                     gotas.Add(new GotaDeChuva((float)alturaDasNuvens,
                        (float)tempoDeChuva,
                        anguloDeInclinacaoChuva,
                        vStart,
                        view));
                  }
               }
            }
         }

         _Update = Update;
         // If no drop was spawned, gotas[0] throws.
         image = gotas[0].imageGota;
         view.objetos.Add(this);

         MySound.PlaySom("chuva");
      }

      public void Update(View3D view)
      {
         // Once the total time has passed, all drops go at once and the same teardown as below
         // runs: the pickup tool and this object are removed and the sound stops.
         if (timerTotalChuva.IsTimeToAct() == true)
         {
            gotas.Clear();
            CtrlPalhetaDeTools.RemoveTool(view, typeof (ctrlPickupItem));
            view.objetos.Remove(this);
            MySound.StopSom("chuva");
            return;
         }
         for (int i = 0; i < gotas.Count; i++)
         {
            gotas[i].Update(view);
            if (gotas[i].isDone == true)
            {
               gotas.RemoveAt(i);
               // Stepping back keeps the drop that moved into slot i from being skipped: with
               // [a,b,c] and b done at i=1, c is checked next.
               i--;

               if (gotas.Count == 0)
               {
                  CtrlPalhetaDeTools.RemoveTool(view, typeof(ctrlPickupItem));
                  view.objetos.Remove(this);
                  MySound.StopSom("chuva");
                  return;
               }
            }
         }
      }

      /// <summary>
      /// Each remaining drop draws itself into view.Buffer through the camera.
      /// </summary>
      public override void Draw(View3D view)
      {
         for (int i = 0; i < gotas.Count; i++)
         {
            gotas[i].Draw(view);
         }
      }
   }
}
