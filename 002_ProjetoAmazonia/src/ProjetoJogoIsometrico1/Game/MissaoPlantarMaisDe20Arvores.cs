/*
 * Mission that asks the player to plant a target number of trees before a deadline, with five
 * workbots as the reward. The constructor builds the briefing and a modal with sim, nao and tarde
 * buttons, puts the modal on top of the view and runs the view; only sim adds the mission to the
 * shared missoesAcontecendo list. Progress is the static plantasPlantadas counter, which the
 * constructor resets and VerifyEnd compares with the target.
 */
using ProjectAuxProcessingImagesGameResources.images;
using ProjetoAmazonia.main.missoes;
using ProjetoAmazonia.Utils;

using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Views;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProjetoJogoIsometrico1.Game
{
    public partial class Missoes
    {
        public class MissaoPlantarMaisDe20Arvores: UmaMissao
        {
            /// <summary>
            /// Static, so one count is shared by every instance; creating a new mission sets it
            /// back to 0.
            /// </summary>
            public static int plantasPlantadas = 0;
            private int countTarget = 0;
            public MissaoPlantarMaisDe20Arvores(int countArvoresTarget,int minutes, View3D view)
            {
                List<string> breefing = new List<string>() { 
                    "a crise climática está crítica! Se nós perdermos a Amazonia",
                    "agravará mais ainda o clima, mesmo sem emissão de gás carbonico!",
                    String.Format("plante: {0} arvores, para sinalizar que estamos querendo reverter a situação", countArvoresTarget),
                    "recuse e perderá uma oportunidade."
                };
                this.Description = String.Format("plante: {0} arvores, para sinalizar que estamos querendo reverter a situação", countArvoresTarget);


                breefing.Add("recompensa: 5 workbots");
                this.recompensa = new RecompensaMissao();
                this.recompensa.recompensa = RecompensaMissao.tiposRecompensas.workBots;
                this.recompensa.QtdRecompensa = 5;

                this.view = view;
                plantasPlantadas = 0;

                this.countTarget = countArvoresTarget;
                this.dataTermino = UmaMissao.GetTimeTotal();
                // With minutes 5, as in Testes, the deadline is 500,000 ms past the current
                // GetTimeTotal reading.
                this.dataTermino = UmaMissao.GetTimeTotal() + (minutes * 100)*1000;

                this.modal = new Modal();
                modal.ADDetalhes(breefing);
                modal.ADDTitle("plantar é tudo.");
                modal.ADDCallBackFunction("sim", CallBackFunctionSIM);
                modal.ADDCallBackFunction("nao", CallBackFunctionNAO);
                modal.ADDCallBackFunction("tarde", CallBackFunctionCancel);
                view.Controls.Add(modal);
                // Index 0 in the Controls collection is the top of the z-order, so the modal draws
                // over the view's other controls.
                view.Controls.SetChildIndex(modal, 0);

                view.Show();
                view.Loop();

            }
            /// <summary>
            /// Accepting removes the modal, registers the mission as active, and logs its
            /// description in the player's diary when Game.game has a player with a diary.
            /// </summary>
            private void CallBackFunctionSIM()
            {
                view.Controls.Remove(modal);
                view.mensagens.SendMessage(String.Format("Grande! plante {0} arvores para conseguir um premio", this.countTarget));
                missoesAcontecendo.Add(this);
                view.Controls.Remove(modal);

                if (Game.game.CurrentPlayer != null && Game.game.CurrentPlayer.diarioLog != null)
                {
                    Game.game.CurrentPlayer.diarioLog.ADDItem(this.Description, "resources/co2.png");
                }
            }
            private void CallBackFunctionNAO()
            {

                view.mensagens.Mensagens.Add("talvez numa proxima...");
                view.Controls.Remove(modal);
            }
            /// <summary>
            /// Tarde only closes the modal; the mission is not added to the active list.
            /// </summary>
            private void CallBackFunctionCancel()
            {
                view.mensagens.SendMessage("a missão aguardará você.");
                view.Controls.Remove(modal);
            }

           
            /// <summary>
            /// The timeout check runs first and wins; otherwise, with a target of 30, the 30th
            /// planted tree ends the mission and resets the shared counter to 0.
            /// </summary>
            public override bool VerifyEnd()
            {
                if (TerminouMissao())
                {
                    return true;
                }
                if (plantasPlantadas >= countTarget)
                {
                    
                    plantasPlantadas = 0;
                    return true;
                }
                return false;
            }
            public class Testes
            {
                public Testes()
                {
                    CenarioValidacaoVisualMissao();
                }

                private void CenarioValidacaoVisualMissao()
                {
                    View3D view = new View3D();
                    new MissaoPlantarMaisDe20Arvores(30, 5, view);
                    view.Show();
                    view.Loop();
                }
            }
        }
    }
}
