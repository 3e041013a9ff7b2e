using System.Windows.Forms;

namespace DiadocSender.Forms.ConvertForms
{
    partial class FumigatorConvert
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // FumigatorConvert
            // 
            this.Name = "FumigatorConvert";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Документы фумигационного отряда";
            this.ResumeLayout(false);
        }
    }
}
