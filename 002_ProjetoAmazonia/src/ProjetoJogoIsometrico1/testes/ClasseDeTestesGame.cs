/*
 * Harness for running single components by hand. The constructor sets up a fresh game as the
 * static current game, with debug on and isToRunningGame off. Each Cenario method starts one
 * component's nested test class just by constructing it. The constructor calls none of them, so a
 * scenario runs only when one of these methods is invoked after setup.
 */
using ProjectAuxProcessingImagesGameResources.images;
using ProjetoAmazonia.game_items;
using ProjetoAmazonia.game_items.edificios;
using ProjetoAmazonia.game_items.edificios.Gerenciadores;
using ProjetoAmazonia.infraestrutura;
using ProjetoAmazonia.infraestrutura.currsores;
using ProjetoAmazonia.main;
using ProjetoAmazonia.main.missoes;
using ProjetoAmazonia.objetos_game;
using ProjetoAmazonia.Utils;
using ProjetoAmazonia.Views;
using ProjetoAmazonia.Views.Controls;
using ProjetoJogoIsometrico1.Game;
using static ProjetoJogoIsometrico1.Game.Missoes;
using ProjetoJogoIsometrico1.Views;
using RenderGDIFast.main;

namespace ProjetoJogoIsometrico1.testes {
    public class ClasseDeTestesGame {

        public ClasseDeTestesGame() {

            new MenuPrincipal();
            // The game is stored in the static field before Initiatize is called through that same
            // field.
            Game.Game.game = new Game.Game();
            Game.Game.isDebug = true;
            // Both flags are set before Initiatize runs.
            Game.Game.isToRunningGame = false;
            Game.Game.game.Initiatize();
        }


        void CenarioLocalGameMapaPlanetario() {
            new LocalGameMapaPlanetario.Testes();
        }
        void CenarioViewCidade() {
            new ProjetoAmazonia.Views.ViewCidade.Testes();
        }
        void CenarioViewFloresta() {
            // Turns ForestView debug output off before its test scenario is constructed.
            ViewFloresta.isDebug = false;
            new ProjetoAmazonia.Views.ViewFloresta.Testes();
        }
        void CenarioViewMapaPlanetario() {
            new ProjetoAmazonia.Views.ViewMapaPlanetario.MyTeste();
        }
        void CenarioViewMapaInterPlanetario() {
            new ProjetoAmazonia.Views.ViewInterplanetario.Testes();
        }
        void CenarioView3D() {
            // Runs View3D's 800-image stress scenario, which blocks on console input until Enter.
            new View3D.Testes();
        }
        void CenarioViewInicial() {
            new ViewGDI.Testes();
        }
        void CenarioPlaneta() {
            new Planeta.Testes();
        }
        void CenarioCtrlManagerIndustrialCenter() {
            // The research-center panel is the one View3D opens for buildings whose name contains
            // "centro de pesquisa industrial".
            new CtrlManagerIndustrialResearchCenter.Testes();
        }

        void CenarioCtrlBuildingManager() {
            // The generic building panel is the one View3D opens for buildings that match neither
            // special name.
            new CtrlManagerBuilding.Test();
        }
        void CenarioCtrlManagerFarm() {
            // The farm panel is the one View3D opens for buildings whose name contains "fazenda".
            new CtrlManagerFarm.Testes();
        }
        void CenarioCtrlSumario() {
            new ProjetoAmazonia.Utils.SumarioEdificio.Testes();
        }
        void CenarioCtrlSumarioPlantacao() {
            new ProjetoAmazonia.game_items.edificios.SumarioPlantacao.Testes();
        }
        void CenarioCtrlArvoreInfoPedia() {
            new ProjetoAmazonia.Views.Controls.CtrlInfopediaArvores.Test();
        }

        void CenarioCtrlEquacaoDeProducao() {
            new CtrlImagemEquacaoDeProducao.Testes();
        }
        void CenarioCtrlInventario() {
            new CtrlInventario.Testes();
        }
        void CenarioCtrlItemMercado() {
            new CtrlItemMercado.Testes();
        }
        void CenarioCtrlPalhetaTools() {
            new CtrlPalhetaDeTools.Testes();
        }
        void CenarioCtrlBuilder() {
            new CtrlBuilder.Testes();
        }
        void CenarioCtrlMercadao() {
            new CtrlMercadao.Testes();
        }
        void CenarioControlModalTexto() {
            new CntrlModalTexto.Testes();
        }
        void CenarioControlImagensETexto() {

            new CtrlViewTextoEImagens.Testes();
        }
        void CenarioMissao20ArvoresMedias() {
            new Missao20ArvoresDeTamanhoMedio.Testes();
        }

        void CenarioMissaoConstruirEdificios() {
            new MissaoConstruirEdificios.Testes();
        }
        void CenarioMissaoPlantarMaisDe20Arvores() {
            // Uses the fully qualified missoes type; the scenario above names
            // Missao20ArvoresDeTamanhoMedio through the file's usings, which include a static
            // import of Missoes.
            new ProjetoAmazonia.main.missoes.Missao20ArvoresDeTamanhoMedio.Testes();
        }
        void CenarioMissaoProduzirRecursos() {
            new MissaoProduzirRecursos.Testes();
        }
        void CenarioEditorJogo() {
            new EditorJogo.Testes();
        }
        void CenarioMatrizes() {
            // Runs UtilAmazonia's nested TestesMatrizes class, which is separate from the
            // UtilAmazonia.Testes class run by CenarioUtilAmazonia.
            new ProjetoAmazonia.Utils.UtilAmazonia.TestesMatrizes();
        }
        void CenarioUtilVetores() {
            new ProjetoAmazonia.Utils.UtilVetores.Testes();
        }
        void CenarioBuilding() {
            new ProjetoAmazonia.game_items.Building.Tests();
        }
        void CenarioStarShips() {
            new StarShip.Testes();
        }
        void CenarioResource() {
            new ProjetoAmazonia.game_items.Resource.Tests();
        }
        void CenarioTile() {
            new ProjetoAmazonia.infraestrutura.Tile.Testes();
        }
        void CenarioCursorMais() {
            new CursorMais.Testes();
        }
        void CenarioCursorSeta() {
            new CursorSetaEquacaoDeProducao.Testes();
        }
        void CenarioCursorTile() {
            new CursorTile.Testes();
        }
        void CenarioCursorProibido() {
            new CursorProibido.Testes();
        }
        void CenarioCursorSifrao() {
            new CursorSifrao.Testes();
        }
        void CenarioBitmapFast() {
            // Runs FastBitmapGDI's own tests, the wrapper that View3D and FastTextGDI draw
            // through.
            new FastBitmapGDI.Testes();
        }
        void CenarioExplosao() {
            new Explosao.Testes();
        }
        void CenarioControlMensagens() {
            new CtrtlMensagens.Testes();
        }
        void CenarioUtilAmazonia() {
            new UtilAmazonia.Testes();
        }


        void CenarioUtilsConfig() {
            new UtilArquivosConfig.Testes();
        }
    }
}
