using System;
using System.Windows.Forms;
using System.Xml;

namespace Atenea
{
    /// <summary>
    /// The search window: the mirror's series and movies, narrowed by name.
    /// </summary>
    public class wMain : Form
    {
        private Label label1;
        private TextBox txtNombre;
        private Button btnBuscar;
        private Label label2;
        private ListBox lstSeries;
        private Label label3;
        private ListBox lstPeliculas;

        private XmlNodeList series;
        private XmlNodeList peliculas;

        public wMain()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtNombre = new System.Windows.Forms.TextBox();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lstSeries = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lstPeliculas = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Nombre:";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(78, 12);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(322, 20);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Location = new System.Drawing.Point(406, 10);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(75, 23);
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Text = "Series";
            // 
            // lstSeries
            // 
            this.lstSeries.Location = new System.Drawing.Point(12, 60);
            this.lstSeries.Name = "lstSeries";
            this.lstSeries.Size = new System.Drawing.Size(230, 290);
            this.lstSeries.DoubleClick += new System.EventHandler(this.lstSeries_DoubleClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(251, 44);
            this.label3.Name = "label3";
            this.label3.Text = "Películas";
            // 
            // lstPeliculas
            // 
            this.lstPeliculas.Location = new System.Drawing.Point(251, 60);
            this.lstPeliculas.Name = "lstPeliculas";
            this.lstPeliculas.Size = new System.Drawing.Size(230, 290);
            this.lstPeliculas.DoubleClick += new System.EventHandler(this.lstPeliculas_DoubleClick);
            // 
            // wMain
            // 
            this.AcceptButton = this.btnBuscar;
            this.ClientSize = new System.Drawing.Size(493, 362);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstSeries);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lstPeliculas);
            this.Name = "wMain";
            this.Text = "Cuadro de búsqueda";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void RellenarEst(XmlDocument info, XmlDocument series, XmlDocument peliculas)
        {
            this.series = Utilidades.Rellenar(series, "serie", "nombre", lstSeries);
            this.peliculas = Utilidades.Rellenar(peliculas, "pelicula", "nombre", lstPeliculas);
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            string n = Uri.EscapeDataString(txtNombre.Text);
            RellenarEst(null, Utilidades.LeerXml(Utilidades.url + "/series.php?p=1&n=" + n + "&d="),
                Utilidades.LeerXml(Utilidades.url + "/peliculas.php?p=1&n=" + n + "&d=&c="));
        }

        private void lstSeries_DoubleClick(object sender, EventArgs e)
        {
            if (lstSeries.SelectedIndex < 0)
                return;
            wSerie frm = new wSerie((XmlElement)series[lstSeries.SelectedIndex]);
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }

        private void lstPeliculas_DoubleClick(object sender, EventArgs e)
        {
            if (lstPeliculas.SelectedIndex < 0)
                return;
            wEnlaceCap frm = new wEnlaceCap((XmlElement)peliculas[lstPeliculas.SelectedIndex]);
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }
    }
}
