/*
 * Starts the tool by constructing ClassesDeTestes, which opens the chosen screen.
 */
using ProjectAuxProcessingImagesGameResources.testes;
using System;

namespace ProjectAuxProcessingImagesGameResources
{
    internal class Program
    {
        /// <summary>
        /// Windows Forms dialogs need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ClassesDeTestes testes = new ClassesDeTestes();

        }
    }
}
