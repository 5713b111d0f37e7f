/*
 * Renders a string once into a bitmap using a bold Arial font sized in pixels, and wraps it in a
 * FastBitmapGDI that is blitted to a buffer at a stored position. Changing the text or font size
 * builds a throwaway FastTextGDI with the current settings and keeps only its bitmap. ChangePos
 * only moves the existing bitmap. The nested Testes class shows one rendered string in a dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using RenderGDIFast.main;


namespace ProjetoJogoIsometrico1.infraestrutura {

    public class FastTextGDI {
        public FastBitmapGDI textGDI;
        public Font fonte;
        public float sizeTextInPixels = 17;
        public double xPos;
        public double yPos;
        public string textInfo;
        public Color corText = Color.Yellow;
        public FastTextGDI(string texto, double x, double y, float sizeFontInPixels, Color corText) {
            xPos = x;
            yPos = y;
            textInfo = texto;
            this.sizeTextInPixels = sizeFontInPixels;
            this.corText = corText;
            // GraphicsUnit.Pixel makes sizeTextInPixels a pixel height rather than a point size.
            fonte = new Font("arial", sizeTextInPixels, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush brush = new SolidBrush(corText);
            //medir o tamanho do texto em gdi:
            Graphics measure_g = Graphics.FromImage(new Bitmap(100, 100));
            SizeF stringSizeF = measure_g.MeasureString(texto, fonte);
            // The bitmap is sized to the measured string, for example 17 px bold "hello" gives a
            // bitmap of that width and height, so nothing is clipped or padded beyond what GDI
            // reports; an empty string still gets one pixel, since a bitmap cannot be empty.
            Bitmap mold = new Bitmap(System.Math.Max(1, (int)stringSizeF.Width), System.Math.Max(1, (int)stringSizeF.Height));
            Graphics g = Graphics.FromImage(mold);
            //ambiente de desenho
            g.DrawString(texto, fonte, brush, 0, 0);
            textGDI = new FastBitmapGDI(mold, xPos, yPos);
            textGDI.AsANormalImage();
            textGDI.xPos = xPos;
            textGDI.yPos = yPos;
        }

        public void ChangeSizeFont(float newSize) {
            // Only the rebuilt instance's bitmap is kept, and that instance renders with its own
            // bold font, so the fonte field set here is not what appears on screen.
            fonte = new Font("arial", newSize, GraphicsUnit.Pixel);
            sizeTextInPixels = newSize;
            FastTextGDI txt = new FastTextGDI(textInfo, xPos, yPos, sizeTextInPixels, this.corText);
            this.textGDI = txt.textGDI;
        }
        public void ChangeText(string newText) {
            // The old bitmap is released and its pixel array cleared before the replacement is
            // built with the same position, size and colour.
            textGDI.End();

            textGDI.image.Dispose();
            textGDI.arrayBytesRGB = null;
            textInfo = newText;
            FastTextGDI txt = new FastTextGDI(newText, xPos, yPos, sizeTextInPixels, corText);
            textGDI = txt.textGDI;
        }
        public void ChangePos(double xNew, double yNew) {
            xPos = xNew;
            yPos = yNew;
            // Moving only updates coordinates on both this object and its bitmap; nothing is
            // re-rendered.
            textGDI.xPos = xNew;
            textGDI.yPos = yNew;
        }
        public void Draw(FastBitmapGDI buffer) {
            textGDI.Draw(buffer);
        }


        public class Testes {
            public Testes() {
                CenarioDesenhoTexto();
            }

            private void CenarioDesenhoTexto() {
               PictureBox pc = new PictureBox();
               pc.Size = new System.Drawing.Size(500,100);
               pc.Image = new Bitmap(500,100);
               FastTextGDI txtImg = new FastTextGDI("hello world",50,50,20,Color.Yellow);
               // End is called on the bitmap before its image is drawn with plain GDI DrawImage
               // instead of FastTextGDI.Draw.
               txtImg.textGDI.End();
                var g = Graphics.FromImage(pc.Image);
                g.Clear(Color.Black);
                g.DrawImage(txtImg.textGDI.image,50,50);
                Form form = new Form();
                form.Size = new System.Drawing.Size(800,600);
                form.Location = new System.Drawing.Point(0,0);
                form.Controls.Add(pc);
                // ShowDialog blocks until the test form is closed.
                form.ShowDialog();

            }
        }
    }
}
