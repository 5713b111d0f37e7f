using System;
using System.IO;
using System.ComponentModel;

namespace ProjectAuxProcessingImagesGameResources.main.configs
{
    public class Projeto
    {
        public string pathProjeto { get; set; }
        public string Description { get; set; }

        public Projeto(String nomeProjeto, String description)
        {
            pathProjeto  = nomeProjeto;
            Description = description;
        }

        /// <summary>
        /// Makes sure pathProjeto/tema exists and returns it with a trailing "/". nameEntity
        /// is not used. On failure the process waits for ENTER and then exits with code 1.
        /// </summary>
        public String SAVE(string tema, string nameEntity)
        {
            string pathFullProject;
            try
            {

                string pathProject = pathProjeto + "/" + tema;
                if (!Directory.Exists ( pathProject ))
                {
                    Directory.CreateDirectory ( pathProject );
                }
                pathFullProject = pathProject + "/";
            }
            catch (Exception e)
            {
                Console.WriteLine ( "ocorreu um erro na inicializacao gravacao dos dados do projeto. Mensagem de Erro: " + e.Message);
                Console.WriteLine ( "pressione ENTER para sair" );
                Console.ReadLine ();
                Environment.Exit ( 1 );
                // Needed only so the compiler treats the variable as assigned, because
                // Environment.Exit does not return.
                pathFullProject = null;
            }
            return pathFullProject;
        }
    }
}
