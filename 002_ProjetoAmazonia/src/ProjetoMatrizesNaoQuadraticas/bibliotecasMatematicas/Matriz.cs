/*
 * A plain row by column matrix of doubles with a triple-loop product, an inverse done through
 * MathNet and a console print. Mul builds a new result and leaves both inputs untouched.
 */
using MathNet.Numerics.LinearAlgebra;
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

        /// <summary>
        /// Needs a.colunas equal to b.linhas. The result is a.linhas by b.colunas, each entry
        /// summed over k; for example, 2x3 times 3x4 gives 2x4.
        /// </summary>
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
        /// Inversa de uma matriz quadrada, pelo MathNet.
        /// </summary>
        public Matriz Inversa()
        {
            Matrix<double> m = Matrix<double>.Build.DenseOfArray(data);
            // An exactly zero determinant throws before MathNet is asked to invert.
            if (m.Determinant() == 0)
                throw new InvalidOperationException("matriz singular, sem inversa.");
            Matriz inv = new Matriz(linhas, colunas);
            // Replaces the zero array made by the constructor; linhas and colunas are taken from
            // this matrix.
            inv.data = m.Inverse().ToArray();
            return inv;
        }

        public void PrintMatrix(string titulo)
        {
            Console.WriteLine(titulo);
            for (int i = 0; i < linhas; i++)
            {
                string linha = "";
                // At most three decimals, with a tab after every value, the last one included.
                for (int j = 0; j < colunas; j++)
                    linha += data[i, j].ToString("0.###") + "\t";
                Console.WriteLine(linha);
            }
        }
    }
}
