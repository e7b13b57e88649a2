using System;
using System.Windows.Forms;
using System.Xml;

namespace Atenea
{
    /// <summary>
    /// A chapter of a series: its links.
    /// </summary>
    public class wCapitulo : Form
    {
        private ListBox lstEnlaces;

        private string serie;
        private string descripcion;
        private string capitulo;
        private XmlNodeList enlaces;

        public wCapitulo(string serie, string descripcion, XmlElement capitulo)
        {
            InitializeComponent();
            this.serie = serie;
            this.descripcion = descripcion;
            // The element must have "nombre" and "id" children, or the constructor throws
            // NullReferenceException.
            this.capitulo = capitulo["nombre"].InnerText;
            this.Text = serie + " - " + this.capitulo;
            // The id is escaped so its characters cannot break the query string.
            enlaces = Utilidades.Rellenar(Utilidades.LeerXml(Utilidades.url + "/enlaces.php?cap=" + Uri.EscapeDataString(capitulo["id"].InnerText)),
                "enlace", "url", lstEnlaces);
        }

        private void InitializeComponent()
        {
            this.lstEnlaces = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstEnlaces
            // 
            this.lstEnlaces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstEnlaces.Name = "lstEnlaces";
            this.lstEnlaces.DoubleClick += new System.EventHandler(this.lstEnlaces_DoubleClick);
            // 
            // wCapitulo
            // 
            this.ClientSize = new System.Drawing.Size(384, 200);
            this.Controls.Add(this.lstEnlaces);
            this.Name = "wCapitulo";
            this.Activated += new System.EventHandler(this.wCapitulo_Activated);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each activation copies this window's values into the shared Utilidades fields, so they
        /// follow the active window.
        /// </summary>
        private void wCapitulo_Activated(object sender, EventArgs e)
        {
            Utilidades.serie = serie;
            Utilidades.descripcion = descripcion;
            Utilidades.capitulo = capitulo;
        }

        private void lstEnlaces_DoubleClick(object sender, EventArgs e)
        {
            Utilidades.AbrirVideo(this, enlaces, lstEnlaces);
        }
    }
}
