using System;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;


namespace Atenea
{
	class Utilidades
	{
		#region Variables Globales
		public static string id_enlace          = string.Empty;
        public static string serie    = string.Empty;
		public static string descripcion= string.Empty;
		public static string capitulo= string.Empty;
		public static string nombre= string.Empty;
		public static string descripcionPeli= string.Empty;
		public static string memCaption = string.Empty;
		public static string memCategoria = string.Empty;
		public static int completa = 0;
		public static string mv = string.Empty;
		public static string mp = string.Empty;
		public static string e1 = string.Empty;
		public static string e2 = string.Empty;
		public static string e3 = string.Empty;
		public static string i1 = string.Empty;
		public static string i2 = string.Empty;
		public static string i3 = string.Empty;
		public static Form memMDI = null;
		public static MenuStrip memmenuMDI = null;
		public static StatusStrip memstripMDI = null;
		public static string memCaptionMDI = string.Empty;
		public static wAnuncio2 wanuncio2 = null;
		public static string url1 = string.Empty;
		public static string url2 = string.Empty;
		public static string url = string.Empty;
		public static int limite = 0;

		#endregion

		#region XML
		/// <summary>
		/// Shared by every download call; concurrent callers overwrite ruta and page for each
		/// other.
		/// </summary>
		public static string page = string.Empty;
		public static string ruta = "";

		/// <summary>
		/// Any exception is swallowed and leaves page empty; callers read the result from page
		/// after joining.
		/// </summary>
		public static void DownloadWebPageXML()
		{
			WebResponse webResponse = null;
			// Open a connection
			try
			{
			HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(ruta);

			// Request response:
			webResponse = webRequest.GetResponse();

			// Open data stream:
			Stream webStream = webResponse.GetResponseStream();

			// Create reader object:
			StreamReader reader = new StreamReader(webStream);

			// Read the entire stream content:
			page = reader.ReadToEnd();

			// Cleanup
			reader.Close();
			webStream.Close();
			webResponse.Close();
			}
			catch
			{
				page = string.Empty;
				// Closing the response also closes its stream and frees the connection.
				if (webResponse != null)
					webResponse.Close();
			}
		}
		/// <summary>
		/// Throws when the downloaded text does not begin with "&lt;?xml"; a document with a
		/// leading byte order mark or whitespace is rejected too.
		/// </summary>
		public static string DownloadWebPageXML(string Url)
		{
			// Set the Url
			ruta = Url;
			// Create and start the Thread,
			//so clients dont have problems with UI freeze
			Thread worker = new Thread(new ThreadStart(DownloadWebPageXML));
			worker.Start();
			// Wait till worker finsh his work :-)
			worker.Join();
			if (page.StartsWith("<?xml")){

			}
			else
					{
						throw new Exception();
					}

			return page;
		}
		/// <summary>
		/// No content check here, so any text body is returned as downloaded.
		/// </summary>
		public static string DownloadWebPage (string Url)
		{
			ruta = Url;
			Thread worker = new Thread(new ThreadStart(DownloadWebPageXML));
			worker.Start();
			// Wait till worker finsh his work :-)
			worker.Join();
			return page;
		}

		/// <summary>
		/// The mirror's XML document at Url, or null when it cannot be read.
		/// </summary>
		public static XmlDocument LeerXml(string Url)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.LoadXml(DownloadWebPageXML(Url));
				return doc;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Lists the campo of every etiqueta element of doc (none when doc is null) and returns
		/// those elements, in the order of the list.
		/// </summary>
		public static XmlNodeList Rellenar(XmlDocument doc, string etiqueta, string campo, ListBox lista)
		{
			if (doc == null)
				doc = new XmlDocument();
			XmlNodeList nodos = doc.GetElementsByTagName(etiqueta);
			lista.Items.Clear();
			foreach (XmlElement nodo in nodos)
				lista.Items.Add(nodo[campo].InnerText);
			return nodos;
		}

		/// <summary>
		/// Opens the link chosen in lista, one of enlaces, in a video window beside desde.
		/// </summary>
		public static void AbrirVideo(Form desde, XmlNodeList enlaces, ListBox lista)
		{
			if (lista.SelectedIndex < 0)
				return;
			wVideo frm = new wVideo((XmlElement)enlaces[lista.SelectedIndex], desde.Text);
			frm.MdiParent = desde.MdiParent;
			frm.Show();
		}

		/// <summary>
		/// Sends a request to the mirror and tells its answer: an error document, a failed
		/// download or the message correcto.
		/// </summary>
		public static bool Enviar(string Url, string correcto)
		{
			XmlDocument doc = LeerXml(Url);
			wMsg dlg;
			if (doc == null)
				dlg = new wMsg("Error", "¡Error al conectar con el mirror!", 1);
			else if (doc.DocumentElement.Name == "error")
				dlg = new wMsg("Error", doc.DocumentElement.InnerText, 1);
			else
				dlg = new wMsg("Correcto", correcto, 0);
			dlg.ShowDialog();
			return doc != null && doc.DocumentElement.Name != "error";
		}

		/// <summary>
		/// Sends a new link to the mirror with Url, or refuses it with a message when it is empty.
		/// </summary>
		public static bool EnviarEnlace(string enlace, string Url)
		{
			if (enlace.Trim() == "")
			{
				wMsg dlg = new wMsg("Error", "¡Escriba el enlace que desea enviar!", 1);
				dlg.ShowDialog();
				return false;
			}
			return Enviar(Url, "El enlace se envió correctamente");
		}

		#endregion

    

	}
}
