/*
 * Root game view: holds the player, the planets and the current views, builds the starting world,
 * and saves or loads it as plain text lines. Initiatize creates Terra with the main city, Marte
 * and a starship, and records both planets in the static Planeta.planetas list. SAVE writes the
 * player file and one block per planet, each closed by endUmPlaneta, then endPlanetas; LOAD reads
 * that layout back and merges planets into Planeta.planetas by name. The static game field,
 * Planeta.planetas and the two flags are shared by every caller, and Testes runs Initiatize before
 * SAVE and LOAD.
 */
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjectAuxProcessingImagesGameResources.images;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.main;
using ProjetoAmazonia.main.missoes;
using ProjetoAmazonia.objetos_game;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoJogoIsometrico1.game_itens;
using ProjetoJogoIsometrico1.infraestrutura;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using System.Collections.Generic;


using System.Windows.Forms;

namespace ProjetoJogoIsometrico1.Game
{
    public class Game : IView
    {

        /// <summary>
        /// While true, SAVE writes every planet, colonised or not.
        /// </summary>
        public static bool isDebug = true;
        /// <summary>
        /// When false, Initiatize builds the world but neither shows nor loops the city view, which
        /// Testes needs.
        /// </summary>
        public static bool isToRunningGame = true;
        public string Name { get; set; } = "Game main";
        public string Description { get; set; } = "View Root";
        public List<ObjetoGame> objetos { get; set; } = new List<ObjetoGame>();
        public List<FastBitmapGDI> images { get; set; } = new List<FastBitmapGDI>();
        public List<FastTextGDI> textos { get; set; } = new List<FastTextGDI>();
        public List<LocalGameMapaPlanetario> locaisDoJogo { get; set; } = new List<LocalGameMapaPlanetario>();
        public ModelPlayer Player { get; set; } = new ModelPlayer();
        /// <summary>
        /// Alias for Player, so setting either changes both; LOAD replaces the player through it.
        /// </summary>
        public ModelPlayer CurrentPlayer { get => Player; set => Player = value; }
        public GerenciadorDeHistoria GerenciadorDeHistoria { get; set; } = new GerenciadorDeHistoria();
        public Planeta CurrentPlanet { get; set; }
        public ViewMapaPlanetario CurrentMapaPlanetario { get; set; }
        public ViewInterplanetario viewInterplanetario { get; set; }

        public View3D CurrentView3D { get; set; }

        public ViewGDI CurrentViewGDI { get ; set; }

        public List<ModelPlayer> players = new List<ModelPlayer>();

        public int IndexCurrentLocal { get; set; }

        /// <summary>
        /// Static handle used by the missions and by Testes; they need it to be set before they
        /// run.
        /// </summary>
        public static Game game;
        public Game()
        { 
            
        }

        public SpawMissoes spawMissoes;
        /// <summary>
        /// Order matters: the player is initialised before its name and buildings are copied into
        /// the city, and view1 is initialised before its view is taken.
        /// </summary>
        public void Initiatize()
        {

            Player.Initialize();
            CurrentPlayer = Player;
            viewInterplanetario = new ViewInterplanetario();
            CurrentMapaPlanetario = new ViewMapaPlanetario(@"mapas planetarios/terra.png");
            Planeta terra = new Planeta("Terra", @"mapas planetarios/terra.png",
                new MyVetor(50, 50, 25));

            Planeta Marte = new Planeta("Marte", @"mapas planetarios/marte.png",
                new MyVetor(100, 150, 00));

            ViewCidade view1 = new ViewCidade();
            view1.Initiatize();


            LocalGameMapaPlanetario cidadePrincipal = new LocalGameMapaPlanetario("Nova Manaus",
                CurrentMapaPlanetario,
                @"edificios/editado fbx/umaFortaleza47736292.png",
                200,
                100);
            cidadePrincipal.viewLocal = view1.view;
            cidadePrincipal.Name = "cidadePrincipal";
            cidadePrincipal.Pertence = CurrentPlayer.Name;
            cidadePrincipal.viewLocal.Name = "cidadePrincipal";
            // Only a player that already has buildings puts them into the city's list.
            if (CurrentPlayer.Buildings.Count > 0)
            {
                cidadePrincipal.edificios.AddRange(CurrentPlayer.Buildings);
            }
            // Inserted at index 0, so the main city comes before any location Terra already had.
            terra.locais.Insert(0, cidadePrincipal);
            CurrentView3D = cidadePrincipal.viewLocal;

            // Planeta.planetas is static, so these entries outlive this Game and are what SAVE
            // writes and LOAD merges into.
            Planeta.planetas.Add(terra);
            Planeta.planetas.Add(Marte);

            terra.isAlreadyColonized = true;
            Marte.isAlreadyColonized = false;
            // Copies Terra's locations, the main city among them, into the planetary map view's
            // list.
            for (int i = 0; i < terra.locais.Count; i++)
            {
                CurrentMapaPlanetario.locais.Add(terra.locais[i]);
            }
            
            StarShip ship1 = new StarShip(@"starships/Atios/front/0001.png", @"starships/Atios/back/0001.png", new MyVetor(0, 0, 0), 2,100, viewInterplanetario);
            Player.ships.Add(ship1);
            // Shows the city view and then calls its Loop; this is skipped entirely when
            // isToRunningGame is false.
            if (isToRunningGame)
            {

                cidadePrincipal.viewLocal.Show();

                cidadePrincipal.viewLocal.Loop();
            }
            

        }

        /// <summary>
        /// Reads the player through ModelPlayer.LOAD, then loads all planet lines into memory
        /// before parsing them.
        /// </summary>
        public void LOAD(string fileNameDataPlayer, string fileNameDadosPlanetas)
        {
            CurrentPlayer = ModelPlayer.LOAD(fileNameDataPlayer);
            List<string> lines = new List<string>();

            System.IO.FileStream fs = new System.IO.FileStream(fileNameDadosPlanetas, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.StreamReader sr = new System.IO.StreamReader(fs);

            while (!sr.EndOfStream)
            {
                var line = sr.ReadLine();
                if (line != null)
                {
                    lines.Add(line);
                }
            }
            sr.Close();
            fs.Close();
            List<string> linesUmPlaneta = new List<string>();
            // Lines gather into linesUmPlaneta until an endUmPlaneta line, which is kept in the
            // block, and the block is parsed as one planet; endPlanetas stops the scan, and
            // anything after it is ignored.
            for (int i = 0; i < lines.Count; i++)
            {
                if(lines[i]=="endPlanetas")
                {
                    break;
                }
                linesUmPlaneta.Add(lines[i]);
                if (lines[i] == "endUmPlaneta")
                {
                    lines[i] = "";
                    int start = 0;
                    int index = -1;
                    // start begins at 0 for each block because linesUmPlaneta is cleared after
                    // every planet.
                    Planeta planeta = Planeta.LOAD_InLine(linesUmPlaneta, ref start);
                    // Planets are matched by name. For a known planet its locations are replaced
                    // and its other fields are kept, but for the colonised mark; unknown planets
                    // are appended.
                    index = Planeta.planetas.FindIndex((k) => k.name == planeta.name);
                    if (index >= 0)
                    {
                        // A planet gets its sites by being colonised, so one saved with sites was.
                        if (planeta.locais.Count > 0)
                        {
                            Planeta.planetas[index].isAlreadyColonized = true;
                        }
                        Planeta.planetas[index].locais.Clear();
                        Planeta.planetas[index].locais.AddRange(planeta.locais);
                    }
                    else
                    {
                        Planeta.planetas.Add(planeta);
                    }
                    linesUmPlaneta.Clear();
                }
            }
        }
        /// <summary>
        /// Writes the player's lines to fileDataPlayer and the planet blocks to fileDataPlanets,
        /// overwriting both, and returns the player lines to the caller.
        /// </summary>
        public List<string> SAVE(string fileDataPlayer, string fileDataPlanets)
        {

            List<string> lines = CurrentPlayer.SAVE_inLines();
            System.IO.FileStream fs = new System.IO.FileStream(fileDataPlayer, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            System.IO.StreamWriter Ws = new System.IO.StreamWriter(fs);
           
            for (int i = 0; i < lines.Count; i++)
            {
                Ws.WriteLine(lines[i]);
            }
            Ws.Close();
            fs.Close();
            Ws.Dispose();
            fs.Dispose();
            List<string> linesPlanets = new List<string>();
            for (int i=0;i<Planeta.planetas.Count;i++)
            {
                // A planet is written if it is colonised, or in any case while isDebug is true;
                // each block ends with endUmPlaneta for LOAD to split on.
                if(Planeta.planetas[i].isAlreadyColonized||(isDebug))
                {
                    linesPlanets.AddRange(Planeta.planetas[i].SAVE_InLine());
                    linesPlanets.Add("endUmPlaneta");
                }
            }
            // Closing marker, written even when no planet qualifies; LOAD stops reading at it.
            linesPlanets.Add("endPlanetas");

            System.IO.FileStream fs1 = new System.IO.FileStream(fileDataPlanets, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            System.IO.StreamWriter Ws1 = new System.IO.StreamWriter(fs1);
            for (int i = 0; i < linesPlanets.Count; i++)
            {
                Ws1.WriteLine(linesPlanets[i]);
            }
            Ws1.Close();
            fs1.Close();
            Ws1.Dispose();
            fs1.Dispose();
            return lines;
        }
        public void Loop()
        {
        }

        /// <summary>
        /// Round-trip check: builds the world without showing it, saves to the slot1 files under
        /// SAVE, then loads them back; Game.game must already be set.
        /// </summary>
        public class Testes
        {
            public Testes()
            {
                CenarioSAVE_LOAD();
            }

            private void CenarioSAVE_LOAD()
            {
                Game.isToRunningGame = false;
                Game.game.Initiatize();
                Game.game.SAVE("SAVE/slot1_player", "SAVE/slot1_planetas");
                Game.game.LOAD("SAVE/slot1_player", "SAVE/slot1_planetas");
            }
        }
    }
}
