/*
 * xUnit tests that drive the application's Windows Forms windows against a Mirror started and
 * disposed within each test. Each test opens list entries step by step with Abrir, checks the
 * returned form by its Name, and then checks the main window's controls and the static fields on
 * Utilidades. Opening through the second argument's list at the given index yields the next window
 * in the chain.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Atenea.Tests
{
    public class NavegacionTests : Ayudas
    {
        [Fact]
        public void SerieYPelicula_HastaElVideo_ConHistorial()
        {
            using (Mirror m = new Mirror())
            {
                Iniciar(m.Url + "/m1/info.php");

                Form serie = Abrir(Hijo("wMain"), "lstSeries", 0);
                Assert.Equal("wSerie", serie.Name);
                Assert.True(Campo<ToolStripStatusLabel>(principal, "toolStripStatusLabel2").Visible);
                Assert.Equal(new[] { "1x01 La primera noche", "1x02 Niebla" }, Items(serie, "lstCapitulos"));
                // Index 1 selects the second chapter, "1x02 Niebla", whose link URL is checked
                // below.
                Form capitulo = Abrir(serie, "lstCapitulos", 1);
                Assert.Equal("wCapitulo", capitulo.Name);
                Form video = Abrir(capitulo, "lstEnlaces", 1);
                Assert.Equal("wVideo", video.Name);
                Assert.Equal("http://otros.example/faro-1x02", Control<Control>(video, "geckoWebBrowser1").Text);
                // The static id_enlace is read right after opening the video, so it reflects the
                // link just chosen.
                Assert.Equal("103", Utilidades.id_enlace);
                Assert.True(Campo<ToolStripStatusLabel>(principal, "toolStripStatusLabel5").Visible);

                // A film entry opens its links window (wEnlaceCap) directly, with no chapter step.
                Form pelicula = Abrir(Hijo("wMain"), "lstPeliculas", 1);
                Assert.Equal("wEnlaceCap", pelicula.Name);
                video = Abrir(pelicula, "lstEnlaces", 0);
                Assert.Equal("http://videos.example/marea", Control<Control>(video, "geckoWebBrowser1").Text);

                Menu("verHistorialToolStripMenuItem");
                // The history holds exactly the series and the film opened above, one entry per
                // list.
                Assert.Equal(new[] { "Los Vigilantes del Faro" }, Items(Hijo("wHistorial"), "lstSeries"));
                Assert.Equal(new[] { "Marea Baja" }, Items(Hijo("wHistorial"), "lstPeliculas"));
                // The dialog handler does nothing, so the clearing goes ahead with whatever the
                // dialog returns by default.
                Dialogos(f => { }, () => Menu("borrarHistorialToolStripMenuItem"));
                Menu("verHistorialToolStripMenuItem");
                Assert.Empty(Items(Hijo("wHistorial"), "lstSeries"));
                Assert.Empty(Items(Hijo("wHistorial"), "lstPeliculas"));
            }
        }

        [Fact]
        public void PantallaCompleta_EscapeLaDeshaceYSePuedeRepetir()
        {
            using (Mirror m = new Mirror())
            {
                Iniciar(m.Url + "/m1/info.php");
                Form video = Abrir(Abrir(Hijo("wMain"), "lstPeliculas", 0), "lstEnlaces", 0);
                MenuStrip menu = Campo<MenuStrip>(principal, "menuStrip");
                // Two passes show that full screen can be entered again after Escape has left it.
                for (int vez = 0; vez < 2; vez++)
                {
                    Menu("verVídeoAPantallaCompletaToolStripMenuItem");
                    Assert.Equal(1, Utilidades.completa);
                    Assert.False(menu.Visible);
                    Assert.Equal(FormBorderStyle.None, video.FormBorderStyle);

                    // ProcessCmdKey is protected, so reflection calls it with an empty Message to
                    // simulate the Escape key.
                    video.GetType().GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(video, new object[] { new Message(), Keys.Escape });
                    Assert.Equal(0, Utilidades.completa);
                    Assert.True(menu.Visible);
                    Assert.True(Campo<StatusStrip>(principal, "statusStrip").Visible);
                    // Leaving full screen must also restore the main window's sizable border.
                    Assert.Equal(FormBorderStyle.Sizable, principal.FormBorderStyle);
                    Assert.Equal("El Reloj de Arena", video.Text);
                }
            }
        }
    }
}
