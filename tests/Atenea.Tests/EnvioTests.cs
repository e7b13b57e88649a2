using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Atenea.Tests
{
    public class EnvioTests : Ayudas
    {
        /// <summary>
        /// Opens the dialog that menu opens, notes its fields, writes enlace and sends it.
        /// </summary>
        string[] Enviar(string menu, string enlace, params string[] campos)
        {
            // Read before txtEnlace is written, so these hold what the dialog filled in by itself.
            string[] leidos = new string[campos.Length];
            Dialogos(f =>
            {
                for (int i = 0; i < campos.Length; i++)
                    leidos[i] = Control<TextBox>(f, campos[i]).Text;
                Control<TextBox>(f, "txtEnlace").Text = enlace;
                Control<Button>(f, "btnEnviar").PerformClick();
                // Closing the dialog lets Menu, and so Dialogos, return.
                f.Close();
            }, () => Menu(menu));
            return leidos;
        }

        [Fact]
        public void EnlaceDeSerie_SeRellenaYSeListaDespues()
        {
            using (Mirror m = new Mirror())
            {
                Iniciar(m.Url + "/m1/info.php");
                // Item 1 is "Crónicas de Ceniza". Opening its first chapter gives the dialog a
                // series and chapter to fill in.
                Form serie = Abrir(Hijo("wMain"), "lstSeries", 1);
                Abrir(serie, "lstCapitulos", 0);
                Assert.Equal(new[] { "Crónicas de Ceniza", "1x01 Humo", "Una ciudad reconstruida tras el gran incendio." },
                    Enviar("toolStripStatusLabel3", "http://nuevo.example/humo", "txtSerie", "txtCapitulo", "txtDescripcion"));
                Assert.Equal(new[] { "El enlace se envió correctamente" }, mensajes);
                // Reopening the chapter reads its links from the mirror again, so the sent link
                // must be listed.
                Assert.Contains("http://nuevo.example/humo", Items(Abrir(serie, "lstCapitulos", 0), "lstEnlaces"));
            }
        }

        [Fact]
        public void EnlaceDePelicula_SeRellenaYSeListaDespues()
        {
            using (Mirror m = new Mirror())
            {
                Iniciar(m.Url + "/m1/info.php");
                Abrir(Hijo("wMain"), "lstPeliculas", 0);
                Assert.Equal(new[] { "El Reloj de Arena" }, Enviar("mandarEnlaceDePelículaToolStripMenuItem", "http://nuevo.example/reloj", "txtNombre"));
                Assert.Equal(new[] { "El enlace se envió correctamente" }, mensajes);
                Assert.Contains("http://nuevo.example/reloj", Items(Abrir(Hijo("wMain"), "lstPeliculas", 0), "lstEnlaces"));
            }
        }

        [Fact]
        public void SinVentana_EmpiezaVacio_RechazaElEnlaceVacioYMuestraElErrorDelMirror()
        {
            using (Mirror m = new Mirror())
            {
                Iniciar(m.Url + "/m1/info.php");
                // Utilidades.serie is set, but with no window open the dialog must still start
                // empty.
                Utilidades.serie = "Crónicas de Ceniza";
                Hijo("wMain").Close();
                // An empty link is refused with a message. The second send has no fields to read,
                // and the mirror's error is noted.
                Assert.Equal(new[] { "" }, Enviar("mandarEnlaceDeSerieToolStripMenuItem", "", "txtSerie"));
                Enviar("mandarEnlaceDeSerieToolStripMenuItem", "http://nuevo.example/x");
                Assert.Equal(new[] { "¡Escriba el enlace que desea enviar!", "¡El mirror no tiene esa serie!" }, mensajes);
            }
        }

        [Fact]
        public void Notificacion_EnviaElEnlaceDelVideoActivo()
        {
            using (Mirror m = new Mirror())
            {
                Iniciar(m.Url + "/m1/info.php");
                // Opens the first link of the first chapter of the first series. Its window sets
                // Utilidades.id_enlace, here 101.
                Abrir(Abrir(Abrir(Hijo("wMain"), "lstSeries", 0), "lstCapitulos", 0), "lstEnlaces", 0);
                Dialogos(f =>
                {
                    Control<TextBox>(f, "txtComentario").Text = "No carga";
                    Control<Button>(f, "btnEnviar").PerformClick();
                }, () => Menu("toolStripStatusLabel1"));
                Assert.Equal(new[] { "Gracias, el error se notificó correctamente" }, mensajes);
                // Stub output arrives asynchronously, so this waits up to 40 × 50 ms = 2 s.
                for (int i = 0; i < 40 && !m.Salida.Contains("notificación 101: No carga"); i++)
                    Thread.Sleep(50);
                Assert.Contains("notificación 101: No carga", m.Salida);
            }
        }
    }
}
