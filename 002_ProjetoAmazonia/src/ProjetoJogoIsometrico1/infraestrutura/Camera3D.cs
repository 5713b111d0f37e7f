using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;

namespace ProjetoJogoIsometrico1.infraestrutura {
    /// <summary>
    /// A camera servirá como um ponto fixo, responsável por distorcer todos os vetores em 3 dimensões,
    /// para duas dimensões temos o seguindo
    /// resultado: 
    /// x0,y0 => vetor posicao da camera deve ser descrito como sendo um vetor posicao no espaco 3d
    /// e os demais devem pensar que a camera é a origem do mundo
    /// 
    /// </summary>
    public class Camera3D {
        public double x, y, z;
        static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();

        /// <summary>
        /// Camera position projected on its own, without any offset.
        /// </summary>
        public MyVetor GetCoords2D() {
           return isometrica.GetPonto2D(new MyVetor(new double[] { x, y, z }));
        }
        public MyVetor GetCoords3D() {
            return new MyVetor(new double[] { x, y, z });
        }
        public Camera3D(double x, double y, double z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
