/*
 * Replaces one view image with a new image of new dimensions, keeping its file name, type and
 * owner. Plantar.Update calls it on each growth tick.
 */
using ProjetoAmazonia.Utils;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;

namespace ProjetoAmazonia.objetos_game
{
	public partial class Plantar
	{
		void CrescimentoUmaArvore(MyVetor dimsNEW, MyVetor dimsAtual, View3D view, int i)
		{
			MyVetor posicao = view.images[i].GetPos3D().Clone();

			string fileName = view.images[i].fileNameImagem;
			// An image without a file name cannot be rebuilt, so it is left unchanged.
			if (fileName == null)
				return;

			string tipo = view.images[i].tipo.ToString();
			string pertence = view.images[i].pertence;

			view.images[i] = UtilAmazonia.GetImage(fileName, dimsNEW);

			// Keeps position Y plus height constant: growing the height from 15 to 16 moves Y by
			// 15 − 16 = −1, so the bottom edge stays in place.
			posicao = MyVetor.Sub(
				MyVetor.Add(posicao.Clone(), new MyVetor(new double[] { 0, dimsAtual.Y, 0 })),
				new MyVetor(new double[] { 0, dimsNEW.Y, 0 }));

			view.images[i].SetPos3d(posicao);
			view.images[i].SetDims(dimsNEW);
			view.images[i].fileNameImagem = fileName;
			view.images[i].tipo = tipo;
			view.images[i].pertence = pertence;
		}
	}
}
