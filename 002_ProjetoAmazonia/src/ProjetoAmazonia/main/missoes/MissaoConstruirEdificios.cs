/*
 * A mission to build a random count (1 to 5) of one of four building types within the given
 * minutes, rewarding 100 victory points. The constructor finds the Building template with that
 * name. If none is found, it returns before any modal is built, so the mission is never offered.
 * Otherwise a yes/no/later modal is shown, and only "sim" makes the mission active and adds a
 * diary entry. VerifyEnd compares the player's count of that building with the target.
 */
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.game_items.edificios;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Modal = ProjetoAmazonia.Views.Controls.Modal;

namespace ProjetoAmazonia.main.missoes
{
    public class MissaoConstruirEdificios : UmaMissao
    {
        public class Testes {
            public Testes()
            {
                CenarioValidacaoVisual();
            }

            private void CenarioValidacaoVisual()
            {
                View3D v = new View3D();                
                new MissaoConstruirEdificios(v, 15);

                v.Show();
                v.Loop();
            }
        }

        /// <summary>
        /// One static generator is shared by all instances, so missions created in quick succession
        /// draw from the same sequence instead of new time-seeded ones.
        /// </summary>
        private static Random rnd = new Random();
        Building edificioConstruir;
        string nomeEdificioConstruir;
        int quantidadeDeEdificioConstruir;
        long timeMissao;
        public MissaoConstruirEdificios(View3D view, int tempoMissaoEmMinutos)
        {
            this.view = view;
            List<string> lstEdificios = new List<string>()
            {
                "fábrica", "fazenda", "centro de pesquisa industrial", "condominio"
            };

            this.nomeEdificioConstruir = lstEdificios[rnd.Next(lstEdificios.Count)];
            // rnd.Next(5) yields 0..4, so the target is 1..5.
            this.quantidadeDeEdificioConstruir = rnd.Next(5) + 1;
            // Example: 10 minutes gives 10*60000 = 600000 ms after the start.
            this.dataTermino = UmaMissao.GetTimeTotal() + (tempoMissaoEmMinutos * (60 * 1000));
            this.dataInicio = UmaMissao.GetTimeTotal();
            // The minutes are kept only for the acceptance message.
            this.timeMissao = tempoMissaoEmMinutos;
            this.recompensa = new RecompensaMissao() { recompensa = RecompensaMissao.tiposRecompensas.pontosDeVitoria, QtdRecompensa = 100 };

            List<string> messageToPlayer = new List<string> {
                $"é hora de seguir em frente. construa {this.quantidadeDeEdificioConstruir} de {this.nomeEdificioConstruir}, " +
                $"para o progresso da região. Faça isso em {tempoMissaoEmMinutos} minutos,"+
                $"e será recompensado."
            };
            this.Description = $"é hora de seguir em frente. construa {this.quantidadeDeEdificioConstruir} de {this.nomeEdificioConstruir}";                                             

            // The name must match a template Name exactly; Trim only strips spaces from the chosen
            // name.
            edificioConstruir = Building.Edificios().Find(k => k.Name == nomeEdificioConstruir.Trim(' '));

            // On no match, modal stays null and the view is neither shown nor looped.
            if (edificioConstruir == null) return;            
            
            modal = new Modal();
            modal.ADDTitle("o progresso deveria avançar?");
            modal.ADDetalhes(messageToPlayer);
            modal.ADDCallBackFunction("sim", CallBackFunctionSIM);
            modal.ADDCallBackFunction("nao", CallBackFunctionNAO);
            modal.ADDCallBackFunction("tarde", CallBackFunctionCancel);
            modal.Location = new Point(200, 300);
            view.Controls.Add(modal);
            view.Controls.SetChildIndex(modal, 0);
            
            view.Show();            
            view.Loop();            
        }

        public void CallBackFunctionSIM()
        {             
            this.view.mensagens.SendMessage($"Grande! você tem: {timeMissao} minutos para completar e ser recompensado.");
            // Missions enter missoesAcontecendo only here, and this callback is reachable only
            // after the modal was built. So edificioConstruir is non-null for every active mission
            // of this type.
            UmaMissao.missoesAcontecendo.Add(this);

            view.Controls.Remove(modal);
            var p = Game.game.CurrentPlayer;
            if (p != null && p.diarioLog != null)
            {
                Game.game.CurrentPlayer.diarioLog.ADDItem(this.Description, "resources/co2.png");
            }
        }

        public void CallBackFunctionNAO()
        {
            this.view.mensagens.SendMessage("Bom, talvez em outra hora...");
            view.Controls.Remove(modal);
        }

        private void CallBackFunctionCancel()
        {
            this.view.mensagens.SendMessage("a missão aguardará você.");
            view.Controls.Remove(modal);
        }

        /// <summary>
        /// Expiry returns true at once; otherwise the result is the building count compared with
        /// the target. Example: target 3 with 3 fazendas built gives true.
        /// </summary>
        public override bool VerifyEnd()
        {
            if (TerminouMissao()){
            return true;
            }
            else
            {                
                return UtilAmazonia.GetQtdBuildings(edificioConstruir.Name) >= quantidadeDeEdificioConstruir;
            }
        }
    }
}
