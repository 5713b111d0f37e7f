/*
 * Wraps a MathNet dense matrix behind element getters and setters, with the row and column counts
 * kept in public fields beside it.
 */
using MathNet.Numerics.LinearAlgebra;

namespace ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas
{
    public class MatrizesNaoQuadraticas
    {
        /// <summary>
        /// Matriz de linhas x colunas guardada numa matriz do MathNet.
        /// </summary>
        public class Matrizes
        {
            public int linhas;
            public int colunas;
            /// <summary>
            /// Created as an all-zero dense matrix of linhas by colunas.
            /// </summary>
            private Matrix<double> matriz;

            public Matrizes(int linhas, int colunas)
            {
                this.linhas = linhas;
                this.colunas = colunas;
                matriz = Matrix<double>.Build.Dense(linhas, colunas);
            }

            public void SetElement(int linha, int coluna, double valor)
            {
                matriz[linha, coluna] = valor;
            }

            public double GetElement(int linha, int coluna)
            {
                return matriz[linha, coluna];
            }

            public Matrizes Inverse()
            {
                Matrizes inversa = new Matrizes(linhas, colunas);
                // The new object's zero matrix is replaced by MathNet's inverse; linhas and
                // colunas are copied from this one.
                inversa.matriz = matriz.Inverse();
                return inversa;
            }

            public Matrix<double> GetMatriz()
            {
                // Returns the stored matrix itself, so changes made through it change this object.
                return matriz;
            }
        }
    }
}
