namespace DiadocSender
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panelTop = new System.Windows.Forms.Panel();
            this.buttonCounterSpread = new System.Windows.Forms.Button();
            this.buttonOrgSpead = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonInstrumental = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemOption = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemIxsabexClient = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemXsd = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCertCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemDiadoc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemInitApi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbSendBackground = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelStatus = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonConverter = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemUpd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSfact = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGuch = new System.Windows.Forms.ToolStripMenuItem();
            this.fumigatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ixsabexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLabelApiKey = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.panelOrg = new System.Windows.Forms.Panel();
            this.flowPanelOne = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelDown = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelTakeOff = new System.Windows.Forms.Panel();
            this.notifyIconMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.statusStripFirst = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelApiKey = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelNewVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCounterCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelTop.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelOrg.SuspendLayout();
            this.flowPanelOne.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelDown.SuspendLayout();
            this.statusStripFirst.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTop.Controls.Add(this.buttonCounterSpread);
            this.panelTop.Controls.Add(this.buttonOrgSpead);
            this.panelTop.Controls.Add(this.toolStrip1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1443, 59);
            this.panelTop.TabIndex = 0;
            // 
            // buttonCounterSpread
            // 
            this.buttonCounterSpread.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.buttonCounterSpread.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonCounterSpread.Enabled = false;
            this.buttonCounterSpread.Location = new System.Drawing.Point(81, 30);
            this.buttonCounterSpread.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonCounterSpread.Name = "buttonCounterSpread";
            this.buttonCounterSpread.Size = new System.Drawing.Size(56, 25);
            this.buttonCounterSpread.TabIndex = 2;
            this.buttonCounterSpread.Text = "< К >";
            this.buttonCounterSpread.UseVisualStyleBackColor = false;
            this.buttonCounterSpread.Click += new System.EventHandler(this.buttonCounterSpread_Click);
            // 
            // buttonOrgSpead
            // 
            this.buttonOrgSpead.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.buttonOrgSpead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonOrgSpead.Location = new System.Drawing.Point(15, 30);
            this.buttonOrgSpead.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonOrgSpead.Name = "buttonOrgSpead";
            this.buttonOrgSpead.Size = new System.Drawing.Size(59, 25);
            this.buttonOrgSpead.TabIndex = 1;
            this.buttonOrgSpead.Text = "< O >";
            this.buttonOrgSpead.UseVisualStyleBackColor = false;
            this.buttonOrgSpead.Click += new System.EventHandler(this.buttonOrgSpead_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonInstrumental,
            this.toolStripButtonOptions,
            this.toolStripButtonLog,
            this.toolStripDropDownButton1,
            this.tsbSendBackground,
            this.toolStripLabelStatus,
            this.toolStripButtonConverter,
            this.toolStripLabelApiKey,
            this.toolStripButtonHelp});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1441, 27);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // toolStripButtonInstrumental
            // 
            this.toolStripButtonInstrumental.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonInstrumental.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOption,
            this.toolStripMenuItemLog,
            this.toolStripMenuItemIxsabexClient,
            this.toolStripSeparator2,
            this.toolStripMenuItemXsd,
            this.ToolStripMenuItemCertCheck});
            this.toolStripButtonInstrumental.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInstrumental.Image")));
            this.toolStripButtonInstrumental.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInstrumental.Name = "toolStripButtonInstrumental";
            this.toolStripButtonInstrumental.Size = new System.Drawing.Size(117, 24);
            this.toolStripButtonInstrumental.Text = "Инструменты";
            // 
            // toolStripMenuItemOption
            // 
            this.toolStripMenuItemOption.Name = "toolStripMenuItemOption";
            this.toolStripMenuItemOption.Size = new System.Drawing.Size(448, 26);
            this.toolStripMenuItemOption.Text = "Настройки";
            this.toolStripMenuItemOption.Click += new System.EventHandler(this.toolStripButtonOption_Click);
            // 
            // toolStripMenuItemLog
            // 
            this.toolStripMenuItemLog.Name = "toolStripMenuItemLog";
            this.toolStripMenuItemLog.Size = new System.Drawing.Size(448, 26);
            this.toolStripMenuItemLog.Text = "Протокол";
            this.toolStripMenuItemLog.Click += new System.EventHandler(this.toolStripButtonLog_Click);
            // 
            // toolStripMenuItemIxsabexClient
            // 
            this.toolStripMenuItemIxsabexClient.Name = "toolStripMenuItemIxsabexClient";
            this.toolStripMenuItemIxsabexClient.Size = new System.Drawing.Size(448, 26);
            this.toolStripMenuItemIxsabexClient.Text = "Редактор сведений об отправителе и контрагентах";
            this.toolStripMenuItemIxsabexClient.Visible = false;
            this.toolStripMenuItemIxsabexClient.Click += new System.EventHandler(this.toolStripMenuItemIxsabexClient_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(445, 6);
            // 
            // toolStripMenuItemXsd
            // 
            this.toolStripMenuItemXsd.Name = "toolStripMenuItemXsd";
            this.toolStripMenuItemXsd.Size = new System.Drawing.Size(448, 26);
            this.toolStripMenuItemXsd.Text = "Проверка по схеме XML-файла";
            this.toolStripMenuItemXsd.Click += new System.EventHandler(this.toolStripMenuItemXsd_Click);
            // 
            // ToolStripMenuItemCertCheck
            // 
            this.ToolStripMenuItemCertCheck.Enabled = false;
            this.ToolStripMenuItemCertCheck.Name = "ToolStripMenuItemCertCheck";
            this.ToolStripMenuItemCertCheck.Size = new System.Drawing.Size(448, 26);
            this.ToolStripMenuItemCertCheck.Text = "Просмотр сертификатов ЭП";
            this.ToolStripMenuItemCertCheck.Visible = false;
            this.ToolStripMenuItemCertCheck.Click += new System.EventHandler(this.ToolStripMenuItemCertCheck_Click);
            // 
            // toolStripButtonOptions
            // 
            this.toolStripButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonOptions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOptions.Name = "toolStripButtonOptions";
            this.toolStripButtonOptions.Size = new System.Drawing.Size(88, 24);
            this.toolStripButtonOptions.Text = "Настройки";
            this.toolStripButtonOptions.Visible = false;
            this.toolStripButtonOptions.Click += new System.EventHandler(this.toolStripButtonOption_Click);
            // 
            // toolStripButtonLog
            // 
            this.toolStripButtonLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonLog.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLog.Image")));
            this.toolStripButtonLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLog.Name = "toolStripButtonLog";
            this.toolStripButtonLog.Size = new System.Drawing.Size(81, 24);
            this.toolStripButtonLog.Text = "Протокол";
            this.toolStripButtonLog.Visible = false;
            this.toolStripButtonLog.Click += new System.EventHandler(this.toolStripButtonLog_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDiadoc,
            this.toolStripMenuItemInitApi});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(74, 24);
            this.toolStripDropDownButton1.Text = "Диадок";
            // 
            // toolStripMenuItemDiadoc
            // 
            this.toolStripMenuItemDiadoc.Name = "toolStripMenuItemDiadoc";
            this.toolStripMenuItemDiadoc.Size = new System.Drawing.Size(325, 26);
            this.toolStripMenuItemDiadoc.Text = "Перейти на сайт системы Диадок";
            this.toolStripMenuItemDiadoc.Click += new System.EventHandler(this.toolStripButtonDiadoc_Click);
            // 
            // toolStripMenuItemInitApi
            // 
            this.toolStripMenuItemInitApi.Name = "toolStripMenuItemInitApi";
            this.toolStripMenuItemInitApi.Size = new System.Drawing.Size(325, 26);
            this.toolStripMenuItemInitApi.Text = "Авторизация в системе Диадок";
            this.toolStripMenuItemInitApi.Click += new System.EventHandler(this.toolStripMenuItemInitApi_ClickAsync);
            // 
            // tsbSendBackground
            // 
            this.tsbSendBackground.Checked = true;
            this.tsbSendBackground.CheckOnClick = true;
            this.tsbSendBackground.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbSendBackground.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSendBackground.Enabled = false;
            this.tsbSendBackground.Image = ((System.Drawing.Image)(resources.GetObject("tsbSendBackground.Image")));
            this.tsbSendBackground.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSendBackground.Name = "tsbSendBackground";
            this.tsbSendBackground.Size = new System.Drawing.Size(143, 24);
            this.tsbSendBackground.Text = "Фоновая отправка";
            this.tsbSendBackground.ToolTipText = "Фоновая отправка";
            this.tsbSendBackground.Visible = false;
            this.tsbSendBackground.CheckedChanged += new System.EventHandler(this.tsbSendBackground_CheckedChanged);
            this.tsbSendBackground.Click += new System.EventHandler(this.tsbSendBackground_Click);
            // 
            // toolStripLabelStatus
            // 
            this.toolStripLabelStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelStatus.Name = "toolStripLabelStatus";
            this.toolStripLabelStatus.Size = new System.Drawing.Size(0, 24);
            // 
            // toolStripButtonConverter
            // 
            this.toolStripButtonConverter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonConverter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemUpd,
            this.toolStripMenuItemSfact,
            this.toolStripMenuItemGuch,
            this.fumigatorToolStripMenuItem,
            this.ixsabexToolStripMenuItem});
            this.toolStripButtonConverter.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConverter.Image")));
            this.toolStripButtonConverter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConverter.Name = "toolStripButtonConverter";
            this.toolStripButtonConverter.Size = new System.Drawing.Size(201, 24);
            this.toolStripButtonConverter.Text = "Конвертер из Excel в XML";
            this.toolStripButtonConverter.ToolTipText = "Конвертер Excel- в XML-файл формата ФНС РФ.";
            // 
            // toolStripMenuItemUpd
            // 
            this.toolStripMenuItemUpd.Name = "toolStripMenuItemUpd";
            this.toolStripMenuItemUpd.Size = new System.Drawing.Size(360, 26);
            this.toolStripMenuItemUpd.Text = "УПД (вариант 1)";
            this.toolStripMenuItemUpd.ToolTipText = "Конвертер Excel- в XML-файл формата ФНС РФ (исходный формат ООО \"Альфа\")";
            this.toolStripMenuItemUpd.Click += new System.EventHandler(this.toolStripMenuItemUpd_Click);
            // 
            // toolStripMenuItemSfact
            // 
            this.toolStripMenuItemSfact.Name = "toolStripMenuItemSfact";
            this.toolStripMenuItemSfact.Size = new System.Drawing.Size(360, 26);
            this.toolStripMenuItemSfact.Text = "УПД (счет-фактура)";
            this.toolStripMenuItemSfact.ToolTipText = "Конвертер Excel- в XML-файл формата ФНС РФ (исходный формат ООО \"Бета\")";
            this.toolStripMenuItemSfact.Click += new System.EventHandler(this.toolStripMenuItemSfact_Click);
            // 
            // toolStripMenuItemGuch
            // 
            this.toolStripMenuItemGuch.Name = "toolStripMenuItemGuch";
            this.toolStripMenuItemGuch.Size = new System.Drawing.Size(360, 26);
            this.toolStripMenuItemGuch.Text = "Журнал выставленных счетов-фактур";
            this.toolStripMenuItemGuch.ToolTipText = "(исходный формат ООО \"Гамма\")";
            this.toolStripMenuItemGuch.Click += new System.EventHandler(this.toolStripMenuItemGuch_Click);
            // 
            // fumigatorToolStripMenuItem
            // 
            this.fumigatorToolStripMenuItem.Name = "fumigatorToolStripMenuItem";
            this.fumigatorToolStripMenuItem.Size = new System.Drawing.Size(360, 26);
            this.fumigatorToolStripMenuItem.Text = "Документы фумигационного отряда";
            this.fumigatorToolStripMenuItem.Visible = false;
            this.fumigatorToolStripMenuItem.Click += new System.EventHandler(this.fumigatorToolStripMenuItem_Click);
            // 
            // ixsabexToolStripMenuItem
            // 
            this.ixsabexToolStripMenuItem.Name = "ixsabexToolStripMenuItem";
            this.ixsabexToolStripMenuItem.Size = new System.Drawing.Size(360, 26);
            this.ixsabexToolStripMenuItem.Text = "УПД и УКД для \"Дельта\"";
            this.ixsabexToolStripMenuItem.Visible = false;
            this.ixsabexToolStripMenuItem.Click += new System.EventHandler(this.ixsabexToolStripMenuItem_Click);
            // 
            // toolStripLabelApiKey
            // 
            this.toolStripLabelApiKey.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelApiKey.AutoToolTip = true;
            this.toolStripLabelApiKey.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.toolStripLabelApiKey.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripLabelApiKey.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripLabelApiKey.Name = "toolStripLabelApiKey";
            this.toolStripLabelApiKey.Size = new System.Drawing.Size(39, 24);
            this.toolStripLabelApiKey.Text = "РОФ";
            this.toolStripLabelApiKey.ToolTipText = "Режим ограниченной функциональности";
            this.toolStripLabelApiKey.Visible = false;
            // 
            // toolStripButtonHelp
            // 
            this.toolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAbout,
            this.toolStripSeparator1,
            this.toolStripMenuItemLicense});
            this.toolStripButtonHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHelp.Image")));
            this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHelp.Name = "toolStripButtonHelp";
            this.toolStripButtonHelp.Size = new System.Drawing.Size(83, 24);
            this.toolStripButtonHelp.Text = "Помощь";
            // 
            // toolStripMenuItemAbout
            // 
            this.toolStripMenuItemAbout.Name = "toolStripMenuItemAbout";
            this.toolStripMenuItemAbout.Size = new System.Drawing.Size(187, 26);
            this.toolStripMenuItemAbout.Text = "О программе";
            this.toolStripMenuItemAbout.Click += new System.EventHandler(this.toolStripMenuItemAbout_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(184, 6);
            // 
            // toolStripMenuItemLicense
            // 
            this.toolStripMenuItemLicense.Name = "toolStripMenuItemLicense";
            this.toolStripMenuItemLicense.Size = new System.Drawing.Size(187, 26);
            this.toolStripMenuItemLicense.Text = "Лицензии";
            this.toolStripMenuItemLicense.Click += new System.EventHandler(this.toolStripMenuItemLicense_Click);
            // 
            // panelOrg
            // 
            this.panelOrg.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelOrg.Controls.Add(this.flowPanelOne);
            this.panelOrg.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOrg.Location = new System.Drawing.Point(0, 0);
            this.panelOrg.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelOrg.Name = "panelOrg";
            this.panelOrg.Size = new System.Drawing.Size(333, 497);
            this.panelOrg.TabIndex = 1;
            // 
            // flowPanelOne
            // 
            this.flowPanelOne.AutoScroll = true;
            this.flowPanelOne.BackColor = System.Drawing.SystemColors.Control;
            this.flowPanelOne.Controls.Add(this.panel1);
            this.flowPanelOne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPanelOne.Location = new System.Drawing.Point(0, 0);
            this.flowPanelOne.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.flowPanelOne.Name = "flowPanelOne";
            this.flowPanelOne.Size = new System.Drawing.Size(333, 497);
            this.flowPanelOne.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(247, 27);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 17);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelDown
            // 
            this.panelDown.Controls.Add(this.splitter1);
            this.panelDown.Controls.Add(this.panelTakeOff);
            this.panelDown.Controls.Add(this.panelOrg);
            this.panelDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDown.Location = new System.Drawing.Point(0, 59);
            this.panelDown.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelDown.Name = "panelDown";
            this.panelDown.Size = new System.Drawing.Size(1443, 497);
            this.panelDown.TabIndex = 4;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Location = new System.Drawing.Point(333, 0);
            this.splitter1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(5, 497);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            this.splitter1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.splitter1_MouseDoubleClick);
            // 
            // panelTakeOff
            // 
            this.panelTakeOff.BackColor = System.Drawing.SystemColors.Control;
            this.panelTakeOff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTakeOff.Location = new System.Drawing.Point(333, 0);
            this.panelTakeOff.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelTakeOff.Name = "panelTakeOff";
            this.panelTakeOff.Size = new System.Drawing.Size(1110, 497);
            this.panelTakeOff.TabIndex = 0;
            // 
            // notifyIconMain
            // 
            this.notifyIconMain.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIconMain.BalloonTipText = "ДиОтправитель";
            this.notifyIconMain.BalloonTipTitle = "ДиОтправитель";
            this.notifyIconMain.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconMain.Icon")));
            this.notifyIconMain.Text = "ДиОтправитель";
            this.notifyIconMain.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIconMain_MouseDoubleClick);
            // 
            // statusStripFirst
            // 
            this.statusStripFirst.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStripFirst.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelApiKey,
            this.toolStripStatusLabelNewVersion,
            this.toolStripStatusLabelCounterCount});
            this.statusStripFirst.Location = new System.Drawing.Point(0, 556);
            this.statusStripFirst.Name = "statusStripFirst";
            this.statusStripFirst.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStripFirst.ShowItemToolTips = true;
            this.statusStripFirst.Size = new System.Drawing.Size(1443, 22);
            this.statusStripFirst.TabIndex = 3;
            this.statusStripFirst.Text = "statusStrip1";
            // 
            // toolStripStatusLabelApiKey
            // 
            this.toolStripStatusLabelApiKey.BackColor = System.Drawing.SystemColors.Info;
            this.toolStripStatusLabelApiKey.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelApiKey.Name = "toolStripStatusLabelApiKey";
            this.toolStripStatusLabelApiKey.Size = new System.Drawing.Size(43, 24);
            this.toolStripStatusLabelApiKey.Text = "РОФ";
            this.toolStripStatusLabelApiKey.ToolTipText = "Режим ограниченной функциональности (не введен ключ Diadoc API)";
            this.toolStripStatusLabelApiKey.Visible = false;
            // 
            // toolStripStatusLabelNewVersion
            // 
            this.toolStripStatusLabelNewVersion.Name = "toolStripStatusLabelNewVersion";
            this.toolStripStatusLabelNewVersion.Size = new System.Drawing.Size(173, 20);
            this.toolStripStatusLabelNewVersion.Text = "Доступна новая версия";
            this.toolStripStatusLabelNewVersion.Visible = false;
            // 
            // toolStripStatusLabelCounterCount
            // 
            this.toolStripStatusLabelCounterCount.Name = "toolStripStatusLabelCounterCount";
            this.toolStripStatusLabelCounterCount.Size = new System.Drawing.Size(0, 16);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1443, 578);
            this.Controls.Add(this.panelDown);
            this.Controls.Add(this.statusStripFirst);
            this.Controls.Add(this.panelTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Баланс-2: Отправка через Диадок";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_ShownAsync);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelOrg.ResumeLayout(false);
            this.flowPanelOne.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelDown.ResumeLayout(false);
            this.statusStripFirst.ResumeLayout(false);
            this.statusStripFirst.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelOrg;
        private System.Windows.Forms.Panel panelDown;
        private System.Windows.Forms.Panel panelTakeOff;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonOptions;
        private System.Windows.Forms.NotifyIcon notifyIconMain;
        private System.Windows.Forms.ToolStripButton tsbSendBackground;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.FlowLayoutPanel flowPanelOne;
        private System.Windows.Forms.ToolStripButton toolStripButtonLog;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusStrip statusStripFirst;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCounterCount;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDiadoc;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInitApi;
        private System.Windows.Forms.ToolStripLabel toolStripLabelStatus;
        private System.Windows.Forms.Button buttonCounterSpread;
        private System.Windows.Forms.Button buttonOrgSpead;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButtonConverter;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUpd;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSfact;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGuch;
        private System.Windows.Forms.ToolStripMenuItem fumigatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ixsabexToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel toolStripLabelApiKey;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelApiKey;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButtonHelp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAbout;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButtonInstrumental;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOption;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLicense;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelNewVersion;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemXsd;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCertCheck;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemIxsabexClient;
    }
}
