using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiadocSender.Forms
{
    partial class AboutForm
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
            this.labelProgram = new Label();
            this.labelVersion = new Label();
            this.labelVendor = new Label();
            this.buttonOk = new Button();
            this.SuspendLayout();
            // 
            // labelProgram
            // 
            this.labelProgram.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
            this.labelProgram.Location = new Point(12, 15);
            this.labelProgram.Name = "labelProgram";
            this.labelProgram.Size = new Size(376, 30);
            this.labelProgram.TabIndex = 0;
            this.labelProgram.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new Point(12, 50);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(376, 20);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelVendor
            // 
            this.labelVendor.Location = new Point(12, 75);
            this.labelVendor.Name = "labelVendor";
            this.labelVendor.Size = new Size(376, 20);
            this.labelVendor.TabIndex = 2;
            this.labelVendor.Text = "Разработчик: WELLAREN INFORM";
            this.labelVendor.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(157, 108);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(86, 27);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonOk;
            this.ClientSize = new Size(400, 147);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelVendor);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelProgram);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "О программе";
            this.ResumeLayout(false);
        }

        private Label labelProgram;
        private Label labelVersion;
        private Label labelVendor;
        private Button buttonOk;
    }
}
