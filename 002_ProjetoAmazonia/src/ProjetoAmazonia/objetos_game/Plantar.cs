/*
 * Runs a timed planting effect at the cursor. Each Update grows and fades in the trees this object
 * has planted, plants a new tree on its own timer, and after three seconds ends the effect. When
 * it ends, it removes itself, makes the trees opaque and restores the global transparency value it
 * changed. New trees go into the view, its image list and the current player, and the planted
 * count feeds the planting mission.
 */
using System;
using System.Collections.Generic;
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoAmazonia.Views.Controls;
using static ProjetoJogoIsometrico1.Game.Missoes;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using parser.ProgramacaoOrentadaAObjetos;

namespace ProjetoAmazonia.objetos_game
{
	public partial class Plantar : ObjetoGame
	{
		static Random rnd = new Random();

		double totalTimeEffectsInSeconds = 3;
		float fpsEffects = 15;

		/// <summary>
		/// Captures the global AlphaTransparent value before the constructor sets it to 1, so the
		/// end of the effect can put the value back.
		/// </summary>
		byte AlphaTransparentFastBitmapGDI = RenderGDIFast.main.FastBitmapGDI.AlphaTransparent;

		MyVetor locPlantar;

		TimeReaction timerEffects;
		TimeReaction timerTotal;
		TimeReaction timerPlantarUmaArvore;

		List<string> fileNamesImagesArvores = new List<string>()
		{
			"images tree/plantas tropicais/rustbenio.png",
			"images tree/plantas tropicais/vistosi.png",
			"images tree/plantas tropicais/ostrio.png",
			"images tree/plantas tropicais/privia.png",
			"images tree/plantas tropicais/flatos.png",
		};

		/// <summary>
		/// Positions in view.arvores of the trees this effect planted, so only those trees grow.
		/// </summary>
		List<int> indicesArvore = new List<int>();

		int totalArvores = 5;
		int countArvores = 0;

		double AlphaEffets = 0, IncAlphaEffets;

		double incCrescimentoArvore;

		public Plantar(View3D view, double factorPlantar)
		{
			locPlantar = view.cursor.GetPosition().Clone();

			timerTotal = new TimeReaction(this.totalTimeEffectsInSeconds * 1000);

			// With a factor of 1.5, 5 * 1.5 = 7.5 truncates to 7. Any factor below 0.2 gives 0 and
			// is raised to 1. Each tree then gets 3000 / 7 ≈ 429 ms.
			this.totalArvores = (int)(this.totalArvores * factorPlantar);
			if (this.totalArvores <= 0)
				this.totalArvores = 1;
			timerPlantarUmaArvore = new TimeReaction((this.totalTimeEffectsInSeconds * 1000) / totalArvores);

			this._Update = Update;

			this.image = CtrlPalhetaDeTools.toolCurrent.imageTool;
			view.objetos.Add(this);

			IncAlphaEffets = UtilAmazonia.EstimativaPixelsTempo(255, totalTimeEffectsInSeconds, fpsEffects);

			// At 15 effect ticks per second, ticks come about 67 ms apart.
			timerEffects = new TimeReaction(1000 / fpsEffects);

			incCrescimentoArvore = UtilAmazonia.EstimativaPixelsTempo(15, this.totalTimeEffectsInSeconds, fpsEffects);

			RenderGDIFast.main.FastBitmapGDI.AlphaTransparent = 1;

			infraestrutura.MySound.PlaySom("plantar");
        }

		public override void Draw(View3D view)
		{
			for (int i = 0; i < indicesArvore.Count; i++)
			{
				if (view.arvores[indicesArvore[i]].imagemArvore != null)
					view.arvores[indicesArvore[i]].imagemArvore.Draw(view.Buffer);
			}
            
		}

		public void Update(View3D view)
		{
			if (timerEffects.IsTimeToAct())
			{
				AlphaEffets += IncAlphaEffets;
				if (AlphaEffets >= 255)
					AlphaEffets = 255;

				if (this.indicesArvore.Count > 0)
				{
					for (int i = 0; i < indicesArvore.Count; i++)
					{
						if (view.arvores[indicesArvore[i]].imagemArvore != null)
						{
							MyVetor dimsAtual = view.arvores[indicesArvore[i]].imagemArvore.dims.Clone();
							MyVetor dimsNEW = new MyVetor(new double[]
							{
							dimsAtual.X,
							dimsAtual.Y + incCrescimentoArvore,
							dimsAtual.Z
							});
							// The image is found by reference in view.images because
							// CrescimentoUmaArvore replaces the entry at that index. The new image
							// is then stored back on the tree.
							int indiceImagem = view.images.IndexOf(view.arvores[indicesArvore[i]].imagemArvore);
							CrescimentoUmaArvore(dimsNEW, dimsAtual, view, indiceImagem);
							view.arvores[indicesArvore[i]].imagemArvore = view.images[indiceImagem];
							view.arvores[indicesArvore[i]].imagemArvore.SetAlpha((byte)AlphaEffets);
						}
					}
				}
			}


			if (timerPlantarUmaArvore.IsTimeToAct() && countArvores < totalArvores)
			{
				countArvores++;

				// Width and depth fall in [5, 15) and the height starts at 15. Random.Next(-10,
				// 10) gives x and z offsets from -10 to 9. The Y offset of -15 puts the tree's
				// position plus height at the cursor's height.
				double factor = 10 * rnd.NextDouble() + 5;

				MyVetor dims = new MyVetor(new double[] { factor, 15, factor });

				MyVetor loc = MyVetor.Add(locPlantar, new MyVetor(new double[] { rnd.Next(-10, 10), -dims.Y, rnd.Next(-10, 10) }));


				loc = MyVetor.Sub(loc, view.camera.GetCoords3D());

				Arvore arvore = new Arvore(fileNamesImagesArvores[rnd.Next(fileNamesImagesArvores.Count)],
				 dims,
				 ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer,
				 loc
				);


				arvore.pos3D = loc.Clone();
				arvore.imagemArvore.SetPos3d(loc.Clone());
				arvore.imagemArvore.dims = dims.Clone();
				arvore.imagemArvore.tipo = "arvore";
				arvore.imagemArvore.SetPos3d(loc.Clone());
				arvore.pertence = ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.Name;
				arvore.imagemArvore.pertence = arvore.pertence;

				// The index is read before the Add, so it is the new tree's position in
				// view.arvores.
				indicesArvore.Add(view.arvores.Count);
				view.arvores.Add(arvore);
				view.images.Add(arvore.imagemArvore);

				ProjetoJogoIsometrico1.Game.Game.game.CurrentPlayer.arvores.Add(arvore);
			}


			if (timerTotal.IsTimeToAct())
			{
				view.objetos.Remove(this);

				infraestrutura.MySound.StopSom("plantar");

				for (int i = 0; i < indicesArvore.Count; i++)
				{
					if (view.arvores[indicesArvore[i]].imagemArvore != null)
						view.arvores[indicesArvore[i]].imagemArvore.SetAlpha(255);
				}

				CtrlPalhetaDeTools.RemoveTool(view, typeof(ctrlPickupItem));

				// The message and the mission counter both use countArvores, the number of trees
				// actually planted.
				view.mensagens.SendMessage($"voce plantou: x{countArvores} arvores!");
				RenderGDIFast.main.FastBitmapGDI.AlphaTransparent =
					AlphaTransparentFastBitmapGDI;

				MissaoPlantarMaisDe20Arvores.plantasPlantadas += countArvores;
			}
		}
	}
}
