/*
 * A panel that turns carbon credits into citizens. The constructor reads the price of a pessoa for
 * the button text, shows the current count and inserts itself into the view at child index 0, in
 * front of the other controls. Each generate click reads the price again, checks the balance,
 * debits the credits and credits one pessoa. It then refreshes both its own label and the view's
 * inventory.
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
    /// Gerador de cidadaos da ferramenta "cidadaos" da palheta: cada clique em gerar paga o preco
    /// de uma pessoa em creditos de carbono e acrescenta um cidadao ("pessoa") ao inventario. Ele se
    /// poe sozinho na view, e o botao fechar o tira.
    /// </summary>
    public class CtrlGeradorCidadaos : UserControl
    {
        View3D view;
        Label lblCidadaos;
        Font fonte = new Font("arial", 15, FontStyle.Bold, GraphicsUnit.Pixel);

        public CtrlGeradorCidadaos(View3D view)
        {
            this.view = view;
            this.Size = new Size(260, 80);
            this.BackColor = Color.LightGreen;
            this.Location = new Point(300, 300);

            lblCidadaos = new Label() { Location = new Point(5, 8), AutoSize = true, Font = fonte };
            // The price in this text is read once, here; BtnGerar_Click reads it again when it
            // charges.
            Button btnGerar = new Button() { Text = "gerar cidadão $x" + ConfigGame.GetPriceResource("pessoa"), Location = new Point(5, 40), Size = new Size(160, 30), BackColor = Color.CadetBlue, ForeColor = Color.White };
            Button btnFechar = new Button() { Text = "fechar", Location = new Point(175, 40), Size = new Size(75, 30), BackColor = Color.CadetBlue, ForeColor = Color.White };
            btnGerar.Click += BtnGerar_Click;
            btnFechar.Click += BtnFechar_Click;
            this.Controls.AddRange(new Control[] { lblCidadaos, btnGerar, btnFechar });
            AtualizaCidadaos();

            view.Controls.Add(this);
            view.Controls.SetChildIndex(this, 0);
        }

        private void BtnGerar_Click(object sender, EventArgs e)
        {
            double preco = ConfigGame.GetPriceResource("pessoa");
            // When the balance is short, nothing is debited or credited; only a message goes to
            // the view.
            if (!UtilAmazonia.ResourceTemSuficiente("crédito de carbono", preco))
            {
                view.mensagens.SendMessage($"você não tem x{preco} crédito de carbono para gerar um cidadão!");
                return;
            }
            UtilAmazonia.ResourceDebita("crédito de carbono", preco);
            UtilAmazonia.ResourceCredita("pessoa", 1);
            AtualizaCidadaos();
            UtilAmazonia.AtualizaCtrlInventario(view);
        }

        private void BtnFechar_Click(object sender, EventArgs e)
        {
            // Only takes the panel out of view.Controls.
            view.Controls.Remove(this);
        }

        private void AtualizaCidadaos()
        {
            // N0 prints no decimals and uses the culture's group separator; for example, 1234
            // shows as 1,234 in en-US.
            lblCidadaos.Text = "cidadãos: x" + UtilAmazonia.GetResource("pessoa").ToString("N0");
        }
    }
}
