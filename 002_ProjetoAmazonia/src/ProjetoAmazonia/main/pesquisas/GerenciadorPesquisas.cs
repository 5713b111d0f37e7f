/*
 * Completes research projects whose time has run out. Update compares each entry of
 * Pesquisa.pesquisasEmAndamento with GetTimeTotal. A finished project records its name, frees a
 * research-center slot and removes its diary entry. It then applies each production bonus with a
 * message, adds its victory points and bonus upgrades to the current player, and is removed from
 * the list.
 */
using ProjetoAmazonia.game_items.edificios;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using ProjetoJogoIsometrico1.Views;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using ProjetoJogoIsometrico1.Game;
using ProjetoAmazonia.game_items;

namespace ProjetoAmazonia.main.pesquisas
{
    public class GerenciadorPesquisas
    {
        /// <summary>
        /// Names in completion order. A name that completes twice appears twice.
        /// </summary>
        public static List<string> nomesPesquisasCompletadas = new List<string>();

        public static void Update(View3D view)
        {
            for (int i = 0; i < Pesquisa.pesquisasEmAndamento.Count; i++)
            {
                // Example: started at 60000 with a duration of 120000, it completes once the total
                // time reaches 180000.
                if (ProjetoJogoIsometrico1.Game.UmaMissao.GetTimeTotal() - Pesquisa.pesquisasEmAndamento[i].tempoInicio >= Pesquisa.pesquisasEmAndamento[i].tempoTotalDaPesquisa)
                {
                    nomesPesquisasCompletadas.Add(Pesquisa.pesquisasEmAndamento[i].name);
                    // Lowering the counter lets a new Pesquisa pass the free-center check in its
                    // constructor.
                    Pesquisa.countCentrosPesquisa--; //libera mais um para começar uma nova pesquisa
                    if (Game.game.CurrentPlayer.diarioLog != null)
                        Game.game.CurrentPlayer.diarioLog.RemoveItem(Pesquisa.pesquisasEmAndamento[i].description);

                    for (int j = 0; j < Pesquisa.pesquisasEmAndamento[i].rewards.Count; j++)
                    {
                        BonusProdutction.AplicateBonus(Pesquisa.pesquisasEmAndamento[i].rewards[j]);
                        // descricaoBonus is read right after each AplicateBonus, so it describes
                        // the bonus just applied.
                        view.mensagens.SendMessage(BonusProdutction.descricaoBonus);
                    }
                    //atualiza pontos de vitoria
                    Game.game.CurrentPlayer.PontosDeVitoria += Pesquisa.pesquisasEmAndamento[i].pontosDeVitoria;

                    for (int j = 0; j < Pesquisa.pesquisasEmAndamento[i].bonusUpgrades.Count; j++)
                    {
                        Game.game.CurrentPlayer.bonusUpgrades.Add(Pesquisa.pesquisasEmAndamento[i].bonusUpgrades[j]);
                    }

                    Pesquisa.pesquisasEmAndamento.RemoveAt(i);
                }
            }
        }
    }
}
