/*
 * Holds one mission reward as a type and an amount. Recompensar applies it to global game state
 * and announces it in the current 3D view's message area. Resource rewards credit a named resource
 * through UtilAmazonia.ResourceCredita. unlockEdificio enables one building, and pontosDeVitoria
 * adds to the current player's score.
 */
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.Utils;
using ProjetoJogoIsometrico1.Game;

namespace ProjetoAmazonia.main.missoes
{
    public class RecompensaMissao
    {
        
        public enum tiposRecompensas
        {
            /// <summary>
            /// Each value maps to a resource name in Recompensar. workBots credits "worker bot" but
            /// its message says "work bot".
            /// </summary>
            creditosCarbono, unlockEdificio, workBots, pessoas, madeira, pedra, alimento, pontosDeVitoria
        }

        public tiposRecompensas recompensa { get; set; }
        /// <summary>
        /// Double so resources can be credited fractionally; victory points truncate it, for
        /// example 100.7 becomes 100.
        /// </summary>
        public double QtdRecompensa { get; set; }

        public void Recompensar()
        {
            switch (recompensa)
            {
                case tiposRecompensas.creditosCarbono:
                    UtilAmazonia.ResourceCredita("crédito de carbono", QtdRecompensa);
                    SendMensage("créditos de carbono", QtdRecompensa);
                    break;
                case tiposRecompensas.unlockEdificio:
                    // Unlocking ignores QtdRecompensa and enables only the first building in list
                    // order whose technology is missing. When none is locked, only a message is
                    // shown.
                    int index = Building.edificiosConstrucao.FindIndex(k => k.TemTecnologiaParaConstruir == false);
                    if (index != -1)
                    {
                        Building.edificiosConstrucao[index].TemTecnologiaParaConstruir = true;
                        Game.game.CurrentView3D.mensagens.ClearMessages();
                        Game.game.CurrentView3D.mensagens.SendMessage("você conseguiu! edifício: " +
                            Building.edificiosConstrucao[index].Name + " agora é possível construir!");                        
                    }
                    else
                    {
                        Game.game.CurrentView3D.mensagens.ClearMessages();
                        Game.game.CurrentView3D.mensagens.SendMessage("você conseguiu! mas todos edifícios são possíveis de construir! paciência...");
                    }
                    break;
                case tiposRecompensas.madeira:
                    UtilAmazonia.ResourceCredita("madeira", QtdRecompensa);
                    SendMensage("madeira", QtdRecompensa);
                    break;
                case tiposRecompensas.pedra:
                    UtilAmazonia.ResourceCredita("pedra", QtdRecompensa);
                    SendMensage("pedra", QtdRecompensa);
                    break;
                case tiposRecompensas.workBots:
                    UtilAmazonia.ResourceCredita("worker bot", QtdRecompensa);
                    SendMensage("work bot", QtdRecompensa);
                    break;
                case tiposRecompensas.pessoas:
                    UtilAmazonia.ResourceCredita("pessoa", QtdRecompensa);
                    SendMensage("pessoa", QtdRecompensa);
                    break;
                case tiposRecompensas.alimento:
                    UtilAmazonia.ResourceCredita("alimento", QtdRecompensa);
                    SendMensage("alimento", QtdRecompensa);                    
                    break;
                // Relies on Game.game.CurrentPlayer being set.
                case tiposRecompensas.pontosDeVitoria:
                    Game.game.CurrentPlayer.PontosDeVitoria += (int)QtdRecompensa;
                    SendMensage("pontos de vitória", QtdRecompensa);
                    break;
            }
        }

        /// <summary>
        /// Clears earlier messages so the reward line appears alone. For a carbon credit reward of
        /// 500 it reads "missao cumprida! voce recebe x500 créditos de carbono ,use com
        /// parcimonia...".
        /// </summary>
        private void SendMensage(string nomeRecursoRecompensa, double quantidade)
        {
            Game.game.CurrentView3D.mensagens.ClearMessages();
            Game.game.CurrentView3D.mensagens.SendMessage($"missao cumprida! voce recebe x{quantidade} {nomeRecursoRecompensa} ,use com parcimonia...");
        }
    }
}
