/*
 * Plays a watering-can animation at the cursor, then grows nearby trees. The constructor prebuilds
 * the rotated frames, hides the cursor image and registers the object. Update steps through the
 * frames on one timer, then runs growth passes on a second timer and removes itself after the last
 * pass.
 */
using System.Collections.Generic;
using System.Drawing;
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjetoAmazonia.infraestrutura;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Views;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using RenderGDIFast.main;
using parser.ProgramacaoOrentadaAObjetos;

namespace ProjetoAmazonia.objetos_game
{
	internal class Regamento : ObjetoGame
	{
		/// <summary>
		/// The 10 frames of this watering's animation, shown from index 0.
		/// </summary>
		public List<FastBitmapGDI> framesRegar = new List<FastBitmapGDI>();

		public MyVetor localRegar;

		TimeReaction timer;
		TimeReaction timerCrescimento;
		int indexFrameCurr = 0;

		float incAnglo = 45;
		int countCurrRegar = 0;
		int qtdRegar = 5; 

		public static double intensidadeRegar = 1;
		static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();

		public Regamento(View3D view, MyVetor locationTool, Size sizeFrames, CursorTile cursor)
		{
			// The location is the cursor position minus the camera coordinates, as in Plantar.
			localRegar = MyVetor.Sub(view.cursor.GetPosition(), view.camera.GetCoords3D());

			FastBitmapGDI regador = new FastBitmapGDI("tools images/toolRegador.png", 0, 0, sizeFrames.Width, sizeFrames.Height);

			regador.SetPos3d(localRegar);

			int iterationsForthRotate = 10;

			float currRotate = 0;
			for (int i = 0; i < iterationsForthRotate;i++)
			{
				// Ten steps of 45 / 10 = 4.5 degrees give rotations of 4.5, 9, … 45, negated for
				// RotateImage. Each step rotates a new copy of the source bitmap.
				currRotate += incAnglo / iterationsForthRotate;

				Bitmap imageTo = UtilAmazonia.RotateImage(new Bitmap(regador.image)
					, -currRotate);

				framesRegar.Add(new FastBitmapGDI(imageTo,0,0));
				framesRegar[framesRegar.Count - 1].SetPos3d(regador.GetPos3D());
				framesRegar[framesRegar.Count - 1].AsANormalImage();
			}

			view.objetos.Add(this);

			view.images.Remove(cursor.imageCursor);

			timer = new TimeReaction(416.6666666666667);

			indexFrameCurr = 0;

			this._Update = Update;

			this.image = framesRegar[indexFrameCurr];
			this.image.SetPos3d(regador.GetPos3D());

			CtrlPalhetaDeTools.RemoveTool(view, typeof(ctrlPickupItem));

			infraestrutura.MySound.PlaySom("regar");
        }

		public override void Draw(View3D view)
		{
			this.image.Draw(view.Buffer, view.camera);
		}

		public void Update(View3D view)
		{
			if(timer.IsTimeToAct())
			{
				// Because the index is incremented first, frame 0 (set by the constructor) shows
				// until the first tick. Frames 1 to 9 then follow, about 417 ms apart.
				indexFrameCurr++;
				if(indexFrameCurr < framesRegar.Count)
				{
					image = framesRegar[indexFrameCurr];
					image.SetPos3d(localRegar);
				}
				else
				{
					// The growth timer is created only once the frames run out, and it is polled
					// only when the frame timer fires.
					if (timerCrescimento == null)
					{
						timerCrescimento = new TimeReaction(200);
					}

					if(timerCrescimento.IsTimeToAct())
					{
						// Counts 1 to 4 call CrescerArvores, so four growth passes run. At 5 the
						// object removes itself and stops the sound.
						countCurrRegar++;
						if(countCurrRegar < qtdRegar)
						{
							ProjetoAmazonia.Utils.UtilAmazonia.CrescerArvores(view, localRegar.Clone(), 2, 1.05, 1.15, 1.05);
						}
						else
						{
							view.objetos.Remove(this);

							infraestrutura.MySound.StopSom("regar");
                        }
							
					}
				}
			}
		}
	}
}
