/*
 * A mission to grow a chosen number of trees to medium height within eight minutes, rewarding 500
 * carbon credits. The constructor sets the start and end times in milliseconds from GetTimeTotal,
 * shows a modal with yes, no and later choices, then shows the view. Only "sim" adds the mission
 * to UmaMissao.missoesAcontecendo and to the player's diary; the other two choices just close the
 * modal. SpawMissoes.Update then polls VerifyEnd.
 */
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Modal = ProjetoAmazonia.Views.Controls.Modal;

namespace ProjetoAmazonia.main.missoes
{    
    public class Missao20ArvoresDeTamanhoMedio : UmaMissao
    {
        public class Testes
        {
            public Testes()
            {
                CenarioVisualizacaoMissao();
            }

            private void CenarioVisualizacaoMissao()
            {
                View3D v = new View3D();                
                new Missao20ArvoresDeTamanhoMedio(v, 35);

                v.Show();
                v.Loop();
            }
        }

        int qtdArvoresMedia;
        /// <summary>
        /// Height threshold compared with each tree's dims.Y.
        /// </summary>
        double alturaArvoreMedioPorte = 25;
        long tempoDeMissaoEmMinutos = 8;
        public Missao20ArvoresDeTamanhoMedio(View3D view, int quantidadeDeArvores)
        {
            this.qtdArvoresMedia = quantidadeDeArvores;
            this.view = view;

            this.dataInicio = GetTimeTotal();
            // Eight minutes becomes 8*60*1000 = 480000 ms after the start time.
            this.dataTermino = GetTimeTotal() + (this.tempoDeMissaoEmMinutos * 60 * 1000);
            // The message is split into two entries, which the modal receives as separate detail
            // lines.
            List<string> messageToPlayer = new List<string>()
            {
                $"você tem que agir, cultive até {quantidadeDeArvores} árvores"," de porte medio, e guanhará 500 créditos de carbono."
            };
            this.Description = $"você tem que agir, cultive até {quantidadeDeArvores} árvores de porte medio";

            modal = new Modal();
            modal.ADDTitle("crescendo com a floresta");
            modal.ADDetalhes(messageToPlayer);
            modal.ADDCallBackFunction("sim", CallBackFunctionSIM);
            modal.ADDCallBackFunction("nao", CallBackFunctionNAO);
            modal.ADDCallBackFunction("tarde", CallBackFunctionCancel);
            modal.Location = new Point(200, 300);
            view.Controls.Add(modal);
            // Child index 0 brings the modal to the front of the view's controls.
            view.Controls.SetChildIndex(modal, 0);

            this.recompensa = new RecompensaMissao() { recompensa = RecompensaMissao.tiposRecompensas.creditosCarbono, QtdRecompensa = 500 };
            view.Show();
            view.Loop();
        }

        private void CallBackFunctionSIM()
        {
            this.view.mensagens.SendMessage($"Muito bom!, há um periodo de {tempoDeMissaoEmMinutos} minutos para que cumpra esta missão.");
            // Only this choice makes the mission active. The Description added to the diary here
            // is the key SpawMissoes uses to remove the entry later.
            UmaMissao.missoesAcontecendo.Add(this);

            view.Controls.Remove(modal);
            if (Game.game.CurrentPlayer != null && Game.game.CurrentPlayer.diarioLog != null)
            {
                Game.game.CurrentPlayer.diarioLog.ADDItem(this.Description, "resources/co2.png");
            }
        }

        private void CallBackFunctionNAO()
        {
            this.view.mensagens.SendMessage("Pois então, talvez outro momento...");
            view.Controls.Remove(modal);
        }

        private void CallBackFunctionCancel()
        {
            this.view.mensagens.SendMessage("a missão aguardará você.");
            view.Controls.Remove(modal);
        }

        /// <summary>
        /// Counts the player's trees with dims.Y of at least 25. A null or empty list gives false.
        /// Example: 35 required with 30 tall trees gives 30 &lt; 35, so false.
        /// </summary>
        public override bool VerifyEnd()
        {
            if (TerminouMissao())
            {
                return true;
            }
            List<Views.Arvore> lstArvores = Game.game.CurrentPlayer.arvores;
            if (lstArvores == null || lstArvores.Count == 0) return false;
            int countArvores = 0;
            for(int i=0; i<lstArvores.Count; i++)
            {
                if (lstArvores[i].dims.Y >= alturaArvoreMedioPorte)
                    countArvores++;
            }

            return countArvores >= this.qtdArvoresMedia;
        }
    }
}
