/*
 * Builds the final score screen from the game state at the moment of construction. Each category's
 * base points are multiplied by the current count, and each result becomes a CtrlItempontuacao
 * stacked in the scroll panel. The item scores are summed into the TOTAL label. Counts that change
 * after construction are not reflected.
 */
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.game_items;
using ProjetoJogoIsometrico1.Game;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    public partial class MenuGameOver : UserControl
    {
        double ScoreTotal = 0;
        List<CtrlItempontuacao> itens = new List<CtrlItempontuacao>();

        string fileNameWealth = @"resources/creditosCarbono.PNG";
        string fileNamePesquisa = @"resources/pesquisa.png";
        string fileNameCidadaos = @"resources/pessoa.png";
        string fileNameBots = @"resources/workerBot.png";
        string fileNameEdificio = @"edificios/editado fbx/MegaIBM.png";
        string fileNameArvore = @"images tree/plantas tropicais/mustos.png";

        /// <summary>
        /// Points per unit; the constructor multiplies these in place, turning them into category
        /// scores.
        /// </summary>
        double pontuacaoBaseWealth = 3;
        double pontuacaoPesquisa = 100;
        double pontuacaoCidadaos = 25;
        double pontuacaoBots = 50;
        double pontuacaoEdificios = 50;
        double pontuacaoArvores = 10;

        /// <summary>
        /// Sets how many repeats an item shows. For example, 100 carbon credits score 300, 300 / 35
        /// truncates to 8, and adding 1 gives 9. A zero score still gives 1.
        /// </summary>
        double factorRepeat = 35;

        public MenuGameOver()
        {
            InitializeComponent();
            this.DoubleBuffered = true;

            
            pontuacaoBaseWealth *= UtilAmazonia.GetResource("crédito de carbono");
            pontuacaoPesquisa *= Game.game.CurrentPlayer.PontosDePesquisas;
            pontuacaoCidadaos *= UtilAmazonia.GetResource("pessoa");
            pontuacaoBots *= UtilAmazonia.GetResource("worker bot");
            pontuacaoEdificios *= Game.game.CurrentPlayer.Buildings.Count;
            pontuacaoArvores    *= Game.game.CurrentPlayer.arvores.Count;

            itens.Add(new CtrlItempontuacao(fileNameWealth, (int)(pontuacaoBaseWealth / factorRepeat) + 1, "riqueza", pontuacaoBaseWealth));
            itens.Add(new CtrlItempontuacao(fileNameEdificio, (int)(pontuacaoEdificios / factorRepeat) + 1, "edificios", pontuacaoEdificios));
            itens.Add(new CtrlItempontuacao(fileNamePesquisa, (int)(pontuacaoPesquisa / factorRepeat) + 1, "pesquisas", pontuacaoPesquisa));
            itens.Add(new CtrlItempontuacao(fileNameCidadaos,(int)(pontuacaoCidadaos / factorRepeat) + 1, "cidadãos", pontuacaoCidadaos));
            itens.Add(new CtrlItempontuacao(fileNameBots, (int)(pontuacaoBots / factorRepeat) + 1, "worker bots", pontuacaoBots));
            // Converting after adding 1 gives the same count as the other lines for any
            // non-negative score.
            itens.Add(new CtrlItempontuacao(fileNameArvore, (int)(pontuacaoArvores / factorRepeat + 1), "arvores", pontuacaoArvores));

            int locX = 10;
            int locY = 10;
            for (int i = 0; i < itens.Count; i++)
            {           
                itens[i].Location = new Point(locX, locY);
                // Items stack downward with a 3-pixel gap.
                locY += itens[i].Height + 3;
                pnlContainer.Controls.Add(itens[i]);
                ScoreTotal += itens[i].scoreDoItem;
            }

            // "N0" rounds to a whole number and adds the current culture's group separators, so
            // 1234.6 shows as "1,235" in an English culture.
            lblTotalScore.Text = "TOTAL: " + ScoreTotal.ToString("N0");
            Refresh();
            Show();
        }

        /// <summary>
        /// Manual scenario: credits 100 carbon credits, 5 people and 10 worker bots, and adds five
        /// copies of the first building before showing the menu. The bots, for example, score 10 ×
        /// 50 = 500 and repeat 500 / 35 + 1 = 15 times.
        /// </summary>
        public class Testes
        {
            public Testes()
            {
                CenarioVisualizacaoMenuGameOver();
            }

            private void CenarioVisualizacaoMenuGameOver()
            {
                UtilAmazonia.ResourceCredita("crédito de carbono", 100);
                UtilAmazonia.ResourceCredita("pessoa", 5);
                UtilAmazonia.ResourceCredita("worker bot", 10);

                for (int i = 0; i < 5; i++)
                {
                    Game.game.CurrentPlayer.Buildings.Add(Building.Edificios()[0]);
                }

                Form tela = new Form()
                {
                    Size = new Size(800, 600),
                    Location = new Point(0, 0)
                };

                MenuGameOver menu = new MenuGameOver();
                tela.Controls.Add(menu);
                tela.ShowDialog();
            }
        }
    }
}
