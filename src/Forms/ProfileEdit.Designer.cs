using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiadocSender.Forms
{
    partial class ProfileEdit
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
            this.labelSubjectName = new Label();
            this.textBoxSubjectName = new TextBox();
            this.labelCertificateInn = new Label();
            this.textBoxCertificateInn = new TextBox();
            this.labelParentCertificateInn = new Label();
            this.textBoxParentCertificateInn = new TextBox();
            this.labelClientId = new Label();
            this.textBoxClientId = new TextBox();
            this.labelFolderPath = new Label();
            this.textBoxFolderPath = new TextBox();
            this.buttonFolderPath = new Button();
            this.checkBoxAutomaticSend = new CheckBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelSubjectName
            // 
            this.labelSubjectName.AutoSize = true;
            this.labelSubjectName.Location = new Point(12, 9);
            this.labelSubjectName.Name = "labelSubjectName";
            this.labelSubjectName.Size = new Size(83, 13);
            this.labelSubjectName.TabIndex = 0;
            this.labelSubjectName.Text = "Наименование";
            // 
            // textBoxSubjectName
            // 
            this.textBoxSubjectName.Location = new Point(15, 25);
            this.textBoxSubjectName.Name = "textBoxSubjectName";
            this.textBoxSubjectName.Size = new Size(457, 20);
            this.textBoxSubjectName.TabIndex = 1;
            // 
            // labelCertificateInn
            // 
            this.labelCertificateInn.AutoSize = true;
            this.labelCertificateInn.Location = new Point(12, 53);
            this.labelCertificateInn.Name = "labelCertificateInn";
            this.labelCertificateInn.Size = new Size(81, 13);
            this.labelCertificateInn.TabIndex = 2;
            this.labelCertificateInn.Text = "ИНН субъекта";
            // 
            // textBoxCertificateInn
            // 
            this.textBoxCertificateInn.Location = new Point(15, 69);
            this.textBoxCertificateInn.MaxLength = 12;
            this.textBoxCertificateInn.Name = "textBoxCertificateInn";
            this.textBoxCertificateInn.Size = new Size(200, 20);
            this.textBoxCertificateInn.TabIndex = 3;
            // 
            // labelParentCertificateInn
            // 
            this.labelParentCertificateInn.AutoSize = true;
            this.labelParentCertificateInn.Location = new Point(238, 53);
            this.labelParentCertificateInn.Name = "labelParentCertificateInn";
            this.labelParentCertificateInn.Size = new Size(155, 13);
            this.labelParentCertificateInn.TabIndex = 4;
            this.labelParentCertificateInn.Text = "ИНН доверяющего субъекта";
            // 
            // textBoxParentCertificateInn
            // 
            this.textBoxParentCertificateInn.Location = new Point(241, 69);
            this.textBoxParentCertificateInn.MaxLength = 12;
            this.textBoxParentCertificateInn.Name = "textBoxParentCertificateInn";
            this.textBoxParentCertificateInn.Size = new Size(200, 20);
            this.textBoxParentCertificateInn.TabIndex = 5;
            // 
            // labelClientId
            // 
            this.labelClientId.AutoSize = true;
            this.labelClientId.Location = new Point(12, 97);
            this.labelClientId.Name = "labelClientId";
            this.labelClientId.Size = new Size(201, 13);
            this.labelClientId.TabIndex = 6;
            this.labelClientId.Text = "Цифровой ключ работы с Диадок API";
            // 
            // textBoxClientId
            // 
            this.textBoxClientId.Location = new Point(15, 113);
            this.textBoxClientId.Name = "textBoxClientId";
            this.textBoxClientId.Size = new Size(457, 20);
            this.textBoxClientId.TabIndex = 7;
            // 
            // labelFolderPath
            // 
            this.labelFolderPath.AutoSize = true;
            this.labelFolderPath.Location = new Point(12, 141);
            this.labelFolderPath.Name = "labelFolderPath";
            this.labelFolderPath.Size = new Size(141, 13);
            this.labelFolderPath.TabIndex = 8;
            this.labelFolderPath.Text = "Папка - источник файлов";
            // 
            // textBoxFolderPath
            // 
            this.textBoxFolderPath.BackColor = SystemColors.HighlightText;
            this.textBoxFolderPath.Location = new Point(15, 157);
            this.textBoxFolderPath.Name = "textBoxFolderPath";
            this.textBoxFolderPath.ReadOnly = true;
            this.textBoxFolderPath.Size = new Size(423, 20);
            this.textBoxFolderPath.TabIndex = 9;
            // 
            // buttonFolderPath
            // 
            this.buttonFolderPath.Location = new Point(444, 155);
            this.buttonFolderPath.Name = "buttonFolderPath";
            this.buttonFolderPath.Size = new Size(28, 23);
            this.buttonFolderPath.TabIndex = 10;
            this.buttonFolderPath.Text = "...";
            this.buttonFolderPath.UseVisualStyleBackColor = true;
            this.buttonFolderPath.Click += new System.EventHandler(this.buttonFolderPath_Click);
            // 
            // checkBoxAutomaticSend
            // 
            this.checkBoxAutomaticSend.AutoSize = true;
            this.checkBoxAutomaticSend.Location = new Point(15, 187);
            this.checkBoxAutomaticSend.Name = "checkBoxAutomaticSend";
            this.checkBoxAutomaticSend.Size = new Size(145, 17);
            this.checkBoxAutomaticSend.TabIndex = 11;
            this.checkBoxAutomaticSend.Text = "Отправлять по заданию";
            this.checkBoxAutomaticSend.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(316, 218);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 12;
            this.buttonOk.Text = "ОК";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(397, 218);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ProfileEdit
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(484, 253);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkBoxAutomaticSend);
            this.Controls.Add(this.buttonFolderPath);
            this.Controls.Add(this.textBoxFolderPath);
            this.Controls.Add(this.labelFolderPath);
            this.Controls.Add(this.textBoxClientId);
            this.Controls.Add(this.labelClientId);
            this.Controls.Add(this.textBoxParentCertificateInn);
            this.Controls.Add(this.labelParentCertificateInn);
            this.Controls.Add(this.textBoxCertificateInn);
            this.Controls.Add(this.labelCertificateInn);
            this.Controls.Add(this.textBoxSubjectName);
            this.Controls.Add(this.labelSubjectName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProfileEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Профиль";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label labelSubjectName;
        private TextBox textBoxSubjectName;
        private Label labelCertificateInn;
        private TextBox textBoxCertificateInn;
        private Label labelParentCertificateInn;
        private TextBox textBoxParentCertificateInn;
        private Label labelClientId;
        private TextBox textBoxClientId;
        private Label labelFolderPath;
        private TextBox textBoxFolderPath;
        private Button buttonFolderPath;
        private CheckBox checkBoxAutomaticSend;
        private Button buttonOk;
        private Button buttonCancel;
    }
}
