/*
 * Keeps one player's state: buildings, trees, ships, inventory, bonus upgrades, planetary data and
 * missions. Resource amounts such as cash are read through UtilAmazonia rather than from
 * Inventario. SAVE_inLines writes the player as text sections in a fixed order: basic data,
 * planetary data, ships, buildings, trees, resources and bonuses. Each item is followed by its own
 * end line, and each section by a closing line. LOAD reads a file back in that same order, so the
 * two must change together. Initialize credits the starting resources and places the first
 * building.
 */
namespace ProjetoAmazonia.game_items;

using System;
using System.Collections.Generic;
using System.Linq;
using global::ProjetoAmazonia.Utils;
using ProjetoAmazonia.objetos_game;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using System.IO;
using RenderGDIFast.main;
using System.Drawing.Design;
using ProjetoAmazonia.Views;
using ProjectRecursos.main;

public class ModelPlayer
{

    /// <summary>
    /// Its constructor builds a sample player on the game's current player, writes it to the file
    /// "jogador1" in the working directory and reads it back with LOAD.
    /// </summary>
    public class Testes
    {
        public Testes()
        {
            CenarioSalvarDadosJogador();
        }
        private void CenarioSalvarDadosJogador()
        {
            // This is the live current player, so the ships, trees, buildings and bonuses added
            // below stay on it after the scenario runs.
            ModelPlayer player1 = ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer;

            UtilAmazonia.ResourceCredita("pedra", 200);
            UtilAmazonia.ResourceCredita("madeira", 500);


            View3D view = new View3D();

            LoadUmLocal();
            player1.ships.Add(
                new StarShip(
                "starships/Atios/front/0001.png",
                "starships/Atios/back/0001.png",
                new ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor(new double[3]),
                1,
                100,
                view
                )
                );
            player1.ships.Add(
                new StarShip(
               "starships/Atios/front/0001.png",
               "starships/Atios/back/0001.png",
               new ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor(new double[3]),
               1,
               100,
               view
               )
               );

            player1.arvores.Add(
                new Arvore(
                    "images tree/plantas tropicais/baque.png",
                    new ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor(20, 20, 20),
                    player1,
                    new ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor(15, 15, 15)
                    )
                 );
            player1.arvores.Add(
                 new Arvore(
                     "images tree/plantas tropicais/baque.png",
                     new ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor(20, 20, 20),
                     player1,
                     new ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor(15, 15, 15)
                     )
                  );
            player1.arvores.Add(
                 new Arvore(
                     "images tree/plantas tropicais/baque.png",
                     new ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor(20, 20, 20),
                     player1,
                     new ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor(15, 15, 15)
                     )
                  );

            // Indexes the Building.Edificios() result directly, so that list needs at least two
            // entries.
            player1.Buildings.Add(Building.Edificios()[0]);
            player1.Buildings.Add(Building.Edificios()[1]);

            // Two "pedra" bonuses, so BonusUpgradeDePesquisas("pedra") for this player gives 1 ×
            // 150 × 300 = 45000.
            player1.bonusUpgrades.Add(new BonusGeneric("pedra", 150));
            player1.bonusUpgrades.Add(new BonusGeneric("pedra", 300));

            List<string> lines = player1.SAVE_inLines();
            System.IO.FileStream f = new System.IO.FileStream("jogador1", System.IO.FileMode.Create, System.IO.FileAccess.Write);
            System.IO.StreamWriter writer = new System.IO.StreamWriter(f);
            // Writes one line per entry, the layout LOAD reads back.
            for (int i = 0; i < lines.Count; i++)
            {
                writer.WriteLine(lines[i]);
            }
            writer.Close();
            f.Close();
            writer.Dispose();
            f.Dispose();

            ModelPlayer player2 = LOAD("jogador1");

        }

        /// <summary>
        /// Builds a map view from the Terra map image, with the city grid as its first image, trees
        /// built from the three names in lstFileNameImagesArvore and two buildings. It attaches
        /// that view to the map's first local.
        /// </summary>
        private ViewMapaPlanetario LoadUmLocal()
        {

            ViewMapaPlanetario local1 = new ViewMapaPlanetario("edificios/editado fbx/mapa Terra 1.png");
            View3D viewLocal1 = new View3D();
            viewLocal1.grid = GridCityImage.instance();
            FastBitmapGDI imageGrid = new FastBitmapGDI(viewLocal1.grid.bmpGrid,0,0);
            imageGrid.AsANormalImage();
            viewLocal1.images.Add(imageGrid);
            viewLocal1.arvores = UtilAmazonia.BuildUmBosque(2, lstFileNameImagesArvore, viewLocal1);
            viewLocal1.edificios.Add(Building.Edificios()[1]);
            viewLocal1.edificios.Add(Building.Edificios()[0]);

            local1.locais.Add(new LocalGameMapaPlanetario());
            local1.locais[0].viewLocal = viewLocal1;

            return local1;

        }
        private static List<string> lstFileNameImagesArvore = new List<string>()
        {
            "images tree/plantas tropicais/plavor.png",
            "images tree/plantas tropicais/flatos.png",
            "images tree/plantas tropicais/privia.png"
        };

    }

    public List<ProjetoJogoIsometrico1.Game.UmaMissao> missoes = new List<UmaMissao>();
    public Views.Controls.ctrlDiario diarioLog;

    /// <summary>
    /// Looks up the planet named "Terra" on every access and returns its first local. Without such
    /// a planet, Find gives null and the access throws NullReferenceException.
    /// </summary>
    public ProjetoAmazonia.objetos_game.LocalGameMapaPlanetario localCidadePrincipal
    {
        get
        {
            return ProjetoAmazonia.main.Planeta.
                planetas.Find(k => k.name == "Terra").locais[0];
        }

    }

    public List<Building> Buildings
    {
        get;
        set;
    } = new List<Building>();
    public List<Arvore> arvores
    {
        get; set;
    } = new List<Arvore>();
    public List<StarShip> ships
    {
        get;
        set;
    } = new List<StarShip>();
    public string Name
    {
        get;
        set;
    } = "Hommer";

    public double CreditosDeCarbonoPorTurno
    {
        get;
        set;
    }
    /// <summary>
    /// Read from the resource store under "crédito de carbono", not from Inventario; SAVE_inLines
    /// writes it, but LOAD skips it.
    /// </summary>
    public double cash
    {
        get
        {
            return UtilAmazonia.GetResource("crédito de carbono");
        }
    }
    /// <summary>
    /// The cast truncates the "pessoa" amount toward zero, so 3.7 gives 3. The Inventario check
    /// only tests for a null list, because the amount is not read from that list.
    /// </summary>
    public int PontosDePesquisas
    {
        get
        {
            if (Inventario != null)
            {
                return (int)UtilAmazonia.GetResource("pessoa");
            }

            return 0;
        }
    }
    public int PontosDeVitoria;

    public List<Resource> Inventario
    { get; set; } = new List<Resource>();

    /// <summary>
    /// Credits the starting resources through UtilAmazonia and adds more in debug mode. Then it
    /// replaces Buildings with a single "fazenda" at tile (3,5), whose position is the city grid's
    /// vector at that tile. If no building is named "fazenda", Find gives null and the tile
    /// assignment throws.
    /// </summary>
    public void Initialize()
    {
        UtilAmazonia.ResourceCredita("madeira", 100);
        UtilAmazonia.ResourceCredita("pedra", 100);
        UtilAmazonia.ResourceCredita("crédito de carbono", 100);
        UtilAmazonia.ResourceCredita("h2o", 50);
        UtilAmazonia.ResourceCredita("pessoa", 3);
        UtilAmazonia.ResourceCredita("worker bot", 2);
        UtilAmazonia.ResourceCredita("arvores", 1);

        // debug
        if (ProjetoJogoIsometrico1.Game.Game.isDebug)
        {
            UtilAmazonia.ResourceCredita("madeira", 5000);
            UtilAmazonia.ResourceCredita("pedra", 5000);
            UtilAmazonia.ResourceCredita("manufatura", 20);
            UtilAmazonia.ResourceCredita("energia", 50);
            UtilAmazonia.ResourceCredita("h2o", 100);
            UtilAmazonia.ResourceCredita("co2", 200);
            UtilAmazonia.ResourceCredita("terra", 20);
        }

        
        this.Buildings = new List<Building>();
        Building fazenda = Building.Edificios().Find(k => k.Name == "fazenda");
        fazenda.posXTile = 3;
        fazenda.posYTile = 5;
        fazenda.position = GridCityImage.instance().vectorsGrid[fazenda.posXTile, fazenda.posYTile];
        this.Buildings.Add(fazenda);

    }

    /// <summary>
    /// Reads the sections in the order SAVE_inLines writes them. Numbers are parsed with the
    /// current culture, matching the culture-dependent ToString calls in SAVE_inLines, so a file
    /// round-trips when written and read under the same decimal separator.
    /// </summary>
    public static ModelPlayer LOAD(string fileNameData)
    {
        ModelPlayer result = new ModelPlayer();
        System.IO.FileStream f = new System.IO.FileStream(fileNameData,
            System.IO.FileMode.Open,
            System.IO.FileAccess.Read);
        using System.IO.StreamReader reader = new System.IO.StreamReader(f);
        int readOnLine = 0;
        List<string> lines = new List<string>();

        // The first loop stops on "endBasicDatasPlayer:end" because it compares only the part
        // before ':'.
        string[] parts = reader.ReadLine().Split(new char[] { ':' });
        while (!reader.EndOfStream
            && parts[0] != "endBasicDatasPlayer")
        {
            switch (parts[0])
            {
                case "nome":
                    result.Name = parts[1];
                    // Also renames the game's current player, not only the returned object.
                    ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.Name = parts[1];
                    readOnLine++;
                    break;
                case "cash":
                    readOnLine++;
                    break;
                case "creditosTurno":
                    result.CreditosDeCarbonoPorTurno = double.Parse(parts[1]);
                    readOnLine++;
                    break;
                case "pontosVitoria":
                    result.PontosDeVitoria = int.Parse(parts[1]);
                    readOnLine++;
                    break;
            }
            parts = reader.ReadLine().Split(new char[] { ':' });
        }

        string key = "";
        List<string> lines2 = new List<string>();
        // Collects lines up to and including the "endDadosPlanetarios" line;
        // DadosPlanetarios.LOAD_inLines skips that terminator through its default case.
        while (!reader.EndOfStream && parts[0] != "endDadosPlanetarios")
        {
            key = reader.ReadLine();
            lines2.Add(key);
            parts = key.Split(new char[] { ':' });
        }
        result.DataPlanetario = ModelPlayer.DadosPlanetarios.LOAD_inLines(lines2);



        // Each pass gathers one ship's lines, including its "endUmShip" line, which
        // StarShip.LOAD_inLines ignores, and then resets key so the next pass can start. With no
        // ships, the first line read is "endShips" and the loop ends at once.
        while (key != "endShips")
        {
            lines.Clear();
            while (!reader.EndOfStream && key != "endUmShip" && key != "endShips")
            {
                key = reader.ReadLine();
                lines.Add(key);
            }
            if (key == null || key == "endShips" || key == "")
            {
                break;
            }
            key = "";
            StarShip ship = StarShip.LOAD_inLines(lines);
            if (ship != null)
            {
                result.ships.Add(ship);
            }

        }

        key = "";
        result.Buildings = new List<Building>();
        while (key != "endEdificios")
        {
            lines.Clear();
            // Reset for each building because it goes by ref to Building.LOAD_inLines together
            // with a freshly filled lines list.
            readOnLine = 0;
            while (!reader.EndOfStream && key != "endUmEdificio" && key != "endEdificios")
            {
                key = reader.ReadLine();
                lines.Add(key);
            }
            if (key == "endEdificios" || key == null || key == "")
            {
                break;
            }

            key = "";
            Building building = Building.LOAD_inLines(lines, ref readOnLine);
            if (building != null)
            {
                result.Buildings.Add(building);
            }

        }

        // Trees and then resources follow the same per-item pattern as buildings, each ending at
        // its own section line.
        result.arvores = new List<Views.Arvore>();
        while (!reader.EndOfStream && key != "endArvores")
        {
            readOnLine = 0;
            lines.Clear();
            while (!reader.EndOfStream && key != "endUmaArvore" && key != "endArvores")
            {
                key = reader.ReadLine();
                lines.Add(key);
            }
            if (key == "endArvores" || key == null || key == "")
            {
                break;
            }
            key = "";
            Arvore arvore = Arvore.LOAD_inLines(lines, ref readOnLine);
            result.arvores.Add(arvore);
        }

        result.Inventario = new List<Resource>();
        while (!reader.EndOfStream && key != "endRecursos")
        {
            readOnLine = 0;
            lines.Clear();
            while (!reader.EndOfStream && key != "endUmRecurso" && key != "endRecursos")
            {
                key = reader.ReadLine();
                lines.Add(key);
            }
            if (key == "endRecursos" || key == null || key == "")
            {
                break;
            }
            key = "";
            Resource resource = Resource.LOAD_InLines(lines, ref readOnLine);
            result.Inventario.Add(resource);
        }

        // Bonus lines are "name:valor" pairs with no per-item end line, read until "endBonus".
        result.bonusUpgrades = new List<BonusGeneric>();
        while (!reader.EndOfStream && key != "endBonus")
        {
            key = reader.ReadLine();
            if (key == "endBonus")
            {
                break;
            }
            string[] bonusItem = key.Split(new char[] { ':' });
            BonusGeneric bn = new BonusGeneric(bonusItem[0], double.Parse(bonusItem[1]));

            result.bonusUpgrades.Add(bn);
        }

        return result;
    }

    /// <summary>
    /// Writes every section's closing line even when its list is empty, and LOAD depends on those
    /// lines to find where each section ends.
    /// </summary>
    public List<string> SAVE_inLines()
    {
        List<string> result = new List<string>();

        string nome = "nome:" + this.Name;
        string cash = "cash:" + this.cash.ToString();
        string creditosTurno = "creditosTurno:" + CreditosDeCarbonoPorTurno.ToString();
        string pontosVitoria = "pontosVitoria:" + this.PontosDeVitoria.ToString();

        result.Add(nome);
        result.Add(cash);
        result.Add(creditosTurno);
        result.Add(pontosVitoria);

        // Carries ":end" so it splits like the other basic lines; LOAD matches only the part
        // before ':'.
        result.Add("endBasicDatasPlayer:end");

        List<string> lines = this.DataPlanetario.SAVE_inLines();
        result.AddRange(lines);
        result.Add("endDadosPlanetarios");

        

        if (this.ships.Count > 0)
        {
            for (int i = 0; i < this.ships.Count; i++)
            {
                List<string> lines2 = this.ships[i].SAVE_inLines();
                result.AddRange(lines2);
                result.Add("endUmShip");

            }
        }
        result.Add("endShips");
        if (this.Buildings != null)
        {
            for (int i = 0; i < this.Buildings.Count; i++)
            {
                List<string> lines2 = this.Buildings[i].SAVE_InLines();
                result.AddRange(lines2);
                result.Add("endUmEdificio");
            }
        }
        result.Add("endEdificios");

        if (this.arvores != null)
        {
            for (int i = 0; i < this.arvores.Count; i++)
            {
                List<string> lines2 = this.arvores[i].SAVE_inLines();
                result.AddRange(lines2);
                result.Add("endUmaArvore");
            }
        }
        result.Add("endArvores");

        if (this.Inventario != null)
        {
            for (int i = 0; i < this.Inventario.Count; i++)
            {
                List<string> lines2 = this.Inventario[i].SAVE_InLines();
                result.AddRange(lines2);
                result.Add("endUmRecurso");
            }
        }
        result.Add("endRecursos");

        if (this.bonusUpgrades != null)
        {
            for (int i = 0; i < this.bonusUpgrades.Count; i++)
            {
                string name = this.bonusUpgrades[i].Name;
                string valor = this.bonusUpgrades[i].Valor.ToString();
                result.Add(name + ":" + valor);
            }
        }
        result.Add("endBonus");

        return result;
    }

    /// <summary>
    /// Starts from 1 and multiplies in the Valor of every bonus whose Name contains nomeRecurso as
    /// a substring. A bonus with "alimento" in its name also applies to any resource with
    /// "alimento" in its name. With no match it returns 1, so the result can be used directly as a
    /// factor.
    /// </summary>
    public double BonusUpgradeDePesquisas(string nomeRecurso)
    {
        double multiply = 1;
        if (bonusUpgrades.Count > 0)
        {
            for (int v = 0; v < bonusUpgrades.Count; v++)
            {
                if (bonusUpgrades[v].Name.Contains(nomeRecurso) ||
                         (bonusUpgrades[v].Name.Contains("alimento") &&  nomeRecurso.Contains("alimento")))
                {
                    multiply *= bonusUpgrades[v].Valor;
                }
            }

        }
        return multiply;
    }

    /// <summary>
    /// Planet-wide figures saved inside the player file, with defaults of 39, 10^10 and 10^5.
    /// </summary>
    public class DadosPlanetarios
    {
        public double temperaturaGlobal = 39;
        public double gasCarbonicoNaAtmosfera = Math.Pow(10, 10);
        public double quantidadeDeArvores = Math.Pow(10, 5);

        /// <summary>
        /// Writes the tree count under the key "qtdArvores", which LOAD_inLines expects.
        /// </summary>
        public List<string> SAVE_inLines()
        {
            return new List<string>
            {
                "temperaturaGlobal:"+this.temperaturaGlobal.ToString(),
                "gasCarbonicoNaAtmosfera:"+gasCarbonicoNaAtmosfera.ToString(),
                "qtdArvores:"+quantidadeDeArvores.ToString()
            };
        }

        /// <summary>
        /// Starts from the defaults and overwrites only fields whose key appears. Other lines,
        /// including ones without ':', fall to the default case before parts[1] is read.
        /// </summary>
        public static DadosPlanetarios LOAD_inLines(List<string> lines)
        {
            DadosPlanetarios data = new DadosPlanetarios();
            for(int i = 0; i < lines.Count; i++)
            {
                string[] parts = lines[i].Split(new char[] { ':' });
                switch (parts[0])
                {
                    case "temperaturaGlobal":
                        data.temperaturaGlobal = double.Parse(parts[1]);
                        break;
                    case "gasCarbonicoNaAtmosfera":
                        data.gasCarbonicoNaAtmosfera = double.Parse(parts[1]);
                        break;
                    case "qtdArvores":
                        data.quantidadeDeArvores = double.Parse(parts[1]);
                        break;
                    default: break;
                }
            }

            return data;
        }
    }

    public ModelPlayer.DadosPlanetarios DataPlanetario
    {
        get;
        set;
    } = new DadosPlanetarios();
    

    public List<BonusGeneric> bonusUpgrades = new List<BonusGeneric>();
}
