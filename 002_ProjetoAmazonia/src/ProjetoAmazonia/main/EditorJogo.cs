/*
 * Builds game locations from semicolon-separated script files and loads them back for display.
 * CreateLocal reads a config script, creates trees, buildings, roads, bonuses and purchase costs
 * on a fresh grid, then writes the location's own serialized lines to an output file. LOAD
 * rebuilds a location from such a file with the same LeituraItems parser and turns every tree,
 * building and road into a positioned image. Both paths share the static tree image list and the
 * static random generator. The nested Testes class runs CreateLocal and then LOAD, so a file
 * written by one is read by the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MyGameOfResources3_0.main.City;
using ProjetoAmazonia.Views;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using System.Drawing;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.objetos_game;
using RenderGDIFast.main;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.game_items.edificios;
using System.Windows.Forms;

namespace ProjetoAmazonia.main
{
    public class EditorJogo
    {

        public BonusProdutction bonus = new BonusProdutction();
        public EditorJogo() {  }

            /// <summary>
            /// Constructing an instance runs the round-trip scenario at once: it builds a
            /// 15x15-tile location from a local script, saves it, then loads the saved file.
            /// </summary>
            public class Testes
        {
            public Testes() {
                CenarioValidacaoFuncionalidade();
            }

            private void CenarioValidacaoFuncionalidade() {

                string nameScript = "scripts locais/local1Script.DAT";
                string nameSave = "localTeste1.DAT";

                EditorJogo editor = new EditorJogo();
                editor.CreateLocal("terra batida",
                    "edificios/editado fbx/small fortress.png",nameScript, 15, 15 ,35 , 35, nameSave);

                EditorJogo.LOAD(nameSave);

            }

        }


            /// <summary>
            /// Throws if fileNameConfig cannot be opened, because FileMode.Open requires an
            /// existing file. Script lines are applied in file order, so items that depend on the
            /// grid or on earlier settings see the state built so far.
            /// </summary>
            public void CreateLocal(string nameLocal, string fileNameImageLocal,string fileNameConfig,int sizeXEmTiles, int sizeYEmTiles, int szTileX,int szTileY, string fileNameOutput) {

            List<Arvore> arvores = new List<Arvore>();
            List<Building> edificios = new List<Building>();
            List<RoadImage> estradas = new List<RoadImage>();
            List<string> nomeRecursosCompra = new List<string>();
            List<double> quantidadeRecursosCompra = new List<double>();

            string name = "";
            LocalGameMapaPlanetario local = new LocalGameMapaPlanetario();
            local.viewLocal = new View3D();
            
            // The grid has to exist before the script is parsed, because roads, groves and
            // building positions read local.viewLocal and its grid.
            UtilAmazonia.BuildGrid(local.viewLocal, new MyVetor(new double[3]), sizeXEmTiles, sizeYEmTiles);

            FileStream file = new FileStream(fileNameConfig, FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(file);

            while(!reader.EndOfStream) {
                string line = reader.ReadLine();
                string[] parts = line.Split(';');
                // Trees, buildings and roads go into the local lists first and are appended to the
                // view after the whole script has been read; bonuses go straight into
                // local.bonusLocal.
                LeituraItems(ref name, arvores, edificios, names_tiposArvores, local, parts, local.bonusLocal,estradas, nomeRecursosCompra, quantidadeRecursosCompra);
            }

            // The script's nomeLocal value is overwritten a few lines below by the nameLocal
            // argument, so the argument decides the saved name.
            local.Name = name;
            local.viewLocal.arvores.AddRange(arvores);
            local.viewLocal.edificios.AddRange(edificios);
            local.viewLocal.estradas.AddRange(estradas);
            local.Name = nameLocal;
            local.FileNameImage = fileNameImageLocal;
            // A purchase cost is set only when the script has at least one custoCompra line; the
            // two lists stay aligned because each such line adds one name and one amount.
            if (nomeRecursosCompra.Count > 0)
            {
                local.SetCustoCompra(nomeRecursosCompra, quantidadeRecursosCompra.ToArray());
            }

                reader.Close();
            file.Close();
            reader.Dispose();
            file.Dispose();

            // The output is whatever SAVE_in_LINES produces; LOAD reads it back through
            // LeituraItems, so that format and this parser have to agree.
            List<string> linesToOUTPut = local.SAVE_in_LINES();

            // FileMode.Create replaces any existing file with the same name.
            FileStream fileOutput = new FileStream(fileNameOutput, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(fileOutput);

            for (int k = 0; k < linesToOUTPut.Count; k++) {
                writer.WriteLine(linesToOUTPut[k]);
            }
            writer.Close();
            fileOutput.Close();
            fileOutput.Dispose();
            writer.Dispose();
        }

        /// <summary>
        /// Tree image paths handed to the grove and forest builders as the choice of tree types.
        /// </summary>
        static List<string> names_tiposArvores = new List<string>() { "images tree/plantas tropicais/plavor.png" ,
                                                                      "images tree/plantas tropicais/flatos.png",
                                                                      "images tree/plantas tropicais/privia.png"};

        /// <summary>
        /// One shared generator for random building positions, used by every call of LeituraItems.
        /// </summary>
        static Random rnd = new Random();
        static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();


        /// <summary>
        /// Returns null when the file does not exist; the grid built before the check is then
        /// discarded. Otherwise the returned location has its trees, buildings and roads both in
        /// its view lists and as images.
        /// </summary>
        public static LocalGameMapaPlanetario LOAD(string fileNameScript) {

            LocalGameMapaPlanetario local = new LocalGameMapaPlanetario();
            local.viewLocal = new View3D();
            // The grid size comes from ConfigGame.pntSizeGridLocal, not from the file, and the
            // grid image is the view's first image.
            FastBitmapGDI img = UtilAmazonia.BuildGrid(local.viewLocal,new MyVetor(new double[3] { 50, 50, 50}), ConfigGame.pntSizeGridLocal.X, ConfigGame.pntSizeGridLocal.Y);
                                                        
            local.viewLocal.images.Add(img);

            if (File.Exists(fileNameScript)) {
                List<Arvore> arvores = new List<Arvore>();
                List<Building> edificios = new List<Building>();
                List<RoadImage> estradas = new List<RoadImage>();
                BonusProdutction bonus = new BonusProdutction();
                List<string> nomeRecursosCompra = new List<string>();
                List<double> quantidadeRecursosCompra = new List<double>();
                string name = "";
                FileStream file = new FileStream(fileNameScript, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(file);

                while (!reader.EndOfStream) {
                    string line = reader.ReadLine();
                    string[] parts = line.Split(';');
                    LeituraItems(ref name, arvores, edificios, names_tiposArvores, local, parts, bonus, estradas, nomeRecursosCompra, quantidadeRecursosCompra);
                }
                reader.Close();
                file.Close();
                
                local.Name = name;

                // local.arvores and local.edificios below point to these same list objects, so a
                // change through either reference is seen by both.
                local.viewLocal.arvores = arvores;
                local.viewLocal.edificios = edificios;
                local.viewLocal.estradas = estradas;

                // Uses FileNameImage, position and size as left by the script, so the imagemLocal
                // and posicao lines must have been present for a meaningful image.
                local.imageLocal = new FastBitmapGDI(local.FileNameImage, 0, 0, local.szImage.Width, local.szImage.Height);
                local.imageLocal.AsANormalImage();
                local.imageLocal.SetPos2D(local.pos2D);

                if (bonus.bonusProducao.Count > 0) {
                    foreach (var item in bonus.bonusProducao) {
                        local.ADDBonus(item.Key, item.Value);
                    }
                }
                                
                local.arvores = arvores;
                local.edificios = edificios;
                if(nomeRecursosCompra.Count > 0)
                {
                    local.SetCustoCompra(nomeRecursosCompra, quantidadeRecursosCompra.ToArray());
                }

                for (int k = 0; k < local.arvores.Count; k++)
                {
                    local.ADDImage(local.arvores[k].imagemArvore);
                }

                for (int k = 0; k < local.edificios.Count; k++) {
                    local.ADDImage(local.edificios[k].image);
                }


                // Roads keep a bitmap rather than a positioned image, so each one is wrapped in a
                // new image placed at the road's 3D position.
                for (int k = 0; k < local.viewLocal.estradas.Count; k++) {

                    FastBitmapGDI newImage = new FastBitmapGDI(local.viewLocal.estradas[k].imageRoadBitmap, 0, 0);
                    newImage.SetPos3d(local.viewLocal.estradas[k].posicao3DRoad);
                    newImage.AsANormalImage();
                    local.ADDImage(newImage);
                }

                return local;
            }

            return null;
        }

        /// <summary>
        /// Applies one split script line. Every keyword test runs independently, so a first field
        /// containing more than one keyword triggers each of them. A line shorter than a matched
        /// keyword needs, or with non-numeric values, throws from the indexing or from Parse.
        /// </summary>
        private static void LeituraItems(ref string nomeLocal, List<Arvore> arvores, List<Building> edificios, List<string> filesNameArvore, LocalGameMapaPlanetario local, string[] partes, BonusProdutction bonus,List<RoadImage> estradas, List<string> nomeRecursosCompra, List<double> quantidadeRecursosCompra)
        {

            // Matching uses Contains, so "xnomeLocalx" works as well; the value is trimmed of
            // spaces only.
            if (partes[0].Contains("nomeLocal"))
            {
                nomeLocal = partes[1].Trim(new char[] { ' ' });
            }

            if (partes[0].Contains("custoCompra"))
            {
                nomeRecursosCompra.Add(partes[1].Trim(new char[] { ' '}));
                // double.Parse follows the current culture, so the decimal separator depends on
                // the machine's settings.
                quantidadeRecursosCompra.Add(double.Parse(partes[2]));
            }

            if (partes[0].Contains("imagemLocal"))
            {
                // Only the file name is stored in the script; the folder is always prefixed here.
                local.FileNameImage = "edificios/editado fbx/" + partes[1];
            }

            if (partes[0].Contains("posicao")) {
                // Example: "posicao;120;80" sets pos2D to (120, 80).
                local.pos2D = new MyVetor(new double[] { double.Parse(partes[1]), double.Parse(partes[2]) });
            }

            if (partes[0].Contains("estrada")) {
                // Example: "estrada;1;2;5;2" builds a road from tile (1,2) to (5,2) on the current
                // grid.
                Point pntInicio = new Point(int.Parse(partes[1]),int.Parse(partes[2]));
                Point pntFinal= new Point(int.Parse(partes[3]),int.Parse(partes[4]));

                RoadImage road = new RoadImage(pntInicio, pntFinal, true, local.viewLocal.grid);
              

                estradas.Add(road);
            }

            if (partes[0].Contains("CriarBosque"))
            {
                // Grove builder with only a tree count; empty results are not added.
                List<Arvore> newArvores = UtilAmazonia.BuildUmBosque(int.Parse(partes[1]), filesNameArvore, local.viewLocal);
                if(newArvores.Count > 0)
                    arvores.AddRange(newArvores);
            }

            if (partes[0].Contains("Bosque_em"))
            {
                int quantidadeArvores = int.Parse(partes[1]);
                int sizeX = int.Parse(partes[2]);
                int sizeY = int.Parse(partes[3]);

                // Same as CriarBosque with an extra size given as a Point from the third and
                // fourth fields.
                List<Arvore> newArvores = UtilAmazonia.BuildUmBosque(quantidadeArvores, filesNameArvore, local.viewLocal, new Point(sizeX,sizeY));

                if(newArvores.Count > 0)
                    arvores.AddRange(newArvores);
            }
            
            if (partes[0].Contains("CriarFloresta"))
            {
                double densidade = double.Parse(partes[1]);
                List<Arvore> floresta = new List<Arvore>();
                List<FastBitmapGDI> lstImages = new List<FastBitmapGDI>();
                ViewFloresta viewFlorest = new ViewFloresta();
                viewFlorest.view = new View3D();
                // The forest is built against the location's view; the new ViewFloresta's own view
                // and the image list are not kept.
                viewFlorest.BuildFlorest(floresta, densidade, ref lstImages, local.viewLocal);


                if (floresta != null && floresta.Count > 0) {
                    arvores.AddRange(floresta);
                }

            }

            if (partes[0].Contains("CriarEdificio"))
            {
                string nomeEdificio = partes[1].Trim(new char[] { ' '});
                // The building comes from Building.Edificios() by exact name; an unknown name adds
                // nothing.
                Building build = Building.Edificios().Find((Building x) => { return x.Name == nomeEdificio; });

                if(build != null)
                {
                    MyVetor position = new MyVetor(new double[3]);
                    // Random.Next(n) gives 0 to n-1, so with sizeCityX 15 the X tile is 0 to 14; Y
                    // is set to minus the building's height.
                    position.X = rnd.Next(local.viewLocal.grid.sizeCityX);
                    position.Z = rnd.Next(local.viewLocal.grid.sizeCityY);
                    position.Y = -build.dims.Y;
                    build.position = position;
                    edificios.Add(build);
                }
            }

            if (partes[0].Contains("CriarBonus"))
            {
                // "CriarBonus;recurso madeira;0.2" gives the key "madeira" with value 0.2.
                string nomeBonus = partes[1].Replace("recurso", "").Trim(new char[] { ' '});
                double valorBonus = double.Parse(partes[2]);

                    bonus.bonusProducao.Add(nomeBonus, valorBonus);
            }
        }

    }
}
