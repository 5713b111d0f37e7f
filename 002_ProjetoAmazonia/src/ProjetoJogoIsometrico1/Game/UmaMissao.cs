/*
 * Base mission with a name, times on a milliseconds-since-midnight clock, a modal and a reward,
 * plus the shared static list of active missions. Subclasses override VerifyEnd, the message
 * methods and SAVE, and call TerminouMissao for the deadline check, which needs view to be set.
 * SAVE and LOAD keep the base fields as key:value lines.
 */
using ProjectAuxProcessingImagesGameResources.images;

using ProjetoAmazonia.main.missoes;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Views;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProjetoJogoIsometrico1.Game
{
    public class UmaMissao
    {
        public bool isStart = false;
        public long dataInicio { get; set; }
        public long dataTermino { get; set; }
        /// <summary>
        /// Milliseconds since dataInicio, on the same clock as GetTimeTotal.
        /// </summary>
        public long milissegundosDecorridos => GetTimeTotal() - dataInicio;
        public string Id { get; set; } = "";
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";

        public Modal modal;
        public RecompensaMissao recompensa;

        public View3D view;

        public List<string> breefing;

        public UmaMissao()
        {

        }
        /// <summary>
        /// Removes the mission from missoesAcontecendo once its VerifyEnd returns true; otherwise
        /// leaves it listed.
        /// </summary>
        public void  Recompensa(View3D view,UmaMissao missao)
        {
            if (missao.VerifyEnd())
            {
                missoesAcontecendo.Remove(missao);
                

            }
            
        }

        public virtual void SAVE(string path,string fileName)
        {
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            System.IO.FileStream fs = new System.IO.FileStream(path + "/" + fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            System.IO.StreamWriter Ws = new System.IO.StreamWriter(fs);
            Ws.WriteLine("name:" + this.Name);
            Ws.WriteLine("dataInicio:" + this.dataInicio.ToString());
            Ws.WriteLine("dataTermino:" + this.dataTermino.ToString());
            Ws.WriteLine("descricao:" + this.Description);
            Ws.Close();
            fs.Close();
            Ws.Dispose();
            fs.Dispose();
        }
        /// <summary>
        /// Reads the key:value lines written by SAVE and ignores unknown keys; Id is not in that
        /// format and stays empty.
        /// </summary>
        public static UmaMissao LOAD(string path, string fileName)
        {
            System.IO.FileStream fs = new System.IO.FileStream(path + "/" + fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            using System.IO.StreamReader sr = new System.IO.StreamReader(fs);
            UmaMissao result = new UmaMissao();
            while (!sr.EndOfStream)
            {
                var line = sr.ReadLine();
                string[] parts = line.Split(':');
                switch (parts[0])
                {
                    case "name":
                        result.Name = parts[1];
                        break;
                    case "dataInicio":
                        result.dataInicio = long.Parse(parts[1]);
                        break;
                    case "dataTermino":
                        result.dataTermino = long.Parse(parts[1]);
                        break;
                    case "descricao":
                        result.Description = parts[1];
                        break;

                }

            }
            return result;
        }

        public UmaMissao(string name, string description,
            int tempoEmMinutos)
        {
            Id = Guid.NewGuid().ToString();
            Name = name;
            Description = description;
            isStart = false;
            dataInicio = GetTimeTotal();
            // Here dataTermino is a duration, not a time of day: 10 minutes gives 600,000 ms,
            // which is what base VerifyEnd measures against elapsed time.
            dataTermino = tempoEmMinutos * 60 * 1000;
        }

        public virtual void MensagemMissao(View3D view)
        {
            view.mensagens.SendMessage("missao " + Name + ":  " + Description);
        }
        public virtual void TerminoMissao(View3D view)
        {
            view.mensagens.SendMessage("missao: " + Name + "  cumprida!");
        }
        public void Start()
        {
            dataInicio = GetTimeTotal() - dataInicio;
        }

        /// <summary>
        /// Treats dataTermino as a duration: returns true once the time since dataInicio reaches
        /// it.
        /// </summary>
        public virtual bool VerifyEnd()
        {
            long time = GetTimeTotal();
            
            return (time - dataInicio >= dataTermino);

        }
        /// <summary>
        /// Treats dataTermino as a time on the GetTimeTotal clock, as the subclasses set it, and
        /// sends the expiry message on every call that finds it passed.
        /// </summary>
        public bool TerminouMissao()
        {
            bool termino = GetTimeTotal() >= dataTermino;
            if (termino)
            {
                this.view.mensagens.SendMessage("Oh não, o tempo de cumprir a missão expirou!");
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// Milliseconds since midnight, from 0 to 86,399,999; at 14:30:05.250 it gives 52,205,250.
        /// </summary>
        public static long GetTimeTotal()
        {
            return DateTime.Now.Hour * 60 * 60 * 1000 + DateTime.Now.Minute * 60 * 1000 + DateTime.Now.Second * 1000 + DateTime.Now.Millisecond;
        }
        /// <summary>
        /// Shared by all missions; the accept callbacks add to it and Recompensa removes from it.
        /// </summary>
        public static List<UmaMissao> missoesAcontecendo = new List<UmaMissao>();
    }
}
