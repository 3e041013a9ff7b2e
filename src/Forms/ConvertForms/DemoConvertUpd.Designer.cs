using System.Windows.Forms;

namespace DiadocSender.Forms.ConvertForms
{
    partial class DemoConvertUpd
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.buttonFolder.Text = "Выбрать файлы";
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // DemoConvertUpd
            // 
            this.Name = "DemoConvertUpd";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Конвертация xls-файлов в УПД (вариант 1)";
            this.ResumeLayout(false);
        }
    }
}
