namespace classeObjeto3dTestes
{
    /// <summary>
    /// Os tres eixos de uma base, guardados por MudancaDeBaseOrtonormal.GeraBase; nova, e a base
    /// canonica.
    /// </summary>
    public class BaseOrtonormal : MudancaDeBaseOrtonormal
    {
    }
}
