/*
 * Models a tree that a player owns or that sits unowned in the carbon bank. It keeps the species,
 * owner, price and 3D position together with a sprite sized by UtilAmazonia.GetImage, and derives
 * carbon credits on demand from the sprite height and a growth rate. Trees are stored as key:value
 * text lines in two ways: as a block ending in "endArvore" inside a larger list (SAVE_inLines /
 * LOAD_inLines), or as a whole file (SAVE / LOAD). Both loaders rebuild the tree through the
 * owner-based constructor and then patch its fields. Resize swaps the sprite for one of a new size
 * and keeps the sprite's position and tags.
 */
using System;
using System.Collections.Generic;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.Utils;
using System.IO;
using ProjetoJogoIsometrico1.Game;

namespace ProjetoAmazonia.Views
{
    public class Arvore
    {
        public string fileNameImage { get; set; }
        public FastBitmapGDI imagemArvore { get; set; }
        static Random rnd = new Random();
        public string Name = "arvore";
        public string especie = "";
        public string descricao = "";
        public string pertence = "";
        public double taxaCrescimento { get; set; } = 1; //taxa de conversao do tamanho da imagem da arvore para sequestro de carbono
        public string NomeRecursoPreco = "pedra";
        public double qtdRecursoPreco = 1;
        public MyVetor dims { get; set; } //tamanho das imagem da arvore
        /// <summary>
        /// Credits grow linearly with the height of the tree relative to
        /// ConfigGame.alturaArvoreMedia, scaled by taxaCrescimento. For example, with a height of
        /// 60, an average of 30 and a rate of 1.5 the result is 60/30*1.5 = 3. A tree without dims
        /// yields 0.
        /// </summary>
        public double creditosCarbono { get { if (dims == null) {return 0;} return (dims.Y /ProjetoAmazonia.main.ConfigGame.alturaArvoreMedia)*taxaCrescimento; } } //converte os creditos de carbono em creatividade 
        public MyVetor pos3D = new MyVetor(new double[] { -1, -1, -1 });//se a posicao for -1 entao a arvore esta no inventario sem ser utilizada para recompensa

        /// <summary>
        /// Builds a tree owned by the given player, whose Name fills pertence. The image is loaded
        /// at the requested size and placed at posicao. Fields and image each get their own Clone
        /// of dims and posicao.
        /// </summary>
        public Arvore(string fileNameImage, MyVetor dims, ModelPlayer player, MyVetor posicao)
        {
            this.fileNameImage = fileNameImage;
            this.pertence = player.Name;
            // The species is the file name after the last slash with ".png" removed; this runs
            // before the empty-name check, so a null fileNameImage throws here.
            this.especie = fileNameImage.Substring(fileNameImage.LastIndexOf('/') + 1).Replace(".png", "");// pegando o nome da arvore
            this.Name = "arvore";
            this.pos3D = posicao.Clone();
            this.dims = dims.Clone();
            // An empty file name makes GetImage below load the fallback image at size 5,5,5. The
            // assignments after GetImage set the fields back to the caller's name and dims.
            if (fileNameImage == null || fileNameImage == "") { this.dims = new MyVetor(new double[] { 5, 5, 5 }); this.fileNameImage = "images tree/plantas tropicais/flatos.png"; }
            this.imagemArvore = UtilAmazonia.GetImage(this.fileNameImage, this.dims);
            // The image name keeps the ".png" extension, unlike especie.
            this.imagemArvore.name = fileNameImage.Substring(fileNameImage.LastIndexOf("/") + 1);
            this.imagemArvore.SetPos3d(posicao.Clone());
            this.imagemArvore.dims = dims.Clone();
            this.imagemArvore.fileNameImagem = fileNameImage;
            this.fileNameImage = fileNameImage;
            this.dims = dims.Clone();
            this.pos3D = posicao.Clone();
        }

        /// <summary>
        /// Builds an unowned tree for the carbon bank with a description. The species height offset
        /// becomes taxaCrescimento, so it scales this tree's credits directly.
        /// </summary>
        public Arvore(string fileNameImage, string description, MyVetor dims, MyVetor posicao, double offsetAlturaEspecie)
        {
            this.fileNameImage = fileNameImage;
            this.pertence = "ninguem";//quando a arvores esta no banco de carbono ela nao perntence a NINGUEM
            this.especie = fileNameImage.Substring(fileNameImage.LastIndexOf('/') + 1).Replace(".png", "");// pegando o nome da arvore
            this.Name = "arvore";
            this.pos3D = posicao.Clone();
            this.descricao = description;
            imagemArvore = UtilAmazonia.GetImage(fileNameImage, dims);
            imagemArvore.name = fileNameImage.Substring(fileNameImage.LastIndexOf("/") + 1);
            imagemArvore.SetPos3d(posicao.Clone());
            this.dims = dims.Clone();
            imagemArvore.fileNameImagem = fileNameImage;
            this.taxaCrescimento = offsetAlturaEspecie;
        }

        /// <summary>
        /// salva em um arquivo
        /// </summary>
        /// <returns></returns>
        public List<string> SAVE_inLines()
        {
            // The lines are produced in a fixed order. Position and size come from the sprite
            // (x3d/y3d/z3d and its dims) rather than from pos3D/dims, so the saved values reflect
            // any move or Resize of the image. Numbers are written with two decimals.
            List<string> lines = new List<string>();
            lines.Add("nome:" + this.Name);
            lines.Add("especie:" + this.especie);
            lines.Add("pertence:" + this.pertence);
            lines.Add("fileNameImagem:" + this.fileNameImage);
            lines.Add("descricao:" + this.descricao);
            lines.Add("posX:" + this.imagemArvore.x3d.ToString("N2"));
            lines.Add("posY:" + this.imagemArvore.y3d.ToString("N2"));
            lines.Add("posZ:" + this.imagemArvore.z3d.ToString("N2"));
            lines.Add("dimsX:" + this.imagemArvore.dims.X.ToString("N2"));
            lines.Add("dimsY:" + this.imagemArvore.dims.Y.ToString("N2"));
            lines.Add("dimsZ:" + this.imagemArvore.dims.Z.ToString("N2"));
            lines.Add("creditosCarbono:" + this.creditosCarbono.ToString("N2"));
            lines.Add("nomeRecursoPreco:" + this.NomeRecursoPreco);
            lines.Add("qtdRecursoPreco:" + this.qtdRecursoPreco.ToString("N2"));
            // LOAD_inLines uses this sentinel to tell where this tree's block ends in a shared
            // list.
            lines.Add("endArvore");
            return lines;
        }

        /// <summary>
        ///  carrega e retorna o novo objeto
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="indexStart"></param>
        /// <returns></returns>
        public static Arvore LOAD_inLines(List<string> reader, ref int indexStart)
        {
            string pertence = "";
            string fileNameImage = "";
            string nome = "", especie="", nomeRecursoPreco="";
            double qtdRecursoPreco = 0;
            double creditosCarbono = 0;
            MyVetor dims= new MyVetor(new double[] { 0, 0,0});
            MyVetor posicao= new MyVetor(new double[] { 0, 0,0});
           
            // Reads from indexStart until the "endArvore" line or the end of the list. The loop
            // stops on the sentinel without stepping past it, so afterwards indexStart points at
            // "endArvore" and the caller must advance it. Unknown keys are ignored, and any key
            // that is missing keeps its default of an empty string, zero or a zero vector.
            while (indexStart < reader.Count && reader[indexStart] != "endArvore")
            {
                string[] values = reader[indexStart].Split(':');
                switch (values[0])
                {
                    case "nome":
                        nome = values[1];
                        break;
                    case "especie":
                        especie = values[1];
                        break;
                    case "pertence":
                        pertence = values[1];
                        break;
                    case "fileNameImagem":
                        fileNameImage = values[1];
                        break;
                    case "descricao":
                        break;
                    case "posX":
                        posicao.X = double.Parse(values[1]);
                        break;
                    case "posY":
                        posicao.Y = double.Parse(values[1]);
                        break;
                    case "posZ":
                        posicao.Z = double.Parse(values[1]);
                        break;
                    case "dimsX":
                        dims.X = double.Parse(values[1]);
                        break;
                    case "dimsY":
                        dims.Y = double.Parse(values[1]);
                        break;
                    case "dimsZ":
                        dims.Z = double.Parse(values[1]);
                        break;
                    case "nomeRecursoPreco":
                        nomeRecursoPreco= values[1];
                        break;
                    case "qtdRecursoPreco":
                        qtdRecursoPreco= double.Parse(values[1]);
                        break;
                    case "creditosCarbono":
                        creditosCarbono = double.Parse(values[1]);
                        break;
                }
                indexStart++;
            }
            // The current player is reused when the saved owner name matches. Any other name is
            // resolved through UtilAmazonia.ObtemPlayerCorrect.
            ModelPlayer player= Game.game.CurrentPlayer;
            if (pertence != Game.game.CurrentPlayer.Name)
            {
                player = UtilAmazonia.ObtemPlayerCorrect(pertence);
            }
            // The constructor recomputes especie from the file name, so the saved especie value is
            // read but not applied here.
            Arvore newArvore= new Arvore(fileNameImage, dims, player, posicao);
            newArvore.Name = nome;
            newArvore.NomeRecursoPreco = nomeRecursoPreco;
            newArvore.qtdRecursoPreco = qtdRecursoPreco;
            // The growth rate (watering, rain) is not saved: it comes back from the saved credits.
            newArvore.taxaCrescimento = creditosCarbono * ProjetoAmazonia.main.ConfigGame.alturaArvoreMedia / dims.Y;
            return newArvore;
        }


        /// <summary>
        /// salva em um arquivo
        /// </summary>
        /// <returns></returns>
        public void SAVE(string fileName)
        {
            // Writes a single tree per file and has no "endArvore" line, because LOAD reads to the
            // end of the stream. FileMode.Create replaces an existing file. Position and size come
            // from the pos3D and dims fields.
            FileStream sw = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(sw);
            writer.WriteLine("nome:" + this.Name);
            writer.WriteLine("especie:" + this.especie);
            writer.WriteLine("pertence:" + this.pertence);
            writer.WriteLine("fileNameImagem:" + this.imagemArvore.fileNameImagem);
            writer.WriteLine("descricao:" + this.descricao);
            writer.WriteLine("posX:" + this.pos3D.X.ToString("N2"));
            writer.WriteLine("posY:" + this.pos3D.Y.ToString("N2"));
            writer.WriteLine("posZ:" + this.pos3D.Z.ToString("N2"));
            writer.WriteLine("dimsX:" + this.dims.X.ToString("N2"));
            writer.WriteLine("dimsY:" + this.dims.Y.ToString("N2"));
            writer.WriteLine("dimsZ:" + this.dims.Z.ToString("N2"));
            // Credits use four decimals here and two in SAVE_inLines.
            writer.WriteLine("creditosCarbono:" + this.creditosCarbono.ToString("N4"));
            writer.WriteLine("nomeRecursoPreco:" + this.NomeRecursoPreco);
            writer.WriteLine("qtdRecursoPreco:" + this.qtdRecursoPreco.ToString());
            writer.Close(); sw.Close();
            writer.Dispose();
            sw.Dispose();
        }
        /// <summary>
        ///  carrega um arquivo e retornar um novo objeto
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static Arvore LOAD(string fileName)
        {
            // Reads every line of the file, split on ':' into key and value, then builds the tree
            // through the owner-based constructor.
            FileStream sr = new FileStream(fileName, FileMode.Open, FileAccess.Read);

            string pertence = "";
            string nome = "", especie = "";
            string fileNameImage = "";
            MyVetor dims = new MyVetor(new double[] { 0, 0, 0 });
            MyVetor posicao = new MyVetor(new double[] { 0, 0, 0 });
            string nomeRecursoPreco = "";
            double qtdRecursoPreco = 0;
            double creditosCarbono = 0;
            
            StreamReader reader = new StreamReader(sr);
          
            while (!reader.EndOfStream)
            {
                string[] values = reader.ReadLine().Split(':');
                switch (values[0])
                {
                    case "nome":
                        nome = values[1];
                        break;
                    case "especie":
                        especie = values[1];
                        break;
                    case "pertence":
                        pertence = values[1];
                        break;
                    case "fileNameImagem":
                        fileNameImage = values[1];
                        break;
                    case "descricao":
                        string descricao = values[1];
                        break;
                    case "posX":
                        posicao.X = double.Parse(values[1]);
                        break;
                    case "posY":
                        posicao.Y = double.Parse(values[1]);
                        break;
                    case "posZ":
                        posicao.Z = double.Parse(values[1]);
                        break;
                    case "dimsX":
                        dims.X = double.Parse(values[1]);
                        break;
                    case "dimsY":
                        dims.Y = double.Parse(values[1]);
                        break;
                    case "dimsZ":
                        dims.Z = double.Parse(values[1]);
                        break;
                    case "creditosCarbono":
                        creditosCarbono = double.Parse(values[1]);
                        break;
                    case "nomeRecursoPreco":
                        nomeRecursoPreco = values[1];
                        break;
                     case "qtdRecursoPreco":
                        qtdRecursoPreco = double.Parse(values[1]);
                        break;
                }
            }
            reader.Close(); sr.Close();
            // The owner is always resolved from the saved name, unlike LOAD_inLines, which first
            // tries the current player.
            ModelPlayer player = UtilAmazonia.ObtemPlayerCorrect(pertence);
            Arvore arvore= new Arvore(fileNameImage, dims, player, posicao);
            arvore.Name = nome;
            // These assignments override what the constructor set: the saved owner name and
            // species replace the player name and the species taken from the file name.
            arvore.pertence = pertence;
            arvore.especie = especie;
            arvore.qtdRecursoPreco = qtdRecursoPreco;
            arvore.NomeRecursoPreco = nomeRecursoPreco;

            return arvore;
        }

        /// <summary>
        /// atualiza a imagem da arvore para um novo tamanho especificado
        /// </summary>
        /// <param name="newDims"></param>
        public void Resize(MyVetor newDims)
        {
            // Reloads the image from fileNameImage at the new size. Name, 3D position, file name,
            // tipo and pertence are copied from the previous image, so the tree stays in place
            // with the same tags. The tree's dims are updated to match.
            FastBitmapGDI anterior = imagemArvore;
            imagemArvore = UtilAmazonia.GetImage(fileNameImage, newDims);
            imagemArvore.name = anterior.name;
            imagemArvore.SetPos3d(anterior.GetPos3D());
            imagemArvore.dims = newDims.Clone();
            imagemArvore.fileNameImagem = anterior.fileNameImagem;
            imagemArvore.tipo = anterior.tipo;
            imagemArvore.pertence = anterior.pertence;
            dims = newDims.Clone();
        }
        public override string ToString()
        {
            // Position is rounded to whole numbers with N0, so this text is for display only.
            string text = " pertence:"+pertence+" name: " + this.Name +"  price:"+NomeRecursoPreco+" x"+ qtdRecursoPreco.ToString()+ $"  pos: <{pos3D.X.ToString("N0")},{pos3D.Y.ToString("N0")},{pos3D.Z.ToString("N0")}>";
            return text;
        }
    }
}
