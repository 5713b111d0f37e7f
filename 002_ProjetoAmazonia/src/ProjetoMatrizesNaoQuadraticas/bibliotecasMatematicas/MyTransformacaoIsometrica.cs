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
            paraLaizqDpraBaixo,
            acimaDoMeio,
            abaixoDoMeio,
            Isometrica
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
                    return ISOMETRICO_laIzq_deitada(Input);
                case Configuracao.paraDeitadaLaDirt:
                        return ISOMETRICO_laDir_deitada(Input);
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

        /// <summary>
        /// A projecao atual como matriz 3x2: a linha i e a projecao do eixo i.
        /// </summary>
        public Matriz m32
        {
            get
            {
                Matriz m = new Matriz(3, 2);
                for (int i = 0; i < 3; i++)
                {
                    double[] eixo = new double[3];
                    eixo[i] = 1;
                    MyVetor p = Convert(new MyVetor(eixo));
                    m.data[i, 0] = p.X;
                    m.data[i, 1] = p.Y;
                }
                return m;
            }
        }

        public MyVetor GetPonto2D(MyVetor ponto3D)
        {
            MyVetor p = Convert(ponto3D);
            p.cor = ponto3D.cor;
            return p;
        }

        /// <summary>
        /// Inversa de GetPonto2D pela pseudo-inversa da matriz 3x2: o ponto 3D de menor norma que
        /// cai no ponto de tela dado, com os tres eixos variando (um sprite lido ponto a ponto tem
        /// extensao nos tres eixos).
        /// </summary>
        public MyVetor GetPonto3D(MyVetor ponto2D)
        {
            Matriz m = m32;
            double a = 0, b = 0, c = 0;
            for (int i = 0; i < 3; i++)
            {
                a += m.data[i, 0] * m.data[i, 0];
                b += m.data[i, 0] * m.data[i, 1];
                c += m.data[i, 1] * m.data[i, 1];
            }
            double det = a * c - b * b;
            double s = (c * ponto2D.X - b * ponto2D.Y) / det;
            double t = (a * ponto2D.Y - b * ponto2D.X) / det;
            double[] p = new double[3];
            for (int i = 0; i < 3; i++)
            {
                p[i] = m.data[i, 0] * s + m.data[i, 1] * t;
            }
            return new MyVetor(ponto2D.cor, p);
        }

        /// <summary>
        /// Deitada: a profundidade vai para a direita e para baixo.
        /// </summary>
        private static MyVetor ISOMETRICO_laIzq_deitada(MyVetor v)
        {
            double f = FactorIsometrico;
            return new MyVetor(v.X + v.Z / f, v.Y + v.Z / f);
        }

        /// <summary>
        /// Deitada para a direita: a profundidade vai so para a direita.
        /// </summary>
        private static MyVetor ISOMETRICO_laDir_deitada(MyVetor v)
        {
            double f = FactorIsometrico;
            return new MyVetor(v.X + v.Z / f, v.Y);
        }

        /// <summary>
        /// Do lado esquerdo para a direita, de cima para baixo: X desce ao ir para a direita.
        /// </summary>
        private static MyVetor ISOMETRICO_LaizqParaDIretaDeCimaPraBaixo(MyVetor v)
        {
            double f = FactorIsometrico;
            return new MyVetor(v.X + v.Z / f, v.Y + v.X / f + v.Z / f);
        }
    }
}
