/*
 * Finds key points of an ObjetoUnidimensional and relates its 3D points to screen positions, all
 * through one shared MyTransformacaoIsometrica. Three comparers give List.Sort different axis
 * orders, and CalcMenorVetorNaoTransparente relies on one of them. Most private Find methods scan
 * the pixels of objeto.imageOut for the extreme column or row among pixels above an alpha
 * threshold, then map that pixel back to 3D with GetPonto3D. FindMenorVetor3D_coodY instead
 * projects every 3D point and keeps the closest to the 2D origin. The nested Testes class runs
 * scenarios that compute these points and then open a modal window whose Paint handler marks them
 * over the image.
 */
using MathNet.Spatial.Euclidean;
using RenderGDIFast.main;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;
using classeObjeto3dTestes;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;

namespace ProjetoAmazonia.Utils
{
   public class UtilVetores
   {
      /// <summary>
      /// Static and shared by every static helper in this class; the paint handlers and scenarios
      /// below create their own instances instead.
      /// </summary>
      private static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();

      /// <summary>
      /// Sorts by Y descending, then X descending, then Z descending, so (1,5,0) comes before
      /// (9,2,0) and the largest Y ends up first.
      /// </summary>
      public class ComparerMyVectorsXZ : IComparer<MyVetor>
      {
         public int Compare(MyVetor v1, MyVetor v2)
         {
            if (v1.Y > v2.Y)
               return -1;
            if (v1.Y < v2.Y)
               return 1;
            if (v1.X > v2.X)
               return -1;
            if (v1.X < v2.X)
               return 1;
            if (v1.Z > v2.Z)
               return -1;
            if (v1.Z < v2.Z)
               return 1;
            
            return 0;
         }
      }

      /// <summary>
      /// Sorts by Z descending, then Y ascending, then X ascending: (0,0,3), (2,1,1) and (1,4,1)
      /// stay in that order, so the last entry has the smallest Z and, among ties, the largest Y.
      /// </summary>
      public class ComparerMyVectors : IComparer<MyVetor>
      {
         public int Compare(MyVetor v1, MyVetor v2)
         {
            if (v1.Z > v2.Z)
               return -1;
            if (v1.Z < v2.Z)
               return 1;
            if (v1.Y < v2.Y)
               return -1;
            if (v1.Y > v2.Y)
               return 1;
            if (v1.X < v2.X)
               return -1;
            if (v1.X > v2.X)
               return 1;

            return 0;
         }
      }
      
      /// <summary>
      /// Sorts by X descending, then Y ascending; Z is never compared, so points that differ only
      /// in Z compare as equal.
      /// </summary>
      public class ComparerMaiorZMenorXMenorY : IComparer<MyVetor>
      {
         public int Compare(MyVetor v1, MyVetor v2)
         {
            if (v1.X > v2.X)
               return -1;
            if (v1.X < v2.X)
               return 1;
            if (v1.Y < v2.Y)
               return -1;
            if (v1.Y > v2.Y)
               return 1;
            if (v1.X < v2.X)
               return -1;
            if (v1.X > v2.X)
               return 1;

            return 0;
         }
      }

    
      
      
      //retorna o maior ponto 3d
      public static MyVetor CalcMaiorVetorNaoTransparente(ObjetoUnidimensional objeto)
      {
         // Only opaque points count, so the start is below any of them.
         double xMax = double.MinValue;
         double yMax = double.MinValue;
         double zMax = double.MinValue;
         for (int i = 0; i < objeto.pontos3d.Count; i++)
         {
            if (objeto.pontos3d[i].cor.A >= 128)
            {
               // Each axis keeps its own maximum: the points (5,1,1) and (3,3,3) give (5,3,3).
               if (objeto.pontos3d[i].X > xMax)
                  xMax = objeto.pontos3d[i].X;
               if (objeto.pontos3d[i].Y > yMax)
                  yMax = objeto.pontos3d[i].Y;
               if (objeto.pontos3d[i].Z > zMax)
                  zMax = objeto.pontos3d[i].Z;
            }
         }

         // With no opaque point every axis stays at double.MinValue.
         return new MyVetor(new double[3] { xMax, yMax, zMax });
      }

      /// <summary>
      /// Sorts a copy of the opaque points (alpha of 128 or more) with ComparerMyVectors and takes
      /// the last entry, the smallest Z; an object with no opaque point throws.
      /// </summary>
      public static MyVetor CalcMenorVetorNaoTransparente(ObjetoUnidimensional objeto)
      {
         ComparerMyVectors comparerMyVectors = new ComparerMyVectors();
         List<MyVetor> lst = objeto.pontos3d.Where(k => k.cor.A >= 128).ToList();
         lst.Sort(comparerMyVectors);
         return lst[lst.Count - 1];
      }

      /// <summary>
      /// Scans rows from top to bottom and each row from left to right, keeping a pixel only when
      /// its x is strictly smaller than the current one, so the result is the topmost pixel of the
      /// leftmost column with alpha above 100.
      /// </summary>
      private static MyVetor FindVetor3DMenor_coordX(ObjetoUnidimensional objeto)
      {
         MyVetor vector3D = new MyVetor(new double[] { 10000, -10000, -10000 });
         // Starting X of 10000 lets the first qualifying pixel win in any image narrower than
         // that; if no pixel qualifies, (10000, 10000) is what gets converted to 3D.
         MyVetor vector2dResult = new MyVetor(new double[] { 10000, 10000 });
         FastBitmapGDI  image = new FastBitmapGDI(objeto.imageOut, 0, 0);
         // Every GetPixelFast read happens between this Begin and the End after the loops.
         image.Begin();
         for (int y = 0; y < image.image.Height; y++)
         {
            for (int x = 0; x < image.image.Width; x++)
            {
               if (image.GetPixelFast(x, y).A > 100)
               {
                  if (x < vector2dResult.X)
                  {
                  vector2dResult = new MyVetor(new double[] { x, y });
                  }
               }
            }
         }
         image.End();
         // The 2D point is in the image's own pixel coordinates, with (0,0) at its top-left, not
         // in window coordinates.
         return isometrica.GetPonto3D(vector2dResult);
      }

      /// <summary>
      /// Ignores alpha and projects every 3D point, keeping the first projection with the smallest
      /// Module; the result is GetPonto3D of that 2D point, not the original 3D point.
      /// </summary>
      private static MyVetor FindMenorVetor3D_coodY(ObjetoUnidimensional objeto)
      {
         // A module of about 141421 is above any projection nearer the origin, so the first such
         // point replaces it.
         MyVetor menorPto2d = new MyVetor(new double[] { 100000, 100000 });
         for (int i = 0; i < objeto.pontos3d.Count; i++)
         {
            MyVetor pto2d = isometrica.GetPonto2D(objeto.pontos3d[i]);
            if (pto2d.Module() < menorPto2d.Module())
            {
               menorPto2d = pto2d.Clone();
            }
         }

         return isometrica.GetPonto3D(menorPto2d);
      }

      /// <summary>
      /// Keeps the lowest row holding a pixel with alpha above 200; strict comparison during the
      /// row scan makes the leftmost pixel of that row win.
      /// </summary>
      private static MyVetor FindMaiorVetor3D_coodZ(ObjetoUnidimensional objeto)
      {
         MyVetor vector3D = new MyVetor(new double[] { -1, -1, -1 });
         // Any row, including row 0, beats -1; with no qualifying pixel, (-1, -1) is converted.
         MyVetor vector2dResult = new MyVetor(new double[] { -1, -1 });
         FastBitmapGDI image = new FastBitmapGDI(objeto.imageOut, 0, 0);
         image.Begin();
         for (int y = 0; y < image.image.Height; y++)
         {
            for (int x = 0; x < image.image.Width; x++)
            {
               if (image.GetPixelFast(x, y).A > 200)
               {
                  if (y > vector2dResult.Y)
                  {
                     vector2dResult = new MyVetor(new double[] { x, y });
                  }
               }
            }
         }
         image.End();
         return isometrica.GetPonto3D(vector2dResult);
      }


      /// <summary>
      /// Same scan with the same alpha threshold, but on the largest x, so the topmost pixel of the
      /// rightmost qualifying column wins.
      /// </summary>
      private static MyVetor FindMaiorVetor3D_coodX(ObjetoUnidimensional objeto)
      {
         MyVetor vector3D = new MyVetor(new double[] { 10000, -10000, -10000 });
         MyVetor vector2dResult = new MyVetor(new double[] { -1, -1 });
         FastBitmapGDI image = new FastBitmapGDI(objeto.imageOut, 0, 0);
         image.Begin();
         for (int y = 0; y < image.image.Height; y++)
         {
            for (int x = 0; x < image.image.Width; x++)
            {
               if (image.GetPixelFast(x, y).A > 200)
               {
                  if (x > vector2dResult.X)
                  {
                     vector2dResult = new MyVetor(new double[] { x, y });
                  }
               }
            }
         }
         image.End();
         return isometrica.GetPonto3D(vector2dResult);
      }

      /// <summary>
      /// Both vectors are projected first, so the result is the angle in degrees between their
      /// screen positions: projections at (1,0) and (0,1) give 90.
      /// </summary>
      public static double CalcAnguloEntreVetores3D(MyVetor v1, MyVetor v2)
      {
         MyVetor vResult1 = isometrica.GetPonto2D(v1);
         MyVetor vResult2 = isometrica.GetPonto2D(v2);
         Vector2D vP = new Vector2D(vResult1.X, vResult1.Y);
         Vector2D vT = new Vector2D(vResult2.X, vResult2.Y);
         return vP.AngleTo(vT).Degrees;
      }

 

      /// <summary>
      /// Scenarios that load one building image into objeto1, compute reference points and show
      /// them in a modal 800x600 window; each scenario hooks its own Paint handler.
      /// </summary>
      public class Testes
      {
         private ObjetoUnidimensional objeto1;
         private MyTransformacaoIsometrica iso = new MyTransformacaoIsometrica();

         private MyVetor vMax;
         private MyVetor vMin;
         private MyVetor vetorYZ;
         private MyVetor vTargetMaiorX;
         private MyVetor vTargetMenorX;
         private MyVetor vTargetMaiorZ;
         private MyVetor vTargetMenorY;

         /// <summary>
         /// Runs the key-vector scenario at once, so constructing Testes blocks until its window is
         /// closed.
         /// </summary>
         public Testes()
         {
            CenarioVisualizacaoVetoresChave();
         }

         private void CenarioVisualizacaoVetoresChave()
         {
            string nomeImage = "edificios/SmallMarket37782255.png";
            objeto1 = new ObjetoUnidimensional(nomeImage, new MyVetor(new double[] { 60, 60, 60 }));
            // Set before the Find calls, so every projection in them and in the paint handler runs
            // under the isometric configuration.
            MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.Isometrica;
            vTargetMaiorX = FindMaiorVetor3D_coodX(objeto1);
            vTargetMenorX = FindVetor3DMenor_coordX(objeto1);
            vTargetMaiorZ = FindMaiorVetor3D_coodZ(objeto1);
            vTargetMenorY = FindMenorVetor3D_coodY(objeto1);

            
            // ShowDialog blocks until the user closes the window; Paint fires while it is open.
            Form wnd = new Form() { Size = new Size(800, 600), Location = new Point(0, 0) };
            wnd.Paint += WndTesteVisualVetores_Paint;
            wnd.ShowDialog();
         }

         /// <summary>
         /// Draws the image with its top-left corner at the projection of (50,50,50), then moves
         /// each target point by that same offset before projecting it, so the marks line up with
         /// the drawn sprite.
         /// </summary>
         private void WndTesteVisualVetores_Paint(object sender, PaintEventArgs e)
         {
            if (objeto1 != null)
            {
               MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();
               MyVetor vCenario = new MyVetor(new double[] { 50, 50, 50 });
               MyVetor p2d = isometrica.GetPonto2D(vCenario);
               e.Graphics.DrawImage(objeto1.imageOut, (float)p2d.X, (float)p2d.Y);
               SolidBrush sb = new SolidBrush(Color.Red);
               
               if (vTargetMaiorX != null)
               {
                  //nesta casa do 2d da isométrica, há XYZ menor
                  MyVetor v1 = new MyVetor(new double[] { vCenario.X + vTargetMenorX.X, vCenario.Y + vTargetMenorX.Y, vCenario.Z + vTargetMenorX.Z });
                  MyVetor pII =isometrica.GetPonto2D(v1);
                  // FillEllipse takes a top-left corner, so each 11x11 red mark sits below and to
                  // the right of the projected point.
                  e.Graphics.FillEllipse(sb, (int)pII.X, (int)pII.Y, 11, 11);
               }       

               if (vTargetMaiorX != null)
               {
                  //nesta casa do 2d da isométrica, há XZ  maior
                  MyVetor v1 = new MyVetor(new double[] { vCenario.X + vTargetMaiorX.X, vCenario.Y + vTargetMaiorX.Y, vCenario.Z + vTargetMaiorX.Z });
                  MyVetor pII = isometrica.GetPonto2D(v1);
                  e.Graphics.FillEllipse(sb, (int)pII.X, (int)pII.Y, 11, 11);
               }

               if (vTargetMaiorX != null)
               {
                  //nesta casa do 2d da isométrica, há YZ  maior
                  MyVetor v1 = new MyVetor(new double[] { vCenario.X + vTargetMaiorZ.X, vCenario.Y + vTargetMaiorZ.Y, vCenario.Z + vTargetMaiorZ.Z });
                  MyVetor pII = isometrica.GetPonto2D(v1);
                  e.Graphics.FillEllipse(sb, (int)pII.X, (int)pII.Y, 11, 11);
               }
               
               if (vTargetMaiorX != null)
               {
                  //nesta casa do 2d da isométrica, há YZ e XZ menor, sendo a menor
                  MyVetor v1 = new MyVetor(new double[] { vCenario.X + vTargetMenorY.X, vCenario.Y + vTargetMenorY.Y, vCenario.Z + vTargetMenorY.Z });
                  MyVetor pII = isometrica.GetPonto2D(v1);
                  e.Graphics.FillEllipse(sb, (int)pII.X, (int)pII.Y, 11, 11);
               }
            }
         }

         /// <summary>
         /// Loads the image at (50,50,50) and keeps the point that ComparerMyVectors places first:
         /// the largest Z, with ties going to the smallest Y and then the smallest X.
         /// </summary>
         private void CenarioProcuraVetorYZ()
         {
            string nomeImage = "edificios/SmallMarket37782255.png";
            objeto1 = new ObjetoUnidimensional(nomeImage, new MyVetor(new double[] { 50, 50, 50 }));

            List<MyVetor> lst = objeto1.pontos3d;
            ComparerMyVectors comparerMyVectors = new ComparerMyVectors();
            // lst refers to objeto1.pontos3d itself, so this sort reorders the object's own list.
            lst.Sort(comparerMyVectors);
            vetorYZ = lst[0];
            
            Form wnd = new Form() { Size = new Size(800, 600), Location = new Point(0, 0) };
            wnd.Paint += WndTestes3_Paint;
            wnd.ShowDialog();
         }

         /// <summary>
         /// Image and red mark share the (300,300) offset, so the 20x20 mark starts at vetorYZ's
         /// projection relative to the image.
         /// </summary>
         private void WndTestes3_Paint(object sender, PaintEventArgs e)
         {
            if (objeto1 != null)
            {
               MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();
               MyVetor p2d = isometrica.GetPonto2D(vetorYZ);
               e.Graphics.Clear(Color.Black);
               e.Graphics.DrawImage(objeto1.imageOut, 300,300);
               SolidBrush sb = new SolidBrush(Color.Red);
               e.Graphics.FillEllipse(sb, 300 + (float)p2d.X,300+ (float)p2d.Y, 20, 20);
            }
         }

         /// <summary>
         /// Prints MyVetor.Rotate(90, 90, 0) next to MathNet's rotation of (1,0,0) by 90 degrees
         /// about (0,1,0) and then about (0,0,1), so the two results can be compared on the console
         /// before Enter is pressed.
         /// </summary>
         private void CenarioRotacaoVetores3d()
         {
            MyVetor v1 = new MyVetor(new double[] { 1, 0, 0 });
            MyVetor v2 = v1.Rotate(90, 90, 0);

            Vector3D v10 = new Vector3D(1, 0, 0);
            Vector3D v20 = v10.Rotate(new Vector3D(0, 1, 0), MathNet.Spatial.Units.Angle.FromDegrees(90));
            v20 = v20.Rotate(new Vector3D(0, 0, 1), MathNet.Spatial.Units.Angle.FromDegrees(90));

            printVector3D(v10, "vetor inicial");
            printVector3D(v20, "vetor rotacionado 90 graus em torno de (0,1,0)");
            Console.WriteLine();
            Console.WriteLine();
            v1.PrintVector("vetor inicial: ");
            v2.PrintVector("vetor rotacionado 90 graus no plano XZ:");

            Console.WriteLine("pressione enter para terminar");
            Console.ReadLine();
         }

         private void printVector3D(MathNet.Spatial.Euclidean.Vector3D v, string caption)
         {
            Console.WriteLine(caption + ":  " + v.X + ", " + v.Y + ", " + v.Z);
         }

         /// <summary>
         /// vMax is the per-axis maximum of the opaque points and vMin the opaque point with the
         /// smallest Z.
         /// </summary>
         private void CenarioVisualizacaoVetoresMinimoMaximo()
         {
            string nomeImage = "edificios/SmallMarket37782255.png";
            MyVetor vCenario = new MyVetor(new double[] { 100, 100, 100 });
            objeto1 = new ObjetoUnidimensional(nomeImage, vCenario);
            vMax = CalcMaiorVetorNaoTransparente(objeto1);
            vMin = CalcMenorVetorNaoTransparente(objeto1);
            MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();
            // From here on, vMax and vMin hold 2D screen coordinates, not 3D points.
            vMax = isometrica.GetPonto2D(vMax);
            vMin = isometrica.GetPonto2D(vMin);

            Form wnd = new Form() { Size = new Size(800, 600), Location = new Point(0, 0) };
            wnd.Paint += WndTestes_Paint;
            wnd.ShowDialog();
         }

         /// <summary>
         /// Draws a yellow cross 20 pixels wide and high, centred on v after truncating its
         /// coordinates to integers.
         /// </summary>
         private void DrawCursorX(Graphics g, MyVetor v)
         {
            var centro = new PointF((int)v.X, (int)v.Y);
            Pen cr = new Pen(Color.Yellow, 4.5f);
            g.DrawLine(cr, centro.X - 10, centro.Y, centro.X + 10, centro.Y);
            g.DrawLine(cr, centro.X, centro.Y - 10, centro.X, centro.Y + 10);
         }

         private void WndTestes_Paint(object sender, PaintEventArgs e)
         {
            if (objeto1 != null)
            {
               e.Graphics.Clear(Color.Black);
               e.Graphics.DrawImage(objeto1.imageOut, 300, 300);
               // The 300 offset matches where the image is drawn just above.
               DrawCursorX(e.Graphics, new MyVetor(new double[] { 300 + vMax.X, 300 + vMax.Y }));
               DrawCursorX(e.Graphics, new MyVetor(new double[] { 300 + vMin.X, 300 + vMin.Y }));
            }
         }
      }
   }
}
