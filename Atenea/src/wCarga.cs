using System.Windows.Forms;

namespace Atenea
{
    /// <summary>
    /// The loading window shown while MDIParent1 starts.
    /// </summary>
    public class wCarga : Form
    {
        private Label label1;

        public wCarga()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Borderless, centred and kept off the taskbar, as a splash window.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.Text = "Cargando Atenea...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // wCarga
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "wCarga";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Atenea";
            this.ResumeLayout(false);
        }
    }
}
