using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Atenea.Tests
{
    public class MirrorTests : Ayudas
    {
        void ElegirMirror2()
        {
            Dialogos(f =>
            {
                Control<RadioButton>(f, "rdbMirror2").Checked = true;
                Control<Button>(f, "btnAceptar").PerformClick();
            }, () => Menu("selecciónDeMirrorToolStripMenuItem"));
        }

        [Fact]
        public void OtroMirror_RecargaDesdeElYSeRecuerdaAlIniciar()
        {
            using (Mirror m = new Mirror())
            {
                Iniciar(m.Url + "/m1/info.php");
                Form buscar = Hijo("wMain");
                ElegirMirror2();
                Assert.Equal(m.Url + "/m2", Utilidades.url);
                // Choosing a mirror replaces the search window.
                Assert.NotSame(buscar, Hijo("wMain"));
                Assert.Equal(2, Items(Hijo("wMain"), "lstSeries").Length);

                principal.Dispose();
                // Cleared, so /m2 can only come from the choice Atenea saved, because
                // Iniciar(null) writes no configuration.
                Utilidades.url = "";
                Iniciar(null);
                Assert.Equal(m.Url + "/m2", Utilidades.url);
            }
        }

        [Fact]
        public void OtroMirror_TrasUnFalloLeeSusListas()
        {
            // The /update lists are broken while /m2 serves valid ones.
            using (Mirror m = IniciarConListasRotas(Path.Combine(Path.GetTempPath(), "atenea-listas")))
            {
                ElegirMirror2();
                Assert.Equal(2, Items(Hijo("wMain"), "lstSeries").Length);
                Assert.Equal(2, Items(Hijo("wMain"), "lstPeliculas").Length);
            }
        }
    }
}
