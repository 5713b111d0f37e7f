/*
 * A WinForms window that runs its own blocking render loop. Each frame waits on the timer and
 * pumps messages, then locks the buffer and clears it. It draws the plain images, then each object
 * (invoking the object's update callback after drawing it), and then the texts last. Finally it
 * unlocks the buffer and shows it in the picture box. Mouse events on the picture box are
 * forwarded to the handler lists, and the form's own mouse moves update posXMouse/posYMouse.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;


using RenderGDIFast.main;
using parser.ProgramacaoOrentadaAObjetos;
using ProjetoJogoIsometrico1.infraestrutura;
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjetoJogoIsometrico1.game_itens;
using ProjetoAmazonia.Views.Controls;

namespace ProjectAuxProcessingImagesGameResources.images
{
    public class ViewGDI : Form, IView
    {
        //
        /// atualizao dos objetos
        //
        public delegate void CallBackFunction();

        public delegate void CallBackFunctionView2D(ViewGDI view);

        /// <summary>
        /// This is also the type of ObjetoGame._Update. Loop invokes it with null, so a callback
        /// run from Loop gets no view.
        /// </summary>
        public delegate void CallBackFunctionView3D(ProjetoJogoIsometrico1.Views.View3D view);

        public delegate void _MouseClick(object sender, MouseEventArgs e);

        public delegate void _MouseMove(object sender, MouseEventArgs e);

        public List<ObjetoGame> objetos { get; set; } = new List<ObjetoGame>();

        public string Description { get; set; } = "View class inicial";

        public List<FastBitmapGDI> images { get; set; } = new List<FastBitmapGDI>();
        public List<FastTextGDI> textos { get; set; } = new List<FastTextGDI>();

        /// <summary>
        /// The frame back buffer, sized width x height (800x400) at construction. Its bytes are
        /// locked only between BeginDraw and EndDraw, and every Draw call in Loop writes into its
        /// arrayBytesRGB.
        /// </summary>
        public FastBitmapGDI Buffer
        {
            get; set;
        }

        /// <summary>
        /// The PcBxContainer_* methods, which the constructor subscribes to the picture box, run
        /// these lists.
        /// </summary>
        public List<_MouseMove> handlersMove = new List<_MouseMove>();

        public List<_MouseClick> handlerClick = new List<_MouseClick>();

        public List<_MouseClick> handlerDoubleClick = new List<_MouseClick>();

        public PictureBox pcBxContainer;

        /// <summary>
        /// The constructor passes 1000 / fps to the timer (50 for 20). SetFps changes only this
        /// field afterwards.
        /// </summary>
        public double fps = 20;

        TimeReaction timer;

        /// <summary>
        /// Read only in the constructor for the buffer and picture box sizes; changing them later
        /// resizes neither.
        /// </summary>
        public int width = 800;
        public int height = 400;

        /// <summary>
        /// Set only by the form's own MouseMove. WinForms raises that when the pointer is over the
        /// form itself, not over a child control such as pcBxContainer.
        /// </summary>
        public int posXMouse, posYMouse;

        public Color corClear = Color.Black;

        public Button btnGoToPlanetMap;

        public CtrtlMensagens mensagens;

        public ViewGDI()
        {
            this.DoubleBuffered = true;
            Size = new Size(500, 500);
            Location = new Point(0, 0);

            mensagens = new CtrtlMensagens(this);

            // fps = 1000 / s

            this.Buffer = new FastBitmapGDI(new Bitmap(width, height), 0, 0);

            timer = new parser.ProgramacaoOrentadaAObjetos.TimeReaction(1000 / fps);

            pcBxContainer = new PictureBox()
            { Size = new Size(width, height), Location = new Point(0, 0) };

            this.Controls.Add(pcBxContainer);
            pcBxContainer.MouseEnter += PcBxContainer_MouseEnter;
            pcBxContainer.MouseLeave += PcBxContainer_MouseLeave;
            pcBxContainer.MouseClick += PcBxContainer_MouseClick;
            pcBxContainer.MouseDoubleClick += PcBxContainer_MouseDoubleClick;
            pcBxContainer.MouseMove += PcBxContainer_MouseMove;
            this.MouseMove += ViewGDI_MouseMove;
        }

        /// <summary>
        /// True between the picture box's MouseEnter and MouseLeave.
        /// </summary>
        public bool isInsideBuffer;
        public void PcBxContainer_MouseClick(object sender, MouseEventArgs e)
        {
            // Handlers run in list order. Count is re-read on every pass, so a handler added
            // during the loop also runs for this same click.
            if (handlerClick != null && handlerClick.Count > 0)
            {
                for (int i = 0; i < handlerClick.Count; i++)
                {
                    handlerClick[i](sender, e);
                }
            }
        }
        public void PcBxContainer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (handlerDoubleClick != null && handlerDoubleClick.Count > 0)
            {
                for (int i = 0; i < handlerDoubleClick.Count; i++)
                {
                    handlerDoubleClick[i].Invoke(sender, e);
                }
            }
        }

        public void PcBxContainer_MouseMove(object sender, MouseEventArgs e)
        {
            if (handlersMove != null && handlersMove.Count > 0)
            {
                for (int i = 0; i < handlersMove.Count; i++)
                {
                    handlersMove[i].Invoke(sender, e);
                }
            }
        }
        public void PcBxContainer_MouseLeave(object sender, EventArgs e)
        {
            isInsideBuffer = false;
        }
        public void PcBxContainer_MouseEnter(object sender, EventArgs e)
        {
            isInsideBuffer = true;
        }

        public void ViewGDI_MouseMove(object sender, MouseEventArgs e)
        {
            posXMouse = e.X;
            posYMouse = e.Y;
        }

        /// <summary>
        /// Begin fills arrayBytesRGB, which Draw reads. Without that call, Draw would find the
        /// array null.
        /// </summary>
        public void ADD(FastBitmapGDI image)
        {
            image.Begin();
            images.Add(image);
        }
        /// <summary>
        /// No Begin here, because the ObjetoGame constructors already call it on their image.
        /// _Update must be non-null, since Loop invokes it every frame.
        /// </summary>
        public void ADD(ObjetoGame obj)
        {
            this.objetos.Add(obj);
        }

        public void ADDText(FastTextGDI text)
        {
            this.textos.Add(text);
        }

        public void SetFps(float newFps)
        {
            this.fps = newFps;
        }

        public void BeginDraw()
        {
            // Spins until the timer reports that the frame period has passed, keeping the thread
            // busy meanwhile.
            while (!timer.IsTimeToAct())
            { }

            // Pumps window messages by hand, since Loop does not return to the message loop while
            // the window is open.
            Application.DoEvents();

            // Must run before Clear and any Draw, which all write into Buffer.arrayBytesRGB.
            Buffer.Begin(); // bloqueando a array de bytes da memoria ram
        }

        public void EndDraw()
        {
            this.Buffer.End();// desbloqueando  a array de bytes da memoria ram
            // Assigned after End, because End copies the bytes back and unlocks the bitmap.
            // Refresh then repaints immediately.
            this.pcBxContainer.Image = this.Buffer.image;

            this.pcBxContainer.Refresh();
        }
        public void Loop()
        {
            // Returns once the window is closed; the caller's thread stays here until then.
            while (!IsDisposed)
            {
                this.BeginDraw();

                // Writes B, G, R, A into every 4-byte pixel.
                Buffer.Clear(corClear);

                //draw first images
                for (int i = 0; i < this.images.Count; i++)
                {
                    this.images[i].Draw(Buffer);
                }

                //draw objetoss
                for (int i = 0; i < this.objetos.Count; i++)
                {
                    // Objects are drawn in insertion order, so where opaque pixels overlap, later
                    // objects overwrite earlier ones.
                    if (this.objetos[i].image != null)
                    {
                        this.objetos[i].image.Draw(Buffer);
                    }
                    // The update runs after this object's draw, so a position change shows up on
                    // the next frame.
                    this.objetos[i]._Update.Invoke(null);
                }

                for (int i = 0; i < this.textos.Count; i++)
                {
                    // Drawn last, so text lies over every image and object.
                    this.textos[i].Draw(Buffer); // texto sopre todo the screen
                }

                this.EndDraw();
            }
        }

        /// <summary>
        /// Replaces the lists with new empty ones. Code still holding the old list instances keeps
        /// its own references to them.
        /// </summary>
        public void Initiatize()
        {
            this.objetos = new List<ObjetoGame>();
            this.images = new List<FastBitmapGDI>();
            textos = new List<FastTextGDI>();
           
        }
        string IView.Name
        {
            get
            {
                // Inside the class, this.Name resolves to Form.Name, not to this explicit
                // implementation.
                return this.Name;
            }

            set
            {
                this.Name = value;
            }
        }



        /// <summary>
        /// Builds a view with two static images and two moving objects, then stays in Loop until
        /// the window is closed.
        /// </summary>
        public class Testes
        {
            FastBitmapGDI image1;
            FastBitmapGDI image2;

            ObjetoGame obj1;
            ObjetoGame obj2;
            public Testes()
            {
                CenarioDesenhaAlgumasImagens();
            }

            private void CenarioDesenhaAlgumasImagens()
            {
                image1 = new FastBitmapGDI(new Bitmap(@"verdejantesCampos/plantas/glariosa/glariosa.png"), 50, 50);
                image2 = new FastBitmapGDI(new Bitmap(@"verdejantesCampos/plantas/glariosa/glariosa.png"), 100, 50);

                obj1 = new ObjetoGame(Update1, @"verdejantesCampos/plantas/glariosa/glariosa.png", 50, 50, 100, 100);
                obj2 = new ObjetoGame(Update2, @"verdejantesCampos/plantas/glariosa/glariosa.png", 50, 50, 200, 100);

                ViewGDI view = new ViewGDI();

                view.SetFps(20);
                view.ADD(image1);
                view.ADD(image2);

                view.ADD(obj1);
                view.ADD(obj2);

                view.Show();

                view.Loop();
            }

            public void Update1(ProjetoJogoIsometrico1.Views.View3D view)
            {
                // Moves 0.8 px down per frame, which is 16 px per second at 20 fps.
                obj1.Y += 0.8;
            }
            public void Update2(ProjetoJogoIsometrico1.Views.View3D view)
            {
                obj2.X += 2.5;
            }
        }

    }

}
