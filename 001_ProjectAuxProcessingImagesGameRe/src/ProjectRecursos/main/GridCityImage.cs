using MyGameOfResources3_0.Util;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ProjectRecursos.main
{
    /*
     * File: GridCityImage.cs
        Project: MyGameOfResources3_0 - ProjectRecursos (folder: MyGameOfResources3_0/ProjectResources/main)

        Purpose:
        - Provides an isometric grid ("grid of tiles") used to render and manage a city's tile map in the game.
        - Generates a bitmap image that represents the grid (for preview/exports), a 2D array of 3D tile vectors
        (TileDATA), and a set of 3D vector positions for tiles (MyVetor).
        - Offers helper utilities for exporting grid images and metadata to disk.

        Main classes and members:
        - TileDATA (public)
            - Fields:
                - position : MyVetor - 3D world/isometric position of the tile.
                - indexTileXZ : Point - grid indices (x,z) of the tile.
                - hasRoad : bool - whether the tile contains a road.
            - Constructor: TileDATA(MyVetor position, bool hasRoad, Point indexTileXZ)

        - GridCityImage (public)
            - Singleton:
                - public static GridCityImage singletonGrid (set lazily by instance())
                    - instance() : returns singleton instance creating it if necessary.
            - Public properties:
                - bmpGrid : Bitmap - generated image of the grid.
                - vectorsGrid : MyVetor[,] - 3D vectors for each tile index (x,z).
                - tilesGrid : TileDATA[,] - container of TileDATA objects per tile.
                - posicao3DGrid : MyVetor - world position (3D) representing the grid's origin.
                - pos2DGrid : MyVetor - isometric/2D projection of posicao3DGrid.
                - sizeCityX : int - number of tiles in X dimension (default 15).
                - sizeCityY : int - number of tiles in Z dimension (default 15).
                - dimsTile : MyVetor - per-tile dimensions (X and Y dims used value 35x35).
            - private static MyTransformacaoIsometrica isometrica : Provides isometric 3D -> 2D projection.

            - Main methods:
            - GridCityImage()
                - Constructor: builds vectors for the city grid, builds the grid image (BuildGridGround), sets posicao3DGrid and computes pos2DGrid using 'isometrica'.
            - ExportImage(string pathName, string nameExportGridImage)
                - Creates directory if needed and writes grid PNG (bmpGrid) and a metadata text file (.txt) containing city sizes and tile dims.
            - BuildGridGround(int sizeTileX, int sizeTileY, int sizeCityX, int sizeCityY)
                - Erases/rebuilds bmpGrid: draws tiles and border lines using Graphics over the generated bitmap (sized by BuildVectors3DCity).
                - Uses MyGameOfResources3_0.Util.Util.GetPointFFrom3DVector(...) to convert 3D tile vectors to 2D drawing points and draws polygons (isometric tiles).
            - private void BuildVectors3DCity(int sizeTileX, int sizeTileY, int dimsCityX, int dimsCityY, ref Bitmap bmpGrid)
                - Creates MyVetor 3D positions for each tile index (x,z) multiplied by tile sizes, allocates vectorsGrid and tilesGrid, and computes the bitmap size (bmpGrid) from the isometric projection of the grid extent.

        - Testes (public nested class) for manual/visual testing:
            - Cenario2EdificiosNoGrid(), CenarioImagemGrid(), CenarioVisualizacaoImagemGrid() — methods to build sample scenarios and visually inspect the grid using Forms and painting.

        Dependencies and important references:
        - Utility helpers: Util.LOADimageSafe, Util.GetPointFFrom3DVector, Util.PosicionaUmEdificioNoGrid (MyGameOfResources3_0.Util.Util).
        - Classes from ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas: MyVetor, MyTransformacaoIsometrica.
        - Graphics: System.Drawing, System.Drawing.Graphics, SolidBrush, Pen, Bitmap, Point, PointF.
        - Object/test support: classeObjeto3dTestes.ObjetoUnidimensional and MudancaDeBaseOrtonormal used by Testes.

        Usage hints:
        - Access singleton: GridCityImage.instance().
        - To export images and metadata call: GridCityImage.instance().ExportImage("folderPath", "exportName").
        - Check bmpGrid != null before using; BuildVectors3DCity and BuildGridGround will (re)create bmpGrid as needed.
        - Tile indices are (x,z) - tilesGrid[x,z] holds the corresponding TileDATA.

        Suggested metadata/export contents (from ExportImage):
        - dimsCityX and dimsCityY (city part counts)
        - dimsTilesX and dimsTilesY (tile sizes)
     */
    public class TileDATA
    {

        /// <summary>
        /// Shares the same MyVetor object as vectorsGrid[x,z] at that index, so changing the vector
        /// through either one changes both.
        /// </summary>
        public MyVetor position;
        /// <summary>
        /// Grid indices (x,z), not pixels; the z index is stored in Point.Y.
        /// </summary>
        public Point indexTileXZ;
        public bool hasRoad = false;

        public TileDATA(MyVetor position, bool hasRoad,Point indexTileXZ)
        {
            this.position = position;
            this.hasRoad = hasRoad;
            this.indexTileXZ = indexTileXZ;
        }

    }

    /// <summary>
    /// Holds the tile grid of the city: per-tile 3D vectors, per-tile TileDATA and the ground
    /// bitmap drawn from them. The constructor fills all three, so instance() never returns a grid
    /// with null arrays.
    /// </summary>
    public class GridCityImage 
    {

        public Bitmap bmpGrid; // it is the city grid image;
        MyVetor[,] vectors;
        public MyVetor[,] vectorsGrid { get=> vectors;  set=>vectors=value; }
        TileDATA[,] tiles;
        public TileDATA[,] tilesGrid { get => tiles; set => tiles = value; } // containner tile grid
        public static GridCityImage singletonGrid = null;
        /// <summary>
        /// Lazy singleton with no locking; two threads calling it at the same moment can each build
        /// a grid. Util.PosicionaUmEdificioNoGrid reads singletonGrid directly and relies on this
        /// having been called first.
        /// </summary>
        public static GridCityImage instance()
        {
            if (singletonGrid == null)
            {
                singletonGrid = new GridCityImage();
            }
            return singletonGrid;
        }
        public int sizeCityX { get; set; } = 15;
        /// <summary>
        /// Counts tiles along the 3D Z axis, although the name says Y; it is the second index of
        /// vectorsGrid and tilesGrid.
        /// </summary>
        public int sizeCityY { get; set; } = 15;
        /// <summary>
        /// Static, so every grid projects through one shared transformer.
        /// </summary>
        static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();
        MyVetor position3DGrid;
        public MyVetor posicao3DGrid {get=> position3DGrid; set=> position3DGrid = value; }
        MyVetor position2DGrid;
        public MyVetor pos2DGrid { get => position2DGrid; set => position2DGrid=value; } // position 2D of position 3d grid isometric project;

        /// <summary>
        /// Two components only: X is the tile size along world X, Y the tile size along world Z.
        /// Both are cast to int before use.
        /// </summary>
        public MyVetor dimsTile = new MyVetor(new double[] { 35,35 }); // dims of one tile of grid of tiles that makes the city
        
        public GridCityImage()
        {
            // BuildGridGround calls BuildVectors3DCity again itself, so this first build is
            // repeated and its bitmap thrown away.
            BuildVectors3DCity((int)dimsTile.X, (int)dimsTile.Y, sizeCityX, sizeCityY, ref bmpGrid);
            BuildGridGround((int)dimsTile.X, (int)dimsTile.Y,sizeCityX,sizeCityY); // draw 35x35 tiles plus border lines 
            // The origin is set after drawing, so it has no effect on bmpGrid; it only offsets
            // where the picture and buildings are placed.
            posicao3DGrid = new MyVetor(new double[] { 100, 50, 100 });
            // Cached projection; it does not follow later changes to posicao3DGrid.
            pos2DGrid = isometrica.GetPonto2D(posicao3DGrid);
        }

        /// <summary>
        /// Writes pathName\name\name.png and pathName\name\name.txt; an existing file with the same
        /// name is overwritten (FileMode.Create).
        /// </summary>
        public void ExportImage(string pathName,string nameExportGridImage)
        {
            string folderName = nameExportGridImage;
            if (!Directory.Exists(pathName + "/" + folderName))
            {
                Directory.CreateDirectory(pathName+"/"+folderName);
            }

            // bmpGrid is null only when a caller has set it to null, because the constructor
            // always draws it.
            if (bmpGrid == null)
            {
                BuildVectors3DCity((int)dimsTile.X, (int)dimsTile.Y, sizeCityX, sizeCityY, ref bmpGrid);
                BuildGridGround((int)dimsTile.X, (int)dimsTile.Y, sizeCityX, sizeCityY); // draw 35x35 tiles plus border lines 
            }

            // The grid goes to pathName/nameExportGridImage/, joined with "/". A throw in Save
            // leaves the stream open.
            FileStream fileStream = new FileStream(pathName + "/"+nameExportGridImage+"/"+nameExportGridImage+".png", FileMode.Create,FileAccess.Write);
            bmpGrid.Save(fileStream, ImageFormat.Png);
            fileStream.Close(); fileStream.Dispose();
            // The numbers are written with the current culture; X and Y are doubles and print as
            // "35" for whole values.
            StreamWriter sw = new StreamWriter(pathName + "/"+nameExportGridImage+"/"+nameExportGridImage + ".txt");
            sw.WriteLine("dimsCityX:  " + sizeCityX.ToString());
            sw.WriteLine("dimsCityY:  " + sizeCityY.ToString());
            sw.WriteLine("dimsTilesX: " + dimsTile.X.ToString());
            sw.WriteLine("dimsTilesY: " + dimsTile.Y.ToString());
            sw.Close();
            sw.Dispose();

        }


        /// <summary>
        /// this method erases the old bitmap bmpGrid and builds a bitmap
        /// with a grid of dimsCityX x dimsCityY points, drawing tiles
        /// of sizeTileX x sizeTileY plus border lines;
        /// the border lines is to show the player where he can build his piece of city;
        /// conceptually this grid will be the city;
        /// where he builds things like building, roadside
        /// </summary>
        public void BuildGridGround(int sizeTileX, int sizeTileY,int dimsCityX, int dimsCityY)
        {
            // The old bitmap is dropped without being disposed.
            bmpGrid = null; //clear old;
            // This also rebuilds vectorsGrid and tilesGrid, so any hasRoad flags set before the
            // call are lost.
            BuildVectors3DCity(sizeTileX, sizeTileY, dimsCityX, dimsCityY, ref bmpGrid); // build new;
            // Graphics, brush and pen are never disposed.
            Graphics g = Graphics.FromImage(bmpGrid);
            Color colorTile = Color.Brown;
            Color borderColor = Color.DarkGreen;
            SolidBrush brushTile = new SolidBrush(colorTile);
            Pen penBorder = new Pen(borderColor, 2.5f);
            // Stops one short of the edge because each cell uses its +1 neighbours; a grid of n
            // points gives (n-1)x(n-1) tiles, so 15x15 points give 14x14 tiles.
            for (int i = 0; i < dimsCityX - 1; i++)
                for (int j = 0; j < dimsCityY - 1; j++)
                {
                    PointF point1 = MyGameOfResources3_0.Util.Util.GetPointFFrom3DVector(vectorsGrid[i, j]);
                    PointF point2 = MyGameOfResources3_0.Util.Util.GetPointFFrom3DVector(vectorsGrid[i + 1, j]);
                    PointF point3 = MyGameOfResources3_0.Util.Util.GetPointFFrom3DVector(vectorsGrid[i + 1, j + 1]);
                    PointF point4 = MyGameOfResources3_0.Util.Util.GetPointFFrom3DVector(vectorsGrid[i, j + 1]);
                    PointF[] puntos = new PointF[] { point1, point2, point3, point4 };
                    g.FillPolygon(brushTile, puntos);
                    // The border goes on after the fill, so the outlines shared by neighbouring
                    // tiles stay visible.
                    g.DrawPolygon(penBorder, puntos);
                }

        }

        /// <summary>
        /// builds the 3D vectors and the TileDATA of every tile of the city
        /// and creates the bitmap bmpGrid sized to hold the isometric grid
        /// </summary>
        private void BuildVectors3DCity(int sizeTileX, int sizeTileY, int dimsCityX, int dimsCityY, ref Bitmap bmpGrid)
        {
            MyTransformacaoIsometrica transformation = new MyTransformacaoIsometrica();
            // vectors3D and vectors2D live only in this method; only the size computation below
            // uses them.
            MyVetor[,] vectors3D = new MyVetor[dimsCityX, dimsCityY];
            MyVetor[,] vectors2D = new MyVetor[dimsCityX, dimsCityY];
            vectorsGrid = new MyVetor[dimsCityX, dimsCityY];
            tilesGrid = new TileDATA[dimsCityX, dimsCityY];
            for (int x = 0; x < dimsCityX; x++)
                for (int z = 0; z < dimsCityY; z++)
                {
                    // Y is fixed at 1 for every point; x and z are scaled by the tile size, so
                    // index (2,3) with 35x35 tiles becomes (70,1,105).
                    vectors3D[x, z] = new MyVetor(new double[] { x * sizeTileX, 1, z * sizeTileY });
                    vectors2D[x, z] = transformation.GetPonto2D(vectors3D[x, z]);
                    // A fresh copy, so vectorsGrid does not share its vectors with the local
                    // vectors3D.
                    vectorsGrid[x, z] = new MyVetor(new double[] { vectors3D[x, z].X, vectors3D[x, z].Y, vectors3D[x, z].Z });
                    tilesGrid[x, z] = new TileDATA(vectorsGrid[x, z], false, new Point(x, z));
                }
            // The diagonal from the first point to the last: (14*35, 0, 14*35) = (490,0,490) for
            // the default 15x15 grid of 35x35 tiles.
            MyVetor extent3D = MyVetor.Sub(vectorsGrid[dimsCityX - 1, dimsCityY - 1], vectorsGrid[0, 0]);
            MyVetor extent2D = transformation.GetPonto2D(extent3D);
            // Assigns the field directly, not the ref parameter, which keeps its old value. The 20
            // pixel margin absorbs the 2.5 pen width. Needs a positive projected extent or the
            // Bitmap constructor throws; dims of 1 give a size of 20x20 plus the projection of
            // zero.
            this.bmpGrid = new Bitmap((int)extent2D.X + 20, (int)extent2D.Y + 20);
        }




        /// <summary>
        /// Visual tests that open modal windows; the constructor blocks until the window is closed.
        /// </summary>
        public class Testes
        {
            GridCityImage grid;
            classeObjeto3dTestes.ObjetoUnidimensional objeto1; classeObjeto3dTestes.ObjetoUnidimensional objeto2;
            classeObjeto3dTestes.ObjetoUnidimensional objeto3;
            Bitmap imageGrid;
            MyVetor position1; MyVetor position2; MyVetor position3;
            MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();
            public Testes()
            {
                Cenario2EdificiosNoGrid();
            }

            void Cenario2EdificiosNoGrid()
            {
                // Reads a grid picture from disk, such as one written by
                // CenarioVisualizacaoImagemGrid; the file must exist or a FileNotFoundException is
                // thrown.
                imageGrid = MyGameOfResources3_0.Util.Util.LOADimageSafe("imagesObjeto/grid/grid.png");
                // Moves the shared singleton origin, which every later building placement uses.
                GridCityImage.instance().posicao3DGrid = new MyVetor(new double[] { 50, 50, 50 });
                classeObjeto3dTestes.MudancaDeBaseOrtonormal mudanca = new classeObjeto3dTestes.MudancaDeBaseOrtonormal();
                mudanca.RotateXZ(45);
                MyVetor dims1 = new MyVetor(new double[] { 70, 70, 70 }); MyVetor dims2 = new MyVetor(new double[] { 70, 70, 70 });
                objeto1 = new classeObjeto3dTestes.ObjetoUnidimensional("imagesItens/buildingAlien14.png", dims1);
                objeto2 = new classeObjeto3dTestes.ObjetoUnidimensional("imagesItens/aero base magma.png", dims2);
                objeto3 = new classeObjeto3dTestes.ObjetoUnidimensional("imagesItens/aero base magma.png", dims2);
                objeto2.Rotate(28, 0, 0);
                classeObjeto3dTestes.NivelamentoObjeto3D.NivelaXZ(ref objeto1, -45); classeObjeto3dTestes.NivelamentoObjeto3D.NivelaYZ(ref objeto1, -1);
                classeObjeto3dTestes.NivelamentoObjeto3D.NivelaXZ(ref objeto2, -45);
                classeObjeto3dTestes.NivelamentoObjeto3D.NivelaYZ(ref objeto2, -1);
                classeObjeto3dTestes.NivelamentoObjeto3D.NivelaYZ(ref objeto3, -5);
                objeto1.Resize(dims1);
                objeto2.Resize(dims2);
                objeto3.Resize(dims2);
                // Tile indices must be inside the 15x15 grid.
                position1 = MyGameOfResources3_0.Util.Util.PosicionaUmEdificioNoGrid(2, 3, objeto1);
                position2 = MyGameOfResources3_0.Util.Util.PosicionaUmEdificioNoGrid(5, 5, objeto2);
                position3 = MyGameOfResources3_0.Util.Util.PosicionaUmEdificioNoGrid(8, 8, objeto3);
                Form wndTeste2 = new Form() { Location = new Point(0, 0), Size = new Size(1000, 800) };
                wndTeste2.Paint += WndTeste2_Paint;
                wndTeste2.ShowDialog();
            }

            private void WndTeste2_Paint(object sender, PaintEventArgs e)
            {
                e.Graphics.Clear(Color.DarkCyan);
                if (imageGrid != null)
                {
                    MyVetor posi = isometrica.GetPonto2D(GridCityImage.instance().posicao3DGrid);
                    e.Graphics.DrawImage(imageGrid, (float)posi.X, (float)posi.Y);
                }
                // position2 is taken as the sign that all three positions and objects are set.
                if (position2 != null)
                {
                    e.Graphics.DrawImage(objeto1.imageOut, (float)position1.X, (float)position1.Y);
                    e.Graphics.DrawImage(objeto2.imageOut, (float)position2.X, (float)position2.Y);
                    e.Graphics.DrawImage(objeto3.imageOut, (float)position3.X, (float)position3.Y);
                }
            }

            void CenarioImagemGrid()
            {
                grid = new GridCityImage();
                grid.BuildGridGround(35, 35, 15, 15);
            }

            void CenarioVisualizacaoImagemGrid()
            {
                grid = new GridCityImage();
                // Writes into imagesObjeto\grid\, the path Cenario2EdificiosNoGrid loads from.
                grid.ExportImage("imagesObjeto", "grid");
                Form wnd = new Form() { Size = new Size(850, 750) }; wnd.Paint += Wnd_Paint;
                wnd.ShowDialog();
            }

            private void Wnd_Paint(object sender, PaintEventArgs e)
            {
                if (grid.bmpGrid != null)
                {
                    e.Graphics.Clear(Color.Wheat);
                    e.Graphics.DrawImage(grid.bmpGrid, 300, 300);
                }
            }



        }
    }






}
