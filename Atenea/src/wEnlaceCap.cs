using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Atenea
{
    /// <summary>
    /// A movie: its name, its description and its links.
    /// </summary>
    public class wEnlaceCap : Form
    {
        private TextBox txtDescripcion;
        private ListBox lstEnlaces;

        private string nombre;
        private string descripcion;
        private XmlNodeList enlaces;

        public wEnlaceCap(XmlElement pelicula)
        {
            InitializeComponent();
            // The element needs "nombre", "descripcion" and "id" children, or this throws
            // NullReferenceException.
            nombre = pelicula["nombre"].InnerText;
            descripcion = pelicula["descripcion"].InnerText;
            this.Text = nombre;
            txtDescripcion.Text = descripcion;
            enlaces = Utilidades.Rellenar(Utilidades.LeerXml(Utilidades.url + "/enlaces.php?peli=" + Uri.EscapeDataString(pelicula["id"].InnerText)),
                "enlace", "url", lstEnlaces);
            // Every opening appends the name beside the executable, so reopening a movie adds a
            // duplicate line.
            File.AppendAllText(Application.StartupPath + "\\peliculas.cfg", nombre + Environment.NewLine);
        }

        private void InitializeComponent()
        {
            this.txtDescripcion = new System.Windows.Forms.TextBox();
            this.lstEnlaces = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new System.Drawing.Point(12, 12);
            this.txtDescripcion.Multiline = true;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.ReadOnly = true;
            this.txtDescripcion.Size = new System.Drawing.Size(360, 60);
            // 
            // lstEnlaces
            // 
            this.lstEnlaces.Location = new System.Drawing.Point(12, 80);
            this.lstEnlaces.Name = "lstEnlaces";
            this.lstEnlaces.Size = new System.Drawing.Size(360, 160);
            this.lstEnlaces.DoubleClick += new System.EventHandler(this.lstEnlaces_DoubleClick);
            // 
            // wEnlaceCap
            // 
            this.ClientSize = new System.Drawing.Size(384, 252);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.lstEnlaces);
            this.Name = "wEnlaceCap";
            this.Activated += new System.EventHandler(this.wEnlaceCap_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Activation copies this movie's values into the shared Utilidades fields, which hold
        /// whichever window was last active.
        /// </summary>
        private void wEnlaceCap_Activated(object sender, EventArgs e)
        {
            Utilidades.nombre = nombre;
            Utilidades.descripcionPeli = descripcion;
        }

        private void lstEnlaces_DoubleClick(object sender, EventArgs e)
        {
            Utilidades.AbrirVideo(this, enlaces, lstEnlaces);
        }
    }
}
