/*
 * Shows the current player's inventory as a grid of 45×45 icons with quantity labels, all painted
 * into one bitmap held by a PictureBox inside a scrolling panel, beside a second panel listing
 * resource infopedia entries. Both constructors do the same setup and differ only in which host
 * view they store. ADDItem paints one cell at the cursor locX/locY and advances it, so cells
 * accumulate in the shared bitmap. Atualiza resets the cursor and bitmap before repainting the
 * whole inventory, whereas LoadInventarioPlayer appends from wherever the cursor is.
 * ResourceSelected and fncRetornoAposSelecionar are exposed for the host to read and call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ProjectAuxProcessingImagesGameResources.images;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.infraestrutura;
using ProjetoAmazonia.main;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.infraestrutura;
using ProjetoJogoIsometrico1.Views;
using RenderGDIFast.main;

namespace ProjetoAmazonia.Views.Controls
{
    public class CtrlInventario : UserControl
    {
        /// <summary>
        /// Each instance builds its own entries: a control has one parent, so an inventory still
        /// shown keeps its entries when a newer one is built.
        /// </summary>
        List<CtrlViewTextoEImagens> controls;
        PictureBox pctBxContainerItems;
        int locX = 10;
        int locY = 10;
        int sizeX = 45;
        int sizeY = 45;
        int countSquare;
        IContainer components;

        public Resource ResourceSelected { get; set; }
        public ViewGDI.CallBackFunctionView3D fncRetornoAposSelecionar;
        View3D view__3D___;
        ViewGDI view__2D__;

        public CtrlInventario(View3D view)
        {
            this.view__3D___ = view;
            InitializeComponent();
            // countSquare is fixed when the control is built: for 10 items, (int)√10 + 2 = 5;
            // later growth of the inventory does not change the row length.
            countSquare = (int)Math.Sqrt(Game.game.CurrentPlayer.Inventario.Count) + 2;
            this.DoubleBuffered = true;
            // Bitmap and PictureBox share a size of 15 cells of 48 px in each direction, 720×720
            // px.
            pctBxContainerItems.Image = new Bitmap((sizeX + 3) * 15, (sizeY + 3 ) * 15);
            pctBxContainerItems.Size = new Size((sizeX + 3) * 15, (sizeY + 3) * 15);
            pctBxContainerItems.Location = new Point(0, 0);
            pnlScrollItens.AutoScroll = true;
            pnlInfoPediaRecursos.AutoScroll = true;
            pnlInfoPediaRecursos.BackColor = Color.FromArgb(20, Color.LightGreen);
            BuildInfopedia();
        }

        /// <summary>
        /// Same setup as the View3D constructor; only view__2D__ is set here, and view__3D___ stays
        /// null.
        /// </summary>
        public CtrlInventario(ViewGDI view)
        {
            this.view__2D__ = view;
            InitializeComponent();
            countSquare = (int)Math.Sqrt(Game.game.CurrentPlayer.Inventario.Count) + 2;
            this.DoubleBuffered = true;
            pctBxContainerItems.Image = new Bitmap((sizeX + 3) * 15, (sizeY + 3) * 15);
            pctBxContainerItems.Size = new Size((sizeX + 3) * 15, (sizeY + 3) * 15);
            pctBxContainerItems.Location = new Point(0, 0);
            pnlScrollItens.AutoScroll = true;
            pnlInfoPediaRecursos.AutoScroll = true;
            pnlInfoPediaRecursos.BackColor = Color.FromArgb(20, Color.LightGreen);
            BuildInfopedia();
        }
        private void BuildInfopedia()
        {
            // tamanhoFonteTexto is set through the class, so it must be set before
            // InfoPediaRecursos builds the entries, and it also affects any CtrlViewTextoEImagens
            // created later elsewhere.
            CtrlViewTextoEImagens.tamanhoFonteTexto = 14;
            controls = Resource.InfoPediaRecursos();
            int x = 5; int y = 5;
            for (int i = 0; i < controls.Count; i++)
            {
                controls[i].Location = new Point(x, y);
                // Entries are stacked 10 px apart with their own scrolling turned off, so only
                // pnlInfoPediaRecursos scrolls.
                controls[i].AutoScroll = false;
                pnlInfoPediaRecursos.Controls.Add(controls[i]);
                y += controls[i].Height + 10;
            }
        }
        /// <summary>
        /// Appends every inventory item at the current cursor without clearing anything, unlike
        /// Atualiza.
        /// </summary>
        public void LoadInventarioPlayer()
        {
            List<Resource> inventario = Game.game.CurrentPlayer.Inventario;
            for (int i = 0; i < inventario.Count; i++)
            {
                ADDItem(inventario[i], main.ConfigGame.GetFileNameImage(inventario[i].Name));
            }
        }

        public void ADDCallBackFunction(ViewGDI.CallBackFunctionView3D callBack)
        {
            this.fncRetornoAposSelecionar = callBack;
        }

        /// <summary>
        /// Paints one cell on top of the bitmap left by the previous call, then moves the cursor to
        /// the next cell.
        /// </summary>
        public void ADDItem(Resource resource, string fileNameImageResource)
        {
            FastBitmapGDI imagemResource = new FastBitmapGDI(new Bitmap(CacheImagens.GetBitmapGDI(fileNameImageResource), sizeX, sizeY), 0, 0);
            FastTextGDI textoQuantidade = new FastTextGDI(resource.Quantity.ToString("N0"), 0, 0, 14, Color.White);
            imagemResource.AsANormalImage();
            // Centers the quantity label horizontally: sizeX / 2 is the integer 22, minus half the
            // text width; vertically its top sits at sizeY − fonte.Size.
            textoQuantidade.textGDI.xPos = sizeX / 2 - textoQuantidade.textGDI.image.Width / 2;
            textoQuantidade.textGDI.yPos = sizeY - textoQuantidade.fonte.Size;
            imagemResource.xPos = locX;
            imagemResource.yPos = locY;
            // The label is drawn into the icon bitmap itself, so it moves with the icon when the
            // icon is drawn at its grid position.
            textoQuantidade.textGDI.Draw(imagemResource);
            FastBitmapGDI render = new FastBitmapGDI((Bitmap)this.pctBxContainerItems.Image, 0, 0);
            render.AsANormalImage();
            imagemResource.Draw(render);
            render.End();
            // A new Bitmap copied from the render target becomes the PictureBox image, and the
            // next call wraps that copy.
            pctBxContainerItems.Image = new Bitmap(render.image);
            // Columns advance 45 px with no gap. After k items locX is 10 + 45k, so locX / sizeX
            // equals k and a row wraps after countSquare + 1 icons; with countSquare 5, the sixth
            // icon moves the cursor to the next row, 48 px lower.
            locX = locX + sizeX ;
            if (locX / sizeX > countSquare)
            {
                locX = 10;
                locY = locY + sizeY + 3;
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch: the cursor returns to (10, 10) and a blank bitmap of the
        /// same size replaces the old one; a null player or inventory leaves the grid empty.
        /// </summary>
        public void Atualiza(ModelPlayer player)
        {
            this.locX = 10;
            this.locY = 10;
            this.pctBxContainerItems.Image = new Bitmap(this.pctBxContainerItems.Image.Width, this.pctBxContainerItems.Image.Height);
            if (player != null && player.Inventario != null)
            {
                for (int i = 0; i < player.Inventario.Count; i++)
                {
                    ADDItem(player.Inventario[i], main.ConfigGame.GetFileNameImage(player.Inventario[i].Name));
                }
            }
            // Refresh repaints at once, so the new bitmap shows without waiting for the next paint
            // cycle.
            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlScrollItens = new System.Windows.Forms.Panel();
            this.pctBxContainerItems = new System.Windows.Forms.PictureBox();
            this.pnlInfoPediaRecursos = new System.Windows.Forms.Panel();
            this.pnlScrollItens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctBxContainerItems)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlScrollItens
            // 
            this.pnlScrollItens.AutoScroll = true;
            this.pnlScrollItens.BackColor = System.Drawing.Color.LightGreen;
            this.pnlScrollItens.Controls.Add(this.pctBxContainerItems);
            this.pnlScrollItens.ForeColor = System.Drawing.Color.White;
            this.pnlScrollItens.Location = new System.Drawing.Point(39, 28);
            this.pnlScrollItens.Name = "pnlScrollItens";
            this.pnlScrollItens.Size = new System.Drawing.Size(318, 219);
            this.pnlScrollItens.TabIndex = 1;
            // 
            // pctBxContainerItems
            // 
            this.pctBxContainerItems.Location = new System.Drawing.Point(0, 15);
            this.pctBxContainerItems.Name = "pctBxContainerItems";
            this.pctBxContainerItems.Size = new System.Drawing.Size(315, 214);
            this.pctBxContainerItems.TabIndex = 0;
            this.pctBxContainerItems.TabStop = false;
            // 
            // pnlInfoPediaRecursos
            // 
            this.pnlInfoPediaRecursos.Location = new System.Drawing.Point(363, 28);
            this.pnlInfoPediaRecursos.Name = "pnlInfoPediaRecursos";
            this.pnlInfoPediaRecursos.Size = new System.Drawing.Size(466, 229);
            this.pnlInfoPediaRecursos.TabIndex = 2;
            // 
            // CtrlInventario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlInfoPediaRecursos);
            this.Controls.Add(this.pnlScrollItens);
            this.Name = "CtrlInventario";
            this.Size = new System.Drawing.Size(858, 260);
            this.pnlScrollItens.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctBxContainerItems)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        Panel pnlInfoPediaRecursos;
        Panel pnlScrollItens;

        /// <summary>
        /// Manual scenarios; the constructor runs only CenarioRecursosJogador, which sets
        /// Game.isToRunningGame to false, initializes the game and shows the current player's
        /// inventory in a modal window.
        /// </summary>
        public class Testes
        {
            CtrlInventario ctrlInventario;
            public Testes()
            {
                this.CenarioRecursosJogador();
            }

            private void CenarioRecursosJogador()
            {
                var vv = new ViewGDI();
                vv.BackColor = Color.Black;
                vv.corClear = Color.Black;
                vv.Size = new Size(1000, 700);
                vv.pcBxContainer.Size = new Size(500, 500);
                Game.isToRunningGame = false;
                Game.game.Initiatize();
                ctrlInventario = new CtrlInventario(vv);
                ctrlInventario.Atualiza(Game.game.CurrentPlayer);
                Form myWnd = new Form() { Size = new Size(800, 600), Location = new Point(50, 50), Controls = { ctrlInventario } };
                myWnd.ShowDialog();

            }


            private void CenarioPopulaItens()
            {
                var vv = new ViewGDI();
                vv.BackColor = Color.Black;
                vv.corClear = Color.Black;
                vv.Size = new Size(1000, 700);
                vv.pcBxContainer.Size = new Size(500, 500);
                Game.isToRunningGame = false;
                Game.game.Initiatize();
                ctrlInventario = new CtrlInventario(vv);
                Game.game.CurrentPlayer.Inventario.Insert(0, Resource.ResourcesDefault().Find(k => k.Name == "alimento"));
                ctrlInventario.ADDItem(Resource.ResourcesDefault().Find(k => k.Name == "alimento"), ProjetoAmazonia.main.ConfigGame.GetFileNameImage("alimento"));
                ctrlInventario.ADDItem(new Resource("apple", "um alimento nutritivo", "fruta", 10), "images testes/imagensInventario/apple.png");
                ctrlInventario.ADDItem(new Resource("corn", "um alimento nutritivo", "fruta", 5), "images testes/imagensInventario/corn.png");
                ctrlInventario.ADDItem(new Resource("cream", "um alimento nutritivo", "fruta", 3), "images testes/imagensInventario/cream.png");
                ctrlInventario.ADDItem(new Resource("pepper", "um alimento nutritivo", "fruta", 5), "images testes/imagensInventario/pepper.png");
                ctrlInventario.ADDItem(new Resource("tomato", "um alimento nutritivo", "fruta", 3), "images testes/imagensInventario/tomato.png");
                ctrlInventario.ADDItem(new Resource("orange", "um alimento nutritivo", "fruta", 2), "images testes/imagensInventario/orange.png");
                ctrlInventario.ADDItem(new Resource("pear", "um alimento nutritivo", "fruta", 15), "images testes/imagensInventario/pear.png");
                ctrlInventario.ADDItem(new Resource("pie", "um alimento nutritivo", "fruta", 10), "images testes/imagensInventario/pie.png");
                ctrlInventario.ADDItem(new Resource("watermelon", "um alimento nutritivo", "fruta", 5), "images testes/imagensInventario/watermelon.png");
                ctrlInventario.ADDItem(new Resource("sausage", "um alimento nutritivo", "fruta", 3), "images testes/imagensInventario/sausage.png");
                ctrlInventario.ADDItem(new Resource("egg", "um alimento nutritivo", "fruta", 2), "images testes/imagensInventario/egg.png");
                ctrlInventario.ADDCallBackFunction(CallBackFunctionRetornoSelecao);
                ctrlInventario.Location = new Point(800, 50);
                // Atualiza clears the grid, so the icons added directly above are replaced by the
                // player's inventory, which now begins with the inserted alimento.
                ctrlInventario.Atualiza(Game.game.CurrentPlayer);

                Game.game.CurrentPlayer.Inventario.Add(Resource.ResourcesDefault().Find(k => k.Name == "alimento"));
                ctrlInventario.Atualiza(Game.game.CurrentPlayer);

                Form myWnd = new Form() { Size = new Size(800, 600), Location = new Point(50, 50), Controls = { ctrlInventario } };
                myWnd.ShowDialog();

            }

            /// <summary>
            /// Reports the selected resource, or that none was selected, then ends the whole
            /// process with exit code 0.
            /// </summary>
            public void CallBackFunctionRetornoSelecao(View3D view)
            {
                if (ctrlInventario.ResourceSelected != null)
                    MessageBox.Show("item selecionado: " + ctrlInventario.ResourceSelected.Name);
                else
                {
                    MessageBox.Show("falha na selecao");
                }
                Environment.Exit(0);
            }
        }
    }
}
