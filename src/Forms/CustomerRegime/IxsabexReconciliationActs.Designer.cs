using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiadocSender.Forms.CustomerRegime
{
    partial class IxsabexReconciliationActs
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
            var resources = new ComponentResourceManager(typeof(IxsabexReconciliationActs));
            this.buttonGoAndExit = new Button();
            this.buttonOpen = new Button();
            this.labelInfo = new Label();
            this.buttonCancel = new Button();
            this.groupBoxError = new GroupBox();
            this.buttonSave = new Button();
            this.textBoxErrorText = new TextBox();
            this.groupBoxError.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonGoAndExit
            // 
            this.buttonGoAndExit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonGoAndExit.Enabled = false;
            this.buttonGoAndExit.Location = new Point(670, 71);
            this.buttonGoAndExit.Name = "buttonGoAndExit";
            this.buttonGoAndExit.Size = new Size(118, 29);
            this.buttonGoAndExit.TabIndex = 5;
            this.buttonGoAndExit.Text = "Перейти к отправке";
            this.buttonGoAndExit.UseVisualStyleBackColor = true;
            this.buttonGoAndExit.Click += new System.EventHandler(this.buttonGoAndExit_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonOpen.BackColor = Color.Moccasin;
            this.buttonOpen.Location = new Point(670, 12);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new Size(118, 53);
            this.buttonOpen.TabIndex = 4;
            this.buttonOpen.Text = "Выбрать файлы с актами сверок";
            this.buttonOpen.UseVisualStyleBackColor = false;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelInfo.Location = new Point(13, 13);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(641, 168);
            this.labelInfo.TabIndex = 6;
            this.labelInfo.Text = "Выберите файлы для отправки";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(670, 132);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(118, 29);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Закрыть";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxError
            // 
            this.groupBoxError.Controls.Add(this.buttonSave);
            this.groupBoxError.Controls.Add(this.textBoxErrorText);
            this.groupBoxError.Location = new Point(12, 171);
            this.groupBoxError.Name = "groupBoxError";
            this.groupBoxError.Size = new Size(776, 267);
            this.groupBoxError.TabIndex = 8;
            this.groupBoxError.TabStop = false;
            this.groupBoxError.Text = "Сообщения";
            this.groupBoxError.Visible = false;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new Point(658, 238);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(118, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Сохранить";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // textBoxErrorText
            // 
            this.textBoxErrorText.Location = new Point(0, 19);
            this.textBoxErrorText.Multiline = true;
            this.textBoxErrorText.Name = "textBoxErrorText";
            this.textBoxErrorText.Size = new Size(776, 212);
            this.textBoxErrorText.TabIndex = 0;
            // 
            // IxsabexReconciliationActs
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.groupBoxError);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonGoAndExit);
            this.Controls.Add(this.buttonOpen);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IxsabexReconciliationActs";
            this.ShowInTaskbar = false;
            this.Text = "Подготовка к отправке Актов сверки";
            this.groupBoxError.ResumeLayout(false);
            this.groupBoxError.PerformLayout();
            this.ResumeLayout(false);
        }

        private Button buttonGoAndExit;
        private Button buttonOpen;
        private Label labelInfo;
        private Button buttonCancel;
        private GroupBox groupBoxError;
        private Button buttonSave;
        private TextBox textBoxErrorText;
    }
}
