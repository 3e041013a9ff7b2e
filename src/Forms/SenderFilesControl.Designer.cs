using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiadocSender.Forms
{
    partial class SenderFilesControl
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelButtons = new Panel();
            this.buttonAddFiles = new Button();
            this.buttonReconciliationActs = new Button();
            this.buttonSend = new Button();
            this.progressBar = new ProgressBar();
            this.labelOrganization = new Label();
            this.panelCounters = new Panel();
            this.checkedListBoxCounters = new CheckedListBox();
            this.labelCounters = new Label();
            this.dataGridViewFiles = new DataGridView();
            this.columnIsChecked = new DataGridViewCheckBoxColumn();
            this.columnFileName = new DataGridViewTextBoxColumn();
            this.columnDocument = new DataGridViewTextBoxColumn();
            this.columnRecipient = new DataGridViewTextBoxColumn();
            this.columnStatus = new DataGridViewTextBoxColumn();
            this.columnWarnings = new DataGridViewTextBoxColumn();
            this.panelButtons.SuspendLayout();
            this.panelCounters.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.labelOrganization);
            this.panelButtons.Controls.Add(this.progressBar);
            this.panelButtons.Controls.Add(this.buttonSend);
            this.panelButtons.Controls.Add(this.buttonReconciliationActs);
            this.panelButtons.Controls.Add(this.buttonAddFiles);
            this.panelButtons.Dock = DockStyle.Top;
            this.panelButtons.Location = new Point(0, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new Size(900, 40);
            this.panelButtons.TabIndex = 0;
            // 
            // buttonAddFiles
            // 
            this.buttonAddFiles.Image = global::DiadocSender.Properties.Resources.button_add;
            this.buttonAddFiles.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonAddFiles.Location = new Point(6, 6);
            this.buttonAddFiles.Name = "buttonAddFiles";
            this.buttonAddFiles.Size = new Size(130, 29);
            this.buttonAddFiles.TabIndex = 0;
            this.buttonAddFiles.Text = "Добавить файлы";
            this.buttonAddFiles.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonAddFiles.UseVisualStyleBackColor = true;
            this.buttonAddFiles.Click += new System.EventHandler(this.buttonAddFiles_Click);
            // 
            // buttonReconciliationActs
            // 
            this.buttonReconciliationActs.Location = new Point(142, 6);
            this.buttonReconciliationActs.Name = "buttonReconciliationActs";
            this.buttonReconciliationActs.Size = new Size(110, 29);
            this.buttonReconciliationActs.TabIndex = 1;
            this.buttonReconciliationActs.Text = "Акты сверки";
            this.buttonReconciliationActs.UseVisualStyleBackColor = true;
            this.buttonReconciliationActs.Click += new System.EventHandler(this.buttonReconciliationActs_Click);
            // 
            // buttonSend
            // 
            this.buttonSend.BackColor = Color.Moccasin;
            this.buttonSend.Location = new Point(258, 6);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new Size(110, 29);
            this.buttonSend.TabIndex = 2;
            this.buttonSend.Text = "Отправить";
            this.buttonSend.UseVisualStyleBackColor = false;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(374, 9);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(150, 23);
            this.progressBar.TabIndex = 3;
            // 
            // labelOrganization
            // 
            this.labelOrganization.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelOrganization.Location = new Point(530, 6);
            this.labelOrganization.Name = "labelOrganization";
            this.labelOrganization.Size = new Size(364, 29);
            this.labelOrganization.TabIndex = 4;
            this.labelOrganization.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelCounters
            // 
            this.panelCounters.Controls.Add(this.checkedListBoxCounters);
            this.panelCounters.Controls.Add(this.labelCounters);
            this.panelCounters.Dock = DockStyle.Left;
            this.panelCounters.Location = new Point(0, 40);
            this.panelCounters.Name = "panelCounters";
            this.panelCounters.Size = new Size(230, 410);
            this.panelCounters.TabIndex = 1;
            // 
            // checkedListBoxCounters
            // 
            this.checkedListBoxCounters.CheckOnClick = true;
            this.checkedListBoxCounters.Dock = DockStyle.Fill;
            this.checkedListBoxCounters.IntegralHeight = false;
            this.checkedListBoxCounters.Location = new Point(0, 22);
            this.checkedListBoxCounters.Name = "checkedListBoxCounters";
            this.checkedListBoxCounters.Size = new Size(230, 388);
            this.checkedListBoxCounters.TabIndex = 1;
            // 
            // labelCounters
            // 
            this.labelCounters.BackColor = Color.Ivory;
            this.labelCounters.Dock = DockStyle.Top;
            this.labelCounters.Location = new Point(0, 0);
            this.labelCounters.Name = "labelCounters";
            this.labelCounters.Size = new Size(230, 22);
            this.labelCounters.TabIndex = 0;
            this.labelCounters.Text = "Контрагенты";
            this.labelCounters.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dataGridViewFiles
            // 
            this.dataGridViewFiles.AllowUserToAddRows = false;
            this.dataGridViewFiles.AllowUserToDeleteRows = false;
            this.dataGridViewFiles.BackgroundColor = SystemColors.Control;
            this.dataGridViewFiles.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFiles.Columns.AddRange(new DataGridViewColumn[] {
            this.columnIsChecked,
            this.columnFileName,
            this.columnDocument,
            this.columnRecipient,
            this.columnStatus,
            this.columnWarnings});
            this.dataGridViewFiles.Dock = DockStyle.Fill;
            this.dataGridViewFiles.Location = new Point(230, 40);
            this.dataGridViewFiles.Name = "dataGridViewFiles";
            this.dataGridViewFiles.RowHeadersVisible = false;
            this.dataGridViewFiles.Size = new Size(670, 410);
            this.dataGridViewFiles.TabIndex = 2;
            this.dataGridViewFiles.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridViewFiles_CellFormatting);
            // 
            // columnIsChecked
            // 
            this.columnIsChecked.DataPropertyName = "IsChecked";
            this.columnIsChecked.HeaderText = "";
            this.columnIsChecked.Name = "columnIsChecked";
            this.columnIsChecked.Width = 30;
            // 
            // columnFileName
            // 
            this.columnFileName.DataPropertyName = "FileName";
            this.columnFileName.HeaderText = "Файл";
            this.columnFileName.Name = "columnFileName";
            this.columnFileName.ReadOnly = true;
            this.columnFileName.Width = 160;
            // 
            // columnDocument
            // 
            this.columnDocument.DataPropertyName = "DocumentTitle";
            this.columnDocument.HeaderText = "Документ";
            this.columnDocument.Name = "columnDocument";
            this.columnDocument.ReadOnly = true;
            this.columnDocument.Width = 160;
            // 
            // columnRecipient
            // 
            this.columnRecipient.DataPropertyName = "AgentShortName";
            this.columnRecipient.HeaderText = "Получатель";
            this.columnRecipient.Name = "columnRecipient";
            this.columnRecipient.ReadOnly = true;
            this.columnRecipient.Width = 160;
            // 
            // columnStatus
            // 
            this.columnStatus.DataPropertyName = "Status";
            this.columnStatus.HeaderText = "Статус";
            this.columnStatus.Name = "columnStatus";
            this.columnStatus.ReadOnly = true;
            this.columnStatus.Width = 130;
            // 
            // columnWarnings
            // 
            this.columnWarnings.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.columnWarnings.DataPropertyName = "Warnings";
            this.columnWarnings.HeaderText = "Предупреждения";
            this.columnWarnings.Name = "columnWarnings";
            this.columnWarnings.ReadOnly = true;
            // 
            // SenderFilesControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewFiles);
            this.Controls.Add(this.panelCounters);
            this.Controls.Add(this.panelButtons);
            this.Dock = DockStyle.Fill;
            this.Name = "SenderFilesControl";
            this.Size = new Size(900, 450);
            this.Load += new System.EventHandler(this.SenderFilesControl_Load);
            this.panelButtons.ResumeLayout(false);
            this.panelCounters.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewFiles)).EndInit();
            this.ResumeLayout(false);
        }

        private Panel panelButtons;
        private Button buttonAddFiles;
        private Button buttonReconciliationActs;
        private Button buttonSend;
        private ProgressBar progressBar;
        private Label labelOrganization;
        private Panel panelCounters;
        private CheckedListBox checkedListBoxCounters;
        private Label labelCounters;
        private DataGridView dataGridViewFiles;
        private DataGridViewCheckBoxColumn columnIsChecked;
        private DataGridViewTextBoxColumn columnFileName;
        private DataGridViewTextBoxColumn columnDocument;
        private DataGridViewTextBoxColumn columnRecipient;
        private DataGridViewTextBoxColumn columnStatus;
        private DataGridViewTextBoxColumn columnWarnings;
    }
}
