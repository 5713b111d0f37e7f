/*
 * Abstract base for screen models. Each instance starts with empty, non-null lists of images, game
 * objects and texts, and subclasses fill them by implementing Initialize.
 */
using RenderGDIFast.main;
using System.Collections.Generic;
using System.Windows.Forms;
using ProjectAuxProcessingImagesGameResources.game_itens;

namespace ProjetoAmazonia.Models
{
    public abstract class Model
    {
        public List<FastBitmapGDI> images { get; set; } = new List<FastBitmapGDI>();
        public List<ObjetoGame> objetos { get; set; } = new List<ObjetoGame>();
        public List<ProjetoJogoIsometrico1.infraestrutura.FastTextGDI> textos { get; set; } = new List<ProjetoJogoIsometrico1.infraestrutura.FastTextGDI>();

        public abstract void Initialize();
        /// <summary>
        /// Both mouse handler types take the WinForms pair of sender and MouseEventArgs.
        /// </summary>
        public delegate void FuncionalidadeMouseCLick(object sender, MouseEventArgs args);
        public delegate void FuncionalidadeMouseMove(object sender, MouseEventArgs args);


    }
}
