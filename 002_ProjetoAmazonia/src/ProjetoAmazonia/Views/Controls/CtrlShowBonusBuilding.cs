using ProjetoAmazonia.game_items;
using ProjetoAmazonia.main;
using ProjetoJogoIsometrico1.Game;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    /// <summary>
    /// Mostra, para cada recurso que a equacao consome e para o que ela produz, o bonus das
    /// pesquisas do jogador atual: 100% e sem bonus, 50% usa ou produz a metade. E desenhado uma
    /// vez, no construtor, e se poe sozinho em parent na posicao (x, y).
    /// </summary>
    public class CtrlShowBonusBuilding : UserControl
    {
        public EquacaoDeProducao equacao;
        PictureBox pctBxContainer;
        Font fonte = new Font("arial", 15, FontStyle.Bold, GraphicsUnit.Pixel);
        SolidBrush brush = new SolidBrush(Color.DarkBlue);
        Size szRecursos = new Size(20, 20);
        Size szControl = new Size(350, 100);

        public CtrlShowBonusBuilding(EquacaoDeProducao __equacao, Control parent, int x, int y)
        {
            this.DoubleBuffered = true;
            this.Location = new Point(x, y);
            this.Size = szControl;
            this.AutoScroll = true;
            this.BorderStyle = BorderStyle.Fixed3D;
            equacao = __equacao;

            List<Resource> recursos = new List<Resource>();
            if (equacao.Consuming != null)
            {
                recursos.AddRange(equacao.Consuming);
            }
            if (equacao.Producing != null)
            {
                recursos.Add(equacao.Producing);
            }

            pctBxContainer = new PictureBox();
            pctBxContainer.Size = new Size(szControl.Width - 20, (szRecursos.Height + 3) * (recursos.Count + 1));
            pctBxContainer.Image = new Bitmap(pctBxContainer.Width, pctBxContainer.Height);
            Graphics grf = Graphics.FromImage(pctBxContainer.Image);
            grf.DrawString("bônus de pesquisas:", fonte, brush, 0, 0);
            int posY = szRecursos.Height + 3;
            for (int i = 0; i < recursos.Count; i++)
            {
                double bonus = Game.game.CurrentPlayer.BonusUpgradeDePesquisas(recursos[i].Name);
                grf.DrawImage(new Bitmap(new Bitmap(ConfigGame.GetFileNameImage(recursos[i].Name)), szRecursos), 0, posY);
                grf.DrawString(recursos[i].Name + ": " + (bonus * 100).ToString("N0") + "%", fonte, brush, szRecursos.Width + 5, posY);
                posY += szRecursos.Height + 3;
            }

            this.Controls.Add(pctBxContainer);
            parent.Controls.Add(this);
        }
    }
}
