using System;
using System.Collections.Generic;
using System.IO;

namespace ProjectAuxProcessingImagesGameResources.main.configs
{
    /// <summary>
    /// Keeps names and values in two parallel lists. They stay aligned only when entries are added
    /// through Add.
    /// </summary>
    public class AttributesRPG
    {
        public List<string> atributos = new List<string>();
        public List<string> valores = new List<string>();

        public  AttributesRPG()
        {

        }

        public void Add(string caracteristica, string valor)
        {
            atributos.Add(caracteristica);
            valores.Add(valor);
        }

        /// <summary>
        /// Salva os dados deste objeto AttributesRPG em um arquivo para carregar posteriormente
        /// </summary>
        /// <param name="pathProjectAndTemaAndNameCaracter">Endereco do arquivo que contera as informacoes</param>
        public void SAVE(string pathProjectAndTemaAndNameCaracter)
        {
            // Appends ".txt" only when the path contains no ".txt" anywhere, not only at the end.
            // ".png" is removed the same way LOAD does, so LOAD opens the file written here.
            if (pathProjectAndTemaAndNameCaracter.IndexOf(".txt") == -1)
            {
                pathProjectAndTemaAndNameCaracter += ".txt";
                pathProjectAndTemaAndNameCaracter = pathProjectAndTemaAndNameCaracter.Replace(".png", "");
            }

            FileStream fs = new FileStream(pathProjectAndTemaAndNameCaracter, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);

            for (int i = 0; i < atributos.Count; i++)
            {
                // Writes "name : value". LOAD splits each line at the first colon and trims
                // spaces, so a colon inside a name does not survive the round trip.
                sw.WriteLine(atributos[i] + " : " + valores[i].ToString());
            }
            sw.Close();
            fs.Close();
            sw.Dispose();
            fs.Dispose();
        }

        /// <summary>
        /// Carrega os arquivos de atributos
        /// </summary>
        /// <param name="pathProjectAndTemaAndNameCaracter">Endereco do arquivo com atributos</param>
        /// <returns>Instância do AttributesRPG carregado com base no endereco do arquivo de atributos</returns>
        public static AttributesRPG LOAD(string pathProjectAndTemaAndNameCaracter)
        {
            if (pathProjectAndTemaAndNameCaracter.IndexOf(".txt") == -1)
            {
                pathProjectAndTemaAndNameCaracter += ".txt";
                // Removes ".png" after appending ".txt", so "a.png" becomes "a.txt".
                pathProjectAndTemaAndNameCaracter = pathProjectAndTemaAndNameCaracter.Replace(".png", "");

            }
            AttributesRPG a = new AttributesRPG();
            FileStream fs = new FileStream(pathProjectAndTemaAndNameCaracter, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs);

            while (!sr.EndOfStream)
            {
                string l = sr.ReadLine();
                // Lines without a colon are skipped. Because the split is at the first colon, a
                // value may itself contain colons.
                int indexSeparador = l.IndexOf(":");
                if (indexSeparador > -1)
                {
                    string atributo = l.Substring(0, indexSeparador);
                    string valor = l.Substring(indexSeparador + 1);
                    a.Add(atributo.Trim(' '), valor.Trim(' '));
                }
            }

            sr.Close();
            fs.Close();

            sr.Dispose();
            fs.Dispose();

            return a;
        }

        /// <summary>
        /// Static variant of SAVE. It writes "name:value" with whitespace trimmed from both sides,
        /// and it strips ".png" the same way LOAD does.
        /// </summary>
        public static void SAVE(string pathProjectAndTemaAndNameCaracter, AttributesRPG caracteristicas)
        {
            if (pathProjectAndTemaAndNameCaracter.IndexOf(".txt") == -1)
            {
                pathProjectAndTemaAndNameCaracter += ".txt";
                pathProjectAndTemaAndNameCaracter = pathProjectAndTemaAndNameCaracter.Replace(".png", "");

            }

            FileStream fs = new FileStream(pathProjectAndTemaAndNameCaracter, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);

            for (int i = 0; i < caracteristicas.atributos.Count; i++)
            {
                sw.WriteLine(caracteristicas.atributos[i].Trim() + ":" + caracteristicas.valores[i].Trim());
            }

            sw.Close();
            fs.Close();

            sw.Dispose();
            fs.Dispose();

        }
    }
}
