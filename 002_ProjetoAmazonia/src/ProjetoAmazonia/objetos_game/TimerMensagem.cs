/*
 * Waits a given number of minutes, then shows one message in the current 3D and GDI views,
 * unregisters itself and calls the supplied callback. Draw is empty, so the object acts only as a
 * timer.
 */
using ProjectAuxProcessingImagesGameResources.game_itens;
using ProjectAuxProcessingImagesGameResources.images;
using ProjetoJogoIsometrico1.Game;
using ProjetoJogoIsometrico1.Views;
using RenderGDIFast.main;
using static ProjectAuxProcessingImagesGameResources.images.ViewGDI;

namespace ProjetoAmazonia.objetos_game
{
	public class TimerMensagem : ObjetoGame
	{
		parser.ProgramacaoOrentadaAObjetos.TimeReaction timer;
		string mensagem;

		ViewGDI view;
		CallBackFunction fncRetorno;

		public TimerMensagem(ViewGDI view,
			double tempoEmMinutos, string mensagem,
			CallBackFunction fncRetorno)
		{
			// Minutes are converted to milliseconds: 0.5 minutes gives 0.5 * 60 * 1000 = 30000 ms.
			timer = new parser.ProgramacaoOrentadaAObjetos.TimeReaction(tempoEmMinutos * 60 * 1000);
			this.mensagem = mensagem;
			
			this._Update = Update;

			view.objetos.Add(this);

			this.view = view;

			this.fncRetorno = fncRetorno;
        }

		public override void Draw(View3D view)
		{
		}

		public void Update(View3D view)
		{
			if(timer.IsTimeToAct())
			{
				// A null game or a null view is skipped, and each view that exists is cleared
				// before the message is sent.
				if(Game.game != null)
				{
					if(Game.game.CurrentView3D != null)
					{
						Game.game.CurrentView3D.mensagens.ClearMessages();
                        Game.game.CurrentView3D.mensagens.SendMessage(this.mensagem);
                    }
					if(Game.game.CurrentViewGDI!= null)
					{
						Game.game.CurrentViewGDI.mensagens.ClearMessages();
						Game.game.CurrentViewGDI.mensagens.SendMessage(this.mensagem);

					}
				}

				// Removal uses the ViewGDI given to the constructor, not the view passed to
				// Update.
				this.view.objetos.Remove(this);
				fncRetorno();
			}
		}

		public delegate void CallBackFunction();
	}
}
