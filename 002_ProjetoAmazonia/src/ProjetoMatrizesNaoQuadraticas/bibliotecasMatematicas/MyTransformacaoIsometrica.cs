using System;

namespace ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas
{
    public partial class MyTransformacaoIsometrica
    {
        public enum Configuracao
        {
            paraDeitadaLaizq,
            paraDeitadaLaDirt,
            paraLaizqDpraCima,
            paraLaizqDpraBaixo

        }
        /// <summary>
        /// Static setting shared by every caller; Program sets it to 3 at startup.
        /// </summary>
        public static double FactorIsometrico = 10;

        /// <summary>
        /// Global setting read on each call, so changing it changes the projection of every later
        /// conversion.
        /// </summary>
        public static Configuracao configTransformacao = Configuracao.paraLaizqDpraCima;

        public static MyVetor Convert(MyVetor Input)
        {
            switch (configTransformacao)
            {
                case Configuracao.paraDeitadaLaizq:
                    return ISOMETRICO_Opniuio_laIzq_deitada(Input);
                case Configuracao.paraDeitadaLaDirt:
                        return ISOMETRICO_OpniuioD_laIzq_deitada(Input);
                case Configuracao.paraLaizqDpraCima:
                    return ISOMETRICO_LaizqParaDIretaDeCimaPraBaixo(Input);
                case Configuracao.paraLaizqDpraBaixo:
                    // paraLaizqDpraBaixo uses the same projection as paraLaizqDpraCima.
                    return ISOMETRICO_LaizqParaDIretaDeCimaPraBaixo(Input);
            }
            // Reached only for values outside the four declared cases, such as an integer cast to
            // Configuracao.
            throw new InvalidOperationException("configuracao atual inválida!");
        }
    }
}
