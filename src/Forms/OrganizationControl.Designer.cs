using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiadocSender.Forms
{
    partial class OrganizationControl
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
            this.labelName = new Label();
            this.labelInnKpp = new Label();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.labelName.Location = new Point(3, 3);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(181, 30);
            this.labelName.TabIndex = 0;
            this.labelName.Click += new System.EventHandler(this.OrganizationControl_Click);
            // 
            // labelInnKpp
            // 
            this.labelInnKpp.Location = new Point(3, 34);
            this.labelInnKpp.Name = "labelInnKpp";
            this.labelInnKpp.Size = new Size(181, 16);
            this.labelInnKpp.TabIndex = 1;
            this.labelInnKpp.Click += new System.EventHandler(this.OrganizationControl_Click);
            // 
            // OrganizationControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Ivory;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.labelInnKpp);
            this.Controls.Add(this.labelName);
            this.Cursor = Cursors.Hand;
            this.Name = "OrganizationControl";
            this.Size = new Size(189, 54);
            this.Click += new System.EventHandler(this.OrganizationControl_Click);
            this.ResumeLayout(false);
        }

        private Label labelName;
        private Label labelInnKpp;
    }
}
