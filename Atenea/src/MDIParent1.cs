/*
 * Main MDI window that loads the catalogue data and hosts every other window as a child. The
 * constructor shows a loading window, wires the auto-updater events and starts the embedded
 * browser runtime. On Load it downloads a settings XML from the last-used mirror or one of two
 * fallbacks, takes two base URLs and an update-config address from it, then fetches info, series
 * and movie XML from the first base that answers and hands all three documents to a new wMain
 * child. Menu and status-bar handlers toggle child windows, open the link-sending dialogs, switch
 * the active wVideo child to full screen, rebuild the ten-slot window list and clear the history
 * files. Shared state is the three XmlDocument fields plus static values on Utilidades (url, url1,
 * url2, completa, limite and the saved full-screen captions and controls).
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;

#endregion

namespace Atenea
{
    public class MDIParent1 : Form
    {
        /// <summary>
        /// Win32 lookup of a top-level window by class name and title; it returns the handle as an
        /// Int32, and 0 when no window matches.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern Int32 FindWindow(String className, String windowText);

        /// <summary>
        /// Win32 call used with SW_HIDE and SW_SHOW to hide the taskbar for full-screen video and
        /// to show it again on close.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern Int32 ShowWindow(Int32 hwnd, Int32 command);

        private const int SW_SHOW = 1;
        private const int SW_HIDE = 0;

        /// <summary>
        /// Field initializer, so the taskbar handle is looked up once, when the form object is
        /// created. It is reused by both full-screen handlers and by MDIParent1_FormClosing.
        /// </summary>
        Int32 _taskbarHandle = FindWindow("Shell_TrayWnd", "");

        /// <summary>
        /// Its two events are subscribed in the constructor. Its ConfigURL comes from the "id"
        /// element read during MDIParent1_Load, which then calls LoadConfig.
        /// </summary>
        Ixlerex.AutoUpdater.AutoUpdater autoUpdater1 = new Ixlerex.AutoUpdater.AutoUpdater();

        /// <summary>
        /// Info document. On Load it first holds the mirror's settings XML with the datos element,
        /// and is then overwritten by info.php from the chosen base URL; the mirror and search-box
        /// handlers reload it.
        /// </summary>
        private XmlDocument xDoc = new XmlDocument();
        /// <summary>
        /// Series list. It is set to null when parsing fails, and is passed on as null to
        /// wMain.RellenarEst.
        /// </summary>
        private XmlDocument xSer = new XmlDocument();
        /// <summary>
        /// Movie list, with the same null-on-failure rule as xSer.
        /// </summary>
        private XmlDocument xPel = new XmlDocument();

        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip;
        private StatusStrip statusStrip;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem helpMenu;
        private ToolTip toolTip;
        private ToolStripMenuItem verToolStripMenuItem;
        private ToolStripMenuItem opcionesToolStripMenuItem;
        private ToolStripMenuItem cuadroDelSponsorToolStripMenuItem;
        private ToolStripMenuItem organizarToolStripMenuItem;
        private ToolStripMenuItem cascadaToolStripMenuItem;
        private ToolStripMenuItem horizontalToolStripMenuItem;
        private ToolStripMenuItem verticalToolStripMenuItem;
        private ToolStripMenuItem cuadroDeBúsquedaToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripMenuItem mandarEnlaceDeSerieToolStripMenuItem;
        private ToolStripMenuItem mandarEnlaceDePelículaToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem verVídeoAPantallaCompletaToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem v1ToolStripMenuItem;
        private ToolStripMenuItem v2ToolStripMenuItem;
        private ToolStripMenuItem v3ToolStripMenuItem;
        private ToolStripMenuItem v4ToolStripMenuItem;
        private ToolStripMenuItem v5ToolStripMenuItem;
        private ToolStripMenuItem v6ToolStripMenuItem;
        private ToolStripMenuItem v7ToolStripMenuItem;
        private ToolStripMenuItem v8ToolStripMenuItem;
        private ToolStripMenuItem v9ToolStripMenuItem;
        private ToolStripMenuItem v10ToolStripMenuItem;
        private ToolStripMenuItem selecciónDeMirrorToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem historialToolStripMenuItem;
        private ToolStripMenuItem verHistorialToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem borrarHistorialToolStripMenuItem;

        /// <summary>
        /// Loading window shown in the constructor. MDIParent1_Load closes it on success and on
        /// each of its early error returns.
        /// </summary>
        wCarga carga;

        #region Clean up any resources being used.

        /// <summary>
        /// Disposes the designer container, which owns the ToolTip, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds five menus: Ver, Opciones, Historial, Ventana and Ayuda. Ventana holds three
        /// layout commands plus a hidden separator and ten hidden slots, v1 to v10, that Ventana()
        /// fills in. The status strip has five hidden link labels whose visibility
        /// MDIParent1_MdiChildActivate sets. The form is a maximized MDI container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIParent1));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.verToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cuadroDeBúsquedaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cuadroDelSponsorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opcionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selecciónDeMirrorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mandarEnlaceDeSerieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mandarEnlaceDePelículaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.verVídeoAPantallaCompletaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verHistorialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.borrarHistorialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.organizarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.v1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.v2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.v3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.v4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.v5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.v6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.v7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.v8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.v9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.v10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.LightGray;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verToolStripMenuItem,
            this.opcionesToolStripMenuItem,
            this.historialToolStripMenuItem,
            this.organizarToolStripMenuItem,
            this.helpMenu});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(632, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "MenuStrip";
            // 
            // verToolStripMenuItem
            // 
            this.verToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cuadroDeBúsquedaToolStripMenuItem,
            this.toolStripSeparator1,
            this.cuadroDelSponsorToolStripMenuItem});
            this.verToolStripMenuItem.Name = "verToolStripMenuItem";
            this.verToolStripMenuItem.Size = new System.Drawing.Size(36, 20);
            this.verToolStripMenuItem.Text = "Ver";
            // 
            // cuadroDeBúsquedaToolStripMenuItem
            // 
            this.cuadroDeBúsquedaToolStripMenuItem.Name = "cuadroDeBúsquedaToolStripMenuItem";
            this.cuadroDeBúsquedaToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.cuadroDeBúsquedaToolStripMenuItem.Text = "Cuadro de Búsqueda";
            this.cuadroDeBúsquedaToolStripMenuItem.Click += new System.EventHandler(this.cuadroDeBúsquedaToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            // 
            // cuadroDelSponsorToolStripMenuItem
            // 
            this.cuadroDelSponsorToolStripMenuItem.Name = "cuadroDelSponsorToolStripMenuItem";
            this.cuadroDelSponsorToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.cuadroDelSponsorToolStripMenuItem.Text = "Cuadro del Sponsor";
            this.cuadroDelSponsorToolStripMenuItem.Click += new System.EventHandler(this.cuadroDelSponsorToolStripMenuItem_Click);
            // 
            // opcionesToolStripMenuItem
            // 
            this.opcionesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selecciónDeMirrorToolStripMenuItem,
            this.toolStripSeparator4,
            this.mandarEnlaceDeSerieToolStripMenuItem,
            this.mandarEnlaceDePelículaToolStripMenuItem,
            this.toolStripSeparator2,
            this.verVídeoAPantallaCompletaToolStripMenuItem});
            this.opcionesToolStripMenuItem.Name = "opcionesToolStripMenuItem";
            this.opcionesToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
            this.opcionesToolStripMenuItem.Text = "Opciones";
            // 
            // selecciónDeMirrorToolStripMenuItem
            // 
            this.selecciónDeMirrorToolStripMenuItem.Name = "selecciónDeMirrorToolStripMenuItem";
            this.selecciónDeMirrorToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.selecciónDeMirrorToolStripMenuItem.Text = "Selección de mirror";
            this.selecciónDeMirrorToolStripMenuItem.Click += new System.EventHandler(this.selecciónDeMirrorToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(227, 6);
            // 
            // mandarEnlaceDeSerieToolStripMenuItem
            // 
            this.mandarEnlaceDeSerieToolStripMenuItem.Name = "mandarEnlaceDeSerieToolStripMenuItem";
            this.mandarEnlaceDeSerieToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.mandarEnlaceDeSerieToolStripMenuItem.Text = "Enviar enlace de serie";
            this.mandarEnlaceDeSerieToolStripMenuItem.Click += new System.EventHandler(this.mandarEnlaceDeSerieToolStripMenuItem_Click);
            // 
            // mandarEnlaceDePelículaToolStripMenuItem
            // 
            this.mandarEnlaceDePelículaToolStripMenuItem.Name = "mandarEnlaceDePelículaToolStripMenuItem";
            this.mandarEnlaceDePelículaToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.mandarEnlaceDePelículaToolStripMenuItem.Text = "Enviar enlace de película";
            this.mandarEnlaceDePelículaToolStripMenuItem.Click += new System.EventHandler(this.mandarEnlaceDePelículaToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(227, 6);
            // 
            // verVídeoAPantallaCompletaToolStripMenuItem
            // 
            this.verVídeoAPantallaCompletaToolStripMenuItem.Name = "verVídeoAPantallaCompletaToolStripMenuItem";
            this.verVídeoAPantallaCompletaToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.verVídeoAPantallaCompletaToolStripMenuItem.Text = "Ver vídeo a pantalla completa";
            this.verVídeoAPantallaCompletaToolStripMenuItem.Click += new System.EventHandler(this.verVídeoAPantallaCompletaToolStripMenuItem_Click);
            // 
            // historialToolStripMenuItem
            // 
            this.historialToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verHistorialToolStripMenuItem,
            this.toolStripSeparator5,
            this.borrarHistorialToolStripMenuItem});
            this.historialToolStripMenuItem.Name = "historialToolStripMenuItem";
            this.historialToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.historialToolStripMenuItem.Text = "Historial";
            // 
            // verHistorialToolStripMenuItem
            // 
            this.verHistorialToolStripMenuItem.Name = "verHistorialToolStripMenuItem";
            this.verHistorialToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.verHistorialToolStripMenuItem.Text = "Ver historial";
            this.verHistorialToolStripMenuItem.Click += new System.EventHandler(this.verHistorialToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(150, 6);
            // 
            // borrarHistorialToolStripMenuItem
            // 
            this.borrarHistorialToolStripMenuItem.Name = "borrarHistorialToolStripMenuItem";
            this.borrarHistorialToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.borrarHistorialToolStripMenuItem.Text = "Borrar Historial";
            this.borrarHistorialToolStripMenuItem.Click += new System.EventHandler(this.borrarHistorialToolStripMenuItem_Click);
            // 
            // organizarToolStripMenuItem
            // 
            this.organizarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascadaToolStripMenuItem,
            this.horizontalToolStripMenuItem,
            this.verticalToolStripMenuItem,
            this.toolStripSeparator3,
            this.v1ToolStripMenuItem,
            this.v2ToolStripMenuItem,
            this.v3ToolStripMenuItem,
            this.v4ToolStripMenuItem,
            this.v5ToolStripMenuItem,
            this.v6ToolStripMenuItem,
            this.v7ToolStripMenuItem,
            this.v8ToolStripMenuItem,
            this.v9ToolStripMenuItem,
            this.v10ToolStripMenuItem});
            this.organizarToolStripMenuItem.Name = "organizarToolStripMenuItem";
            this.organizarToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.organizarToolStripMenuItem.Text = "Ventana";
            this.organizarToolStripMenuItem.MouseEnter += new System.EventHandler(this.organizarToolStripMenuItem_MouseEnter);
            // 
            // cascadaToolStripMenuItem
            // 
            this.cascadaToolStripMenuItem.Name = "cascadaToolStripMenuItem";
            this.cascadaToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.cascadaToolStripMenuItem.Text = "Cascada";
            this.cascadaToolStripMenuItem.Click += new System.EventHandler(this.cascadaToolStripMenuItem_Click);
            // 
            // horizontalToolStripMenuItem
            // 
            this.horizontalToolStripMenuItem.Name = "horizontalToolStripMenuItem";
            this.horizontalToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.horizontalToolStripMenuItem.Text = "Horizontal";
            this.horizontalToolStripMenuItem.Click += new System.EventHandler(this.horizontalToolStripMenuItem_Click);
            // 
            // verticalToolStripMenuItem
            // 
            this.verticalToolStripMenuItem.Name = "verticalToolStripMenuItem";
            this.verticalToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.verticalToolStripMenuItem.Text = "Vertical";
            this.verticalToolStripMenuItem.Click += new System.EventHandler(this.verticalToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(126, 6);
            this.toolStripSeparator3.Visible = false;
            // 
            // v1ToolStripMenuItem
            // 
            this.v1ToolStripMenuItem.Name = "v1ToolStripMenuItem";
            this.v1ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.v1ToolStripMenuItem.Text = "v1";
            this.v1ToolStripMenuItem.Visible = false;
            this.v1ToolStripMenuItem.Click += new System.EventHandler(this.v1ToolStripMenuItem_Click);
            // 
            // v2ToolStripMenuItem
            // 
            this.v2ToolStripMenuItem.Name = "v2ToolStripMenuItem";
            this.v2ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.v2ToolStripMenuItem.Text = "v2";
            this.v2ToolStripMenuItem.Visible = false;
            this.v2ToolStripMenuItem.Click += new System.EventHandler(this.v2ToolStripMenuItem_Click);
            // 
            // v3ToolStripMenuItem
            // 
            this.v3ToolStripMenuItem.Name = "v3ToolStripMenuItem";
            this.v3ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.v3ToolStripMenuItem.Text = "v3";
            this.v3ToolStripMenuItem.Visible = false;
            this.v3ToolStripMenuItem.Click += new System.EventHandler(this.v3ToolStripMenuItem_Click);
            // 
            // v4ToolStripMenuItem
            // 
            this.v4ToolStripMenuItem.Name = "v4ToolStripMenuItem";
            this.v4ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.v4ToolStripMenuItem.Text = "v4";
            this.v4ToolStripMenuItem.Visible = false;
            this.v4ToolStripMenuItem.Click += new System.EventHandler(this.v4ToolStripMenuItem_Click);
            // 
            // v5ToolStripMenuItem
            // 
            this.v5ToolStripMenuItem.Name = "v5ToolStripMenuItem";
            this.v5ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.v5ToolStripMenuItem.Text = "v5";
            this.v5ToolStripMenuItem.Visible = false;
            this.v5ToolStripMenuItem.Click += new System.EventHandler(this.v5ToolStripMenuItem_Click);
            // 
            // v6ToolStripMenuItem
            // 
            this.v6ToolStripMenuItem.Name = "v6ToolStripMenuItem";
            this.v6ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.v6ToolStripMenuItem.Text = "v6";
            this.v6ToolStripMenuItem.Visible = false;
            this.v6ToolStripMenuItem.Click += new System.EventHandler(this.v6ToolStripMenuItem_Click);
            // 
            // v7ToolStripMenuItem
            // 
            this.v7ToolStripMenuItem.Name = "v7ToolStripMenuItem";
            this.v7ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.v7ToolStripMenuItem.Text = "v7";
            this.v7ToolStripMenuItem.Visible = false;
            this.v7ToolStripMenuItem.Click += new System.EventHandler(this.v7ToolStripMenuItem_Click);
            // 
            // v8ToolStripMenuItem
            // 
            this.v8ToolStripMenuItem.Name = "v8ToolStripMenuItem";
            this.v8ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.v8ToolStripMenuItem.Text = "v8";
            this.v8ToolStripMenuItem.Visible = false;
            this.v8ToolStripMenuItem.Click += new System.EventHandler(this.v8ToolStripMenuItem_Click);
            // 
            // v9ToolStripMenuItem
            // 
            this.v9ToolStripMenuItem.Name = "v9ToolStripMenuItem";
            this.v9ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.v9ToolStripMenuItem.Text = "v9";
            this.v9ToolStripMenuItem.Visible = false;
            this.v9ToolStripMenuItem.Click += new System.EventHandler(this.v9ToolStripMenuItem_Click);
            // 
            // v10ToolStripMenuItem
            // 
            this.v10ToolStripMenuItem.Name = "v10ToolStripMenuItem";
            this.v10ToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.v10ToolStripMenuItem.Text = "v10";
            this.v10ToolStripMenuItem.Visible = false;
            this.v10ToolStripMenuItem.Click += new System.EventHandler(this.v10ToolStripMenuItem_Click);
            // 
            // helpMenu
            // 
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Size = new System.Drawing.Size(53, 20);
            this.helpMenu.Text = "Ay&uda";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.aboutToolStripMenuItem.Text = "&Acerca de... ...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.LightGray;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel5});
            this.statusStrip.Location = new System.Drawing.Point(0, 431);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(632, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "StatusStrip";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.IsLink = true;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(129, 17);
            this.toolStripStatusLabel1.Text = "Notificar error en vídeo";
            this.toolStripStatusLabel1.Visible = false;
            this.toolStripStatusLabel1.Click += new System.EventHandler(this.toolStripStatusLabel1_Click);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.IsLink = true;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(175, 17);
            this.toolStripStatusLabel2.Text = "Compartir enlace para esta serie";
            this.toolStripStatusLabel2.Visible = false;
            this.toolStripStatusLabel2.Click += new System.EventHandler(this.toolStripStatusLabel2_Click);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.IsLink = true;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(285, 17);
            this.toolStripStatusLabel3.Text = "Compartir nuevo enlace para el capítulo de esta serie";
            this.toolStripStatusLabel3.Visible = false;
            this.toolStripStatusLabel3.Click += new System.EventHandler(this.toolStripStatusLabel3_Click);
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.IsLink = true;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(228, 17);
            this.toolStripStatusLabel4.Text = "Compartir nuevo enlace para esta película";
            this.toolStripStatusLabel4.Visible = false;
            this.toolStripStatusLabel4.Click += new System.EventHandler(this.toolStripStatusLabel4_Click);
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.IsLink = true;
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(163, 17);
            this.toolStripStatusLabel5.Text = "Ver vídeo a pantalla completa";
            this.toolStripStatusLabel5.Visible = false;
            this.toolStripStatusLabel5.Click += new System.EventHandler(this.toolStripStatusLabel5_Click);
            // 
            // MDIParent1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MDIParent1";
            this.Text = "Atenea 1.0.8 (2011)";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MDIParent1_FormClosing);
            this.Load += new System.EventHandler(this.MDIParent1_Load);
            this.MdiChildActivate += new System.EventHandler(this.MDIParent1_MdiChildActivate);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MDIParent1_Paint);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Order matters here: the loading window is created and painted first, the updater
        /// handlers are attached, the designer controls are built, and the browser runtime starts
        /// last, still before Load creates any child window.
        /// </summary>
        public MDIParent1()
        {
            carga = new wCarga();
            carga.Show();
            // Pumps pending messages so the loading window paints before the blocking
            // initialization that follows.
            Application.DoEvents();

            // Fires after LoadConfig has fetched the update configuration, with a flag for whether
            // a newer version exists.
            autoUpdater1.OnConfigFileDownloaded += new Ixlerex.AutoUpdater.AutoUpdater.ConfigFileDownloaded(
                autoUpdater1_OnConfigFileDownloaded);
            // Fires once TryUpdate has finished downloading; its handler starts the external
            // updater.
            autoUpdater1.OnAutoUpdateComplete += new Ixlerex.AutoUpdater.AutoUpdater.AutoUpdateComplete(
                autoUpdater1_OnAutoUpdateComplete);
            InitializeComponent();

            // Starts the embedded browser runtime from the xulrunner subfolder of the application
            // directory.
            Skybound.Gecko.Xpcom.Initialize(Application.StartupPath + "\\xulrunner");
        }

        /// <summary>
        /// Runs after a confirmed update download. It launches Updater.exe from the application
        /// folder and then exits this process so the updater can run on its own.
        /// </summary>
        void autoUpdater1_OnAutoUpdateComplete()
        {
            try
            {
                ProcessStartInfo p = new ProcessStartInfo("Updater.exe");
                // Appending a backslash before GetDirectoryName makes it return the startup folder
                // itself; for example "C:\App" + "\" gives "C:\App".
                p.WorkingDirectory = System.IO.Path.GetDirectoryName(Application.StartupPath + "\\");
                Process.Start(p);
            }
            catch
            {
                // If the updater cannot be started, the user sees this error and the application
                // keeps running, because of the return.
                wMsg dlg = new wMsg("Error", "Se produjo un error durante la actualización", 1);
                dlg.ShowDialog();
                return;
            }

            // Reached only when Process.Start did not throw.
            Application.Exit();
        }

        /// <summary>
        /// Asks the user whether to install the version reported by the updater. Any exception
        /// thrown while asking or starting the update is swallowed, so update trouble never
        /// interrupts startup.
        /// </summary>
        void autoUpdater1_OnConfigFileDownloaded(bool newVersion)
        {
            try
            {
                if (newVersion)
                {
                    DialogResult result =
                        MessageBox.Show("Hay una nueva versión de la aplicación disponible (v" + autoUpdater1.LatestConfigVersion + "), ¿desea instalarla ahora?",
                        "Nueva versión v" + autoUpdater1.LatestConfigVersion, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                    if (result == DialogResult.Yes)
                    {
                        // Download is turned on and automatic restart is turned off. Restarting is
                        // left to autoUpdater1_OnAutoUpdateComplete, which starts Updater.exe and
                        // exits.
                        autoUpdater1.AutoDownload = true;
                        autoUpdater1.AutoRestart = false;
                        autoUpdater1.TryUpdate();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Startup data load. The sequence is settings XML from the mirror (with two fallbacks),
        /// then base URLs and the update check, then info.php from url1 or url2, then the series
        /// and movie lists, and finally the first wMain child.
        /// </summary>
        private void MDIParent1_Load(object sender, EventArgs e)
        {
            MdiClient ctlMDI;

            // find the MdiClient control and set background color white
            foreach (Control ctl in this.Controls)
            {
                // Only the MdiClient, the gray area behind the children, survives the cast. The
                // menu and status strips throw InvalidCastException, which is ignored.
                try
                {
                    ctlMDI = (MdiClient)ctl;
                    ctlMDI.BackColor = Color.White;

                    Application.DoEvents();
                }
                catch (InvalidCastException) { }
            }

            string url;
            // Leer último mirror usado
            try
            {
                // The first line of Descargas\configuracion.txt is taken as the last mirror used.
                // If the file is missing or unreadable, the default address below is used.
                System.IO.StreamReader s = new System.IO.StreamReader(Application.StartupPath + "\\Descargas\\configuracion.txt");
                url = s.ReadLine();
                s.Close();
            }
            catch (Exception)
            {
                url = "http://mirror.example/info.php";
            }

            // Leer datos url1  url2  id
           string doc;
           // Three-step fallback: the configured mirror, then the first backup address, then the
           // second. If all three fail, the error is shown, the loading window closes and Load
           // returns without opening wMain.
           try
            {
                doc = Utilidades.DownloadWebPageXML(url);
                xDoc.LoadXml(doc);
            }
            catch
            {
                // Leer datos 1
                try
                {
                    doc = Utilidades.DownloadWebPageXML("http://backup1.example");
                    xDoc.LoadXml(doc);
                }
                catch
                {
                    // Leer datos 2
                    try
                    {
                        doc = Utilidades.DownloadWebPageXML("http://backup2.example");
                        xDoc.LoadXml(doc);
                    }
                    catch
                    {
                        wMsg dlg = new wMsg("Error", "¡Error al leer datos de la base de datos!", 1);
                        dlg.ShowDialog();
                        carga.Close();
                        return;
                    }
                }
            }

            XmlNodeList lista;
            // Reads url1, url2 and id from the first datos element. A missing element throws, and
            // the outer catch swallows it, so url1 and url2 keep whatever values they already
            // held.
            try
            {
                lista = xDoc.GetElementsByTagName("datos");
                Utilidades.url1 = ((XmlElement)lista[0]).GetElementsByTagName("url1")[0].InnerText;
                Utilidades.url2 = ((XmlElement)lista[0]).GetElementsByTagName("url2")[0].InnerText;
                string urlActualizacion = ((XmlElement)lista[0]).GetElementsByTagName("id")[0].InnerText;
                // A failing update-config load is ignored on its own, so it does not skip anything
                // else.
                try
                {
                    autoUpdater1.ConfigURL = urlActualizacion;
                    autoUpdater1.LoadConfig();
                }
                catch { }
            }
            catch { }

            // Leer datos principal
            try
            {
                // Tries url1 first, then url2. Utilidades.url records the base that answered and
                // is used for every later request; for example, if url1 fails and url2 succeeds,
                // url becomes url2.
                doc = Utilidades.DownloadWebPageXML(Utilidades.url1 + "/info.php");
                xDoc.LoadXml(doc);
                Utilidades.url = Utilidades.url1;
            }
            catch
            {
                // Leer datos secundario
                try
                {
                    doc = Utilidades.DownloadWebPageXML(Utilidades.url2 + "/info.php");
                    xDoc.LoadXml(doc);
                    Utilidades.url = Utilidades.url2;
                }
                catch
                {
                    wMsg dlg = new wMsg("Error", "¡Error al leer datos de la base de datos!", 1);
                    dlg.ShowDialog();
                    carga.Close();
                    return;
                }
            }


            // Leer series
            string docSer = Utilidades.DownloadWebPage(Utilidades.url + "/series.php?p=1&n=&d=");
            // Leer películas
            string docPelícu = Utilidades.DownloadWebPage(Utilidades.url + "/peliculas.php?p=1&n=&d=&c=");

            // The two downloads above are not wrapped in try. Only parsing failures are handled:
            // each one shows a message and leaves the field null, and startup continues.
            try
            {
                xSer.LoadXml(docSer);
            }
            catch
            {
                wMsg dlg = new wMsg("Error", "¡No hay series!", 1);
                dlg.ShowDialog();
                xSer = null;
            }

            try
            {
                xPel.LoadXml(docPelícu);
            }
            catch
            {
                wMsg dlg = new wMsg("Error", "¡No hay películas!", 1);
                dlg.ShowDialog();
                xPel = null;
            }
                
            Application.DoEvents();

            // RellenarEst receives the documents before Show, so the child has its data before it
            // first appears.
            wMain frm2 = new wMain();
            frm2.MdiParent = this;
            frm2.RellenarEst(xDoc,xSer,xPel);
            Application.DoEvents();
            frm2.Show();
            carga.Close();
            
        }

        /// <summary>
        /// Acts as a toggle: if any child named wAnuncio is open, every such child is closed;
        /// otherwise one new wAnuncio is opened. Matching uses Form.Name, not the window caption.
        /// </summary>
        private void cuadroDelSponsorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form[] charr = MdiChildren;
            bool esta = false;
            foreach (Form i in charr)
            {
                if (i.Name == "wAnuncio")
                {
                    i.Close();
                    esta = true;
                }
            }

            if (!esta)
            {
                wAnuncio frm = new wAnuncio();
                frm.MdiParent = this;
                frm.Show();
            }
        }

        /// <summary>
        /// Arranges all MDI children in a cascade.
        /// </summary>
        private void cascadaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        /// <summary>
        /// Tiles the children horizontally.
        /// </summary>
        private void horizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        /// <summary>
        /// Tiles the children vertically.
        /// </summary>
        private void verticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        /// <summary>
        /// Shows the about box modally.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 frm = new AboutBox1();
            frm.ShowDialog();
        }

        /// <summary>
        /// Toggle for the search window wMain. Closing closes every wMain child. Reopening
        /// downloads info, series and movies again from the current Utilidades.url, so the new
        /// window reflects the currently selected base.
        /// </summary>
        private void cuadroDeBúsquedaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form[] charr = MdiChildren;
            bool esta = false;
            foreach (Form i in charr)
            {
                if (i.Name == "wMain")
                {
                    i.Close();
                    esta = true;
                }
            }

            if (!esta)
            {
                string doc;
                try
                {
                    // If info.php fails, the handler returns before downloading the lists or
                    // creating a window.
                    doc = Utilidades.DownloadWebPageXML(Utilidades.url + "/info.php");
                    xDoc.LoadXml(doc);
                }
                catch
                {
                    wMsg dlg = new wMsg("Error", "¡Error al leer datos de la base de datos!", 1);
                    dlg.ShowDialog();
                    return;
                }

                // Leer series
                string docSer = Utilidades.DownloadWebPage(Utilidades.url + "/series.php?p=1&n=&d=");
                // Leer películas
                string docPelícu = Utilidades.DownloadWebPage(Utilidades.url + "/peliculas.php?p=1&n=&d=&c=");

                try
                {
                    // A fresh XmlDocument replaces any null left by an earlier parsing failure.
                    // The same applies to xPel below.
                    xSer = new XmlDocument();
                    xSer.LoadXml(docSer);
                }
                catch
                {
                    wMsg dlg = new wMsg("Error", "¡No hay series!", 1);
                    dlg.ShowDialog();
                    xSer = null;
                }

                try
                {
                    xPel = new XmlDocument();
                    xPel.LoadXml(docPelícu);
                }
                catch
                {
                    wMsg dlg = new wMsg("Error", "¡No hay películas!", 1);
                    dlg.ShowDialog();
                    xPel = null;
                }

                wMain frm = new wMain();
                frm.MdiParent = this;
                frm.RellenarEst(xDoc, xSer, xPel);
                frm.Show();
            }
        }


        /// <summary>
        /// Ties the extra status-bar links to the Name of the active child. wVideo shows label 1,
        /// label 5, the full-screen menu item and its separator. wSerie shows label 2, wCapitulo
        /// shows label 3 and wEnlaceCap shows label 4. Any other child hides all of them.
        /// </summary>
        private void MDIParent1_MdiChildActivate(object sender, EventArgs e)
        {
            Form forma = this.ActiveMdiChild;

            // With no active child, for example after the last one closes, the method returns and
            // the links keep their previous visibility.
            if (forma == null)
                return;

            if (forma.Name == "wVideo")
            {
                toolStripStatusLabel1.Visible = true;
                toolStripStatusLabel5.Visible = true;
                verVídeoAPantallaCompletaToolStripMenuItem.Visible = true;
                toolStripSeparator2.Visible = true;
            }
            else
            {
                toolStripStatusLabel5.Visible = false;
                toolStripStatusLabel1.Visible = false;
                verVídeoAPantallaCompletaToolStripMenuItem.Visible = false;
                toolStripSeparator2.Visible = false;
            }

            if (forma.Name == "wSerie")
            {
                toolStripStatusLabel2.Visible = true;
            }
            else
            {
                toolStripStatusLabel2.Visible = false;
            }

            if (forma.Name == "wCapitulo")
            {
                toolStripStatusLabel3.Visible = true;
            }
            else
            {
                toolStripStatusLabel3.Visible = false;
            }

            if (forma.Name == "wEnlaceCap")
            {
                toolStripStatusLabel4.Visible = true;
            }
            else
            {
                toolStripStatusLabel4.Visible = false;
            }
        }

        /// <summary>
        /// Opens the video error notification dialog modally.
        /// </summary>
        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
            wNotificaciones enl = new wNotificaciones();
            enl.ShowDialog();
        }

        /// <summary>
        /// Opens the series link dialog. LeerUtil is called first only when the active child is
        /// wSerie or wCapitulo; with no child, or any other child, the dialog opens without it.
        /// </summary>
        private void mandarEnlaceDeSerieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form forma = this.ActiveMdiChild;

            if (forma == null)
            {
                wEnvioSerie enl = new wEnvioSerie();
                enl.ShowDialog();
                return;
            }
            else if (forma.Name == "wSerie" ||
                forma.Name == "wCapitulo")
            {
                wEnvioSerie enl = new wEnvioSerie();
                enl.LeerUtil();
                enl.ShowDialog();
                return;
            }

            wEnvioSerie enl2 = new wEnvioSerie();
            enl2.ShowDialog();
        }

        /// <summary>
        /// Same as the series version, but LeerUtil is called only when the active child is
        /// wEnlaceCap.
        /// </summary>
        private void mandarEnlaceDePelículaToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Form forma = this.ActiveMdiChild;

            if (forma == null)
            {
                wEnvioPelicula enl = new wEnvioPelicula();
                enl.ShowDialog();
                return;
            }
            else if (forma.Name == "wEnlaceCap")
            {
                wEnvioPelicula enl = new wEnvioPelicula();
                enl.LeerUtil();
                enl.ShowDialog();
                return;
            }

            wEnvioPelicula enl2 = new wEnvioPelicula();
            enl2.ShowDialog();
        }

        /// <summary>
        /// This label is visible only while wSerie is active, so LeerUtil is always called here.
        /// </summary>
        private void toolStripStatusLabel2_Click(object sender, EventArgs e)
        {
            wEnvioSerie enl = new wEnvioSerie();
            enl.LeerUtil();
            enl.ShowDialog();
        }

        /// <summary>
        /// Visible only while wCapitulo is active; it opens the same series dialog after LeerUtil.
        /// </summary>
        private void toolStripStatusLabel3_Click(object sender, EventArgs e)
        {
            wEnvioSerie enl = new wEnvioSerie();
            enl.LeerUtil();
            enl.ShowDialog();
        }

        /// <summary>
        /// Visible only while wEnlaceCap is active; it opens the movie dialog after LeerUtil.
        /// </summary>
        private void toolStripStatusLabel4_Click(object sender, EventArgs e)
        {
            wEnvioPelicula enl = new wEnvioPelicula();
            enl.LeerUtil();
            enl.ShowDialog();
        }

        /// <summary>
        /// Switches the active wVideo child to full screen. Utilidades.completa must be 0, and it
        /// is set to 1 afterwards, so a second click does nothing. The steps are: hide the taskbar,
        /// hide the parent, remove its border, caption, menu and status strips, save the parent's
        /// caption, menus and reference in Utilidades, then maximize the child borderless and
        /// topmost.
        /// </summary>
        private void toolStripStatusLabel5_Click(object sender, EventArgs e)
        {
            Form[] charr = MdiChildren;
            foreach (Form i in charr)
            {
                if (i == this.ActiveMdiChild && i.Name == "wVideo" && Utilidades.completa == 0)
                {
                    ShowWindow(_taskbarHandle, SW_HIDE);
                    Application.DoEvents();
                    this.Hide();
                    this.FormBorderStyle = FormBorderStyle.None;
                    // The child's caption is saved to Utilidades.memCaption before it is cleared.
                    Utilidades.memCaption = i.Text;
                    i.Text = "";
                    this.menuStrip.Visible = false;
                    statusStrip.Visible = false;
                    this.WindowState = FormWindowState.Maximized;
                    Application.DoEvents();
                    Utilidades.memCaptionMDI = this.Text;
                    Utilidades.memmenuMDI = this.menuStrip;
                    Utilidades.memstripMDI = statusStrip;
                    Utilidades.memMDI = this;
                    Application.DoEvents();
                    i.WindowState = FormWindowState.Maximized;
                    Application.DoEvents();
                    i.Text = "";
                    i.FormBorderStyle = FormBorderStyle.None;
                    Utilidades.completa = 1;
                    i.TopMost = true;
                    Application.DoEvents();
                    // The parent is shown again only after all chrome changes are done; the
                    // browser then receives focus through FocoBrowser.
                    this.Show();
                    Application.DoEvents();

                    wVideo frm = (wVideo)i;
                    frm.FocoBrowser();
                }
            }
        }

        /// <summary>
        /// Same full-screen sequence as toolStripStatusLabel5_Click, reached from the Opciones menu
        /// instead of the status bar.
        /// </summary>
        private void verVídeoAPantallaCompletaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form[] charr = MdiChildren;
            foreach (Form i in charr)
            {
                if (i == this.ActiveMdiChild && i.Name == "wVideo" && Utilidades.completa == 0)
                {
                    ShowWindow(_taskbarHandle, SW_HIDE);
                    Application.DoEvents();
                    this.Hide();
                    this.FormBorderStyle = FormBorderStyle.None;
                    Utilidades.memCaption = i.Text;
                    i.Text = "";
                    this.menuStrip.Visible = false;
                    statusStrip.Visible = false;
                    this.WindowState = FormWindowState.Maximized;
                    Application.DoEvents();
                    Utilidades.memCaptionMDI = this.Text;
                    Utilidades.memmenuMDI = this.menuStrip;
                    Utilidades.memstripMDI = statusStrip;
                    Utilidades.memMDI = this;
                    Application.DoEvents();
                    i.WindowState = FormWindowState.Maximized;
                    Application.DoEvents();
                    i.Text = "";
                    i.FormBorderStyle = FormBorderStyle.None;
                    Utilidades.completa = 1;
                    i.TopMost = true;
                    Application.DoEvents();
                    this.Show();
                    Application.DoEvents();

                    wVideo frm = (wVideo)i;
                    frm.FocoBrowser();
                }
            }
        }

        /// <summary>
        /// Shows the taskbar again on close, whether or not full screen hid it. Otherwise a close
        /// during full screen would leave it hidden.
        /// </summary>
        private void MDIParent1_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            ShowWindow(_taskbarHandle, SW_SHOW);
        }

        /// <summary>
        /// Slot vN activates MdiChildren[N-1]. The catch rethrows unchanged, so an out-of-range
        /// index still propagates.
        /// </summary>
        private void v1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.MdiChildren[0].Activate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Activates the second MDI child, index 1.
        /// </summary>
        private void v2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.MdiChildren[1].Activate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the ten window slots. Everything is hidden first, then each child in
        /// MdiChildren order is counted and slot N takes child N's caption. Children beyond the
        /// tenth reach the default case and get no slot.
        /// </summary>
        private void Ventana()
        {
            Form[] charr = MdiChildren;
            toolStripSeparator3.Visible = false;
            v1ToolStripMenuItem.Visible = false;
            v2ToolStripMenuItem.Visible = false;
            v3ToolStripMenuItem.Visible = false;
            v4ToolStripMenuItem.Visible = false;
            v5ToolStripMenuItem.Visible = false;
            v6ToolStripMenuItem.Visible = false;
            v7ToolStripMenuItem.Visible = false;
            v8ToolStripMenuItem.Visible = false;
            v9ToolStripMenuItem.Visible = false;
            v10ToolStripMenuItem.Visible = false;

            int contador = 0;

            foreach (Form i in charr)
            {
                // The counter advances even for a child with an empty caption, such as a
                // full-screen video. That slot stays hidden, but later slots keep matching
                // MdiChildren indices. For example, children "A", "" and "C" give visible v1 "A"
                // and v3 "C", and v3 activates MdiChildren[2].
                contador++;
                // The separator appears as soon as at least one child exists.
                toolStripSeparator3.Visible = true;
                if (i.Text != "")
                {
                    switch (contador)
                    {
                        case 1:
                            v1ToolStripMenuItem.Text = i.Text;
                            v1ToolStripMenuItem.Visible = true;
                            break;
                        case 2:
                            v2ToolStripMenuItem.Text = i.Text;
                            v2ToolStripMenuItem.Visible = true;
                            break;
                        case 3:
                            v3ToolStripMenuItem.Text = i.Text;
                            v3ToolStripMenuItem.Visible = true;
                            break;
                        case 4:
                            v4ToolStripMenuItem.Text = i.Text;
                            v4ToolStripMenuItem.Visible = true;
                            break;
                        case 5:
                            v5ToolStripMenuItem.Text = i.Text;
                            v5ToolStripMenuItem.Visible = true;
                            break;
                        case 6:
                            v6ToolStripMenuItem.Text = i.Text;
                            v6ToolStripMenuItem.Visible = true;
                            break;
                        case 7:
                            v7ToolStripMenuItem.Text = i.Text;
                            v7ToolStripMenuItem.Visible = true;
                            break;
                        case 8:
                            v8ToolStripMenuItem.Text = i.Text;
                            v8ToolStripMenuItem.Visible = true;
                            break;
                        case 9:
                            v9ToolStripMenuItem.Text = i.Text;
                            v9ToolStripMenuItem.Visible = true;
                            break;
                        case 10:
                            v10ToolStripMenuItem.Text = i.Text;
                            v10ToolStripMenuItem.Visible = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Activates the third child, index 2.
        /// </summary>
        private void v3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.MdiChildren[2].Activate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Activates the fourth child, index 3.
        /// </summary>
        private void v4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.MdiChildren[3].Activate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Activates the fifth child, index 4.
        /// </summary>
        private void v5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.MdiChildren[4].Activate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Activates the sixth child, index 5.
        /// </summary>
        private void v6ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.MdiChildren[5].Activate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Activates the seventh child, index 6.
        /// </summary>
        private void v7ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.MdiChildren[6].Activate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Activates the eighth child, index 7.
        /// </summary>
        private void v8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.MdiChildren[7].Activate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Activates the ninth child, index 8.
        /// </summary>
        private void v9ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.MdiChildren[8].Activate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Activates the tenth child, index 9.
        /// </summary>
        private void v10ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.MdiChildren[9].Activate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void MDIParent1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the slots each time the pointer enters the Ventana menu, so the list matches
        /// the current children. It then checks the slot whose index equals the active child's
        /// position. Checks are cleared only when that child is found; an active child at index 10
        /// or above hits the default case and leaves every slot unchecked.
        /// </summary>
        private void organizarToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            Form forma = this.ActiveMdiChild;
            Ventana();

            if (forma == null)
                return;

            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i] == forma)
                {
                    v1ToolStripMenuItem.Checked = false;
                    v2ToolStripMenuItem.Checked = false;
                    v3ToolStripMenuItem.Checked = false;
                    v4ToolStripMenuItem.Checked = false;
                    v5ToolStripMenuItem.Checked = false;
                    v6ToolStripMenuItem.Checked = false;
                    v7ToolStripMenuItem.Checked = false;
                    v8ToolStripMenuItem.Checked = false;
                    v9ToolStripMenuItem.Checked = false;
                    v10ToolStripMenuItem.Checked = false;

                    switch (i)
                    {
                        case 0:
                            v1ToolStripMenuItem.Checked = true;
                            break;
                        case 1:
                            v2ToolStripMenuItem.Checked = true;
                            break;
                        case 2:
                            v3ToolStripMenuItem.Checked = true;
                            break;
                        case 3:
                            v4ToolStripMenuItem.Checked = true;
                            break;
                        case 4:
                            v5ToolStripMenuItem.Checked = true;
                            break;
                        case 5:
                            v6ToolStripMenuItem.Checked = true;
                            break;
                        case 6:
                            v7ToolStripMenuItem.Checked = true;
                            break;
                        case 7:
                            v8ToolStripMenuItem.Checked = true;
                            break;
                        case 8:
                            v9ToolStripMenuItem.Checked = true;
                            break;
                        case 9:
                            v10ToolStripMenuItem.Checked = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick a mirror in wMirror. Utilidades.limite is reset to 0 after every
        /// pick. Reloading happens only when Utilidades.url changed. In that case every wMain is
        /// closed, info, url1 and url2 are read from the new base, and a new wMain is opened with
        /// freshly parsed lists.
        /// </summary>
        private void selecciónDeMirrorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string old = Utilidades.url;

            wMirror frm = new wMirror();
            frm.ShowDialog();

            Utilidades.limite = 0;

            if (old != Utilidades.url)
            {
                Form[] charr = MdiChildren;
                foreach (Form i in charr)
                {
                    if (i.Name == "wMain")
                    {
                        i.Close();
                    }
                }

                // Here the series and movie downloads sit inside the outer try, so any download
                // failure shows the mirror error and no new wMain is opened.
                string doc;
                try
                {
                   doc = Utilidades.DownloadWebPageXML(Utilidades.url + "/info.php");
                   xDoc.LoadXml(doc);

                    XmlNodeList lista;
                    try
                    {
                        // url1 and url2 are updated only when the new info document has a datos
                        // element with both entries; otherwise they keep their old values.
                        lista = xDoc.GetElementsByTagName("datos");
                        Utilidades.url1 = ((XmlElement)lista[0]).GetElementsByTagName("url1")[0].InnerText;
                        Utilidades.url2 = ((XmlElement)lista[0]).GetElementsByTagName("url2")[0].InnerText;
                    }
                    catch { }

                    // Leer series
                    string docSer = Utilidades.DownloadWebPageXML(Utilidades.url + "/series.php?p=1&n=&d=");
                    // Leer películas
                    string docPelícu = Utilidades.DownloadWebPageXML(Utilidades.url + "/peliculas.php?p=1&n=&d=&c=");

                    try
                    {
                        xSer = new XmlDocument();
                        xSer.LoadXml(docSer);
                    }
                    catch
                    {
                        wMsg dlg = new wMsg("Error", "¡No hay series!", 1);
                        dlg.ShowDialog();
                        xSer = null;
                    }

                    try
                    {
                        xPel = new XmlDocument();
                        xPel.LoadXml(docPelícu);
                    }
                    catch
                    {
                        wMsg dlg = new wMsg("Error", "¡No hay películas!", 1);
                        dlg.ShowDialog();
                        xPel = null;
                    }

                    wMain frm2 = new wMain();
                    frm2.MdiParent = this;
                    frm2.RellenarEst(xDoc, xSer, xPel);
                    Application.DoEvents();
                    frm2.Show();
                }
                catch
                {
                    wMsg dlg = new wMsg("Error", "¡Error al leer datos desde el mirror!", 1);
                    dlg.ShowDialog();
                    return;
                }
            }
        }

        /// <summary>
        /// Closes any open wHistorial and always opens a new one, so only one history window
        /// remains and it shows current data.
        /// </summary>
        private void verHistorialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form[] charr = MdiChildren;
            foreach (Form i in charr)
            {
                if (i.Name == "wHistorial")
                {
                    i.Close();
                }
            }

            wHistorial frm = new wHistorial();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Clears history by opening series.cfg and peliculas.cfg with append set to false, which
        /// truncates each file to zero length. A failure on one file marks the result as failed but
        /// the other file is still attempted, and a single message reports the outcome.
        /// </summary>
        private void borrarHistorialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool borrado = true;
            try
            {
                System.IO.StreamWriter serie = new System.IO.StreamWriter(Application.StartupPath + "\\series.cfg", false);
                serie.Close();
            }
            catch { borrado = false; }
            try
            {
                System.IO.StreamWriter pelicula = new System.IO.StreamWriter(Application.StartupPath + "\\peliculas.cfg", false);
                pelicula.Close();
            }
            catch { borrado = false; }

            // The third wMsg argument is 0 for the success message and 1 for errors, matching its
            // use throughout this form.
            wMsg dlg = borrado ? new wMsg("Correcto", "El historial se borró correctamente", 0)
                : new wMsg("Error", "¡Error al borrar el historial!", 1);
            dlg.ShowDialog();
        }

     
    }
}
