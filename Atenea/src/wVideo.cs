using System;
using System.Windows.Forms;
using System.Xml;

namespace Atenea
{
    /// <summary>
    /// A link's video in the embedded browser; Escape leaves full screen.
    /// </summary>
    public class wVideo : Form
    {
        private Skybound.Gecko.GeckoWebBrowser geckoWebBrowser1;

        private string id;

        public wVideo(XmlElement enlace, string titulo)
        {
            InitializeComponent();
            // The id is kept so that activating this window makes its link the current one in
            // Utilidades.id_enlace.
            id = enlace["id"].InnerText;
            this.Text = titulo;
            geckoWebBrowser1.Navigate(enlace["url"].InnerText);
        }

        private void InitializeComponent()
        {
            this.geckoWebBrowser1 = new Skybound.Gecko.GeckoWebBrowser();
            this.SuspendLayout();
            // 
            // geckoWebBrowser1
            // 
            this.geckoWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.geckoWebBrowser1.Name = "geckoWebBrowser1";
            // 
            // wVideo
            // 
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.geckoWebBrowser1);
            this.Name = "wVideo";
            this.Activated += new System.EventHandler(this.wVideo_Activated);
            this.ResumeLayout(false);
        }

        public void FocoBrowser()
        {
            geckoWebBrowser1.Focus();
        }

        private void wVideo_Activated(object sender, EventArgs e)
        {
            Utilidades.id_enlace = id;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape acts only while full screen is on (completa not 0). Any other key, and Escape
            // outside full screen, gets the default handling.
            if (keyData != Keys.Escape || Utilidades.completa == 0)
                return base.ProcessCmdKey(ref msg, keyData);

            // Leave full screen: put back what the full-screen handlers of MDIParent1 stored
            this.TopMost = false;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Text = Utilidades.memCaption;
            Utilidades.memMDI.FormBorderStyle = FormBorderStyle.Sizable;
            Utilidades.memMDI.Text = Utilidades.memCaptionMDI;
            Utilidades.memmenuMDI.Visible = true;
            Utilidades.memstripMDI.Visible = true;
            // Reset last, so the full-screen menu item can enter full screen again.
            Utilidades.completa = 0;
            // True marks Escape as handled. The base is not called, so msg is never read on this
            // path.
            return true;
        }
    }
}
