namespace classeObjeto3dTestes
{
    /// <summary>
    /// Os tres eixos de uma base, guardados por MudancaDeBaseOrtonorrnal.GeraBase; nova, e a base
    /// canonica.
    /// </summary>
    public class BaseOrtonormal : MudancaDeBaseOrtonorrnal
    {
    }
}
