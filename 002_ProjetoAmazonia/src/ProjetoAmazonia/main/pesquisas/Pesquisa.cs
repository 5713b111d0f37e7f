/*
 * A research project. The parameterized constructor starts a project only when there are more
 * research-center buildings than running projects. It sets the start time and a duration that
 * shrinks with the number of people, and otherwise marks the project invalid. The constructor does
 * not add the project to pesquisasEmAndamento. GerenciadorPesquisas lowers countCentrosPesquisa
 * when a project finishes. LOAD builds a project template from a colon-separated text file.
 */
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.game_items.edificios;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoAmazonia.Views.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static System.Net.Mime.MediaTypeNames;

namespace ProjetoAmazonia.main.pesquisas
{
    public class Pesquisa
    {
        public int id = 0;
        /// <summary>
        /// Number of research centers currently busy, shared by all projects.
        /// </summary>
        public static int countCentrosPesquisa = 0;
        public static List<Pesquisa> pesquisasEmAndamento = new List<Pesquisa>();
        public string name;
        public string description;
        public List<BonusProdutction> rewards = new List<BonusProdutction>();
        public List<BonusGeneric> bonusUpgrades = new List<BonusGeneric>();
        public int pontosDeVitoria = 0;
        public long tempoTotalDaPesquisa;
        public long tempoInicio;
        public double pontosDePesquisa = 0;

        public bool isValidPesquisa = true;
        public Pesquisa(string nome, string description, long timeToCompletInMinutes, List<BonusGeneric> bonusPesquisasUpgrades, params BonusProdutction[] recompensas)
        {
            // Example: 2 centers with 1 busy gives 1 > 0, so the project starts and the counter
            // becomes 2.
            if (UtilAmazonia.GetQtdBuildings("centro de pesquisa industrial") - Pesquisa.countCentrosPesquisa > 0)
            {
                countCentrosPesquisa++;
                name = nome;
                this.description = description;
                this.tempoInicio = ProjetoJogoIsometrico1.Game.UmaMissao.GetTimeTotal();
                this.rewards = recompensas.ToList();
                this.bonusUpgrades = bonusPesquisasUpgrades;
                this.pontosDePesquisa = UtilAmazonia.GetResource("pessoa");
                // Duration is inversely proportional to people. Example: 10 minutes with 20 people
                // gives 600000/20 = 30000 ms, with any fraction truncated by the cast.
                this.tempoTotalDaPesquisa = (long)(timeToCompletInMinutes * 60L * 1000L / pontosDePesquisa);
            }
            else
                isValidPesquisa = false;
        }

        /// <summary>
        /// Used by LOAD. It does not touch countCentrosPesquisa, and tempoInicio stays 0.
        /// </summary>
        public Pesquisa()
        {

        }

        /// <summary>
        /// Each line is "key:value" with keys nome, descricao, tempo (minutes), pontosDeVitoria,
        /// recompensas and bonus. Unknown keys are ignored. "recompensas:N" and "bonus:N" are each
        /// followed by N lines of "name:amount". Only the text between the first and second colon
        /// is kept as a value.
        /// </summary>
        public static Pesquisa LOAD(string fileNameText)
        {
            Pesquisa p = new Pesquisa();

            FileStream fs = new FileStream(fileNameText, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs);

            while (!sr.EndOfStream)
            {
                string[] lineDeterminada = sr.ReadLine().Split(new char[] { ':' });
                switch (lineDeterminada[0])
                {
                    case "nome":
                        p.name = lineDeterminada[1];
                        break;
                    case "descricao":
                        p.description = lineDeterminada[1];
                        break;
                    case "tempo":
                        // Minutes are multiplied in int before being stored as long; 5 gives
                        // 300000 ms.
                        p.tempoTotalDaPesquisa = int.Parse(lineDeterminada[1]) * 60 * 1000;
                        break;
                    case "pontosDeVitoria":
                        p.pontosDeVitoria = int.Parse(lineDeterminada[1]);
                        break;
                    case "recompensas":
                        int qtdRecompensas = int.Parse(lineDeterminada[1]);
                        for (int i = 0; i < qtdRecompensas; i++)
                        {
                            string[] stringsRewardsItens = sr.ReadLine().Split(new char[] { ':' });
                            BonusProdutction bonus1 = new BonusProdutction();
                            // Each reward line becomes its own BonusProdutction with a single
                            // entry.
                            bonus1.bonusProducao.Add(stringsRewardsItens[0], double.Parse(stringsRewardsItens[1]));
                            p.rewards.Add(bonus1);
                        }
                        break;
                    case "bonus":
                        int qtdBonusUpgrade = int.Parse(lineDeterminada[1]);
                        for (int i = 0; i < qtdBonusUpgrade; i++)
                        {
                            string[] stringsBonusUpgradesItens = sr.ReadLine().Split(new char[] { ':' });
                            BonusGeneric bonus1 = new BonusGeneric(stringsBonusUpgradesItens[0],
                                double.Parse(stringsBonusUpgradesItens[1].Replace("%", "")) / 100);
                            p.bonusUpgrades.Add(bonus1);
                        }
                        break;

                }
            }

            sr.Close();
            fs.Close();

            sr.Dispose();
            fs.Dispose();

            return p;
        }
    }
}
