using System.Windows.Forms;

namespace Atenea
{
    /// <summary>
    /// The sponsor box: the mirror's sponsor page in the embedded browser.
    /// </summary>
    public class wAnuncio : Form
    {
        private Skybound.Gecko.GeckoWebBrowser geckoWebBrowser1;

        public wAnuncio()
        {
            InitializeComponent();
            // InitializeComponent must run first, since it creates the browser that Navigate uses.
            geckoWebBrowser1.Navigate(Utilidades.url + "/anuncio.php");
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
            // wAnuncio
            // 
            this.ClientSize = new System.Drawing.Size(300, 250);
            this.Controls.Add(this.geckoWebBrowser1);
            this.Name = "wAnuncio";
            this.Text = "Sponsor";
            this.ResumeLayout(false);
        }
    }
}
