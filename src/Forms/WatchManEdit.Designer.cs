using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiadocSender.Forms
{
    partial class WatchManEdit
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
            this.labelOrganization = new Label();
            this.comboBoxOrganization = new ComboBox();
            this.labelCounterAgent = new Label();
            this.comboBoxCounterAgent = new ComboBox();
            this.labelSourceFolder = new Label();
            this.textBoxSourceFolder = new TextBox();
            this.buttonSourceFolder = new Button();
            this.checkBoxGetSend = new CheckBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelOrganization
            // 
            this.labelOrganization.AutoSize = true;
            this.labelOrganization.Location = new Point(12, 9);
            this.labelOrganization.Name = "labelOrganization";
            this.labelOrganization.Size = new Size(74, 13);
            this.labelOrganization.TabIndex = 0;
            this.labelOrganization.Text = "Отправитель";
            // 
            // comboBoxOrganization
            // 
            this.comboBoxOrganization.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOrganization.Location = new Point(15, 25);
            this.comboBoxOrganization.Name = "comboBoxOrganization";
            this.comboBoxOrganization.Size = new Size(457, 21);
            this.comboBoxOrganization.TabIndex = 1;
            this.comboBoxOrganization.SelectedIndexChanged += new System.EventHandler(this.comboBoxOrganization_SelectedIndexChanged);
            // 
            // labelCounterAgent
            // 
            this.labelCounterAgent.AutoSize = true;
            this.labelCounterAgent.Location = new Point(12, 53);
            this.labelCounterAgent.Name = "labelCounterAgent";
            this.labelCounterAgent.Size = new Size(65, 13);
            this.labelCounterAgent.TabIndex = 2;
            this.labelCounterAgent.Text = "Контрагент";
            // 
            // comboBoxCounterAgent
            // 
            this.comboBoxCounterAgent.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCounterAgent.Location = new Point(15, 69);
            this.comboBoxCounterAgent.Name = "comboBoxCounterAgent";
            this.comboBoxCounterAgent.Size = new Size(457, 21);
            this.comboBoxCounterAgent.TabIndex = 3;
            // 
            // labelSourceFolder
            // 
            this.labelSourceFolder.AutoSize = true;
            this.labelSourceFolder.Location = new Point(12, 97);
            this.labelSourceFolder.Name = "labelSourceFolder";
            this.labelSourceFolder.Size = new Size(141, 13);
            this.labelSourceFolder.TabIndex = 4;
            this.labelSourceFolder.Text = "Папка - источник файлов";
            // 
            // textBoxSourceFolder
            // 
            this.textBoxSourceFolder.BackColor = SystemColors.HighlightText;
            this.textBoxSourceFolder.Location = new Point(15, 113);
            this.textBoxSourceFolder.Name = "textBoxSourceFolder";
            this.textBoxSourceFolder.ReadOnly = true;
            this.textBoxSourceFolder.Size = new Size(423, 20);
            this.textBoxSourceFolder.TabIndex = 5;
            // 
            // buttonSourceFolder
            // 
            this.buttonSourceFolder.Location = new Point(444, 111);
            this.buttonSourceFolder.Name = "buttonSourceFolder";
            this.buttonSourceFolder.Size = new Size(28, 23);
            this.buttonSourceFolder.TabIndex = 6;
            this.buttonSourceFolder.Text = "...";
            this.buttonSourceFolder.UseVisualStyleBackColor = true;
            this.buttonSourceFolder.Click += new System.EventHandler(this.buttonSourceFolder_Click);
            // 
            // checkBoxGetSend
            // 
            this.checkBoxGetSend.AutoSize = true;
            this.checkBoxGetSend.Location = new Point(15, 143);
            this.checkBoxGetSend.Name = "checkBoxGetSend";
            this.checkBoxGetSend.Size = new Size(86, 17);
            this.checkBoxGetSend.TabIndex = 7;
            this.checkBoxGetSend.Text = "Отправлять";
            this.checkBoxGetSend.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(316, 174);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 8;
            this.buttonOk.Text = "ОК";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(397, 174);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // WatchManEdit
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(484, 209);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkBoxGetSend);
            this.Controls.Add(this.buttonSourceFolder);
            this.Controls.Add(this.textBoxSourceFolder);
            this.Controls.Add(this.labelSourceFolder);
            this.Controls.Add(this.comboBoxCounterAgent);
            this.Controls.Add(this.labelCounterAgent);
            this.Controls.Add(this.comboBoxOrganization);
            this.Controls.Add(this.labelOrganization);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WatchManEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Фоновая отправка";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label labelOrganization;
        private ComboBox comboBoxOrganization;
        private Label labelCounterAgent;
        private ComboBox comboBoxCounterAgent;
        private Label labelSourceFolder;
        private TextBox textBoxSourceFolder;
        private Button buttonSourceFolder;
        private CheckBox checkBoxGetSend;
        private Button buttonOk;
        private Button buttonCancel;
    }
}
