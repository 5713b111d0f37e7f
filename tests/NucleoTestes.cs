using parser.ProgramacaoOrentadaAObjetos;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System.Drawing;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Testes
{
    public class NucleoTestes
    {
        [Fact]
        public void RotateAddESubGuardamACorDoPrimeiroOperando()
        {
            MyVetor v = new MyVetor(Color.Red, new double[] { 1, 0, 0 });
            MyVetor r = v.Rotate(90, 0, 0);
            Assert.Equal(0, r.X, 9);
            Assert.Equal(1, r.Z, 9);
            Assert.Equal(Color.Red, r.cor);
            Assert.Equal(new MyVetor(2, 2, 3), MyVetor.Add(v, new MyVetor(1, 2, 3)));
            Assert.Equal(Color.Red, MyVetor.Add(v, new MyVetor(1, 2, 3)).cor);
            Assert.Equal(new MyVetor(0, -2, -3), MyVetor.Sub(v, new MyVetor(1, 2, 3)));
            Assert.Equal(Color.Red, MyVetor.Sub(v, new MyVetor(1, 2, 3)).cor);
            MyVetor emTornoDeZ = v.Rotate(new MyVetor(0, 0, 1), 90);
            Assert.Equal(1, emTornoDeZ.Y, 9);
            Assert.Equal(0, emTornoDeZ.X, 9);
        }

        [Fact]
        public void ProjecaoIsometricaEInversaVoltamAoPonto()
        {
            MyTransformacaoIsometrica.FactorIsometrico = 3;
            MyTransformacaoIsometrica.configTransformacao = MyTransformacaoIsometrica.Configuracao.paraDeitadaLaizq;
            MyTransformacaoIsometrica iso = new MyTransformacaoIsometrica();
            MyVetor p2d = iso.GetPonto2D(new MyVetor(2, 3, 6));
            Assert.Equal(new MyVetor(4, 5), p2d);
            Assert.Equal(p2d, MyVetor.Mul(new MyVetor(2, 3, 6), iso.m32));
            MyVetor volta = iso.GetPonto2D(iso.GetPonto3D(new MyVetor(10, 7)));
            Assert.Equal(10, volta.X, 9);
            Assert.Equal(7, volta.Y, 9);
        }

        [Fact]
        public void TimeReactionRespondeUmaVezPorIntervalo()
        {
            TimeReaction t = new TimeReaction(100);
            Assert.False(t.IsTimeToAct());
            Thread.Sleep(150);
            Assert.True(t.IsTimeToAct());
            Assert.False(t.IsTimeToAct());
        }
    }
}
