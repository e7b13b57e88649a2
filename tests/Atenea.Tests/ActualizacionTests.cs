using System;
using System.Diagnostics;
using System.IO;
using Ixlerex.AutoUpdater;
using Xunit;

namespace Atenea.Tests
{
    public class ActualizacionTests : Ayudas
    {
        /// <summary>
        /// Returns what OnConfigFileDownloaded reported, or null if LoadConfig never raised it.
        /// </summary>
        static bool? Comprobar(AutoUpdater actualizador, Mirror m)
        {
            bool? nueva = null;
            actualizador.ConfigURL = m.Url + "/update.xml";
            // Attached before LoadConfig, so the report is not missed.
            actualizador.OnConfigFileDownloaded += n => nueva = n;
            actualizador.LoadConfig();
            return nueva;
        }

        [Fact]
        public void LoadConfig_DiceSiLaVersionEsMasNueva()
        {
            // The first mirror offers version 1.0.9 and the second offers its default, so only the
            // first should report a newer version.
            using (Mirror nueva = new Mirror("--version 1.0.9"))
            using (Mirror igual = new Mirror())
            {
                Assert.True(Comprobar(new AutoUpdater(), nueva));
                Assert.False(Comprobar(new AutoUpdater(), igual));
            }
        }

        [Fact]
        public void TryUpdate_DescargaLosArchivosEnUpdate()
        {
            // This is a fixed temp path. b.txt is rewritten on each run, so a previous run cannot
            // change the assert.
            string origen = Path.Combine(Path.GetTempPath(), "atenea-origen");
            Directory.CreateDirectory(Path.Combine(origen, "sub"));
            File.WriteAllText(Path.Combine(origen, "sub", "b.txt"), "b");
            // TryUpdate puts the files in update beside the test host; Dispose removes that
            // folder.
            string update = Path.Combine(Carpeta, "update");
            using (Mirror m = new Mirror("--version 1.0.9 --update " + origen))
            {
                AutoUpdater actualizador = new AutoUpdater();
                bool completa = false;
                actualizador.OnAutoUpdateComplete += () => completa = true;
                // TryUpdate runs only after this mirror's config is loaded; the returned flag is
                // not needed here.
                Comprobar(actualizador, m);
                actualizador.AutoDownload = true;
                actualizador.TryUpdate();
                Assert.True(completa);
                Assert.Equal("b", File.ReadAllText(Path.Combine(update, "sub", "b.txt")));
            }
        }

        [Fact]
        public void Updater_MueveUpdateASuCarpetaYLaBorra()
        {
            // Rebuilt from nothing, so files left by an earlier run cannot decide the asserts.
            string carpeta = Path.Combine(Path.GetTempPath(), "atenea-updater");
            if (Directory.Exists(carpeta))
                Directory.Delete(carpeta, true);
            Directory.CreateDirectory(Path.Combine(carpeta, "update", "sub"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updater.exe"), Path.Combine(carpeta, "Updater.exe"));
            File.WriteAllText(Path.Combine(carpeta, "a.txt"), "viejo");
            File.WriteAllText(Path.Combine(carpeta, "update", "a.txt"), "nuevo");
            File.WriteAllText(Path.Combine(carpeta, "update", "sub", "b.txt"), "b");

            // Updater.exe works on its working directory. WaitForExit keeps the asserts after the
            // move.
            Action actualizar = () => Process.Start(new ProcessStartInfo("mono", "Updater.exe") { WorkingDirectory = carpeta, UseShellExecute = false }).WaitForExit();
            actualizar();

            Assert.Equal("nuevo", File.ReadAllText(Path.Combine(carpeta, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(carpeta, "sub", "b.txt")));
            Assert.False(Directory.Exists(Path.Combine(carpeta, "update")));

            // A file that cannot be moved, here because a folder has its name, stays in update.
            Directory.CreateDirectory(Path.Combine(carpeta, "c.txt"));
            Directory.CreateDirectory(Path.Combine(carpeta, "update"));
            File.WriteAllText(Path.Combine(carpeta, "update", "c.txt"), "c");
            actualizar();
            Assert.Equal("c", File.ReadAllText(Path.Combine(carpeta, "update", "c.txt")));
        }
    }
}
