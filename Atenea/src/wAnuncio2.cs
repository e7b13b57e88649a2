using System.Windows.Forms;

namespace Atenea
{
    /// <summary>
    /// The type of Utilidades.wanuncio2; nothing uses more of it.
    /// </summary>
    public class wAnuncio2 : Form
    {
    }
}
