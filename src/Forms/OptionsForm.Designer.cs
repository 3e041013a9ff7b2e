namespace DiadocSender.Forms
{
    partial class OptionsForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.Tabs = new System.Windows.Forms.TabControl();
            this.FirstPage = new System.Windows.Forms.TabPage();
            this.checkBoxViewInfo = new System.Windows.Forms.CheckBox();
            this.checkBoxNeedRecipientSignature = new System.Windows.Forms.CheckBox();
            this.checkBoxUpdFromXls = new System.Windows.Forms.CheckBox();
            this.checkBoxSendZip = new System.Windows.Forms.CheckBox();
            this.checkBoxSubdir = new System.Windows.Forms.CheckBox();
            this.labelNetVersion = new System.Windows.Forms.Label();
            this.ReadInnInText = new System.Windows.Forms.CheckBox();
            this.buttonServicePath = new System.Windows.Forms.Button();
            this.textboxServicePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageProfile = new System.Windows.Forms.TabPage();
            this.dataGridViewProfiles = new System.Windows.Forms.DataGridView();
            this.ColumnState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SubjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParentCertificateInn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.keyDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.profileListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolStripProfile = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonAdd = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemAddCert = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAddFree = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.SecondPage = new System.Windows.Forms.TabPage();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.dataGridViewWatchManRow = new System.Windows.Forms.DataGridView();
            this.OrgColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CounterColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FolderColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SendColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.keyDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.watchManRowListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonAddProfile = new System.Windows.Forms.Button();
            this.buttonProfileRemove = new System.Windows.Forms.Button();
            this.buttonProfileEdit = new System.Windows.Forms.Button();
            this.buttonCheckProfiles = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.boxesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.counteragentsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.checkBoxUseM4D = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.Tabs.SuspendLayout();
            this.FirstPage.SuspendLayout();
            this.tabPageProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.profileListBindingSource)).BeginInit();
            this.toolStripProfile.SuspendLayout();
            this.SecondPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWatchManRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.watchManRowListBindingSource)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.boxesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.counteragentsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Tabs);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(941, 405);
            this.panel1.TabIndex = 3;
            // 
            // Tabs
            // 
            this.Tabs.Controls.Add(this.FirstPage);
            this.Tabs.Controls.Add(this.tabPageProfile);
            this.Tabs.Controls.Add(this.SecondPage);
            this.Tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tabs.Location = new System.Drawing.Point(0, 0);
            this.Tabs.Name = "Tabs";
            this.Tabs.SelectedIndex = 0;
            this.Tabs.Size = new System.Drawing.Size(941, 405);
            this.Tabs.TabIndex = 6;
            // 
            // FirstPage
            // 
            this.FirstPage.BackColor = System.Drawing.SystemColors.Control;
            this.FirstPage.Controls.Add(this.checkBoxUseM4D);
            this.FirstPage.Controls.Add(this.checkBoxViewInfo);
            this.FirstPage.Controls.Add(this.checkBoxNeedRecipientSignature);
            this.FirstPage.Controls.Add(this.checkBoxUpdFromXls);
            this.FirstPage.Controls.Add(this.checkBoxSendZip);
            this.FirstPage.Controls.Add(this.checkBoxSubdir);
            this.FirstPage.Controls.Add(this.labelNetVersion);
            this.FirstPage.Controls.Add(this.ReadInnInText);
            this.FirstPage.Controls.Add(this.buttonServicePath);
            this.FirstPage.Controls.Add(this.textboxServicePath);
            this.FirstPage.Controls.Add(this.label1);
            this.FirstPage.Location = new System.Drawing.Point(4, 22);
            this.FirstPage.Name = "FirstPage";
            this.FirstPage.Padding = new System.Windows.Forms.Padding(3);
            this.FirstPage.Size = new System.Drawing.Size(933, 379);
            this.FirstPage.TabIndex = 0;
            this.FirstPage.Text = "Общие";
            // 
            // checkBoxViewInfo
            // 
            this.checkBoxViewInfo.AutoSize = true;
            this.checkBoxViewInfo.Location = new System.Drawing.Point(14, 156);
            this.checkBoxViewInfo.Name = "checkBoxViewInfo";
            this.checkBoxViewInfo.Size = new System.Drawing.Size(242, 17);
            this.checkBoxViewInfo.TabIndex = 6;
            this.checkBoxViewInfo.Text = "Показывать информационные сообщения";
            this.checkBoxViewInfo.UseVisualStyleBackColor = true;
            this.checkBoxViewInfo.CheckedChanged += new System.EventHandler(this.checkBoxCheckedChanged);
            // 
            // checkBoxNeedRecipientSignature
            // 
            this.checkBoxNeedRecipientSignature.AutoSize = true;
            this.checkBoxNeedRecipientSignature.Location = new System.Drawing.Point(14, 133);
            this.checkBoxNeedRecipientSignature.Name = "checkBoxNeedRecipientSignature";
            this.checkBoxNeedRecipientSignature.Size = new System.Drawing.Size(362, 17);
            this.checkBoxNeedRecipientSignature.TabIndex = 5;
            this.checkBoxNeedRecipientSignature.Text = "Запрос подписи получателя для неформализованных документов";
            this.checkBoxNeedRecipientSignature.UseVisualStyleBackColor = true;
            this.checkBoxNeedRecipientSignature.CheckedChanged += new System.EventHandler(this.checkBoxCheckedChanged);
            // 
            // checkBoxUpdFromXls
            // 
            this.checkBoxUpdFromXls.AutoSize = true;
            this.checkBoxUpdFromXls.Location = new System.Drawing.Point(14, 110);
            this.checkBoxUpdFromXls.Name = "checkBoxUpdFromXls";
            this.checkBoxUpdFromXls.Size = new System.Drawing.Size(295, 17);
            this.checkBoxUpdFromXls.TabIndex = 4;
            this.checkBoxUpdFromXls.Text = "Формировать УПД с КНД 1115131 из файлов Excel ";
            this.checkBoxUpdFromXls.UseVisualStyleBackColor = true;
            this.checkBoxUpdFromXls.CheckedChanged += new System.EventHandler(this.checkBoxCheckedChanged);
            // 
            // checkBoxSendZip
            // 
            this.checkBoxSendZip.AutoSize = true;
            this.checkBoxSendZip.Location = new System.Drawing.Point(14, 87);
            this.checkBoxSendZip.Name = "checkBoxSendZip";
            this.checkBoxSendZip.Size = new System.Drawing.Size(154, 17);
            this.checkBoxSendZip.TabIndex = 3;
            this.checkBoxSendZip.Text = "Не отправлять zip-файлы";
            this.checkBoxSendZip.UseVisualStyleBackColor = true;
            this.checkBoxSendZip.CheckedChanged += new System.EventHandler(this.checkBoxCheckedChanged);
            // 
            // checkBoxSubdir
            // 
            this.checkBoxSubdir.AutoSize = true;
            this.checkBoxSubdir.Location = new System.Drawing.Point(14, 64);
            this.checkBoxSubdir.Name = "checkBoxSubdir";
            this.checkBoxSubdir.Size = new System.Drawing.Size(387, 17);
            this.checkBoxSubdir.TabIndex = 2;
            this.checkBoxSubdir.Text = "Выбирать для отправки файлы из подпапок папки – источника файлов";
            this.checkBoxSubdir.UseVisualStyleBackColor = true;
            this.checkBoxSubdir.CheckedChanged += new System.EventHandler(this.checkBoxCheckedChanged);
            // 
            // labelNetVersion
            // 
            this.labelNetVersion.AutoSize = true;
            this.labelNetVersion.Location = new System.Drawing.Point(11, 7);
            this.labelNetVersion.Name = "labelNetVersion";
            this.labelNetVersion.Size = new System.Drawing.Size(199, 13);
            this.labelNetVersion.TabIndex = 0;
            this.labelNetVersion.Text = "Установлена версия .NET Framework:";
            // 
            // ReadInnInText
            // 
            this.ReadInnInText.AutoSize = true;
            this.ReadInnInText.Location = new System.Drawing.Point(14, 41);
            this.ReadInnInText.Name = "ReadInnInText";
            this.ReadInnInText.Size = new System.Drawing.Size(421, 17);
            this.ReadInnInText.TabIndex = 1;
            this.ReadInnInText.Text = "Искать ИНН из списка контрагентов в наименовании и содержимом файлов";
            this.ReadInnInText.UseVisualStyleBackColor = true;
            this.ReadInnInText.CheckedChanged += new System.EventHandler(this.checkBoxCheckedChanged);
            // 
            // buttonServicePath
            // 
            this.buttonServicePath.Location = new System.Drawing.Point(830, 244);
            this.buttonServicePath.Name = "buttonServicePath";
            this.buttonServicePath.Size = new System.Drawing.Size(28, 23);
            this.buttonServicePath.TabIndex = 9;
            this.buttonServicePath.Text = "...";
            this.buttonServicePath.UseVisualStyleBackColor = true;
            this.buttonServicePath.Click += new System.EventHandler(this.buttonServicePath_Click);
            // 
            // textboxServicePath
            // 
            this.textboxServicePath.BackColor = System.Drawing.SystemColors.HighlightText;
            this.textboxServicePath.HideSelection = false;
            this.textboxServicePath.Location = new System.Drawing.Point(14, 246);
            this.textboxServicePath.Name = "textboxServicePath";
            this.textboxServicePath.ReadOnly = true;
            this.textboxServicePath.Size = new System.Drawing.Size(810, 20);
            this.textboxServicePath.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 230);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(205, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Путь к папке со служебными файлами";
            // 
            // tabPageProfile
            // 
            this.tabPageProfile.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageProfile.Controls.Add(this.dataGridViewProfiles);
            this.tabPageProfile.Controls.Add(this.toolStripProfile);
            this.tabPageProfile.Location = new System.Drawing.Point(4, 22);
            this.tabPageProfile.Name = "tabPageProfile";
            this.tabPageProfile.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProfile.Size = new System.Drawing.Size(933, 379);
            this.tabPageProfile.TabIndex = 2;
            this.tabPageProfile.Text = "Настройки профиля";
            // 
            // dataGridViewProfiles
            // 
            this.dataGridViewProfiles.AllowUserToAddRows = false;
            this.dataGridViewProfiles.AllowUserToDeleteRows = false;
            this.dataGridViewProfiles.AllowUserToResizeRows = false;
            this.dataGridViewProfiles.AutoGenerateColumns = false;
            this.dataGridViewProfiles.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewProfiles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewProfiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewProfiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnState,
            this.SubjectName,
            this.dataGridViewTextBoxColumn1,
            this.ParentCertificateInn,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewCheckBoxColumn1,
            this.keyDataGridViewTextBoxColumn});
            this.dataGridViewProfiles.DataSource = this.profileListBindingSource;
            this.dataGridViewProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewProfiles.Location = new System.Drawing.Point(3, 41);
            this.dataGridViewProfiles.MultiSelect = false;
            this.dataGridViewProfiles.Name = "dataGridViewProfiles";
            this.dataGridViewProfiles.ReadOnly = true;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewProfiles.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewProfiles.RowHeadersWidth = 20;
            this.dataGridViewProfiles.Size = new System.Drawing.Size(927, 335);
            this.dataGridViewProfiles.TabIndex = 3;
            // 
            // ColumnState
            // 
            this.ColumnState.HeaderText = "Состояние";
            this.ColumnState.Name = "ColumnState";
            this.ColumnState.ReadOnly = true;
            // 
            // SubjectName
            // 
            this.SubjectName.DataPropertyName = "SubjectName";
            this.SubjectName.HeaderText = "Наименование";
            this.SubjectName.Name = "SubjectName";
            this.SubjectName.ReadOnly = true;
            this.SubjectName.Width = 150;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "CertificateInn";
            this.dataGridViewTextBoxColumn1.FillWeight = 60F;
            this.dataGridViewTextBoxColumn1.HeaderText = "ИНН субъекта";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ParentCertificateInn
            // 
            this.ParentCertificateInn.DataPropertyName = "ParentCertificateInn";
            this.ParentCertificateInn.HeaderText = "ИНН доверяющего субъекта";
            this.ParentCertificateInn.Name = "ParentCertificateInn";
            this.ParentCertificateInn.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "ClientId";
            dataGridViewCellStyle3.NullValue = "(нет ключа)";
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn2.HeaderText = "Цифровой ключ работы с Диадок API";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 230;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "FolderPath";
            this.dataGridViewTextBoxColumn3.HeaderText = "Папка - источник файлов";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 290;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.DataPropertyName = "AutomaticSend";
            this.dataGridViewCheckBoxColumn1.HeaderText = "Отправлять по заданию";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.ReadOnly = true;
            this.dataGridViewCheckBoxColumn1.Width = 90;
            // 
            // keyDataGridViewTextBoxColumn
            // 
            this.keyDataGridViewTextBoxColumn.DataPropertyName = "Key";
            this.keyDataGridViewTextBoxColumn.HeaderText = "Key";
            this.keyDataGridViewTextBoxColumn.Name = "keyDataGridViewTextBoxColumn";
            this.keyDataGridViewTextBoxColumn.ReadOnly = true;
            this.keyDataGridViewTextBoxColumn.Visible = false;
            // 
            // profileListBindingSource
            // 
            this.profileListBindingSource.DataSource = typeof(DiadocSender.Classes.ProfileList);
            // 
            // toolStripProfile
            // 
            this.toolStripProfile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonAdd,
            this.toolStripButtonEdit,
            this.toolStripButton1});
            this.toolStripProfile.Location = new System.Drawing.Point(3, 3);
            this.toolStripProfile.Name = "toolStripProfile";
            this.toolStripProfile.Size = new System.Drawing.Size(927, 38);
            this.toolStripProfile.TabIndex = 4;
            this.toolStripProfile.Text = "toolStrip1";
            // 
            // toolStripDropDownButtonAdd
            // 
            this.toolStripDropDownButtonAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemAddCert,
            this.ToolStripMenuItemAddFree});
            this.toolStripDropDownButtonAdd.Image = global::DiadocSender.Properties.Resources.button_add;
            this.toolStripDropDownButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonAdd.Name = "toolStripDropDownButtonAdd";
            this.toolStripDropDownButtonAdd.Size = new System.Drawing.Size(125, 35);
            this.toolStripDropDownButtonAdd.Text = "Добавить профиль";
            this.toolStripDropDownButtonAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripMenuItemAddCert
            // 
            this.ToolStripMenuItemAddCert.Name = "ToolStripMenuItemAddCert";
            this.ToolStripMenuItemAddCert.Size = new System.Drawing.Size(244, 22);
            this.ToolStripMenuItemAddCert.Text = "На основании сертификата ЭП";
            this.ToolStripMenuItemAddCert.Click += new System.EventHandler(this.ToolStripMenuItemAddCert_Click);
            // 
            // ToolStripMenuItemAddFree
            // 
            this.ToolStripMenuItemAddFree.Name = "ToolStripMenuItemAddFree";
            this.ToolStripMenuItemAddFree.Size = new System.Drawing.Size(244, 22);
            this.ToolStripMenuItemAddFree.Text = "Без сведений сертификата ЭП";
            this.ToolStripMenuItemAddFree.Click += new System.EventHandler(this.ToolStripMenuItemAddFree_Click);
            // 
            // toolStripButtonEdit
            // 
            this.toolStripButtonEdit.Image = global::DiadocSender.Properties.Resources.pencil;
            this.toolStripButtonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEdit.Name = "toolStripButtonEdit";
            this.toolStripButtonEdit.Size = new System.Drawing.Size(91, 35);
            this.toolStripButtonEdit.Text = "Редактировать";
            this.toolStripButtonEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonEdit.Click += new System.EventHandler(this.toolStripButtonEdit_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::DiadocSender.Properties.Resources.button_cross;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(55, 35);
            this.toolStripButton1.Text = "Удалить";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // SecondPage
            // 
            this.SecondPage.BackColor = System.Drawing.SystemColors.Control;
            this.SecondPage.Controls.Add(this.buttonCheck);
            this.SecondPage.Controls.Add(this.dataGridViewWatchManRow);
            this.SecondPage.Controls.Add(this.buttonRemove);
            this.SecondPage.Controls.Add(this.buttonAdd);
            this.SecondPage.Location = new System.Drawing.Point(4, 22);
            this.SecondPage.Name = "SecondPage";
            this.SecondPage.Padding = new System.Windows.Forms.Padding(3);
            this.SecondPage.Size = new System.Drawing.Size(933, 379);
            this.SecondPage.TabIndex = 1;
            this.SecondPage.Text = "Фоновая отправка";
            // 
            // buttonCheck
            // 
            this.buttonCheck.BackgroundImage = global::DiadocSender.Properties.Resources.button_check;
            this.buttonCheck.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonCheck.Location = new System.Drawing.Point(657, 3);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new System.Drawing.Size(25, 23);
            this.buttonCheck.TabIndex = 3;
            this.toolTip1.SetToolTip(this.buttonCheck, "Проверить настройку фоновой отправки");
            this.buttonCheck.UseVisualStyleBackColor = true;
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            // 
            // dataGridViewWatchManRow
            // 
            this.dataGridViewWatchManRow.AllowUserToAddRows = false;
            this.dataGridViewWatchManRow.AllowUserToDeleteRows = false;
            this.dataGridViewWatchManRow.AllowUserToResizeRows = false;
            this.dataGridViewWatchManRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewWatchManRow.AutoGenerateColumns = false;
            this.dataGridViewWatchManRow.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewWatchManRow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewWatchManRow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OrgColumn,
            this.CounterColumn,
            this.FolderColumn,
            this.SendColumn,
            this.keyDataGridViewTextBoxColumn1});
            this.dataGridViewWatchManRow.DataSource = this.watchManRowListBindingSource;
            this.dataGridViewWatchManRow.Location = new System.Drawing.Point(0, 31);
            this.dataGridViewWatchManRow.MultiSelect = false;
            this.dataGridViewWatchManRow.Name = "dataGridViewWatchManRow";
            this.dataGridViewWatchManRow.ReadOnly = true;
            this.dataGridViewWatchManRow.RowHeadersWidth = 20;
            this.dataGridViewWatchManRow.Size = new System.Drawing.Size(863, 252);
            this.dataGridViewWatchManRow.TabIndex = 2;
            this.dataGridViewWatchManRow.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewWatchManRow_CellValueChanged);
            // 
            // OrgColumn
            // 
            this.OrgColumn.DataPropertyName = "OrganizationName";
            this.OrgColumn.HeaderText = "Отправитель";
            this.OrgColumn.Name = "OrgColumn";
            this.OrgColumn.ReadOnly = true;
            this.OrgColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OrgColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OrgColumn.Width = 220;
            // 
            // CounterColumn
            // 
            this.CounterColumn.DataPropertyName = "CounterAgent";
            this.CounterColumn.HeaderText = "Контрагент";
            this.CounterColumn.Name = "CounterColumn";
            this.CounterColumn.ReadOnly = true;
            this.CounterColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CounterColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CounterColumn.Visible = false;
            this.CounterColumn.Width = 145;
            // 
            // FolderColumn
            // 
            this.FolderColumn.DataPropertyName = "SourceFolder";
            this.FolderColumn.HeaderText = "Папка - источник файлов";
            this.FolderColumn.Name = "FolderColumn";
            this.FolderColumn.ReadOnly = true;
            this.FolderColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.FolderColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FolderColumn.Width = 300;
            // 
            // SendColumn
            // 
            this.SendColumn.DataPropertyName = "GetSend";
            this.SendColumn.HeaderText = "Отправлять";
            this.SendColumn.Name = "SendColumn";
            this.SendColumn.ReadOnly = true;
            this.SendColumn.Width = 70;
            // 
            // keyDataGridViewTextBoxColumn1
            // 
            this.keyDataGridViewTextBoxColumn1.DataPropertyName = "Key";
            this.keyDataGridViewTextBoxColumn1.HeaderText = "Key";
            this.keyDataGridViewTextBoxColumn1.Name = "keyDataGridViewTextBoxColumn1";
            this.keyDataGridViewTextBoxColumn1.ReadOnly = true;
            this.keyDataGridViewTextBoxColumn1.Visible = false;
            // 
            // watchManRowListBindingSource
            // 
            this.watchManRowListBindingSource.DataSource = typeof(DiadocSender.Special.WatchManRowList);
            // 
            // buttonRemove
            // 
            this.buttonRemove.BackgroundImage = global::DiadocSender.Properties.Resources.button_cross;
            this.buttonRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonRemove.Location = new System.Drawing.Point(626, 3);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(25, 23);
            this.buttonRemove.TabIndex = 1;
            this.toolTip1.SetToolTip(this.buttonRemove, "Удалить настройку фоновой отправки");
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.BackgroundImage = global::DiadocSender.Properties.Resources.button_add;
            this.buttonAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonAdd.Location = new System.Drawing.Point(595, 3);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(25, 23);
            this.buttonAdd.TabIndex = 0;
            this.toolTip1.SetToolTip(this.buttonAdd, "Создать новую настройку фоновой отправки");
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonAddProfile
            // 
            this.buttonAddProfile.BackgroundImage = global::DiadocSender.Properties.Resources.button_add;
            this.buttonAddProfile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonAddProfile.Location = new System.Drawing.Point(546, 0);
            this.buttonAddProfile.Name = "buttonAddProfile";
            this.buttonAddProfile.Size = new System.Drawing.Size(25, 23);
            this.buttonAddProfile.TabIndex = 0;
            this.toolTip1.SetToolTip(this.buttonAddProfile, "Создать профиль");
            this.buttonAddProfile.UseVisualStyleBackColor = true;
            this.buttonAddProfile.Visible = false;
            this.buttonAddProfile.Click += new System.EventHandler(this.buttonAddProfile_Click);
            // 
            // buttonProfileRemove
            // 
            this.buttonProfileRemove.BackgroundImage = global::DiadocSender.Properties.Resources.button_cross;
            this.buttonProfileRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonProfileRemove.Location = new System.Drawing.Point(608, 0);
            this.buttonProfileRemove.Name = "buttonProfileRemove";
            this.buttonProfileRemove.Size = new System.Drawing.Size(25, 23);
            this.buttonProfileRemove.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonProfileRemove, "Удалить профиль");
            this.buttonProfileRemove.UseVisualStyleBackColor = true;
            this.buttonProfileRemove.Visible = false;
            this.buttonProfileRemove.Click += new System.EventHandler(this.buttonProfileRemove_Click);
            // 
            // buttonProfileEdit
            // 
            this.buttonProfileEdit.BackgroundImage = global::DiadocSender.Properties.Resources.pencil;
            this.buttonProfileEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonProfileEdit.Location = new System.Drawing.Point(577, 0);
            this.buttonProfileEdit.Name = "buttonProfileEdit";
            this.buttonProfileEdit.Size = new System.Drawing.Size(25, 23);
            this.buttonProfileEdit.TabIndex = 1;
            this.toolTip1.SetToolTip(this.buttonProfileEdit, "Редактировать профиль");
            this.buttonProfileEdit.UseVisualStyleBackColor = true;
            this.buttonProfileEdit.Visible = false;
            this.buttonProfileEdit.Click += new System.EventHandler(this.buttonProfileEdit_Click);
            // 
            // buttonCheckProfiles
            // 
            this.buttonCheckProfiles.Location = new System.Drawing.Point(12, 4);
            this.buttonCheckProfiles.Name = "buttonCheckProfiles";
            this.buttonCheckProfiles.Size = new System.Drawing.Size(75, 23);
            this.buttonCheckProfiles.TabIndex = 0;
            this.buttonCheckProfiles.Text = "Проверить";
            this.buttonCheckProfiles.UseVisualStyleBackColor = true;
            this.buttonCheckProfiles.Click += new System.EventHandler(this.buttonCheckProfiles_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonCheckProfiles);
            this.panel2.Controls.Add(this.buttonAddProfile);
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Controls.Add(this.buttonProfileEdit);
            this.panel2.Controls.Add(this.buttonProfileRemove);
            this.panel2.Controls.Add(this.buttonOk);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 405);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(941, 30);
            this.panel2.TabIndex = 10;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(854, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(773, 3);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "Применить";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // counteragentsBindingSource
            // 
            this.counteragentsBindingSource.DataSource = typeof(DiadocSender.Classes.Counteragents);
            // 
            // checkBoxUseM4D
            // 
            this.checkBoxUseM4D.AutoSize = true;
            this.checkBoxUseM4D.Location = new System.Drawing.Point(14, 179);
            this.checkBoxUseM4D.Name = "checkBoxUseM4D";
            this.checkBoxUseM4D.Size = new System.Drawing.Size(280, 17);
            this.checkBoxUseM4D.TabIndex = 7;
            this.checkBoxUseM4D.Text = "Использовать при отправке умолчательную МЧД";
            this.checkBoxUseM4D.UseVisualStyleBackColor = true;
            this.checkBoxUseM4D.CheckedChanged += new System.EventHandler(this.checkBoxCheckedChanged);
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(941, 435);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionsForm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.Tabs.ResumeLayout(false);
            this.FirstPage.ResumeLayout(false);
            this.FirstPage.PerformLayout();
            this.tabPageProfile.ResumeLayout(false);
            this.tabPageProfile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.profileListBindingSource)).EndInit();
            this.toolStripProfile.ResumeLayout(false);
            this.toolStripProfile.PerformLayout();
            this.SecondPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWatchManRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.watchManRowListBindingSource)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.boxesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.counteragentsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.TabControl Tabs;
        private System.Windows.Forms.TabPage FirstPage;
        private System.Windows.Forms.CheckBox ReadInnInText;
        private System.Windows.Forms.Button buttonServicePath;
        private System.Windows.Forms.TextBox textboxServicePath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage SecondPage;
        private System.Windows.Forms.DataGridView dataGridViewWatchManRow;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private System.Windows.Forms.BindingSource watchManRowListBindingSource;
        private System.Windows.Forms.BindingSource boxesBindingSource;
        private System.Windows.Forms.BindingSource counteragentsBindingSource;
        private System.Windows.Forms.Label labelNetVersion;
        private System.Windows.Forms.CheckBox checkBoxSubdir;
        private System.Windows.Forms.CheckBox checkBoxSendZip;
        private System.Windows.Forms.Button buttonCheck;
        private System.Windows.Forms.CheckBox checkBoxUpdFromXls;
        private System.Windows.Forms.TabPage tabPageProfile;
        private System.Windows.Forms.DataGridView dataGridViewProfiles;
        private System.Windows.Forms.BindingSource profileListBindingSource;
        private System.Windows.Forms.Button buttonProfileRemove;
        private System.Windows.Forms.Button buttonProfileEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrgColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CounterColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FolderColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SendColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn keyDataGridViewTextBoxColumn1;
        private System.Windows.Forms.Button buttonCheckProfiles;
        private System.Windows.Forms.CheckBox checkBoxNeedRecipientSignature;
        private System.Windows.Forms.CheckBox checkBoxViewInfo;
        private System.Windows.Forms.Button buttonAddProfile;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStrip toolStripProfile;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonAdd;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAddCert;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemAddFree;
        private System.Windows.Forms.ToolStripButton toolStripButtonEdit;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnState;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubjectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParentCertificateInn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn keyDataGridViewTextBoxColumn;
        private System.Windows.Forms.CheckBox checkBoxUseM4D;
    }
}
