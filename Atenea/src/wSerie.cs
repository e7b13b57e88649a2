using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Atenea
{
    /// <summary>
    /// A series: its name, its description and its chapters.
    /// </summary>
    public class wSerie : Form
    {
        private Label lblNombre;
        private TextBox txtDescripcion;
        private ListBox lstCapitulos;

        private string nombre;
        private string descripcion;
        private XmlNodeList capitulos;

        public wSerie(XmlElement serie)
        {
            InitializeComponent();
            nombre = serie["nombre"].InnerText;
            descripcion = serie["descripcion"].InnerText;
            this.Text = nombre;
            lblNombre.Text = nombre;
            txtDescripcion.Text = descripcion;
            capitulos = Utilidades.Rellenar(Utilidades.LeerXml(Utilidades.url + "/capitulos.php?id=" + Uri.EscapeDataString(serie["id"].InnerText)),
                "capitulo", "nombre", lstCapitulos);
            File.AppendAllText(Application.StartupPath + "\\series.cfg", nombre + Environment.NewLine);
        }

        private void InitializeComponent()
        {
            this.lblNombre = new System.Windows.Forms.Label();
            this.txtDescripcion = new System.Windows.Forms.TextBox();
            this.lstCapitulos = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lblNombre
            // 
            this.lblNombre.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.lblNombre.Location = new System.Drawing.Point(12, 9);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(360, 20);
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new System.Drawing.Point(12, 32);
            this.txtDescripcion.Multiline = true;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.ReadOnly = true;
            this.txtDescripcion.Size = new System.Drawing.Size(360, 60);
            // 
            // lstCapitulos
            // 
            this.lstCapitulos.Location = new System.Drawing.Point(12, 100);
            this.lstCapitulos.Name = "lstCapitulos";
            this.lstCapitulos.Size = new System.Drawing.Size(360, 200);
            this.lstCapitulos.DoubleClick += new System.EventHandler(this.lstCapitulos_DoubleClick);
            // 
            // wSerie
            // 
            this.ClientSize = new System.Drawing.Size(384, 312);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.lstCapitulos);
            this.Name = "wSerie";
            this.Activated += new System.EventHandler(this.wSerie_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void wSerie_Activated(object sender, EventArgs e)
        {
            Utilidades.serie = nombre;
            Utilidades.descripcion = descripcion;
            Utilidades.capitulo = string.Empty;
        }

        private void lstCapitulos_DoubleClick(object sender, EventArgs e)
        {
            if (lstCapitulos.SelectedIndex < 0)
                return;
            wCapitulo frm = new wCapitulo(nombre, descripcion, (XmlElement)capitulos[lstCapitulos.SelectedIndex]);
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }
    }
}
