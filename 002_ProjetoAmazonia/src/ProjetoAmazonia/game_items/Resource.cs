/*
 * Defines a game resource with a name, description, type, quantity and a list of extra trait
 * strings, plus a line-based text format for storing it. SAVE, the static SAVE and SAVE_InLines
 * all emit the same layout: name, description, type, Id, quantity, trait count, then one line per
 * trait. LOAD(StreamReader) and LOAD_InLines read that layout back, while LOAD(string) reads a
 * whole res/<name>.rec file. The static part builds the default resource catalogue and
 * encyclopedia entries by cross-referencing the production equations of buildings, which are
 * cached in a shared static list on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProjetoAmazonia.main;

namespace ProjetoAmazonia.game_items
{
    public class Resource
    {
        /// <summary>
        /// Building catalogue shared by RecursoUtilizaEm and RecursoProduzidoEm; it is filled from
        /// Building.Edificios() the first time either method finds it empty, and reused afterwards.
        /// </summary>
        private static List<Building> edificios = new List<Building>();

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public double Quantity { get; set; }

        /// <summary>
        /// Marks resources used to build structures; InfoPediaRecursos adds an extra line for them.
        /// It is not part of the saved layout, so resources returned by the loaders keep it false.
        /// </summary>
        public bool isToConstructBuildings;
        
        /// <summary>
        /// Returns a copy with a fresh Id and its own trait list, so adding traits to the clone
        /// leaves the original untouched; the construction flag is not carried over and stays
        /// false.
        /// </summary>
        public Resource Clone() {
            
            Resource resource = new Resource(Name, Description, Type)
            {Quantity =Quantity, caracteristicasExtras= caracteristicasExtras.ToList(), Id=Guid.NewGuid().ToString()};

            return resource;
        }

        /// <summary>
        /// Free-form extra traits; order is kept, duplicates are allowed, and each entry occupies
        /// one saved line.
        /// </summary>
        public List<string> caracteristicasExtras { get; set; } = new List<string>();


        /// <summary>
        /// Every constructor gives the resource a new random Guid Id; the loaders overwrite it with
        /// the stored Id.
        /// </summary>
        public Resource(string name, string description, string type)
        {
            Name = name;
            Description = description;
            Type = type;
            Id = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Same as the three-argument form but also sets the construction flag; Quantity stays 0.
        /// </summary>
        public Resource(string name, string description, string type, bool isParaConstruir)
        {
            Name = name;
            Description = description;
            Type = type;
            Id = Guid.NewGuid().ToString();

            isToConstructBuildings = isParaConstruir;
        }

        /// <summary>
        /// Sets an initial quantity; the construction flag stays false.
        /// </summary>
        public Resource(string name, string description, string type, double quantity)
        {
            Name = name;
            Description = description;
            Type = type;
            Id = Guid.NewGuid().ToString();
            Quantity = quantity;
        }
        /// <summary>
        /// Quantity, Id and traits are left out of this text.
        /// </summary>
        public override string ToString()
        {
            return "nome: " + Name + "  descricao: " + Description + "  tipo: " + Type;
        }

        /// <summary>
        /// Appends a trait without checking for duplicates.
        /// </summary>
        public void ADDResourceData(string name)
        {
            caracteristicasExtras.Add(name);
        }

        public void SetQuantity(double quantidade)
        {
            Quantity = quantidade;
        }


        /// <summary>
        /// Writes the resource to res/&lt;Name&gt;.rec relative to the current working directory,
        /// creating the folder if needed; FileMode.Create replaces any existing file, so two
        /// resources sharing a Name overwrite each other.
        /// </summary>
        public void SAVE()
        {
            if (!Directory.Exists("res"))
                Directory.CreateDirectory("res");

            FileStream file = new FileStream("res/" + Name + ".rec", FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(file);
            
            writer.WriteLine(Name);
            writer.WriteLine(Description);
            writer.WriteLine(Type);
            writer.WriteLine(Id);
            // The quantity is written with current-culture formatting, which double.Parse in the
            // loaders reads back under the same culture.
            writer.WriteLine(Quantity);
            // The count line tells the stream loaders how many trait lines follow; two traits give
            // 6 + 2 = 8 lines in total.
            writer.WriteLine(caracteristicasExtras.Count);
            for (int i = 0; i < caracteristicasExtras.Count; i++)
            {
                writer.WriteLine(caracteristicasExtras[i]);
            }

            // Closing the writer flushes buffered text to the file before the stream is closed.
            writer.Close();
            file.Close();
            writer.Dispose();
            file.Dispose();
        }

        /// <summary>
        /// Writes the same layout into a writer owned by the caller without closing it, so several
        /// resources can be appended to one stream and read back in order with LOAD(StreamReader).
        /// </summary>
        public static void SAVE(StreamWriter writer, Resource recurso)
        {
            
            writer.WriteLine(recurso.Name);
            writer.WriteLine(recurso.Description);
            writer.WriteLine(recurso.Type);
            writer.WriteLine(recurso.Id);
            writer.WriteLine(recurso.Quantity);

            writer.WriteLine(recurso.caracteristicasExtras.Count);
            for (int i = 0; i < recurso.caracteristicasExtras.Count; i++)
            {
                writer.WriteLine(recurso.caracteristicasExtras[i]);
            }

            
        }

        public static Resource LOAD_InLines(List<string> readerLines, ref int index)
        {
            string name = readerLines[index++];
            string description = readerLines[index++];
            string type = readerLines[index++];
            string id = readerLines[index++];
            string qntdd = readerLines[index++];
            
            List<string > caracteristicas = new List<string>();
            int caracteristicasQuantidade = int.Parse(readerLines[index++]);

            for (int i = 0; i < caracteristicasQuantidade; i++)
            {
                string caract = readerLines[index++];
                // Null entries in the list are dropped from the traits, but the index still
                // advances past them.
                if (caract!=null)
                    caracteristicas.Add(caract);
            }

            Resource resource = new Resource(name, description, type)
            {Id = id, Quantity = double.Parse(qntdd), caracteristicasExtras = caracteristicas};
            

            return resource;
        }

        /// <summary>
        /// Builds the same layout as SAVE as a list of strings; Quantity.ToString uses the current
        /// culture, matching double.Parse in LOAD_InLines.
        /// </summary>
        public List<string> SAVE_InLines()
        {
            List<string> readerLines = new List<string>();

            readerLines.Add(Name);
            readerLines.Add(Description);
            readerLines.Add(Type);
            readerLines.Add(Id);
            readerLines.Add(Quantity.ToString());
            readerLines.Add(caracteristicasExtras.Count.ToString());
            for (int i = 0; i < caracteristicasExtras.Count; i++)
            {
                readerLines.Add(caracteristicasExtras[i]);
            }

            return readerLines;
        }
        /// <summary>
        /// Reads exactly the lines one SAVE call writes, leaving the reader at the start of the
        /// next resource. If the stream ends early, ReadLine returns null: a missing trait line is
        /// skipped, while a missing count or quantity line makes the parse throw.
        /// </summary>
        public static Resource LOAD(StreamReader reader)
        {
            string name = reader.ReadLine();
            string description = reader.ReadLine();
            string type = reader.ReadLine();
            string id = reader.ReadLine();
            string qntdd = reader.ReadLine();
            List<string> caracteristicas = new List<string>();
            int caracteristicasQuantidade = int.Parse(reader.ReadLine());

            for (int i = 0; i < caracteristicasQuantidade; i++)
            {
                string caract = reader.ReadLine();
                if (caract != null)
                    caracteristicas.Add(caract);
            }

            Resource resource = new Resource(name, description, type) { Id = id, Quantity = double.Parse( qntdd) , caracteristicasExtras=caracteristicas};

            return resource;
        }

        /// <summary>
        /// Loads res/&lt;nome&gt;.rec as a single resource. A missing res folder throws to the
        /// caller, while any failure inside the try, such as a missing file or an unparsable
        /// quantity, prints the message and stack trace and ends the process with exit code 1.
        /// </summary>
        public static Resource LOAD(string nome)
        {
            if (!Directory.Exists("res"))
                throw new Exception("diretorio de res nao existe, salve pelo menos um resource para continuar");

            try
            {
                FileStream file = new FileStream("res/" + nome + ".rec", FileMode.Open, FileAccess.Read);
                using StreamReader reader = new StreamReader(file);

                string name = reader.ReadLine();
                string description = reader.ReadLine();
                string type = reader.ReadLine();
                string id = reader.ReadLine();
                string qntd = reader.ReadLine();
                // Skips the stored trait count.
                reader.ReadLine();
                List<string> caracteristicas = new List<string>();

                // Every line after the count line SAVE writes becomes a trait.
                while (!reader.EndOfStream)
                {
                    var line = reader.ReadLine();
                    if (line!=null)
                        caracteristicas.Add(line);
                }

                 

                Resource resource = new Resource(name, description, type) { Id = id, Quantity = double.Parse( qntd), caracteristicasExtras = caracteristicas };

                return resource;
            }
            catch (Exception e)
            {
                System.Console.WriteLine("houve um erro no processamento do recurso.\n mensagem de erro: " + e.Message + "\nPilha de chamadas: " + e.StackTrace.ToString());
            }

            Environment.Exit(1);
            return null;
        }


        static Random rnd = new Random();
          
        /// <summary>
        /// Manual round-trip check: constructing it saves an h2o resource, loads it back by name,
        /// prints it, waits for Enter and then ends the process with exit code 0.
        /// </summary>
        public class  Tests
        {
            public Tests()
            {
                SaveResoucoes();
            }

            private void SaveResoucoes()
            {
                
                Resource recurso = new Resource("h2o","necessário para a vida, como alimento","alimento");
                recurso.SAVE();


                Resource resource = Resource.LOAD("h2o");

                System.Console.WriteLine($"recurso: {resource}\nPressione Enter para terminar.");
                System.Console.ReadLine();
                System.Environment.Exit(0);
            }
           

            
        }

        /// <summary>
        /// Builds a new list of the 30 default resources on every call, each with a fresh Id and
        /// quantity 0; wood and stone are flagged as construction materials.
        /// </summary>
        public static List<Resource> ResourcesDefault()
        {
            var resources = new List<Resource>();
            resources.Add(new Resource("madeira","vindo de arvores, muitas aplicações, sobretudo em construção","material de construção",true));
            resources.Add(new Resource("pedra","extraido de minas, utilizado em construções","materialde construção",true));
            resources.Add(new Resource("minerio","extraido de minas, muitas aplicações","material"));
            resources.Add(new Resource("crédito de carbono","moeda no mundo futuro","dinheiro"));
            resources.Add(new Resource("h2o","alimento essencial para todas formas de vida","alimento"));
            resources.Add(new Resource("co2","gás necessário a toda forma de vida","gás"));
            resources.Add(new Resource("terra","espaaço detinado a produção de alimentos e animais","área delimitada"));
            resources.Add(new Resource("steel","produzido a partir de minério e carvão, muitas utilidades, de construção a aeronaves","material de construção"));
            resources.Add(new Resource("manufatura","produtos necessário para sustento de pessoas","produtos de consumo"));
            resources.Add(new Resource("eletronicos","material para manufaturas","material de produção"));
            resources.Add(new Resource("litio","material para produtos elétricos como carros e eletronicos","material de produção"));
            resources.Add(new Resource("alimento","essencial para o sustento de pessoas", "alimento"));
            resources.Add(new Resource("unidades armazenamento","espaço para armazenagem de produtos e alimentos", "unidades funcionais"));
            resources.Add(new Resource("pessoa","unidades construtoras da civilização", "unidade biológica"));
            resources.Add(new Resource("energia","substância necessária para produção, e uso de produtos ou ferramentas", "unidade de produção"));
            resources.Add(new Resource("worker bot","robõs que aumentam a produtividade da força de trabalho", "unidade mecânica"));
            resources.Add(new Resource("novos recursos","recursos vindo de pesquisas", "pesquisa"));
            resources.Add(new Resource("arvores","quantas arvores pertence", "dinheiro"));
            resources.Add(new Resource("alimento abobora","alimentação nutritiva", "alimento"));
            resources.Add(new Resource("alimento acelga","alimento com vitaminar F", "alimento"));
            resources.Add(new Resource("alimento aipo","alimento nutritivo", "alimento"));
            resources.Add(new Resource("alimento alho","alimento de gosto forte, mas com muitas propriedades para saude", "alimento"));
            resources.Add(new Resource("alimento beringela","alimento nutritivo e de fácil preparação", "alimento"));
            resources.Add(new Resource("alimento beterraba","alimento que gera um prato de salada muito apreciado", "alimento"));
            resources.Add(new Resource("alimento brocolis","alimento nutritivo", "alimento"));
            resources.Add(new Resource("alimento cebola","alimentos com algumas propriedades medicinais", "alimento"));
            resources.Add(new Resource("alimento cenoura","alimento rico em vitamina A", "alimento"));
            resources.Add(new Resource("alimento pimentao","alimento de fácil preparação", "alimento"));
            resources.Add(new Resource("alimento repolho","alimento altamente digestivo.", "alimento"));
            resources.Add(new Resource("alimento tomate","alimento com muitas receitas de preparação", "alimento"));
            
            // Looks up stone by exact name and sets its flag; FindIndex returns -1 when it is
            // absent, so the assignment is guarded.
            int indexPedra = resources.FindIndex((k) => { return k.Name == "pedra"; });
            if (indexPedra != -1)
            {
                resources[indexPedra].isToConstructBuildings = true;
            }


            return resources;
        }

        /// <summary>
        /// Creates one encyclopedia control per default resource, in catalogue order. Each shows
        /// the name, type, description, price from ConfigGame, the buildings that produce the
        /// resource and those that consume it, plus a construction note when flagged. The image
        /// comes from ConfigGame.GetFileNameImage by resource name.
        /// </summary>
        public static List<Views.Controls.CtrlViewTextoEImagens> InfoPediaRecursos()
        {
            var controls = new List<Views.Controls.CtrlViewTextoEImagens>();
            var recursos = ResourcesDefault();

            List<string> informacoes = new List<string>();

            for (int i = 0; i < recursos.Count; i++)
            {
                // Building lists are joined with ", "; when no building matches, the helpers
                // return "n/a", so the line reads e.g. "produzido em: n/a".
                informacoes = new List<string>(){$"nome: {recursos[i].Name}",
                        $"tipo: {recursos[i].Type}",
                        $"descricao: {recursos[i].Description}",$"price: ${ConfigGame.GetPriceResource(recursos[i].Name)}" ,$"produzido em: "+String.Join(", ",RecursoProduzidoEm(recursos[i].Name)),$"utilizado em: "+String.Join(", ",RecursoUtilizaEm(recursos[i].Name))};

                    if (recursos[i].isToConstructBuildings)
                    informacoes.Add("é utilizado para construir coisas");

                ProjetoAmazonia.Views.Controls.CtrlViewTextoEImagens control =
                new Views.Controls.CtrlViewTextoEImagens(
                    ConfigGame.GetFileNameImage(recursos[i].Name), informacoes);

                controls.Add(control);
            }

            return controls;
        }

        /// <summary>
        /// Lists the names of buildings whose production equations consume the named resource,
        /// matched by exact, case-sensitive name. Each building appears once even if several
        /// equations or inputs use the resource. Null equation lists, consumption lists and entries
        /// are skipped, and a single "n/a" is returned when nothing matches.
        /// </summary>
        private static List<string> RecursoUtilizaEm(string nomeRecurso)
        {
            List<string> UtilizadoEm = new List<string>();
            // Lazy load of the shared cache; if Building.Edificios() yields an empty list, it is
            // loaded again on the next call.
            if (edificios.Count==0)
                edificios = Building.Edificios();
            
            for(int i = 0; i<edificios.Count; i++)
            {
                if (edificios[i].EquacoesDeProducao != null)
                {
                    for (int j = 0; j<edificios[i].EquacoesDeProducao.Count; j++)
                    {
                        var producao = edificios[i].EquacoesDeProducao[j];
                        var recursosUtilizados = producao.Consuming;

                        if (recursosUtilizados!=null)
                        {

                            for (int a = 0; a < recursosUtilizados.Count; a++)
                            {
                                if (recursosUtilizados[a] != null)
                                {
                                    if (recursosUtilizados[a].Name.Equals(nomeRecurso) && UtilizadoEm.IndexOf(edificios[i].Name) == -1)
                                    {
                                        UtilizadoEm.Add(edificios[i].Name);
                                    }
                                }
                            }
                        }
                        


                    }
                }
            }

            if (UtilizadoEm.Count==0)
            {
                UtilizadoEm.Add("n/a");
            }
            return UtilizadoEm;
        }

        /// <summary>
        /// Same scan as RecursoUtilizaEm, but it checks the single Producing resource of each
        /// equation; a building with two equations that both produce the resource is listed once.
        /// </summary>
        private static List<string>  RecursoProduzidoEm(string nomeRecurso)
        {
            List<string> ProduzidoEm = new List<string>();
            if (edificios.Count == 0)
                edificios = Building.Edificios();

            for (int i = 0; i < edificios.Count; i++)
            {
                if (edificios[i].EquacoesDeProducao!=null)
                {
                    for (int j = 0; j < edificios[i].EquacoesDeProducao.Count; j++)
                    {
                        var producao = edificios[i].EquacoesDeProducao[j];
                        var producto = producao.Producing;
                        if (producto != null)
                        {
                            if (producto.Name.Equals(nomeRecurso) && ProduzidoEm.IndexOf(edificios[i].Name) == -1)
                            {
                                ProduzidoEm.Add(edificios[i].Name);
                            }
                        }
                        
                    }
                }
               
            }
            if (ProduzidoEm.Count == 0)
            {
                ProduzidoEm.Add("n/a");
            }
            return ProduzidoEm;
        }


        /// <summary>
        /// Returns false at the first cost the current resources cannot cover, checked through
        /// UtilAmazonia.ResourceTemSuficiente by name and quantity; a building with no costs
        /// passes.
        /// </summary>
        public static bool ValidaConstrucao(ModelPlayer player, Building edificio)
        {
            var listCustos = edificio.Costs;

            for (int i = 0; i < listCustos.Count; i++)
            {
                if (!Utils.UtilAmazonia.ResourceTemSuficiente(listCustos[i].Name, listCustos[i].Quantity))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
