using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Atenea.Tests
{
    /// <summary>
    /// The mirror stand-in of stubs/mirror, on a free port, for one test.
    /// </summary>
    sealed class Mirror : IDisposable
    {
        public readonly string Url;
        public readonly List<string> Salida = new List<string>();
        readonly Process proceso;

        public Mirror(string opciones = "")
        {
            // Port 0 makes the OS pick a free port. The listener is stopped so the stub can bind
            // that port.
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            Url = "http://127.0.0.1:" + puerto;
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up until a folder holds stubs. TrimEnd('/') stops GetDirectoryName from
            // returning the same folder when the path ends in a slash. With no such ancestor, raiz
            // ends up null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(raiz, "stubs")))
                raiz = Path.GetDirectoryName(raiz.TrimEnd('/'));
            proceso = Process.Start(new ProcessStartInfo("python3", Path.Combine(raiz, "stubs", "mirror", "mirror.py") + " " + puerto + " " + opciones)
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Lines arrive on another thread, so they are collected under a lock. A null e.Data
            // marks the end of the stream.
            proceso.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Salida) Salida.Add(e.Data); };
            proceso.BeginOutputReadLine();
            // Waits at most 100 × 50 ms = 5 s for the stub to answer. If it never does, the
            // constructor still returns.
            for (int i = 0; i < 100; i++)
            {
                try { new WebClient().DownloadString(Url + "/m1/info.php"); return; }
                catch (WebException) { Thread.Sleep(50); }
            }
        }

        public void Dispose()
        {
            // WaitForExit makes sure the stub is gone before the next test starts.
            proceso.Kill();
            proceso.WaitForExit();
        }
    }

    /// <summary>
    /// Drives Atenea's windows as a user would: menus, lists and dialogs. Atenea keeps its
    /// files beside the program that runs it, here the test host: they are removed after
    /// each test.
    /// </summary>
    public abstract class Ayudas : IDisposable
    {
        /// <summary>
        /// Every test shares this folder and Utilidades' static fields, so test parallelization is
        /// disabled.
        /// </summary>
        protected static readonly string Carpeta = Application.StartupPath;
        protected readonly List<string> mensajes = new List<string>();
        protected MDIParent1 principal;

        /// <summary>
        /// With null, no configuracion.txt is written, and whatever Atenea saved before is used.
        /// </summary>
        protected void Iniciar(string info)
        {
            if (info != null)
            {
                Directory.CreateDirectory(Path.Combine(Carpeta, "Descargas"));
                File.WriteAllText(Path.Combine(Carpeta, "Descargas", "configuracion.txt"), info);
            }
            principal = new MDIParent1();
            // Show runs under Dialogos, so wMsg dialogs raised at startup end up in mensajes.
            Dialogos(f => { }, () => principal.Show());
            Application.DoEvents();
        }

        /// <summary>
        /// Starts Atenea on a mirror whose first mirror, the path /update, serves series.php and
        /// peliculas.php from carpeta as text that is not XML, until the test writes them anew.
        /// </summary>
        internal Mirror IniciarConListasRotas(string carpeta)
        {
            Directory.CreateDirectory(carpeta);
            // All three files start as text that is not XML. info.php is rewritten once the
            // mirror's port is known.
            foreach (string archivo in new[] { "info.php", "series.php", "peliculas.php" })
                File.WriteAllText(Path.Combine(carpeta, archivo), "roto");
            Mirror m = new Mirror("--update " + carpeta);
            File.WriteAllText(Path.Combine(carpeta, "info.php"), "<?xml version=\"1.0\"?><datos><url1>" + m.Url
                + "/update</url1><url2>" + m.Url + "/m2</url2></datos>");
            Iniciar(m.Url + "/update/info.php");
            Assert.Equal(new[] { "¡No hay series!", "¡No hay películas!" }, mensajes);
            return m;
        }

        public void Dispose()
        {
            if (principal != null)
                principal.Dispose();
            // File.Delete does nothing for a missing file, so no Exists check is needed.
            foreach (string archivo in new[] { "series.cfg", "peliculas.cfg" })
                File.Delete(Path.Combine(Carpeta, archivo));
            foreach (string carpeta in new[] { "Descargas", "update" })
                if (Directory.Exists(Path.Combine(Carpeta, carpeta)))
                    Directory.Delete(Path.Combine(Carpeta, carpeta), true);
        }

        /// <summary>
        /// Runs accion while a timer answers each modal dialog that opens: a wMsg is noted and
        /// closed, any other goes to responder.
        /// </summary>
        protected void Dialogos(Action<Form> responder, Action accion)
        {
            // vistos stops a dialog that stays open from being handled again on each tick.
            HashSet<Form> vistos = new HashSet<Form>();
            // A Forms timer ticks on the UI thread, also inside the modal loop of ShowDialog,
            // which would otherwise block accion.
            System.Windows.Forms.Timer reloj = new System.Windows.Forms.Timer { Interval = 50 };
            reloj.Tick += (s, e) =>
            {
                // Copied first, because OpenForms changes as dialogs open and close.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Modal && f.Visible && vistos.Add(f))
                        f.BeginInvoke((Action)(() =>
                        {
                            if (f is wMsg)
                            {
                                mensajes.Add(Control<Label>(f, "lblMensaje").Text);
                                f.Close();
                            }
                            else
                                responder(f);
                        }));
            };
            reloj.Start();
            // The timer is disposed even when accion throws.
            try { accion(); }
            finally { reloj.Dispose(); }
        }

        protected static T Control<T>(Form f, string nombre) where T : Control
        {
            // Searches nested controls too. If no control has that name, [0] throws.
            return (T)f.Controls.Find(nombre, true)[0];
        }

        protected static T Campo<T>(object o, string nombre)
        {
            // Reads a private instance field by name. A wrong name leaves GetField null, so
            // GetValue throws.
            return (T)o.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        protected static string[] Items(Form f, string lista)
        {
            return Control<ListBox>(f, lista).Items.Cast<string>().ToArray();
        }

        protected void Menu(string item)
        {
            Campo<ToolStripItem>(principal, item).PerformClick();
            Application.DoEvents();
        }

        protected Form Hijo(string nombre)
        {
            return principal.MdiChildren.Single(c => c.Name == nombre);
        }

        /// <summary>
        /// Double-clicks item indice of lista and returns the window it opens.
        /// </summary>
        protected Form Abrir(Form f, string lista, int indice)
        {
            Control<ListBox>(f, lista).SelectedIndex = indice;
            // Calls the handler named lista + "_DoubleClick" directly, with a null sender.
            f.GetType().GetMethod(lista + "_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
            // Relies on the handler having opened and activated a new MDI child.
            return principal.ActiveMdiChild;
        }
    }
}
