/*
 * Main menu window: it loads the history and about texts into hidden text boxes, draws a
 * background and five image buttons, and runs a callback when a click falls inside a button. The
 * constructor does all setup and then calls ShowDialog, so creating a MenuPrincipal blocks until
 * the window closes. Play starts a new game, LOAD restores saved player and planet data and opens
 * the main city view, History and About show their text boxes, and Quit ends the process. MyButton
 * renders each caption centered on a scaled copy of a shared button image.
 */
using ProjetoAmazonia.infraestrutura;
using ProjetoAmazonia.main;
using ProjetoAmazonia.objetos_game;
using ProjetoAmazonia.Views;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ProjetoAmazonia.main
{
    public class MenuPrincipal : Form
    {
        /// <summary>
        /// Parameterless callback type run by MyButton when its rectangle is clicked.
        /// </summary>
        public delegate void fncButton();

        

        /// <summary>
        /// Buttons are drawn by the form's Paint handler and hit-tested in MouseClick rather than
        /// being controls.
        /// </summary>
        List<MyButton> buttons = new List<MyButton>();

        /// <summary>
        /// Button column layout in pixels; vertical positions are computed from buttonsSizeY in the
        /// constructor.
        /// </summary>
        int buttonsSizeX = 300, buttonsSizeY = 50, buttonsLocX = 80;

        string fileNameImageBackGround = "menu main/backgroundMenu.png";

        FastBitmapGDI imagemFundo;
        RichTextBox rctbxHistoriaDoJogo;
        RichTextBox rctbxAbout;
        Label lblNomeJogo;
        /// <summary>
        /// Copied into Game.isDebug when a new game starts.
        /// </summary>
        public static bool isDebug = false;

        public MenuPrincipal()
        {

            DoubleBuffered = true;
            this.Size = new Size(800, 600);
            MySound.PlayMusica("principal");


            List<string> lines = new List<string>();

            // Throws if the text file is missing; FileMode.Open needs an existing file.
            FileStream fileStreamHistoria = new FileStream("textos/HistoriaDoJogo.txt", FileMode.Open, FileAccess.Read);
            StreamReader readerHistoria = new StreamReader(fileStreamHistoria);
            while (!readerHistoria.EndOfStream)
            {
                lines.Add(readerHistoria.ReadLine());
            }
            readerHistoria.Close();
            fileStreamHistoria.Close();
            readerHistoria.Dispose();
            fileStreamHistoria.Dispose();

            lblNomeJogo = new Label();
            lblNomeJogo.Text = "AMAZONIA";
            lblNomeJogo.AutoSize = true;
            lblNomeJogo.Location = new Point(120, 5);
            lblNomeJogo.Font = new Font("arial", 35, FontStyle.Bold, GraphicsUnit.Pixel);
            lblNomeJogo.ForeColor = Color.Yellow;
            lblNomeJogo.BackColor = Color.FromArgb(0,0,0,0);
            this.Controls.Add(lblNomeJogo);
            rctbxHistoriaDoJogo = new RichTextBox();
            rctbxHistoriaDoJogo.Lines = lines.ToArray();
            rctbxHistoriaDoJogo.Size = new Size(500, 300);
            rctbxHistoriaDoJogo.Location = new Point(50, 50);
            rctbxHistoriaDoJogo.ForeColor = Color.DarkViolet;
            rctbxHistoriaDoJogo.BackColor = Color.LightGreen;
            rctbxHistoriaDoJogo.Font = new Font("arial", 15, FontStyle.Bold, GraphicsUnit.Pixel);
            // Hidden until History is clicked; a click on the box itself hides it again.
            rctbxHistoriaDoJogo.Hide();
            rctbxHistoriaDoJogo.MouseClick += rctbxHistoriaDoJogo_MouseClick;
            this.Controls.Add(rctbxHistoriaDoJogo);

            List<string> linesAbout = new List<string>();

            FileStream file = new FileStream("textos/aboutTexto", FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(file);
            while (!reader.EndOfStream)
            {
                linesAbout.Add(reader.ReadLine());
            }
            reader.Close();
            file.Close();
            reader.Dispose();
            file.Dispose();

            rctbxAbout = new RichTextBox();
            rctbxAbout.Lines = linesAbout.ToArray();
            rctbxAbout.Size = new Size(500, 300);
            rctbxAbout.Location = new Point(50, 50);
            rctbxAbout.ForeColor = Color.DarkViolet;
            rctbxAbout.BackColor = Color.LightGreen;
            rctbxAbout.Font = new Font("arial", 21, GraphicsUnit.Pixel);
            rctbxAbout.MouseClick += rctbxAbout_MouseClick;
            rctbxAbout.Hide();
            this.Controls.Add(rctbxAbout);


            // Rows step by button height plus 15: y is 100, 165, 230, 295 and 360 for the five
            // buttons.
            MyButton buttonBeginGame = new MyButton("Play", fncBeginGame, buttonsSizeX, buttonsSizeY, buttonsLocX, 100 + 0 * (buttonsSizeY + 15));
            MyButton buttonLoadGame = new MyButton("LOAD", fncLOAD_Game, buttonsSizeX, buttonsSizeY, buttonsLocX, 100 + 1 * (buttonsSizeY+15));
            MyButton buttonHistory = new MyButton("History", fncHistory, buttonsSizeX, buttonsSizeY, buttonsLocX, 100 + 2 * (buttonsSizeY + 15));
            MyButton buttonAbout = new MyButton("About", fncAbout, buttonsSizeX, buttonsSizeY, buttonsLocX, 100 + 3 * (buttonsSizeY + 15));
            MyButton buttonQuit = new MyButton("Quit", fncQuit, buttonsSizeX, buttonsSizeY, buttonsLocX, 100 + 4 * (buttonsSizeY + 15));

            buttons.Add(buttonBeginGame);
            buttons.Add(buttonLoadGame);
            buttons.Add(buttonHistory);
            buttons.Add(buttonAbout);
            buttons.Add(buttonQuit);

            this.Paint += MenuPrincipal_Paint;
            this.MouseClick += MenuPrincipal_MouseClick;
            this.MouseDoubleClick += MenuPrincipal_MouseDoubleClick;
            // Loaded before ShowDialog because Paint draws it as soon as the form appears.
            imagemFundo = new FastBitmapGDI(fileNameImageBackGround, 0, 0, 500, 500);
            // Must stay last, since it blocks until the form closes and anything after it would
            // run only then.
            ShowDialog();

        }

        private void rctbxHistoriaDoJogo_MouseClick(object sender, MouseEventArgs e)
        {
            rctbxHistoriaDoJogo.Hide();
        }

        private void rctbxAbout_MouseClick(object sender, MouseEventArgs e)
        {
            rctbxAbout.Hide();
        }


        /// <summary>
        /// Double-clicking the form's background closes whichever text box is open.
        /// </summary>
        private void MenuPrincipal_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            rctbxAbout.Hide();
            rctbxHistoriaDoJogo.Hide();
        }

        private void MenuPrincipal_MouseClick(object sender, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            // Every button is tested, so overlapping rectangles would each run their callback.
            for (int k = 0; k < buttons.Count; k++)
            {
                // The rectangle uses the rendered bitmap size, e.g. 300x50 at (80, 165) for LOAD.
                RectangleF rt = new RectangleF((float)buttons[k].pos.X, (float)buttons[k].pos.Y, buttons[k].img.Width, buttons[k].img.Height);
                if (rt.Contains(point))
                {
                    buttons[k].fncButton();
                }
            }
        }

        private void MenuPrincipal_Paint(object sender, PaintEventArgs e)
        {
            // Nothing is painted until the button list is filled; the background goes first so
            // buttons draw over it.
            if (buttons.Count > 0)
            {
                e.Graphics.Clear(Color.DarkGreen);
                e.Graphics.DrawImage(imagemFundo.image, (float)imagemFundo.xPos, (float)imagemFundo.yPos);
                for (int i = 0; i < buttons.Count; i++)
                {
                    e.Graphics.DrawImage(buttons[i].img, (float)buttons[i].pos.X, (float)buttons[i].pos.Y);
                }
            }
        }

        private void fncLOAD_Game()
        {
            // Does nothing unless both save files exist.
            if(File.Exists(ConfigGame.fileNameSavePlayerData) && File.Exists(ConfigGame.fileNameSavePlanetsData))
            {
                MySound.StopMusica("principal");


                // Reuses an existing Game if there is one; Initiatize still runs before the saved
                // data is applied.
                if (Game.game == null){
                    Game.game = new Game();
                }
                Game.isToRunningGame = false;
                Game.game.Initiatize();

                Game.game.LOAD(ConfigGame.fileNameSavePlayerData,ConfigGame.fileNameSavePlanetsData);
                ViewMapaPlanetario viewPlaneta = new ViewMapaPlanetario("mapas planetarios/terra.png");
                Game.game.CurrentView3D = Game.game.CurrentPlayer.localCidadePrincipal.viewLocal;

                // Requires at least one planet; a missing "cidadePrincipal" location leaves the
                // city view unopened.
                LocalGameMapaPlanetario localDaCidadePrincipal = Planeta.planetas[0].locais.Find((LocalGameMapaPlanetario k) => { return k.Name == "cidadePrincipal"; });
            
                if(localDaCidadePrincipal != null)
                {
                    ViewCidade viewCidade = new ViewCidade();
                    // The city view shares the location's lists rather than copies, so changes in
                    // either view are seen by the other.
                    viewCidade.view.images = localDaCidadePrincipal.viewLocal.images;
                    viewCidade.view.arvores = localDaCidadePrincipal.viewLocal.arvores;
                    viewCidade.view.edificios = localDaCidadePrincipal.viewLocal.edificios;
                    viewCidade.view.estradas = localDaCidadePrincipal.viewLocal.estradas;
                    viewCidade.Initiatize();
                    viewCidade.view.Show() ;
                    // Loop runs the city view from inside this click handler.
                    viewCidade.view.Loop();
                }     
            }
        }

        private void fncBeginGame()
        {
            MySound.StopMusica("principal");
            // Always replaces any previous Game; the debug flag is set before Initiatize so it
            // applies from the start.
            ProjetoJogoIsometrico1.Game.Game.game = new ProjetoJogoIsometrico1.Game.Game();
            Game.isDebug = false;
            if (isDebug) {
                Game.isDebug = true;
            }
            ProjetoJogoIsometrico1.Game.Game.game.Initiatize();
        }

        private void fncHistory()
        {
            rctbxHistoriaDoJogo.Show();
            // Refresh repaints the form with the box now visible.
            this.Refresh();
        }

        private void fncAbout()
        {
            rctbxAbout.Show();
        }

        private void fncQuit()
        {
            // Exit ends the whole process at once, not just this window.
            System.Environment.Exit(0);
        }

        public class Testes {

            public Testes() { CenarioVisualMenu(); }

            private void CenarioVisualMenu()
            {
                MenuPrincipal menu = new MenuPrincipal();
            }
        }

        
    }

    public class MyButton {

        public Bitmap img;
        public MyVetor pos;
        public MenuPrincipal.fncButton fncButton;
        public string fileNameButton = "menu main/buttonMain.png";
        public string Caption { get; set; }
        /// <summary>
        /// Scales the button image to sizeX by sizeY and draws the caption centered. Example: for
        /// 300x50 and a caption measuring 60x23, x = 150 - 30 = 120 and y = (int)(25 - 11.5) = 13.
        /// sizeX / 2 is integer division, so an odd width rounds down.
        /// </summary>
        public MyButton(string caption, MenuPrincipal.fncButton callBackFnc, int sizeX, int sizeY,double locX, double locY) {

            Caption = caption;
            pos = new MyVetor(new double[] { locX,locY});
            fncButton = callBackFnc;

            Bitmap imageInit = new Bitmap(fileNameButton);
            img = new Bitmap(imageInit, sizeX, sizeY);

            Font font = new Font("arial", 20, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush br = new SolidBrush(Color.DarkViolet);

            Graphics gp = Graphics.FromImage(img);
            SizeF sizeStr = gp.MeasureString(caption,font);
             int locationX = (int)(sizeX / 2 - sizeStr.Width / 2);
             int locationY = (int)(sizeY / 2 - sizeStr.Height / 2);

            gp.DrawString(Caption, font, br, locationX, locationY);
        }
    }
}
