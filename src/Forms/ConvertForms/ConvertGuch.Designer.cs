using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiadocSender.Forms.ConvertForms
{
    partial class ConvertGuch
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
            var resources = new ComponentResourceManager(typeof(ConvertGuch));
            this.groupBoxInfo = new GroupBox();
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.labelInn = new Label();
            this.textBoxInn = new TextBox();
            this.labelKpp = new Label();
            this.textBoxKpp = new TextBox();
            this.labelOrgan = new Label();
            this.textBoxOrgan = new TextBox();
            this.labelPeriod = new Label();
            this.textBoxPeriod = new TextBox();
            this.labelYear = new Label();
            this.textBoxYear = new TextBox();
            this.labelLastName = new Label();
            this.textBoxLastName = new TextBox();
            this.labelFirstName = new Label();
            this.textBoxFirstName = new TextBox();
            this.labelMiddleName = new Label();
            this.textBoxMiddleName = new TextBox();
            this.labelAgent = new Label();
            this.textBoxAgent = new TextBox();
            this.buttonFolder = new Button();
            this.buttonConvert = new Button();
            this.buttonExit = new Button();
            this.labelInfo = new Label();
            this.progressBarFiles = new ProgressBar();
            this.groupBoxInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.Controls.Add(this.labelName);
            this.groupBoxInfo.Controls.Add(this.textBoxName);
            this.groupBoxInfo.Controls.Add(this.labelInn);
            this.groupBoxInfo.Controls.Add(this.textBoxInn);
            this.groupBoxInfo.Controls.Add(this.labelKpp);
            this.groupBoxInfo.Controls.Add(this.textBoxKpp);
            this.groupBoxInfo.Controls.Add(this.labelOrgan);
            this.groupBoxInfo.Controls.Add(this.textBoxOrgan);
            this.groupBoxInfo.Controls.Add(this.labelPeriod);
            this.groupBoxInfo.Controls.Add(this.textBoxPeriod);
            this.groupBoxInfo.Controls.Add(this.labelYear);
            this.groupBoxInfo.Controls.Add(this.textBoxYear);
            this.groupBoxInfo.Controls.Add(this.labelLastName);
            this.groupBoxInfo.Controls.Add(this.textBoxLastName);
            this.groupBoxInfo.Controls.Add(this.labelFirstName);
            this.groupBoxInfo.Controls.Add(this.textBoxFirstName);
            this.groupBoxInfo.Controls.Add(this.labelMiddleName);
            this.groupBoxInfo.Controls.Add(this.textBoxMiddleName);
            this.groupBoxInfo.Controls.Add(this.labelAgent);
            this.groupBoxInfo.Controls.Add(this.textBoxAgent);
            this.groupBoxInfo.Location = new Point(12, 12);
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.Size = new Size(462, 285);
            this.groupBoxInfo.TabIndex = 0;
            this.groupBoxInfo.TabStop = false;
            this.groupBoxInfo.Text = "Сведения о налогоплательщике и подписанте";
            // 
            // labelName
            // 
            this.labelName.Location = new Point(9, 25);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(215, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Наименование налогоплательщика";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new Point(230, 22);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(220, 20);
            this.textBoxName.TabIndex = 1;
            // 
            // labelInn
            // 
            this.labelInn.Location = new Point(9, 51);
            this.labelInn.Name = "labelInn";
            this.labelInn.Size = new Size(215, 13);
            this.labelInn.TabIndex = 2;
            this.labelInn.Text = "ИНН";
            // 
            // textBoxInn
            // 
            this.textBoxInn.Location = new Point(230, 48);
            this.textBoxInn.Name = "textBoxInn";
            this.textBoxInn.Size = new Size(220, 20);
            this.textBoxInn.TabIndex = 3;
            // 
            // labelKpp
            // 
            this.labelKpp.Location = new Point(9, 77);
            this.labelKpp.Name = "labelKpp";
            this.labelKpp.Size = new Size(215, 13);
            this.labelKpp.TabIndex = 4;
            this.labelKpp.Text = "КПП";
            // 
            // textBoxKpp
            // 
            this.textBoxKpp.Location = new Point(230, 74);
            this.textBoxKpp.Name = "textBoxKpp";
            this.textBoxKpp.Size = new Size(220, 20);
            this.textBoxKpp.TabIndex = 5;
            // 
            // labelOrgan
            // 
            this.labelOrgan.Location = new Point(9, 103);
            this.labelOrgan.Name = "labelOrgan";
            this.labelOrgan.Size = new Size(215, 13);
            this.labelOrgan.TabIndex = 6;
            this.labelOrgan.Text = "Код налогового органа";
            // 
            // textBoxOrgan
            // 
            this.textBoxOrgan.Location = new Point(230, 100);
            this.textBoxOrgan.Name = "textBoxOrgan";
            this.textBoxOrgan.Size = new Size(220, 20);
            this.textBoxOrgan.TabIndex = 7;
            // 
            // labelPeriod
            // 
            this.labelPeriod.Location = new Point(9, 129);
            this.labelPeriod.Name = "labelPeriod";
            this.labelPeriod.Size = new Size(215, 13);
            this.labelPeriod.TabIndex = 8;
            this.labelPeriod.Text = "Код налогового периода";
            // 
            // textBoxPeriod
            // 
            this.textBoxPeriod.Location = new Point(230, 126);
            this.textBoxPeriod.Name = "textBoxPeriod";
            this.textBoxPeriod.Size = new Size(220, 20);
            this.textBoxPeriod.TabIndex = 9;
            // 
            // labelYear
            // 
            this.labelYear.Location = new Point(9, 155);
            this.labelYear.Name = "labelYear";
            this.labelYear.Size = new Size(215, 13);
            this.labelYear.TabIndex = 10;
            this.labelYear.Text = "Отчетный год";
            // 
            // textBoxYear
            // 
            this.textBoxYear.Location = new Point(230, 152);
            this.textBoxYear.Name = "textBoxYear";
            this.textBoxYear.Size = new Size(220, 20);
            this.textBoxYear.TabIndex = 11;
            // 
            // labelLastName
            // 
            this.labelLastName.Location = new Point(9, 181);
            this.labelLastName.Name = "labelLastName";
            this.labelLastName.Size = new Size(215, 13);
            this.labelLastName.TabIndex = 12;
            this.labelLastName.Text = "Фамилия подписанта";
            // 
            // textBoxLastName
            // 
            this.textBoxLastName.Location = new Point(230, 178);
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.Size = new Size(220, 20);
            this.textBoxLastName.TabIndex = 13;
            // 
            // labelFirstName
            // 
            this.labelFirstName.Location = new Point(9, 207);
            this.labelFirstName.Name = "labelFirstName";
            this.labelFirstName.Size = new Size(215, 13);
            this.labelFirstName.TabIndex = 14;
            this.labelFirstName.Text = "Имя подписанта";
            // 
            // textBoxFirstName
            // 
            this.textBoxFirstName.Location = new Point(230, 204);
            this.textBoxFirstName.Name = "textBoxFirstName";
            this.textBoxFirstName.Size = new Size(220, 20);
            this.textBoxFirstName.TabIndex = 15;
            // 
            // labelMiddleName
            // 
            this.labelMiddleName.Location = new Point(9, 233);
            this.labelMiddleName.Name = "labelMiddleName";
            this.labelMiddleName.Size = new Size(215, 13);
            this.labelMiddleName.TabIndex = 16;
            this.labelMiddleName.Text = "Отчество подписанта";
            // 
            // textBoxMiddleName
            // 
            this.textBoxMiddleName.Location = new Point(230, 230);
            this.textBoxMiddleName.Name = "textBoxMiddleName";
            this.textBoxMiddleName.Size = new Size(220, 20);
            this.textBoxMiddleName.TabIndex = 17;
            // 
            // labelAgent
            // 
            this.labelAgent.Location = new Point(9, 259);
            this.labelAgent.Name = "labelAgent";
            this.labelAgent.Size = new Size(215, 13);
            this.labelAgent.TabIndex = 18;
            this.labelAgent.Text = "Документ о полномочиях представителя";
            // 
            // textBoxAgent
            // 
            this.textBoxAgent.Location = new Point(230, 256);
            this.textBoxAgent.Name = "textBoxAgent";
            this.textBoxAgent.Size = new Size(220, 20);
            this.textBoxAgent.TabIndex = 19;
            // 
            // buttonFolder
            // 
            this.buttonFolder.Location = new Point(484, 12);
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.Size = new Size(118, 29);
            this.buttonFolder.TabIndex = 1;
            this.buttonFolder.Text = "Выбрать файлы";
            this.buttonFolder.UseVisualStyleBackColor = true;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // buttonConvert
            // 
            this.buttonConvert.BackColor = Color.Moccasin;
            this.buttonConvert.Enabled = false;
            this.buttonConvert.Location = new Point(484, 47);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new Size(118, 53);
            this.buttonConvert.TabIndex = 2;
            this.buttonConvert.Text = "Конвертировать";
            this.buttonConvert.UseVisualStyleBackColor = false;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Enabled = false;
            this.buttonExit.Location = new Point(484, 106);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new Size(118, 29);
            this.buttonExit.TabIndex = 3;
            this.buttonExit.Text = "Перейти к отправке";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new Point(12, 334);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(590, 70);
            this.labelInfo.TabIndex = 4;
            // 
            // progressBarFiles
            // 
            this.progressBarFiles.Location = new Point(12, 305);
            this.progressBarFiles.Name = "progressBarFiles";
            this.progressBarFiles.Size = new Size(590, 20);
            this.progressBarFiles.TabIndex = 5;
            // 
            // ConvertGuch
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(614, 413);
            this.Controls.Add(this.progressBarFiles);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.buttonFolder);
            this.Controls.Add(this.groupBoxInfo);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConvertGuch";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Журнал выставленных счетов-фактур";
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        private GroupBox groupBoxInfo;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelInn;
        private TextBox textBoxInn;
        private Label labelKpp;
        private TextBox textBoxKpp;
        private Label labelOrgan;
        private TextBox textBoxOrgan;
        private Label labelPeriod;
        private TextBox textBoxPeriod;
        private Label labelYear;
        private TextBox textBoxYear;
        private Label labelLastName;
        private TextBox textBoxLastName;
        private Label labelFirstName;
        private TextBox textBoxFirstName;
        private Label labelMiddleName;
        private TextBox textBoxMiddleName;
        private Label labelAgent;
        private TextBox textBoxAgent;
        private Button buttonFolder;
        private Button buttonConvert;
        private Button buttonExit;
        private Label labelInfo;
        private ProgressBar progressBarFiles;
    }
}
