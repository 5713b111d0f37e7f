/*
 * Mission that asks for a quantity of a named resource within tempoMissaoEmMinutos, and pays a
 * resource reward on success. The full constructor sets a deadline on the GetTimeTotal clock,
 * builds the briefing and a three-button modal, and runs the view; accepting adds the mission to
 * missoesAcontecendo. The parameterless constructor serves LOAD, which rebuilds the fields from
 * the key:value file written by SAVE. VerifyEnd decides completion from the player's stock, and
 * TerminoMissao pays the reward only when the goal is met before the deadline.
 */
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjectAuxProcessingImagesGameResources.images;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.main.missoes;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Views;

using System;
using System.Collections.Generic;


using System.IO;
using System.Windows.Forms;

namespace ProjetoJogoIsometrico1.Game
{
    public partial class Missoes
    {
        public class MissaoProduzirRecursos:UmaMissao
        {

            /// <summary>
            /// Looked up by name among Resource.ResourcesDefault(); null when no default resource
            /// has that name.
            /// </summary>
            public Resource recurso;
            public double qtdRecurso;
            /// <summary>
            /// Reward amount and resource name paid by TerminoMissao; neither constructor sets
            /// them, and LOAD fills them from the file.
            /// </summary>
            public double qtdRecompensa;
            public string reward = "";

            /// <summary>
            /// Sets the deadline in the constructor and is shown in the mission's texts.
            /// </summary>
            private int tempoMissaoEmMinutos = 15;
            


            public MissaoProduzirRecursos(string nomeRecurso, double qtdRecurso,
                View3D view)
            {
                this.dataInicio = UmaMissao.GetTimeTotal();
                // 15 minutes gives 15 * 60 * 1000 = 900,000 ms after the start reading.
                this.dataTermino = UmaMissao.GetTimeTotal() + this.tempoMissaoEmMinutos * 60 * 1000;
                this.breefing = new List<string>() {
                    "com os recursos se cessando, convido a voce ",
                    "produzir um recurso raro para nós, cumpra e será recompensado",
                    "recuse e perderá uma oportunidade."
                };
                // Description and the last briefing line carry the same sentence, with the amount,
                // resource name and minutes filled in.
                this.Description = String.Format("produza {0} de {1} em tempo hábil de {2} minutos.", qtdRecurso, nomeRecurso, this.tempoMissaoEmMinutos);
                this.breefing.Add(String.Format("produza {0} de {1} em tempo hábil de {2} minutos.", qtdRecurso, nomeRecurso, this.tempoMissaoEmMinutos));

                this.view = view;
                this.recurso = Resource.ResourcesDefault().Find((k) => k.Name == nomeRecurso);
                this.qtdRecurso = qtdRecurso;

                this.recompensa = new RecompensaMissao();
                // This RecompensaMissao of 200 carbon credits is separate from reward and
                // qtdRecompensa, which TerminoMissao pays.
                this.recompensa.QtdRecompensa = 200;
                this.recompensa.recompensa = RecompensaMissao.tiposRecompensas.creditosCarbono;

                this.modal = new Modal();
                this.modal.ADDTitle("o progresso nos chama, rumo a prosperidade");
                this.modal.ADDetalhes(breefing);
                this.modal.ADDCallBackFunction("sim", CallBackFunctionSIM);
                this.modal.ADDCallBackFunction("nao", CallBackFunctionNAO);
                this.modal.ADDCallBackFunction("tarde", CallBackFunctionCancel);
                this.view.Controls.Add(this.modal);
                // Moving the modal to index 0 puts it at the top of the view's z-order.
                this.view.Controls.SetChildIndex(this.modal, 0);

                this.view.Show();
                this.view.Loop();
            }
            /// <summary>
            /// Accepting registers the mission, reports the time limit, closes the modal, and logs
            /// the description when Game.game has a player with a diary.
            /// </summary>
            private void CallBackFunctionSIM()
            {
                UmaMissao.missoesAcontecendo.Add(this);
                view.mensagens.SendMessage(String.Format("voce aceitou o desafio, tem: {0} minutos para cumpri-la.", this.tempoMissaoEmMinutos));
                view.Controls.Remove(modal);
                if (Game.game.CurrentPlayer != null && Game.game.CurrentPlayer.diarioLog != null)
                {
                    Game.game.CurrentPlayer.diarioLog.ADDItem(this.Description, "resources/co2.png");
                }

            }
            /// <summary>
            /// Declining only reports it and closes the modal; nothing is registered.
            /// </summary>
            private void CallBackFunctionNAO()
            {
                view.mensagens.SendMessage("que pena voce nao ter aceitado.");
                view.Controls.Remove(modal);
            }
            private void CallBackFunctionCancel()
            {
                view.mensagens.SendMessage("a missão aguardará você.");
                view.Controls.Remove(modal);
            }

            /// <summary>
            /// Leaves every field at its default and builds no modal, view or deadline; LOAD fills
            /// the fields afterwards.
            /// </summary>
            public MissaoProduzirRecursos()
            {

            }
            /// <summary>
            /// Writes one key:value line per field, creating the folder first if needed and
            /// overwriting the file; recurso must be non-null because its Name is written.
            /// </summary>
            public override void SAVE(string path, string fileName)
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                FileStream fs = new FileStream(path + "/" + fileName, FileMode.Create, FileAccess.Write);
                StreamWriter Ws = new StreamWriter(fs);
                Ws.WriteLine("ID:" + this.Id);
                Ws.WriteLine("name:" + this.Name);
                Ws.WriteLine("descricao:" + this.Description);
                Ws.WriteLine("dataInicio:" + this.dataInicio.ToString());
                Ws.WriteLine("dataTermino:" + this.dataTermino.ToString());
                // Stored as dataTermino minus dataInicio; LOAD adds this to dataInicio.
                Ws.WriteLine("tempoDecorrido:" + (this.dataTermino - this.dataInicio).ToString());
                Ws.WriteLine("recurso:" + this.recurso.Name);
                Ws.WriteLine("qtdRecurso:" + this.qtdRecurso.ToString());
                Ws.WriteLine("recompensa:" + this.reward.ToString());
                Ws.WriteLine("qtdRecompensa:" + this.qtdRecompensa.ToString());
                Ws.Close();
                fs.Close();
                Ws.Dispose();
                fs.Dispose();
            }

            /// <summary>
            /// Throws if the folder or the file is missing, checking the folder first. Each line is
            /// split on ':' and dispatched on its key; unknown keys are skipped, and dataTermino is
            /// rebuilt from tempoDecorrido after the loop, so the saved dataTermino line does not
            /// decide the result.
            /// </summary>
            public static MissaoProduzirRecursos LOAD(string path, string fileName)
            {
                MissaoProduzirRecursos resultado = new MissaoProduzirRecursos();
                if (!Directory.Exists(path))
                {
                    throw new Exception("diretorio: " + path + "  não existe!");
                }
                if (!File.Exists(path + "/" + fileName))
                {
                    throw new Exception("arquivo: " + fileName + " não existe!");
                }
                FileStream fs = new FileStream(path + "/" + fileName, FileMode.Open, FileAccess.Read);
                using StreamReader sr = new StreamReader(fs);
                // Stays 0 if the file has no tempoDecorrido line, leaving dataTermino equal to
                // dataInicio.
                long tempDecorrido=0;
                while (!sr.EndOfStream)
                {
                    var line = sr.ReadLine();
                    string[] parts = line.Split(':');
                    switch (parts[0])
                    {
                        case "ID":
                            resultado.Id = parts[1];
                            break;
                        case "name":
                            resultado.Name = parts[1];
                            break;
                        case "descricao":
                            resultado.Description = parts[1];
                            break;
                        case "dataInicio":
                            resultado.dataInicio = long.Parse(parts[1]);
                            break;
                        case "dataTermino":
                            resultado.dataTermino = long.Parse(parts[1]);
                            break;
                        case "tempoDecorrido":
                            tempDecorrido = long.Parse(parts[1]);
                            break;
                        case "recurso":
                            resultado.recurso = Resource.ResourcesDefault().Find(
                                (k) => { return k.Name == parts[1]; });
                            break;
                        case "qtdRecurso":
                            // Quantities are parsed with long.Parse, so they must be whole numbers
                            // in the file.
                            resultado.qtdRecurso = long.Parse(parts[1]);
                            break;
                        case "recompensa":
                            resultado.reward = parts[1];
                            break;
                        case "qtdRecompensa":
                            resultado.qtdRecompensa = long.Parse(parts[1]);
                            break;
                    }

                }
                // For example, dataInicio 1000 and a tempoDecorrido of 900000 give the saved
                // dataTermino 901000 back.
                resultado.dataTermino = resultado.dataInicio + tempDecorrido;
                return resultado;
            }
           
            /// <summary>
            /// A timeout ends the mission first; otherwise it ends once the player's stock, from
            /// UtilAmazonia.GetResource, is strictly above qtdRecurso, so with 500 asked 500 is not
            /// enough and 501 is.
            /// </summary>
            public override bool VerifyEnd()
            {
                if (TerminouMissao())
                {
                    return true;
                }
                return UtilAmazonia.GetResource(this.recurso.Name)> this.qtdRecurso;

            }

            /// <summary>
            /// N0 formats the amount with group separators and no decimals, so 1500 shows as 1,500
            /// under an English culture.
            /// </summary>
            public override void MensagemMissao(View3D view)
            {
                view.mensagens.SendMessage("missao " + this.Name + ":  " + this.Description+"produzir: x" + this.qtdRecurso.ToString("N0") + " de: " + this.recurso.Name);
            }

            /// <summary>
            /// Resource.LOAD(reward) must return a resource, or this throws. An item already in the
            /// inventory with that name gets the amount added, so 50 plus a qtdRecompensa of 200
            /// makes 250; otherwise the loaded resource is added with its quantity set to
            /// qtdRecompensa.
            /// </summary>
            public override void TerminoMissao(View3D view)
            {
                // VerifyEnd is also true after a timeout, so a mission whose time ran out is not
                // paid.
                if (!TerminouMissao() && this.VerifyEnd())
                {
                    Resource resourceReward = Resource.LOAD(reward);
                    if (resourceReward == null)
                    {
                        throw new Exception("erro de programacao, recurso:  " + reward + " nao existe!");
                    }
                    int index = Game.game.CurrentPlayer.Inventario.FindIndex(k => k.Name == reward);
                    if (index == -1)
                    {
                        resourceReward.Quantity = this.qtdRecompensa;
                        Game.game.CurrentPlayer.Inventario.Add(resourceReward);
                    }
                    else
                    {

                        Game.game.CurrentPlayer.Inventario[index].Quantity += this.qtdRecompensa;
                    }
                    view.mensagens.SendMessage("missao: " + this.Name + "  cumprida!  voce recebeu: x" + this.qtdRecompensa.ToString() + " de: " + reward);

                }
            }
            /// <summary>
            /// Opens a fresh View3D with a mission asking for 500 of pedra, so the modal can be
            /// checked by eye.
            /// </summary>
            public class Testes
            {
                public Testes()
                {
                    CenarioValidacaoVisualMissao();
                }

                private void CenarioValidacaoVisualMissao()
                {
                    View3D view = new View3D();
                    new MissaoProduzirRecursos("pedra", 500, view);
                    view.Show();
                    view.Loop();
                }
            }
        }
    }
}
