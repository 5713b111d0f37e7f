using System;

namespace ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas
{
    /// <summary>
    /// Matriz de linhas x colunas em double[,], nao necessariamente quadrada.
    /// </summary>
    public class Matriz
    {
        public double[,] data;
        public int linhas;
        public int colunas;

        public Matriz(int linhas, int colunas)
        {
            this.linhas = linhas;
            this.colunas = colunas;
            data = new double[linhas, colunas];
        }

        public static Matriz Mul(Matriz a, Matriz b)
        {
            Matriz r = new Matriz(a.linhas, b.colunas);
            for (int i = 0; i < a.linhas; i++)
                for (int j = 0; j < b.colunas; j++)
                    for (int k = 0; k < a.colunas; k++)
                        r.data[i, j] += a.data[i, k] * b.data[k, j];
            return r;
        }

        /// <summary>
        /// Inversa de uma matriz quadrada por Gauss-Jordan com pivo parcial.
        /// </summary>
        public Matriz Inversa()
        {
            int n = linhas;
            Matriz a = new Matriz(n, n);
            Matriz inv = new Matriz(n, n);
            Array.Copy(data, a.data, data.Length);
            for (int i = 0; i < n; i++)
                inv.data[i, i] = 1;
            for (int c = 0; c < n; c++)
            {
                int pivo = c;
                for (int l = c + 1; l < n; l++)
                    if (Math.Abs(a.data[l, c]) > Math.Abs(a.data[pivo, c]))
                        pivo = l;
                if (a.data[pivo, c] == 0)
                    throw new InvalidOperationException("matriz singular, sem inversa.");
                TrocaLinhas(a, c, pivo);
                TrocaLinhas(inv, c, pivo);
                double p = a.data[c, c];
                for (int j = 0; j < n; j++)
                {
                    a.data[c, j] /= p;
                    inv.data[c, j] /= p;
                }
                for (int l = 0; l < n; l++)
                {
                    double f = a.data[l, c];
                    if (l == c || f == 0)
                        continue;
                    for (int j = 0; j < n; j++)
                    {
                        a.data[l, j] -= f * a.data[c, j];
                        inv.data[l, j] -= f * inv.data[c, j];
                    }
                }
            }
            return inv;
        }

        private static void TrocaLinhas(Matriz m, int l1, int l2)
        {
            for (int j = 0; j < m.colunas; j++)
            {
                double aux = m.data[l1, j];
                m.data[l1, j] = m.data[l2, j];
                m.data[l2, j] = aux;
            }
        }

        public void PrintMatrix(string titulo)
        {
            Console.WriteLine(titulo);
            for (int i = 0; i < linhas; i++)
            {
                string linha = "";
                for (int j = 0; j < colunas; j++)
                    linha += data[i, j].ToString("0.###") + "\t";
                Console.WriteLine(linha);
            }
        }
    }
}
