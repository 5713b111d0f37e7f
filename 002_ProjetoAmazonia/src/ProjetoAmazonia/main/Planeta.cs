/*
 * Represents a planet: its name, image, 3D position and the list of local planetary maps in
 * locais. Setting isAlreadyColonized to true loads maps from that planet's script folder when
 * locais holds at most one map. SAVE_InLine and LOAD_InLine turn a planet into a flat list of
 * strings and back, in the same order. LOAD_InLine takes a shared cursor index, so the caller can
 * keep reading other records after the planet. The loader also rebuilds each map's grid image
 * through the GridCityImage singleton.
 */
using MathNet.Numerics;
using ProjectAuxProcessingImagesGameResources.images;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using RenderGDIFast.main;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System.IO;
using ProjetoAmazonia.objetos_game;
using System.Windows.Forms;

namespace ProjetoAmazonia.main
{
    public class Planeta
    {
        /// <summary>
        /// Static list shared by all instances; nothing in this file fills or reads it.
        /// </summary>
        public static List<Planeta> planetas = new List<Planeta>();

        public FastBitmapGDI planetaImagem = null;
        /// <summary>
        /// Default 100x100 size used when the name/image/position constructor loads the planet
        /// image.
        /// </summary>
        private Size szPlanetaImagem = new Size(100, 100);
        private bool __isAlreadyColonized = false;

        public bool isAlreadyColonized
        { 
            get => __isAlreadyColonized;
            // Setting true with zero or one map reads every file in "scripts locais/<name>" (for
            // the default name, "scripts locais/Terra") through EditorJogo.LOAD and appends each
            // result. Setting false only stores the flag. A missing or empty folder leaves locais
            // unchanged.
            set
            {
                __isAlreadyColonized = value;
                if(__isAlreadyColonized)
                {
                    // This count check stops a second load once several maps are present. A planet
                    // with exactly one map still gets the folder's maps appended after it.
                    if (locais.Count <= 1)
                    {
                        string directoryName = "scripts locais/" + this.name;
                        DirectoryInfo directoryInfo = new DirectoryInfo(directoryName);
                        if (directoryInfo.Exists)
                        {
                            // No extension filter is applied, so every file in the folder goes to
                            // the loader, in the order GetFiles returns them.
                            FileInfo[] files = directoryInfo.GetFiles();
                            if (files != null && files.Length > 0)
                            {
                                for (int i = 0; i < files.Length; i++)
                                {
                                    LocalGameMapaPlanetario local = EditorJogo.LOAD(files[i].FullName);
                                    locais.Add(local);
                                }
                            }
                        }                        
                    }
                }
            }
        }
        public List<LocalGameMapaPlanetario> locais = new List<LocalGameMapaPlanetario>();
        /// <summary>
        /// Used by LOAD_InLine. The image stays null, the name stays "Terra" and the position stays
        /// at the origin until the loader overwrites them.
        /// </summary>
        public Planeta() {
            locais = new List<LocalGameMapaPlanetario>();
        }
        public MyVetor position = new MyVetor(new double[] { 0, 0, 0 });
        public string name = "Terra";
        public string fileNameImagemPlaneta = "";
        /// <summary>
        /// Loads the image from the file at szPlanetaImagem size and stores a clone of pos rather
        /// than the caller's vector.
        /// </summary>
        public Planeta(string namePlanet, string fileNameImagePlanet, MyVetor pos)
        {
            this.name = namePlanet;
            this.locais = new List<LocalGameMapaPlanetario>();
            this.fileNameImagemPlaneta = fileNameImagePlanet;
            this.position = pos.Clone();

            this.planetaImagem = new FastBitmapGDI(fileNameImagemPlaneta, 0, 0, this.szPlanetaImagem.Width, this.szPlanetaImagem.Height);
            this.planetaImagem.AsANormalImage();
            this.fileNameImagemPlaneta = fileNameImagePlanet;
        }

        /// <summary>
        /// Only the maps, image and size are set here. Name, position and image file name keep
        /// their field defaults.
        /// </summary>
        public Planeta(List<LocalGameMapaPlanetario> locais, FastBitmapGDI planetaImagem, Size szPlanetaImagem, ViewInterplanetario view)
        {
            this.locais = locais;
            this.planetaImagem = planetaImagem;
            this.szPlanetaImagem = szPlanetaImagem;
        }

        /// <summary>
        /// Writes the planet as a flat list of lines: name, image file (the loaded name when there is
        /// no image), number of maps, each map's lines, then X, Y and Z.
        /// </summary>
        public List<string> SAVE_InLine()
        {
            List<String> linhas = new List<String>();

            linhas.Add(name);
            
            if(planetaImagem != null)
            {
                linhas.Add(planetaImagem.fileNameImagem);
            }
            else
            {
                linhas.Add(fileNameImagemPlaneta);
            }

            // The count is written before the map lines so LOAD_InLine knows how many map records
            // to read. A map whose SAVE_in_LINES returns null or empty adds no lines but is still
            // included in this count.
            linhas.Add(locais.Count.ToString());

            for (int i = 0; i < locais.Count; i++)
            {
                List<string> linhasLocal = locais[i].SAVE_in_LINES();
                if (linhasLocal != null && linhasLocal.Count > 0)
                {
                    linhas.AddRange(linhasLocal);
                }
            }

            // Coordinates are written with the current culture. LOAD_InLine reads them back with
            // TryParse.
            linhas.Add(position.X.ToString());
            linhas.Add(position.Y.ToString());
            linhas.Add(position.Z.ToString());
            if (planetaImagem != null && planetaImagem.fileNameImagem != null)
            {
                linhas.Add(planetaImagem.fileNameImagem);
            }

            return linhas;
        }

        /// <summary>
        /// apenas para integragir numa unica linha
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Planeta LOAD_InLine(List<String> reader, ref int index)
        {
            // Reads fields in the order SAVE_InLine writes them and moves index past each line it
            // consumes. Only the image file name is stored; no image is loaded. Example:
            // ["Marte","m.png","0","1","2","3"] from index 0 gives no maps, position (1,2,3) and
            // index 6.
            Planeta p = new Planeta();
            p.name = reader[index++];
            p.fileNameImagemPlaneta = reader[index++];

            // int.Parse throws if the count line is not an integer.
            int qtdLocal = int.Parse(reader[index++]);
            for (int i = 0; i < qtdLocal; i++)
            {
                LocalGameMapaPlanetario local = LocalGameMapaPlanetario.LOAD_toLines(reader, ref index);
                // Before each map's grid is built, the shared singleton's grid position is reset
                // to a clone of ConfigGame.positionGrid. This makes every map start its grid from
                // the same origin.
                ProjectRecursos.main.GridCityImage.instance().posicao3DGrid = ConfigGame.positionGrid.Clone();
                var imagemGrid = UtilAmazonia.BuildGrid(local.viewLocal, ProjectRecursos.main.GridCityImage.instance().posicao3DGrid,
                   ProjectRecursos.main.GridCityImage.instance().sizeCityX, ProjectRecursos.main.GridCityImage.instance().sizeCityY);
                // The map view's first image is replaced by the rebuilt grid, so images must
                // already hold at least one entry.
                local.viewLocal.images.RemoveAt(0);
                local.viewLocal.images.Insert(0, imagemGrid);

                p.locais.Add(local);

                // If index has run past the list, the partly loaded planet is returned with its
                // default position.
                if (index > reader.Count)
                    return p;
            }

            // A coordinate that does not parse becomes 0, but a missing line throws.
            if (!double.TryParse(reader[index++], out double x))
            {
                x = 0;
            }
            if (!double.TryParse(reader[index++], out double y))
            {
                y = 0;
            }
            if (!double.TryParse(reader[index++], out double z))
            {
                z = 0;
            }

            p.position = new MyVetor(new double[] { x, y, z});

            return p;
        }

        /// <summary>
        /// Manual scenarios. The constructor opens the interplanetary view. CenarioSAVE_LOAD
        /// round-trips the current planet and discards the loaded copy.
        /// </summary>
        public class Testes
        {
            public Testes()
            {
                CenarioScriptsLocal();
            }

            private void CenarioScriptsLocal()
            {
                ViewInterplanetario viewPlanetario = new ViewInterplanetario();
                viewPlanetario.Initialize();
                viewPlanetario.Show();
                viewPlanetario.Loop();
            }

            private void CenarioSAVE_LOAD()
            {
                ViewMapaPlanetario view = new ViewMapaPlanetario("mapas planetarios/terra.png");

                List<String> textoReader = Game.game.CurrentPlanet.SAVE_InLine();

                int index = 0;
                Planeta.LOAD_InLine(textoReader, ref index);               
            }
        }
    }
}
