/*
 * Loads a building picture and builds a 3D point object from it at the given dimensions. It
 * flattens that object to a new bitmap through NivelamentoObjeto3D.Nivela, using the default base
 * after RotateXY(-20). Then it exports the bitmap with a text config of the dimensions and
 * description. The constructor does all image work, so ExportImage only writes files. The nested
 * Testes runs one export scenario from its constructor.
 */
using ProjectAuxProcessingImagesGameResources.util;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using classeObjeto3dTestes;

namespace ProjectAuxProcessingImagesGameResources.main
{
	public class BuildingImage
	{
		public ObjetoUnidimensional imageBuilding3D;
		public Bitmap bmpImageBuilding;
		MyVetor dims;
		string pathDirectory;
		string nameToExport;
		string descricaoEdificio;

		public BuildingImage(string fileNameImage, string pathName, string nameExport, MyVetor dimsBuilding, string description)
		{
			// This first holds the source picture, and the 3D object is built from it before the
			// field is replaced.
			bmpImageBuilding = new Bitmap(fileNameImage);
			nameToExport = nameExport;
			pathDirectory = pathName;
			descricaoEdificio = description;
			BaseOrtonormal baseOrtonormal = new BaseOrtonormal();
			MudancaDeBaseOrtonormal m_padrao = new MudancaDeBaseOrtonormal(baseOrtonormal.eixoX, baseOrtonormal.eixoY, baseOrtonormal.eixoZ);
			m_padrao.RotateXY(-20);
			dims = dimsBuilding.Clone();
			imageBuilding3D = new ObjetoUnidimensional(bmpImageBuilding, dims);
			// imageBuilding3D is passed by ref, so Nivela may change or replace it.
			bmpImageBuilding = new Bitmap(NivelamentoObjeto3D.Nivela(ref imageBuilding3D, m_padrao));
		}
		public void ExportImage()
		{
			string pathNew = pathDirectory + "/" + nameToExport;
			if(!Directory.Exists(pathNew))
			{
				Directory.CreateDirectory(pathNew);
			}
			// For the test scenario this gives imagesObjeto/mercadinho/mercadinho.png, with the
			// config named mercadinho.txt given the same folder.
			string fileToSave = pathNew + "/" + nameToExport + ".png";
			FileStream fs = new FileStream(fileToSave, FileMode.Create, FileAccess.Write);
			bmpImageBuilding.Save(fs, ImageFormat.Png);
			fs.Close();
			fs.Dispose();
			ConfigFile configFile = new ConfigFile(nameToExport + ".txt",pathNew);
			// "N0" drops decimals and adds group separators by culture, so 35 gives "35".
			configFile.ADD("dimsX", dims.X.ToString("N0"));
			configFile.ADD("dimsY", dims.Y.ToString("N0"));
			configFile.ADD("dimsZ", dims.Z.ToString("N0"));
			configFile.ADD("descricao", descricaoEdificio.ToString());
			configFile.SAVE();
		}
		public class Testes
		{
			BuildingImage imageBuilding1;
			public Testes()
			{
				CenarioConstrucaoImagemEdificio();
			}
			private void CenarioConstrucaoImagemEdificio()
			{
				string input = "imagesItens/building572896.png";
				BuildingImage building1 = new BuildingImage(input, "imagesObjeto", "mercadinho", new MyVetor(35,35,35),"um edificio onde se compra e vende recursos como alimentos, eletronicos, etc...");
				building1.ExportImage();

			}
			/// <summary>
			/// Nothing in Testes calls this. When run, it shows the image in a modal 800x800
			/// window, drawn at (300, 200) by WndTestes_Paint.
			/// </summary>
			private void CenarioVisualizacaoImagemEdificio()
			{
				string input = "imagesItens/building572896.png";
				imageBuilding1 = new BuildingImage(input, "imagesObjeto", "mercadinho", new MyVetor(80, 80, 80), "um edificio onde se compra e vende recursos como alimentos, eletronicos, etc...");
				Form wndTestes = new Form() { Size = new Size(800, 800), Location = new Point(50, 50) };
				wndTestes.Paint += WndTestes_Paint;
				wndTestes.ShowDialog();
			}

			private void WndTestes_Paint(object sender, PaintEventArgs e)
			{
				if (imageBuilding1 != null && imageBuilding1.bmpImageBuilding != null)
				{
					e.Graphics.Clear(Color.Wheat);
					e.Graphics.DrawImage(imageBuilding1.bmpImageBuilding, 300, 200);
				}
			}
		}
	}
}
