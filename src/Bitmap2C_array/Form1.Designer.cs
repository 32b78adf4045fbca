namespace Bitmap2C_array
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripPortIndicator = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.novýProjektToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nováSadaObrázkůToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.novéRFIDParametryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.otevřítToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saduObrázkůToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rFIDParametryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uložitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametryToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saduObrázkůToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.rFIDParametryToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.uložitVšeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.konecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oProgramuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nápovědaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.oProgramuToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.načístParametryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.načístBitmapyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.načístRFIDKartyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.uložitParametryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uložitBitmapyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uložitRFIDKartyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonLoadRFID = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveRFID = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.parametersTab1 = new RVDL102Configurator.Tabs.ParametersTab();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.userBitmapsTab1 = new RVDL102Configurator.Tabs.UserBitmapsTab();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.testTab1 = new RVDL102Configurator.Tabs.TestTab();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.flashTab1 = new RVDL102Configurator.Tabs.FlashTab();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.rfidTab1 = new RVDL102Configurator.Tabs.RFIDTab();
            this.imageListTab = new System.Windows.Forms.ImageList(this.components);
            this.automaticSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPortIndicator,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 476);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(892, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripPortIndicator
            // 
            this.toolStripPortIndicator.AutoSize = false;
            this.toolStripPortIndicator.Image = global::RVDL102Configurator.Properties.Resources.Offline;
            this.toolStripPortIndicator.Name = "toolStripPortIndicator";
            this.toolStripPortIndicator.Size = new System.Drawing.Size(280, 17);
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.AutoSize = false;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripProgressBar1.Size = new System.Drawing.Size(250, 16);
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.novýProjektToolStripMenuItem,
            this.nováSadaObrázkůToolStripMenuItem,
            this.novéRFIDParametryToolStripMenuItem,
            this.toolStripSeparator2,
            this.otevřítToolStripMenuItem,
            this.uložitToolStripMenuItem,
            this.uložitVšeToolStripMenuItem,
            this.toolStripSeparator3,
            this.konecToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(57, 23);
            this.toolStripMenuItem1.Text = "&Soubor";
            // 
            // novýProjektToolStripMenuItem
            // 
            this.novýProjektToolStripMenuItem.Name = "novýProjektToolStripMenuItem";
            this.novýProjektToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.novýProjektToolStripMenuItem.Text = "Nové parametry";
            this.novýProjektToolStripMenuItem.Click += new System.EventHandler(this.novýProjektToolStripMenuItem_Click);
            // 
            // nováSadaObrázkůToolStripMenuItem
            // 
            this.nováSadaObrázkůToolStripMenuItem.Name = "nováSadaObrázkůToolStripMenuItem";
            this.nováSadaObrázkůToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.nováSadaObrázkůToolStripMenuItem.Text = "Nová sada obrázků";
            this.nováSadaObrázkůToolStripMenuItem.Click += new System.EventHandler(this.nováSadaObrázkůToolStripMenuItem_Click);
            // 
            // novéRFIDParametryToolStripMenuItem
            // 
            this.novéRFIDParametryToolStripMenuItem.Name = "novéRFIDParametryToolStripMenuItem";
            this.novéRFIDParametryToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.novéRFIDParametryToolStripMenuItem.Text = "Nové RFID parametry";
            this.novéRFIDParametryToolStripMenuItem.Click += new System.EventHandler(this.newRFIDParams_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(183, 6);
            // 
            // otevřítToolStripMenuItem
            // 
            this.otevřítToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parametryToolStripMenuItem,
            this.saduObrázkůToolStripMenuItem,
            this.firmwareToolStripMenuItem,
            this.rFIDParametryToolStripMenuItem});
            this.otevřítToolStripMenuItem.Name = "otevřítToolStripMenuItem";
            this.otevřítToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.otevřítToolStripMenuItem.Text = "Otevřít";
            // 
            // parametryToolStripMenuItem
            // 
            this.parametryToolStripMenuItem.Name = "parametryToolStripMenuItem";
            this.parametryToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.parametryToolStripMenuItem.Text = "Parametry";
            this.parametryToolStripMenuItem.Click += new System.EventHandler(this.parametryToolStripMenuItem_Click);
            // 
            // saduObrázkůToolStripMenuItem
            // 
            this.saduObrázkůToolStripMenuItem.Name = "saduObrázkůToolStripMenuItem";
            this.saduObrázkůToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.saduObrázkůToolStripMenuItem.Text = "Sadu obrázků";
            this.saduObrázkůToolStripMenuItem.Click += new System.EventHandler(this.saduObrázkůToolStripMenuItem_Click);
            // 
            // firmwareToolStripMenuItem
            // 
            this.firmwareToolStripMenuItem.Name = "firmwareToolStripMenuItem";
            this.firmwareToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.firmwareToolStripMenuItem.Text = "Firmware";
            this.firmwareToolStripMenuItem.Click += new System.EventHandler(this.firmwareToolStripMenuItem_Click);
            // 
            // rFIDParametryToolStripMenuItem
            // 
            this.rFIDParametryToolStripMenuItem.Name = "rFIDParametryToolStripMenuItem";
            this.rFIDParametryToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.rFIDParametryToolStripMenuItem.Text = "RFID parametry";
            this.rFIDParametryToolStripMenuItem.Click += new System.EventHandler(this.rFIDParametryToolStripMenuItem_Click);
            // 
            // uložitToolStripMenuItem
            // 
            this.uložitToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parametryToolStripMenuItem1,
            this.saduObrázkůToolStripMenuItem1,
            this.rFIDParametryToolStripMenuItem1});
            this.uložitToolStripMenuItem.Name = "uložitToolStripMenuItem";
            this.uložitToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.uložitToolStripMenuItem.Text = "Uložit";
            // 
            // parametryToolStripMenuItem1
            // 
            this.parametryToolStripMenuItem1.Name = "parametryToolStripMenuItem1";
            this.parametryToolStripMenuItem1.Size = new System.Drawing.Size(155, 22);
            this.parametryToolStripMenuItem1.Text = "Parametry";
            this.parametryToolStripMenuItem1.Click += new System.EventHandler(this.parametryToolStripMenuItem1_Click);
            // 
            // saduObrázkůToolStripMenuItem1
            // 
            this.saduObrázkůToolStripMenuItem1.Name = "saduObrázkůToolStripMenuItem1";
            this.saduObrázkůToolStripMenuItem1.Size = new System.Drawing.Size(155, 22);
            this.saduObrázkůToolStripMenuItem1.Text = "Sadu obrázků";
            this.saduObrázkůToolStripMenuItem1.Click += new System.EventHandler(this.saduObrázkůToolStripMenuItem1_Click);
            // 
            // rFIDParametryToolStripMenuItem1
            // 
            this.rFIDParametryToolStripMenuItem1.Name = "rFIDParametryToolStripMenuItem1";
            this.rFIDParametryToolStripMenuItem1.Size = new System.Drawing.Size(155, 22);
            this.rFIDParametryToolStripMenuItem1.Text = "RFID parametry";
            this.rFIDParametryToolStripMenuItem1.Click += new System.EventHandler(this.saveRFIDParameters_Click);
            // 
            // uložitVšeToolStripMenuItem
            // 
            this.uložitVšeToolStripMenuItem.Name = "uložitVšeToolStripMenuItem";
            this.uložitVšeToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.uložitVšeToolStripMenuItem.Text = "Uložit vše...";
            this.uložitVšeToolStripMenuItem.Click += new System.EventHandler(this.uložitVšeToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(183, 6);
            // 
            // konecToolStripMenuItem
            // 
            this.konecToolStripMenuItem.Name = "konecToolStripMenuItem";
            this.konecToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.konecToolStripMenuItem.Text = "&Konec";
            this.konecToolStripMenuItem.Click += new System.EventHandler(this.konecToolStripMenuItem_Click);
            // 
            // oProgramuToolStripMenuItem
            // 
            this.oProgramuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.automaticSaveToolStripMenuItem,
            this.nápovědaToolStripMenuItem,
            this.toolStripSeparator1,
            this.oProgramuToolStripMenuItem1});
            this.oProgramuToolStripMenuItem.Name = "oProgramuToolStripMenuItem";
            this.oProgramuToolStripMenuItem.Size = new System.Drawing.Size(84, 23);
            this.oProgramuToolStripMenuItem.Text = "&O programu";
            // 
            // nápovědaToolStripMenuItem
            // 
            this.nápovědaToolStripMenuItem.Name = "nápovědaToolStripMenuItem";
            this.nápovědaToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.nápovědaToolStripMenuItem.Text = "&Nápověda";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            // 
            // oProgramuToolStripMenuItem1
            // 
            this.oProgramuToolStripMenuItem1.Name = "oProgramuToolStripMenuItem1";
            this.oProgramuToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.oProgramuToolStripMenuItem1.Text = "O Programu";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItemDevice,
            this.oProgramuToolStripMenuItem,
            this.deviceComboBox});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(892, 27);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItemDevice
            // 
            this.toolStripMenuItemDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.načístParametryToolStripMenuItem,
            this.načístBitmapyToolStripMenuItem,
            this.načístRFIDKartyToolStripMenuItem,
            this.toolStripSeparator6,
            this.uložitParametryToolStripMenuItem,
            this.uložitBitmapyToolStripMenuItem,
            this.uložitRFIDKartyToolStripMenuItem});
            this.toolStripMenuItemDevice.Name = "toolStripMenuItemDevice";
            this.toolStripMenuItemDevice.Size = new System.Drawing.Size(60, 23);
            this.toolStripMenuItemDevice.Text = "Zařízení";
            // 
            // načístParametryToolStripMenuItem
            // 
            this.načístParametryToolStripMenuItem.Name = "načístParametryToolStripMenuItem";
            this.načístParametryToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.načístParametryToolStripMenuItem.Text = "Načíst parametry";
            this.načístParametryToolStripMenuItem.Click += new System.EventHandler(this.loadParametersButton_Click);
            // 
            // načístBitmapyToolStripMenuItem
            // 
            this.načístBitmapyToolStripMenuItem.Name = "načístBitmapyToolStripMenuItem";
            this.načístBitmapyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.načístBitmapyToolStripMenuItem.Text = "Načíst bitmapy";
            this.načístBitmapyToolStripMenuItem.Visible = false;
            // 
            // načístRFIDKartyToolStripMenuItem
            // 
            this.načístRFIDKartyToolStripMenuItem.Name = "načístRFIDKartyToolStripMenuItem";
            this.načístRFIDKartyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.načístRFIDKartyToolStripMenuItem.Text = "Načíst RFID karty";
            this.načístRFIDKartyToolStripMenuItem.Click += new System.EventHandler(this.loadRFIDButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(161, 6);
            // 
            // uložitParametryToolStripMenuItem
            // 
            this.uložitParametryToolStripMenuItem.Name = "uložitParametryToolStripMenuItem";
            this.uložitParametryToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.uložitParametryToolStripMenuItem.Text = "Uložit parametry";
            this.uložitParametryToolStripMenuItem.Click += new System.EventHandler(this.saveParametersButton_Click);
            // 
            // uložitBitmapyToolStripMenuItem
            // 
            this.uložitBitmapyToolStripMenuItem.Name = "uložitBitmapyToolStripMenuItem";
            this.uložitBitmapyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.uložitBitmapyToolStripMenuItem.Text = "Uložit bitmapy";
            this.uložitBitmapyToolStripMenuItem.Click += new System.EventHandler(this.saveParametersButton_Click);
            // 
            // uložitRFIDKartyToolStripMenuItem
            // 
            this.uložitRFIDKartyToolStripMenuItem.Name = "uložitRFIDKartyToolStripMenuItem";
            this.uložitRFIDKartyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.uložitRFIDKartyToolStripMenuItem.Text = "Uložit RFID karty";
            this.uložitRFIDKartyToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonSaveRFID_Click);
            // 
            // deviceComboBox
            // 
            this.deviceComboBox.Items.AddRange(new object[] {
            "LCD",
            "LED16x16",
            "OLED",
            "LCD 128x64"});
            this.deviceComboBox.Name = "deviceComboBox";
            this.deviceComboBox.Size = new System.Drawing.Size(121, 23);
            this.deviceComboBox.Text = "LCD";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripSeparator4,
            this.toolStripButtonLoad,
            this.toolStripButtonSave,
            this.toolStripSeparator5,
            this.toolStripButtonLoadRFID,
            this.toolStripButtonSaveRFID,
            this.toolStripSeparator7,
            this.toolStripButtonOpen});
            this.toolStrip1.Location = new System.Drawing.Point(0, 27);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(892, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = global::RVDL102Configurator.Properties.Resources.Paper;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(112, 22);
            this.toolStripButton5.Text = "Nové parametry";
            this.toolStripButton5.Click += new System.EventHandler(this.novýProjektToolStripMenuItem_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Image = global::RVDL102Configurator.Properties.Resources.Open;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(120, 22);
            this.toolStripButton6.Text = "Otevřít parametry";
            this.toolStripButton6.Click += new System.EventHandler(this.parametryToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonLoad
            // 
            this.toolStripButtonLoad.Enabled = false;
            this.toolStripButtonLoad.Image = global::RVDL102Configurator.Properties.Resources.ArrowGreen;
            this.toolStripButtonLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLoad.Name = "toolStripButtonLoad";
            this.toolStripButtonLoad.Size = new System.Drawing.Size(116, 22);
            this.toolStripButtonLoad.Text = "Načíst ze zařízení";
            this.toolStripButtonLoad.Click += new System.EventHandler(this.loadParametersButton_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.Enabled = false;
            this.toolStripButtonSave.Image = global::RVDL102Configurator.Properties.Resources.ArrowRed;
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(116, 22);
            this.toolStripButtonSave.Text = "Uložit do zařízení";
            this.toolStripButtonSave.Click += new System.EventHandler(this.saveParametersButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonLoadRFID
            // 
            this.toolStripButtonLoadRFID.Enabled = false;
            this.toolStripButtonLoadRFID.Image = global::RVDL102Configurator.Properties.Resources.ArrowGreen;
            this.toolStripButtonLoadRFID.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLoadRFID.Name = "toolStripButtonLoadRFID";
            this.toolStripButtonLoadRFID.Size = new System.Drawing.Size(87, 22);
            this.toolStripButtonLoadRFID.Text = "Načíst RFID";
            this.toolStripButtonLoadRFID.Click += new System.EventHandler(this.loadRFIDButton_Click);
            // 
            // toolStripButtonSaveRFID
            // 
            this.toolStripButtonSaveRFID.Enabled = false;
            this.toolStripButtonSaveRFID.Image = global::RVDL102Configurator.Properties.Resources.ArrowRed;
            this.toolStripButtonSaveRFID.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveRFID.Name = "toolStripButtonSaveRFID";
            this.toolStripButtonSaveRFID.Size = new System.Drawing.Size(84, 22);
            this.toolStripButtonSaveRFID.Text = "Uložit RFID";
            this.toolStripButtonSaveRFID.Click += new System.EventHandler(this.toolStripButtonSaveRFID_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.CheckOnClick = true;
            this.toolStripButtonOpen.Image = global::RVDL102Configurator.Properties.Resources.Record;
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(88, 22);
            this.toolStripButtonOpen.Text = "Otevřít port";
            this.toolStripButtonOpen.CheckedChanged += new System.EventHandler(this.toolStripButtonOpen_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(892, 424);
            this.panel1.TabIndex = 3;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ImageList = this.imageListTab;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(892, 424);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.parametersTab1);
            this.tabPage1.ImageIndex = 0;
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(884, 397);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Parametry";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // parametersTab1
            // 
            this.parametersTab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parametersTab1.Location = new System.Drawing.Point(3, 3);
            this.parametersTab1.Name = "parametersTab1";
            this.parametersTab1.Size = new System.Drawing.Size(878, 391);
            this.parametersTab1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.userBitmapsTab1);
            this.tabPage2.ImageIndex = 1;
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(884, 397);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Sada obrázků";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // userBitmapsTab1
            // 
            this.userBitmapsTab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userBitmapsTab1.Location = new System.Drawing.Point(3, 3);
            this.userBitmapsTab1.Name = "userBitmapsTab1";
            this.userBitmapsTab1.Size = new System.Drawing.Size(878, 391);
            this.userBitmapsTab1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.testTab1);
            this.tabPage3.ImageIndex = 2;
            this.tabPage3.Location = new System.Drawing.Point(4, 23);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(884, 397);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Test zobrazovače";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // testTab1
            // 
            this.testTab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testTab1.Enabled = false;
            this.testTab1.Location = new System.Drawing.Point(0, 0);
            this.testTab1.Name = "testTab1";
            this.testTab1.serialCommAdapter = null;
            this.testTab1.Size = new System.Drawing.Size(884, 397);
            this.testTab1.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.flashTab1);
            this.tabPage4.ImageIndex = 3;
            this.tabPage4.Location = new System.Drawing.Point(4, 23);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(884, 397);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Firmware";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // flashTab1
            // 
            this.flashTab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flashTab1.FlashFilePath = "";
            this.flashTab1.FlashImageFile = "";
            this.flashTab1.Location = new System.Drawing.Point(0, 0);
            this.flashTab1.Name = "flashTab1";
            this.flashTab1.Size = new System.Drawing.Size(884, 397);
            this.flashTab1.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.rfidTab1);
            this.tabPage5.ImageIndex = 5;
            this.tabPage5.Location = new System.Drawing.Point(4, 23);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(884, 397);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "RFID";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // rfidTab1
            // 
            this.rfidTab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rfidTab1.Location = new System.Drawing.Point(3, 3);
            this.rfidTab1.Name = "rfidTab1";
            this.rfidTab1.Size = new System.Drawing.Size(878, 391);
            this.rfidTab1.TabIndex = 0;
            // 
            // imageListTab
            // 
            this.imageListTab.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTab.ImageStream")));
            this.imageListTab.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTab.Images.SetKeyName(0, "CardParameters.png");
            this.imageListTab.Images.SetKeyName(1, "ImageSet.png");
            this.imageListTab.Images.SetKeyName(2, "Tick.png");
            this.imageListTab.Images.SetKeyName(3, "Chip.png");
            this.imageListTab.Images.SetKeyName(4, "Tick2.png");
            this.imageListTab.Images.SetKeyName(5, "Connector.png");
            this.imageListTab.Images.SetKeyName(6, "Display.png");
            this.imageListTab.Images.SetKeyName(7, "FloorInfo.png");
            this.imageListTab.Images.SetKeyName(8, "Help.png");
            this.imageListTab.Images.SetKeyName(9, "Online.png");
            this.imageListTab.Images.SetKeyName(10, "Record.png");
            this.imageListTab.Images.SetKeyName(11, "Remove.png");
            this.imageListTab.Images.SetKeyName(12, "StationChoices.png");
            this.imageListTab.Images.SetKeyName(13, "Stop.png");
            // 
            // automaticSaveToolStripMenuItem
            // 
            this.automaticSaveToolStripMenuItem.Name = "automaticSaveToolStripMenuItem";
            this.automaticSaveToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.automaticSaveToolStripMenuItem.Text = "&Automaticky ukládat";
            this.automaticSaveToolStripMenuItem.Click += new System.EventHandler(this.automatickyUkládatToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 498);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Konfigurátor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripPortIndicator;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem oProgramuToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.ImageList imageListTab;
        private System.Windows.Forms.ToolStripButton toolStripButtonLoad;
        private RVDL102Configurator.Tabs.ParametersTab parametersTab1;
        private System.Windows.Forms.ToolStripMenuItem novýProjektToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nováSadaObrázkůToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem otevřítToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parametryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saduObrázkůToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uložitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parametryToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saduObrázkůToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem konecToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nápovědaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem oProgramuToolStripMenuItem1;
        private RVDL102Configurator.Tabs.UserBitmapsTab userBitmapsTab1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDevice;
        private System.Windows.Forms.ToolStripMenuItem načístParametryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem načístBitmapyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem uložitParametryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uložitBitmapyToolStripMenuItem;
        private RVDL102Configurator.Tabs.TestTab testTab1;
        private System.Windows.Forms.ToolStripMenuItem uložitVšeToolStripMenuItem;
        private RVDL102Configurator.Tabs.FlashTab flashTab1;
        private System.Windows.Forms.ToolStripMenuItem firmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox deviceComboBox;
        private System.Windows.Forms.TabPage tabPage5;
        private RVDL102Configurator.Tabs.RFIDTab rfidTab1;
        private System.Windows.Forms.ToolStripMenuItem načístRFIDKartyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uložitRFIDKartyToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonLoadRFID;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveRFID;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem novéRFIDParametryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rFIDParametryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rFIDParametryToolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripMenuItem automaticSaveToolStripMenuItem;
    }
}
