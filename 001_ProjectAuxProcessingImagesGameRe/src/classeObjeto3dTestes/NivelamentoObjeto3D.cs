namespace classeObjeto3dTestes {
    using System.Drawing;
    using MathNet.Spatial.Euclidean;


    //Funcoes de nivelamento:
    public class NivelamentoObjeto3D { 
    
        //nivela YZ
        public static Bitmap NivelaYZ(ref ObjetoUnidimensional objeto, double anguloYZNivelamento) {
            //Calcula o angulo de rotação do objeto para colocar minimo X na direção
            //do eixo Z:

            ObjetoUnidimensional.SetMinVectors3D(objeto.pontos3d);

            // Only the direction of the reference matters for AngleTo, so scaling it by
            // dimensoes.Z leaves the angle unchanged while that value is positive.
            MathNet.Spatial.Euclidean.Vector3D vetorDeReferencia = 
                new MathNet.Spatial.Euclidean.Vector3D(0, 0, objeto.dimensoes.Z);


            ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor vetor =
                ProjectAuxProcessingImagesGameResources.main.FuncionalidadesObjeto3D.CalculoMinimoVetotXNaoTransparente(objeto);

            Vector3D vetorAux =
                new MathNet.Spatial.Euclidean.Vector3D(vetor.X, vetor.Y, vetor.Z);

            //Calculo do angulo:
            double anguloNivelamento;
            // AngleTo gives an unsigned angle from 0 to 180 degrees, so the rotation below always
            // turns the same way, whichever side of the Z axis the point lies on.
            anguloNivelamento = vetorDeReferencia.AngleTo(vetorAux).Degrees;

            for (int i = 0; i < objeto.pontos3d.Count; i++) {
                // Arguments are angles in degrees about X, Y and Z, in that order. The computed
                // angle plus the user angle is applied to every point.
                objeto.pontos3d[i] = objeto.pontos3d[i].Rotate

                    (0, //Não rotaciona o valor em relação ao eixo X
                     anguloNivelamento, //Angulo Necessário para colocar o menor valor em Z na direção do eixo Z
                     anguloYZNivelamento //Angulo de rotação do objeto em relação à este eixo feito pelo usuario
                    );
                    


            }
            // The minimum vectors are recomputed after the rotation so that Resize and BuildImage
            // work from the rotated extents and not the old ones.
            ObjetoUnidimensional.SetMinVectors3D(objeto.pontos3d);
            objeto.Resize(objeto.dimensoes);
            objeto.BuildImage();



            // Returns the object's own image field, so later changes to the object can change this
            // bitmap.
            return objeto.imageOut;
        }

        /////////////////////////////////////////////////

        //nivela XZ:
        public static Bitmap NivelaXZ(ref ObjetoUnidimensional objeto, double anguloXZNivelamento) {
            ObjetoUnidimensional.SetMinVectors3D(objeto.pontos3d);

            MathNet.Spatial.Euclidean.Vector3D vetorDeReferencia =
                new MathNet.Spatial.Euclidean.Vector3D(1, 0, 0);
            //Obstem o maior vetor X para voltar para ±em Z:
            ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor vetor =
                ProjectAuxProcessingImagesGameResources.main.FuncionalidadesObjeto3D.CalculoMaximoVetorNaoTransparente(objeto);

            Vector3D vetorAux = new MathNet.Spatial.Euclidean.Vector3D(vetor.X, vetor.Y, vetor.Z);

            //Calculo do angulo:
            double anguloNivelamento;
            // Same unsigned 0 to 180 degree angle as in NivelaYZ. The unit reference gives the
            // same result as the scaled one in CalcAngleNivelamentoXZ while dimensoes.X is
            // positive.
            anguloNivelamento = vetorDeReferencia.AngleTo(vetorAux).Degrees;

            //rotaciona um angulo para "centralizar" o objeto:
            for (int i = 0; i < objeto.pontos3d.Count; i++) {
                // The user angle goes to the first argument here, not the last as in NivelaYZ.
                objeto.pontos3d[i] = objeto.pontos3d[i].Rotate
                    (
                      anguloXZNivelamento, //Angulo de rotação do objeto em relação à este eixo feito pelo usuario
                      anguloNivelamento, //Angulo Necessário para voltar o Maior X na direção do eixo Z
                      0); //Não rotaciona o valor em relação ao eixo Y

            }
            ObjetoUnidimensional.SetMinVectors3D(objeto.pontos3d);
            objeto.Resize(objeto.dimensoes);
            objeto.BuildImage();

            return objeto.imageOut;
        }
        /// <summary>
        /// Only computes the angle NivelaXZ would use; the points are not changed.
        /// </summary>
        public static double CalcAngleNivelamentoXZ(ObjetoUnidimensional objeto) {
            MathNet.Spatial.Euclidean.Vector3D vetorDeReferencia =
                new MathNet.Spatial.Euclidean.Vector3D(objeto.dimensoes.X, 0, 0);
            //Obstem o maior vetor X para voltar para ±em Z:
            ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor vetor =
                ProjectAuxProcessingImagesGameResources.main.FuncionalidadesObjeto3D.CalculoMaximoVetorNaoTransparente(objeto);

            Vector3D vetorAux = new MathNet.Spatial.Euclidean.Vector3D(vetor.X, vetor.Y, vetor.Z);

            //Calculo do angulo:
            double anguloNivelamento;
            anguloNivelamento = vetorDeReferencia.AngleTo(vetorAux).Degrees;

            return anguloNivelamento;
        }
        /// <summary>
        /// Only computes the angle NivelaYZ would use; the points are not changed.
        /// </summary>
        public static double CalcAnguloNivelamentoYZ(ObjetoUnidimensional objeto) {
            MathNet.Spatial.Euclidean.Vector3D vetorDeReferencia = 
                new MathNet.Spatial.Euclidean.Vector3D(0, 0, objeto.dimensoes.Z);


            ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor vetor =
                ProjectAuxProcessingImagesGameResources.main.FuncionalidadesObjeto3D.CalculoMinimoVetotXNaoTransparente(objeto);

            Vector3D vetorAux =
                new MathNet.Spatial.Euclidean.Vector3D(vetor.X, vetor.Y, vetor.Z);

            //Calculo do angulo:
            double anguloNivelamento;
            anguloNivelamento = vetorDeReferencia.AngleTo(vetorAux).Degrees;

            return anguloNivelamento;
        
        }

        public static Bitmap Nivela(ref ObjetoUnidimensional objeto,
                                    MudancaDeBaseOrtonormal baseOrtornormal) 
        {
            for (int i = 0; i < objeto.pontos3d.Count; i++) {
                double x = objeto.pontos3d[i].X;
                double y = objeto.pontos3d[i].Y;
                double z = objeto.pontos3d[i].Z;

                // Each new coordinate is the dot product of the point with one basis axis. For
                // example, eixoX = (0,1,0) turns the point (2,5,7) into xAux = 5.
                double xAux = (x * baseOrtornormal.eixoX.X)
                            + (y * baseOrtornormal.eixoX.Y)
                            + (z * baseOrtornormal.eixoX.Z);

                double yAux = (x * baseOrtornormal.eixoY.X)
                            + (y * baseOrtornormal.eixoY.Y)
                            + (z * baseOrtornormal.eixoY.Z);

                double zAux = (x * baseOrtornormal.eixoZ.X) +
                              (y * baseOrtornormal.eixoZ.Y) +
                              (z * baseOrtornormal.eixoZ.Z);

                // The originals were copied into x, y and z first, so writing X here does not
                // change the inputs to yAux or zAux.
                objeto.pontos3d[i].X = xAux;
                objeto.pontos3d[i].Y = yAux;
                objeto.pontos3d[i].Z = zAux;
            }

            // Unlike the rotation methods, this one neither recomputes minimum vectors nor resizes
            // before redrawing, so the image uses the new coordinates as they are.
            objeto.BuildImage();
            return objeto.imageOut;
        }
    }
}
