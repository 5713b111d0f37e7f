/*
 * Shows the game's story slides in the city view at fixed turns or once certain research is
 * completed. Update is called with the view and adds each triggered slide set as a
 * CtrlContaAHistoria control placed on top. The list of shown markers and the trigger turns are
 * static, so all instances share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Views;
using ProjetoAmazonia.main.pesquisas;
using ProjetoJogoIsometrico1.Game;
using ProjetoAmazonia.Views;

namespace ProjetoAmazonia.main
{
    public class GerenciadorDeHistoria
    {
        public static List<CtrlContaAHistoria> ctrlContaAHistorias = new List<CtrlContaAHistoria>();

        List<string> slidesNovasFontesDeEnergiaSustentaveis = new List<string>() { "textos/Slides Futuro com Energia/SlideNovasFontesDeEnergiaDescobertas.txt" };
        List<string> slidesARestauracaoDeGaia = new List<string>() { "textos/Slides Futuro Reequilibrio de Gaia/SlideRestauracaoDeGaia.txt" };
        List<string> slidesColonizacao = new List<string>() { "textos/Slides Futuro Colonizacao/SlidesConstrucaoDeStarShipsColonizacao.txt" };
        List<string> slidesMeioDoJogo = new List<string>() {"textos/Slide O Futuro/Slide1DuranteACriseClimatica.txt",
                                                            "textos/Slide O Futuro/Slide2CriseEnergetica.txt"};

        List<string> slidesInicio = new List<string>() {"textos/Slides Start/Slide1Comeco.txt",
                                                            "textos/Slides Start/Slide2Comeco.txt",
                                                            "textos/Slides Start/Slide3Comeco.txt"};

        /// <summary>
        /// Markers of slide sets already shown; the research-triggered checks consult it so
        /// research alone starts each set once.
        /// </summary>
        static List<string> slidesJaMostrados = new List<string>();
        /// <summary>
        /// Turn numbers compared with ConfigGame.turnoCurrent by equality, so a set fires only on
        /// that exact turn.
        /// </summary>
        static int turnoInicioDoJogo = 3 ;
        static int turnoMeioDoJogo = 15;
        static int turnoNovasFontesDeEnergia = 25;
        static int turnoRestauracaoDeGaia = 35;
        static int turnoColonizacao = 55;

        public GerenciadorDeHistoria() { }

        /// <summary>
        /// Call once per turn. Each triggered slide set is added on top of the view (child index 0);
        /// the turn goes on and its view loop shows them, so more than one set can play at once.
        /// </summary>
        public void Update(View3D view)
        {
            // The start and middle sets are turn-only and exclusive of each other; the three later
            // checks run on every call whatever happened above.
            if (ConfigGame.turnoCurrent == turnoInicioDoJogo) {
                slidesJaMostrados.Add("incio");
                CtrlContaAHistoria historia = new CtrlContaAHistoria(slidesInicio, view);
                view.Controls.Add(historia);
                view.Controls.SetChildIndex(historia, 0);
            }
            else if (ConfigGame.turnoCurrent == turnoMeioDoJogo) {
                slidesJaMostrados.Add("meio");
                CtrlContaAHistoria historia = new CtrlContaAHistoria(slidesMeioDoJogo, view);
                view.Controls.Add(historia);
                view.Controls.SetChildIndex(historia, 0);
            }
            // Either condition is enough. The turn test does not look at the marker, so reaching
            // turn 25 shows this set even if the research already triggered it.
            if (ConfigGame.turnoCurrent == turnoNovasFontesDeEnergia ||
                (!slidesJaMostrados.Contains("fontes de energia") && GerenciadorPesquisas.nomesPesquisasCompletadas.Contains("substituição usinas a carvão"))) {
                slidesJaMostrados.Add("fontes de energia");
                CtrlContaAHistoria historia = new CtrlContaAHistoria(slidesNovasFontesDeEnergiaSustentaveis, view);
                view.Controls.Add(historia);
                view.Controls.SetChildIndex(historia, 0);
            }
            if (ConfigGame.turnoCurrent == turnoRestauracaoDeGaia ||
                (!slidesJaMostrados.Contains("reequilibrio do planeta") && GerenciadorPesquisas.nomesPesquisasCompletadas.Contains("usinas sustentáveis"))) {
                slidesJaMostrados.Add("reequilibrio do planeta");
                CtrlContaAHistoria historia = new CtrlContaAHistoria(slidesARestauracaoDeGaia, view);
                view.Controls.Add(historia);
                view.Controls.SetChildIndex(historia, 0);
            }
            if (ConfigGame.turnoCurrent == turnoColonizacao ||
                (!slidesJaMostrados.Contains("eraColonizacao") && GerenciadorPesquisas.nomesPesquisasCompletadas.Contains("economizando a água no banho"))) {
                slidesJaMostrados.Add("eraColonizacao");
                CtrlContaAHistoria historia = new CtrlContaAHistoria(slidesColonizacao, view);
                view.Controls.Add(historia);
                view.Controls.SetChildIndex(historia, 0);
            }
        }

        /// <summary>
        /// Constructing Testes runs the slide scenario immediately.
        /// </summary>
        public class Testes
        {
            public Testes() { CenarioVisualizacaoSlides(); }

            private void CenarioVisualizacaoSlides() {
                // With "usinas sustentáveis" marked complete, the restoration slides come from the
                // research branch, since turn 2 matches no trigger turn.
                GerenciadorPesquisas.nomesPesquisasCompletadas.Add("usinas sustentáveis");
                ViewCidade viewCidade = new ViewCidade();
                ConfigGame.turnoCurrent = 2;
                viewCidade.view.Show();
                viewCidade.view.Loop();
            }

            /// <summary>
            /// Same setup without completed research, so only turn-driven slides can appear.
            /// </summary>
            private void CenarioVisualizacaoJogo()
            {
                ViewCidade viewCidade = new ViewCidade();
                ConfigGame.turnoCurrent = 2;
                viewCidade.view.Show();
                viewCidade.view.Loop();
            }
        }
    }
}
