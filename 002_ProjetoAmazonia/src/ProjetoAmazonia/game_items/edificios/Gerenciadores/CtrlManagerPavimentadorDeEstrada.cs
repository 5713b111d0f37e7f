/*
 * Drives an interactive road-paving tool on an isometric city view. The constructor hooks
 * mouse-move and double-click handlers on the view and reserves one image slot for a preview.
 * Moving the mouse snaps the cursor to a grid tile and previews either a start marker or a road. A
 * left double-click first fixes the start, then builds the road, charges stone and starts a new
 * preview slot. A right double-click or a shortage of stone unhooks the handlers and ends paving.
 */
using ProjetoJogoIsometrico1.Views;
using MyGameOfResources3_0.main.City;
using ProjetoAmazonia.Utils;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using ProjectAuxProcessingImagesGameResources.images;
using RenderGDIFast.main;
using ProjectRecursos.main;
using ProjetoAmazonia.Views;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace ProjetoAmazonia.game_items.edificios.Gerenciadores
{
    public class CtrlManagerPavimentadorDeEstrada
    {
        /// <summary>
        /// Shared with the handlers; its image list, road list and messages are all changed in
        /// place.
        /// </summary>
        private View3D view;
        private MyVetor posicaoInicioEstrada;
        private MyVetor posicaoFimEstrada;
        /// <summary>
        /// Grid tile indices, written by FindVectorsRoad; the start pair is fixed once
        /// isComecoEstrada is true.
        /// </summary>
        private int index_X_InicioEstrada;
        private int index_Y_InicioEstrada;
        private int index_X_FimEstrada;
        private int index_Y_FimEstrada;
        private MyVetor posicaoAtualEstrada;
        /// <summary>
        /// False until the first left double-click; it decides whether FindVectorsRoad writes the
        /// start or the end indices.
        /// </summary>
        private bool isComecoEstrada;
        private FastBitmapGDI imageControlEstrada;
        /// <summary>
        /// Slot in view.images that holds the preview; it is looked up again before use because
        /// other entries may shift it.
        /// </summary>
        private int indexImageControl;
        private RoadImage umaEstrada;
        /// <summary>
        /// Static, so every instance shares a single transform.
        /// </summary>
        private static MyTransformacaoIsometrica isometrica = new MyTransformacaoIsometrica();

        public Resource CustoConstrucaoEstrada { get; set; }

        public CtrlManagerPavimentadorDeEstrada(View3D _view)
        {
            // Handlers are registered here and removed on a right double-click or a stone
            // shortage.
            view = _view;
            view.handlersMove.Add(MouseMove);
            view.handlerDoubleClick.Add(MouseDoubleClick);
            // Blank placeholder whose slot MouseMove and BUILD_ROAD later overwrite.
            imageControlEstrada = new FastBitmapGDI(new Bitmap(200,200), 0, 0);
            imageControlEstrada.name = "sobre construcao";
            indexImageControl = view.images.Count;
            view.images.Add(imageControlEstrada);
        }

        public void MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (isComecoEstrada == false)
                {
                    isComecoEstrada = true;
                    // posicaoAtualEstrada already holds the snapped tile vector from the last
                    // MouseMove.
                    this.posicaoInicioEstrada = posicaoAtualEstrada.Clone();
                    return;
                }
                if (isComecoEstrada == true)
                {
                    // A build refused for lack of stone has already ended paving.
                    if (!BUILD_ROAD(true))
                        return;
                    // The built road stays in this slot for good, so a fresh placeholder is
                    // appended below for the next preview.
                    this.view.images[this.indexImageControl].name = "estrada";
                    view.estradas.Add(umaEstrada);
                    this.imageControlEstrada = new FastBitmapGDI(new Bitmap(200, 200), 0, 0);
                    this.indexImageControl = view.images.Count;
                    view.images.Add(imageControlEstrada);

                    // When the road ran toward higher indices, its far end becomes the next start
                    // so paving continues from there; for example, start (3,5) and end (3,9) give
                    // a new start of (3,9).
                    if ((index_X_InicioEstrada < index_X_FimEstrada)
                    || (index_Y_InicioEstrada < index_Y_FimEstrada))
                    {
                        this.posicaoInicioEstrada = this.posicaoFimEstrada.Clone();
                        this.posicaoFimEstrada = null;
                        swap(ref this.index_X_InicioEstrada, ref this.index_X_FimEstrada);
                        swap(ref this.index_Y_InicioEstrada, ref this.index_Y_FimEstrada);
                    }

                    isComecoEstrada = true;
                    return;
                }
            }
            else
            if (e.Button == MouseButtons.Right)
            {
                // Ends the tool without building anything.
                view.handlersMove.Remove(MouseMove);
                view.handlerDoubleClick.Remove(MouseDoubleClick);
            }
        }

        /// <summary>
        /// Swaps two ints in place; it is used both on locals and on the index fields.
        /// </summary>
        private void swap(ref int x, ref int y)
        {
            int temp = x;
            x = y;
            y = temp;
        }

        /// <summary>
        /// Runs on every mouse move while dragging as well as on the double-click, so the stone
        /// check happens during the preview too; the stone is debited only on the double-click.
        /// Returns false when the stone is short and nothing was built.
        /// </summary>
        private bool BUILD_ROAD(bool debita)
        {
            // Entries removed from or added to the list may have moved the preview, so its slot is
            // found again.
            indexImageControl = view.images.IndexOf(imageControlEstrada);
            int INI_X, INI_Y;
            int FIM_X, FIM_Y;
            Point p1 = new Point(index_X_InicioEstrada, index_Y_InicioEstrada);
            Point p2 = new Point(index_X_FimEstrada, index_Y_FimEstrada);
            
            INI_X = p1.X;
            INI_Y = p1.Y;

            FIM_X = p2.X;
            FIM_Y = p2.Y;

            // Only one axis changes, because FindVectorsRoad keeps the end on the start's row or
            // column, so swapping both pairs orders the road from low to high indices.
            if ((p2.X - p1.X < 0)
                || (p2.Y - p1.Y < 0))
            {

                swap(ref INI_X, ref FIM_X);
                swap(ref INI_Y, ref FIM_Y);
            }

            double pedras = UtilAmazonia.GetResource("pedra");
            // The cost is the tile count along the single axis; for example, start (7,2) and end
            // (3,2) are swapped to (3,2)-(7,2), giving a cost of 4.
            int custo = (FIM_X - INI_X) + (FIM_Y - INI_Y);
            if (pedras < custo)
            {
                this.view.mensagens.ClearMessages();
                this.view.mensagens.SendMessage("voce nao tem pedras suficientes para esta pavimentacao. operação cancelada.");
                view.handlersMove.Remove(MouseMove);
                view.handlerDoubleClick.Remove(MouseDoubleClick);                
                // Drops the preview so no half-built road stays on screen.
                view.images.Remove(this.imageControlEstrada);
                return false;
            }
            else if (debita)
            {
                UtilAmazonia.ResourceDebita("pedra",custo);
                UtilAmazonia.AtualizaCtrlInventario(view);
                this.view.mensagens.ClearMessages();
                this.view.mensagens.SendMessage("construcao feita, a um custo de: x" + custo.ToString() + " pedras.");
            }
            
            this.view.Refresh();

            // Ordered endpoints, so RoadImage is always given the lower-index tile first.
            p1 = new Point(INI_X, INI_Y);
            p2 = new Point(FIM_X, FIM_Y);

            umaEstrada = new RoadImage(p1, p2, false, view.grid);

            // The road bitmap is anchored at the start tile's grid vector.
            MyVetor pos = view.grid.vectorsGrid[p1.X, p1.Y];
            FastBitmapGDI imageConstrucaoRoad = 
                new FastBitmapGDI(umaEstrada.imageRoadBitmap, pos.X, pos.Y);
            imageConstrucaoRoad.SetPos3d(pos);
            imageConstrucaoRoad.AsANormalImage();
            imageConstrucaoRoad.name = "estradaConstruido";            
            // Replaces the preview in its existing slot, so the list never gains more than one
            // preview entry.
            this.view.images[this.indexImageControl] = imageConstrucaoRoad;
            // Tracks the replacement so the next IndexOf call finds it.
            imageControlEstrada = imageConstrucaoRoad;
            this.view.Refresh();
            return true;
        }

        public void MouseMove(object sender, MouseEventArgs e)
        {
            indexImageControl = view.images.IndexOf(imageControlEstrada);
            // The raw location is taken first; FindVectorsRoad then overwrites it with the snapped
            // tile vector.
            this.posicaoAtualEstrada = UtilAmazonia.GetLocation(e.X, e.Y, 0, false, view);
            FindVectorsRoad(view.grid, this.posicaoAtualEstrada);

            // Before a start exists, a red dot marks the tile the start would snap to.
            if (isComecoEstrada == false)
            {
                this.posicaoInicioEstrada = this.posicaoAtualEstrada.Clone();
                var posicaoEstradaImageControle = isometrica.GetPonto2D(posicaoInicioEstrada);
                // A 15x15 bitmap holding a 10x10 ellipse at its top-left corner.
                Bitmap alertBitmap = new Bitmap(15, 15);
                Graphics g = Graphics.FromImage(alertBitmap);
                SolidBrush sb = new SolidBrush(Color.Red);
                g.FillEllipse(sb, 0, 0, 10, 10);
                imageControlEstrada =
                new FastBitmapGDI(alertBitmap, posicaoEstradaImageControle.X, posicaoEstradaImageControle.Y);
                imageControlEstrada.name = "estrada";
                imageControlEstrada.AsANormalImage();
                imageControlEstrada.SetPos3d(posicaoInicioEstrada);

                view.images[indexImageControl] = imageControlEstrada;
                view.Refresh();
            }


            // Once the start is fixed, every move previews the road, and the stone check runs
            // without debiting.
            if (isComecoEstrada == true && this.posicaoAtualEstrada != null)
            {
                this.posicaoFimEstrada = this.posicaoAtualEstrada.Clone();
                PointF p1 = FromVetorToPointF(this.posicaoFimEstrada);
                PointF p2 = FromVetorToPointF(this.posicaoInicioEstrada);

                BUILD_ROAD(false);

                view.Refresh();
            }

        }

        private PointF FromVetorToPointF(MyVetor vetor3D)
        {
            // Projects the 3D vector to screen space using the shared isometric transform.
            MyVetor vetor2D = isometrica.GetPonto2D(vetor3D);
            return new PointF((float)vetor2D.X, (float)vetor2D.Y);
        }
        
        /// <summary>
        /// Snaps the cursor to the nearest grid tile and stores its indices as the start, or, once
        /// started, as the end. After the start is fixed, only tiles sharing its column or row
        /// qualify, which keeps the road on one axis.
        /// </summary>
        private void FindVectorsRoad(GridCityImage grid,MyVetor vector3d)
        {
            // Sentinel best match; any tile nearer to the cursor than this point replaces it.
            MyVetor vectorAux = new MyVetor(-1, -1, -1);

            // Brute-force scan over all sizeCityX by sizeCityY tiles; the nearest qualifying tile
            // wins.
            for (int y = 0; y < grid.sizeCityY; y++)
            {
                for (int x = 0; x < grid.sizeCityX; x++)
                {
                    if (MyVetor.Sub(grid.vectorsGrid[x, y], vector3d).Module() <
                            MyVetor.Sub(vectorAux, vector3d).Module())
                    {
                        if (!isComecoEstrada)
                        {
                            this.index_X_InicioEstrada = x;
                            this.index_Y_InicioEstrada = y;
                            vectorAux = grid.vectorsGrid[x, y].Clone();
                        }
                        else
                        if (x == index_X_InicioEstrada
                                || ( y == index_Y_InicioEstrada))
                        {
                            this.index_X_FimEstrada = x;
                            this.index_Y_FimEstrada = y;
                            vectorAux = grid.vectorsGrid[x, y].Clone();
                        }
                    }
                }
            }
            // The caller gets the snapped tile vector, or a copy of the sentinel when no tile
            // qualified.
            this.posicaoAtualEstrada = vectorAux.Clone();
        }

        /// <summary>
        /// Manual visual scenario that builds a 10x10 grid view, attaches the paving tool and runs
        /// the view loop.
        /// </summary>
        public class Testes
        {
            public Testes()
            {
                CenarioVisualizacaoGerenciadorDeEstradas();
            }
            private void CenarioVisualizacaoGerenciadorDeEstradas()
            {
                ViewCidade viewCidade = new ViewCidade();
                GridCityImage.instance().BuildGridGround(35, 25, 10, 10);
                viewCidade.view.grid = GridCityImage.instance();
                // Set after BuildGridGround so the scan in FindVectorsRoad covers 10x10 tiles.
                viewCidade.view.grid.sizeCityX = 10;
                viewCidade.view.grid.sizeCityY = 10;

                FastBitmapGDI fastBitmapGDI =
                    UtilAmazonia.BuildGrid(viewCidade.view, new MyVetor(new double[3]), 10, 10);

                viewCidade.view.images.Add(fastBitmapGDI);
                
                // The tool works only through the handlers its constructor registers, so no
                // further reference is needed.
                var gerenciador = new CtrlManagerPavimentadorDeEstrada(viewCidade.view);

                viewCidade.view.Show();
                viewCidade.view.Loop();
            }
        }
    }
}
