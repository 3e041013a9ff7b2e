using System.Windows.Forms;

namespace DiadocSender.Forms.ConvertForms
{
    partial class BelreRaFileConvert
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.buttonFolder.Text = "Выбрать файлы";
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // BelreRaFileConvert
            // 
            this.Name = "BelreRaFileConvert";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Конвертация Excel-файлов в УПД (счет-фактура)";
            this.ResumeLayout(false);
        }
    }
}
