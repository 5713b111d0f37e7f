/*
 * Edits a list of name/value property pairs and keeps three views in step: the parallel lists in
 * caracteristicas, the lines of the multiline text box and the items of the combo box. Each view
 * gets its entries in the same order. Pairs come from a template file of name:value lines, from
 * the ADD fields or from Popula. MODIFY changes one value, RESET empties all three views, and SAVE
 * rewrites the template file last read. A failed template read in LoadTemplate or a failed write
 * ends the process, while load-dialog and modify errors only show a message.
 */
using ProjectAuxProcessingImagesGameResources.main.configs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom
{
	public class ctrlProperties : UserControl
	{
		private Button btnAdd;
		private TextBox txtName;
		private Label label1;
		private Label lblValorPropriedade;
		private TextBox txtValor;
		private TextBox txtBxTodasPropriedades;
		private Label lblProperties;
		private Button btnReset;
		private Button btnModify;
		private ComboBox cmBxPropertiesModify;
		private Label lblNomePropertiesModify;
		private Button btnSaveTemplate;
		private Button btnLoadTemplate;
		/// <summary>
		/// Pairs sit at the same index in atributos and valores. RESET assigns a new instance, so a
		/// reference taken earlier keeps the old pairs.
		/// </summary>
		public AttributesRPG caracteristicas = new AttributesRPG();
		/// <summary>
		/// Set only when a template is read. Until then it is empty, and SAVE writes nothing.
		/// </summary>
		string nameFileTemplate = "";
		private IContainer components = null;

		public ctrlProperties()
		{
			InitializeComponent();
		}
		public void LoadTemplate(string fileNameConfig)
		{
			try
			{
				if(File.Exists(fileNameConfig))
				{
					nameFileTemplate = fileNameConfig;
					StreamReader sr = new StreamReader(fileNameConfig);
					while(!sr.EndOfStream)
					{
						string line = sr.ReadLine();
						// Split at the first colon only, so in "a:b:c" the value is "b:c"; lines
						// without a colon are skipped.
						string[] vetorpair = line.Split(new char[] { ':' }, 2);
						if(vetorpair.Length > 1)
						{
							caracteristicas.atributos.Add(vetorpair[0]);
							caracteristicas.valores.Add(vetorpair[1]);
						}
					}
					sr.Close();
					sr.Dispose();
				}
				// Runs whether or not the file existed, and over every pair held, not only the
				// ones just read.
				for(int i = 0;i < caracteristicas.atributos.Count;i++)
				{
					List<string> vetStr = txtBxTodasPropriedades.Lines.ToList<string>();
					vetStr.Add(caracteristicas.atributos[i] + ":  " + caracteristicas.valores[i]);
					txtBxTodasPropriedades.Lines = vetStr.ToArray();
					cmBxPropertiesModify.Items.Add(caracteristicas.atributos[i]);
				}
			}
			catch(Exception err)
			{
				MessageBox.Show("ocorreu um erro na leitura do arquivo template.\nMensagem de erro:\n" + err.Message);
				// A read failure ends the whole process with exit code 1 after the message.
				Environment.Exit(1);
			}
		}
		/// <summary>
		/// Adds through AttributesRPG.Add and appends to both views; unlike ADD it checks nothing
		/// for empty input.
		/// </summary>
		public void Popula(string nomeProperty, string valorProperty){
			caracteristicas.Add(nomeProperty, valorProperty);
			List<string> vetStr = txtBxTodasPropriedades.Lines.ToList<string>();
			vetStr.Add(nomeProperty + ":  " + valorProperty);
			txtBxTodasPropriedades.Lines = vetStr.ToArray();
			cmBxPropertiesModify.Items.Add(nomeProperty);

		}
		/// <summary>
		/// Shows the pairs of a reopened item in place of those held, as RESET and then Popula for
		/// each pair.
		/// </summary>
		public void Popula(AttributesRPG atributos)
		{
			// RESET assigns a new instance instead of clearing, so passing this control's own
			// caracteristicas still works: the loop reads the old object while Popula fills the
			// new one.
			btnReset_Click(this, EventArgs.Empty);
			for (int i = 0; i < atributos.atributos.Count; i++) Popula(atributos.atributos[i], atributos.valores[i]);
		}
		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Text made only of spaces passes both checks.
			if(txtName.Text == null || txtName.Text == "")
			{
				MessageBox.Show("por favor, entre com um nome para a property");
				return;
			}
			if(txtValor.Text == null || txtValor.Text == "")
			{
				MessageBox.Show("por favor, entre com um valor para a property");
				return;
			}
			caracteristicas.Add(txtName.Text, txtValor.Text);
			List<string> vetStr = txtBxTodasPropriedades.Lines.ToList<string>();
			vetStr.Add(txtName.Text + ":  " + txtValor.Text);
			txtBxTodasPropriedades.Lines = vetStr.ToArray();
			cmBxPropertiesModify.Items.Add(txtName.Text);
			this.Refresh();
		}

		private void btnReset_Click(object sender, EventArgs e)
		{
			caracteristicas = new AttributesRPG();
			txtBxTodasPropriedades.Lines = new string[] { };
			cmBxPropertiesModify.Items.Clear();
		}

		private void btnModify_Click(object sender, EventArgs e)
		{
			try
			{
				if (txtValor.Text == null || txtValor.Text == "")
				{
					MessageBox.Show("por favor, entre com um valor no campo valor property");
					return;
				}
				int index = cmBxPropertiesModify.SelectedIndex;
				if (index == -1)
				{
					return;
				}
				string namePropSelected = cmBxPropertiesModify.Items[index].ToString();
				// The pair is found by name, so with duplicate names the first match in atributos
				// is changed.
				int i1 = caracteristicas.atributos.FindIndex(k => k.Equals(namePropSelected));
				if (i1 < 0)
				{
					return;
				}
				caracteristicas.valores[i1] = txtValor.Text;
				List<string> vetStr = txtBxTodasPropriedades.Lines.ToList<string>();
				vetStr[index] = caracteristicas.atributos[i1] + ": " + caracteristicas.valores[i1];
				txtBxTodasPropriedades.Lines = vetStr.ToArray();//apenas escreve na tela
				MessageBox.Show("propriedade:  " + namePropSelected + "= " + txtValor.Text);
				this.Refresh();
			}
			catch(Exception err)
			{
				MessageBox.Show(")correu um erro na modificacao da propriedade\nMensagem de erro:\n" + err.Message);
			}
			
		}

		private void btnSaveTemplate_Click(object sender, EventArgs e)
		{
			try
			{
				// FileMode.Create truncates the existing file before the pairs are written.
				if (File.Exists(nameFileTemplate)) 
				{
					FileStream fs = new FileStream(nameFileTemplate, FileMode.Create, FileAccess.Write);
					StreamWriter sw = new StreamWriter(fs);
					for (int i = 0; i < caracteristicas.atributos.Count; i++)
					{
						// Spaces at both ends are trimmed, so a value read from "hp: 10" as " 10"
						// is written back as "hp:10".
						sw.WriteLine(caracteristicas.atributos[i].Trim(' ') + ":" + caracteristicas.valores[i].Trim(' '));
					}
					sw.Close();
					sw.Dispose();
					fs.Close();
					fs.Dispose();
					MessageBox.Show("template salvo");
				}	
			}
			catch (Exception err)
			{
				MessageBox.Show("ocorreu um erro na escrita do arquivo template.\nmensagem de erro:\n" + err.Message);
				// A write failure ends the process with exit code 1.
				Environment.Exit(1);
			}
		}

		private void btnLoadTemplate_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			try
			{
				dlg.Filter = "template file|*.txt";
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					// The lists are cleared in place before reading, so if reading fails they keep
					// only the pairs read so far.
					caracteristicas.atributos.Clear();
					caracteristicas.valores.Clear();
					nameFileTemplate = dlg.FileName;
					FileStream fs = new FileStream(nameFileTemplate, FileMode.Open, FileAccess.Read);
					StreamReader sr = new StreamReader(fs);
					while (!sr.EndOfStream)
					{
						string l_sInfo = sr.ReadLine();
						string[] vetorpair = l_sInfo.Split(new char[] { ':' }, 2);
						if (vetorpair.Length > 1)
						{
							caracteristicas.Add(vetorpair[0], vetorpair[1]);
						}
					}
					// The views are emptied only after the whole file is read, then rebuilt from
					// all held pairs.
					cmBxPropertiesModify.Items.Clear();
					txtBxTodasPropriedades.Lines = new string[] { };
					sr.Close();
					sr.Dispose();
					fs.Close();
					fs.Dispose();
					for (int i = 0;i < caracteristicas.atributos.Count;i++)
					{
						List<string> vetStr = txtBxTodasPropriedades.Lines.ToList<string>();
						vetStr.Add(caracteristicas.atributos[i] + ":  " + caracteristicas.valores[i]);
						txtBxTodasPropriedades.Lines = vetStr.ToArray();
						cmBxPropertiesModify.Items.Add(caracteristicas.atributos[i]);
					}
					MessageBox.Show("template carregado");
					this.Refresh();
				}
			}
			catch(Exception err)
			{
				// Unlike the template read in LoadTemplate, a failure here only shows the message.
				MessageBox.Show("ocorreu um erro ao carregar o arquivo template: " + dlg.FileName + "\nmensagem de erro:\n" + err.Message);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the child controls and wires the ADD, RESET, MODIFY, SAVE and LOAD buttons to
		/// their handlers.
		/// </summary>
		private void InitializeComponent()
		{
			btnAdd = new Button();
			txtName = new TextBox();
			label1 = new Label();
			lblValorPropriedade = new Label();
			txtValor = new TextBox();
			txtBxTodasPropriedades = new TextBox();
			lblProperties = new Label();
			btnReset = new Button();
			btnModify = new Button();
			cmBxPropertiesModify = new ComboBox();
			lblNomePropertiesModify = new Label();
			btnSaveTemplate = new Button();
			btnLoadTemplate = new Button();
			this.SuspendLayout();
			// 
			// btnAdd
			// 
			btnAdd.BackColor = Color.CadetBlue;
			btnAdd.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			btnAdd.ForeColor = Color.White;
			btnAdd.Location = new Point(345, 45);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new Size(146, 51);
			btnAdd.TabIndex = 0;
			btnAdd.Text = "ADD property";
			btnAdd.UseVisualStyleBackColor = false;
			btnAdd.Click += new EventHandler(btnAdd_Click);
			// 
			// txtName
			// 
			txtName.Location = new Point(161, 61);
			txtName.Name = "txtName";
			txtName.Size = new Size(145, 22);
			txtName.TabIndex = 1;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.BackColor = Color.CadetBlue;
			label1.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label1.ForeColor = Color.White;
			label1.Location = new Point(14, 61);
			label1.Name = "label1";
			label1.Size = new Size(129, 20);
			label1.TabIndex = 2;
			label1.Text = "nome property";
			// 
			// lblValorPropriedade
			// 
			lblValorPropriedade.AutoSize = true;
			lblValorPropriedade.BackColor = Color.CadetBlue;
			lblValorPropriedade.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			lblValorPropriedade.ForeColor = Color.White;
			lblValorPropriedade.Location = new Point(14, 104);
			lblValorPropriedade.Name = "lblValorPropriedade";
			lblValorPropriedade.Size = new Size(131, 20);
			lblValorPropriedade.TabIndex = 3;
			lblValorPropriedade.Text = "valor property:";
			// 
			// txtValor
			// 
			txtValor.Location = new Point(161, 102);
			txtValor.Name = "txtValor";
			txtValor.Size = new Size(145, 22);
			txtValor.TabIndex = 4;
			// 
			// txtBxTodasPropriedades
			// 
			txtBxTodasPropriedades.Location = new Point(18, 188);
			txtBxTodasPropriedades.Multiline = true;
			txtBxTodasPropriedades.Name = "txtBxTodasPropriedades";
			txtBxTodasPropriedades.Size = new Size(288, 140);
			txtBxTodasPropriedades.TabIndex = 5;
			// 
			// lblProperties
			// 
			lblProperties.AutoSize = true;
			lblProperties.BackColor = Color.CadetBlue;
			lblProperties.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			lblProperties.ForeColor = Color.White;
			lblProperties.Location = new Point(19, 165);
			lblProperties.Name = "lblProperties";
			lblProperties.Size = new Size(126, 20);
			lblProperties.TabIndex = 6;
			lblProperties.Text = "all properties:";
			// 
			// btnReset
			// 
			btnReset.BackColor = Color.CadetBlue;
			btnReset.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			btnReset.ForeColor = Color.White;
			btnReset.Location = new Point(345, 102);
			btnReset.Name = "btnReset";
			btnReset.Size = new Size(146, 50);
			btnReset.TabIndex = 7;
			btnReset.Text = "RESET";
			btnReset.UseVisualStyleBackColor = false;
			btnReset.Click += new EventHandler(btnReset_Click);
			// 
			// btnModify
			// 
			btnModify.BackColor = Color.CadetBlue;
			btnModify.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			btnModify.ForeColor = Color.White;
			btnModify.Location = new Point(345, 165);
			btnModify.Name = "btnModify";
			btnModify.Size = new Size(146, 44);
			btnModify.TabIndex = 8;
			btnModify.Text = "MODIFY";
			btnModify.UseVisualStyleBackColor = false;
			btnModify.Click += new EventHandler(btnModify_Click);
			// 
			// cmBxPropertiesModify
			// 
			cmBxPropertiesModify.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cmBxPropertiesModify.FormattingEnabled = true;
			cmBxPropertiesModify.Location = new Point(364, 293);
			cmBxPropertiesModify.Name = "cmBxPropertiesModify";
			cmBxPropertiesModify.Size = new Size(146, 26);
			cmBxPropertiesModify.TabIndex = 9;
			// 
			// lblNomePropertiesModify
			// 
			lblNomePropertiesModify.AutoSize = true;
			lblNomePropertiesModify.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			lblNomePropertiesModify.ForeColor = Color.White;
			lblNomePropertiesModify.Location = new Point(361, 261);
			lblNomePropertiesModify.Name = "lblNomePropertiesModify";
			lblNomePropertiesModify.Size = new Size(130, 18);
			lblNomePropertiesModify.TabIndex = 10;
			lblNomePropertiesModify.Text = "modify property:";
			// 
			// btnSaveTemplate
			// 
			btnSaveTemplate.BackColor = Color.CadetBlue;
			btnSaveTemplate.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			btnSaveTemplate.ForeColor = Color.White;
			btnSaveTemplate.Location = new Point(514, 45);
			btnSaveTemplate.Name = "btnSaveTemplate";
			btnSaveTemplate.Size = new Size(166, 51);
			btnSaveTemplate.TabIndex = 11;
			btnSaveTemplate.Text = "SAVE template";
			btnSaveTemplate.UseVisualStyleBackColor = false;
			btnSaveTemplate.Click += new EventHandler(btnSaveTemplate_Click);
			// 
			// btnLoadTemplate
			// 
			btnLoadTemplate.BackColor = Color.CadetBlue;
			btnLoadTemplate.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			btnLoadTemplate.ForeColor = Color.White;
			btnLoadTemplate.Location = new Point(514, 102);
			btnLoadTemplate.Name = "btnLoadTemplate";
			btnLoadTemplate.Size = new Size(166, 50);
			btnLoadTemplate.TabIndex = 12;
			btnLoadTemplate.Text = "LOAD template";
			btnLoadTemplate.UseVisualStyleBackColor = false;
			btnLoadTemplate.Click += new EventHandler(btnLoadTemplate_Click);
			// 
			// ctrlProperties
			// 
			this.AutoScaleDimensions = new SizeF(8F, 16F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.DarkCyan;
			this.Controls.Add(btnLoadTemplate);
			this.Controls.Add(btnSaveTemplate);
			this.Controls.Add(lblNomePropertiesModify);
			this.Controls.Add(cmBxPropertiesModify);
			this.Controls.Add(btnModify);
			this.Controls.Add(btnReset);
			this.Controls.Add(lblProperties);
			this.Controls.Add(txtBxTodasPropriedades);
			this.Controls.Add(txtValor);
			this.Controls.Add(lblValorPropriedade);
			this.Controls.Add(label1);
			this.Controls.Add(txtName);
			this.Controls.Add(btnAdd);
			this.Name = "ctrlProperties";
			this.Size = new Size(716, 389);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
