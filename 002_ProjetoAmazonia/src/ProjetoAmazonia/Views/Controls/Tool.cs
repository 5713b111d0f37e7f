/*
 * Describes a selectable tool: its name, its description, its icon, a pair of begin/end callbacks
 * for either the 3D view or the 2D view, and the types of auxiliary controls it uses. The 3D
 * constructors take the name first, while the 2D constructor takes its callbacks first, which
 * keeps the overloads distinct. Each constructor fills only one callback pair and leaves the other
 * pair null.
 */
using System;
using System.Drawing;

using RenderGDIFast.main;
using static ProjectAuxProcessingImagesGameResources.images.ViewGDI;

namespace ProjetoAmazonia.Views.Controls
{
    public class Tool
    {
        public String Name { get; set; }
        public String Description { get; set; }

        public CallBackFunctionView3D fncBegin3D { get; set; }
        public CallBackFunctionView3D fncEnd3D { get; set; }


        /// <summary>
        /// Null only when null is passed explicitly for the params array; passing no extra
        /// arguments gives an empty array.
        /// </summary>
        public Type[] controlsAuxiliarType { get; set; }

        public CallBackFunctionView2D fncBegin2D { get; set; }
        public CallBackFunctionView2D fncEnd2D { get; set; }
        public FastBitmapGDI imageTool { get; set; }

        public Point location { get; set; }
        /// <summary>
        /// Field initializers run before constructor bodies, so this 50x80 size is already set when
        /// the file-name constructor loads the icon at that size.
        /// </summary>
        public Size sizeImage = new Size(50, 80);
        /// <summary>
        /// Defaults to true; nothing in this class reads or changes it.
        /// </summary>
        public bool comCursor3D = true;



        public Tool(String nome, String descricao, String fileNameImageTool, CallBackFunctionView3D fncBegin, CallBackFunctionView3D fncEnd, params Type[] controlsTool)
        {
            if (controlsTool != null)
            {
                this.controlsAuxiliarType = controlsTool;

            }
            this.Name = nome;
            this.Description = descricao;
            this.imageTool = new FastBitmapGDI(fileNameImageTool, 0, 0, sizeImage.Width, sizeImage.Height);
            location = new Point(0, 0);
            this.fncBegin3D = fncBegin;
            this.fncEnd3D = fncEnd;
        }
        public Tool(String nome, String descricao, Bitmap image, CallBackFunctionView3D fncBegin, CallBackFunctionView3D fncEnd, params Type[] controlsTool)
        {
            if (controlsTool != null)
            {
                this.controlsAuxiliarType = controlsTool;

            }
            this.Name = nome;
            this.Description = descricao;
            // The Bitmap-based constructors keep the image's own dimensions instead of using
            // sizeImage.
            this.imageTool = new FastBitmapGDI(image, image.Width, image.Height);
            location = new Point(0, 0);
            this.fncBegin3D = fncBegin;
            this.fncEnd3D = fncEnd;

        }
        public Tool(CallBackFunctionView2D fncBegin, CallBackFunctionView2D fncEnd, String nome, String descricao, Bitmap image, params Type[] controlsTool)
        {
            if (controlsTool != null)
            {
                this.controlsAuxiliarType = controlsTool;

            }
            this.Name = nome;
            this.Description = descricao;
            this.imageTool = new FastBitmapGDI(image, image.Width, image.Height);
            location = new Point(0, 0);
            this.fncBegin2D = fncBegin;
            this.fncEnd2D = fncEnd;


        }
        /// <summary>
        /// Has the same effect as assigning location directly.
        /// </summary>
        public void SetLocation(Point loc)
        {
            this.location = loc;
        }

    }
}
