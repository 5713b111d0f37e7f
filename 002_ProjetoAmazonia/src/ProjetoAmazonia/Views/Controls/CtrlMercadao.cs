using ProjectAuxProcessingImagesGameResources.images;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.main;
using ProjetoAmazonia.Utils;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    /// <summary>
    /// Mercado: compra os recursos com preco e vende os do jogador pelo preco de ConfigGame, pagos
    /// e recebidos em creditos de carbono. O botao voltar tira o mercado de onde ele esta e chama
    /// as funcoes de retorno.
    /// </summary>
    public class CtrlMercadao : UserControl
    {
        static string nomeMoeda = "crédito de carbono";
        View3D view;
        ViewGDI.CallBackFunction fncRetorno;
        Label lblCreditos;
        FlowLayoutPanel pnlItens;
        Font fonte = new Font("arial", 15, FontStyle.Bold, GraphicsUnit.Pixel);

        public CtrlMercadao(View3D view)
        {
            this.view = view;
            this.Size = new Size(450, 300);
            this.BackColor = Color.LightGreen;

            lblCreditos = new Label() { Location = new Point(5, 8), AutoSize = true, Font = fonte };
            Button btnVoltar = new Button() { Text = "voltar", Location = new Point(360, 3), Size = new Size(80, 30), BackColor = Color.CadetBlue, ForeColor = Color.White };
            btnVoltar.Click += BtnVoltar_Click;
            pnlItens = new FlowLayoutPanel()
            {
                Location = new Point(0, 38),
                Size = new Size(450, 262),
                AutoScroll = true,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false
            };
            this.Controls.AddRange(new Control[] { lblCreditos, btnVoltar, pnlItens });
            // No Mono as linhas postas antes de o painel ter janela so ganham a barra de rolagem num novo layout.
            pnlItens.HandleCreated += (s, e) => pnlItens.PerformLayout();

            // Todo recurso do jogo com preco esta a venda, mesmo o que o jogador ainda nao tem; a
            // moeda nao e negociada, nem o que nao tem preco (GetPriceResource da -1).
            List<Resource> recursos = Resource.ResourcesDefault();
            for (int i = 0; i < recursos.Count; i++)
            {
                if (recursos[i].Name != nomeMoeda && ConfigGame.GetPriceResource(recursos[i].Name) > 0)
                {
                    pnlItens.Controls.Add(new CtrlItemMercado(recursos[i].Name, this));
                }
            }
            AtualizaCreditos();
        }

        public void AddCallBackFunctionRetorno(ViewGDI.CallBackFunction callback)
        {
            fncRetorno += callback;
        }

        /// <summary>
        /// Paga preco vezes quantidade em creditos de carbono e credita o recurso. Sem creditos
        /// suficientes nada muda, avisa nas mensagens da view e retorna false.
        /// </summary>
        public bool Comprar(string nomeRecurso, double quantidade)
        {
            double custo = ConfigGame.GetPriceResource(nomeRecurso) * quantidade;
            if (!UtilAmazonia.ResourceTemSuficiente(nomeMoeda, custo))
            {
                view.mensagens.SendMessage($"você não tem x{custo} {nomeMoeda} para comprar x{quantidade} {nomeRecurso}!");
                return false;
            }
            UtilAmazonia.ResourceDebita(nomeMoeda, custo);
            UtilAmazonia.ResourceCredita(nomeRecurso, quantidade);
            AtualizaCreditos();
            return true;
        }

        /// <summary>
        /// Debita o recurso e credita preco vezes quantidade em creditos de carbono. Sem o recurso
        /// suficiente nada muda, avisa nas mensagens da view e retorna false.
        /// </summary>
        public bool Vender(string nomeRecurso, double quantidade)
        {
            if (!UtilAmazonia.ResourceTemSuficiente(nomeRecurso, quantidade))
            {
                view.mensagens.SendMessage($"você não tem x{quantidade} {nomeRecurso} para vender!");
                return false;
            }
            UtilAmazonia.ResourceDebita(nomeRecurso, quantidade);
            UtilAmazonia.ResourceCredita(nomeMoeda, ConfigGame.GetPriceResource(nomeRecurso) * quantidade);
            AtualizaCreditos();
            return true;
        }

        private void AtualizaCreditos()
        {
            lblCreditos.Text = nomeMoeda + ": x" + UtilAmazonia.GetResource(nomeMoeda).ToString("N1");
            UtilAmazonia.AtualizaCtrlInventario(view);
        }

        /// <summary>
        /// O mercado sai primeiro, e so depois as funcoes de retorno rodam, pois elas podem
        /// refazer ou limpar o lugar onde ele estava.
        /// </summary>
        private void BtnVoltar_Click(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                this.Parent.Controls.Remove(this);
            }
            if (fncRetorno != null)
            {
                fncRetorno();
            }
        }

        public class Testes
        {
            public Testes()
            {
                CenarioMercado();
            }

            private void CenarioMercado()
            {
                View3D view = new View3D();
                CtrlMercadao mercado = new CtrlMercadao(view);
                mercado.Location = new Point(300, 50);
                mercado.AddCallBackFunctionRetorno(view.Close);
                view.Controls.Add(mercado);
                view.Controls.SetChildIndex(mercado, 0);
                view.ShowDialog();
            }
        }
    }
}
