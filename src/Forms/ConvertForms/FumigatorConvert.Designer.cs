using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiadocSender.Forms.ConvertForms
{
    partial class FumigatorConvert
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
            var resources = new ComponentResourceManager(typeof(FumigatorConvert));
            this.buttonFolder = new Button();
            this.buttonConvert = new Button();
            this.buttonExit = new Button();
            this.labelInfo = new Label();
            this.SuspendLayout();
            // 
            // buttonFolder
            // 
            this.buttonFolder.Location = new Point(12, 12);
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.Size = new Size(118, 29);
            this.buttonFolder.TabIndex = 0;
            this.buttonFolder.Text = "Выбрать файл";
            this.buttonFolder.UseVisualStyleBackColor = true;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // buttonConvert
            // 
            this.buttonConvert.BackColor = Color.Moccasin;
            this.buttonConvert.Enabled = false;
            this.buttonConvert.Location = new Point(452, 12);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new Size(118, 53);
            this.buttonConvert.TabIndex = 1;
            this.buttonConvert.Text = "Конвертировать";
            this.buttonConvert.UseVisualStyleBackColor = false;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Enabled = false;
            this.buttonExit.Location = new Point(452, 71);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new Size(118, 29);
            this.buttonExit.TabIndex = 2;
            this.buttonExit.Text = "Перейти к отправке";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new Point(9, 52);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(437, 98);
            this.labelInfo.TabIndex = 3;
            // 
            // FumigatorConvert
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(582, 161);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.buttonFolder);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FumigatorConvert";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Документы фумигационного отряда";
            this.ResumeLayout(false);
        }

        private Button buttonFolder;
        private Button buttonConvert;
        private Button buttonExit;
        private Label labelInfo;
    }
}
