/*
 * Models one place on the planet map: a clickable marker image drawn on the planet map view, and
 * an interior (viewLocal) that holds trees, buildings and roads. Double-clicking the marker closes
 * the planet map and opens either a city view that shares the interior's lists or the interior
 * view itself, with a button back to a new planet map. A place is saved in one of two ways. SAVE
 * and LOAD use a folder holding one base file plus one file per object. SAVE_in_LINES and
 * LOAD_toLines use a flat list of lines split by end markers. ValidaConstrucao checks ownership
 * and cost before a purchase, and ContabilizacaoDeCustos then takes the cost out of the current
 * player's inventory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ProjectAuxProcessingImagesGameResources.images;
using ProjectRecursos.main;
using ProjetoAmazonia.game_items;
using ProjetoJogoIsometrico1.Game;
using ProjetoAmazonia.main;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoAmazonia.Views.Controls;
using ProjetoAmazonia.game_items.edificios;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;

namespace ProjetoAmazonia.objetos_game
{
    public class LocalGameMapaPlanetario
    {
        /// <summary>
        /// Written as the "planeta:" line by both save formats and read back by both loaders.
        /// </summary>
        public string nomePlaneta = "";
        public string Name { get; set; }
        public string FileNameImage { get; set; }
        /// <summary>
        /// "nenhum" marks an unowned place. ValidaConstrucao refuses any other value and writes the
        /// player's name here when a purchase succeeds.
        /// </summary>
        public string Pertence { get; set; } = "nenhum";
        /// <summary>
        /// Marker shown on the planet map. Its pixel size, together with pos2D, is the area that
        /// reacts to a double-click. Only the second constructor and LOAD_toLines (when
        /// FileNameImage is set) create it, so after LOAD it stays null and Draw skips it.
        /// </summary>
        public FastBitmapGDI imageLocal;
        public MyVetor positionGrid = new MyVetor(new double[] { 20, 20, 20 });
        /// <summary>
        /// Marker size in pixels, used when the marker bitmap is created.
        /// </summary>
        public Size szImage = new Size(80, 80);
        /// <summary>
        /// Top-left corner of the marker on the planet map, in pixels, with two components (X, Y).
        /// </summary>
        public MyVetor pos2D = new MyVetor(new double[2]);

        /// <summary>
        /// Interior of the place. It stays null until a loader, a double-click or a caller sets it.
        /// ADDEstrada, ADDEdificio, ADDArvore and ADDImage all dereference it.
        /// </summary>
        public View3D viewLocal;
        /// <summary>
        /// This place's own copies of the interior's buildings, trees and roads, filled alongside
        /// viewLocal's lists by the ADD methods.
        /// </summary>
        public List<Building> edificios = new List<Building>();
        public List<Arvore> arvores = new List<Arvore>();
        public List<MyGameOfResources3_0.main.City.RoadImage> estradas = new List<MyGameOfResources3_0.main.City.RoadImage>();

        /// <summary>
        /// Production bonus per resource name, written by ADDBonus and saved as "bonus:" lines.
        /// </summary>
        public BonusProdutction bonusLocal { get; set; } = new BonusProdutction();
        /// <summary>
        /// Purchase cost checked by ValidaConstrucao and charged by ContabilizacaoDeCustos.
        /// SetCustoCompra replaces it as a whole.
        /// </summary>
        public List<Resource> resourcesCost = new List<Resource>();

        /// <summary>
        /// Shared by every place to turn a road's 3D position into screen coordinates.
        /// </summary>
        private static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();

        /// <summary>
        /// Set only by Activate. The double-click handler and ValidaConstrucao use it, so both need
        /// Activate to have run first.
        /// </summary>
        private ViewMapaPlanetario viewMapaPlanetario;
        private CtrlPalhetaDeTools ctrlPalhetaDeTools;
        
        /// <summary>
        /// Used by the loaders. No marker, no view and no event subscription are set up here.
        /// </summary>
        public LocalGameMapaPlanetario()
        {
            Name = "";
        }

        /// <summary>
        /// Builds the marker at (Xpos, Ypos) and adds it to the planet map's drawn images. Outside
        /// debug mode the caller must still call Activate before a double-click can open the place.
        /// </summary>
        public LocalGameMapaPlanetario(string name, ViewMapaPlanetario viewMAPA, string fileImageLocal, double Xpos, double Ypos)
        {
            Name = name;
            FileNameImage = fileImageLocal;
            pos2D = new MyVetor(new double[] { Xpos, Ypos });

            imageLocal = new FastBitmapGDI(fileImageLocal, pos2D.X, pos2D.Y, szImage.Width, szImage.Height);
            imageLocal.AsANormalImage();

            viewMAPA.images.Add(imageLocal);

            if (Game.isDebug)
            {
                Activate(viewMAPA);
            }
        }


        /// <summary>
        /// Stores or overwrites the percentage for one resource name, so a repeated name keeps the
        /// last value.
        /// </summary>
        public void ADDBonus(string nomeRecurso, double prctgBonus)
        {
            bonusLocal.bonusProducao[nomeRecurso] = prctgBonus;
        }

        /// <summary>
        /// The road is stored in both the view's list and this place's list. Its bitmap is also
        /// placed at its 3D position and drawn by the view, so viewLocal must already exist.
        /// </summary>
        public void ADDEstrada(int p_INICIO_X, int p_INICIO_Y, int p_FIM_X, int p_FIM_Y)
        {
            // The road is built on the shared GridCityImage instance, which supplies its bitmap
            // and its 3D position.
            MyGameOfResources3_0.main.City.RoadImage estrada1;
            estrada1 = new MyGameOfResources3_0.main.City.RoadImage(new Point(p_INICIO_X, p_INICIO_Y), new Point(p_FIM_X, p_FIM_Y), true, GridCityImage.instance());
            viewLocal.estradas.Add(estrada1);
            estradas.Add(estrada1);

            // The bitmap goes at the projected 2D point and also keeps its 3D position, which the
            // view uses for drawing.
            var posicao2D = isometrica.GetPonto2D(estrada1.posicao3DRoad);
            var estradaimg = new FastBitmapGDI(estrada1.imageRoadBitmap, posicao2D.X, posicao2D.Y);
            estradaimg.SetPos3d(estrada1.posicao3DRoad);

            ADDImage(estradaimg);
        }

        /// <summary>
        /// Each call adds another handler to the container's double-click event, so calls should be
        /// paired with Desactivate.
        /// </summary>
        public void Activate(ViewMapaPlanetario viewMAPA)
        {
            viewMapaPlanetario = viewMAPA;
            viewMAPA.pcBxContainer.MouseDoubleClick += View_MouseDoubleClick;
        }
        
        /// <summary>
        /// Removes one handler subscription. viewMapaPlanetario keeps its value.
        /// </summary>
        public void Desactivate(ViewMapaPlanetario viewMAPA)
        {
            viewMAPA.pcBxContainer.MouseDoubleClick -= View_MouseDoubleClick;
        }

        /// <summary>
        /// A null building is ignored. A building without an image is still listed but adds nothing
        /// to the view's drawn images.
        /// </summary>
        public void ADDEdificio(Building umEdificio)
        {
            if (umEdificio != null)
            {
                edificios.Add(umEdificio);
                viewLocal.edificios.Add(umEdificio);
                if (umEdificio.image != null)
                {
                    viewLocal.images.Add(umEdificio.image);
                }
            }
        }

        /// <summary>
        /// A null tree is ignored.
        /// </summary>
        public void ADDArvore(Arvore umaArvore)
        {
            if (umaArvore != null)
            {
                // The image gets the marks the city's tools look for: a tree, and the player's
                // when the player's list holds a tree at its X and Z.
                umaArvore.imagemArvore.tipo = "arvore";
                if (Game.game.CurrentPlayer.arvores.Exists(k => k.pos3D.X == umaArvore.pos3D.X && k.pos3D.Z == umaArvore.pos3D.Z))
                    umaArvore.imagemArvore.pertence = Game.game.CurrentPlayer.Name;
                // The tree goes into this place's list and the view's list, and its image into the
                // view's drawn images.
                arvores.Add(umaArvore);
                viewLocal.arvores.Add(umaArvore);
                viewLocal.images.Add(umaArvore.imagemArvore);
            }
        }

        /// <summary>
        /// A null image is ignored. Begin is called only while arrayBytesRGB is still null, so an
        /// image whose bytes are already set is not begun again.
        /// </summary>
        public void ADDImage(FastBitmapGDI imagem)
        {
            if (imagem != null)
            {
                if (imagem.arrayBytesRGB == null)
                {
                    imagem.Begin();
                }

                viewLocal.images.Add(imagem);
            }
        }
        
        /// <summary>
        /// Hit test in planet map pixels. With pos2D (100, 200) and an 80x80 marker, the rectangle
        /// covers x 100–179 and y 200–279, so a click at (150, 250) opens the place and one at
        /// (180, 250) does not. imageLocal must not be null.
        /// </summary>
        public void View_MouseDoubleClick(object sender , MouseEventArgs e)
        {
            Point mouseCursor = new Point(e.X, e.Y);
            Rectangle myRet = new Rectangle((int)pos2D.X, (int)pos2D.Y, imageLocal.image.Width, imageLocal.image.Height);

            if (myRet.Contains(mouseCursor))
            {
                viewMapaPlanetario.MouseDoubleClick -= View_MouseDoubleClick;
                // The planet map is closed before either interior form is shown.
                viewMapaPlanetario.Close();
                // These lists are replaced (a site made by EditorJogo shares them with viewLocal)
                // and filled again below from viewLocal.
                edificios = new List<Building>();
                arvores = new List<Arvore>();
                estradas = new List<MyGameOfResources3_0.main.City.RoadImage>();

                // Becomes true when the city view is opened, which skips the generic interior path
                // below.
                bool abriuCidade = false;
                if (viewLocal != null)
                {
                    // Only an interior named "cidade" or "cidadePrincipal" opens the city view.
                    if ((viewLocal.Name == "cidade" || viewLocal.Name == "cidadePrincipal"))
                    {
                        var viewCIDADE = new ViewCidade();
                        viewCIDADE.Initiatize();

                        // The city view's own lists are emptied and then replaced by viewLocal's
                        // list objects. After this both views share the same lists, so edits made
                        // in the city end up in viewLocal and are saved from there.
                        viewCIDADE.view.arvores.Clear();
                        viewCIDADE.view.estradas.Clear();
                        viewCIDADE.view.edificios.Clear();
                        viewCIDADE.view.images.Clear();

                        viewCIDADE.view.arvores = viewLocal.arvores;
                        viewCIDADE.view.estradas = viewLocal.estradas;
                        viewCIDADE.view.edificios = viewLocal.edificios;
                        viewCIDADE.view.images = viewLocal.images;

                        // InitializeGUI puts its button and palette on viewLocal, not on the city
                        // view that is shown next.
                        InitializeGUI();
                        viewCIDADE.view.Show();
                        viewCIDADE.view.Loop();
                        abriuCidade = true;
                    }
                }

                if (!abriuCidade)
                {
                    //caso não..
                    if (viewLocal == null)
                    {
                        // First visit: the interior gets a grid at ConfigGame's position and local
                        // size, plus a grove built from lstFileNameImagesArvore.
                        viewLocal = new View3D();
                        UtilAmazonia.BuildGrid(viewLocal, ConfigGame.positionGrid, ConfigGame.pntSizeGridLocal.X, ConfigGame.pntSizeGridLocal.Y);

                        var arvores = UtilAmazonia.BuildUmBosque(2, lstFileNameImagesArvore, viewLocal);
                        if (arvores.Count > 0)
                        {
                            // The grove goes into viewLocal.arvores only. This place's own arvores
                            // list stays empty on this path.
                            viewLocal.arvores.AddRange(arvores);
                        }
                    }
                    else
                    {
                        //reposond a grade.
                        int index = viewLocal.images.FindIndex(x => x.name == "image grid");
                        // FindIndex returns -1 when no grid image exists, and then nothing is
                        // removed before BuildGrid runs again.
                        if (index >=0)
                        {
                            viewLocal.images.RemoveAt(index);
                        }
                        UtilAmazonia.BuildGrid(viewLocal, ConfigGame.positionGrid, ConfigGame.pntSizeGridLocal.X, ConfigGame.pntSizeGridLocal.Y);

                        //colocar os edificios:
                        for (int i = 0; i < viewLocal.edificios.Count; i++)
                        {
                            // The lists emptied above are refilled with the same objects the view
                            // holds, not with copies.
                            edificios.Add(viewLocal.edificios[i]);
                        }

                        //colocar as arvores:
                        for (int i = 0; i < viewLocal.arvores.Count; i++)
                        {
                            arvores.Add(viewLocal.arvores[i]);
                        }

                        //colocar a estradas:
                        for (int i = 0; i < viewLocal.estradas.Count; i++)
                        {
                            estradas.Add(viewLocal.estradas[i]);
                        }
                    }

                    // The button and tool palette are placed at fixed pixel positions (x 900), so the
                    // view is assumed to be wide enough to show them. The city view has its own.
                    InitializeGUI();

                    // Shown only when the city view was not opened.
                    viewLocal.Show();
                    viewLocal.Loop();
                }
            }
        }

        /// <summary>
        /// Each call creates a new button and a new palette and adds them to viewLocal's controls.
        /// </summary>
        private void InitializeGUI()
        {
            Font fontGoTo = new Font("arial", 18);
            viewLocal.btnGoToPlanetMap = new Button()
            {
                BackColor = Color.CadetBlue,
                ForeColor = Color.White,
                Text = "GO TO planet",
                Font = fontGoTo,
                Location = new Point(900, 250)
            };
            // Closes this interior and opens a fresh planet map.
            viewLocal.btnGoToPlanetMap.Click += BtnGoToPlanetMap_Click;
            viewLocal.Controls.Add(viewLocal.btnGoToPlanetMap);

            //pallete de tools de edição:
            ctrlPalhetaDeTools = new CtrlPalhetaDeTools(viewLocal);
            ctrlPalhetaDeTools.Location = new Point(900, 50);
            viewLocal.Controls.Add(ctrlPalhetaDeTools);
        }

        /// <summary>
        /// Leaves the interior and opens a new planet map built from ConfigGame.telaPlanetaTerra.
        /// </summary>
        private void BtnGoToPlanetMap_Click(object sender, EventArgs e)
        {
            viewLocal.Close();
            // A closed form cannot be shown again; the next visit opens a copy, as the city does.
            viewLocal = viewLocal.Clone();

            var viewPLANETMAP = new ViewMapaPlanetario(ConfigGame.telaPlanetaTerra);
            viewPLANETMAP.Show();
            viewPLANETMAP.Loop();
        }

        /// <summary>
        /// Draws only the marker into the planet map's buffer. Nothing is drawn while imageLocal is
        /// null.
        /// </summary>
        public void Draw(ViewGDI view)
        {
            if(imageLocal != null)
            {
                imageLocal.Draw(view.Buffer);
            }
        }

        /// <summary>
        /// Reads the base file "&lt;path&gt;/&lt;nameLocal&gt;/&lt;nameLocal&gt;" as "key:value"
        /// lines, then loads every tagged object file in the same folder into a new viewLocal. A
        /// missing base file throws FileNotFoundException.
        /// </summary>
        public static LocalGameMapaPlanetario LOAD(string nameLocal, string path)
        {
            LocalGameMapaPlanetario retorno = new LocalGameMapaPlanetario();

            var fullPath = path + "/" + nameLocal + "/" + nameLocal;
            if (!File.Exists(fullPath))
            {
                var ex =new  FileNotFoundException("arquivo de local nao encontrado." + fullPath);
                throw(ex);
            }

            //os dados básicos (interior dele: grid, arvores, edificios, e id..)
            FileStream fileStream = new FileStream(fullPath, FileMode.Open, FileAccess.Read);

            using (StreamReader reader = new StreamReader(fileStream))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    // The text is cut at every ':' and only subs[1] is kept. A value that contains
                    // a colon, such as an image path "C:/a.png", comes back as just "C".
                    string[] subs = line.Split(new Char[] { ':' });

                    switch (subs[0])
                    {
                        case "planeta":
                            retorno.nomePlaneta = subs[1];
                            break;
                        case "nome":
                            retorno.Name = subs[1];
                            break;
                        case "FileNameImage":
                            retorno.FileNameImage = subs[1];
                            break;
                        case "posX":
                            // Both parse with the current culture, which is the same culture SAVE
                            // writes with.
                            retorno.pos2D.X = double.Parse(subs[1]);
                            break;
                        case "posY":
                            retorno.pos2D.Y = double.Parse(subs[1]);
                            break;
                        case "bonus":
                            // Empty parts are dropped: "bonus: X:10" gives ["bonus", " X", "10"].
                            // The name is trimmed of the space that SAVE writes after "bonus:".
                            string[] vectBon = line.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                            retorno.ADDBonus(vectBon[1].Trim(), double.Parse(vectBon[2]));
                            break;
                        case "estrada":
                            string[] vectorEstrada = line.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                            int x0 = int.Parse(vectorEstrada[1]);
                            int y0 = int.Parse(vectorEstrada[2]);
                            int x1 = int.Parse(vectorEstrada[3]);
                            int y1 = int.Parse(vectorEstrada[4]);
                            break;
                        default:
                            break;
                    }
                }
            }

            fileStream.Close();
            fileStream.Dispose();
            //os dos items serializados: grid, arvores, edificios:

            retorno.viewLocal = new View3D();
            var directory = new DirectoryInfo(path + "/" + nameLocal + "/");
            FileInfo[] files = directory.GetFiles();

            if (files.Length > 0)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    string pathFullFile = files[i].FullName;

                    // Trees, buildings and roads are told apart only by the "_arvore_",
                    // "_edificio_" and "_estrada_" tags that SAVE puts into their file names.
                    // Files with none of them are skipped.
                    if (pathFullFile.Contains("_arvore_"))
                    {
                        // ADDArvore ignores a null result.
                        Arvore novaArvore = Arvore.LOAD(pathFullFile);
                        retorno.ADDArvore(novaArvore);
                    }

                    if (pathFullFile.Contains("_edificio_"))
                    {
                        Building novoEdificio = Building.LOAD(pathFullFile , "");
                        retorno.ADDEdificio(novoEdificio);
                    }

                    if (pathFullFile.Contains("_estrada_"))
                    {
                        // After the "nome: estrada" line: inicioX, inicioY, fimX and fimY.
                        string[] linhasEstrada = File.ReadAllLines(pathFullFile);
                        // Each of those lines reads "key:value". For example, "inicioX:3" split on
                        // ':' gives "3".
                        retorno.ADDEstrada(int.Parse(linhasEstrada[1].Split(':')[1]), int.Parse(linhasEstrada[2].Split(':')[1]),
                                           int.Parse(linhasEstrada[3].Split(':')[1]), int.Parse(linhasEstrada[4].Split(':')[1]));
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Writes the base file "&lt;path&gt;/&lt;nameLocal&gt;/&lt;nameLocal&gt;". Then it writes
        /// one file per tree, building and road in viewLocal, each named after the base file with a
        /// tag and a unique suffix. Nothing beyond the base file is written while viewLocal is
        /// null.
        /// </summary>
        public void SAVE(string nameLocal, string path)
        {
            var fullPath = path + "/" + nameLocal;
            if (!Directory.Exists(fullPath))
            {
                Directory.CreateDirectory(fullPath);
            }
            // The object files of an earlier save go, so LOAD does not read them beside the new ones.
            foreach (string arquivoAntigo in Directory.GetFiles(fullPath, nameLocal + "_*"))
            {
                // The pattern needs "<nameLocal>_", so the base file named exactly nameLocal is
                // not deleted here. FileMode.Create below overwrites it instead.
                File.Delete(arquivoAntigo);
            }

            FileStream fileStream = new FileStream(fullPath + "/" + nameLocal, FileMode.Create, FileAccess.Write);
            // From here on fullPath is the base file, and it serves as the prefix for the object
            // files. For example, "Locais/fortress_67_68/fortress_67_68_arvore_<guid>0".
            fullPath = fullPath + "/" + nameLocal;
            //os dados básicos primeiro (grid, arvores, (edificios) e id:
            StreamWriter writer = new StreamWriter(fileStream);
            writer.WriteLine("planeta:" + nomePlaneta);
            writer.WriteLine("nome:" + Name);
            writer.WriteLine("FileNameImage:" + FileNameImage);
            writer.WriteLine("posX:" + pos2D.X);
            writer.WriteLine("posY:" + pos2D.Y);

            // The owner (Pertence) and the purchase cost are not written in this format. Only the
            // line format carries them.
            if(bonusLocal != null)
            {
                if (bonusLocal.bonusProducao.Keys.Count > 0)
                {
                    foreach (var bdata in bonusLocal.bonusProducao)
                    {
                        // LOAD trims the space after "bonus:" when it reads the line back.
                        writer.WriteLine("bonus: " + bdata.Key + ":" + bdata.Value);
                    }
                }
            }

            writer.Close();
            fileStream.Close();

            writer.Dispose();
            fileStream.Dispose();

            //os dos items serializados: grid, arvores, edificios:
            if (viewLocal != null)
            {
                if (viewLocal.arvores != null && viewLocal.arvores.Count > 0)
                {
                    for (int i = 0; i < viewLocal.arvores.Count; i++)
                    {
                        // The suffix is a new GUID followed by the static counter, which goes up
                        // once per object file across all places and calls. Two objects therefore
                        // never get the same name in one run.
                        var seqGuid = Guid.NewGuid().ToString();
                        var seqIntegers = countObjetosFileStatic++;
                        var seq = seqGuid + seqIntegers.ToString();

                        viewLocal.arvores[i].SAVE( $"{fullPath}_arvore_{seq}" );
                    }
                }

                if (viewLocal.edificios != null && viewLocal.edificios.Count > 0)
                {
                    for (int i = 0; i < viewLocal.edificios.Count; i++)
                    {
                        var seqGuid = Guid.NewGuid().ToString();
                        var seqIntegers = countObjetosFileStatic++;
                        var seq = seqGuid + seqIntegers.ToString();

                        // The building keeps this new file name, and its own SAVE writes to it.
                        viewLocal.edificios[i].fileNameData = $"{fullPath}_edificio_{seq}";
                        viewLocal.edificios[i].SAVE();
                    }
                }
                
                if (viewLocal != null && viewLocal.estradas.Count > 0)
                {
                    for (int i = 0; i < viewLocal.estradas.Count; i++)
                    {
                        var seqGuid = Guid.NewGuid().ToString();
                        var seqIntegers = countObjetosFileStatic++;
                        var seq = seqGuid + seqIntegers.ToString();
                        string fileNameEstrada = $"{fullPath}_estrada_{seq}";
                        int x0 = viewLocal.estradas[i].pntInicio.X;
                        int y0 = viewLocal.estradas[i].pntInicio.Y;
                        int x1 = viewLocal.estradas[i].pntFim.X;
                        int y1 = viewLocal.estradas[i].pntFim.Y;

                        FileStream fileSTREAM = new FileStream(fileNameEstrada, FileMode.Create, FileAccess.Write);
                        StreamWriter writerSTREAM = new StreamWriter(fileSTREAM);

                        // One field per line, as LOAD reads them back.
                        writerSTREAM.WriteLine("nome: estrada");
                        writerSTREAM.WriteLine("inicioX:" + x0.ToString());
                        writerSTREAM.WriteLine("inicioY:" + y0.ToString());
                        writerSTREAM.WriteLine("fimX:" + x1.ToString());
                        writerSTREAM.WriteLine("fimY:" + y1.ToString());

                        writerSTREAM.Close();
                        fileSTREAM.Close();

                        writerSTREAM.Dispose();
                        fileSTREAM.Dispose();

                    }
                }
            }
        }

        /// <summary>
        /// Parses one place starting at reader[index]. It reads base lines up to "endDadosBasicos",
        /// road lines up to "endEstradas", trees up to "endArvores" and buildings up to
        /// "endEdificios". On return, index points past the last marker found, so the caller can
        /// read several places from one list one after another.
        /// </summary>
        public static LocalGameMapaPlanetario LOAD_toLines(List<string> reader, ref int index)
        {
            int count = 0;
            LocalGameMapaPlanetario retorno = new LocalGameMapaPlanetario();
            List<string> nomeRecursosCompra = new List<string>();
            List<double> quantidadeRecursosCompra = new List<double>();

            //os dados básicos (interior dele: grid, arvores, edificios, e id..)
            var line="";
            string[] subs;
            // The marker line itself is not consumed here. The increment after SetCustoCompra
            // steps past it.
            while (index < reader.Count && reader[index] != ("endDadosBasicos") )
            {
                line = reader[index++];
                count++;

                if (line != null)
                {
                    subs = line.Split(new Char[] { ':' });

                    switch (subs[0])
                    {
                        case "planeta":
                            retorno.nomePlaneta = subs[1];
                            break;
                        case "nome":
                            retorno.Name = subs[1];
                            break;
                        case "FileNameImage":
                            retorno.FileNameImage = subs[1];
                            break;
                        case "posX":
                            retorno.pos2D.X = double.Parse(subs[1]);
                            break;
                        case "posY":
                            retorno.pos2D.Y = double.Parse(subs[1]);
                            break;
                        case "Pertence":
                            retorno.Pertence = subs[1];
                            break;
                        // Cost pairs are collected first and applied once after the loop, because
                        // SetCustoCompra replaces the whole cost list.
                        case "custoCompra":
                            nomeRecursosCompra.Add(subs[1]);
                            quantidadeRecursosCompra.Add(double.Parse(subs[2]));
                            break;
                        case "bonus":
                            string[] vectBon = line.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                            retorno.ADDBonus(vectBon[1].Trim(), double.Parse(vectBon[2]));
                            break;
                        case "estrada":
                            break;
                        default:
                            break;
                    }

                    // The marker is rebuilt after every base line once FileNameImage is known. If
                    // FileNameImage comes before posX, a marker is first made at (0, 0) and then
                    // replaced, and the one left after the last base line has the final position.
                    if(retorno.FileNameImage != null && retorno.FileNameImage != "")
                    {
                        retorno.imageLocal = new FastBitmapGDI(retorno.FileNameImage, retorno.pos2D.X, retorno.pos2D.Y, retorno.szImage.Width, retorno.szImage.Height);
                        retorno.imageLocal.AsANormalImage();
                    }
                    

                }
            }
            // Throws when a cost name is not found in Resource.ResourcesDefault().
            retorno.SetCustoCompra(nomeRecursosCompra, quantidadeRecursosCompra.ToArray());

            // The view must exist before ADDEstrada, ADDArvore and ADDEdificio are called.
            retorno.viewLocal = new View3D();
            index++;
            // A road line "estrada:3:4:8:4:" splits, with empty parts dropped, into ["estrada",
            // "3", "4", "8", "4"]. The bound Count - 1 leaves the final line of the list unread by
            // this loop.
            while (index < reader.Count - 1 && reader[(index)] != "endEstradas")
            {
                string[] vectorEstrada = reader[index].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                int x0 = int.Parse(vectorEstrada[1]);
                int y0 = int.Parse(vectorEstrada[2]);
                int x1 = int.Parse(vectorEstrada[3]);
                int y1 = int.Parse(vectorEstrada[4]);

                retorno.ADDEstrada(x0, y0, x1, y1);
                index++;
            }
            // The marker is skipped only when it is actually there, for example not when the list
            // ran out first.
            if(index < reader.Count && reader[index] == "endEstradas")
            {
                index++;
            }

            while (index < reader.Count - 1 && reader[(index)] != "endArvores")
            {
                // Arvore.LOAD_inLines moves index itself, and the loop then moves one more line
                // past each tree.
                var novaArvore = Arvore.LOAD_inLines(reader, ref index);
                retorno.ADDArvore(novaArvore);
                index++;
            }
            if(index < reader.Count && reader[index] == "endArvores")
            {
                index++;
            }

            while (index < reader.Count - 1 && reader[(index)] != "endEdificios")
            {
                // Same stepping as for trees: Building.LOAD_inLines moves index, then one more
                // line is skipped.
                var novoEdificio = Building.LOAD_inLines(reader, ref index);
                retorno.ADDEdificio(novoEdificio);
                index++;
            }
            if(index < reader.Count && reader[index] == "endEdificios")
            {
                index++;
            }

            // The main city is wrapped in a ViewCidade whose view shares this place's lists and
            // the loaded images. That view then replaces viewLocal.
            if (retorno.Name == "cidadePrincipal" )
            {
                ViewCidade viewCidade = new ViewCidade();
                viewCidade.view.arvores = retorno.arvores;
                viewCidade.view.edificios = retorno.edificios;
                viewCidade.view.estradas = retorno.estradas;
                viewCidade.view.images = retorno.viewLocal.images;
                retorno.viewLocal = viewCidade.view;
            }

            return retorno;
        }

        /// <summary>
        /// Writes the same base lines as SAVE, with the owner and the purchase cost, followed by
        /// the section markers that LOAD_toLines looks for.
        /// </summary>
        public List<string> SAVE_in_LINES()
        {
            var retorno = new List<string>();
            retorno.Add("planeta:" + nomePlaneta);
            retorno.Add("nome:" + Name);
            retorno.Add("FileNameImage:" + FileNameImage);
            retorno.Add("posX:" + pos2D.X);
            retorno.Add("posY:" + pos2D.Y);
            retorno.Add("Pertence:" + Pertence);
            foreach (var custo in resourcesCost)
            {
                retorno.Add("custoCompra:" + custo.Name + ":" + custo.Quantity);
            }

            if (bonusLocal != null)
            {
                if (bonusLocal.bonusProducao.Keys.Count > 0)
                {
                    foreach (var bdata in bonusLocal.bonusProducao)
                    {
                        retorno.Add("bonus: " + bdata.Key + ":" + bdata.Value);
                    }
                }
            }

            retorno.Add("endDadosBasicos");
            if (viewLocal == null)
            {
                retorno.Add("endEstradas");
                retorno.Add("endArvores");
                retorno.Add("endEdificios");
            }

            //os dados serializados:
            if (viewLocal != null)
            {
                //estradas:
                if( viewLocal.estradas != null && viewLocal.estradas.Count > 0)
                {
                    for (int i = 0; i < viewLocal.estradas.Count; i++)
                    {
                        // A road from (3, 4) to (8, 4) becomes "estrada:3:4:8:4:". The trailing
                        // colon produces an empty part that the loader drops.
                        var x0 = $"{viewLocal.estradas[i].pntInicio.X}:";
                        var y0 = $"{viewLocal.estradas[i].pntInicio.Y}:";
                        var x1 = $"{viewLocal.estradas[i].pntFim.X}:";
                        var y1 = $"{viewLocal.estradas[i].pntFim.Y}:";
                        var tagEstr = "estrada:";

                        var data = $"{tagEstr}{x0}{y0}{x1}{y1}";

                        retorno.Add(data);
                    }
                }
                retorno.Add("endEstradas");



                //arvores:
                if (viewLocal.arvores != null && viewLocal.arvores.Count > 0)
                {
                    for (int i = 0; i < viewLocal.arvores.Count; i++)
                    {
                        var seqGuid = Guid.NewGuid().ToString();
                        var seqIntegers = countObjetosFileStatic++;
                        var seq = seqGuid + seqIntegers.ToString();

                        // Each tree contributes whatever lines its SAVE_inLines returns. A null
                        // result adds nothing.
                        var arvIN = viewLocal.arvores[i].SAVE_inLines();
                        if(arvIN != null)
                        {
                            retorno.AddRange(arvIN);
                        }
                    }
                }
                retorno.Add("endArvores");

                if (viewLocal.edificios != null && viewLocal.edificios.Count > 0)
                {
                    for (int i = 0; i < viewLocal.edificios.Count; i++)
                    {
                        // Buildings that return null or no lines add nothing before
                        // "endEdificios".
                        var edifIN = viewLocal.edificios[i].SAVE_InLines();
                        if(edifIN != null &&edifIN.Count > 0)
                        {
                            retorno.AddRange(edifIN);
                        }
                    }
                }
                retorno.Add("endEdificios");
            }

            return retorno;
        }
        
        /// <summary>
        /// Replaces the cost list and then fills it from Resource.ResourcesDefault() by name. For
        /// example, one name with quantity 50 gives one Resource holding 50. Mismatched counts
        /// throw before anything is added. An unknown name throws after the earlier entries are
        /// already in the list.
        /// </summary>
        public void SetCustoCompra(List<string> nomesRecursos , params double[] quantidade)
        {
            resourcesCost = new List<Resource>();

            if(nomesRecursos.Count != quantidade.Length)
            {
                var ex = new Exception("desenvolvedor, voce tem que setar os resourcesCost e quantidade na mesma quantidade de items.");
                throw ex;
            }

            for (int i = 0; i < nomesRecursos.Count; i++)
            {
                //caso exista eu pego todo ele e seto a quantidade
                Resource resEncontrado = Resource.ResourcesDefault().Find(k =>k.Name == nomesRecursos[i]);
                if(resEncontrado != null)
                {
                    resEncontrado.SetQuantity(quantidade[i]);
                    resourcesCost.Add(resEncontrado);
                }
                else
                {
                    var ex = new Exception("desenvolvedor, o recurso: " + nomesRecursos[i] + " não existe, ou não foi listado na lista de resourcesCost default");
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Refuses when the current player already owns the place or another owner is set.
        /// Otherwise it checks each cost in order and stops at the first one the player cannot
        /// cover. On success it only sets Pertence. Resources are taken by ContabilizacaoDeCustos,
        /// which the caller runs afterwards.
        /// </summary>
        public bool ValidaConstrucao()
        {
            ModelPlayer currentPlayer = Game.game.CurrentPlayer;
            if(Pertence == currentPlayer.Name)
            {
                viewMapaPlanetario.mensagens.SendMessage("você já tem: " + Name + "!");
                return false;
            }
            if(Pertence != "nenhum")
            {
                viewMapaPlanetario.mensagens.SendMessage(Name + " já pertence a: " + Pertence + "!");
                return false;
            }

            var resources = currentPlayer.Inventario;

            for (int i = 0; i < resourcesCost.Count; i++)
            {
                if (!UtilAmazonia.ResourceTemSuficiente(resourcesCost[i].Name, resourcesCost[i].Quantity))
                {
                    viewMapaPlanetario.mensagens.SendMessage(string.Format(
                                                                            "voce nao tem recurso: {0} suficiente, são necessários: {1}, você tem: {2}"
                                                                            , resourcesCost[i].Name
                                                                            , resourcesCost[i].Quantity
                                                                            , UtilAmazonia.GetResource(resourcesCost[i].Name)
                                                                           ) );
                    return false;
                }
            }
            viewMapaPlanetario.mensagens.SendMessage("congratulações, você adquiriu: " + Name + "!");
            Pertence = currentPlayer.Name;

            return true;
        }

        /// <summary>
        /// Subtracts each cost from the inventory entry with the same name. Names missing from the
        /// inventory are skipped, and nothing stops a quantity from going below zero. For example,
        /// 120 held minus a cost of 50 leaves 70.
        /// </summary>
        public void ContabilizacaoDeCustos()
        {
            List<Resource> custos = resourcesCost;
            if (custos == null || custos.Count == 0)
            {
                return;
            }

            List<Resource> resources = Game.game.CurrentPlayer.Inventario;

            for (int i = 0; i < custos.Count; i++)
            {
                int index = resources.FindIndex(k => k.Name == custos[i].Name);
                if (index >= 0)
                {
                    resources[index].Quantity -= custos[i].Quantity;
                }
            }
        }

        /// <summary>
        /// Example: "local: &lt;Name&gt; pos: &lt;100,200&gt;".
        /// </summary>
        public override string ToString()
        {
            string dataStr = $"local: {Name} " + $"pos: <{pos2D.X},{pos2D.Y}>";
            return dataStr;
        }
        
        //propriedade static:
        public static List<string> lstFileNameImagesArvore = new List<string>() {"images tree/plantas tropicais/plavor.png",
                                                                                 "images tree/plantas tropicais/flatos.png",
                                                                                 "images tree/plantas tropicais/privia.png",
                                                                                };
        /// <summary>
        /// Shared counter appended to the GUID in object file names. It keeps counting across every
        /// place and save in the process.
        /// </summary>
        static int countObjetosFileStatic = 0;
        //testes manuais...
        public class Testes
        {
            /// <summary>
            /// Creating a Testes object runs the line-format round trip at once.
            /// </summary>
            public Testes ()
            {
                CenarioSaveLoadInLines();
            }

            /// <summary>
            /// Builds an interior with a grid image, six groves, two buildings and two equal roads.
            /// It writes the interior with SAVE_in_LINES and parses the result back with
            /// LOAD_toLines, without comparing the two.
            /// </summary>
            void CenarioSaveLoadInLines()
            {
                Game.isDebug = true;
                ViewMapaPlanetario viewMAPA = new ViewMapaPlanetario(@"edificios/editado fbx/mapa Terra 1.png");

                View3D view = new View3D();
                view.grid = GridCityImage.instance();

                FastBitmapGDI fastGrid = new FastBitmapGDI(view.grid.bmpGrid, 0, 0);
                fastGrid.AsANormalImage();

                view.images.Add(fastGrid);
                view.arvores = UtilAmazonia.BuildUmBosque(2, lstFileNameImagesArvore, view);
                view.arvores.AddRange(UtilAmazonia.BuildUmBosque(2, lstFileNameImagesArvore, view));
                view.arvores.AddRange(UtilAmazonia.BuildUmBosque(2, lstFileNameImagesArvore, view));
                view.arvores.AddRange(UtilAmazonia.BuildUmBosque(2, lstFileNameImagesArvore, view));
                view.arvores.AddRange(UtilAmazonia.BuildUmBosque(2, lstFileNameImagesArvore, view));
                view.arvores.AddRange(UtilAmazonia.BuildUmBosque(2, lstFileNameImagesArvore, view));

                view.edificios.Add(Building.Edificios()[1]);
                view.edificios.Add(Building.Edificios()[0]);

                view.estradas.Add(new MyGameOfResources3_0.main.City.RoadImage(new Point(0, 0), new Point(5, 0), true, view.grid));
                view.estradas.Add(new MyGameOfResources3_0.main.City.RoadImage(new Point(0, 0), new Point(5, 0), true, view.grid) );


                viewMAPA.locais.Add(new LocalGameMapaPlanetario());
                viewMAPA.locais[0].viewLocal = view;

                var retorno = viewMAPA.locais[0].SAVE_in_LINES();

                int index = 0;
                var endObj = LocalGameMapaPlanetario.LOAD_toLines(retorno, ref index);

            }


            /// <summary>
            /// Reads the place from the base file "Locais/fortress_67_68/fortress_67_68".
            /// </summary>
            void CenarioLoad()
            {
                LocalGameMapaPlanetario.LOAD("fortress_67_68", "Locais");
            }

            /// <summary>
            /// Writes to locais[0] without adding a place first, so the planet map built here must
            /// already hold one.
            /// </summary>
            void CenarioSave()
            {
                Game.isDebug = true;
                ViewMapaPlanetario viewMAPA = new ViewMapaPlanetario(@"edificios/editado fbx/mapa Terra 1.png");

                View3D view = new View3D();
                view.grid = GridCityImage.instance();

                FastBitmapGDI fastGrid = new FastBitmapGDI(view.grid.bmpGrid, 0, 0);
                fastGrid.AsANormalImage();

                view.images.Add(fastGrid);
                view.arvores = UtilAmazonia.BuildUmBosque(2, lstFileNameImagesArvore, view);

                viewMAPA.locais[0].viewLocal = view;
                viewMAPA.locais[0].SAVE("fortress_67_68", "Locais");
            }
        }
    }
}
