/*
 * Builds a small scrollable summary for a production building. It computes food output and
 * carbon-credit profit from the building's workforce and its first production equation. Each
 * result is drawn as a text label followed by a row of overlapping icons, one icon per 15 units.
 * Icons are stamped with FastBitmapGDI onto a background bitmap between Begin and End calls, and
 * the labels are then drawn with GDI+ on the same image. The finished image sits in a picture box
 * inside an auto-scrolling panel the size of the control.
 */
using RenderGDIFast.main;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ProjetoAmazonia.game_items.edificios
{
    public class SumarioPlantacao : UserControl
    {
        public PictureBox pcBxContainer;
        public Panel pnlContainer;
        public string nomeAlimento;
        private Size szImagens = new Size(40, 40);
        /// <summary>
        /// Icons advance by (int)(0.4 * (40 + 2)) = 16 pixels, which is less than their 40-pixel
        /// width, so each row overlaps.
        /// </summary>
        private double prctgCompactacao = 0.4;

        /// <summary>
        /// One icon is drawn per 15 units of food or profit, counting only the integer part, so 29
        /// units give one icon and 14 give none.
        /// </summary>
        private double fatorResumoAlimento = 15;
        private double fatorResumoLucro = 15;
        public SumarioPlantacao(string nomeAlimento, Building edificio)
        {
            // Work power adds the human workers to the bots weighted by
            // Building.fatorProdutividadeBots. Only EquacoesDeProducao[0] is read, so the building
            // needs at least one equation.
            double powerTrabalho = (edificio.workHumanForce + Building.fatorProdutividadeBots * edificio.workerBots);

            double qtdAlimentos = (powerTrabalho) * edificio.EquacoesDeProducao[0].Producing.Quantity;
            // Profit is the same output multiplied by the carbon-credit price.
            double qtdLucro = (powerTrabalho) * ProjetoAmazonia.main.ConfigGame.GetPriceResource("crédito de carbono") * edificio.EquacoesDeProducao[0].Producing.Quantity;
            this.nomeAlimento = nomeAlimento;
            //CONFIGS
            // - Grafico..
            this.DoubleBuffered = true;
            this.Size = new Size(150, 90);

            // - Preenche as imagens..
            FastBitmapGDI componenteAlimento = new FastBitmapGDI(ProjetoAmazonia.main.ConfigGame.GetFileNameImage(nomeAlimento), 0, 0, szImagens.Width, szImagens.Height);
            // This first background is replaced below once the needed width is known; until then
            // its Graphics is used only to measure the text.
            FastBitmapGDI fundoSumario = new FastBitmapGDI(new Bitmap(this.Size.Width, this.Size.Height), 0, 0);
            FastBitmapGDI componenteDinheiro = new FastBitmapGDI(ProjetoAmazonia.main.ConfigGame.GetFileNameImage("crédito de carbono"), 0, 0, szImagens.Width, szImagens.Height);

            // - Define as fonte..
            Font fonte = new Font("arial", 15, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush solidBrushFundo = new SolidBrush(Color.Yellow);

            int locXAtual = 5;
            int locYAtual = 5;

            string strQtdLucro = "lucro: x" + qtdLucro.ToString("N0");
            string strQtdAlimentos = "alimentos: x" + qtdAlimentos.ToString("N0");

            Graphics grfTemp = Graphics.FromImage(fundoSumario.image);

            SizeF sizeStrQtdLucro = grfTemp.MeasureString(strQtdLucro, fonte);
            SizeF sizeStrQtdAlimentos = grfTemp.MeasureString(strQtdAlimentos, fonte);

            // Icons start 5 pixels past the wider label, so label widths of 90 and 110 give 115.
            float maxDistStrings = sizeStrQtdLucro.Width + 5;
            if (maxDistStrings < sizeStrQtdAlimentos.Width)
            {
                maxDistStrings = sizeStrQtdAlimentos.Width + 5;
            }
            // The background takes the longer icon row, which may pass the control's 150 pixels;
            // the panel below scrolls over it.
            int maxIcones = (int)System.Math.Max(qtdLucro / fatorResumoLucro, qtdAlimentos / fatorResumoAlimento);
            // For example, labels needing 115 pixels and 4 icons give 115 + 4*16 + 40 = 219
            // pixels, which is wider than the 150-pixel control.
            fundoSumario = new FastBitmapGDI(new Bitmap(System.Math.Max(this.Size.Width, (int)maxDistStrings + maxIcones * (int)(prctgCompactacao * (szImagens.Width + 2)) + szImagens.Width), this.Size.Height), 0, 0);

            fundoSumario.Begin();
            componenteDinheiro.Begin();
            componenteAlimento.Begin();

            locXAtual = (int)maxDistStrings;

            int maxXLucro;

            // Profit icons go on the top row at y = 5. The ending x is kept in maxXLucro for the
            // picture box width.
            for (int i = 0; i < (int)(qtdLucro / fatorResumoLucro); i++)
            {
                componenteDinheiro.xPos = locXAtual;
                componenteDinheiro.yPos = locYAtual;
                componenteDinheiro.Draw(fundoSumario);
                locXAtual += (int)(prctgCompactacao * (componenteDinheiro.image.Width + 2));
            }

            maxXLucro = locXAtual;
            locXAtual = (int)maxDistStrings;

            // The food row starts back at the same x, one icon height plus 3 pixels lower, at y =
            // 48.
            locYAtual += componenteDinheiro.image.Height + 3;

            for (int i = 0; i < (int)(qtdAlimentos / fatorResumoAlimento); i++)
            {
                componenteAlimento.xPos = locXAtual;
                componenteAlimento.yPos = locYAtual;
                componenteAlimento.Draw(fundoSumario);
                locXAtual += (int)(prctgCompactacao * (componenteAlimento.image.Width + 2));
            }



            fundoSumario.End();
            componenteDinheiro.End();
            componenteAlimento.End();

            // The labels are drawn after End, on top of the icons, at y = 10 and y = 45.
            Graphics grf = Graphics.FromImage(fundoSumario.image);

            grf.DrawString(strQtdLucro, fonte, solidBrushFundo, 5, 10);
            grf.DrawString(strQtdAlimentos, fonte, solidBrushFundo, 5, 5 + szImagens.Height);

            // The picture box width comes from the profit row's end plus the label width. Its
            // height is four icon heights, 160 pixels.
            this.pcBxContainer = new PictureBox() { Size = new Size(maxXLucro + (int)maxDistStrings +2, szImagens.Height * 4) };
            this.pcBxContainer.Image = new Bitmap(fundoSumario.image);

            // The panel matches the control's size and scrolls whenever the picture box is larger.
            this.pnlContainer = new Panel() { Size = this.Size , AutoScroll = true };
            this.pnlContainer.Controls.Add( this.pcBxContainer);
            this.Controls.Add(this.pnlContainer);
        }

        public class Testes
        {
            public Testes()
            {
                CenarioVisalizacaoControl();
            }

            /// <summary>
            /// Builds a summary for the 'fazenda' building with 2 workers and 3 bots, using
            /// 'repolho' as the food, and shows it in a modal form.
            /// </summary>
            private void CenarioVisalizacaoControl()
            {
                Building edificio = Building.Edificios().Find(k => k.Name == "fazenda");
                edificio.workerBots = 3;
                edificio.workHumanForce = 2;
                SumarioPlantacao sumario = new SumarioPlantacao("repolho", edificio);

                sumario.Location = new Point(50, 50);
                sumario.BackColor = Color.LightGreen;

                Form fm = new Form() { Size = new Size(800, 600), Location = new Point(0, 0), Controls = { sumario} };

                fm.ShowDialog();
            }
        }
    }
}
