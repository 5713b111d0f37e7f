using classeObjeto3dTestes;
using System;
using ProjectAuxProcessingImagesGameResources.util;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectAuxProcessingImagesGameResources.main.configs
{
    /// <summary>
    /// Classe que representa arquivos de imagens (como plantas por exemplo) que estarão disponiveis para usar no projeto.
    /// </summary>
    public class ItemProjeto
    {
        /// <summary>
        /// Size of the icon shown for every item. Changing it resizes every icon on the screen.
        /// </summary>
        public static Size sizeImg = new Size(60, 60);
        /// <summary>
        /// Arquivo de texto que contem os atributos contidos neste item de projeto.
        /// Item de projeto são imagens que são organizadas irão aparecer no game ao longo de todo o processo
        /// do projeto deste gerador de imagens, sendo assim, entao os atributos foram organizados como um
        /// arquivo de texto como banco de dados onde cada item de projeto possui um arquivo de texto próprio 
        /// para caracterizá-los
        /// </summary>
        public ConfigFile arquivoAtributos;

        /// <summary>
        /// Guardara os atributos RPG presentes do item em destaque (imagem selecionada do projeto no campo dos temas e atributos)
        /// nesta classe.
        /// </summary>
        public AttributesRPG caracteristicasRPG;

        /// <summary>
        /// Nome do elemento.
        /// </summary>
        public string nome;
        /// <summary>
        /// Tema caracteristico que faz parte deste elemento.
        /// </summary>
        public string tema;

        /// <summary>
        /// Nome do projeto que tratará das informações contidas em nome e tema.
        /// </summary>
        public string nomeProjeto;

        /// <summary>
        /// Dimensões da planta que sera carregada
        /// </summary>
        public MyVetor dims;

        /// <summary>
        /// Área que será utilizada no objeto (os demais pixels da imagem de fundo serão desconsiderados)
        /// </summary>
        public Rectangle areaIteracao;
        /// <summary>
        /// Lista de nomes de arquivo que representam encaixe com elemento de tela.
        /// </summary>
        public List<string> fileNames = new List<string>();
        /// <summary>
        /// Imagem 2D da primeira imagem do item que será modelado. Esta imagem serve como ícone do item em exibição na tela.
        /// </summary>
        public Bitmap imageItem;
        /// <summary>
        /// Objeto unidimensional do tipo 3D que prepara cada objeto de imagem pra ser carregado em 3D.
        /// </summary>
        public List<ObjetoUnidimensional> objeto = new List<ObjetoUnidimensional>();


        /// <summary>
        /// Loads the item stored at projeto\tema\name. If that folder does not exist, every field
        /// stays null or empty, including dims, caracteristicasRPG and imageItem.
        /// </summary>
        public ItemProjeto(string projeto, string name, string tema)
        {
            nome = name;
            this.tema = tema;
            nomeProjeto = projeto;
            string pathDoItem = projeto + "/" + tema + "/" + name;
            if(Directory.Exists(pathDoItem))
            {
                arquivoAtributos = new ConfigFile(name + ".txt", pathDoItem);
                Dictionary<string, string> atributos;
                atributos = arquivoAtributos.READ();
                caracteristicasRPG = new AttributesRPG();
                // Every key in the text file becomes an RPG attribute except the dims, description
                // and image path, which each screen's save writes by itself.
                foreach (string s1 in atributos.Keys)
                {
                    if (Array.IndexOf(new[] { "dimX", "dimY", "dimZ", "description", "descricao", "fileImage", "path name" }, s1) < 0)
                        caracteristicasRPG.Add(s1, atributos[s1]);
                }

                // Throws if any of dimX, dimY or dimZ is missing or cannot be parsed under the
                // current culture.
                dims = new MyVetor(new double[] {
                double.Parse(arquivoAtributos.READ_ITEM("dimX")),
                double.Parse(arquivoAtributos.READ_ITEM("dimY")),
                double.Parse(arquivoAtributos.READ_ITEM("dimZ"))});

                //primeira imagem do item projeto sera a imagem de icone do item
                DirectoryInfo di = new DirectoryInfo(pathDoItem);
                FileInfo[] files = di.GetFiles("*.png");
                if(files != null)
                {
                    if(files.Length > 0 )
                    {
                        // The stream is closed after the copy at sizeImg is made. The copy holds
                        // its own pixels, so the icon stays usable after the file is closed.
                        FileStream fsImage = new FileStream ( files[0].FullName, FileMode.Open, FileAccess.Read );
                        Bitmap imageTemp = new Bitmap ( fsImage );
                        imageItem = new Bitmap ( imageTemp, sizeImg );
                        fsImage.Close ();
                        fsImage.Dispose ();


                        // Each PNG in the folder is built as a 3D object at the same saved
                        // dimensions. fileNames keeps the same order as objeto.
                        for (int i = 0; i < files.Length; ++i)
                        {
                            objeto.Add ( ObjetoUnidimensional.BuildObjeto3D ( files[i].FullName, dims ) );
                            fileNames.Add ( files[i].FullName );
                        }
                    }
                }

            }
        }
    }
}
