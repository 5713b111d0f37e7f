using classeObjeto3dTestes;
using MathNet.Spatial.Euclidean;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;

namespace ProjectAuxProcessingImagesGameResources.main
{
	public class FuncionalidadesObjeto3D
	{
		/// <summary>
		/// Scales each axis to reach the requested size, for example width 10 to 35 gives a factor
		/// of 3.5. An axis with zero current size divides by zero.
		/// </summary>
		public static void Resize(ObjetoUnidimensional objeto, MyVetor novaDimensoes)
		{
			// A zero size is a dims field not filled yet (SAVE clears them to 0): the object keeps its size.
			if (novaDimensoes.X == 0 || novaDimensoes.Y == 0 || novaDimensoes.Z == 0) return;
			// Points are moved to the origin first so the scaling does not also shift the object.
			ObjetoUnidimensional.SetMinVectors3D(objeto.pontos3d);//garantindo que o object permaneça na origem
			MyVetor dimsAtuais = GetDimensoesAtuaisObjeto3D(objeto);
			double resizeX = novaDimensoes.X / dimsAtuais.X;
			double resizeY = novaDimensoes.Y / dimsAtuais.Y;
			double resizeZ = novaDimensoes.Z / dimsAtuais.Z;
			for (int i = 0;i < objeto.pontos3d.Count;i++)
			{
				objeto.pontos3d[i].X *= resizeX;
				objeto.pontos3d[i].Y *= resizeY;
				objeto.pontos3d[i].Z *= resizeZ;
			}
			// BuildImage scales the points to objeto.dimensoes, so the object takes the new size.
			objeto.dimensoes = novaDimensoes.Clone();
			objeto.BuildImage();
		}
		public static MyVetor GetDimensoesAtuaisObjeto3D(ObjetoUnidimensional objeto)
		{
			ObjetoUnidimensional.SetMinVectors3D(objeto.pontos3d);//garantindo que o object permaneça na origem
			double min_x = objeto.pontos3d[0].X;
			double min_y = objeto.pontos3d[0].Y;
			double min_z = objeto.pontos3d[0].Z;
			double max_x = objeto.pontos3d[0].X;
			double max_y = objeto.pontos3d[0].Y;
			double max_z = objeto.pontos3d[0].Z;
			// The starting values from point 0 are overwritten by these out values; an empty point
			// list fails at pontos3d[0].
			ObjetoUnidimensional.GetMin3d_Max3d(out min_x,out min_y,out min_z,out max_x,out max_y,out max_z, objeto.pontos3d);
			MyVetor dims = new MyVetor(max_x-min_x, max_y-min_y, max_z-min_z);
			return dims;
		}
		/// <summary>
		/// Removes points in two passes: first those with Y at or above coordXZMinimo, then those
		/// at or above coordXYMinimo after a shift and rotation about Y.
		/// </summary>
		public static void RemoveBaseVectors(ref ObjetoUnidimensional objeto,double coordXZMinimo, double coordXYMinimo)
		{
			Vector3D vetorInicial = new Vector3D(1, 0, 0);//o vetor de comparacao do angulo
			MyVetor vetMax = CalculoMaximoVetorNaoTransparente(objeto);//normalmente a cor "dominante"
			Vector3D destino = new Vector3D(vetMax.X, vetMax.Y, vetMax.Z);
			double angulo = vetorInicial.AngleTo(destino).Degrees;
			for (int i1 = 0; i1 < objeto.pontos3d.Count; i1++)
			{
				if (objeto.pontos3d[i1].Y >= coordXZMinimo)
				{
					objeto.pontos3d.RemoveAt(i1);//primeira parte, retirando as cores base no plano XZ.
					// The index is stepped back after RemoveAt so the point that moved into this
					// slot is still checked.
					i1--;
					continue;
				}
			}
			// segunda parte, retirando as cores base no plano XY.
			MyVetor dimsObjeto = new MyVetor(0, 0, objeto.dimensoes.Z);//dimendoes do objeto

			for (int c = 0; c < objeto.pontos3d.Count; c++)
			{
				objeto.pontos3d[c] = MyVetor.Sub(objeto.pontos3d[c], dimsObjeto);
				// Checked in the rotated frame; points that are kept are rotated back and shifted
				// back so only removed points change.
				objeto.pontos3d[c] = objeto.pontos3d[c].Rotate(0, -angulo, 0);
				if (objeto.pontos3d[c].Y >= coordXYMinimo)
				{
					objeto.pontos3d.RemoveAt(c);
					c--;
					continue;
				}
				objeto.pontos3d[c] = objeto.pontos3d[c].Rotate(0, angulo, 0);
				objeto.pontos3d[c] = MyVetor.Add(objeto.pontos3d[c], dimsObjeto);

			}
			objeto.BuildImage();

		}
		public static MyVetor CalculoMaximoVetorNaoTransparente(ObjetoUnidimensional objeto)
		{
			// -100000 works as the starting value only while coordinates stay above it.
			double xmax = -100000;
			double ymax = -100000;
			double zmax = -100000;
			for (int i = 0; i < objeto.pontos3d.Count; i++)
			{
				// The last point with both X and Z at least the current maximum wins, and its Y is
				// taken with it.
				if (objeto.pontos3d[i].X >= xmax && objeto.pontos3d[i].Z >= zmax)
				{
					xmax = objeto.pontos3d[i].X;
					ymax = objeto.pontos3d[i].Y;
					zmax = objeto.pontos3d[i].Z;
				}
			}
			return new MyVetor(xmax, ymax, zmax);
		}
		public static MyVetor CalculoMinimoVetotXNaoTransparente(ObjetoUnidimensional objeto)
		{
			ObjetoUnidimensional p_objeto = objeto.Clone();
			ObjetoUnidimensional.SetMinVectors3D(p_objeto.pontos3d);
			double xmin = 100000;
			MyVetor vet_min = new MyVetor(0, 0, 0);
			for (int i = 0; i < objeto.pontos3d.Count; i++)
			{
				// Tested on the copy moved to the origin, but the original point is returned, so
				// the result keeps the original offset.
				if (p_objeto.pontos3d[i].X < xmin && p_objeto.pontos3d[i].Y == 0)
				{
					xmin = objeto.pontos3d[i].X;
					vet_min = objeto.pontos3d[i].Clone();
				}
			}
			return vet_min;
		}
	}
}
