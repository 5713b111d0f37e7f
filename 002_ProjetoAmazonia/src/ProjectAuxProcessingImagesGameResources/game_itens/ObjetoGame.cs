/*
 * Pairs a sprite (FastBitmapGDI) with a per-frame update callback. Each position property setter
 * also writes the new value into the image, so the image keeps the same position as the object.
 * The 2D constructor places the image through X and Y. The 3D constructor relies on the image
 * constructor for the projected position. Draw pushes the 3D coordinates into the image again and
 * then renders through the camera.
 */
using System;
using System.Windows.Forms;

using ProjectAuxProcessingImagesGameResources.images;
using RenderGDIFast.main;
using parser.ProgramacaoOrentadaAObjetos;

namespace ProjectAuxProcessingImagesGameResources.game_itens
{
    //nao pode ser sealed algema nada nao pq tem que ser 
    //visto pela a classe todos os tipos de objetos
    public class ObjetoGame
    {
        /// <summary>
        /// Every position setter writes through to this, so it must be assigned before any setter
        /// runs. The parameterless constructor leaves it null.
        /// </summary>
        public FastBitmapGDI image;

        public ViewGDI.CallBackFunctionView3D _Update { get; set; }

        private double xx;
        private double yy;
        public double xx3d;
        public double yy3d;
        public double zz3d;

        public double X
        {
            get { return xx; }
            set
            {
                xx = value;
                image.xPos = xx;
            }
        }
        public double Y { get { return yy; } set { yy = value; image.yPos = yy; } }

        public double X3D { get { return xx3d; } set { xx3d = value; image.x3d = xx3d; } }

        public double Y3D { get { return yy3d; } set { yy3d = value; image.y3d = yy3d; } }

        public double Z3D { get { return zz3d; } set { zz3d = value; image.z3d = zz3d; } }
        public ObjetoGame()
        {

        }

        /// <summary>
        /// The public xx3d/yy3d/zz3d fields can change without the image seeing it. Re-assigning
        /// them here makes each FastBitmapGDI 3D setter recompute the projected screen position
        /// before drawing.
        /// </summary>
        public virtual void Draw(ProjetoJogoIsometrico1.Views.View3D view)
        {
            image.x3d = xx3d;
            image.y3d = yy3d;
            image.z3d = zz3d;
            this.image.Draw(view.Buffer, view.camera);
        }

        public ObjetoGame(ViewGDI.CallBackFunctionView3D update, string
            fileNameImage, int width, int height, double x, double y)
        {
            _Update = update;
            image = new FastBitmapGDI(fileNameImage, x, y, width, height);
            image.Begin();
            this.X = x;
            this.Y = y;
        }
        //NEW em 3d
        public ObjetoGame(ViewGDI.CallBackFunctionView3D update, string
            fileNameImage, int width, int height, double x3d, double y3d, double z3d)
        {
            _Update = update;
            image = new FastBitmapGDI(fileNameImage, x3d, y3d, z3d, width, height);
            image.Begin();
            // Sets the fields directly, not X3D/Y3D/Z3D, because the image constructor already
            // received these same coordinates.
            this.xx3d = x3d;
            this.yy3d = y3d;
            this.zz3d = z3d;
        }

    }
}
