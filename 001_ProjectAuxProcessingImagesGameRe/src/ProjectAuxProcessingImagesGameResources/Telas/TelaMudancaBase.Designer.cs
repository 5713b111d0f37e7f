using System;
using System.Drawing;
using System.Windows.Forms;
using classeObjeto3dTestes;
using ProjetoMatrizesNaoQuadraticas.bibliotecasMatematicas;
using ProjectAuxProcessingImagesGameResources.util;
using System.Drawing.Imaging;

namespace ProjectAuxProcessingImagesGameResources.Telas
{
    public partial class TelaMudancaBase : Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnLOAD = new System.Windows.Forms.Button();
            this.btnSAVE = new System.Windows.Forms.Button();
            this.lblDimensaoX = new System.Windows.Forms.Label();
            this.lblDimensaoY = new System.Windows.Forms.Label();
            this.lblDimensaoZ = new System.Windows.Forms.Label();
            this.numbUDdimensaoX = new System.Windows.Forms.NumericUpDown();
            this.numbUDDimensaoY = new System.Windows.Forms.NumericUpDown();
            this.numDbDimensaoZ = new System.Windows.Forms.NumericUpDown();
            this.grpBxDimensoesObjeto = new System.Windows.Forms.GroupBox();
            this.btnResetObjeto = new System.Windows.Forms.Button();
            this.lblInfoTotalGrausXZ = new System.Windows.Forms.Label();
            this.lblTotalGrausYZ = new System.Windows.Forms.Label();
            this.lblTotalGrausXY = new System.Windows.Forms.Label();
            this.txtBxTotalAngleXZ = new System.Windows.Forms.TextBox();
            this.txtBxTotalAngleYZ = new System.Windows.Forms.TextBox();
            this.txtBxTotalAngleXY = new System.Windows.Forms.TextBox();
            this.grpBxAngulosRotacao = new System.Windows.Forms.GroupBox();
            this.lblRotacaoXY_WheelMouse = new System.Windows.Forms.Label();
            this.lblRotacaoYZ_wheelMouse = new System.Windows.Forms.Label();
            this.lblRotacaoXZ_wheelMouse = new System.Windows.Forms.Label();
            this.btnSaveBaseOrtonormal = new System.Windows.Forms.Button();
            this.btnLoadBase = new System.Windows.Forms.Button();
            this.lblNomeEdificio = new System.Windows.Forms.Label();
            this.txtNomeEdificio = new System.Windows.Forms.TextBox();
            this.btnNivela = new System.Windows.Forms.Button();
            this.grpBxRotacao = new System.Windows.Forms.GroupBox();
            this.grpBxArquivos = new System.Windows.Forms.GroupBox();
            this.grpbxBaseOrtonormal = new System.Windows.Forms.GroupBox();
            this.grpBxNivelamento = new System.Windows.Forms.GroupBox();
            this.lblAnguloNivelamento = new System.Windows.Forms.Label();
            this.txtBxAnguloNivelamento = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numbUDdimensaoX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numbUDDimensaoY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDbDimensaoZ)).BeginInit();
            this.grpBxDimensoesObjeto.SuspendLayout();
            this.grpBxAngulosRotacao.SuspendLayout();
            this.grpBxRotacao.SuspendLayout();
            this.grpBxArquivos.SuspendLayout();
            this.grpbxBaseOrtonormal.SuspendLayout();
            this.grpBxNivelamento.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLOAD
            // 
            this.btnLOAD.BackColor = System.Drawing.Color.CadetBlue;
            this.btnLOAD.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnLOAD.ForeColor = System.Drawing.Color.White;
            this.btnLOAD.Location = new System.Drawing.Point(6, 33);
            this.btnLOAD.Name = "btnLOAD";
            this.btnLOAD.Size = new System.Drawing.Size(113, 49);
            this.btnLOAD.TabIndex = 0;
            this.btnLOAD.Text = "LOAD";
            this.btnLOAD.UseVisualStyleBackColor = false;
            this.btnLOAD.Click += new System.EventHandler(this.btnLOAD_Click);
            // 
            // btnSAVE
            // 
            this.btnSAVE.Location = new System.Drawing.Point(0, 0);
            this.btnSAVE.Name = "btnSAVE";
            this.btnSAVE.Size = new System.Drawing.Size(75, 23);
            this.btnSAVE.TabIndex = 1;
            // 
            // lblDimensaoX
            // 
            this.lblDimensaoX.AutoSize = true;
            this.lblDimensaoX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblDimensaoX.Location = new System.Drawing.Point(25, 60);
            this.lblDimensaoX.Name = "lblDimensaoX";
            this.lblDimensaoX.Size = new System.Drawing.Size(60, 18);
            this.lblDimensaoX.TabIndex = 9;
            this.lblDimensaoX.Text = "dims X";
            // 
            // lblDimensaoY
            // 
            this.lblDimensaoY.AutoSize = true;
            this.lblDimensaoY.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblDimensaoY.Location = new System.Drawing.Point(24, 127);
            this.lblDimensaoY.Name = "lblDimensaoY";
            this.lblDimensaoY.Size = new System.Drawing.Size(59, 18);
            this.lblDimensaoY.TabIndex = 10;
            this.lblDimensaoY.Text = "dims Y";
            // 
            // lblDimensaoZ
            // 
            this.lblDimensaoZ.AutoSize = true;
            this.lblDimensaoZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblDimensaoZ.Location = new System.Drawing.Point(25, 195);
            this.lblDimensaoZ.Name = "lblDimensaoZ";
            this.lblDimensaoZ.Size = new System.Drawing.Size(59, 18);
            this.lblDimensaoZ.TabIndex = 11;
            this.lblDimensaoZ.Text = "dims Z";
            // 
            // numbUDdimensaoX
            // 
            this.numbUDdimensaoX.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.numbUDdimensaoX.Location = new System.Drawing.Point(124, 54);
            this.numbUDdimensaoX.Name = "numbUDdimensaoX";
            this.numbUDdimensaoX.Size = new System.Drawing.Size(120, 30);
            this.numbUDdimensaoX.TabIndex = 12;
            this.numbUDdimensaoX.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.numbUDdimensaoX.ValueChanged += new System.EventHandler(this.numbUDdimensaoX_ValueChanged);
            // 
            // numbUDDimensaoY
            // 
            this.numbUDDimensaoY.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.numbUDDimensaoY.Location = new System.Drawing.Point(124, 125);
            this.numbUDDimensaoY.Name = "numbUDDimensaoY";
            this.numbUDDimensaoY.Size = new System.Drawing.Size(120, 30);
            this.numbUDDimensaoY.TabIndex = 13;
            this.numbUDDimensaoY.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.numbUDDimensaoY.ValueChanged += new System.EventHandler(this.numbUDDimensaoY_ValueChanged);
            // 
            // numDbDimensaoZ
            // 
            this.numDbDimensaoZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.numDbDimensaoZ.Location = new System.Drawing.Point(124, 195);
            this.numDbDimensaoZ.Name = "numDbDimensaoZ";
            this.numDbDimensaoZ.Size = new System.Drawing.Size(120, 30);
            this.numDbDimensaoZ.TabIndex = 14;
            this.numDbDimensaoZ.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.numDbDimensaoZ.ValueChanged += new System.EventHandler(this.numbUDDimensoesZ_ValueChanged);
            // 
            // grpBxDimensoesObjeto
            // 
            this.grpBxDimensoesObjeto.Controls.Add(this.numbUDDimensaoY);
            this.grpBxDimensoesObjeto.Controls.Add(this.numDbDimensaoZ);
            this.grpBxDimensoesObjeto.Controls.Add(this.lblDimensaoX);
            this.grpBxDimensoesObjeto.Controls.Add(this.lblDimensaoY);
            this.grpBxDimensoesObjeto.Controls.Add(this.numbUDdimensaoX);
            this.grpBxDimensoesObjeto.Controls.Add(this.lblDimensaoZ);
            this.grpBxDimensoesObjeto.Location = new System.Drawing.Point(1625, 312);
            this.grpBxDimensoesObjeto.Name = "grpBxDimensoesObjeto";
            this.grpBxDimensoesObjeto.Size = new System.Drawing.Size(276, 284);
            this.grpBxDimensoesObjeto.TabIndex = 15;
            this.grpBxDimensoesObjeto.TabStop = false;
            this.grpBxDimensoesObjeto.Text = "dimensos objeto";
            // 
            // btnResetObjeto
            // 
            this.btnResetObjeto.BackColor = System.Drawing.Color.CadetBlue;
            this.btnResetObjeto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnResetObjeto.ForeColor = System.Drawing.Color.White;
            this.btnResetObjeto.Location = new System.Drawing.Point(1462, 93);
            this.btnResetObjeto.Name = "btnResetObjeto";
            this.btnResetObjeto.Size = new System.Drawing.Size(144, 46);
            this.btnResetObjeto.TabIndex = 16;
            this.btnResetObjeto.Text = "RESET";
            this.btnResetObjeto.UseVisualStyleBackColor = false;
            this.btnResetObjeto.Click += new System.EventHandler(this.btnResetObjeto_Click);
            // 
            // lblInfoTotalGrausXZ
            // 
            this.lblInfoTotalGrausXZ.AutoSize = true;
            this.lblInfoTotalGrausXZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblInfoTotalGrausXZ.Location = new System.Drawing.Point(69, 39);
            this.lblInfoTotalGrausXZ.Name = "lblInfoTotalGrausXZ";
            this.lblInfoTotalGrausXZ.Size = new System.Drawing.Size(161, 22);
            this.lblInfoTotalGrausXZ.TabIndex = 25;
            this.lblInfoTotalGrausXZ.Text = "total Degrees XZ";
            // 
            // lblTotalGrausYZ
            // 
            this.lblTotalGrausYZ.AutoSize = true;
            this.lblTotalGrausYZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblTotalGrausYZ.Location = new System.Drawing.Point(69, 90);
            this.lblTotalGrausYZ.Name = "lblTotalGrausYZ";
            this.lblTotalGrausYZ.Size = new System.Drawing.Size(161, 22);
            this.lblTotalGrausYZ.TabIndex = 26;
            this.lblTotalGrausYZ.Text = "total Degrees YZ";
            // 
            // lblTotalGrausXY
            // 
            this.lblTotalGrausXY.AutoSize = true;
            this.lblTotalGrausXY.BackColor = System.Drawing.SystemColors.Control;
            this.lblTotalGrausXY.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblTotalGrausXY.Location = new System.Drawing.Point(69, 143);
            this.lblTotalGrausXY.Name = "lblTotalGrausXY";
            this.lblTotalGrausXY.Size = new System.Drawing.Size(162, 22);
            this.lblTotalGrausXY.TabIndex = 27;
            this.lblTotalGrausXY.Text = "total Degrees XY";
            // 
            // txtBxTotalAngleXZ
            // 
            this.txtBxTotalAngleXZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.txtBxTotalAngleXZ.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtBxTotalAngleXZ.Location = new System.Drawing.Point(259, 41);
            this.txtBxTotalAngleXZ.Name = "txtBxTotalAngleXZ";
            this.txtBxTotalAngleXZ.Size = new System.Drawing.Size(100, 28);
            this.txtBxTotalAngleXZ.TabIndex = 28;
            this.txtBxTotalAngleXZ.Text = "0";
            this.txtBxTotalAngleXZ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBxTotalAngleXZ_KeyDown);
            // 
            // txtBxTotalAngleYZ
            // 
            this.txtBxTotalAngleYZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.txtBxTotalAngleYZ.Location = new System.Drawing.Point(259, 94);
            this.txtBxTotalAngleYZ.Name = "txtBxTotalAngleYZ";
            this.txtBxTotalAngleYZ.Size = new System.Drawing.Size(100, 27);
            this.txtBxTotalAngleYZ.TabIndex = 29;
            this.txtBxTotalAngleYZ.Text = "0";
            this.txtBxTotalAngleYZ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBxTotalAngleYZ_KeyDown);
            // 
            // txtBxTotalAngleXY
            // 
            this.txtBxTotalAngleXY.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.txtBxTotalAngleXY.Location = new System.Drawing.Point(259, 145);
            this.txtBxTotalAngleXY.Name = "txtBxTotalAngleXY";
            this.txtBxTotalAngleXY.Size = new System.Drawing.Size(100, 28);
            this.txtBxTotalAngleXY.TabIndex = 30;
            this.txtBxTotalAngleXY.Text = "0";
            this.txtBxTotalAngleXY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBxTotalAngleXY_KeyDown);
            // 
            // grpBxAngulosRotacao
            // 
            this.grpBxAngulosRotacao.Controls.Add(this.txtBxTotalAngleXY);
            this.grpBxAngulosRotacao.Controls.Add(this.txtBxTotalAngleYZ);
            this.grpBxAngulosRotacao.Controls.Add(this.txtBxTotalAngleXZ);
            this.grpBxAngulosRotacao.Controls.Add(this.lblTotalGrausXY);
            this.grpBxAngulosRotacao.Controls.Add(this.lblTotalGrausYZ);
            this.grpBxAngulosRotacao.Controls.Add(this.lblInfoTotalGrausXZ);
            this.grpBxAngulosRotacao.Location = new System.Drawing.Point(629, 90);
            this.grpBxAngulosRotacao.Name = "grpBxAngulosRotacao";
            this.grpBxAngulosRotacao.Size = new System.Drawing.Size(386, 195);
            this.grpBxAngulosRotacao.TabIndex = 31;
            this.grpBxAngulosRotacao.TabStop = false;
            this.grpBxAngulosRotacao.Text = "total de angulos de rotação";
            // 
            // lblRotacaoXY_WheelMouse
            // 
            this.lblRotacaoXY_WheelMouse.AutoSize = true;
            this.lblRotacaoXY_WheelMouse.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblRotacaoXY_WheelMouse.Location = new System.Drawing.Point(6, 128);
            this.lblRotacaoXY_WheelMouse.Name = "lblRotacaoXY_WheelMouse";
            this.lblRotacaoXY_WheelMouse.Size = new System.Drawing.Size(284, 22);
            this.lblRotacaoXY_WheelMouse.TabIndex = 34;
            this.lblRotacaoXY_WheelMouse.Text = "ROTACAO XY Up/Down wheel";
            // 
            // lblRotacaoYZ_wheelMouse
            // 
            this.lblRotacaoYZ_wheelMouse.AutoSize = true;
            this.lblRotacaoYZ_wheelMouse.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblRotacaoYZ_wheelMouse.Location = new System.Drawing.Point(6, 84);
            this.lblRotacaoYZ_wheelMouse.Name = "lblRotacaoYZ_wheelMouse";
            this.lblRotacaoYZ_wheelMouse.Size = new System.Drawing.Size(283, 22);
            this.lblRotacaoYZ_wheelMouse.TabIndex = 33;
            this.lblRotacaoYZ_wheelMouse.Text = "ROTACAO YZ Up/Down wheel";
            // 
            // lblRotacaoXZ_wheelMouse
            // 
            this.lblRotacaoXZ_wheelMouse.AutoSize = true;
            this.lblRotacaoXZ_wheelMouse.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblRotacaoXZ_wheelMouse.Location = new System.Drawing.Point(7, 35);
            this.lblRotacaoXZ_wheelMouse.Name = "lblRotacaoXZ_wheelMouse";
            this.lblRotacaoXZ_wheelMouse.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblRotacaoXZ_wheelMouse.Size = new System.Drawing.Size(283, 22);
            this.lblRotacaoXZ_wheelMouse.TabIndex = 32;
            this.lblRotacaoXZ_wheelMouse.Text = "ROTACAO XZ Up/Down wheel";
            // 
            // btnSaveBaseOrtonormal
            // 
            this.btnSaveBaseOrtonormal.BackColor = System.Drawing.Color.CadetBlue;
            this.btnSaveBaseOrtonormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnSaveBaseOrtonormal.ForeColor = System.Drawing.Color.White;
            this.btnSaveBaseOrtonormal.Location = new System.Drawing.Point(21, 84);
            this.btnSaveBaseOrtonormal.Name = "btnSaveBaseOrtonormal";
            this.btnSaveBaseOrtonormal.Size = new System.Drawing.Size(189, 47);
            this.btnSaveBaseOrtonormal.TabIndex = 35;
            this.btnSaveBaseOrtonormal.Text = "SAVE BASE";
            this.btnSaveBaseOrtonormal.UseVisualStyleBackColor = false;
            this.btnSaveBaseOrtonormal.Click += new System.EventHandler(this.btnSaveBaseOrtonormal_Click);
            // 
            // btnLoadBase
            // 
            this.btnLoadBase.BackColor = System.Drawing.Color.CadetBlue;
            this.btnLoadBase.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnLoadBase.ForeColor = System.Drawing.Color.White;
            this.btnLoadBase.Location = new System.Drawing.Point(21, 28);
            this.btnLoadBase.Name = "btnLoadBase";
            this.btnLoadBase.Size = new System.Drawing.Size(189, 47);
            this.btnLoadBase.TabIndex = 36;
            this.btnLoadBase.Text = "LOAD BASE";
            this.btnLoadBase.UseVisualStyleBackColor = false;
            this.btnLoadBase.Click += new System.EventHandler(this.btnLoadBase_Click);
            // 
            // lblNomeEdificio
            // 
            this.lblNomeEdificio.AutoSize = true;
            this.lblNomeEdificio.BackColor = System.Drawing.SystemColors.Control;
            this.lblNomeEdificio.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblNomeEdificio.ForeColor = System.Drawing.Color.Black;
            this.lblNomeEdificio.Location = new System.Drawing.Point(570, 24);
            this.lblNomeEdificio.Name = "lblNomeEdificio";
            this.lblNomeEdificio.Size = new System.Drawing.Size(63, 20);
            this.lblNomeEdificio.TabIndex = 37;
            this.lblNomeEdificio.Text = "Nome:";
            // 
            // txtNomeEdificio
            // 
            this.txtNomeEdificio.BackColor = System.Drawing.Color.CadetBlue;
            this.txtNomeEdificio.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.txtNomeEdificio.ForeColor = System.Drawing.Color.White;
            this.txtNomeEdificio.Location = new System.Drawing.Point(639, 24);
            this.txtNomeEdificio.Name = "txtNomeEdificio";
            this.txtNomeEdificio.Size = new System.Drawing.Size(163, 30);
            this.txtNomeEdificio.TabIndex = 38;
            this.txtNomeEdificio.Text = "umEdificio";
            // 
            // btnNivela
            // 
            this.btnNivela.BackColor = System.Drawing.Color.CadetBlue;
            this.btnNivela.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnNivela.ForeColor = System.Drawing.Color.White;
            this.btnNivela.Location = new System.Drawing.Point(6, 21);
            this.btnNivela.Name = "btnNivela";
            this.btnNivela.Size = new System.Drawing.Size(123, 52);
            this.btnNivela.TabIndex = 39;
            this.btnNivela.Text = "NIVELA";
            this.btnNivela.UseVisualStyleBackColor = false;
            this.btnNivela.Click += new System.EventHandler(this.btnNivela_Click);
            // 
            // grpBxRotacao
            // 
            this.grpBxRotacao.Controls.Add(this.lblRotacaoYZ_wheelMouse);
            this.grpBxRotacao.Controls.Add(this.lblRotacaoXZ_wheelMouse);
            this.grpBxRotacao.Controls.Add(this.lblRotacaoXY_WheelMouse);
            this.grpBxRotacao.Location = new System.Drawing.Point(1021, 12);
            this.grpBxRotacao.Name = "grpBxRotacao";
            this.grpBxRotacao.Size = new System.Drawing.Size(345, 176);
            this.grpBxRotacao.TabIndex = 40;
            this.grpBxRotacao.TabStop = false;
            this.grpBxRotacao.Text = "rotacionar planos";
            // 
            // grpBxArquivos
            // 
            this.grpBxArquivos.Controls.Add(this.btnLOAD);
            this.grpBxArquivos.Controls.Add(this.btnSAVE);
            this.grpBxArquivos.Location = new System.Drawing.Point(629, 452);
            this.grpBxArquivos.Name = "grpBxArquivos";
            this.grpBxArquivos.Size = new System.Drawing.Size(148, 171);
            this.grpBxArquivos.TabIndex = 42;
            this.grpBxArquivos.TabStop = false;
            this.grpBxArquivos.Text = "files";
            // 
            // grpbxBaseOrtonormal
            // 
            this.grpbxBaseOrtonormal.Controls.Add(this.btnLoadBase);
            this.grpbxBaseOrtonormal.Controls.Add(this.btnSaveBaseOrtonormal);
            this.grpbxBaseOrtonormal.Location = new System.Drawing.Point(629, 295);
            this.grpbxBaseOrtonormal.Name = "grpbxBaseOrtonormal";
            this.grpbxBaseOrtonormal.Size = new System.Drawing.Size(247, 151);
            this.grpbxBaseOrtonormal.TabIndex = 41;
            this.grpbxBaseOrtonormal.TabStop = false;
            this.grpbxBaseOrtonormal.Text = "base ortonormal";
            // 
            // grpBxNivelamento
            // 
            this.grpBxNivelamento.Controls.Add(this.lblAnguloNivelamento);
            this.grpBxNivelamento.Controls.Add(this.txtBxAnguloNivelamento);
            this.grpBxNivelamento.Controls.Add(this.btnNivela);
            this.grpBxNivelamento.Location = new System.Drawing.Point(1625, 19);
            this.grpBxNivelamento.Name = "grpBxNivelamento";
            this.grpBxNivelamento.Size = new System.Drawing.Size(224, 155);
            this.grpBxNivelamento.TabIndex = 42;
            this.grpBxNivelamento.TabStop = false;
            this.grpBxNivelamento.Text = "nivelamento";
            // 
            // lblAnguloNivelamento
            // 
            this.lblAnguloNivelamento.AutoSize = true;
            this.lblAnguloNivelamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblAnguloNivelamento.Location = new System.Drawing.Point(6, 85);
            this.lblAnguloNivelamento.Name = "lblAnguloNivelamento";
            this.lblAnguloNivelamento.Size = new System.Drawing.Size(135, 22);
            this.lblAnguloNivelamento.TabIndex = 43;
            this.lblAnguloNivelamento.Text = "angulo nivela:";
            // 
            // txtBxAnguloNivelamento
            // 
            this.txtBxAnguloNivelamento.BackColor = System.Drawing.Color.CadetBlue;
            this.txtBxAnguloNivelamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.txtBxAnguloNivelamento.ForeColor = System.Drawing.Color.White;
            this.txtBxAnguloNivelamento.Location = new System.Drawing.Point(6, 111);
            this.txtBxAnguloNivelamento.Name = "txtBxAnguloNivelamento";
            this.txtBxAnguloNivelamento.Size = new System.Drawing.Size(214, 28);
            this.txtBxAnguloNivelamento.TabIndex = 43;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.CadetBlue;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(1462, 38);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(138, 46);
            this.button1.TabIndex = 43;
            this.button1.Text = "SAVE";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // TelaMudancaBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1916, 704);
            this.Controls.Add(this.grpBxArquivos);
            this.Controls.Add(this.grpbxBaseOrtonormal);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.grpBxNivelamento);
            this.Controls.Add(this.grpBxRotacao);
            this.Controls.Add(this.txtNomeEdificio);
            this.Controls.Add(this.lblNomeEdificio);
            this.Controls.Add(this.grpBxDimensoesObjeto);
            this.Controls.Add(this.grpBxAngulosRotacao);
            this.Controls.Add(this.btnResetObjeto);
            this.Name = "TelaMudancaBase";
            this.RightToLeftLayout = true;
            this.Text = "Tela de Edicao Objetos 3D com Base ortonormal";
            ((System.ComponentModel.ISupportInitialize)(this.numbUDdimensaoX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numbUDDimensaoY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDbDimensaoZ)).EndInit();
            this.grpBxDimensoesObjeto.ResumeLayout(false);
            this.grpBxDimensoesObjeto.PerformLayout();
            this.grpBxAngulosRotacao.ResumeLayout(false);
            this.grpBxAngulosRotacao.PerformLayout();
            this.grpBxRotacao.ResumeLayout(false);
            this.grpBxRotacao.PerformLayout();
            this.grpBxArquivos.ResumeLayout(false);
            this.grpbxBaseOrtonormal.ResumeLayout(false);
            this.grpBxNivelamento.ResumeLayout(false);
            this.grpBxNivelamento.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private Button btnLOAD;
        private Button btnSAVE;
        private Label lblDimensaoX;
        private Label lblDimensaoY;
        private Label lblDimensaoZ;
        private NumericUpDown numbUDdimensaoX;
        private NumericUpDown numbUDDimensaoY;
        private NumericUpDown numDbDimensaoZ;
        private GroupBox grpBxDimensoesObjeto;
        private Button btnResetObjeto;
        private Label lblInfoTotalGrausXZ;
        private Label lblTotalGrausYZ;
        private Label lblTotalGrausXY;
        private TextBox txtBxTotalAngleXZ;
        private TextBox txtBxTotalAngleYZ;
        private TextBox txtBxTotalAngleXY;
        private GroupBox grpBxAngulosRotacao;
        private Label lblRotacaoXY_WheelMouse;
        private Label lblRotacaoYZ_wheelMouse;
        private Label lblRotacaoXZ_wheelMouse;
        private Button btnSaveBaseOrtonormal;
        private Button btnLoadBase;
        private Label lblNomeEdificio;
        private TextBox txtNomeEdificio;
        private Button btnNivela;
        private GroupBox grpBxRotacao;
        private GroupBox grpbxBaseOrtonormal;
        private GroupBox grpBxArquivos;
        private GroupBox grpBxNivelamento;
        private TextBox txtBxAnguloNivelamento;
        private Label lblAnguloNivelamento;
        private Button button1;
    }
}
