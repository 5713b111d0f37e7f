using ProjetoAmazonia.Utils;
using ProjetoAmazonia.main;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using MyGameOfResources3_0.main.City;
using RenderGDIFast.main;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using classeObjeto3dTestes;
using ProjectAuxProcessingImagesGameResources;
using ProjectAuxProcessingImagesGameResources.game_itens;

namespace ProjetoAmazonia.game_items
{
    /// <summary>
    /// Holds both game data (costs, production, tile coordinates, workforce modifiers) and the
    /// visual objects used to draw the building, so building one also loads and processes its image
    /// file.
    /// </summary>
    public class Building
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string TypeDescription { get; set; } // string sem influencia direta no game
        public string Id { get; set; }
        /// <summary>
        /// Starts empty, but the constructors assign the list passed in, so the caller's list
        /// object is the one held here.
        /// </summary>
        public List<Resource> Costs { get; set; } = new List<Resource>();
        public List<EquacaoDeProducao> EquacoesDeProducao { get; set; } = new List<EquacaoDeProducao>();
        public MyVetor position = new MyVetor(new double[3]);
        /// <summary>
        /// Default size of 35 on each axis; the constructors pass it to the 3D object and use its Y
        /// to lift the image's origin.
        /// </summary>
        public MyVetor dims = new MyVetor(35, 35, 35);

        public FastBitmapGDI image; // neh para ser VECTOR3D
        public ObjetoUnidimensional objetoEdificio;
        public ObjetoGame objetoGameEdificio;


        public string fileNameImage { get; set; }
        public string fileNameData { get; set; }

        public static Dictionary<string, bool> podeConstruir;

        /// <summary>
        /// Grid tile coordinates, used by the road bonus check and written as the last two lines of
        /// each save; of the two readers, only LOAD_inLines restores them.
        /// </summary>
        public int posXTile, posYTile;

        //pequena variacao de necessidades de mao de obra por edificio. "pequena", pois a maior variacao eh com base no numero de bots.
        public double workHumanForce = 1;

        // neh percentagem e nao absoluto.
        public double workerBots = 0;
        public double workBotAperfeicoamento = 100;
        public double workOperarioTreinamento = 100;

        /// <summary>
        /// In the Edificios catalogue only the robot factory starts with this set to false.
        /// </summary>
        public bool TemTecnologiaParaConstruir = true;

        public Building(MyVetor location, string fileNameImage, string name, string description, string type, string typeDescription, List<Resource> costs, List<EquacaoDeProducao> equacoesDeProducao)
        {
            // Each construction makes a fresh GUID, so a loaded building does not keep the id read
            // from its data.
            this.Id = Guid.NewGuid().ToString();
            this.Name = name;
            position = location.Clone();
            this.Description = description;
            this.Type = type;
            this.TypeDescription = typeDescription;
            this.fileNameImage = fileNameImage;
            this.Costs = costs;
            this.EquacoesDeProducao = equacoesDeProducao;

            // The image file is loaded and turned into a 3D object sized by dims; this has to come
            // before the bitmap below, which reads its imageOut.
            objetoEdificio = new ObjetoUnidimensional(fileNameImage, dims);
            UtilAmazonia.DesAfunilamentoYZ(objetoEdificio, -25, -25); // assim (1,1,0) fica igual a (0,0,0) no processamento de posicoes.

            image = new FastBitmapGDI(objetoEdificio.imageOut, 0, 0);
            image.name = this.Name;
            // With dims.Y of 35, a location of (10, 20, 0) places the image at (10, -15, 0).
            image.SetPos3d(new MyVetor(location.X, location.Y - dims.Y, location.Z)); // buga dims[1] pois o corpo eh otimizado para y ser igual a zero na base... entao coloquei ponto de origem dos edificios na base do edificio, e assim, altura 1 eh 1 unidade a terra.
            image.AsANormalImage();
        }

        public Building(MyVetor location, string fileNameImage, string name, string description, string type, string typeDescription, List<Resource> costs, List<EquacaoDeProducao> equacoesDeProducao, double anguloXZ, double anguloYZ) // lambda... permite um efeito catavento, girando a terra do planeta... dos edificios de focos de prospeccao. so que eh estatico por serem edificios. nao poderiam mudar de lugar... nem ter um sistema de movimento também, por diminuir a funcionalidade da produtividade tambem. Por isso o catavento trabalha apreenas com girar em algum eixo a terra junto deles. Parcialmente concluido com os parametros anguloXZ e anguloYZ.
        {
            this.Id = Guid.NewGuid().ToString();
            this.Name = name;
            position = location.Clone();
            this.Description = description;
            this.Type = type;
            this.TypeDescription = typeDescription;
            this.fileNameImage = fileNameImage;
            this.Costs = costs;
            this.EquacoesDeProducao = equacoesDeProducao;

            objetoEdificio = new ObjetoUnidimensional(fileNameImage, dims);
            UtilAmazonia.DesAfunilamentoYZ(objetoEdificio, -25, -25); // assim (1,1,0) fica igual a (0,0,0) no processamento de posicoes.

            image = new FastBitmapGDI(objetoEdificio.imageOut, 0, 0);
            image.name = this.Name;
            image.SetPos3d(new MyVetor(location.X, location.Y - dims.Y, location.Z)); // buga dims[1] pois o corpo eh otimizado para y ser igual a zero na base... entao coloquei ponto de origem dos edificios na base do edificio, e assim, altura 1 eh 1 unidade a terra.
            image.AsANormalImage();
        }

        /// <summary>
        /// Writes the building as a .bld text file with one "key: value" line per field and a count
        /// before each list, then the position and tile lines; LOAD reads it back in the same
        /// order.
        /// </summary>
        public void SAVE()
        {
            string path = "";
            // With fileNameData set to "save/city", the file becomes "save/city_fazenda.bld" for a
            // building named fazenda; without it the file goes into the Buildings folder.
            if (this.fileNameData != null)
            {
                path = $"{this.fileNameData}_";
            }
            else
            {
                path = $@"Buildings/";
            }
            // The Buildings folder is created even when fileNameData points somewhere else.
            if (!Directory.Exists("Buildings"))
            {
                Directory.CreateDirectory("Buildings");
            }
            // FileMode.Create overwrites an existing file of the same name, so two buildings with
            // the same Name and prefix write to one file.
            FileStream fs = new FileStream($@"{path}{this.Name}.bld", FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(fs, Encoding.UTF8);

            writer.WriteLine($"name: {this.Name}");
            writer.WriteLine($"Description: {this.Description}");
            writer.WriteLine($"Type: {this.Type}");
            writer.WriteLine($"TypeDescription: {this.TypeDescription}");
            writer.WriteLine($"id: {this.Id}");
            writer.WriteLine($"FileNameImage: {fileNameImage}");

            // The count line tells the reader how many resource blocks follow.
            writer.WriteLine($"Costs: {Costs.Count}");
            for (int i = 0; i < Costs.Count; i++)
            {
                Resource.SAVE(writer, Costs[i]);
            }

            writer.WriteLine($"quantidade de Equacoes de producao: {EquacoesDeProducao.Count}");
            for (int i = 0; i < EquacoesDeProducao.Count; i++)
            {
                // Each equation is written as its produced resource, then a "Consuming: n" line
                // and n consumed resources, which is the layout LOAD expects.
                Resource.SAVE(writer, EquacoesDeProducao[i].Producing);
                writer.WriteLine("Consuming: " + EquacoesDeProducao[i].Consuming.Count);
                for (int j = 0; j < EquacoesDeProducao[i].Consuming.Count; j++)
                {
                    Resource.SAVE(writer, EquacoesDeProducao[i].Consuming[j]);
                }
            }


            // Invariant culture keeps a dot as the decimal separator, so the comma can split the
            // three coordinates; LOAD parses with the same culture.
            writer.WriteLine(FormattableString.Invariant($"pos: {this.position.X},{this.position.Y},{this.position.Z}"));
            writer.WriteLine($"posTileX:{posXTile}");
            writer.WriteLine($"posTileY:{posYTile}");

            // Closing the writer flushes its buffered text to the file before the stream is
            // released.
            writer.Close();
            fs.Close();

            writer.Dispose();
            fs.Dispose();
        }

        /// <summary>
        /// Same field order as SAVE, but returned as strings to embed in a larger save list; costs
        /// and equations put out their own lines, and LOAD_inLines reverses it.
        /// </summary>
        public List<string> SAVE_InLines()
        {
            List<string> lines = new List<string>();

            lines.Add($"name:{this.Name}");
            lines.Add($"Description:{this.Description}");
            lines.Add($"Type: {this.Type}");
            lines.Add($"TypeDescription:{this.TypeDescription}");
            lines.Add($"id:{this.Id}");
            lines.Add($"FileNameImage:{fileNameImage}");

            lines.Add($"Costs:{Costs.Count}");
            for (int i = 0; i < Costs.Count; i++)
            {
                lines.AddRange(Costs[i].SAVE_InLines());
            }

            lines.Add($"quantidade de Equacoes de producao: {EquacoesDeProducao.Count}");
            for (int i = 0; i < EquacoesDeProducao.Count; i++)
            {
                // Each equation writes its own lines, which LOAD_inLines hands back to
                // EquacaoDeProducao.LOAD_InLines.
                List<string> res = EquacoesDeProducao[i].SAVE_InLines();
                lines.AddRange(res);
            }

            lines.Add(FormattableString.Invariant($"pos: {this.position.X},{this.position.Y},{this.position.Z}"));
            lines.Add($"posTileX:{posXTile}");
            lines.Add($"posTileY:{posYTile}");

            return lines;
        }

        /// <summary>
        /// Reads the next line and returns the text between its first and second colon, trimmed; a
        /// line with no colon makes the index throw.
        /// </summary>
        private static string ReadProperty(StreamReader reader)
        {
            return reader.ReadLine().Split(':')[1].Trim();
        }
        /// <summary>
        /// Same split on a line already in memory, without trimming.
        /// </summary>
        private static string ReadProperty(string reader)
        {
            return reader.Split(':')[1];
        }

        /// <summary>
        /// Rebuilds one building from the lines starting at indexStart and moves indexStart past
        /// what it used, so callers can read several buildings from one list in turn.
        /// </summary>
        public static Building LOAD_inLines(List<string> reader, ref int indexStart)
        {
            if (indexStart + 6 >= reader.Count)
            {
                return null;
            }
            string name = ReadProperty(reader[indexStart++]);
            string description = ReadProperty(reader[indexStart++]);
            string type = ReadProperty(reader[indexStart++]);
            string typeDescription = ReadProperty(reader[indexStart++]);
            // The id is read only to step over its line.
            string id = ReadProperty(reader[indexStart++]);
            string fileNameImage = ReadProperty(reader[indexStart++]);

            List<Resource> resourceCosts = new List<Resource>();
            int quantidadeResourceCosts = int.Parse(ReadProperty(reader[indexStart++]));
            for (int i = 0; i < quantidadeResourceCosts; i++)
            {
                // Each resource reader moves indexStart forward by the lines it takes.
                Resource resource = Resource.LOAD_InLines(reader, ref indexStart);
                resourceCosts.Add(resource);
            }

            List<EquacaoDeProducao> equacaoProducao = new List<EquacaoDeProducao>();
            // Each equation reads its own product and consumed list from the lines.
            int quantidadesEquacoesDeProducao = int.Parse(ReadProperty(reader[indexStart++]));
            for (int i = 0; i < quantidadesEquacoesDeProducao; i++)
            {
                EquacaoDeProducao equacaoDeProducao = EquacaoDeProducao.LOAD_InLines(reader, ref indexStart);
                equacaoProducao.Add(equacaoDeProducao);
            }

            MyVetor pos = new MyVetor(new double[3]);
            // Made at the origin; the saved position, if there is one, is applied afterwards.
            Building building = new Building(pos, fileNameImage, name, description, type, typeDescription, resourceCosts, equacaoProducao);

            // Data that ends after the equations leaves the building at the origin with tile 0,0.
            if (indexStart < reader.Count) // retro compatibilidade de arquivos antigos
            {
                // The position line is parsed as in LOAD, with invariant culture and
                // comma-separated values.
                string xyz = reader[indexStart++].Split(':')[1].Trim();
                string[] xyzs = xyz.Split(',');
                double x, y, z;
                x = double.Parse(xyzs[0].Trim(), CultureInfo.InvariantCulture);
                y = double.Parse(xyzs[1].Trim(), CultureInfo.InvariantCulture);
                z = double.Parse(xyzs[2].Trim(), CultureInfo.InvariantCulture);
                pos = new MyVetor(new double[] { x, y, z });
                building.position = pos.Clone();

                building.image.SetPos3d(pos);
                // The tile lines follow the position line. indexStart is left pointing at the
                // posTileY line, not past it.
                string[] posXs = reader[indexStart++].Split(':');
                string[] posYs = reader[indexStart].Split(':');

                building.posXTile = int.Parse(posXs[1].Trim());
                building.posYTile = int.Parse(posYs[1].Trim());
            }

            return building;
        }
        /// <summary>
        /// Reads a .bld file written by SAVE from path plus fileName; path must carry its trailing
        /// separator, as in "Buildings/".
        /// </summary>
        public static Building LOAD(string fileName, string path)
        {
            FileStream fs = new FileStream($@"{path}{fileName}", FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(fs, Encoding.UTF8);

            string name = ReadProperty(reader);
            string description = ReadProperty(reader);
            string type = ReadProperty(reader);
            string typeDescription = ReadProperty(reader);
            string id = ReadProperty(reader);
            string fileNameImage = ReadProperty(reader);

            List<Resource> resourceCosts = new List<Resource>();
            int quantidadeResourceCosts = int.Parse(ReadProperty(reader));
            for (int i = 0; i < quantidadeResourceCosts; i++)
            {
                Resource resource = Resource.LOAD(reader);
                resourceCosts.Add(resource);
            }

            List<EquacaoDeProducao> equacaoProducao = new List<EquacaoDeProducao>();
            int quantidadesEquacoesDeProducao = int.Parse(ReadProperty(reader));
            for (int i = 0; i < quantidadesEquacoesDeProducao; i++)
            {
                // Reads an equation in SAVE's layout: the product, then the consumed count and
                // that many resources.
                Resource producing = Resource.LOAD(reader);
                List<Resource> consumingEquacao = new List<Resource>();
                int quantidadeResourceConsumingEquacao = int.Parse(ReadProperty(reader));
                for (int j = 0; j < quantidadeResourceConsumingEquacao; j++)
                {
                    Resource resource = Resource.LOAD(reader);
                    consumingEquacao.Add(resource);
                }

                EquacaoDeProducao equacaoDeProducao = new EquacaoDeProducao(consumingEquacao, producing);
                equacaoProducao.Add(equacaoDeProducao);
            }
            // The tile lines after the position are not read here, and the stream is closed with
            // them left in it.
            string xyz = reader.ReadLine().Split(':')[1].Trim();
            string[] xyzs = xyz.Split(',');
            double x, y, z;
            x = double.Parse(xyzs[0].Trim(), CultureInfo.InvariantCulture);
            y = double.Parse(xyzs[1].Trim(), CultureInfo.InvariantCulture);
            z = double.Parse(xyzs[2].Trim(), CultureInfo.InvariantCulture);

            MyVetor pos = new MyVetor(new double[] { x, y, z });

            
            reader.Close();
            fs.Close();
            reader.Dispose();
            fs.Dispose();
            // The position goes through the constructor, so the image gets the dims.Y offset;
            // name, costs and equations come from the file, the id does not.
            return new Building(pos, fileNameImage, name, description, type, typeDescription, resourceCosts, equacaoProducao);
        }

        /// <summary>
        /// Each worker bot adds four times what one unit of human force adds to the production
        /// multiplier.
        /// </summary>
        public static double fatorProdutividadeBots = 4;



        /// <summary>
        /// Cache filled by the first call to Edificios; setting it to null makes the next call
        /// build the catalogue again.
        /// </summary>
        public static List<Building> edificiosConstrucao = null;
        /// <summary>
        /// Returns the same list object on every call after the first, so changes to these
        /// templates are seen by all callers.
        /// </summary>
        public static List<Building> Edificios()
        {
            if (edificiosConstrucao != null)
            {
                return edificiosConstrucao;
            }
            MyVetor posFazenda = new MyVetor(new double[3]);
            EquacaoDeProducao equacao = new EquacaoDeProducao();

            // AddRecursos names the inputs and AddQuantidades gives their amounts in the same
            // order: here h2o 20, terra 1, co2 20.
            equacao.AddRecursos("h2o", "terra", "co2");
            equacao.AddQuantidades(20, 1, 20);

            equacao.AddResoucePRODUTO("alimento", 50);

            // Cost resources are looked up by name in the default resource list, then given
            // quantities by position: madeira 50, pedra 100.
            List<Resource> custos = GetResources("madeira", "pedra");
            SetQuantitiesResources(custos, 50, 100);

            Building fazenda = new Building(posFazenda, @"edificios/fazenda hidroponica2.png", "fazenda", "edificio milenar produtor de alimentos", "produção de alimentos", "",
                custos, new List<EquacaoDeProducao>() { equacao });


            MyVetor posFactoryRobot = new MyVetor(new double[3]);
            EquacaoDeProducao equacMontagemBots = new EquacaoDeProducao();
            equacMontagemBots.AddRecursos("steel", "energia");
            equacMontagemBots.AddQuantidades(10, 50);
            equacMontagemBots.AddResoucePRODUTO("worker bot", 1);
            List<Resource> custoTransf = GetResources("madeira", "pedra");
            SetQuantitiesResources(custoTransf, 1000, 800);

            Building robotFactory = new Building(posFactoryRobot, @"edificios/fabricaBots.png", "fabrica de bots", "construção de produção em massa de worker bots, aumentando tremendamente a produtividade de edificios", "fabrica de bots", "",
                custoTransf, new List<EquacaoDeProducao>() { equacMontagemBots });


            MyVetor posFactoryHuman = new MyVetor(new double[3]);
            EquacaoDeProducao equacManufatura = new EquacaoDeProducao();
            equacManufatura.AddRecursos("steel", "eletronicos", "litio", /*lunar*/ "energia");
            equacManufatura.AddQuantidades(2, 1, 3, /*lunar*/ 20);
            equacManufatura.AddResoucePRODUTO("manufatura", 5);
            List<Resource> custosManuf = GetResources("madeira", "pedra");
            SetQuantitiesResources(custosManuf, 200, 500);

            Building humanFactory = new Building(posFactoryHuman, @"edificios/fabrica humano.png", "fábrica", "construção de produção em massa de manufaturas", "produtor de manufaturas", "",
                custosManuf, new List<EquacaoDeProducao>() { equacManufatura });


            MyVetor pos = new MyVetor(new double[3]);
            EquacaoDeProducao equac = new EquacaoDeProducao();
            equac.AddRecursos("energia");
            equac.AddQuantidades(5);
            equac.AddResoucePRODUTO("unidades armazenamento", 200);
            List<Resource> custosSilo = GetResources("madeira", "pedra");
            SetQuantitiesResources(custosSilo, 50, 300);

            Building paiol = new Building(pos, @"edificios/silo de minerios.png", "silo", "edificio de armazenamento de produtos ou alimentos", "armazem", "",
                custosSilo, new List<EquacaoDeProducao>() { equac });

            MyVetor posSiloPessoas = new MyVetor(new double[3]);
            EquacaoDeProducao equacSiloPessoas = new EquacaoDeProducao();
            equacSiloPessoas.AddResourceCONSOME("crédito de carbono",5);
            equacSiloPessoas.AddResoucePRODUTO("unidades armazenamento", 100);

            List<Resource> custosSiloPessoas = GetResources("madeira", "pedra");
            SetQuantitiesResources(custosSiloPessoas, 700, 1000);

            Building condominium = new Building(posSiloPessoas, @"edificios/skycrapperHuman253.png", "condominio", "moradia de pessoa", "armazenamento de pessoa", "",
                custosSiloPessoas, new List<EquacaoDeProducao>() { equacSiloPessoas });


            MyVetor posGeradorEnergia = new MyVetor(new double[3]);
            EquacaoDeProducao equacEnergia = new EquacaoDeProducao();
            equacEnergia.AddResourceCONSOME("h2o", 10);
            equacEnergia.AddResoucePRODUTO("energia", 200);
            List<Resource> custosGeradorEnergia = GetResources("madeira", "pedra");
            SetQuantitiesResources(custosGeradorEnergia, 3000, 1500);
            Building centralEnergia = new Building(posGeradorEnergia, @"edificios/central nuclear povo de magma.png", "gerador de energia", "edificio de produção de energia", "gerador", "",
                custosGeradorEnergia, new List<EquacaoDeProducao>() { equacEnergia });


            MyVetor posShopping = new MyVetor(new double[3]);
            EquacaoDeProducao equacRegrasShopping = new EquacaoDeProducao();
            equacRegrasShopping.AddRecursos("pessoa", /*lunar*/ "energia");
            equacRegrasShopping.AddQuantidades(100,/*lunar*/ 45);
            equacRegrasShopping.AddResoucePRODUTO("crédito de carbono", 20);
            List<Resource> custosShopping = GetResources("madeira", "pedra");
            SetQuantitiesResources(custosShopping, 300, 300);
            Building shoppingCenter = new Building(posShopping, @"edificios/ShoppingCenter1872054.png", "shopping center", "lugar onde se compra e vende produtos e entretimentos", "produção de comércio", "",
                custosShopping, new List<EquacaoDeProducao>() { equacRegrasShopping });


            MyVetor posComercio = new MyVetor(new double[3]);
            EquacaoDeProducao equacComercio = new EquacaoDeProducao();
            equacComercio.AddRecursos("manufatura", "pessoa");
            equacComercio.AddQuantidades(5, 50);
            equacComercio.AddResoucePRODUTO("crédito de carbono", 100);
            List<Resource> custosComercio = GetResources("madeira", "pedra");
            SetQuantitiesResources(custosComercio, 500, 1000);
            Building bazar = new Building(posComercio, @"edificios/SmallMarket37782255.png", "mercadao", "lugar onde se exporta manufaturas e compra de recursos", "venda de produtos", "",
                custosComercio, new List<EquacaoDeProducao>() { equacComercio });


            MyVetor posPesquisa = new MyVetor(new double[3]);
            EquacaoDeProducao equacPesq = new EquacaoDeProducao();
            equacPesq.AddRecursos( /*lunar*/ "energia", "pessoa");
            equacPesq.AddQuantidades(/*lunar*/50, 100);
            equacPesq.AddResoucePRODUTO("novos recursos", 1);
            List<Resource> custosPesq = GetResources("madeira", "pedra");
            SetQuantitiesResources(custosPesq, 3000, 3500);

            Building centroPesquisa = new Building(posPesquisa, @"edificios/centro de pesquisa povos aquaticos.png", "centro de pesquisa industrial", "lugar para pesquisas de novos recursos", "produção de novos recursos", "",
                custosPesq, new List<EquacaoDeProducao>() { equacPesq });

            MyVetor posVenda = new MyVetor(new double[3]);
            EquacaoDeProducao equacVenda = new EquacaoDeProducao();
            equacVenda.AddRecursos("manufatura", "pessoa");
            equacVenda.AddQuantidades(10, 50);
            equacVenda.AddResoucePRODUTO("crédito de carbono", 30);
            List<Resource> custosVenda = GetResources("madeira", "pedra");
            SetQuantitiesResources(custosVenda, 100, 100);

            Building lojas = new Building(posVenda, @"edificios/ClothesStore24690938.png", "departamento de comercio", "lugar para venda de manufaturas", "venda de manufaturas", "",
                custosVenda, new List<EquacaoDeProducao>() { equacVenda });

            // ou desbloqueio no mapa, na proxima contrucao de fazenda... ou pesquisa



            robotFactory.TemTecnologiaParaConstruir = false;

            // The robot factory is last, so index 1 is the template named "fábrica", which the
            // Tests class serializes.
            List<Building> edfs = new List<Building>() { fazenda, humanFactory, paiol, condominium, centralEnergia, shoppingCenter, bazar, centroPesquisa, lojas, robotFactory };

            edificiosConstrucao = edfs;

            return edfs;
        }


        /// <summary>
        /// Runs one production cycle and returns false, with nothing debited, if any input is
        /// short; otherwise every equation consumes and produces.
        /// </summary>
        public static bool ToDoProcessingResouces(ModelPlayer player, Building building, View3D view)
        {

            // With the defaults, human force 1 and training 100 give 1 and zero bots give 0, so
            // the multiplier is 1; with 2 bots at 100 percent it becomes 1 + 2 * 4 * 1 = 9.
            double bonus_engenheiros_homens = building.workHumanForce * 1 * (building.workOperarioTreinamento / 100);
            double bonus_bots = building.workerBots * fatorProdutividadeBots * (building.workBotAperfeicoamento / 100);
            double bonusTecnologico = bonus_engenheiros_homens + bonus_bots;

            // This first pass only checks stock, so a shortfall returns before any resource is
            // debited.
            for (int i = 0; i < building.EquacoesDeProducao.Count; i++)
            {
                List<Resource> consumes = building.EquacoesDeProducao[i].Consuming;
                for (int j = 0; j < consumes.Count; j++)
                {
                    // Consumption is scaled by the same multiplier as output: with multiplier 9
                    // and a research bonus of 1, the farm needs 20 * 9 = 180 h2o.
                    double reqNecessario = (consumes[j].Quantity * bonusTecnologico * Game.game.CurrentPlayer.BonusUpgradeDePesquisas(consumes[j].Name));
                    if (!UtilAmazonia.ResourceTemSuficiente(consumes[j].Name, reqNecessario))
                    {
                        return false;
                    }
                }
            }
            for (int i = 0; i < building.EquacoesDeProducao.Count; i++)
            {
                List<Resource> consumes = building.EquacoesDeProducao[i].Consuming;
                for (int j = 0; j < consumes.Count; j++)
                {
                    double reqNecessario = (consumes[j].Quantity * bonusTecnologico * Game.game.CurrentPlayer.BonusUpgradeDePesquisas(consumes[j].Name));
                    UtilAmazonia.ResourceDebita(consumes[j].Name, reqNecessario);
                }
                // For the farm with multiplier 9 and research bonus 1, this is 9 * 1 * 50 = 450
                // alimento.
                double quantidadeProduzida = bonusTecnologico * Game.game.CurrentPlayer.BonusUpgradeDePesquisas(building.EquacoesDeProducao[i].Producing.Name) * building.EquacoesDeProducao[i].Producing.Quantity;
                UtilAmazonia.ResourceCredita(building.EquacoesDeProducao[i].Producing.Name, quantidadeProduzida);
                // The road bonus is a flat ConfigGame.quantidadeBonusEstrada added once per
                // equation and not scaled by the multiplier.
                if (ProcessamentoBonusEstrada(building, view.estradas))
                {
                    UtilAmazonia.ResourceCredita(building.EquacoesDeProducao[i].Producing.Name, ConfigGame.quantidadeBonusEstrada);
                }
            }
            return true;
        }

        /// <summary>
        /// True when the building's tile lies on any straight road segment in the list.
        /// </summary>
        private static bool ProcessamentoBonusEstrada(Building edificio, List<RoadImage> estradas)
        {
            Point posEdificio = new Point(edificio.posXTile, edificio.posYTile);
            for (int i = 0; i < estradas.Count; i++)
            {
                Point inicio = estradas[i].pntInicio;
                Point fim = estradas[i].pntFim;
                // Only segments whose start has the smaller coordinate on the varying axis are
                // matched; single tiles and diagonal segments fall through both branches.
                if (inicio.X == fim.X && inicio.Y < fim.Y)
                {
                    // Rectangle.Contains leaves out the far edge: a road from (3,2) to (3,5)
                    // matches tiles (3,2), (3,3) and (3,4) but not (3,5).
                    Rectangle areaVertical = new Rectangle(inicio.X, inicio.Y, 1, fim.Y - inicio.Y);
                    if (areaVertical.Contains(posEdificio))
                    {
                        return true;
                    }
                }
                else if (inicio.Y == fim.Y && inicio.X < fim.X)
                {
                    Rectangle areaHorizontal = new Rectangle(inicio.X, inicio.Y, fim.X - inicio.X, 1);
                    if (areaHorizontal.Contains(posEdificio))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns one entry per name in argument order; a name not found in the defaults adds
        /// null.
        /// </summary>
        private static List<Resource> GetResources(params string[] nameResources)
        {
            List<Resource> resources = new List<Resource>();
            foreach (string name in nameResources)
            {
                resources.Add(Resource.ResourcesDefault().Find(r => r.Name == name));
            }
            return resources;
        }

        /// <summary>
        /// Assigns quantities by index, so there must be at least as many quantities as resources;
        /// extra quantities are ignored.
        /// </summary>
        private static void SetQuantitiesResources(List<Resource> resources, params double[] quantidades)
        {
            for (int i = 0; i < resources.Count; i++)
            {
                resources[i].Quantity = quantidades[i];
            }
        }

        /// <summary>
        /// One-line summary; N0 formats quantities with no decimals and the current culture's group
        /// separator, such as 1000 as "1,000" in en-US.
        /// </summary>
        public override string ToString()
        {
            string texto = $"name: {this.Name}  Description: {this.Description}";
            if (Costs != null)
            {
                texto += "  costs: ";
                for (int i = 0; i < Costs.Count; i++)
                {
                    texto += $" {Costs[i].Name} x{Costs[i].Quantity.ToString("N0")}";
                }
            }
            return texto;
        }

        #region test 
        /// <summary>
        /// Checks run by hand; the constructor runs the line-based round trip.
        /// </summary>
        public class Tests
        {
            public Tests()
            {
                CenarioSAVE_LOAD_INLINHAS();
            }

            private void CenarioSAVE_LOAD_INLINHAS()
            {
                // Serializes the "fábrica" template and parses it back from index 0; the result is
                // not compared with the source.
                List<string> lines = Building.Edificios()[1].SAVE_InLines();

                int indexStart = 0;
                Building.LOAD_inLines(lines, ref indexStart);
            }

            /// <summary>
            /// Writes Buildings/Lumber Mill.bld through SAVE, since fileNameData is unset, loads it
            /// back with LOAD, prints it and waits for Enter.
            /// </summary>
            public static void RunTests()
            {


                List<Resource> costs = new List<Resource>
            {
                new Resource("Wood", "Wood for construction", "Material") { Quantity = 100},
                new Resource("Stone", "Stone for construction", "Material") { Quantity = 50 }
            };

                List<EquacaoDeProducao> equacaoDeProducao = new List<EquacaoDeProducao>
            {
                new EquacaoDeProducao(new List<Resource>{ new Resource("Water", "Water for production", "Resource") { Quantity = 10 } },new Resource("Food","Food produced", "Resource"))
            };

                // Creating a Building instance
                Building lumberMill = new Building(new MyVetor(new double[] { 10, 20, 0 }), "edificios/fazenda hidroponica2.png", "Lumber Mill", "Produces lumber from wood.", "Factory", "Production Building",
                    costs, equacaoDeProducao);

                // Save the building to a file
                lumberMill.SAVE();

                // Load the building from the file
                Building loadedLumberMill = Building.LOAD("Lumber Mill.bld", "Buildings/");

                // Display the loaded building's details
                Console.WriteLine($"Loaded Building: {loadedLumberMill.Name}, \nDescription: {loadedLumberMill.Description}\nPosition at: <{loadedLumberMill.position.X}, {loadedLumberMill.position.Y}, {loadedLumberMill.position.Z}>");

                Console.WriteLine("pressione ENTER para terminar.");
                Console.ReadLine();
            }
        }
        #endregion // test
    }
}
