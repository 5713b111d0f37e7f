/*
 * Applies production bonuses, held as key/value pairs, to the game state. Keys containing
 * "recurso" credit the named resource directly. The keys workBot, pessoa and
 * arvoresRetencaoGasCarbono scale a factor on every building or tree of the current player by the
 * value as a percentage, and other keys are ignored. Each applied entry writes a text summary into
 * the shared static descricaoBonus, which callers read after AplicateBonus.
 */
using ProjetoAmazonia.main;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProjetoAmazonia.game_items.edificios
{
    public class BonusProdutction
    {
        

        /// <summary>
        /// Maps a bonus key to its value: an amount to credit for resource keys, or a percentage
        /// for the scaling keys.
        /// </summary>
        public Dictionary<string, double> bonusProducao = new Dictionary<string, double>();

        public BonusProdutction()
        {

        }

        /// <summary>
        /// Applies every entry in dictionary order. Scaling multiplies the stored factor by
        /// value/100, so 120 raises it by 20%, 50 halves it, and applying the same bonus twice
        /// compounds.
        /// </summary>
        public static void AplicateBonus(BonusProdutction bonus)
        {
            foreach (var item in bonus.bonusProducao)
            {
                string key = item.Key;
                double value = item.Value;


                // This branch goes on to the next entry right after crediting the resource.
                if (key.Contains("recurso"))
                {
                    // Every occurrence of "recurso" is removed and surrounding spaces are trimmed
                    // for crediting: key "recurso madeira" with value 50 credits 50 madeira, while
                    // the description keeps the untrimmed text " madeira x50".
                    string recurso = key.Replace("recurso", "");
                    UtilAmazonia.ResourceCredita(recurso.Trim(' '), value);

                    descricaoBonus = $"{recurso} x{value}";
                    continue;
                }
                else
                {
                    switch (key)
                    {
                        case "workBot":
                            // Starting value for the minimum; with no buildings it is never
                            // lowered, so the summary shows 1000000%.
                            double minPorC = 10000;
                            var bots = ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.Buildings;
                            if (bots!=null && bots.Count>0)
                            {
                                for (int i = 0; i< bots.Count; i++)
                                {
                                    var b = bots[i];
                                    b.workBotAperfeicoamento *= value / 100;
                                    if (b.workBotAperfeicoamento < minPorC)
                                        minPorC = b.workBotAperfeicoamento;
                                }

                                ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.Buildings = bots;
                            }
                            

                            // The summary reports the lowest factor after scaling, times 100:
                            // factors 0.9 and 1.2 give 90%.
                            descricaoBonus = $"work bots works at: {minPorC*100}%" ;
                            break;
                        case "pessoa":
                            var people = ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.Buildings;
                            double minTreinamento = 10000;
                            if (people!=null && people.Count>0)
                            {
                                for (int i = 0; i<people.Count; i++)
                                {
                                    var p = people[i];
                                    p.workOperarioTreinamento *= value / 100;
                                    if (p.workOperarioTreinamento < minTreinamento)
                                        minTreinamento = p.workOperarioTreinamento;
                                }

                                ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.Buildings = people;

                                // Unlike workBot, this summary is only updated when the player has
                                // buildings.
                                descricaoBonus =$"work persons works at: {minTreinamento*100}%" ;
                            }
                            break;
                        case "arvoresRetencaoGasCarbono":
                            var arvores = ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.arvores;
                            if (arvores!=null && arvores.Count>0)
                            {
                                for (int i = 0; i<arvores.Count; i++)
                                {
                                    var arv = arvores[i];
                                    arv.taxaCrescimento *= value / 100;
                                }

                                ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.arvores = arvores;

                                // Here the summary reports the bonus value itself, not the
                                // resulting growth rates.
                                descricaoBonus =$"carbon reducing all yours actual trees at: {value}%";
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Shared by all instances and overwritten by each applied entry, so after a call it
        /// describes the last entry that set it.
        /// </summary>
        public static string descricaoBonus = "";
    }
}
