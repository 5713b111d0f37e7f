/*
 * Shows a tool's icon under the mouse while a palette tool is armed, and on click disarms itself
 * and runs the current tool's end callback. The 2D constructor follows the mouse on the form and
 * draws through view2D.images. The 3D one follows it on the view and installs a new tile cursor.
 * The icon lives in the static imageTool, so every new pickup replaces the image that the palette
 * and RemoveTool refer to. The click handlers unhook the move handlers, remove the control and
 * call CtrlPalhetaDeTools.toolCurrent's end, throwing if it is null.
 */
using ProjectAuxProcessingImagesGameResources.images;
using RenderGDIFast.main;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ProjetoJogoIsometrico1.Views;
using ProjetoAmazonia.main;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.objetos_game;
using System.Windows.Input;
using ProjetoAmazonia.infraestrutura;
using ProjetoAmazonia.infraestrutura.currsores;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace ProjetoAmazonia.Views.Controls
{
    public class ctrlPickupItem : UserControl
    {
        /// <summary>
        /// Click point of the release, stored before the end callback runs.
        /// </summary>
        public Point locationRelease;
        /// <summary>
        /// Shared by all instances; both constructors and SETImage replace it.
        /// </summary>
        public static FastBitmapGDI imageTool;
        private View3D view3D;
        private ViewGDI view2D;
        private static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();
        private IContainer components;
     

        public ViewGDI.CallBackFunctionView3D fncLocationFinalAtingido_3D;
        public ViewGDI.CallBackFunctionView2D fncLocationAtingido_2D_;

        /// <summary>
        /// The copy starts at (0, 0) and is set as a plain image. The control is sized to the icon,
        /// placed at (50, 50) and moved to the front of the form's controls.
        /// </summary>
        public ctrlPickupItem(ViewGDI view, FastBitmapGDI image)
        {
            InitializeComponent();
            view2D = view;

            imageTool = new FastBitmapGDI(image.image, 0, 0);
            imageTool.AsANormalImage();
            view2D = view;
            this.DoubleBuffered = true;


            this.Size = new Size(image.image.Width, image.image.Height);

            this.Location = new Point(50, 50);
            this.MouseDoubleClick += CtrlPickupItem_2D_Click;
            // This handler is on the form, while the palette adds PickUpMove_2D_ on the picture
            // box; the click takes both off again.
            view2D.MouseMove += CtrlPickupItem_MouseMove;
            view2D.Controls.Add(this);
            view2D.Controls.SetChildIndex(this, 0);
            view2D.Refresh();
        }

        /// <summary>
        /// The copy starts at (50, 50). Setting Parent to the view makes Parent.MouseMove the
        /// view's own MouseMove, which CtrlPickupItem_ONEClick unhooks. The view's cursor is
        /// replaced with a yellow tile cursor that the palette then adds to the draw list.
        /// </summary>
        public ctrlPickupItem(FastBitmapGDI image, View3D view)
        {
            InitializeComponent();



            this.view3D = view;
            imageTool = new FastBitmapGDI(image.image, 50, 50);
            imageTool.AsANormalImage();


            view.Controls.Add(this);
            this.Parent = view;
            this.DoubleBuffered = true;


            this.Size = new Size(image.image.Width, image.image.Height);

            this.Location = new Point(50, 50);
            this.MouseDoubleClick += CtrlPickupItem_ONEClick;

            this.Parent.MouseMove += PickUpMove_3D_;

            view3D.cursor = new CursorTile(35, 35, Color.Yellow, 2f);

            view.Refresh();
        }



 

        /// <summary>
        /// The control is removed and every handler unhooked before the end callback, so a further
        /// click on the picture box cannot end the tool twice. The view loop runs again afterwards.
        /// </summary>
        public void CtrlPickupItem_2D_Click(object sender, MouseEventArgs e)
        {
            if (this.Parent != null)
                this.Parent.Controls.Remove(this);


            if (view2D != null)
            {
                view2D.pcBxContainer.MouseMove -= PickUpMove_2D_;
                view2D.pcBxContainer.MouseClick -= CtrlPickupItem_2D_Click;
                view2D.MouseMove -= CtrlPickupItem_MouseMove;

                view2D.images.Remove(imageTool);

                locationRelease = e.Location;


                if (CtrlPalhetaDeTools.toolCurrent == null)
                {
                    throw new Exception("Voce esqueceu de setar a propriedade CtrlPalhetaDeTools.toolCurrent");
                }

                CtrlPalhetaDeTools.toolCurrent.fncEnd2D(view2D);
                view2D.Loop();

            }

        }

        /// <summary>
        /// Replaces the shared image and resizes the control; the new image is not added to any
        /// view's draw list.
        /// </summary>
        public void SETImage(FastBitmapGDI image)
        {
            imageTool = new FastBitmapGDI(image.image, 0, 0);
            this.Size = new Size(image.image.Width, image.image.Height);
        }

        public void CtrlPickupItem_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Location = new Point(e.X, e.Y);
            this.Refresh();
        }



        /// <summary>
        /// 3D release, in the same order as the 2D click. Unhooking view3D.MouseMove removes the
        /// handler the constructor added through Parent.
        /// </summary>
        public void CtrlPickupItem_ONEClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {


            if (this.Parent != null)
            {
                this.Parent.Controls.Remove(this);
            }

            if (view3D != null)
            {

                view3D.pcBxContainer.MouseMove -= PickUpMove_3D_;
                view3D.pcBxContainer.MouseClick -= CtrlPickupItem_ONEClick;
                view3D.MouseMove -= PickUpMove_3D_;




                view3D.images.Remove(imageTool);

                locationRelease = e.Location;

                if (CtrlPalhetaDeTools.toolCurrent == null)
                {
                    throw new Exception("Voce esqueceu de setar a propriedade CtrlPalhetaDeTools.toolCurrent");
                }

                CtrlPalhetaDeTools.toolCurrent.fncEnd3D(view3D);
                view3D.Loop();

            }

        }



        /// <summary>
        /// Writes the point into CtrlPalhetaDeTools.pntMouse, which FncComprar_2D_END hit-tests,
        /// and moves the icon there.
        /// </summary>
        public void PickUpMove_2D_(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (view2D != null)
            {

                MyVetor vet = new MyVetor(e.X, e.Y);

                CtrlPalhetaDeTools.pntMouse = e.Location;

                imageTool.SetPos2D(vet);
                this.Refresh();
            }
        }
        /// <summary>
        /// Returns early when there is no grid. The icon goes to the cursor's grid point raised 3
        /// tile heights on Y; a tile height of 20 lifts it by 60. A clone of the vector is stored.
        /// </summary>
        public void PickUpMove_3D_(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (view3D != null)
            {
                if (view3D.grid == null)
                    return;

                view3D.cursor.SetPosition(e.X, e.Y, view3D);
                MyVetor vet = UtilAmazonia.GetLocation(e.X, e.Y, 0, false,view3D);

                vet.Y -= 3 * view3D.grid.dimsTile.Y;

                imageTool.SetPos3d(vet.Clone());

                this.Refresh();
            }
        }

        public void SETCallBackFuncion(ViewGDI.CallBackFunctionView3D function)
        {
            fncLocationFinalAtingido_3D = function;
        }
        public void SETCallBackFuncion(ViewGDI.CallBackFunctionView2D function)
        {
            fncLocationAtingido_2D_ = function;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.Transparent;
            this.Name = "ctrlPickupItem";
            this.ResumeLayout(false);
        }
    }


}
