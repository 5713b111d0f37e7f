/*
 * Holds a production recipe: a list of consumed resources, each with its required Quantity, and
 * one produced resource. Each entry is a resource that Resource.ResourcesDefault() returns, looked
 * up by Name, with its Quantity overwritten on the found object. LOAD and SAVE handle a whole file
 * of "consume:name,qty" and "produz:name,qty" lines. LOAD_InLines and SAVE_InLines handle the same
 * lines inside a larger list, ended by an "endEquation" line. A recipe can also be built in code,
 * one entry at a time or by calling AddRecursos and then AddQuantidades.
 */
namespace ProjetoAmazonia.game_items;

using ProjetoAmazonia.objetos_game;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public class EquacaoDeProducao
{

    /// <summary>
    /// Stays null until a "produz" line or AddResoucePRODUTO sets it, and both save methods then
    /// leave out the produz line.
    /// </summary>
    public Resource Producing
    {
        get;
        set;
    } = null;
    public List<Resource> Consuming
    {
        get; set;
    } = new List<Resource>();

    public EquacaoDeProducao()
    {
        Consuming = new List<Resource>();
        Producing = null;
    }

    /// <summary>
    /// Keeps the caller's list reference, so later Add calls on this recipe change that same list.
    /// </summary>
    public EquacaoDeProducao(List<Resource> consuming, Resource producing)
    {
        Consuming = consuming;
        Producing = producing;
    }

    /// <summary>
    /// Each line is split on ':' and its second part on ',', so "consume:madeira,2.5" gives name
    /// "madeira" and quantity 2.5. A line without ':' makes line[1] throw IndexOutOfRangeException.
    /// For a name Find does not match, the Quantity assignment throws NullReferenceException. Other
    /// keys are skipped, and a later "produz" line replaces an earlier one.
    /// </summary>
    public static EquacaoDeProducao LOAD( string fileName)
    {
        EquacaoDeProducao result = new EquacaoDeProducao();
        System.IO.FileStream f = new System.IO.FileStream(fileName,
            System.IO.FileMode.Open,
            System.IO.FileAccess.Read);
        System.IO.StreamReader reader = new System.IO.StreamReader(f);

        while (!reader.EndOfStream )
        {
            string[] line = reader.ReadLine().Split(new char[] { ':' });
            string[] partesQtd = line[1].Split(new char[] { ',' });
            switch (line[0])
            {
                case "consume":
                    Resource resource1 = Resource.ResourcesDefault().Find(k => k.Name == partesQtd[0]);
                    resource1.Quantity = double.Parse(partesQtd[1], CultureInfo.InvariantCulture);
                    result.Consuming.Add(resource1);
                    break;
                case "produz":
                    result.Producing = Resource.ResourcesDefault().Find(k => k.Name == partesQtd[0]);
                    result.Producing.Quantity = double.Parse(partesQtd[1], CultureInfo.InvariantCulture);
                    break; 
            }
        }

        reader.Close();
        f.Close();
        reader.Dispose();
        f.Dispose();

        return result;
    }

    /// <summary>
    /// Writes the format LOAD reads: all "consume" lines first, then at most one "produz" line.
    /// Quantity is written and parsed in the invariant culture, so a fraction keeps its '.' and
    /// never meets the ',' that follows the name.
    /// </summary>
    public void SAVE(string fileName)
    {
        System.IO.FileStream f = new System.IO.FileStream(fileName, 
            System.IO.FileMode.Create, 
            System.IO.FileAccess.Write);
        System.IO.StreamWriter writer = new System.IO.StreamWriter(f);

        if (this.Consuming != null)
        {
            for (var i = 0; i < Consuming.Count; i++)
            {
                writer.WriteLine("consume:" + Consuming[i].Name + "," + Consuming[i].Quantity.ToString(CultureInfo.InvariantCulture));
            }
        }

        if (this.Producing != null)
        {
            writer.WriteLine("produz:" + Producing.Name + "," + Producing.Quantity.ToString(CultureInfo.InvariantCulture));
        }

        writer.Close();
        f.Close();
        writer.Dispose();
        f.Dispose();
    }


    /// <summary>
    /// Reads from reader[indexStart] up to the next "endEquation" line and leaves indexStart just
    /// past it, so a caller can read several recipes from one list in turn. Example: with
    /// ["consume:madeira,2", "produz:energia,1", "endEquation", "x"] and indexStart 0, indexStart
    /// ends at 3. Without the terminator it reads to the end, and indexStart equals reader.Count.
    /// </summary>
    public static EquacaoDeProducao LOAD_InLines(List<string>reader, ref int indexStart)
    {
        EquacaoDeProducao result = new EquacaoDeProducao();
        // endEquation

        while (indexStart < reader.Count && reader[indexStart] != "endEquation")
        {
            string[] line = reader[indexStart].Split(new char[] { ':' });
            string[] partesQtd = line[1].Split(new char[] { ',' });
            switch (line[0])
            {
                case "consume":
                    Resource resource1 = Resource.ResourcesDefault().Find(k => k.Name == partesQtd[0]);
                    resource1.Quantity = double.Parse(partesQtd[1], CultureInfo.InvariantCulture);
                    result.Consuming.Add(resource1);
                    break;
                case "produz":
                    result.Producing = Resource.ResourcesDefault().Find(k => k.Name == partesQtd[0]);
                    result.Producing.Quantity = double.Parse(partesQtd[1], CultureInfo.InvariantCulture);
                    break;
            }
            indexStart++;
        }

        // Steps over the terminator only when it is present, so running off the end of the list is
        // not an error.
        if (indexStart < reader.Count && reader[indexStart] == "endEquation")
        {
            indexStart++;
        }

        return result;
    }

    /// <summary>
    /// Writes lines in the order LOAD_InLines reads them and always ends with "endEquation". An
    /// empty recipe therefore reads back with no entries and a null Producing.
    /// </summary>
    public List<string> SAVE_InLines()
    {
        List<string> result = new List<string>();

        if (this.Consuming != null)
        {
            for (var i = 0; i < Consuming.Count; i++)
            {
                result.Add("consume:" + Consuming[i].Name + "," + Consuming[i].Quantity.ToString(CultureInfo.InvariantCulture));
            }
        }

        if (this.Producing != null)
        {
            result.Add("produz:" + Producing.Name + "," + Producing.Quantity.ToString(CultureInfo.InvariantCulture));
        }

        result.Add("endEquation");

        return result;
    }

    /// <summary>
    /// Adds one consumed entry with the given quantity; an unknown name throws instead of adding
    /// null.
    /// </summary>
    public void AddResourceCONSOME(string nomeRecurso, double quantidade)
    {
        Resource resource1 = Resource.ResourcesDefault().Find(k => k.Name == nomeRecurso);
        if (resource1 != null)
        {
            resource1.Quantity = quantidade;
            Consuming.Add(resource1);
            return;
        }

        throw new System.Exception("resource: " + nomeRecurso + " não existe no atual versao do codigo.");
    }

    /// <summary>
    /// Replaces any earlier produced resource; an unknown name throws and leaves Producing as it
    /// was.
    /// </summary>
    public void AddResoucePRODUTO(string nomeRecurso,double quantidade)
    {
        Resource resource1 = Resource.ResourcesDefault().Find(k => k.Name == nomeRecurso);
        if (resource1 != null)
        {
            resource1.Quantity = quantidade;
            this.Producing = resource1;
            return;
        }

        throw new System.Exception("resource: " + nomeRecurso + " não existe no atual versao do codigo.");
    }
    /// <summary>
    /// Replaces Consuming with the named resources in the given order but sets no quantities, so
    /// AddQuantidades with the same count should follow. A null array leaves the list unchanged. An
    /// unknown name throws after the earlier names have already been added.
    /// </summary>
    public void AddRecursos(params string[] nomesRecursos)
    {
        if (nomesRecursos != null)
        {
            this.Consuming.Clear();

            for(int i = 0;i < nomesRecursos.Length;i++)
            {
                Resource resource1 = Resource.ResourcesDefault().Find(k => k.Name == nomesRecursos[i]);
                if (resource1 != null)
                {
                    this.Consuming.Add(resource1);
                } else
                {
                    throw new System.Exception("resource: " + nomesRecursos[i] + " não existe no atual versao do codigo.");
                }
            }
        }
    }

    /// <summary>
    /// Assigns quantities by position to the entries that AddRecursos put in Consuming. Example:
    /// AddRecursos("madeira", "pedra") then AddQuantidades(2, 3) sets madeira to 2 and pedra to 3,
    /// while passing one value throws because the counts differ.
    /// </summary>
    public void AddQuantidades(params double[] quantidades)
    {
        if (quantidades != null)
        {
            if (quantidades.Length != this.Consuming.Count)
            {
                throw new System.Exception("lista de recursos consome e lista de quantidade são de tamanhos diferentes.");
            }

            for(int j = 0; j < quantidades.Length; j++)
            {
                this.Consuming[j].Quantity = quantidades[j];
            }
        }
    }

}
