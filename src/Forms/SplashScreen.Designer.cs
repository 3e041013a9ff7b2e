using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiadocSender.Forms
{
    partial class SplashScreen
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
            this.labelConnect = new Label();
            this.SuspendLayout();
            // 
            // labelProgram
            // 
            this.labelProgram.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.labelProgram.Location = new Point(12, 20);
            this.labelProgram.Name = "labelProgram";
            this.labelProgram.Size = new Size(376, 50);
            this.labelProgram.TabIndex = 0;
            this.labelProgram.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelConnect
            // 
            this.labelConnect.Location = new Point(12, 80);
            this.labelConnect.Name = "labelConnect";
            this.labelConnect.Size = new Size(376, 30);
            this.labelConnect.TabIndex = 1;
            this.labelConnect.Text = "Подключение к сервису Диадок...";
            this.labelConnect.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // SplashScreen
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 130);
            this.Controls.Add(this.labelConnect);
            this.Controls.Add(this.labelProgram);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private Label labelProgram;
        private Label labelConnect;
    }
}
