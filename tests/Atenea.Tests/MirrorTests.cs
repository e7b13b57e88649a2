using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Atenea.Tests
{
    public class MirrorTests : Ayudas
    {
        [Fact]
        public void OtroMirror_RecargaDesdeElYSeRecuerdaAlIniciar()
        {
            using (Mirror m = new Mirror())
            {
                Iniciar(m.Url + "/m1/info.php");
                Form buscar = Hijo("wMain");
                Dialogos(f =>
                {
                    Control<RadioButton>(f, "rdbMirror2").Checked = true;
                    Control<Button>(f, "btnAceptar").PerformClick();
                }, () => Menu("selecciónDeMirrorToolStripMenuItem"));
                Assert.Equal(m.Url + "/m2", Utilidades.url);
                Assert.NotSame(buscar, Hijo("wMain"));
                Assert.Equal(2, Items(Hijo("wMain"), "lstSeries").Length);

                principal.Dispose();
                Utilidades.url = "";
                Iniciar(null);
                Assert.Equal(m.Url + "/m2", Utilidades.url);
            }
        }
    }
}
