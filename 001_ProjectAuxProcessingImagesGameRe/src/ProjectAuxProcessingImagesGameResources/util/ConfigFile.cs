using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace ProjectAuxProcessingImagesGameResources.util
{
    public class ConfigFile
    {
        //nome do arquivo
        private string fileNameConfig;

        //diretorio do arquivo
        private string dirPath;

        //lista de configuracoes (nome, valor)
        private List<string[]> configuracoes = new List<string[]>();

        public ConfigFile(string fileNameConfig, string directory)
        {
            //se o diretorio é nulo ou vazio
            if (directory == null || directory == "")
            {
                //encerra o programa
                Console.WriteLine("diretorio invalido");
                Environment.Exit(1);
            }

            //salva o nome do arquivo de configuracao
            this.fileNameConfig = fileNameConfig;

            //se o diretorio nao existe
            if (!Directory.Exists(directory))
            {
                //cria o diretorio
                Directory.CreateDirectory(directory);
            }

            //salve o caminho do diretório   
            this.dirPath = directory;
        }

        public void ADD(string name, string valor)
        {
            // Entries are kept in insertion order and duplicates are not merged; a later duplicate
            // name is written again.
            configuracoes.Add(new string[] { name, valor });
        }


        /// <summary>
        /// Despite its name this writes the current entries and leaves the list as it is.
        /// </summary>
        public void CLEAR()
        {
            //salva as configuracoes no arquivo
            this.SAVE();
        }


        public void SAVE()
        {

            //se ha configuracoes na listagem
            try
            {
                // With no entries nothing is written, so an existing file keeps its old content.
                if (configuracoes.Count > 0)
                {

                    //abre uma stream para criar do arquivo
                    FileStream fileSream = new FileStream(dirPath + "/" + fileNameConfig, FileMode.Create, FileAccess.Write);


                    //cria o stream writer
                    StreamWriter streamWriter = new StreamWriter(fileSream);


                    //para cada configuração na listagem 
                    for (int l = 0; l < configuracoes.Count; l++)
                    {
                        //escreve o nome do item, separador dois pontos(:) e o valor
                        streamWriter.WriteLine(configuracoes[l][0] + ":" + configuracoes[l][1]);
                    }

                    //garante a escrita do buffer no arquivo
                    streamWriter.Close();

                    //fecha o file system
                    fileSream.Close();

                    //descarta os componentes
                    streamWriter.Dispose();
                    fileSream.Dispose();
                }


            }
            catch (Exception e)
            {

                // Errors are only printed to the console; the caller cannot tell the save failed.
                Console.WriteLine("ocorreu um erro ao salvar o arquivo de configuracao:  " + this.fileNameConfig + "\n" + (("mensagem de erro: " + e.Message)));

            }

        }


        public Dictionary<string, string> READ()
        {

            try
            {
                //instancia o file stream
                FileStream fileReader = new FileStream(dirPath + "/" + fileNameConfig, FileMode.Open, FileAccess.Read);
                //instancia o stream reader
                StreamReader streamReader = new StreamReader(fileReader);

                //instancia o dicionario que salvará as configuracoes
                Dictionary<string, string> configsSalva = new Dictionary<string, string>();


                //enquanto nao eh fim do leitura do arquivo
                while (!streamReader.EndOfStream)
                {

                    //le a linha atual
                    string currentLine = streamReader.ReadLine();


                    //indexof do ":" no arquivo txt
                    int indexof_separador = currentLine.IndexOf(":");


                    //extrai da string inicial ate antes do separador (nome do item)
                    string nomeItem = currentLine.Substring(0, indexof_separador);

                    //extrai apos o separador (valor do item)
                    string valorItem = currentLine.Substring(indexof_separador + 1);


                    //salva a configuracao
                    configsSalva[nomeItem] = valorItem.Trim(new char[] { ' ' });

                }

                //fecha o stema raeder
                streamReader.Close();

                //fecha o filesystem
                fileReader.Close();

                //descarta os componentes
                streamReader.Dispose();
                fileReader.Dispose();

                //retorna o dicionario completo
                return configsSalva;
            }
            catch (Exception e)
            {
                Console.WriteLine("ocorreu um erro ao carregar o arquivo de configuração: " + fileNameConfig + "\nmensagem de erro: " + e.Message);
                // Any read error, including a missing file, yields null rather than an empty
                // dictionary.
                return null;
            }
        }


        /// <summary>
        /// Returns the first matching item, compared after trimming spaces; the value is returned
        /// untrimmed, unlike READ.
        /// </summary>
        public string READ_ITEM(string nameItem)
        {

            //caminho completo
            string filePath = dirPath + "/" + fileNameConfig;

            //se o arquivo nao existe
            if (!File.Exists(filePath))
            {
                //retorna nulo
                return null;
            }



            //instancia o filestream
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);


            //instancia o stream reader
            StreamReader sr = new StreamReader(fs);


            //enquanto nao eh fim do arquivo
            while (!sr.EndOfStream)
            {
                //le toda a linha
                string linha = sr.ReadLine();

                //pega o indexof do separador
                int idxSeparador = linha.IndexOf(":");

                //obtem o nome do do item do arquivo de configuracao
                string _nameItem = linha.Substring(0, idxSeparador);

                //obtem o valor do item no arquivo de config
                string valueItem = linha.Substring(idxSeparador + 1);


                //se o nome que foi pedido eh igual ao nome do item atual na iteraçao
                if (_nameItem.Trim(new char[] { ' ' }) == nameItem.Trim(new char[] { ' ' }))
                {
                    //fecha o stream reader
                    sr.Close();
                    //fecha o fs
                    fs.Close();

                    //descarta os filesystem e o stream reader
                    fs.Dispose();
                    sr.Dispose();

                    //retona o valor do item
                    return valueItem;
                }


            }

            //fecha o stream reader
            sr.Close();
            //fecha o fs
            fs.Close();

            //descarta os filesystem e o stream reader
            fs.Dispose();
            sr.Dispose();

            //nao encontrou? return null
            return null;
        }

    }
}
