/*
 * Holds the game's global settings as static fields, so one copy is shared by all code in the
 * process. Resource names map to image paths and prices through two lookups. Each lookup rebuilds
 * its dictionary on every call and returns a default when the name is absent. Tree templates,
 * planting and road bonus factors, grid placement and save paths are plain values read elsewhere.
 * ConfigMissoes keeps a shared mission list that starts empty.
 */
using ProjetoAmazonia.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Collections.Generic;

namespace ProjetoAmazonia.main
{
    public class ConfigGame
    {
        /// <summary>
        /// Mutable static that starts at zero; any assignment is seen by every reader in the
        /// process.
        /// </summary>
        public static int turnoCurrent = 0;

        public static string telaPlanetaTerra = "edificios/editado fbx/mapa Terra 1.png";

        public static System.Drawing.Point pntSizeGridLocal = new System.Drawing.Point(15, 15);
        public static System.Drawing.Point locationView3D = new System.Drawing.Point(0, 0);

        /// <summary>
        /// Three-component vector built from the array as given: x 20, y 200, z 20.
        /// </summary>
        public static MyVetor positionGrid = new MyVetor(new double[] { 20, 200, 20 });

        public static double precoComprarArvores = 1;

        public static double alturaArvoreMedia = 20;

        /// <summary>
        /// Seven templates. Every entry uses dims {20,20,20} and a zero position, since new
        /// double[3] is all zeros. ostrio.png appears in two entries with different descriptions
        /// and different last arguments, so an image path does not identify a template.
        /// </summary>
        public static List<Arvore> TemplateArvores = new List<Arvore>()
        {
                new Arvore(
                    "images tree/plantas tropicais/renomera.png",
                    "uma arvore resistente a secas",
                    new MyVetor(new double[]{20,20,20}), new MyVetor(new double[3]), 1.01
                ),
                new Arvore(
                    "images tree/plantas tropicais/ostrio.png",
                    "produz uma resina de alto valor",
                    new MyVetor(new double[]{20,20,20}), new MyVetor(new double[3]), 1.025
                ),
                 new Arvore(
                    "images tree/plantas tropicais/rustbenio.png",
                    "de crescimento muito rápido",
                    new MyVetor(new double[]{20,20,20}), new MyVetor(new double[3]), 1.5
                ),
                 new Arvore(
                    "images tree/plantas tropicais/vistosi.png",
                    "atinge alturas de mais de 50m",
                    new MyVetor(new double[]{20,20,20}), new MyVetor(new double[3]), 1.08
                ),
                 new Arvore(
                    "images tree/plantas tropicais/ostrio.png",
                    "contem resina utilizado no combate a mosquitos",
                    new MyVetor(new double[]{20,20,20}), new MyVetor(new double[3]), 3.15
                ),
                 new Arvore(
                    "images tree/plantas tropicais/privia.png",
                    "contem raízes com substâncias utilizadas na fabricação de medicamentos",
                    new MyVetor(new double[]{20,20,20}), new MyVetor(new double[3]), 1.1
                ),
                 new Arvore(
                    "images tree/plantas tropicais/flatos.png",
                    "tem frutas de alto valor comercial",
                    new MyVetor(new double[]{20,20,20}), new MyVetor(new double[3]), 1.25
                ),
        };

        /// <summary>
        /// The float literal 1.5f converts exactly to the double 1.5. A Plantar built with this
        /// factor plants (int)(5 * 1.5) = 7 trees.
        /// </summary>
        public static double factorPlantar = 1.5f;

        public static double quantidadeBonusEstrada = 5.0;

        /// <summary>
        /// Both save paths are relative, have no extension and share the "SAVE/slot1_" prefix.
        /// </summary>
        public static string fileNameSavePlayerData = "SAVE/slot1_player";
        public static string fileNameSavePlanetsData = "SAVE/slot1_planetas";

        /// <summary>
        /// Looks the name up in a dictionary built fresh on each call. A missing key throws
        /// KeyNotFoundException and a null key throws ArgumentNullException; both are caught and
        /// become the placeholder path. Example: "pedra" gives "resources/pedra.png", while "Pedra"
        /// gives "resources/noImage.png", because keys must match case and accents exactly.
        /// </summary>
        public static string GetFileNameImage(string nomeRecurso)
        {
            try
            {
                return LOAD_FILENAME_RESOURCES_INITIALS()[nomeRecurso];
            }
            catch (Exception)
            {

                return "resources/noImage.png";
            }


        }

        /// <summary>
        /// Keys are exact, case-sensitive strings, including the accented "crédito de carbono".
        /// "unidades armazenamento" and "novos recursos" map to the same placeholder that is
        /// returned for a miss, so the returned path does not tell those keys apart from unknown
        /// ones.
        /// </summary>
        static Dictionary<string, string> LOAD_FILENAME_RESOURCES_INITIALS()
        {
            return new Dictionary<string, string>() {
                    { "h2o", "resources/h2o.png" },
                    { "co2", "resources/co2.png" },
                    { "steel", "resources/steel.png" },
                    { "carvao", "resources/carvao.PNG" },
                    { "crédito de carbono", "resources/creditosCarbono.PNG" },

                    { "eletronicos", "resources/eletronicos.png" },
                    { "energia", "resources/energia.png" },
                    { "litio", "resources/litio.png" },
                    { "madeira", "resources/madeira.png" },

                    { "manufatura", "resources/manufaturas.png" },
                    { "minerio", "resources/minerioFerro.png" },
                    { "pedra", "resources/pedra.png" },
                    { "pessoa", "resources/pessoa.png" },
                    { "terra", "resources/arado.png" },
                    { "alimento", "resources/alimento.png" },
                    { "worker bot", "resources/workerBot.png" },
                    { "unidades armazenamento", "resources/noImage.png" },
                    { "novos recursos", "resources/noImage.png" },
                    { "arvores", "images tree/plantas tropicais/rustbenio.png" },

                    //ALIMENTOS_DISPONIVEIS
                    { "alimento abobora", "resources/alimentos/alimentoAbobora.png" },
                    { "alimento acelga", "resources/alimentos/alimentoAcelga.png" },
                    { "alimento aipo", "resources/alimentos/alimentoAipo.png" },
                    { "alimento alho", "resources/alimentos/alimentoAlho.png" },
                    { "alimento beringela", "resources/alimentos/alimentoBeringela.png" },
                    { "alimento beterraba", "resources/alimentos/alimentoBeterraba.png" },
                    { "alimento brocolis", "resources/alimentos/alimentoBrocolis.png" },
                    { "alimento cebola", "resources/alimentos/alimentoCebola.png" },
                    { "alimento cenoura", "resources/alimentos/alimentoCenoura.png" },
                    { "alimento pimentao", "resources/alimentos/alimentoPimentao.png" },
                    { "alimento repolho", "resources/alimentos/alimentoRepolho.png" },
                    { "alimento tomate", "resources/alimentos/alimentoTomate.png" },
            };
        }

        /// <summary>
        /// Follows the same pattern as GetFileNameImage: a fresh dictionary per call, with any
        /// lookup exception turned into -1. A negative result therefore marks a name with no price.
        /// For example, "arvores" has an image entry but no price, so it returns -1.
        /// </summary>
        public static double GetPriceResource(string nomeRecurso)
        {
            try
            {
                return LOAD_PRECOS_RESOURCES_INITIALS()[nomeRecurso];
            }
            catch (Exception)
            {

                return -1;
            }
        }

        /// <summary>
        /// Prices are doubles, and several are fractional, such as "alimento" at 1.5 and "alimento
        /// cebola" at 4.6. The twelve "alimento ..." food keys are the same as those in the image
        /// table, and their prices rise from 1 for abobora to 8 for tomate.
        /// </summary>
        static Dictionary<string, double> LOAD_PRECOS_RESOURCES_INITIALS()
        {
            return new Dictionary<string, double>() {
                { "h2o", 2 },
                { "co2", 10 },
                { "steel", 5 },
                { "crédito de carbono",1 },
                { "carvao", 30 },

                { "eletronicos", 100 },
                { "energia", 26 },
                { "litio", 200 },
                { "madeira", 30 },

                { "manufatura", 45 },
                { "minerio", 20 },
                { "pedra", 30 },
                { "pessoa", 7 },
                { "terra", 10 },
                { "alimento", 1.5},
                { "worker bot", 30 },
                { "unidades armazenamento", 100 },
                { "novos recursos", 10000 },
            
                //alimentos disponíveis

                { "alimento abobora", 1 },
                { "alimento acelga", 1.5 },
                { "alimento aipo", 2 },
                { "alimento alho", 2.2 },
                { "alimento beringela", 3 },
                { "alimento beterraba", 3.5 },
                { "alimento brocolis", 4 },
                { "alimento cebola", 4.6 },
                { "alimento cenoura", 5 },
                { "alimento pimentao", 6.2 },
                { "alimento repolho", 7 },
                { "alimento tomate", 8 },
                    };
        }
    }

    /// <summary>
    /// A process-wide static list that is created empty; nothing here adds missions to it.
    /// </summary>
    public class ConfigMissoes
    {
        public static List<ProjetoJogoIsometrico1.Game.UmaMissao> missoes = new List<ProjetoJogoIsometrico1.Game.UmaMissao>();
    }
}
