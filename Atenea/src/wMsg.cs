using System.Drawing;
using System.Windows.Forms;

namespace Atenea
{
    /// <summary>
    /// The program's message dialog: tipo 1 is an error, 0 a success.
    /// </summary>
    public class wMsg : Form
    {
        private PictureBox pictureBox1;
        private Label lblMensaje;
        private Button btnAceptar;

        public wMsg(string titulo, string mensaje, int tipo)
        {
            InitializeComponent();
            this.Text = titulo;
            lblMensaje.Text = mensaje;
            pictureBox1.Image = (tipo == 1 ? SystemIcons.Error : SystemIcons.Information).ToBitmap();
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblMensaje = new System.Windows.Forms.Label();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            // 
            // lblMensaje
            // 
            this.lblMensaje.Location = new System.Drawing.Point(56, 12);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(276, 48);
            // 
            // btnAceptar
            // 
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(257, 68);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 23);
            this.btnAceptar.Text = "Aceptar";
            // 
            // wMsg
            // 
            this.AcceptButton = this.btnAceptar;
            this.ClientSize = new System.Drawing.Size(344, 103);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.btnAceptar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "wMsg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
