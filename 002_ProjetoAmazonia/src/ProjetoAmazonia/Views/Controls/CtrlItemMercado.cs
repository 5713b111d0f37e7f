/*
 * One market row for a single resource, laid out left to right at fixed pixel positions inside a
 * 420 by 40 control. Buying and selling go through the CtrlMercadao passed in, one unit per click.
 * The row refreshes its quantity label only when that call returns true. Atualiza is public, so
 * code holding the row can refresh it as well.
 */
using ProjetoAmazonia.main;
using ProjetoAmazonia.Utils;
using ProjetoJogoIsometrico1.Views;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    /// <summary>
    /// Uma linha do mercado: imagem, nome, quantidade do jogador e preco de um recurso, com os
    /// botoes que compram ou vendem uma unidade dele no mercado.
    /// </summary>
    public class CtrlItemMercado : UserControl
    {
        public string nomeRecurso;
        CtrlMercadao mercado;
        Label lblQuantidade;
        Font fonte = new Font("arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);

        public CtrlItemMercado(string nomeRecurso, CtrlMercadao mercado)
        {
            this.nomeRecurso = nomeRecurso;
            this.mercado = mercado;
            this.Size = new Size(420, 40);
            this.Font = fonte;

            // The file's image is redrawn at 32 by 32 to fit the box, whatever its original size.
            PictureBox pctBxImagem = new PictureBox()
            {
                Location = new Point(3, 3),
                Size = new Size(32, 32),
                Image = new Bitmap(new Bitmap(ConfigGame.GetFileNameImage(nomeRecurso)), 32, 32)
            };
            Label lblNome = new Label() { Text = nomeRecurso, Location = new Point(40, 12), Size = new Size(120, 20) };
            lblQuantidade = new Label() { Location = new Point(160, 12), Size = new Size(60, 20) };
            // The price is fixed when the row is built and shows one decimal; for example, 2.5
            // shows as $x2.5. Only the quantity label changes later.
            Label lblPreco = new Label() { Text = "$x" + ConfigGame.GetPriceResource(nomeRecurso).ToString("N1"), Location = new Point(220, 12), Size = new Size(60, 20) };
            Button btnComprar = new Button() { Text = "comprar", Location = new Point(280, 6), Size = new Size(65, 28), BackColor = Color.CadetBlue, ForeColor = Color.White };
            Button btnVender = new Button() { Text = "vender", Location = new Point(350, 6), Size = new Size(65, 28), BackColor = Color.CadetBlue, ForeColor = Color.White };
            btnComprar.Click += BtnComprar_Click;
            btnVender.Click += BtnVender_Click;

            this.Controls.AddRange(new Control[] { pctBxImagem, lblNome, lblQuantidade, lblPreco, btnComprar, btnVender });
            Atualiza();
        }

        private void BtnComprar_Click(object sender, EventArgs e)
        {
            // A false result, such as a refused purchase, leaves the label as it was.
            if (mercado.Comprar(nomeRecurso, 1))
            {
                Atualiza();
            }
        }

        private void BtnVender_Click(object sender, EventArgs e)
        {
            if (mercado.Vender(nomeRecurso, 1))
            {
                Atualiza();
            }
        }

        public void Atualiza()
        {
            // Reads the player's count straight from the resources, so the label shows whatever
            // the player holds now.
            lblQuantidade.Text = "x" + UtilAmazonia.GetResource(nomeRecurso).ToString("N0");
        }

        public class Testes
        {
            public Testes()
            {
                CenarioUmaLinha();
            }

            private void CenarioUmaLinha()
            {
                // Builds a real market on a fresh View3D and shows one madeira row in a dialog.
                CtrlItemMercado item = new CtrlItemMercado("madeira", new CtrlMercadao(new View3D()));
                Form frm = new Form() { Location = new Point(0, 0), Size = new Size(500, 120), Controls = { item } };
                frm.ShowDialog();
            }
        }
    }
}
