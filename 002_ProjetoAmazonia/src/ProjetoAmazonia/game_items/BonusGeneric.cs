/*
 * A named numeric bonus; ModelPlayer multiplies the Valor of bonuses whose Name matches a
 * resource.
 */
namespace ProjetoAmazonia.game_items;


public class BonusGeneric
{
    public string Name
    {
        get; set;
    }
    public double Valor
    {
        get; set;
    }

    public BonusGeneric(string name,double valor)
    {
        Name = name;
        Valor = valor;
    }
}
