/*
 * Models a ship with a position, velocity, range and four directional sprites. Two sprites are
 * loaded from image files, and the other two are horizontal mirrors made with FastBitmapGDI.FlipX.
 * The constructor and LOAD_inLines build the sprites the same way, but only the constructor adds a
 * sprite to a view. SAVE_inLines and LOAD_inLines exchange "key:value" lines, which ModelPlayer
 * stores between its "endUmShip" markers. The nested Testes class shows all four sprites in a
 * window.
 */
namespace ProjetoAmazonia.game_items;

using ProjectAuxProcessingImagesGameResources.util;
using ProjetoAmazonia.objetos_game;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using System;
using System.Collections.Generic;
using System.Drawing;

public class StarShip
{

    /// <summary>
    /// Its constructor opens a modal 800×600 window and returns only after that window is closed.
    /// </summary>
    public class Testes
    {
        public Testes()
        {
            CenarioVisualizacaoImagens();
        }
        private Bitmap bmpDownLeft;
        private Bitmap bmpDownRight;
        private Bitmap bmpUpLeft;
        private Bitmap bmpUpRight;
        private void CenarioVisualizacaoImagens()
        {

            string fileNameDownLeft = "starships/Amarado/front/0001.png";
            string fileNameUpRight = "starships/Amarado/back/0001.png";
            ProjetoJogoIsometrico1.Views.View3D view = new ProjetoJogoIsometrico1.Views.View3D();
            StarShip ship1 = new StarShip(
                fileNameDownLeft,
                fileNameUpRight,
                new ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor(
                    1, 1, 1),
                3,
                2.6,
                view
                );

            // Keeps copies of the four sprite images in fields so Wnd_Paint can draw them on every
            // repaint.
            bmpDownLeft = new Bitmap(ship1.downLeft.image);
            bmpDownRight = new Bitmap(ship1.downRight.image);
            bmpUpRight = new Bitmap(ship1.upRight.image);
            bmpUpLeft = new Bitmap(ship1.upLeft.image);


            System.Windows.Forms.Form form = new System.Windows.Forms.Form()
            {
                Size = new Size(800, 600),
                Location = new System.Drawing.Point(0, 0)
            };
            form.Paint += Wnd_Paint;
            form.ShowDialog();
        }

        /// <summary>
        /// Draws the sprites in a 2×2 grid: up sprites at y 50 and down sprites at y 250, left at x
        /// 150 and right at x 250, each with a label below it.
        /// </summary>
        private void Wnd_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (bmpDownLeft != null)
            {
                e.Graphics.Clear(Color.LightBlue);

                e.Graphics.DrawImage( bmpUpLeft ,150,50);
                e.Graphics.DrawImage( bmpUpRight ,250,50);
                e.Graphics.DrawImage(bmpDownLeft, 150, 250);
                e.Graphics.DrawImage(bmpDownRight, 250, 250);

                System.Drawing.Font font = new System.Drawing.Font("arial", 15, FontStyle.Bold, GraphicsUnit.Pixel);
                System.Drawing.SolidBrush brush = new SolidBrush(Color.Red);
                e.Graphics.DrawString("up left",font,brush,150,180);
                e.Graphics.DrawString("up right", font, brush, 250 , 180);
                e.Graphics.DrawString("down left", font, brush, 150 , 330);
                e.Graphics.DrawString("down right", font, brush, 250 , 330);
            }
        }
    }

    public RenderGDIFast.main.FastBitmapGDI downLeft, upRight, downRight, upLeft;
    private ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor position;
    private double velocity;
    private double range;

    private string _fileNameDownLeft;
    private string _fileNameUpRight;

    /// <summary>
    /// Shared by every ship and read when each sprite is created, so a change affects only ships
    /// built afterwards.
    /// </summary>
    public static System.Drawing.Size szShips = new Size(80, 80);

    /// <summary>
    /// Gives a zero position for LOAD_inLines to fill; the sprites stay null until that method
    /// builds them.
    /// </summary>
    public StarShip()
    {
        position = new ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor(new double[3]);
    }

    /// <summary>
    /// The second file is the up-right sprite, kept in _fileNameUpRight but saved under the key
    /// "fileNameDownRight"; the loader reads it back under that key, so the key must stay as it
    /// is. Only downLeft is added to the view.
    /// </summary>
    public StarShip(string fileNameDownLeft, string fileNameUpRight, ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor position, double velocidade, double alcance, View3D view)
    {
        this.position = position;
        velocity = velocidade;
        range = alcance;
        this._fileNameDownLeft = fileNameDownLeft;
        this._fileNameUpRight = fileNameUpRight; 

        Bitmap bmpDownLeft = FastCutter.Cut(new Bitmap(fileNameDownLeft));
        Bitmap bmpUpRight = FastCutter.Cut(new Bitmap(fileNameUpRight));

        downLeft = new RenderGDIFast.main.FastBitmapGDI(bmpDownLeft, 0, 0, 0, szShips.Width, szShips.Height);
        upRight = new RenderGDIFast.main.FastBitmapGDI(bmpUpRight, 0, 0, 0, szShips.Width, szShips.Height);

        // The mirrors are made before SetPos3d, so only downLeft and upRight are given the
        // position here.
        downRight = RenderGDIFast.main.FastBitmapGDI.FlipX(downLeft);
        upLeft = RenderGDIFast.main.FastBitmapGDI.FlipX(upRight);

        downLeft.SetPos3d(position);
        upRight.SetPos3d(position);

        view.images.Add(downLeft);
    }

    /// <summary>
    /// When loaded, a file name is all that follows its key, so a path with a drive letter comes
    /// back whole; the other values are split on ':'. Position is saved as three ':'-separated parts.
    /// </summary>
    public List<string> SAVE_inLines()
    {
        return new List<string>
        {
            "velocity:" + this.velocity.ToString(),
            "range:" + range.ToString(),
            "fileNameDownLeft:" + this._fileNameDownLeft,
            "fileNameDownRight:" + this._fileNameUpRight,
            "position:" + this.position.X + ":" + position.Y + ":" + position.Z
        };
    }

    /// <summary>
    /// Builds a ship from lines written by SAVE_inLines and ignores other keys, such as the
    /// "endUmShip" marker that ModelPlayer leaves in the list. Example: "position:1:2:3" sets X to
    /// 1, Y to 2 and Z to 3. "fileNameDownLeft:C:/a.png" keeps "C:/a.png" because it takes
    /// everything after the first ':'. Velocity, range and position are parsed with the current
    /// culture, the same culture SAVE_inLines writes them in.
    /// </summary>
    public static StarShip LOAD_inLines(List<string> lines)
    {
        StarShip starship = new StarShip();
        for(int i = 0; i < lines.Count; i++)
        {
            string[] parts = lines[i].Split(new char[] { ':' } );
            switch (parts[0])
            {
                case "velocity":
                    starship.velocity = double.Parse(parts[1]);
                    break;
                case "range":
                    starship.range = double.Parse(parts[1]);
                    break;
                case "fileNameDownLeft":
                    starship._fileNameDownLeft = lines[i].Substring(parts[0].Length + 1);
                    break;
                case "fileNameDownRight":
                    starship._fileNameUpRight = lines[i].Substring(parts[0].Length + 1);
                    break;
                case "position":
                    starship.position.X = double.Parse(parts[1]);
                    starship.position.Y = double.Parse(parts[2]);
                    starship.position.Z = double.Parse(parts[3]);
                    break;
                default: break;
            }
        }

        // Rebuilds the sprites from the file names only after all lines are read, so both file
        // keys must be present. The loaded ship is not added to any view.
        Bitmap bmpDownLeft = FastCutter.Cut(new Bitmap(starship._fileNameDownLeft));
        Bitmap bmpUpRight = FastCutter.Cut(new Bitmap(starship._fileNameUpRight));

        starship.downLeft = new RenderGDIFast.main.FastBitmapGDI(bmpDownLeft, 0, 0, 0, szShips.Width, szShips.Height);
        starship.upRight = new RenderGDIFast.main.FastBitmapGDI(bmpUpRight, 0, 0, 0, szShips.Width, szShips.Height);

        starship.downRight = RenderGDIFast.main.FastBitmapGDI.FlipX(starship.downLeft);
        starship.upLeft = RenderGDIFast.main.FastBitmapGDI.FlipX(starship.upRight);

        starship.downLeft.SetPos3d(starship.position);
        starship.upRight.SetPos3d(starship.position);

        return starship;
    }


}
