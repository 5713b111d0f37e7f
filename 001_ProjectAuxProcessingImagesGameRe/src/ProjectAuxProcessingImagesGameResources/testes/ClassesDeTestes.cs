/*
 * Groups launch scenarios for the tool's screens and test classes. The constructor runs one of
 * them. Running a different scenario means changing that single call.
 */
using ProjectRecursos.main;
using System.Windows.Forms;

namespace ProjectAuxProcessingImagesGameResources.testes
{
    public class ClassesDeTestes
    {
        public ClassesDeTestes()
        {
            // Opens the main window; the process ends once it is closed and Main returns.
            this.CenarioTelaPrincipal();
        }

        private void CenarioMyVetorVerficacao()
        {
            // Runs the MyVetor checks through its nested Testes class.
            ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor.Testes testes = new ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas.MyVetor.Testes();
            testes.ExecutaTestes();
        }

        private void CenarioGridCity()
        {
            GridCityImage.Testes testes = new GridCityImage.Testes();
        }

        private void CenarioTelaBaseOrtonormal()
        {
            // Opens the basis-change screen with "projeto1" as its argument and blocks until it
            // closes.
            Telas.TelaMudancaBase telmb = new Telas.TelaMudancaBase("projeto1");
            telmb.ShowDialog();
        }

        private void CenarioObjeto3DNivelamento()
        {
            new classeObjeto3dTestes.MudancaDeBaseOrtonormal.Testes();
        }

        private void CenarioControlItemsProjeto()
        {
            new Telas.Controls_Custom.ctrItemsProjeto.Testes();
        }

        private void CenarioTelaRecorteVersao2()
        {
            Telas.TelaRecorte2.Testes testes = new Telas.TelaRecorte2.Testes();
        }

        private void CenarioTelaPrincipal()
        {
            Telas.TelaPrincipal telaPrincipal = new Telas.TelaPrincipal();
            // ShowDialog is modal, so this call returns only after the window is closed.
            telaPrincipal.ShowDialog();
        }

        private void CenarioTelaVeiculos()
        {
            // Opens the vehicles screen with "projeto1" as its argument.
            Telas.TelaVeiculos tlVeiculos = new Telas.TelaVeiculos("projeto1");
            tlVeiculos.ShowDialog();
        }

        private void CenarioTestesTelaMudancaDeBase()
        {
            Telas.TelaMudancaBase.Testes testes = new Telas.TelaMudancaBase.Testes();
        }

        private void CenarioPlants()
        {
            main.PlantImage.Testes testes = new main.PlantImage.Testes();
        }

        private void CenarioBuilding()
        {
            main.BuildingImage.Testes testes = new main.BuildingImage.Testes();
        }

        private void CenarioBuildRoad()
        {
            MyGameOfResources3_0.main.City.RoadImage.Testes testes = new MyGameOfResources3_0.main.City.RoadImage.Testes();
        }

        private void CenarioVisualizacaoVeiculo()
        {
            // Creating VeiculoImage.Testes exports a sample vehicle to pathVeiculos/veiculo1 and
            // shows its four views in a modal window.
            MyGameOfResources3_0.main.City.objetos_city.VeiculoImage.Testes testes = new MyGameOfResources3_0.main.City.objetos_city.VeiculoImage.Testes();
        }
    }
}
