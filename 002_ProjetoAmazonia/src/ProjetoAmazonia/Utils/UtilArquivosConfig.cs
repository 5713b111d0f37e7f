/*
 * Builds farm production equations for a fixed set of foods and saves each one to its own .DAT
 * file under "equacoes/". A nested test class loads one of those files back. Each equation pairs a
 * list of input resource names with quantities in the same order, plus one product and its output
 * amount. SetEquacaoAlimento has two overloads: one takes explicit water and CO2 amounts, and the
 * other draws its inputs from a seeded random generator.
 */
using ProjetoAmazonia.game_items;
using System;

namespace ProjetoAmazonia.Utils
{
    public class UtilArquivosConfig
    {
        public class Testes
        {
            /// <summary>
            /// Constructing Testes runs only the load scenario, not the save scenario.
            /// </summary>
            public Testes()
                => CenarioCarregarDados();

            private void CenarioSalvarDados()
                => SalvarEquacoesDeProducaoFazenda();

            /// <summary>
            /// Reads a file that SalvarEquacoesDeProducaoFazenda writes, so that method must have
            /// run first for the file to exist.
            /// </summary>
            private void CenarioCarregarDados()
                => EquacaoDeProducao.LOAD("equacoes/alimentoAbobora.DAT");
        }

        public static void SalvarEquacoesDeProducaoFazenda()
        {
            // Three-argument calls bind to the seeded overload: here 150 is the random seed and
            // 100 is the product amount.
            EquacaoDeProducao tomate = SetEquacaoAlimento("alimento tomate", 150, 100);
            tomate.SAVE("equacoes/alimentoTomate.DAT");

            EquacaoDeProducao repolho = SetEquacaoAlimento("alimento repolho", 50, 150);
            repolho.SAVE("equacoes/alimentoRepolho.DAT");

            EquacaoDeProducao pimentao = SetEquacaoAlimento("alimento pimentao", 2000, 100);
            pimentao.SAVE("equacoes/alimentoPimentao.DAT");

            EquacaoDeProducao cenoura = SetEquacaoAlimento("alimento cenoura", 1500, 150);
            cenoura.SAVE("equacoes/alimentoCenoura.DAT");

            // Four-argument calls bind to the explicit overload: cebola produces 2 units from 5
            // h2o, 1 terra and 50 co2.
            EquacaoDeProducao cebola = SetEquacaoAlimento("alimento cebola", 2, 5, 50);
            cebola.SAVE("equacoes/alimentoCebola.DAT");

            EquacaoDeProducao brocolis = SetEquacaoAlimento("alimento brocolis", 20, 20, 100);
            brocolis.SAVE("equacoes/alimentoBrocolis.DAT");

            EquacaoDeProducao beterraba = SetEquacaoAlimento("alimento beterraba", 5, 50, 15);
            beterraba.SAVE("equacoes/alimentoBeterraba.DAT");

            EquacaoDeProducao beringela = SetEquacaoAlimento("alimento beringela", 100, 5, 15);
            beringela.SAVE("equacoes/alimentoBeringela.DAT");

            EquacaoDeProducao abobora = SetEquacaoAlimento("alimento abobora", 20, 10, 15);
            abobora.SAVE("equacoes/alimentoAbobora.DAT");

            EquacaoDeProducao acelga = SetEquacaoAlimento("alimento acelga", 15, 10, 10);
            acelga.SAVE("equacoes/alimentoAcelga.DAT");

            EquacaoDeProducao aipo = SetEquacaoAlimento("alimento aipo", 30, 15, 3);
            aipo.SAVE("equacoes/alimentoAipo.DAT");

            EquacaoDeProducao alho = SetEquacaoAlimento("alimento alho", 11, 5, 10);
            alho.SAVE("equacoes/alimentoAlho.DAT");
        }

        public static EquacaoDeProducao SetEquacaoAlimento(string recursoProduz, double quantidadeProduz,
             double quantidadesH2O, double quantidadeCO2)
        {
            // Names must stay in the same order as the quantities passed to AddQuantidades, and
            // terra is always fixed at 1.
            string[] recursos = { "h2o", "terra", "co2" };

            EquacaoDeProducao specificEquacao = new EquacaoDeProducao();
            specificEquacao.AddRecursos(recursos);
            specificEquacao.AddQuantidades(new double[] { quantidadesH2O, 1, quantidadeCO2 });
            specificEquacao.AddResoucePRODUTO(recursoProduz, quantidadeProduz);

            return specificEquacao;
        }
        public static EquacaoDeProducao SetEquacaoAlimento(string recursoProduz, int seedRandom, double quantidadeProduz)
        {
            System.Random rand = new System.Random(seedRandom);
            // The fourth input resource is picked from the default list by the seeded generator,
            // so its name depends on the seed.
            Resource resourceRand = Resource.ResourcesDefault()[rand.Next(Resource.ResourcesDefault().Count)];
            string[] recursos = { "h2o", "terra", "co2", resourceRand.Name };

            EquacaoDeProducao specificEquacao = new EquacaoDeProducao();
            specificEquacao.AddRecursos(recursos);
            // Random.Next upper bounds are exclusive, so h2o falls in 20–39, co2 in 15–29 and the
            // fourth resource in 0–9. These draws come after the resource pick, which fixes their
            // values for a given seed.
            specificEquacao.AddQuantidades(new double[] { rand.Next(20, 40), 1,
                rand.Next(15, 30), rand.Next(10) });
            specificEquacao.AddResoucePRODUTO(recursoProduz, quantidadeProduz);

            return specificEquacao;
        }
    }
}
