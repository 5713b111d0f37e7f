/*
 * A small name and description form: pressing OK copies the two text boxes into the public NAME
 * and DESCRIPTION fields and then runs the callback given to the constructor, which reads those
 * fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectAuxProcessingImagesGameResources.Telas.Controls_Custom
{
    /// <summary>
    /// Entrada de nome e descricao: o botao OK guarda os dois campos em NAME e DESCRIPTION
    /// (null quando o campo esta vazio) e chama a funcao de retorno.
    /// </summary>
    public class crtInput : UserControl
    {
        public delegate void CallBackFunction();
        public string NAME = null;
        public string DESCRIPTION = null;

        private CallBackFunction callBackFunction;
        private Label lblName;
        private TextBox txtBxName;
        private Label lblDescription;
        private TextBox txtBxDescription;
        private Button btnOK;

        public crtInput(CallBackFunction callback)
        {
            this.callBackFunction = callback;
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty box becomes null, not an empty string; text made only of spaces is kept as
            // it is.
            NAME = (txtBxName.Text == "") ? null : txtBxName.Text;
            DESCRIPTION = (txtBxDescription.Text == "") ? null : txtBxDescription.Text;
            // Called with no null test, so the constructor needs a non-null callback; it runs on
            // every OK, after both fields are set.
            callBackFunction();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            //a entrada fica por cima dos demais controles da tela
            this.BringToFront();
        }

        private void InitializeComponent()
        {
            this.lblName = new Label() { Text = "name:", Location = new Point(10, 15), Size = new Size(90, 20), ForeColor = Color.White };
            this.txtBxName = new TextBox() { Location = new Point(105, 12), Size = new Size(180, 22) };
            this.lblDescription = new Label() { Text = "description:", Location = new Point(10, 50), Size = new Size(90, 20), ForeColor = Color.White };
            this.txtBxDescription = new TextBox() { Location = new Point(105, 47), Size = new Size(180, 22) };
            this.btnOK = new Button()
            {
                Text = "OK",
                Location = new Point(105, 82),
                Size = new Size(100, 34),
                BackColor = Color.CadetBlue,
                ForeColor = Color.White,
                Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold)
            };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.BackColor = Color.DarkCyan;
            this.Size = new Size(300, 130);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtBxName);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtBxDescription);
            this.Controls.Add(this.btnOK);
        }
    }
}
