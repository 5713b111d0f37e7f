/*
 * Renders one production equation of a building as a single picture. The top row shows the icons
 * of each consumed resource joined by plus signs, then the equals symbol, then the icons of the
 * produced resource. A second row shows person and bot icons for the building's workforce. Icon
 * counts are the equation quantities scaled by workforce and the current player's research bonus,
 * and repeated icons overlap horizontally. GetSizeX estimates the picture width;
 * ReconstroiImagemEquacao_Fast draws onto a FastBitmapGDI target, crops it, paints the quantity
 * labels and puts the result in a new PictureBox inside pnlContainer, replacing the previous one
 * on each rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ProjectAuxProcessingImagesGameResources.util;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.infraestrutura;
using ProjetoAmazonia.Utils;
using RenderGDIFast.main;

namespace ProjetoAmazonia.Views.Controls
{
    /// <summary>
    /// um controle quew exibe a equacao de producao de um edificio
    /// </summary>
    public class CtrlImagemEquacaoDeProducao : UserControl
    {
        List<Resource> consome;
        Resource produz;
        public List<Bitmap> imagensConsome = new List<Bitmap>();
        public Bitmap imageProduz;
        /// <summary>
        /// o bitmap resultante da renderizacao de todos os bitmaps -- forma a imagem da arvore de producao
        /// </summary>
        Bitmap imageControl;
        /// <summary>
        /// cada componente deve ser repetido este numero de vezes conforme a quantidaed de recurso (consome ou produz) e quantidade no empeciilho
        /// </summary>
        List<Double> quantidadeConsome = new List<Double>();
        /// <summary>
        /// Every icon is scaled to 45×45, and all steps, gaps and overlaps in the layout are
        /// measured from this width.
        /// </summary>
        Size sizeImagesConsome = new Size(45, 45);
        public Panel pnlContainer;
        public PictureBox pctBxImagemEquacao;
        /// <summary>
        /// Each repeated copy of an icon moves right by 35% of the icon width, 15.75 px, so copies
        /// overlap and a stack of n icons spans 15.75·(n−1) + 45 px.
        /// </summary>
        float prctgOffsetImagens = 0.35f;
        public int indexEquacaoNoEdificio = -1;
        int spacingY;
        public Building edificio;
        IContainer components;

        /// <summary>
        /// indexEquacao must be a valid index into edificio.EquacoesDeProducao, because it is read
        /// here and again by every rebuild.
        /// </summary>
        public CtrlImagemEquacaoDeProducao(Building edificio, int indexEquacao)
        {
            this.edificio = edificio;
            this.GetSizeX(edificio.EquacoesDeProducao[indexEquacao], edificio);
            EquacaoDeProducao equacao = edificio.EquacoesDeProducao[indexEquacao];
            InitializeComponent();
            // Replaces the designer size of 594×151; the panel created below copies this 1000×80
            // size.
            Size = new Size(1000, 80);
            this.DoubleBuffered = true;
            this.consome = equacao.Consuming;
            this.produz = equacao.Producing;
            // The panel has to exist before ReconstroiImagemEquacao_Fast runs, because that method
            // clears pnlContainer.Controls and adds the new picture box to it; AutoScroll lets an
            // equation wider than 1000 px be scrolled.
            pnlContainer = new Panel() { AutoScroll = true, Size = new Size(Size.Width, Size.Height) };
            ReconstroiImagemEquacao_Fast(edificio, indexEquacao);
            pnlContainer.Controls.Add(pctBxImagemEquacao);
            Controls.Add(pnlContainer); ;
            
        }
        /// <summary>
        /// desenha o componente
        /// </summary>
        /// <param name="edificio">o edificio proprietario do componente</param>
        /// <param name="indexEquacao">o indice da equacao no lsitrg equacoes de producao</param>
        public void ReconstroiImagemEquacao_Fast(Building edificio, int indexEquacao)
        {
            // workForce scales every consumed and produced amount and comes from
            // UtilAmazonia.CalculoWorkForce, while GetSizeX computes its own worker count, so the
            // render width and the number of drawn icons are derived separately.
            double workForce;
            workForce = UtilAmazonia.CalculoWorkForce(edificio);
            double sizeControlX = GetSizeX(edificio.EquacoesDeProducao[indexEquacao], edificio);
            // With GraphicsUnit.Pixel, fonte.Size is 30, which is also used below as the height of
            // the label line.
            Font fonte = new Font("arial", 30f, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush brush = new SolidBrush(Color.Yellow);
            EquacaoDeProducao equacao = edificio.EquacoesDeProducao[indexEquacao];
            this.consome = equacao.Consuming;
            this.produz = equacao.Producing;
            //atualiza
            this.imagensConsome.Clear();
            // Cleared on every call so a rebuild after the building changes never keeps amounts
            // from the previous equation or workforce.
            this.quantidadeConsome.Clear();
            //estes bitmaps nao sao armazenados, sao parte constuinte do ponteiro mpara render 
            FastBitmapGDI imgPessoa = new FastBitmapGDI(ProjetoAmazonia.main.ConfigGame.GetFileNameImage("pessoa"), 0, 0, sizeImagesConsome.Width, sizeImagesConsome.Height);
            FastBitmapGDI imgBot = new FastBitmapGDI(ProjetoAmazonia.main.ConfigGame.GetFileNameImage("worker bot"), 0, 0, sizeImagesConsome.Height, sizeImagesConsome.Height);
            FastBitmapGDI imgProduz = new FastBitmapGDI(ProjetoAmazonia.main.ConfigGame.GetFileNameImage(equacao.Producing.Name), 0, 0, sizeImagesConsome.Width, sizeImagesConsome.Height);
            imgBot.AsANormalImage();
            imgPessoa.AsANormalImage();
            imgProduz.AsANormalImage();
            List<FastBitmapGDI> bitmapsConsome = new List<FastBitmapGDI>();
            List<PointF> pontosTextos = new List<PointF>();
            List<string> textos = new List<string>();
            /* ---------- este bitmap e a o ponteiro para renderizacao */
            FastBitmapGDI render = new FastBitmapGDI(new Bitmap((int)sizeControlX, 200), 0, 0);
            render.Begin();
            render.Clear(Color.FromArgb(255, 0, 0, 0));
            //carrega para os bitmaps a serem renderizados
            if (equacao.Consuming != null)
                for (int i = 0; i < equacao.Consuming.Count; i++)
                {
                    bitmapsConsome.Add(new FastBitmapGDI(ProjetoAmazonia.main.ConfigGame.GetFileNameImage(equacao.Consuming[i].Name), 0, 0, sizeImagesConsome.Width, sizeImagesConsome.Height));
                    bitmapsConsome[i].Begin();
                    // Entries are appended in the same loop as bitmapsConsome, so index i matches
                    // in both lists. Example: workForce 3, quantity 2 and bonus 1.5 give 9.0,
                    // drawn as 9 icons and labelled "9.0".
                    quantidadeConsome.Add(workForce * equacao.Consuming[i].Quantity * ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.BonusUpgradeDePesquisas(equacao.Consuming[i].Name));

                }
            // ------- inicia renderizacao
            float y = 10;
            imageControl = new Bitmap((int)sizeControlX, 200);
            float xx = 0f;
            float xp = 0f;
            // count tracks parity: the first resource leaves it at 1 with no sign, and every later
            // resource finds it odd, draws a plus and adds 2 in total, so a plus appears before
            // each resource except the first.
            int count = 0;
            FastBitmapGDI imgOpEquacao = new FastBitmapGDI(new ProjetoAmazonia.infraestrutura.currsores.CursorMais(sizeImagesConsome.Width, sizeImagesConsome.Height, Color.Red, 3.5f).textura, 0, 0);
            imgOpEquacao.AsANormalImage();
            for (int i = 0; i < bitmapsConsome.Count; i++)
            {
                //desenha sinal de mais
                if (count % 2 == 1)
                {
                    // A separator takes a 30 px gap (45 / 1.5) plus 45 px for the sign, 75 px in
                    // all, matching the spacing GetSizeX adds for each consumed resource after the
                    // first.
                    xx = xx + sizeImagesConsome.Width / 1.5f;
                    FastBitmapGDI.Draw(render, imgOpEquacao, xx, y);
                    xx = xx + sizeImagesConsome.Width;
                    count++;
                }
                count++;
                // xp keeps the x where this resource's icons start, so its label is left-aligned
                // under them.
                xp = xx;
                // The cast truncates, so an amount of 2.7 draws 2 icons while its label still
                // shows 2.7.
                for (int j = 0; j < (int)quantidadeConsome[i]; j++)
                {
                    FastBitmapGDI.Draw(render, bitmapsConsome[i], xx, y);
                    xx = xx + prctgOffsetImagens * sizeImagesConsome.Width;
                }
                textos.Add(quantidadeConsome[i].ToString("N1"));
                // Labels sit just below the 45 px icon row; texts and positions are kept in
                // matching order and painted only after the crop.
                pontosTextos.Add(new PointF(xp, y + sizeImagesConsome.Height + spacingY));
            }
            //sinal de igual
            xx = xx + sizeImagesConsome.Width / 1.5f;
            // The equals symbol uses the same 30 px gap and 45 px width as a plus sign.
            FastBitmapGDI imgOpIgual = new FastBitmapGDI(new ProjetoAmazonia.infraestrutura.currsores.CursorSetaEquacaoDeProducao(sizeImagesConsome.Width, sizeImagesConsome.Height, Color.Red, 3.5f).textura, 0, 0);
            imgOpIgual.AsANormalImage();
            FastBitmapGDI.Draw(render, imgOpIgual, xx, y);
            xx = xx + sizeImagesConsome.Width;
            xp = xx;
            // Unlike consumed amounts, the produced amount is truncated before it is labelled, so
            // 2.5 becomes 2 icons and the label "2.0".
            int sizeProduz = (int)(equacao.Producing.Quantity * workForce * ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.BonusUpgradeDePesquisas(equacao.Producing.Name));
            for (int i = 0; i < sizeProduz; i++)
            {
                FastBitmapGDI.Draw(render, imgProduz, xx, y);
                xx = xx + prctgOffsetImagens * sizeImagesConsome.Width;
            }
            textos.Add(sizeProduz.ToString("N1"));
            pontosTextos.Add(new PointF(xp, y + sizeImagesConsome.Height + spacingY));
            xx = 0;
            // The second row starts at 10 + 45 + 30 + 3 = 88, below the icons and the 30 px label
            // line; persons and bots are drawn 3 px lower still.
            y = y + sizeImagesConsome.Height + fonte.Size + 3;
            for (int i = 0; i < (int)edificio.workHumanForce; i++)
            {
                FastBitmapGDI.Draw(render, imgPessoa, xx, y + 3);
                xx = xx + prctgOffsetImagens * sizeImagesConsome.Width;
            }

            // Bots continue from the x where the last person stopped, so both groups form one
            // overlapping strip.
            for (int i = 0; i < (int)edificio.workerBots; i++)
            {
                FastBitmapGDI.Draw(render, imgBot, xx, y + 3);
                xx = xx + prctgOffsetImagens * sizeImagesConsome.Width;
            }
            //--------------- //renderiza, recorta o espaco nao usado e carrega para o control
            render.End();
            imageControl = FastCutter.Cut(render.image);
            //desenha os textos
            Graphics g = Graphics.FromImage(imageControl);
            for (int i = 0; i < textos.Count; i++)
            {
                g.DrawString(textos[i], fonte, brush, pontosTextos[i]);
            }
            // insere no imageBox
            pctBxImagemEquacao = new PictureBox() { Size = new Size((int)sizeControlX, (int)(sizeImagesConsome.Height * 1.5) + 3) };
            this.pctBxImagemEquacao.Image = new Bitmap(imageControl, this.pctBxImagemEquacao.Size);
            // Removing the picture box from an earlier call leaves only the newest image in the
            // panel.
            if (pnlContainer.Controls != null)
            {
                pnlContainer.Controls.Clear();
            }
            pnlContainer.Controls.Add(pctBxImagemEquacao);

        }

        /// <summary>
        /// Estimates the width of the equation row from the unrounded amounts; the result sets the
        /// width of both the render bitmap and the picture box.
        /// </summary>
        private double GetSizeX(EquacaoDeProducao equacao, Building edificio)
        {
            // equacao.Consuming.Count is read without a check, so the equation needs a non-null
            // Consuming list; the constructor calls this method before anything else touches the
            // equation.
            double size = 0;
            //soma o tamanho das imagens do que consome
            for (int i = 0; i < equacao.Consuming.Count; i++)
            {
                // Each consumed unit takes 15.75 px per worker, with each bot counted as
                // fatorProdutividadeBots workers, times the player's research bonus for the
                // resource, as drawn. For example, quantity 2 with 2 humans, no bots and no bonus
                // gives 2 × 2 × 15.75 = 63 px.
                size = size + equacao.Consuming[i].Quantity * (edificio.workHumanForce + Building.fatorProdutividadeBots * edificio.workerBots) * ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.BonusUpgradeDePesquisas(equacao.Consuming[i].Name) * prctgOffsetImagens * sizeImagesConsome.Width;
            }
            //soma os espacamentos no x 
            size = size + (equacao.Consuming.Count - 1) * (sizeImagesConsome.Width + sizeImagesConsome.Width / 1.5f);
            //soma espaco do simbolo de igual
            size = size + sizeImagesConsome.Width + sizeImagesConsome.Width / 1.5f;
            //soma o que produz
            size = size + equacao.Producing.Quantity * (edificio.workHumanForce + Building.fatorProdutividadeBots * edificio.workerBots) * ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.BonusUpgradeDePesquisas(equacao.Producing.Name) * prctgOffsetImagens * sizeImagesConsome.Width;
            // One full icon width is added because the last overlapping copy extends 45 px past
            // its start.
            size = size + sizeImagesConsome.Width;
            // Example: one consumed resource of 63 px and a produced quantity of 1 with 2 humans
            // and bonus factor 1 (31.5 px) give 63 + 75 + 31.5 + 45 = 214.5, which Math.Round's
            // default to-even rounding turns into 214.
            return Math.Round(size);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CtrlImagemEquacaoDeProducao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtrlImagemEquacaoDeProducao";
            this.Size = new System.Drawing.Size(594, 151);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Manual visual check: a modal window shows the control for the building at index 1 with 2
        /// humans and 2 bots, and a button adds 2 humans and rebuilds the picture on each click.
        /// </summary>
        public class Testes
        {
            CtrlImagemEquacaoDeProducao control;
            Building edificio;
            Form wndTestes;

            public Testes()
            {
                CenarioVisualizacao();
            }

            private void CenarioVisualizacao()
            {
                edificio = Building.Edificios()[1];
                edificio.workHumanForce = 2;
                edificio.workerBots = 2;
                control = new CtrlImagemEquacaoDeProducao(edificio, 0);
                control.ReconstroiImagemEquacao_Fast(edificio,0);
                Button button1 = new Button() { AutoSize = true, Location = new Point(0, 200), Font = new Font("arial", 17, FontStyle.Regular, GraphicsUnit.Pixel), ForeColor = Color.White, BackColor = Color.CadetBlue };
                button1.MouseClick += BtnMudarForcaDeTrabalho_MouseClick;
                wndTestes = new Form() { Size = new Size(800, 600), Location = new Point(0, 0) };
                wndTestes.Controls.Add(control); wndTestes.Controls.Add(button1); wndTestes.ShowDialog();
            }

            private void BtnMudarForcaDeTrabalho_MouseClick(object sender, MouseEventArgs e)
            {
                edificio.workHumanForce = edificio.workHumanForce + 2;
                // Rebuilding swaps the picture box inside the control's panel, and Refresh then
                // repaints the window.
                control.ReconstroiImagemEquacao_Fast(edificio,0);
                this.wndTestes.Refresh();
            }
        }
    }
}
