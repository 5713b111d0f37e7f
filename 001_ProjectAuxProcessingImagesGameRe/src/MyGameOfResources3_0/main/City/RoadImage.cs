using MyGameOfResources3_0.Util;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace MyGameOfResources3_0.main.City
{
    /*
     * File: RoadImage.cs
        Project: MyGameOfResources3_0 - ProjectRecursos (folder: MyGameOfResources3_0/ProjectResources/main)

        Purpose:
        - Provides image generation and export helpers for a city road tile in an isometric view.
        - Generates a Bitmap ("imageRoadBitmap") showing a single road segment built from the city grid
        using an isometric projection and optionally drawing intersection pieces ("cruzamento").
        - Supports exporting generated road images to disk with a filename encoding the tile indices.
        - Contains a nested Testes class used to visualize output.

        Main classes and members:
        - RoadImage (public)
            - Data members / layout fields:
                - posicao3DRoad : MyVetor - world/grid position of the road origin.
                - imageRoadBitmap : Bitmap - generated bitmap for the road segment (may be null if drawing not completed).
                - pntInicio : Point - grid coordinate of the road start (grid indices).
                - pntFim : Point - grid coordinate of the road end (grid indices).
                - larguraEstrada : double - road width in world units.
                - points3D : List<MyVetor> - list of 3D points (not filled by this class).
                - points2D : List<MyVetor> - list of 2D points (not filled by this class).

            - Methods:
                - RoadImage()
                    - Empty/default constructor.
                - RoadImage(Point pntBegin, Point pntEnd, bool isToDrawCruzamento, GridCityImage city)
                    - Convenience constructor that creates a road between two grid points and triggers drawing using positions from the provided GridCityImage.
                - private void ExportImage(string pathName, string nameRoad)
                    - Computes a filename suffix based on pntInicio/pntFim, ensures a folder "RoadImage" exists under pathName, and saves imageRoadBitmap there as PNG named nameRoad plus the suffix.
                - private void InitDrawing(double XTileBegin, double ZTileBegin, double XTileEnd, double ZTileEnd, bool isToDrawCruzamento)
                    - Core drawing pipeline for the road image:
                        - Validates that the road is axis-aligned (either same X or same Z).
                        - Computes world deltas and projects corner vectors to 2D using isometrica.GetPonto2D.
                        - Allocates and draws on a new Bitmap using System.Drawing.Graphics: fills a polygon for the road surface, draws yellow overlay lines to approximate lane markings, and optionally draws intersection quads at both ends.
                        - Updated single member - posicao3DRoad : MyVetor - road origin position (second member of position)
                        - Relies on Util.Util.GetPointFFrom3DVector for 3D→2D point conversion and uses static MyTransformacaoIsometrica for projection.

        - Nested testing harness:
                - RoadImage.Testes (public)
                    - Methods: CenarioInstanciacaoRoad(), WndTest1_Paint(object,PaintEventArgs)
                    - Constructs sample RoadImage instances using GridCityImage.instance() and shows them in a simple Form for visual verification.

        Dependencies / important references:
        - ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas (MyVetor operations, MyTransformacaoIsometrica)
        - ProjectRecursos.main.GridCityImage (source grid with vectorsGrid for grid coordinates)
        - MyGameOfResources3_0.Util.Util (GetPointFFrom3DVector, swap helpers)
        - System.Drawing and System.Drawing.Imaging for bitmap and graphics operations

        Usage hints:
        - To produce a road image create RoadImage with the constructor taking two grid Points and the GridCityImage instance; the image is persisted by ExportImage under pathName + \RoadImage.
        - InitDrawing throws an exception if the road is not axis-aligned (same X or same Z) — ensure start/end share a coordinate.
        - The class draws only when InitDrawing completes without exception; otherwise imageRoadBitmap may remain null.
     */
    public class RoadImage
    {
        /// <summary>
        /// Shared by every road for 2D sizing; the drawing calls go through the transformer that
        /// Util keeps.
        /// </summary>
        static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();

        /// <summary>
        /// The corner with the smaller X and smaller Z after the swaps, so it is independent of the
        /// direction the road was given in.
        /// </summary>
        public MyVetor posicao3DRoad; // begin position

        List<MyVetor> points3D = new List<MyVetor>();
        List<MyVetor> points2D = new List<MyVetor>();
        public Bitmap imageRoadBitmap;
        public Point pntInicio, pntFim;

        public class Testes
        {
            RoadImage estrada1 = null;
            RoadImage estrada2 = null;
            RoadImage estrada3 = null;
            public Testes() {
                CenarioInstanciacaoRoad();
            }

            void CenarioInstanciacaoRoad()
            {
                estrada1 = new RoadImage(new Point(3,2), new Point(8,2), true, ProjectRecursos.main.GridCityImage.instance());
                estrada2 = new RoadImage(new Point(1, 3), new Point(1, 10), true, ProjectRecursos.main.GridCityImage.instance());

                estrada1.ExportImage("imagesObjeto", "road1");
                Form wndTest1 = new Form() { Size = new Size(800, 600) }; wndTest1.Paint += WndTest1_Paint;
                wndTest1.ShowDialog();

            }

            private void WndTest1_Paint(object sender, PaintEventArgs e)
            {
                e.Graphics.Clear(Color.Brown);
                if (estrada1 != null)
                    if (estrada1.imageRoadBitmap != null)
                    {
                        e.Graphics.DrawImage(estrada1.imageRoadBitmap, new PointF(50, 50));
                    }
                if (estrada2 != null)
                    if (estrada2.imageRoadBitmap != null)
                    {
                        e.Graphics.DrawImage(estrada2.imageRoadBitmap, new PointF(600, 50));
                    }
                if (estrada3 != null)
                    if (estrada3.imageRoadBitmap != null)
                    {
                        e.Graphics.DrawImage(estrada3.imageRoadBitmap, new PointF(600, 50));
                    }


            }
        }

        public RoadImage()
        {
        }

        public RoadImage(Point pntBegin, Point pntEnd, bool isToDrawCruzamento, ProjectRecursos.main.GridCityImage city)
        {
            pntInicio = pntBegin;
            pntFim = pntEnd;
            // pntBegin/pntEnd are grid indices (Point.Y is z); they must lie inside vectorsGrid or
            // an IndexOutOfRangeException is thrown.
            InitDrawing(city.vectorsGrid[pntBegin.X, pntBegin.Y].X, city.vectorsGrid[pntBegin.X, pntBegin.Y].Z, city.vectorsGrid[pntEnd.X, pntEnd.Y].X, city.vectorsGrid[pntEnd.X, pntEnd.Y].Z, isToDrawCruzamento);
        }

        /// <summary>
        /// File name: nameRoad + "__x1xy1x__x2xy2", e.g. road1__3x2x__8x2.png.
        /// </summary>
        private void ExportImage(string pathName,string nameRoad)
        {
            string nBegin = "__" + pntInicio.X.ToString() + "x" + pntInicio.Y.ToString();
            string nEnd = "__" + pntFim.X.ToString() + "x" + pntFim.Y.ToString();
            string nBeginEnd = nBegin + "x" + nEnd;
            string pathRoad = pathName + "/" +"RoadImage";
            // Tests for a directory named by the index suffix, not pathRoad; CreateDirectory does
            // nothing if the folder already exists.
            if (!System.IO.Directory.Exists(nBeginEnd))
            {
                System.IO.Directory.CreateDirectory(pathRoad);
            }

            System.IO.FileStream file = new System.IO.FileStream(pathRoad+"/"+nameRoad+nBeginEnd+".png", System.IO.FileMode.Create, System.IO.FileAccess.Write);
            imageRoadBitmap.Save(file, ImageFormat.Png);
            file.Close(); file.Dispose();

        }

        double larguraEstrada = 20;
        private void InitDrawing(double XTileBegin, double ZTileBegin, double XTileEnd, double ZTileEnd, bool isToDrawCruzamento)
        {
            // The doubles are compared exactly; grid values are whole-number multiples of the tile
            // size, so exact equality holds for them.
            if (XTileBegin != XTileEnd && ZTileBegin != ZTileEnd) throw new Exception("roads sao apenas na vetical ou horizontal, ajuste as coordenadas para horizontal ou vertical");
            double extender = 0;
            // A road along X also gets one road width added in Z for the first bitmap size.
            if (ZTileEnd == ZTileBegin)
            {
                extender = larguraEstrada; // faz o trecho de estrada ser de fato 20x20 sem a largura da estrada, caso as coordenadas sejao horizontal, desde que estradas das mordias(entre cruzamentos) da cidade fique 35x35
            }
            // After these swaps Begin <= End, so every later difference is non-negative.
            if (XTileBegin > XTileEnd) Util.Util.swap(ref XTileBegin, ref XTileEnd);
            if (ZTileBegin > ZTileEnd) Util.Util.swap(ref ZTileBegin, ref ZTileEnd);
            MyVetor vetorTransicao = MyVetor.Sub(new MyVetor(new double[] { XTileEnd, 0, ZTileEnd + extender }), new MyVetor(new double[] { XTileBegin, 0, ZTileBegin }));
            MyVetor pntTransition = isometrica.GetPonto2D(vetorTransicao);
            // Provisional size; it is replaced below anyway.
            imageRoadBitmap = new Bitmap((int)pntTransition.X, (int)pntTransition.Y);

            MyVetor pntInicial = new MyVetor(new double[] { 0, 0, 0 }); // name convention means; 3DPointINITIAL is in ZERO; initial point always will be origin of coordinates system in 3D;
            // The road is drawn in local space with its corner at the origin, lengthened by the
            // road width on both axes.
            MyVetor pnt3DSouthEast = new MyVetor(new double[] { 0, 0, ZTileEnd - ZTileBegin + larguraEstrada });
            MyVetor pnt3DNorthEast = new MyVetor(new double[] { XTileEnd - XTileBegin + larguraEstrada, 0, ZTileEnd - ZTileBegin + larguraEstrada });
            MyVetor pnt3DNorthWest = new MyVetor(new double[] { XTileEnd - XTileBegin + larguraEstrada, 0, 0 });
            MyVetor point2DINIT = isometrica.GetPonto2D(pntInicial);
            MyVetor point2DSouthEast = isometrica.GetPonto2D(pnt3DSouthEast);
            MyVetor point2DNorthEast = isometrica.GetPonto2D(pnt3DNorthEast);
            MyVetor point2DNorthWest = isometrica.GetPonto2D(pnt3DNorthWest);
            // Size from the far corner only; any part of the polygon that projects to a negative
            // coordinate is cut off.
            imageRoadBitmap = new Bitmap((int)(point2DNorthEast.X - point2DINIT.X), (int)(point2DNorthEast.Y - point2DINIT.Y));
            Graphics g = Graphics.FromImage(imageRoadBitmap);
            SolidBrush brushBlack = new SolidBrush(Color.Black);
            Pen penYellow = new Pen(Color.Yellow, 2.3f);
            PointF[] pointListRoad = new PointF[] { Util.Util.GetPointFFrom3DVector(pntInicial), Util.Util.GetPointFFrom3DVector(pnt3DSouthEast), Util.Util.GetPointFFrom3DVector(pnt3DNorthEast), Util.Util.GetPointFFrom3DVector(pnt3DNorthWest) };
            g.FillPolygon(brushBlack, pointListRoad);
            g.DrawPolygon(penYellow, pointListRoad);
            List<PointF> list = new List<PointF>();
            // Twenty equal steps along the road's length.
            double stepX = (XTileEnd - XTileBegin) / 20;
            double stepZ = (ZTileEnd - ZTileBegin) / 20;
            double newX = stepX;
            double newZ = stepZ;
            // Point i lies at i+1 steps, so the last one is at the road's end.
            for (int i = 0; i < 20; i++)
            {
                list.Add(Util.Util.GetPointFFrom3DVector(new MyVetor(new double[] { newX + larguraEstrada/2, 0, newZ + larguraEstrada/2 })));
                newX += stepX;
                newZ += stepZ;
            }
            // Pairs 0-1, 2-3 and so on give ten dashes with gaps between them.
            for (int i = 0; i < 20; i += 2)
            {
                if (i + 1 < list.Count)
                    g.DrawLine(penYellow, list[i], list[i + 1]);
            }

            if (isToDrawCruzamento)
            {
                // A road-width square at the start corner.
                MyVetor pnt3DBradN = new MyVetor(new double[] { 0, 0, 0 });
                MyVetor pnt3DBradS = new MyVetor(new double[] { 0, 0, larguraEstrada });
                MyVetor pnt3DBradP = new MyVetor(new double[] { larguraEstrada, 0, larguraEstrada });
                MyVetor pnt3DBradL = new MyVetor(new double[] { larguraEstrada, 0, 0 });
                PointF[] pointListRoadBrad = new PointF[] { Util.Util.GetPointFFrom3DVector(pnt3DBradN), Util.Util.GetPointFFrom3DVector(pnt3DBradS), Util.Util.GetPointFFrom3DVector(pnt3DBradP), Util.Util.GetPointFFrom3DVector(pnt3DBradL) };
                g.FillPolygon(brushBlack, pointListRoadBrad);
                g.DrawPolygon(penYellow, pointListRoadBrad);


                double tileDifRigthX = XTileEnd - XTileBegin;
                double tileDifRigthZ = ZTileEnd - ZTileBegin;
                // A second square at the far end of the road.
                MyVetor pointINIT = new MyVetor(new double[] { tileDifRigthX, 0, tileDifRigthZ });
                MyVetor pointBegin = new MyVetor(new double[] { tileDifRigthX, 0, tileDifRigthZ + larguraEstrada });
                MyVetor pointEnd = new MyVetor(new double[] { tileDifRigthX + larguraEstrada, 0, tileDifRigthZ + larguraEstrada });
                MyVetor pointLeft = new MyVetor(new double[] { tileDifRigthX + larguraEstrada, 0, tileDifRigthZ });
                PointF[] pointListRoadMid = new PointF[] { Util.Util.GetPointFFrom3DVector(pointINIT), Util.Util.GetPointFFrom3DVector(pointBegin), Util.Util.GetPointFFrom3DVector(pointEnd), Util.Util.GetPointFFrom3DVector(pointLeft) };
                g.FillPolygon(brushBlack, pointListRoadMid);
                g.DrawPolygon(penYellow, pointListRoadMid);

            }

            // Uses the swapped, world-space begin, not the local origin of the drawing.
            posicao3DRoad = new MyVetor(new double[] { XTileBegin, 0, ZTileBegin });

        }

    }
}
