/*
 * Renders a fixed summary of one production equation into a bitmap while the control is being
 * built. The first row lists each consumed resource as text followed by its icon. The second row
 * shows the produced resource's name, its icon and its price. The picture box holding the bitmap
 * is 200 pixels wider than the 350-pixel control and sits in an auto-scrolling panel, so longer
 * rows can be scrolled sideways. Nothing is redrawn later, so changing equacao after construction
 * does not change what is shown.
 */
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.main;
using ProjetoAmazonia.Utils;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ProjetoAmazonia.Utils
{
    public class SumarioEdificio : UserControl
    {
        public EquacaoDeProducao equacao;
        PictureBox pctBxContainer;
        Panel pnlContainer;
        Font fonte;
        SolidBrush brush;
        /// <summary>
        /// Icon size for every resource; its width also sets the vertical gap between the
        /// consumption row and the product row.
        /// </summary>
        Size szRecursos = new Size(20, 20);
        float szFonte = 15;
        Size szControl = new Size(350, 100);
        public SumarioEdificio(int xPos, int yPos, EquacaoDeProducao __equacao)
        {
            this.DoubleBuffered = true;
            this.Location = new Point(xPos, yPos);
            equacao = __equacao;
            this.Size = szControl;

            pnlContainer = new Panel() { AutoScroll = true, Size = this.Size, BorderStyle = BorderStyle.Fixed3D };
            fonte = new Font("arial", szFonte, FontStyle.Bold, GraphicsUnit.Pixel);
            brush = new SolidBrush(Color.DarkGreen);

            pctBxContainer = new PictureBox();
            pctBxContainer.Size = new Size(this.szControl.Width + 200, this.szControl.Height);
            pctBxContainer.Image = new Bitmap(szControl.Width + 200, szControl.Height);

            // posX and posY are a drawing cursor shared by both rows; posY stays 0 while consumed
            // resources are drawn.
            int posX = 0;
            int posY = 0;
            Graphics grf = Graphics.FromImage(pctBxContainer.Image);
            if (equacao.Consuming != null)
            {

                for (int j = 0; j < equacao.Consuming.Count; j++)
                {
                    String nomeRecurso = equacao.Consuming[j].Name;
                    Bitmap imagemRecurso = ObtemImagem(nomeRecurso);
                    // N0 formats the quantity with group separators and no decimals, so 1200
                    // becomes 1,200 under an en-US culture.
                    String equacaoLine = "   " + nomeRecurso + ": x" + equacao.Consuming[j].Quantity.ToString("N0");
                    SizeF tamanhoTexto = grf.MeasureString(equacaoLine, fonte);
                    grf.DrawString(equacaoLine, fonte, brush, posX, posY);
                    grf.DrawImage(imagemRecurso, posX + tamanhoTexto.Width + 2, posY);
                    // Each entry moves the cursor right by the text width plus the 20-pixel icon
                    // plus 2, so a 110-pixel label puts the next entry at x = 132; anything drawn
                    // past the 550-pixel bitmap is clipped.
                    posX += ((int)tamanhoTexto.Width + imagemRecurso.Width + 2);

                }
            }
            if (equacao.Producing != null)
            {
                posX = 0;
                // The product row starts at y = 23 (20 + 3) even when no consumption row was
                // drawn.
                posY += (szRecursos.Width + 3);
                String nomeRecurso = equacao.Producing.Name;
                Bitmap imagemRecurso = ObtemImagem(equacao.Producing.Name);
                ConfigGame.GetPriceResource(nomeRecurso);
                double preco = ConfigGame.GetPriceResource(nomeRecurso);
                SizeF tamanhoTexto = grf.MeasureString(nomeRecurso, fonte);
                grf.DrawString(nomeRecurso, fonte, brush, posX, posY);
                posX += ((int)tamanhoTexto.Width + 5);
                grf.DrawImage(imagemRecurso, posX, posY);
                posX += imagemRecurso.Width + 3;

                // The price is drawn after the icon, with a 3-pixel gap between them.
                grf.DrawString("$x" + preco.ToString("N0"), fonte, brush, posX, posY);



            }

            pnlContainer.Controls.Add(pctBxContainer);
            this.Controls.Add(pnlContainer);
            this.Refresh();
        }

        private Bitmap ObtemImagem(string nomeRecurso)
        {
            // Icons are scaled to szRecursos (20x20), which is why the product row steps down by
            // that size.
            return new Bitmap(new Bitmap(ConfigGame.GetFileNameImage(nomeRecurso)), szRecursos);
        }

        /// <summary>
        /// Manual check that opens an 800x600 modal form showing the first equation of the second
        /// building returned by Building.Edificios(). Constructing Testes blocks until that form
        /// closes.
        /// </summary>
        public class Testes
        {

            public Testes()
            {
                CenarioVisualizacaoControl();

            }

            private void CenarioVisualizacaoControl()
            {
                var b = Building.Edificios()[1];

                var ctrl = new SumarioEdificio(0, 0, b.EquacoesDeProducao[0]);
                Form frm = new Form() { Location = new Point(0, 0), Size = new Size(800, 600), Controls = { ctrl } };
                frm.ShowDialog();



            }
        }






    }
}
