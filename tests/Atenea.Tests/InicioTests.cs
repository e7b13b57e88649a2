using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Atenea.Tests
{
    public class InicioTests : Ayudas
    {
        [Fact]
        public void Inicio_ListaLasSeriesYPeliculasDelMirror()
        {
            using (Mirror m = new Mirror())
            {
                Iniciar(m.Url + "/m1/info.php");
                // url1 from info.php becomes the current mirror.
                Assert.Equal(m.Url + "/m1", Utilidades.url);
                Form buscar = Hijo("wMain");
                Assert.Equal(new[] { "Los Vigilantes del Faro", "Crónicas de Ceniza" }, Items(buscar, "lstSeries"));
                Assert.Equal(new[] { "El Reloj de Arena", "Marea Baja" }, Items(buscar, "lstPeliculas"));

                // The first click closes the search window. The second opens it again with both
                // lists.
                Menu("cuadroDeBúsquedaToolStripMenuItem");
                Assert.DoesNotContain(principal.MdiChildren, c => c.Name == "wMain");
                Menu("cuadroDeBúsquedaToolStripMenuItem");
                Assert.Equal(2, Items(Hijo("wMain"), "lstSeries").Length);
            }
        }

        [Fact]
        public void Inicio_ConUrl1CaidaUsaUrl2()
        {
            // Nothing listens on loopback port 1, so url1 fails and url2 is used.
            using (Mirror m = new Mirror("--url1 http://127.0.0.1:1"))
            {
                Iniciar(m.Url + "/m1/info.php");
                Assert.Equal(m.Url + "/m2", Utilidades.url);
                Assert.Equal(2, Items(Hijo("wMain"), "lstSeries").Length);
            }
        }

        [Fact]
        public void Inicio_SinMirrorAvisaYSigue()
        {
            // Nothing answers here. One message is shown, and the main window stays up without
            // children.
            Iniciar("http://127.0.0.1:1/info.php");
            Assert.Equal(new[] { "¡Error al leer datos de la base de datos!" }, mensajes);
            Assert.True(principal.Visible);
            Assert.Empty(principal.MdiChildren);
        }

        [Fact]
        public void CuadroDeBusqueda_TrasUnFalloVuelveALeerLasListas()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "atenea-listas");
            using (Mirror m = IniciarConListasRotas(carpeta))
            {
                File.WriteAllText(Path.Combine(carpeta, "series.php"), "<?xml version=\"1.0\"?><series><serie><nombre>Nueva</nombre></serie></series>");
                File.WriteAllText(Path.Combine(carpeta, "peliculas.php"), "<?xml version=\"1.0\"?><peliculas><pelicula><nombre>Otra</nombre></pelicula></peliculas>");
                // The second click runs under Dialogos and must open the window with the rewritten
                // lists.
                Menu("cuadroDeBúsquedaToolStripMenuItem");
                Dialogos(f => { }, () => Menu("cuadroDeBúsquedaToolStripMenuItem"));
                Assert.Equal(new[] { "Nueva" }, Items(Hijo("wMain"), "lstSeries"));
                Assert.Equal(new[] { "Otra" }, Items(Hijo("wMain"), "lstPeliculas"));
            }
        }

        [Fact]
        public void Busqueda_FiltraAmbasListasPorNombre()
        {
            using (Mirror m = new Mirror())
            {
                Iniciar(m.Url + "/m1/info.php");
                Form buscar = Hijo("wMain");
                // Lowercase "marea" still matches "Marea Baja" and no series.
                Control<TextBox>(buscar, "txtNombre").Text = "marea";
                Control<Button>(buscar, "btnBuscar").PerformClick();
                Assert.Empty(Items(buscar, "lstSeries"));
                Assert.Equal(new[] { "Marea Baja" }, Items(buscar, "lstPeliculas"));
            }
        }
    }
}
