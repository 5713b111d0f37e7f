/*
 * A WinForms panel for managing one building: it shows the building's name and image, its current
 * production equation, what that equation produces and consumes, spinners for human and bot
 * workers, a market entry and the player's inventory. The constructor lays out the controls and
 * then calls Initialize, which reads the player's bot and person counts and loads one control per
 * production equation. Each spinner change writes its count into the building and redraws only the
 * current equation. The market button swaps the resource panel's content for a market control,
 * whose return callback refreshes the inventory and rebuilds the resource list. Quit writes the
 * building back into the current player's list by Id, removes this panel from the view and calls
 * the view's Loop.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ProjetoAmazonia;
using ProjetoAmazonia.main;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Views;
using Game = ProjetoJogoIsometrico1.Game.Game;

#endregion

namespace ProjetoAmazonia.game_items.edificios
{
    public class CtrlManagerBuilding : UserControl
    {
        /// <summary>
        /// The building being managed; the spinner handlers change it directly, and Quit stores it
        /// back into the player's building list.
        /// </summary>
        public Building edificio;

        /// <summary>
        /// One control per production equation, in the same order as EquacoesDeProducao; only the
        /// one at indexEquacaoCurrente is added to pnlEquacoesDeProducao.
        /// </summary>
        public List<CtrlImagemEquacaoDeProducao> equacoes = new List<CtrlImagemEquacaoDeProducao>();
        private CtrlShowBonusBuilding showBonusEdificio;
        /// <summary>
        /// Selects the equation that every part of the panel shows. Nothing in this class changes
        /// it, so it stays at 0 unless it is set from outside.
        /// </summary>
        public int indexEquacaoCurrente;
        /// <summary>
        /// Bots the player owns, read in Initialize and used as the bot spinner's maximum.
        /// </summary>
        public int countWorkersBot;
        private int countOperariosHumanos;
        private View3D view;
        private System.ComponentModel.IContainer components = null;
        public Panel pnlEquacoesDeProducao;
        public Panel pnlInfosRecursos;
        public Panel pnlCentral;
        private Label lblWorkeBotForce;
        private Button btnIrAoMercadao;
        private Label lblMercadao;
        private NumericUpDown nmUpDownWorkersBot;
        private NumericUpDown nmUpDownOperarios;
        private Label lblOperarios;
        private PictureBox pctBxImagemWorkersBot;
        private PictureBox pctBxImagemOperarios;
        private Button btnQuit;
        private PictureBox pctBxImageBuilding;
        private Label lblNomeEdificio;
        private CtrlInventario ctrlInventario;

        /// <summary>
        /// Builds only the designer layout; no building is attached and Initialize is not run.
        /// </summary>
        public CtrlManagerBuilding()
        {
            InitializeComponent();
        }

        public CtrlManagerBuilding(Building edificio, ModelPlayer player, View3D view__)
        {
            InitializeComponent();
            DoubleBuffered = true;
            view = view__;
            this.edificio = edificio;
            BackColor = Color.White;
            ForeColor = Color.LightGreen;
            pnlInfosRecursos.AutoScroll = true;
            pnlInfosRecursos.Size = new Size(350, 500);
            pnlInfosRecursos.BorderStyle = BorderStyle.Fixed3D;
            pnlEquacoesDeProducao.Location = new Point(0, 50);
            // Always built for equation 0 and placed 5 pixels below pnlCentral: with the designer
            // values that is 294 + 137 + 5 = 436.
            showBonusEdificio = new CtrlShowBonusBuilding(this.edificio.EquacoesDeProducao[0], this, 0,
                pnlCentral.Location.Y + pnlCentral.Height + 5);
            lblNomeEdificio.Text = edificio.Name;
            lblNomeEdificio.Location = new Point(0, 0);
            // The building's image is read between End and Begin on its image object, and new
            // Bitmap scales it to the picture box's size.
            edificio.image.End();
            pctBxImageBuilding.Image = new Bitmap(edificio.image.image, pctBxImageBuilding.Size);
            // Puts the picture 3 pixels right of the name label and 3 pixels below its top.
            pctBxImageBuilding.Location =
                new Point(lblNomeEdificio.Location.X + lblNomeEdificio.Size.Width + 3, lblNomeEdificio.Location.Y + 3);
            edificio.image.Begin();
            this.edificio = edificio;
            // Must come after edificio is set, because Initialize reads its production equations.
            Initialize(player);
            ctrlInventario = new CtrlInventario(view);
            ctrlInventario.LoadInventarioPlayer();
            ctrlInventario.Location = new Point(pnlInfosRecursos.Left + pnlInfosRecursos.Width + 35, 35);
            Controls.Add(ctrlInventario);
            // Index 0 brings the inventory to the front of the z-order.
            Controls.SetChildIndex(ctrlInventario, 0);
        }

        /// <summary>
        /// Can be called again: the list and the panel are cleared first, so equation controls are
        /// not duplicated.
        /// </summary>
        public void Initialize(ModelPlayer player)
        {
            equacoes.Clear();
            pnlEquacoesDeProducao.Controls.Clear();
            for (var e = 0; e < edificio.EquacoesDeProducao.Count; e++)
                equacoes.Add(new CtrlImagemEquacaoDeProducao(edificio, e));
            // The bots owned become the spinner's maximum; none owned locks the spinner at zero.
            countWorkersBot = (int)(player.Inventario.Find(k => k.Name == "worker bot")?.Quantity ?? 0);
            // The people owned are counted the same way; the operarios spinner keeps its designer
            // range.
            countOperariosHumanos = (int)(player.Inventario.Find(k => k.Name == "pessoa")?.Quantity ?? 0);
            nmUpDownWorkersBot.Maximum = countWorkersBot;
            nmUpDownWorkersBot.Minimum = 0;
            // The panel takes the size of the current equation control's container so that the
            // control fits.
            pnlEquacoesDeProducao.Size = equacoes[indexEquacaoCurrente].pnlContainer.Size;
            if (equacoes.Count > 0)
                pnlEquacoesDeProducao.Controls.Add(equacoes[indexEquacaoCurrente]);
            ConstroiInfoRecursosDaEquacaoDeProducao();
        }

        private void nmUpDownOperarios_ValueChanged(object sender, EventArgs e)
        {
            // Only the current equation's image is rebuilt from the new count and repainted.
            edificio.workHumanForce = (int) nmUpDownOperarios.Value;
            equacoes[indexEquacaoCurrente].ReconstroiImagemEquacao_Fast(edificio,
                indexEquacaoCurrente);
            equacoes[indexEquacaoCurrente].Refresh();
        }

        private void nmUpDownWorkersBot_ValueChanged(object sender, EventArgs e)
        {
            // Follows the same path as the operarios handler but sets workerBots; the value cannot
            // go above the number of bots owned.
            var force = (int) nmUpDownWorkersBot.Value;
            edificio.workerBots = force;
            equacoes[indexEquacaoCurrente].ReconstroiImagemEquacao_Fast(edificio,
                indexEquacaoCurrente);
            equacoes[indexEquacaoCurrente].Refresh();
        }

        /// <summary>
        /// Lists the produced resource first, then each consumed resource in order, each with its
        /// image and description. The entries are stacked vertically with a 3 pixel gap: two
        /// entries 100 pixels tall land at Y 0 and Y 103.
        /// </summary>
        private void ConstroiInfoRecursosDaEquacaoDeProducao()
        {
            var ctrlViewsResources = new List<CtrlViewTextoEImagens>();
            if (edificio.EquacoesDeProducao[indexEquacaoCurrente].Producing != null)
            {
                var resource = edificio.EquacoesDeProducao[indexEquacaoCurrente].Producing;
                ctrlViewsResources.Add(new CtrlViewTextoEImagens(ConfigGame.GetFileNameImage(resource.Name),
                    new List<string> {resource.Description}));
            }

            if (edificio.EquacoesDeProducao[indexEquacaoCurrente].Consuming != null &&
                edificio.EquacoesDeProducao[indexEquacaoCurrente].Consuming.Count > 0)
            {
                var resources = edificio.EquacoesDeProducao[indexEquacaoCurrente].Consuming;
                for (var e = 0; e < resources.Count; e++)
                    ctrlViewsResources.Add(new CtrlViewTextoEImagens(ConfigGame.GetFileNameImage(resources[e].Name),
                        new List<string> {resources[e].Description}));
            }

            // Removes earlier entries, or the market control, before the new list is added.
            if (pnlInfosRecursos.Controls != null && pnlInfosRecursos.Controls.Count > 0)
                pnlInfosRecursos.Controls.Clear();
            var posY = 0;
            for (var e = 0; e < ctrlViewsResources.Count; e++)
            {
                ctrlViewsResources[e].Location = new Point(0, posY);
                ctrlViewsResources[e].AutoScroll = true;
                pnlInfosRecursos.Controls.Add(ctrlViewsResources[e]);
                posY += ctrlViewsResources[e].Size.Height + 3;
            }

            // The height is set to 600 whatever the content; AutoScroll handles overflow.
            pnlInfosRecursos.Size = new Size(pnlInfosRecursos.Size.Width, 600);
            pnlInfosRecursos.Refresh();
        }

        /// <summary>
        /// The market takes the place of the resource list in a panel shrunk to 150 pixels; its
        /// return callback rebuilds the list.
        /// </summary>
        private void btnIrAoMercadao_MouseClick(object sender, MouseEventArgs e)
        {
            var mercadao = new CtrlMercadao(view);
            mercadao.AddCallBackFunctionRetorno(CallBackFunctionRetornoMercadao);
            if (pnlInfosRecursos.Controls != null && pnlInfosRecursos.Controls.Count > 0)
                pnlInfosRecursos.Controls.Clear();
            pnlInfosRecursos.Size = new Size(pnlInfosRecursos.Size.Width, 150);
            pnlInfosRecursos.Controls.Add(mercadao);
        }

        private void CallBackFunctionRetornoMercadao()
        {
            // Purchases change the player's inventory, so it is reloaded from the current player
            // before the resource list is rebuilt.
            ctrlInventario.Atualiza(Game.game.CurrentPlayer);
            ConstroiInfoRecursosDaEquacaoDeProducao();
            Refresh();
        }

        private void CallBackFunctionSaidaDoGerenciador()
        {
            // Detaches this panel first, then shows the view and calls its Loop.
            view.Controls.Remove(this);
            view.Show();
            view.Loop();
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            // The building is matched by Id; if none matches, nothing is stored but the panel
            // still exits.
            var index = Game.game.CurrentPlayer.Buildings.FindIndex(k => k.Id == edificio.Id);
            if (index >= 0)
                Game.game.CurrentPlayer.Buildings[index] = edificio;
            CallBackFunctionSaidaDoGerenciador();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }




        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout; it also wires the spinner, market and quit handlers.
        /// </summary>
        private void InitializeComponent()
        {
            pnlEquacoesDeProducao = new Panel();
            pnlInfosRecursos = new Panel();
            pnlCentral = new Panel();
            pctBxImagemWorkersBot = new PictureBox();
            pctBxImagemOperarios = new PictureBox();
            nmUpDownOperarios = new NumericUpDown();
            lblOperarios = new Label();
            nmUpDownWorkersBot = new NumericUpDown();
            btnIrAoMercadao = new Button();
            lblMercadao = new Label();
            lblWorkeBotForce = new Label();
            btnQuit = new Button();
            pctBxImageBuilding = new PictureBox();
            lblNomeEdificio = new Label();
            pnlCentral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) pctBxImagemWorkersBot).BeginInit();
            ((System.ComponentModel.ISupportInitialize) pctBxImagemOperarios).BeginInit();
            ((System.ComponentModel.ISupportInitialize) nmUpDownOperarios).BeginInit();
            ((System.ComponentModel.ISupportInitialize) nmUpDownWorkersBot).BeginInit();
            ((System.ComponentModel.ISupportInitialize) pctBxImageBuilding).BeginInit();
            SuspendLayout();
            // 
            // pnlEquacoesDeProducao
            // 
            pnlEquacoesDeProducao.BackColor = Color.LightGreen;
            pnlEquacoesDeProducao.BorderStyle = BorderStyle.Fixed3D;
            pnlEquacoesDeProducao.Location = new Point(19, 149);
            pnlEquacoesDeProducao.Margin = new Padding(3, 2, 3, 2);
            pnlEquacoesDeProducao.Name = "pnlEquacoesDeProducao";
            pnlEquacoesDeProducao.Size = new Size(543, 123);
            pnlEquacoesDeProducao.TabIndex = 0;
            // 
            // pnlInfosRecursos
            // 
            pnlInfosRecursos.AutoScroll = true;
            pnlInfosRecursos.BackColor = Color.LightGreen;
            pnlInfosRecursos.BorderStyle = BorderStyle.Fixed3D;
            pnlInfosRecursos.ForeColor = Color.White;
            pnlInfosRecursos.Location = new Point(584, 242);
            pnlInfosRecursos.Margin = new Padding(3, 2, 3, 2);
            pnlInfosRecursos.Name = "pnlInfosRecursos";
            pnlInfosRecursos.Size = new Size(199, 353);
            pnlInfosRecursos.TabIndex = 1;
            // 
            // pnlCentral
            // 
            pnlCentral.Controls.Add(pctBxImagemWorkersBot);
            pnlCentral.Controls.Add(pctBxImagemOperarios);
            pnlCentral.Controls.Add(nmUpDownOperarios);
            pnlCentral.Controls.Add(lblOperarios);
            pnlCentral.Controls.Add(nmUpDownWorkersBot);
            pnlCentral.Controls.Add(btnIrAoMercadao);
            pnlCentral.Controls.Add(lblMercadao);
            pnlCentral.Controls.Add(lblWorkeBotForce);
            pnlCentral.Location = new Point(19, 294);
            pnlCentral.Margin = new Padding(3, 2, 3, 2);
            pnlCentral.Name = "pnlCentral";
            pnlCentral.Size = new Size(515, 137);
            pnlCentral.TabIndex = 2;
            // 
            // pctBxImagemWorkersBot
            // 
            pctBxImagemWorkersBot.Location = new Point(123, 22);
            pctBxImagemWorkersBot.Margin = new Padding(3, 2, 3, 2);
            pctBxImagemWorkersBot.Name = "pctBxImagemWorkersBot";
            pctBxImagemWorkersBot.Size = new Size(73, 57);
            pctBxImagemWorkersBot.TabIndex = 8;
            pctBxImagemWorkersBot.TabStop = false;
            // 
            // pctBxImagemOperarios
            // 
            pctBxImagemOperarios.Location = new Point(45, 23);
            pctBxImagemOperarios.Margin = new Padding(3, 2, 3, 2);
            pctBxImagemOperarios.Name = "pctBxImagemOperarios";
            pctBxImagemOperarios.Size = new Size(61, 50);
            pctBxImagemOperarios.TabIndex = 7;
            pctBxImagemOperarios.TabStop = false;
            // 
            // nmUpDownOperarios
            // 
            nmUpDownOperarios.BackColor = Color.LightGreen;
            nmUpDownOperarios.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold,
                GraphicsUnit.Point, 0);
            nmUpDownOperarios.ForeColor = Color.White;
            nmUpDownOperarios.Location = new Point(331, 20);
            nmUpDownOperarios.Margin = new Padding(3, 2, 3, 2);
            nmUpDownOperarios.Name = "nmUpDownOperarios";
            nmUpDownOperarios.Size = new Size(143, 27);
            nmUpDownOperarios.TabIndex = 6;
            nmUpDownOperarios.ValueChanged += nmUpDownOperarios_ValueChanged;
            // 
            // lblOperarios
            // 
            lblOperarios.AutoSize = true;
            lblOperarios.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold,
                GraphicsUnit.Point, 0);
            lblOperarios.Location = new Point(224, 20);
            lblOperarios.Name = "lblOperarios";
            lblOperarios.Size = new Size(94, 20);
            lblOperarios.TabIndex = 5;
            lblOperarios.Text = "operarios:";
            // 
            // nmUpDownWorkersBot
            // 
            nmUpDownWorkersBot.BackColor = Color.LightGreen;
            nmUpDownWorkersBot.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold,
                GraphicsUnit.Point, 0);
            nmUpDownWorkersBot.ForeColor = Color.White;
            nmUpDownWorkersBot.Location = new Point(331, 53);
            nmUpDownWorkersBot.Margin = new Padding(3, 2, 3, 2);
            nmUpDownWorkersBot.Name = "nmUpDownWorkersBot";
            nmUpDownWorkersBot.Size = new Size(143, 27);
            nmUpDownWorkersBot.TabIndex = 4;
            nmUpDownWorkersBot.ValueChanged += nmUpDownWorkersBot_ValueChanged;
            // 
            // btnIrAoMercadao
            // 
            btnIrAoMercadao.BackColor = Color.LightGreen;
            btnIrAoMercadao.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold,
                GraphicsUnit.Point, 0);
            btnIrAoMercadao.ForeColor = Color.White;
            btnIrAoMercadao.Location = new Point(368, 92);
            btnIrAoMercadao.Margin = new Padding(3, 2, 3, 2);
            btnIrAoMercadao.Name = "btnIrAoMercadao";
            btnIrAoMercadao.Size = new Size(143, 33);
            btnIrAoMercadao.TabIndex = 3;
            btnIrAoMercadao.Text = "IR";
            btnIrAoMercadao.UseVisualStyleBackColor = false;
            btnIrAoMercadao.MouseClick += btnIrAoMercadao_MouseClick;
            // 
            // lblMercadao
            // 
            lblMercadao.AutoSize = true;
            lblMercadao.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold,
                GraphicsUnit.Point, 0);
            lblMercadao.Location = new Point(224, 98);
            lblMercadao.Name = "lblMercadao";
            lblMercadao.Size = new Size(141, 20);
            lblMercadao.TabIndex = 2;
            lblMercadao.Text = "ir ao Mercadao:";
            // 
            // lblWorkeBotForce
            // 
            lblWorkeBotForce.AutoSize = true;
            lblWorkeBotForce.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold,
                GraphicsUnit.Point, 0);
            lblWorkeBotForce.Location = new Point(205, 55);
            lblWorkeBotForce.Name = "lblWorkeBotForce";
            lblWorkeBotForce.Size = new Size(113, 20);
            lblWorkeBotForce.TabIndex = 1;
            lblWorkeBotForce.Text = "workers bot:";
            // 
            // btnQuit
            // 
            btnQuit.BackColor = Color.LightGreen;
            btnQuit.Font = new Font("Microsoft Sans Serif", 13.8F, FontStyle.Bold,
                GraphicsUnit.Point, 0);
            btnQuit.ForeColor = Color.White;
            btnQuit.Location = new Point(19, 638);
            btnQuit.Name = "btnQuit";
            btnQuit.Size = new Size(123, 45);
            btnQuit.TabIndex = 3;
            btnQuit.Text = "QUIT";
            btnQuit.UseVisualStyleBackColor = false;
            btnQuit.Click += btnQuit_Click;
            // 
            // pctBxImageBuilding
            // 
            pctBxImageBuilding.Location = new Point(112, 19);
            pctBxImageBuilding.Name = "pctBxImageBuilding";
            pctBxImageBuilding.Size = new Size(87, 57);
            pctBxImageBuilding.TabIndex = 4;
            pctBxImageBuilding.TabStop = false;
            // 
            // lblNomeEdificio
            // 
            lblNomeEdificio.AutoSize = true;
            lblNomeEdificio.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold,
                GraphicsUnit.Point, 0);
            lblNomeEdificio.Location = new Point(18, 19);
            lblNomeEdificio.Name = "lblNomeEdificio";
            lblNomeEdificio.Size = new Size(88, 20);
            lblNomeEdificio.TabIndex = 5;
            lblNomeEdificio.Text = "EDIFICIO";
            // 
            // CtrlManagerBuilding
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblNomeEdificio);
            Controls.Add(pctBxImageBuilding);
            Controls.Add(btnQuit);
            Controls.Add(pnlCentral);
            Controls.Add(pnlInfosRecursos);
            Controls.Add(pnlEquacoesDeProducao);
            Margin = new Padding(3, 2, 3, 2);
            Name = "CtrlManagerBuilding";
            Size = new Size(1506, 707);
            pnlCentral.ResumeLayout(false);
            pnlCentral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) pctBxImagemWorkersBot).EndInit();
            ((System.ComponentModel.ISupportInitialize) pctBxImagemOperarios).EndInit();
            ((System.ComponentModel.ISupportInitialize) nmUpDownOperarios).EndInit();
            ((System.ComponentModel.ISupportInitialize) nmUpDownWorkersBot).EndInit();
            ((System.ComponentModel.ISupportInitialize) pctBxImageBuilding).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// A debug scenario that opens the manager for the second building in Building.Edificios().
        /// </summary>
        public class Test
        {
            public Test()
            {
                CenarioVisualizacaoControl();
            }

            private void CenarioVisualizacaoControl()
            {
                // Debug mode is turned on, two bonus upgrades are added to the current player and
                // the building gets 2 human workers before the panel is built.
                Game.isDebug = true;
                var view = new View3D();
                var edificio = Building.Edificios()[1];
                Game.game.CurrentPlayer.bonusUpgrades.Add(new BonusGeneric("energia", 0));
                Game.game.CurrentPlayer.bonusUpgrades.Add(new BonusGeneric("eletronicos", 0.2d));
                edificio.workHumanForce = 2;
                var ctrlManager = new CtrlManagerBuilding(edificio, Game.game.CurrentPlayer, view);
                view.Controls.Add(ctrlManager);
                // The manager is brought to the front of the view before the view is shown and its
                // Loop is called.
                view.Controls.SetChildIndex(ctrlManager, 0);
                view.Show();
                view.Loop();
            }
        }
    }
}
