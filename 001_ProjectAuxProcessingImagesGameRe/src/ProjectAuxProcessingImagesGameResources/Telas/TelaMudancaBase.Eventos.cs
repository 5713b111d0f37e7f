/*
 * Handles every user action on the base-change screen: wheel rotation over the three plane labels,
 * LOAD and SAVE of the object, reset, saving and loading the orthonormal base, XZ levelling,
 * dimension changes and typed total angles. Most handlers follow one path: check that an object is
 * loaded, replace objetoCurrente with a fresh clone of objetoOriginal, apply one transform (Nivela
 * with a MudancaDeBaseOrtonormal, NivelaXZ or Resize), store the result in imageCurrente, then
 * call Refresh so the Paint handler redraws. Because each transform starts from the original,
 * effects never stack on pixels. Only baseOrtonormal (rotation) and dimensoesObjetoCurrente (size)
 * carry state from one call to the next. LOAD or the icon callback must set objetoOriginal before
 * any transform can run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using classeObjeto3dTestes;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using ProjectAuxProcessingImagesGameResources.util;
using System.Linq;
using System.IO;
using System.Drawing.Imaging;

namespace ProjectAuxProcessingImagesGameResources.Telas
{
    public partial class TelaMudancaBase : Form
    {
        #region botoes shortcut para rotacionar planos de nivelos
        /// <summary>
        /// Turns one wheel notch into a fixed angle step, finds which rotation label is under the
        /// cursor, and rotates the stored base in that plane by the step. A wheel event outside all
        /// three labels does nothing. The areas are tested YZ, then XZ, then XY, so only the first
        /// hit is handled.
        /// </summary>
        private void TelaMudancaBase_MouseWheel(object sender, MouseEventArgs e)
        {
            // dir takes only the sign of Delta, so notch size does not matter: Delta 120 gives 0.2
            // and Delta -240 gives -0.2.
            double dir = INC_ANGLE* ((double)e.Delta / Math.Abs(e.Delta));
            //tratando locais para saber se mouse se posicionou em algum dos botoes

            float grpX = grpBxRotacao.Location.X;
            // The label positions are relative to grpBxRotacao, so the group offset is added to
            // move them into form coordinates, the same space as posMouse.
            float grpY = grpBxRotacao.Location.Y;
            // The wheel reaches the form from the control that has the focus, so the cursor is
            // read in form coordinates here rather than taken from e.Location.
            Point posMouse = this.PointToClient(Cursor.Position);

            // Hit area for the XY label in form coordinates: group origin plus label offset.
            RectangleF areaMouseWheelXY = new RectangleF(
                grpX + lblRotacaoXY_WheelMouse.Location.X,
                grpY + lblRotacaoXY_WheelMouse.Location.Y,
                lblRotacaoXY_WheelMouse.Size.Width,
                lblRotacaoXY_WheelMouse.Size.Height);

            RectangleF areaMouseWheelXZ = new RectangleF(
                grpX + lblRotacaoXZ_wheelMouse.Location.X,
                grpY + lblRotacaoXZ_wheelMouse.Location.Y,
                lblRotacaoXY_WheelMouse.Size.Width,
                lblRotacaoXY_WheelMouse.Size.Height);

            RectangleF areaMouseWheelYZ = new RectangleF(
                grpX + lblRotacaoYZ_wheelMouse.Location.X,
                grpY + lblRotacaoYZ_wheelMouse.Location.Y,
                lblRotacaoXY_WheelMouse.Size.Width,
                lblRotacaoXY_WheelMouse.Size.Height);

            
            //hitTests
            if (areaMouseWheelYZ.Contains(posMouse))
            {
                // Checked before anything else, so the base is not touched when no object exists.
                if (objetoCurrente == null)
                {
                    MessageBox.Show("por favor, carregue primeiro algum objeto, com LOAD botão");
                    return;
                }

                // Working copy built from the stored axes; the step is applied to it and then
                // written back.
                MudancaDeBaseOrtonormal mudBase = new MudancaDeBaseOrtonormal(
                    baseOrtonormal.eixoX,
                    baseOrtonormal.eixoY,
                    baseOrtonormal.eixoZ);

                // Text that is not a number is refused before the object is touched.
                if (!double.TryParse(txtBxTotalAngleYZ.Text, out double angleSoFar)) { MessageBox.Show("valor do angulo total, invalido"); return; }
                // Restart from the unmodified object, so the new base is applied once to clean
                // pixels and not on top of the previous rotated result.
                objetoCurrente =objetoOriginal.Clone();
                // The box keeps the running total: from 0, two notches up make it 0.4 and one
                // notch down then brings it to 0.2.
                angleSoFar += dir;
                txtBxTotalAngleYZ.Text = angleSoFar.ToString();
                // Rotate by the single step only. The stored base already holds the earlier steps,
                // so the rotation accumulates there.
                mudBase.RotateYZ(dir);

                // Write the rotated axes back, so the next wheel step, a typed total or SAVE BASE
                // starts from them.
                baseOrtonormal.eixoX = mudBase.eixoX.Clone();
                baseOrtonormal.eixoY = mudBase.eixoY.Clone();
                baseOrtonormal.eixoZ = mudBase.eixoZ.Clone();

                // Nivela maps the fresh clone through the new base, and its returned image becomes
                // imageCurrente, which Paint draws at (100,300).
                imageCurrente = NivelamentoObjeto3D.Nivela(ref objetoCurrente, mudBase);
                this.Refresh();
            }
            else if (areaMouseWheelXZ.Contains(posMouse))
            {
                if (objetoCurrente == null)
                {
                    MessageBox.Show("por favor, carregue primeiro algum objeto, com LOAD botão");
                    return;
                }

                // Same sequence as the YZ branch: copy base, parse total, restart object, add
                // step, rotate in XZ, store axes, apply.
                MudancaDeBaseOrtonormal mudBase = new MudancaDeBaseOrtonormal(
                    baseOrtonormal.eixoX,
                    baseOrtonormal.eixoY,
                    baseOrtonormal.eixoZ);

                if (!double.TryParse(txtBxTotalAngleXZ.Text, out double angleSoFar)) { MessageBox.Show("valor do angulo total, invalido"); return; }
                objetoCurrente = objetoOriginal.Clone();
                angleSoFar += dir;
                txtBxTotalAngleXZ.Text = angleSoFar.ToString();
                mudBase.RotateXZ(dir);

                baseOrtonormal.eixoX = mudBase.eixoX.Clone();
                baseOrtonormal.eixoY = mudBase.eixoY.Clone();
                baseOrtonormal.eixoZ = mudBase.eixoZ.Clone();

                imageCurrente = NivelamentoObjeto3D.Nivela(ref objetoCurrente, mudBase);

                this.Refresh();
            }
            else if (areaMouseWheelXY.Contains(posMouse))
            {
                if (objetoCurrente == null)
                {
                    MessageBox.Show("por favor, carregue primeiro algum objeto, com LOAD botão");
                    return;
                }

                // Same sequence as the YZ branch, rotating in the XY plane.
                MudancaDeBaseOrtonormal mudBase = new MudancaDeBaseOrtonormal(
                    baseOrtonormal.eixoX,
                    baseOrtonormal.eixoY,
                    baseOrtonormal.eixoZ);

                if (!double.TryParse(txtBxTotalAngleXY.Text, out double angleSoFar)) { MessageBox.Show("valor do angulo total, invalido"); return; }
                objetoCurrente = objetoOriginal.Clone();
                angleSoFar += dir;
                txtBxTotalAngleXY.Text = angleSoFar.ToString();
                mudBase.RotateXY(dir);

                baseOrtonormal.eixoX = mudBase.eixoX.Clone();
                baseOrtonormal.eixoY = mudBase.eixoY.Clone();
                baseOrtonormal.eixoZ = mudBase.eixoZ.Clone();

                imageCurrente = NivelamentoObjeto3D.Nivela(ref objetoCurrente, mudBase);
                this.Refresh();
            }
        }

        #endregion

        #region botoes de LOAD SAVE
        /// <summary>
        /// Loads a PNG as a new object. All three dimension fields must be non-zero; cancelling the
        /// dialog changes nothing.
        /// </summary>
        private void btnLOAD_Click(object sender, EventArgs e)
        {
            if ((numbUDdimensaoX.Value == 0) || (numbUDDimensaoY.Value == 0) || (numDbDimensaoZ.Value==0))
            {
                MessageBox.Show("preencha todos campos de dimensoes do objeto, para carregar um novo objeto");
                return;
            }

            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "PNG|*.png";
            DialogResult drs = open.ShowDialog();

            if(drs == DialogResult.OK)
            {
                // Fresh vector from the fields; the ValueChanged handlers later edit its
                // components in place.
                dimensoesObjetoCurrente = new MyVetor(new double[] {
                    (double)numbUDdimensaoX.Value,
                    (double)numbUDDimensaoY.Value,
                    (double)numDbDimensaoZ.Value});

                fileNameObjeto3D = open.FileName;                
                // Two separate objects come from the same file. objetoOriginal stays untouched as
                // the source of every later clone, and objetoCurrente is the one transformed and
                // drawn.
                objetoCurrente = new ObjetoUnidimensional(fileNameObjeto3D,dimensoesObjetoCurrente);
                objetoOriginal = new ObjetoUnidimensional(fileNameObjeto3D, dimensoesObjetoCurrente);
                // Only the current object builds its image here.
                objetoCurrente.BuildImage();

                // imageCurrente starts as the raw file bitmap until a transform replaces it.
                imageCurrente = new Bitmap(fileNameObjeto3D);
                this.Refresh();                
            }
        }

        /// <summary>
        /// Saves the current object as a building in the project. The checks run in order (name,
        /// dimensions, loaded objects), and each failure shows a message and returns. Any exception
        /// while writing is caught and shown instead of propagating.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                //objetivo aqui salvar um edificio, mas ambientado em principio em um 
                //dos projetos em edicao. uma opcao e criar uma pasta caminhos dentro do projeto
                //e a guarda nela akele edificio e seus atributos salvos em arquivos de texto

                if ((txtNomeEdificio.Text == null) || (txtNomeEdificio.Text == ""))
                {
                    MessageBox.Show("por favor, entre com o nome deste objeto em edicao");
                    return;
                }

                //confere dimensoes
                if ((numbUDdimensaoX.Value == 0) || (numbUDDimensaoY.Value == 0) || (numDbDimensaoZ.Value == 0))
                {
                    MessageBox.Show("preencha todos campos de dimensoes do objeto, para carregar um novo objeto");
                    return;
                }

                //confere se objetos estao validos
                if ((objetoCurrente == null)||(objetoCurrente.imageOut==null)|| (objetoOriginal==null)|| (objetoOriginal.imageOut== null))
                {
                    MessageBox.Show("carregue um objeto com o botão LOAD");
                    return;
                }

                // Dimensions are re-read from the fields, so the saved values match what is shown.
                dimensoesObjetoCurrente = new MyVetor(new double[] {
                    (double)numbUDdimensaoX.Value,
                    (double)numbUDDimensaoY.Value,
                    (double)numDbDimensaoZ.Value});

                // Returns the building's own folder in the project (buildings/<name>/, where
                // ItemProjeto reads items back). The text file and the PNG are both written there.
                string pathTarget = projetoCurr.SAVE("buildings/" + txtNomeEdificio.Text, txtNomeEdificio.Text);

                // Attributes are taken from the properties control at save time.
                propriedadesRPG = ctrlProps.caracteristicas;

                ConfigFile configFile = new ConfigFile(txtNomeEdificio.Text + ".txt", pathTarget);

                // The text file is written only when at least one attribute exists; the PNG below
                // is written either way.
                if(propriedadesRPG!=null && propriedadesRPG.atributos!=null && propriedadesRPG.atributos.Count > 0)
                {
                    // Fixed keys come first (the PNG path and the three dimensions), then one line
                    // per attribute.
                    configFile.ADD("path name", pathTarget + "/" + txtNomeEdificio.Text + ".png");
                    configFile.ADD("dimX", dimensoesObjetoCurrente.X.ToString());
                    configFile.ADD("dimY", dimensoesObjetoCurrente.Y.ToString());
                    configFile.ADD("dimZ",dimensoesObjetoCurrente.Z.ToString());

                    //escreve todos atributos do edificio
                    for (int i = 0; i < propriedadesRPG.atributos.Count; i++)
                    {
                        // atributos and valores are read as parallel lists by index, so valores
                        // needs at least as many entries as atributos.
                        configFile.ADD(propriedadesRPG.atributos[i], propriedadesRPG.valores[i]);
                    }

                    configFile.SAVE();
                }
                
                // The folder must exist before the PNG stream is opened.
                if(!Directory.Exists(pathTarget)) Directory.CreateDirectory(pathTarget);
                pathTarget = pathTarget + "/" + txtNomeEdificio.Text + ".png";

                // FileMode.Create overwrites any PNG of the same name.
                FileStream fs = new FileStream(pathTarget, FileMode.Create, FileAccess.Write);
                // Writes the transformed output image, not the file that was loaded.
                objetoCurrente.imageOut.Save(fs, ImageFormat.Png);
                fs.Close();
                fs.Dispose();

                //reset estado
                numbUDdimensaoX.Value = 0;
                // Each zeroing that changes a field fires that field's ValueChanged handler,
                // which, with an object loaded, clones and resizes it using the zeroed dimension.
                // The zeros also make LOAD and SAVE refuse until new dimensions are entered.
                numbUDDimensaoY.Value = 0;
                numDbDimensaoZ.Value = 0;
                txtNomeEdificio.Text = "";

                // pathTarget now holds the PNG path, and that is what is reported.
                MessageBox.Show("objeto 3D salvo em:  " + pathTarget);
            }
            catch (Exception exc)
            {
                MessageBox.Show("ocorreu uma falha no processamento de salvar o objeto\nMensagem de erro\n"+exc.Message);
            }           
        }
        #endregion

        #region reset e save da base ortonormal
        /// <summary>
        /// Restores the object from objetoOriginal and rebuilds its image. The stored base and the
        /// angle boxes are not reset.
        /// </summary>
        private void btnResetObjeto_Click(object sender, EventArgs e)
        {
            if(objetoOriginal!=null)
            {
                objetoCurrente = objetoOriginal.Clone();
                objetoCurrente.BuildImage();

                //reset dos campos
                numbUDdimensaoX.Value = 30;
                // Setting the fields to 30 fires the ValueChanged handler of each field not
                // already at 30. That handler replaces objetoCurrente with a clone resized to the
                // new dimensions, so the object shown ends at those sizes.
                numbUDDimensaoY.Value = 30;
                numDbDimensaoZ.Value = 30;
                
                MessageBox.Show("objeto resetado, voltado a condicao de nao modificacoes");
                this.Refresh();
            }
            else
            {
                MessageBox.Show("nenhum objeto carregado ainda");
            }
        }

        /// <summary>
        /// Writes the three axes of the stored base to baseOrtonormal.txt in the working directory,
        /// one key per axis, in the x;y;z form that btnLoadBase_Click reads back.
        /// </summary>
        private void btnSaveBaseOrtonormal_Click(object sender, EventArgs e)
        {
            //salva vetores unitarios de mudanca de base em arquivo de texto
            if (baseOrtonormal != null)
            {
                string path = Directory.GetCurrentDirectory();
                ConfigFile configFile = new ConfigFile("baseOrtonormal.txt", path);

                // FormatMyVector and FormatMyVectorRead both use the current culture for numbers.
                // The semicolon keeps the parts apart even where the decimal separator is a comma.
                configFile.ADD("eixoX", FormatMyVector(baseOrtonormal.eixoX));
                configFile.ADD("eixoY", FormatMyVector(baseOrtonormal.eixoY));
                configFile.ADD("eixoZ", FormatMyVector(baseOrtonormal.eixoZ));

                configFile.SAVE();
                MessageBox.Show("base ortonormal salva.");
            }
            else
            {
                MessageBox.Show("Não há base ortonormal a salvar");
            }
        }

        /// <summary>
        /// Replaces the stored base with the one in baseOrtonormal.txt and applies it to a fresh
        /// clone of the original object. A loaded object and image are required first. A missing
        /// key throws KeyNotFoundException from the dictionary, and it is shown by the catch like
        /// any other failure.
        /// </summary>
        private void btnLoadBase_Click(object sender, EventArgs e)
        {
            if ((objetoCurrente == null)|| (imageCurrente == null))
            {
                MessageBox.Show("por favor, carregue primeiro um arquivo de imagem isometrica");
                return;
            }

            try
            {
                string path = Directory.GetCurrentDirectory();
                ConfigFile configFile = new ConfigFile("baseOrtonormal.txt", path);
                Dictionary<string, string> dicParams = configFile.READ();

                // A new base object is built from the file; the angle total boxes keep whatever
                // they showed.
                baseOrtonormal = new BaseOrtonormal();
                baseOrtonormal.eixoX = FormatMyVectorRead(dicParams["eixoX"]);
                baseOrtonormal.eixoY = FormatMyVectorRead(dicParams["eixoY"]);
                baseOrtonormal.eixoZ = FormatMyVectorRead(dicParams["eixoZ"]);

                // Applied once to the unmodified object, as in the wheel handler.
                objetoCurrente = objetoOriginal.Clone();
                MudancaDeBaseOrtonormal mudBase = new MudancaDeBaseOrtonormal(
                    baseOrtonormal.eixoX,
                    baseOrtonormal.eixoY,
                    baseOrtonormal.eixoZ);

                imageCurrente = NivelamentoObjeto3D.Nivela(ref objetoCurrente, mudBase);

                MessageBox.Show("base ortonormal carregado");
                this.Refresh();
            }
            catch(Exception exc)
            {
                MessageBox.Show("ocorreu um erro ao carregar a base ortonormal de um arquivo. Mensagem de erro:  " + exc.Message);
            }
        }

        /// <summary>
        /// Levels the object against the XZ plane by the typed angle, starting from a fresh clone
        /// of the original. Only NivelaXZ is used, so the stored base is neither read nor changed.
        /// </summary>
        private void btnNivela_Click(object sender, EventArgs e)
        {
            try
            {
                //confere angulo de nivelamento
                if ((txtBxAnguloNivelamento.Text == null) || (txtBxAnguloNivelamento.Text == ""))
                {
                    MessageBox.Show("por favor, entre com um angulo de nivelamento, proximo a este botao");
                    return;
                }

                double anguloNivelamento;
                if(!double.TryParse(txtBxAnguloNivelamento.Text, out anguloNivelamento))
                {
                    MessageBox.Show("valor do angulo de nivelamento, invalido");
                    return;
                }

                // The typed angle is negated before use: typing 25 passes -25 to NivelaXZ, the
                // same value the Testes scenario uses.
                double angleVertical = -anguloNivelamento;

                //aplica o nivelamento no objeto
                if (objetoOriginal == null)
                {
                    MessageBox.Show("ocorreu um erro, objeto sem modificacoes esta sem conteudo");
                    return;
                }

                objetoCurrente = objetoOriginal.Clone();
                imageCurrente = NivelamentoObjeto3D.NivelaXZ(ref objetoCurrente, angleVertical);
                // The message shows the typed angle, not the negated one.
                MessageBox.Show("nivelamento com plano XZ nivelado\ne rotacionado para:  " + anguloNivelamento.ToString() + "  feito.");

                this.Refresh();
            }
            catch(Exception exc)
            {
                MessageBox.Show("ocorreu um erro no processo de nivelamento\nmensagem de erro:\n" + exc.Message);
            }
        }
        #endregion

        #region eventos de mudanca de valores

        /// <summary>
        /// Resizes along X, starting from the unmodified object. The field value goes into the
        /// shared dimension vector, then a fresh clone of objetoOriginal is resized with all three
        /// components. Because the start is the original, any rotation or levelling shown before is
        /// dropped.
        /// </summary>
        private void numbUDdimensaoX_ValueChanged(object sender, EventArgs e)
        {
            //primeiro precisa ser existir objeto original
            try
            {
                // With no object loaded only this message appears. That includes the form's Load
                // handler changing a field before an object exists.
                if (objetoOriginal == null)
                {
                    MessageBox.Show("carregue primeiro um objeto com o botão LOAD");
                    return;
                }

                // Edits the vector in place, so the other two components keep their last values.
                dimensoesObjetoCurrente.X = (double)numbUDdimensaoX.Value;
                objetoCurrente = objetoOriginal.Clone();
                main.FuncionalidadesObjeto3D.Resize(objetoCurrente, dimensoesObjetoCurrente);
                // imageCurrente follows the resized object's output image.
                imageCurrente = objetoCurrente.imageOut;
                this.Refresh();
            }
            catch(Exception exc)
            {
                MessageBox.Show("ocorreu uma falha no processamento de mudanca de\n dimensao X. Mensagem de erro:\n" + exc.Message);
            }
        }

        /// <summary>
        /// Same as the X handler, for the Y component.
        /// </summary>
        private void numbUDDimensaoY_ValueChanged(object sender, EventArgs e)
        {
            //primeiro precisa ser existir objeto original
            try
            {
                if (objetoOriginal == null)
                {
                    MessageBox.Show("carregue primeiro um objeto com o botão LOAD");
                    return;
                }

                dimensoesObjetoCurrente.Y = (double)numbUDDimensaoY.Value;
                objetoCurrente = objetoOriginal.Clone();
                main.FuncionalidadesObjeto3D.Resize(objetoCurrente, dimensoesObjetoCurrente);
                imageCurrente = objetoCurrente.imageOut;
                this.Refresh();
            }
            catch (Exception exc)
            {
                MessageBox.Show("ocorreu uma falha no processamento de mudanca de\n dimensao Y. Mensagem de erro:\n" + exc.Message);
            }
        }

        /// <summary>
        /// Same as the X handler, for the Z component.
        /// </summary>
        private void numbUDDimensoesZ_ValueChanged(object sender, EventArgs e)
        {
            //primeiro precisa ser existir objeto original
            try
            {
                if (objetoOriginal == null)
                {
                    MessageBox.Show("carregue primeiro um objeto com o botão LOAD");
                    return;
                }

                dimensoesObjetoCurrente.Z = (double)numDbDimensaoZ.Value;
                objetoCurrente = objetoOriginal.Clone();
                main.FuncionalidadesObjeto3D.Resize(objetoCurrente, dimensoesObjetoCurrente);
                imageCurrente = objetoCurrente.imageOut;
                this.Refresh();
            }
            catch (Exception exc)
            {
                MessageBox.Show("ocorreu uma falha no processamento de mudanca de\n dimensao Z. Mensagem de erro:\n" + exc.Message);
            }
        }

        /// <summary>
        /// On Enter, applies the typed XZ total as one rotation; other keys are ignored. The
        /// working base keeps the stored Y axis but rebuilds X and Z from (1,0,0) and (0,0,1). So
        /// those two axes come from the typed angle alone, not from their stored values.
        /// </summary>
        private void txtBxTotalAngleXZ_KeyDown(object sender, KeyEventArgs e)
        {
            if (baseOrtonormal == null) return;

            if (e.KeyCode == Keys.Return)
            {
                MudancaDeBaseOrtonormal mudBase = new MudancaDeBaseOrtonormal(
                    new MyVetor(new double[] { 1, 0, 0 }),
                    baseOrtonormal.eixoY,
                    new MyVetor(new double[] { 0, 0, 1 }));

                if (objetoCurrente == null)
                {
                    MessageBox.Show("por favor, carregue primeiro algum objeto, com LOAD botão");
                    return;
                }

                // The typed total is applied as one rotation, not added to the existing one. Text
                // that is not a number is refused before the object is touched.
                if (!double.TryParse(txtBxTotalAngleXZ.Text, out double angulo)) { MessageBox.Show("valor do angulo total, invalido"); return; }
                objetoCurrente = objetoOriginal.Clone();
                // Rotate by the full typed total: typing 30 gives one RotateXZ(30) from the
                // rebuilt axes.
                mudBase.RotateXZ(angulo);

                // The result becomes the stored base that the wheel handler and SAVE BASE use
                // next.
                baseOrtonormal.eixoX = mudBase.eixoX.Clone();
                baseOrtonormal.eixoY = mudBase.eixoY.Clone();
                baseOrtonormal.eixoZ = mudBase.eixoZ.Clone();

                imageCurrente = NivelamentoObjeto3D.Nivela(ref objetoCurrente, mudBase);
                this.Refresh();
            }
        }

        /// <summary>
        /// Same as the XZ handler, in the YZ plane: the stored X axis is kept, and Y and Z restart
        /// from (0,1,0) and (0,0,1).
        /// </summary>
        private void txtBxTotalAngleYZ_KeyDown(object sender, KeyEventArgs e)
        {
            if (baseOrtonormal == null) return;

            if (e.KeyCode == Keys.Return)
            {
                MudancaDeBaseOrtonormal mudBase = new MudancaDeBaseOrtonormal(
                    baseOrtonormal.eixoX,
                    new MyVetor(new double[] {0, 1, 0 }),
                    new MyVetor(new double[] { 0, 0, 1 }));

                if (objetoCurrente == null)
                {
                    MessageBox.Show("por favor, carregue primeiro algum objeto, com LOAD botão");
                    return;
                }

                if (!double.TryParse(txtBxTotalAngleYZ.Text, out double angulo)) { MessageBox.Show("valor do angulo total, invalido"); return; }
                objetoCurrente = objetoOriginal.Clone();
                mudBase.RotateYZ(angulo);

                baseOrtonormal.eixoX = mudBase.eixoX.Clone();
                baseOrtonormal.eixoY = mudBase.eixoY.Clone();
                baseOrtonormal.eixoZ = mudBase.eixoZ.Clone();

                imageCurrente = NivelamentoObjeto3D.Nivela(ref objetoCurrente, mudBase);
                this.Refresh();
            }
        }

        /// <summary>
        /// Same as the XZ handler, in the XY plane: the stored Z axis is kept, and X and Y restart
        /// from (1,0,0) and (0,1,0).
        /// </summary>
        private void txtBxTotalAngleXY_KeyDown(object sender, KeyEventArgs e)
        {
            if (baseOrtonormal == null) return;

            if (e.KeyCode == Keys.Return)
            {
                MudancaDeBaseOrtonormal mudBase = new MudancaDeBaseOrtonormal(
                    new MyVetor(new double[] { 1, 0, 0 }),
                    new MyVetor(new double[] { 0, 1, 0 }),
                    baseOrtonormal.eixoZ);

                if (objetoCurrente == null)
                {
                    MessageBox.Show("por favor, carregue primeiro algum objeto, com LOAD botão");
                    return;
                }

                if (!double.TryParse(txtBxTotalAngleXY.Text, out double angulo)) { MessageBox.Show("valor do angulo total, invalido"); return; }
                objetoCurrente = objetoOriginal.Clone();
                mudBase.RotateXY(angulo);

                baseOrtonormal.eixoX = mudBase.eixoX.Clone();
                baseOrtonormal.eixoY = mudBase.eixoY.Clone();
                baseOrtonormal.eixoZ = mudBase.eixoZ.Clone();

                imageCurrente = NivelamentoObjeto3D.Nivela(ref objetoCurrente, mudBase);
                this.Refresh();
            }
        }
        #endregion
        //funcoes ajuxilores
        private string FormatMyVector(MyVetor v) { return v.X+";"+v.Y+";"+v.Z; }
        /// <summary>
        /// Reads "x;y;z", as ConfigFile.READ gives the value with its key removed; anything up to a
        /// first colon is dropped, so "eixoX:1;0;0" also gives (1,0,0). Fewer than three parts
        /// throws IndexOutOfRangeException.
        /// </summary>
        private MyVetor FormatMyVectorRead(string str)
        {
            // With no colon, IndexOf gives -1 and Substring(0) keeps the whole string, so a plain
            // "1;0;0" parses as it is.
            int indexStart = str.IndexOf(':');
            string clear = str.Substring(indexStart + 1);
            string[] subs = clear.Split(';');

            // Only spaces are trimmed. Parts after the third are ignored, and a non-numeric part
            // throws FormatException from double.Parse.
            return new MyVetor(new double[] { double.Parse(subs[0].Trim(' ')), double.Parse(subs[1].Trim(' ')), double.Parse(subs[2].Trim(' ')) });
        }

    }
}
