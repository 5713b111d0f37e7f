/*
 * Drives missions over time. Update walks the active missions: a completed one plays a sound,
 * applies its reward, refreshes the inventory and drops its diary entry; an expired one plays a
 * failure sound. Either kind is then removed from the list. GenerateMissions creates a random
 * mission once 3.5 minutes have passed since the last generation. A created mission only offers
 * itself through a modal and becomes active if the player accepts. The timestamps are static, so
 * every instance shares one generation clock.
 */
using ProjetoJogoIsometrico1.Game;
using static ProjetoJogoIsometrico1.Game.Missoes;
using ProjetoJogoIsometrico1.Views;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using ProjetoAmazonia.game_items.edificios;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.infraestrutura;
using ProjetoAmazonia.game_items;

namespace ProjetoAmazonia.main.missoes
{
    public class SpawMissoes
    {
        /// <summary>
        /// Both are set when the class is first used, so the earliest generation is 3.5 minutes
        /// after that.
        /// </summary>
        static long dataJogo = UmaMissao.GetTimeTotal();
        static long dataAtual = UmaMissao.GetTimeTotal();
        static Random rnd = new Random();

        View3D view;
        public SpawMissoes(View3D view)
        {
            this.view = view;
        }

        public void Update()
        {
            if (UmaMissao.missoesAcontecendo != null && UmaMissao.missoesAcontecendo.Count > 0)
            {
                for (int i = 0; i < UmaMissao.missoesAcontecendo.Count; i++)
                {
                    // Success is checked only while the mission has not expired, so meeting the
                    // goal after expiry counts as a failure.
                    if (!UmaMissao.missoesAcontecendo[i].TerminouMissao() && UmaMissao.missoesAcontecendo[i].VerifyEnd())
                    {
                        MySound.PlaySom("missaoCumprida");

                        view.mensagens.ClearMessages();
                        view.mensagens.SendMessage("você cumpriu uma missão!");
                        // A mission with no reward is still removed, with only the success message
                        // shown.
                        if (UmaMissao.missoesAcontecendo[i].recompensa != null)
                        {
                            UmaMissao.missoesAcontecendo[i].recompensa.Recompensar();
                            // The enum name is shown as is, for example "recompensa: x500 de
                            // creditosCarbono". N0 adds culture-specific thousand separators.
                            view.mensagens.SendMessage($"recompensa: x{UmaMissao.missoesAcontecendo[i].recompensa.QtdRecompensa.ToString("N0")} de {UmaMissao.missoesAcontecendo[i].recompensa.recompensa}");
                        }

                        UtilAmazonia.AtualizaCtrlInventario(view);

                        if (Game.game.CurrentPlayer.diarioLog != null)
                            Game.game.CurrentPlayer.diarioLog.RemoveItem(UmaMissao.missoesAcontecendo[i].Description);
                        // Decrementing i keeps the element that shifts into slot i from being
                        // skipped. continue skips the expiry check for the removed slot.
                        UmaMissao.missoesAcontecendo.RemoveAt(i);
                        i--;
                        continue;
                    }
                    if (UmaMissao.missoesAcontecendo[i].TerminouMissao())
                    {
                        MySound.PlaySom("missaoFalhou");
                        view.mensagens.ClearMessages();
                        view.mensagens.SendMessage("oh não! você perdeu uma missão! mais sorte na próxima...");
                        if (Game.game.CurrentPlayer.diarioLog != null)
                            Game.game.CurrentPlayer.diarioLog.RemoveItem(UmaMissao.missoesAcontecendo[i].Description);
                        UmaMissao.missoesAcontecendo.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        public void GenerateMissions()
        {

            dataAtual = UmaMissao.GetTimeTotal();
            // dataJogo is the time of the last generation, so a new mission comes at most every
            // three and a half minutes.
            if (dataAtual > dataJogo + (3 * 60 * 1000) + (30 * 1000))
            {
                dataJogo = dataAtual;
                // Next(5) yields 0..4. Case 3 creates nothing but has already reset the timer, so
                // that window produces no mission.
                int rndMissao = rnd.Next(5);
                switch (rndMissao)
                {
                    case 0:
                        // Parallel lists: one index picks a type and its amount together, for
                        // example index 1 gives 550 alimento.
                        List<string> tipos = new List<string>() { "h2o", "alimento", "worker bot" };
                        List<double> qtdTipos = new List<double>() { 300, 550, 5 };
                        int index = rnd.Next(tipos.Count);
                        new MissaoProduzirRecursos(tipos[index], qtdTipos[index], view);
                        break;
                    case 1:
                        // rnd.Next(20) + 5 gives a target of 5 to 24 trees.
                        new MissaoPlantarMaisDe20Arvores(rnd.Next(20) + 5, 15, view);
                        break;
                    case 2:
                        new MissaoConstruirEdificios(view, 10);
                        break;
                    case 3:
                        break;

                    case 4:
                        new main.missoes.Missao20ArvoresDeTamanhoMedio(view, 20);
                        break;
                }

            }
        }
    }
}
