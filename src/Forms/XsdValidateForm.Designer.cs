using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiadocSender.Forms
{
    partial class XsdValidateForm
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
            this.buttonOpen = new Button();
            this.labelFile = new Label();
            this.textBoxResult = new TextBox();
            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new Point(12, 12);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new Size(130, 29);
            this.buttonOpen.TabIndex = 0;
            this.buttonOpen.Text = "Выбрать файл";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // labelFile
            // 
            this.labelFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelFile.Location = new Point(150, 12);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new Size(438, 29);
            this.labelFile.TabIndex = 1;
            this.labelFile.Text = "Выберите xml файл для проверки";
            this.labelFile.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxResult
            // 
            this.textBoxResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxResult.Location = new Point(12, 50);
            this.textBoxResult.Multiline = true;
            this.textBoxResult.Name = "textBoxResult";
            this.textBoxResult.ReadOnly = true;
            this.textBoxResult.ScrollBars = ScrollBars.Vertical;
            this.textBoxResult.Size = new Size(576, 150);
            this.textBoxResult.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(470, 210);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(118, 29);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Закрыть";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // XsdValidateForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(600, 251);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.textBoxResult);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.buttonOpen);
            this.MinimizeBox = false;
            this.Name = "XsdValidateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Проверка xml файла по схеме";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button buttonOpen;
        private Label labelFile;
        private TextBox textBoxResult;
        private Button buttonClose;
    }
}
