using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace Ixlerex.AutoUpdater
{
    /// <summary>
    /// Reads the update config at ConfigURL, &lt;update version="x.y.z"&gt; with a
    /// &lt;file url="..."&gt;relative path&lt;/file&gt; for each file of that version, tells
    /// whether that version is newer than this program's and downloads its files into the
    /// update folder beside the program, where Updater.exe takes them from.
    /// </summary>
    public class AutoUpdater
    {
        public delegate void ConfigFileDownloaded(bool newVersion);
        public delegate void AutoUpdateComplete();

        public event ConfigFileDownloaded OnConfigFileDownloaded;
        public event AutoUpdateComplete OnAutoUpdateComplete;

        public string ConfigURL { get; set; }
        public string LatestConfigVersion { get; private set; }
        public bool AutoDownload { get; set; }
        public bool AutoRestart { get; set; }

        private XmlNodeList files;

        public void LoadConfig()
        {
            XmlDocument config = new XmlDocument();
            config.Load(ConfigURL);
            LatestConfigVersion = config.DocumentElement.GetAttribute("version");
            files = config.GetElementsByTagName("file");
            if (OnConfigFileDownloaded != null)
                OnConfigFileDownloaded(new Version(LatestConfigVersion) > typeof(AutoUpdater).Assembly.GetName().Version);
        }

        public void TryUpdate()
        {
            if (!AutoDownload)
                return;

            using (WebClient client = new WebClient())
            {
                foreach (XmlElement file in files)
                {
                    string target = Path.Combine(Path.Combine(Application.StartupPath, "update"), file.InnerText);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    client.DownloadFile(file.GetAttribute("url"), target);
                }
            }

            if (OnAutoUpdateComplete != null)
                OnAutoUpdateComplete();

            if (AutoRestart)
            {
                Process.Start(Application.ExecutablePath);
                Application.Exit();
            }
        }
    }
}
