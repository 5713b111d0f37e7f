/*
 * A small vector of any length with a colour attached, used for arithmetic, row-vector by matrix
 * products and rotations. Coordinates past the stored length read as 0, and writing past it grows
 * the array, so vectors of 2 and 3 coordinates can be mixed: Add(new MyVetor(1, 2), new MyVetor(0,
 * 0, 5)) gives (1, 2, 5). Equality and the hash compare the coordinates and their count only,
 * never the colour.
 */
using System;
using System.Drawing;

namespace ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas
{
    /// <summary>
    /// Vetor de 2 ou 3 coordenadas com uma cor: ponto de sprite, posicao 3D ou ponto de tela 2D.
    /// Add, Sub, Mul, Rotate e Clone devolvem um vetor novo com a cor do primeiro operando.
    /// </summary>
    public class MyVetor
    {
        private double[] coords;
        public Color cor { get; set; }

        /// <summary>
        /// A single integer argument picks this constructor, so new MyVetor(5) is five zeros, not
        /// the vector (5).
        /// </summary>
        public MyVetor(int dimensao)
        {
            coords = new double[dimensao];
        }

        public MyVetor(params double[] coords)
        {
            // The array is copied, so changing the caller's array later does not move the vector.
            this.coords = (double[])coords.Clone();
        }

        public MyVetor(Color cor, double[] coords) : this(coords)
        {
            this.cor = cor;
        }

        public double X { get => Get(0); set => Set(0, value); }
        public double Y { get => Get(1); set => Set(1, value); }
        public double Z { get => Get(2); set => Set(2, value); }

        private double Get(int i)
        {
            return i < coords.Length ? coords[i] : 0;
        }

        private void Set(int i, double valor)
        {
            if (i >= coords.Length)
                Array.Resize(ref coords, i + 1);
            coords[i] = valor;
        }

        public MyVetor Clone()
        {
            return new MyVetor(cor, coords);
        }

        public static MyVetor Add(MyVetor a, MyVetor b)
        {
            // The length is that of the longer operand; missing coordinates of the shorter one
            // count as 0.
            MyVetor r = new MyVetor(a.cor, new double[Math.Max(a.coords.Length, b.coords.Length)]);
            for (int i = 0; i < r.coords.Length; i++)
                r.coords[i] = a.Get(i) + b.Get(i);
            return r;
        }

        public static MyVetor Sub(MyVetor a, MyVetor b)
        {
            MyVetor r = new MyVetor(a.cor, new double[Math.Max(a.coords.Length, b.coords.Length)]);
            for (int i = 0; i < r.coords.Length; i++)
                r.coords[i] = a.Get(i) - b.Get(i);
            return r;
        }

        /// <summary>
        /// Vetor linha vezes matriz: resultado[c] = soma de v[l] * m[l, c].
        /// </summary>
        public static MyVetor Mul(MyVetor v, Matriz m)
        {
            // The result has m.colunas coordinates. Rows past v's length use 0, and v's
            // coordinates past m.linhas are ignored.
            MyVetor r = new MyVetor(v.cor, new double[m.colunas]);
            for (int c = 0; c < m.colunas; c++)
                for (int l = 0; l < m.linhas; l++)
                    r.coords[c] += v.Get(l) * m.data[l, c];
            return r;
        }

        /// <summary>
        /// Gira em graus: primeiro no plano XZ, depois no XY e por fim no YZ.
        /// </summary>
        public MyVetor Rotate(double angXZ, double angXY, double angYZ)
        {
            // Works on a clone, so this vector is unchanged. Example: (1, 0, 0) turned 90 in XZ
            // gives X = cos 90 ≈ 0 and Z = sin 90 = 1.
            MyVetor r = Clone();
            GiraNoPlano(r, 0, 2, angXZ);
            GiraNoPlano(r, 0, 1, angXY);
            GiraNoPlano(r, 1, 2, angYZ);
            return r;
        }

        private static void GiraNoPlano(MyVetor v, int a, int b, double graus)
        {
            // A zero angle returns before Set, so a 2D vector stays 2D when a plane touching Z is
            // not used.
            if (graus == 0)
                return;
            double rad = graus * Math.PI / 180.0;
            // Both old values are read first, because each new value needs the other's old value.
            double va = v.Get(a), vb = v.Get(b);
            v.Set(a, va * Math.Cos(rad) - vb * Math.Sin(rad));
            v.Set(b, va * Math.Sin(rad) + vb * Math.Cos(rad));
        }

        /// <summary>
        /// Gira em graus em torno do eixo dado (formula de Rodrigues).
        /// </summary>
        public MyVetor Rotate(MyVetor eixo, double graus)
        {
            // Divides by the length, so a zero axis gives NaN components.
            double m = eixo.Module();
            double kx = eixo.X / m, ky = eixo.Y / m, kz = eixo.Z / m;
            double rad = graus * Math.PI / 180.0, cos = Math.Cos(rad), sin = Math.Sin(rad);
            double dot = kx * X + ky * Y + kz * Z;
            // The result always has 3 coordinates. Example: (1, 0, 0) about (0, 0, 1) by 90 has
            // dot 0, so X = 0, Y = kz·X·sin = 1 and Z = 0.
            MyVetor r = new MyVetor(cor, new double[3]);
            r.X = X * cos + (ky * Z - kz * Y) * sin + kx * dot * (1 - cos);
            r.Y = Y * cos + (kz * X - kx * Z) * sin + ky * dot * (1 - cos);
            r.Z = Z * cos + (kx * Y - ky * X) * sin + kz * dot * (1 - cos);
            return r;
        }

        public double Module()
        {
            double soma = 0;
            foreach (double c in coords)
                soma += c * c;
            return Math.Sqrt(soma);
        }

        public void PrintVector(string titulo)
        {
            Console.WriteLine(titulo + "(" + string.Join("; ", coords) + ")");
        }

        public override bool Equals(object obj)
        {
            MyVetor v = obj as MyVetor;
            // (1, 2) and (1, 2, 0) are unequal because their lengths differ, though Get reads both
            // as the same point.
            if (v == null || v.coords.Length != coords.Length)
                return false;
            for (int i = 0; i < coords.Length; i++)
                if (coords[i] != v.coords[i])
                    return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Folds every coordinate in order, so equal vectors give equal hashes.
            int hash = 17;
            foreach (double c in coords)
                hash = hash * 31 + c.GetHashCode();
            return hash;
        }

        public class Testes
        {
            public void ExecutaTestes()
            {
                MyVetor v = new MyVetor(1, 0, 0);
                v.Rotate(90, 0, 0).PrintVector("(1,0,0) girado 90 graus em XZ: ");
                v.Rotate(new MyVetor(0, 0, 1), 90).PrintVector("(1,0,0) girado 90 graus em torno de Z: ");
                Add(v, new MyVetor(1, 2, 3)).PrintVector("(1,0,0) + (1,2,3): ");
                Sub(v, new MyVetor(1, 2, 3)).PrintVector("(1,0,0) - (1,2,3): ");
                Console.WriteLine("modulo de (3,4): " + new MyVetor(3, 4).Module());
            }
        }
    }
}
