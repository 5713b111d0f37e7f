/*
 * Offers a strip of building icons to pick from, plus a scrollable panel of their descriptions.
 * Each constructor, one for the 3D view and one for the 2D view, fills canBuild with true and then
 * runs AddBuilding for each entry of Building.Edificios(). AddBuilding draws each icon 48 pixels
 * to the right of the last, stacks its info control and may mark the building unbuildable. A
 * double-click on the strip turns the X position into a building index; if the checks pass, it
 * sets the static indexBuildingSelected and isSelected that grid construction reads. SetPlayer
 * must be called before any double-click.
 */
using ProjectAuxProcessingImagesGameResources.images;
using parser.ProgramacaoOrentadaAObjetos;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.infraestrutura;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using RenderGDIFast.main;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ProjetoAmazonia.Views.Controls
{
    public partial class CtrlBuilder : UserControl
    {
        /// <summary>
        /// Static, so shared by every CtrlBuilder. -1 means no building is chosen, and isSelected
        /// is true only after a double-click passes every check.
        /// </summary>
        public static int indexBuildingSelected = -1;
        public static bool isSelected = false;

        /// <summary>
        /// locX is where the next icon is drawn on the strip. locY is not advanced, so all icons
        /// share one row, while locY_Info stacks the info controls downward.
        /// </summary>
        int locX;
        int locY;
        int locY_Info;
        ModelPlayer player;
        View3D view3d;
        ViewGDI view2D;

        /// <summary>
        /// buildings and canBuild are parallel lists indexed by icon position.
        /// </summary>
        public List<Building> buildings = new List<Building>();
        public List<CtrlViewTextoEImagens> buildingsInfopedia = new List<CtrlViewTextoEImagens>();
        List<bool> canBuild = new List<bool>();

        /// <summary>
        /// The strip bitmap is sized for SizeQtdBuildings icons of 45 by 45 pixels.
        /// </summary>
        int SizeQtdBuildings = 20;
        Size SizeImagesBuildings = new Size(45, 45);
        TimeReaction timerParaMostrarToolTip;
        ToolTip toolTip = new ToolTip();

        //3d
        public CtrlBuilder(View3D view)
        {
            InitializeComponent();
            this.DoubleBuffered = true;

            view3d = view;

            // The panel height becomes 45 + 20 = 65 pixels and its width grows by one pixel.
            pnlContainer.Size = new Size(pnlContainer.Width + 1, SizeImagesBuildings.Height + 20);

            pctBxContainerImages.Image = new Bitmap(SizeImagesBuildings.Width * SizeQtdBuildings, SizeImagesBuildings.Height + 3);
            pctBxContainerImages.Location = new Point(0, 0);
            pnlContainer.Location = new Point(0, 0);

            // Only the 3D constructor wires the tooltip to mouse movement.
            pctBxContainerImages.DoubleClick += PctBxContainerImages_DoubleClick_3D__;
            pctBxContainerImages.MouseMove += PctBxContainerImages_MouseMove;

            List<Building> ListBuildings = Building.Edificios();

            // canBuild must hold an entry for every index before AddBuilding runs, because
            // AddBuilding writes canBuild[index] when a building is unavailable.
            for (int i = 0; i < ListBuildings.Count; i++)
            {
                canBuild.Add(true);
            }

            for (int i = 0; i < ListBuildings.Count; i++)
            {
                AddBuilding(ListBuildings[i], i);
            }

            timerParaMostrarToolTip = new TimeReaction(800);
        }

        //2d
        public CtrlBuilder(ViewGDI view)
        {
            InitializeComponent();
            this.DoubleBuffered = true;

            view2D = view;

            pnlContainer.Size = new Size(pnlContainer.Width + 1, SizeImagesBuildings.Height + 20);
            pnlContainer.Location = new Point(0, 0);

            pctBxContainerImages.Image = new Bitmap(SizeImagesBuildings.Width * SizeQtdBuildings, SizeImagesBuildings.Height + 3);
            pctBxContainerImages.Location = new Point(0, 0);

            pctBxContainerImages.DoubleClick += PctBxContainerImages_DoubleClick1_VIEW_2D___;

            List<Building> ListBuildings = Building.Edificios();

            for (int i = 0; i < ListBuildings.Count; i++)
            {
                canBuild.Add(true);
            }

            for (int i = 0; i < ListBuildings.Count; i++)
            {
                AddBuilding(ListBuildings[i], i);
            }

            timerParaMostrarToolTip = new TimeReaction(2000);
        }

        /// <summary>
        /// Each slot is 45 pixels plus a 3-pixel gap, so X divided by 48 gives the slot: X = 100
        /// gives 100 / 48 = 2, the third building. The cast relies on the PictureBox passing
        /// MouseEventArgs for a double-click.
        /// </summary>
        private void PctBxContainerImages_DoubleClick1_VIEW_2D___(object sender, EventArgs e)
        {
            if (player == null)
            {
                throw new Exception("voce esqueceu de definir o player que utiliza a funcionalidade de construir");
            }
            indexBuildingSelected = ((MouseEventArgs)e).X / (SizeImagesBuildings.Width + 3);
            isSelected = false;
            // Any earlier message is cleared before one of the outcomes below sends its own.
            view2D.mensagens.ClearMessages();

            // A click to the right of the last icon resets the selection and does nothing else.
            if (indexBuildingSelected < 0 || indexBuildingSelected >= buildings.Count)
            {
                indexBuildingSelected = -1;
                return;
            }

            // canBuild reflects the state when the icon was added, and Resource.ValidaConstrucao
            // is then repeated with the player set through SetPlayer. If either check fails, the
            // listed tool controls are removed from the view's palette and the selection is reset.
            if (!canBuild[indexBuildingSelected])
            {
                CtrlPalhetaDeTools.RemoveTool(view2D, new Type[] { this.GetType(), typeof(CtrlInventario), typeof(ctrlPickupItem), typeof(CtrlBuilder) });
                indexBuildingSelected = -1;
                view2D.mensagens.SendMessage("este edificio nao pode ser construido, ainda. operação cancelada.");
                return;
            }

            if (!Resource.ValidaConstrucao(player, buildings[indexBuildingSelected]))
            {
                CtrlPalhetaDeTools.RemoveTool(view2D, new Type[] { this.GetType(), typeof(CtrlInventario), typeof(ctrlPickupItem), typeof(ctrlPickupItem), typeof(CtrlBuilder) });
                indexBuildingSelected = -1;
                view2D.mensagens.SendMessage("voce nao tem este recurso para construir!");
                return;
            }

            // isSelected is set only here, after both checks, so the grid finishes construction
            // only for a valid choice.
            isSelected = true;
            view2D.mensagens.SendMessage("edificio selecionado: " + buildings[indexBuildingSelected].Name + ",  prossiga clicando duplamente no grid para finalizar a construcao.");
        }

        private void PctBxContainerImages_MouseMove(object sender, MouseEventArgs e)
        {
            int index = e.X / (SizeImagesBuildings.Width + 3);

            // The tooltip appears only when IsTimeToAct allows it and the pointer is over an
            // existing icon.
            if (timerParaMostrarToolTip.IsTimeToAct() && index >= 0 && index < buildings.Count)
            {
                // Keeps the tooltip's x within the panel width: with the 203-pixel panel, X = 250
                // gives 250 % 203 = 47. A y of -10 places the tooltip just above the control's top
                // edge.
                int locx = e.X % pnlContainer.Width;
                toolTip.RemoveAll();
                toolTip.AutoPopDelay = 1000;
                toolTip.IsBalloon = false;
                toolTip.Show(buildings[index].Name, this, locx, -10);
                Refresh();
            }
        }

        /// <summary>
        /// Follows the same steps as the 2D handler, but reports to the 3D view's messages and
        /// removes fewer tool types on failure.
        /// </summary>
        private void PctBxContainerImages_DoubleClick_3D__(object sender, EventArgs e)
        {
            if (player == null)
            {
                throw new Exception("voce esqueceu de definir o player que utiliza a funcionalidade de construir");
            }
            indexBuildingSelected = ((MouseEventArgs)e).X / (SizeImagesBuildings.Width + 3);
            isSelected = false;
            view3d.mensagens.ClearMessages();

            if (indexBuildingSelected < 0 || indexBuildingSelected >= buildings.Count)
            {
                indexBuildingSelected = -1;
                return;
            }

            if (!canBuild[indexBuildingSelected])
            {
                CtrlPalhetaDeTools.RemoveTool(view3d, new Type[] { this.GetType(), typeof(ctrlPickupItem) });
                indexBuildingSelected = -1;
                view3d.mensagens.SendMessage("este edificio nao pode ser construido, ainda. operação cancelada.");
                return;
            }

            if (!Resource.ValidaConstrucao(player, buildings[indexBuildingSelected]))
            {
                CtrlPalhetaDeTools.RemoveTool(view3d, new Type[] { this.GetType(), typeof(ctrlPickupItem) });
                indexBuildingSelected = -1;
                view3d.mensagens.SendMessage("voce nao tem este recurso para construir!");
                return;
            }

            isSelected = true;        
            view3d.mensagens.SendMessage("edificio selecionado:  " + buildings[indexBuildingSelected].Name + ", prossiga clicando duplamente no grid para finalizar a construcao.");
        }

        /// <summary>
        /// Must run before the strip is double-clicked, or the handlers throw.
        /// </summary>
        public void SetPlayer(ModelPlayer model)
        {
            player = model;
        }

        /// <summary>
        /// index must already exist in canBuild; the constructors fill it first.
        /// </summary>
        public void AddBuilding(Building edificio, int index)
        {
            buildings.Add(edificio);
            // The icon is a copy scaled to 45x45; the building keeps its own image.
            FastBitmapGDI icone = new FastBitmapGDI(edificio.fileNameImage, 0, 0, SizeImagesBuildings.Width, SizeImagesBuildings.Height);

            // corTexto is static on CtrlViewTextoEImagens and is set before the info control is
            // built.
            CtrlViewTextoEImagens.corTexto = Color.Red;
            CtrlViewTextoEImagens info =  BuildControlImageETextos(edificio);

            // Info controls stack vertically, each starting where the previous one ended.
            info.Location = new Point(10, locY_Info);

            pnlInfopedia.Controls.Add(info);

            locY_Info += info.Size.Height;

            // The icon is drawn straight onto the strip bitmap, so it stays in the PictureBox
            // image.
            Graphics g = Graphics.FromImage(pctBxContainerImages.Image);
            g.DrawImage(icone.image, locX, locY);

            // Uses the game's current player because the constructors call this before SetPlayer
            // can run. A building that fails Resource.ValidaConstrucao, or has
            // TemTecnologiaParaConstruir false, gets a red CursorProibido stamp over its icon and
            // is marked unbuildable. Nothing here marks it buildable later.
            if (!Resource.ValidaConstrucao(Game.game.CurrentPlayer, edificio) || !edificio.TemTecnologiaParaConstruir)
            {
                canBuild[index] = false;
                CursorProibido cursorEstampa = new CursorProibido(icone.image.Width, icone.image.Height, Color.Red, 4.3f);
                g.DrawImage(cursorEstampa.texturaCursorProibido, locX, locY);
            }

            // The next icon goes one 48-pixel slot to the right.
            locX += SizeImagesBuildings.Width + 3;

            // The info panel takes the size of one entry, so the other entries are reached through
            // AutoScroll.
            pnlInfopedia.Size = info.Size;

            Refresh();
        }

        /// <summary>
        /// The lines are "edificio: name", "desc: description", "costs: " and then one "xN de name"
        /// per cost, such as "x2 de madeira" for Quantity 2. When Costs is null, only the first
        /// three lines appear.
        /// </summary>
        CtrlViewTextoEImagens BuildControlImageETextos(Building edificio)
        {
            List<string> strTexts = new List<string>();

            strTexts.Add("edificio: " + edificio.Name);
            strTexts.Add("desc: " + edificio.Description);
            strTexts.Add("costs: ");

            if(edificio.Costs != null)
            { 
            for (int i = 0; i < edificio.Costs.Count; i++)
                       
                   
                strTexts.Add(string.Format("x{0} de {1}", edificio.Costs[i].Quantity, edificio.Costs[i].Name));
            }
            Bitmap img = new Bitmap(new FileStream(edificio.fileNameImage, FileMode.Open, FileAccess.Read));

            return new CtrlViewTextoEImagens(edificio.fileNameImage, strTexts);
        }

        /// <summary>
        /// Builds the same lines as the overload above.
        /// </summary>
        CtrlViewTextoEImagens BuildControlImageETextos(Building edificio, Size sizeControlInfo)
        {
            List<string> strTexts = new List<string>();

            strTexts.Add("edificio: " + edificio.Name);
            strTexts.Add("desc: " + edificio.Description);
            strTexts.Add("costs: ");

            if (edificio.Costs != null)
            {
                for (int i = 0; i < edificio.Costs.Count; i++)
                    strTexts.Add(string.Format("x{0} de {1}", edificio.Costs[i].Quantity, edificio.Costs[i].Name));
            }
            Bitmap img = new Bitmap(new FileStream(edificio.fileNameImage, FileMode.Open, FileAccess.Read));

            return new CtrlViewTextoEImagens(edificio.fileNameImage, strTexts);
        }

        /// <summary>
        /// Manual scenario: places a builder for the current player in a 3D view at (800, 50), then
        /// shows the view and runs its loop.
        /// </summary>
        public class Testes
        {
            public Testes()
            {
                CenarioValidacaoManualControlBuilder();
            }
            void CenarioValidacaoManualControlBuilder()
            {
                View3D view = new View3D();

                CtrlBuilder ctBuilder = new CtrlBuilder(view);

                ctBuilder.SetPlayer(Game.game.CurrentPlayer);

                ctBuilder.Location = new Point(800, 50);

                view.Controls.Add(ctBuilder);

                view.Show();
                view.Loop();
            }
        }
    }
}
