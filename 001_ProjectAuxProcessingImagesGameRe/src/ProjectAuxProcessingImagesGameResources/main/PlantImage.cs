/*
 * Builds a game-ready plant sprite from a source image: the constructor turns the image into a 3D
 * object at the given dimensions, cuts off part of its base and keeps the resulting 2D bitmap.
 * ExportImage then writes that bitmap as a PNG and a text config holding the object's current
 * dimensions, description, source path and RPG attributes into a folder named after the export
 * name. The nested Testes class holds manual scenarios that open dialogs to crop or view plant
 * images.
 */
using classeObjeto3dTestes;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using ProjectAuxProcessingImagesGameResources;
using ProjectAuxProcessingImagesGameResources.util;
using ProjectAuxProcessingImagesGameResources.Telas;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using ProjectAuxProcessingImagesGameResources.main.configs;

namespace ProjectAuxProcessingImagesGameResources.main
{
    public class PlantImage
    {
        public class Testes
        { 
            PlantImage plant;
            Bitmap imageOriginal;
            ObjetoUnidimensional objetoOriginal;

            public Testes()
            {
                // Only the cropping-screen scenario runs here, and ShowDialog blocks until that
                // window is closed.
                CenarioTelaRecorte();   
            }

            void CenarioTelaRecorte()
            {
                TelaRecorte2 t1 = new TelaRecorte2 ( "imagesItens/plantAlien6879104.png", "imagesObjeto", new MyVetor ( new double[] { 80, 80, 80 } ), "projeto1" );
                t1.ShowDialog ();
            }
            void CenarioConstrucaoObjetoPlant()
            {
                plant = new PlantImage ( "imagesItens/plantAlien6879104.png", "imagesObjeto", "plant1", new MyVetor ( new double[] { 30, 30, 30 } ), -10, "uma planta interessante", new AttributesRPG() );
                plant.ExportImage ();
            }

            void CenarioVisualizacaoObjetoPlant()
            {
                plant = new PlantImage ( "imagesItens/plantAlien33346887.png", "imagesObjeto", "plant1", new MyVetor ( new double[] { 60, 80, 60 } ), 30, "uma planta interessante", new AttributesRPG() );

                Bitmap bmTemp = new Bitmap ( "imagesItens/plantAlien33346887.png" );
                // The source is scaled to 100x100 before FastCutter.Cut, so the comparison image
                // drawn next to the plant has that base size.
                imageOriginal = new Bitmap ( bmTemp, 100, 100 );
                imageOriginal = FastCutter.Cut ( imageOriginal );
                objetoOriginal = new ObjetoUnidimensional ( "imagesItens/plantAlien33346887.png", new MyVetor ( new double[] { 40, 80, 40 } ) );

                Form frm = new Form()
                {
                    Size = new Size ( 800, 600 ),
                    Location = new Point ( 0, 0 ),
                };

                frm.Paint += WndTestes_Paint;
                frm.ShowDialog ();
            }

            private void WndTestes_Paint(object sender, PaintEventArgs e)
            {
                if (plant != null)
                {
                    // Nothing is drawn, not even the background, until the plant and its bitmap
                    // exist.
                    if (plant.bmpImage2d != null)
                    {
                        e.Graphics.Clear ( Color.Wheat );
                        e.Graphics.DrawImage ( plant.bmpImage2d, 300, 200 );
                        e.Graphics.DrawImage ( imageOriginal, 400, 200 );
                    }
                }
            }

        }

        /// <summary>
        /// Base de todas as imagens nessa classe que sera escolhido a area da imagem que sera utilizada no projeto.
        /// </summary>
        public ObjetoUnidimensional PlantImageObjeto3d;
        /// <summary>
        /// Pontos da imagem elaborada com base em plantImageObjeto3d, ou seja, ela esta definindo como ficara a imagem no projeto.
        /// </summary>
        public Bitmap bmpImage2d;
        /// <summary>
        /// Dimensões da imagem planta em cada eixo 3D, note que o transparente das bordas nao faz parte destas dimensoes
        /// </summary>
        MyVetor dims;
        /// <summary>
        /// Caminho onde planta sera armazenada e exportada.
        /// </summary>
        string pathDirectory;
        /// <summary>
        /// Nome da planta que sera exportada (essa planta naturalmente, gerara um diretorio com esse nome).
        /// </summary>
        string nameToExport;
        /// <summary>
        /// Nome da imagem de arquivo sem path
        /// </summary>
        string fileNameImage;
        string descricao;
        /// <summary>
        /// Dados que serão armazenados no arquivo de texto que compoem os atributos da planta
        /// </summary>
        AttributesRPG caracteristicasDaPlanta = new AttributesRPG();

        public PlantImage(string fileNameImage, string pathName, string nameExport, MyVetor dimsPlant, double corteBaseCoordsY, string description, AttributesRPG caracteristicas)
        {
            // The Bitmap constructor throws when the file can't be read, so a bad path fails here
            // before any other field is set; this bitmap is replaced by the 3D object's output
            // further down.
            this.bmpImage2d = new Bitmap ( fileNameImage );
            nameToExport = nameExport;
            pathDirectory = pathName;
            descricao = description;
            caracteristicasDaPlanta = caracteristicas;
            this.fileNameImage = fileNameImage;

            BaseOrtonormal bT = new BaseOrtonormal();
            MudancaDeBaseOrtonormal cambioBase = new MudancaDeBaseOrtonormal(bT.eixoX, bT.eixoY, bT.eixoZ);
            cambioBase.RotateXY(-10);
            cambioBase.RotateYZ(-5);
          
            dims = dimsPlant.Clone();

            PlantImageObjeto3d = ObjetoUnidimensional.BuildObjeto3D ( fileNameImage, dims );
            // The cut height is measured from the object's Y dimension: with dimensoes.Y of 30 and
            // corteBaseCoordsY of -10, corte is 40; a positive offset lowers it instead.
            double corte = PlantImageObjeto3d.dimensoes.Y - corteBaseCoordsY;
            // Passed by ref so the call can replace PlantImageObjeto3d; imageOut must be read only
            // after this cut.
            FuncionalidadesObjeto3D.RemoveBaseVectors ( ref PlantImageObjeto3d, corte, corte );

            bmpImage2d = PlantImageObjeto3d.imageOut;
            
                      
        }

        public void ExportImage()
        {
            // With pathDirectory "imagesObjeto" and nameToExport "plant1", files go to
            // imagesObjeto/plant1/plant1.png and plant1.txt.
            string pathTotal = pathDirectory + "/" + nameToExport;
            if (!Directory.Exists(pathTotal))
            {
                Directory.CreateDirectory(pathTotal);
            }

            string fileName = pathTotal + "/" + nameToExport + ".png";

            // FileMode.Create overwrites a PNG left by an earlier export of the same name.
            FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            bmpImage2d.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
            fs.Close();
            fs.Dispose();


            // Dimensions are read again from the object after the base cut, so the config stores
            // the trimmed size, not the size passed to the constructor.
            dims = FuncionalidadesObjeto3D.GetDimensoesAtuaisObjeto3D(PlantImageObjeto3d);
           
            ConfigFile cf = new ConfigFile(nameToExport + ".txt", pathTotal);
            cf.ADD("dimX", dims.X.ToString());
            cf.ADD("dimY", dims.Y.ToString());
            cf.ADD("dimZ", dims.Z.ToString());
            cf.ADD("description", descricao);
            cf.ADD("fileImage", fileNameImage);
            // Attributes are written pairwise by index, so valores needs at least as many entries
            // as atributos; AttributesRPG.Add keeps both lists the same length. ItemProjeto reads
            // these keys back and treats all but the dims, description and image path as RPG
            // attributes.
            if (caracteristicasDaPlanta != null)
            {
                if (caracteristicasDaPlanta.atributos != null)
                {
                    if (caracteristicasDaPlanta.atributos.Count > 0)
                    {
                        for (int i = 0; i < caracteristicasDaPlanta.atributos.Count; ++i)
                        {
                            cf.ADD(caracteristicasDaPlanta.atributos[i], caracteristicasDaPlanta.valores[i]);
                        }
                    }
                }
            }

            // The config is saved only after every key has been added.
            cf.SAVE();



        }
    }
}
