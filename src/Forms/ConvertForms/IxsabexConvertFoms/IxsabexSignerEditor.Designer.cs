using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiadocSender.Forms.ConvertForms.IxsabexConvertFoms
{
    partial class IxsabexSignerEditor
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
            this.labelLastName = new Label();
            this.textBoxLastName = new TextBox();
            this.labelFirstName = new Label();
            this.textBoxFirstName = new TextBox();
            this.labelMidName = new Label();
            this.textBoxMidName = new TextBox();
            this.labelPosition = new Label();
            this.textBoxPosition = new TextBox();
            this.labelOrgName = new Label();
            this.textBoxOrgName = new TextBox();
            this.labelOrgInn = new Label();
            this.textBoxOrgInn = new TextBox();
            this.labelStatus = new Label();
            this.textBoxStatus = new TextBox();
            this.labelArray = new Label();
            this.textBoxArray = new TextBox();
            this.labelBase = new Label();
            this.textBoxBase = new TextBox();
            this.labelSignType = new Label();
            this.comboBoxSignType970 = new ComboBox();
            this.labelWayConfirm = new Label();
            this.comboBoxWayConfirm970 = new ComboBox();
            this.labelError = new Label();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelLastName
            // 
            this.labelLastName.AutoSize = true;
            this.labelLastName.Location = new Point(12, 15);
            this.labelLastName.Name = "labelLastName";
            this.labelLastName.Size = new Size(47, 13);
            this.labelLastName.TabIndex = 0;
            this.labelLastName.Text = "Фамилия";
            // 
            // textBoxLastName
            // 
            this.textBoxLastName.Location = new Point(190, 12);
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.Size = new Size(350, 20);
            this.textBoxLastName.TabIndex = 1;
            // 
            // labelFirstName
            // 
            this.labelFirstName.AutoSize = true;
            this.labelFirstName.Location = new Point(12, 41);
            this.labelFirstName.Name = "labelFirstName";
            this.labelFirstName.Size = new Size(23, 13);
            this.labelFirstName.TabIndex = 2;
            this.labelFirstName.Text = "Имя";
            // 
            // textBoxFirstName
            // 
            this.textBoxFirstName.Location = new Point(190, 38);
            this.textBoxFirstName.Name = "textBoxFirstName";
            this.textBoxFirstName.Size = new Size(350, 20);
            this.textBoxFirstName.TabIndex = 3;
            // 
            // labelMidName
            // 
            this.labelMidName.AutoSize = true;
            this.labelMidName.Location = new Point(12, 67);
            this.labelMidName.Name = "labelMidName";
            this.labelMidName.Size = new Size(53, 13);
            this.labelMidName.TabIndex = 4;
            this.labelMidName.Text = "Отчество";
            // 
            // textBoxMidName
            // 
            this.textBoxMidName.Location = new Point(190, 64);
            this.textBoxMidName.Name = "textBoxMidName";
            this.textBoxMidName.Size = new Size(350, 20);
            this.textBoxMidName.TabIndex = 5;
            // 
            // labelPosition
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.Location = new Point(12, 93);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new Size(59, 13);
            this.labelPosition.TabIndex = 6;
            this.labelPosition.Text = "Должность";
            // 
            // textBoxPosition
            // 
            this.textBoxPosition.Location = new Point(190, 90);
            this.textBoxPosition.Name = "textBoxPosition";
            this.textBoxPosition.Size = new Size(350, 20);
            this.textBoxPosition.TabIndex = 7;
            // 
            // labelOrgName
            // 
            this.labelOrgName.AutoSize = true;
            this.labelOrgName.Location = new Point(12, 119);
            this.labelOrgName.Name = "labelOrgName";
            this.labelOrgName.Size = new Size(71, 13);
            this.labelOrgName.TabIndex = 8;
            this.labelOrgName.Text = "Организация";
            // 
            // textBoxOrgName
            // 
            this.textBoxOrgName.Location = new Point(190, 116);
            this.textBoxOrgName.Name = "textBoxOrgName";
            this.textBoxOrgName.Size = new Size(350, 20);
            this.textBoxOrgName.TabIndex = 9;
            // 
            // labelOrgInn
            // 
            this.labelOrgInn.AutoSize = true;
            this.labelOrgInn.Location = new Point(12, 145);
            this.labelOrgInn.Name = "labelOrgInn";
            this.labelOrgInn.Size = new Size(95, 13);
            this.labelOrgInn.TabIndex = 10;
            this.labelOrgInn.Text = "ИНН организации";
            // 
            // textBoxOrgInn
            // 
            this.textBoxOrgInn.Location = new Point(190, 142);
            this.textBoxOrgInn.MaxLength = 12;
            this.textBoxOrgInn.Name = "textBoxOrgInn";
            this.textBoxOrgInn.Size = new Size(150, 20);
            this.textBoxOrgInn.TabIndex = 11;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new Point(12, 171);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(41, 13);
            this.labelStatus.TabIndex = 12;
            this.labelStatus.Text = "Статус";
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Location = new Point(190, 168);
            this.textBoxStatus.MaxLength = 1;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.Size = new Size(40, 20);
            this.textBoxStatus.TabIndex = 13;
            // 
            // labelArray
            // 
            this.labelArray.AutoSize = true;
            this.labelArray.Location = new Point(12, 197);
            this.labelArray.Name = "labelArray";
            this.labelArray.Size = new Size(113, 13);
            this.labelArray.TabIndex = 14;
            this.labelArray.Text = "Область полномочий";
            // 
            // textBoxArray
            // 
            this.textBoxArray.Location = new Point(190, 194);
            this.textBoxArray.MaxLength = 1;
            this.textBoxArray.Name = "textBoxArray";
            this.textBoxArray.Size = new Size(40, 20);
            this.textBoxArray.TabIndex = 15;
            // 
            // labelBase
            // 
            this.labelBase.AutoSize = true;
            this.labelBase.Location = new Point(12, 223);
            this.labelBase.Name = "labelBase";
            this.labelBase.Size = new Size(125, 13);
            this.labelBase.TabIndex = 16;
            this.labelBase.Text = "Основание полномочий";
            // 
            // textBoxBase
            // 
            this.textBoxBase.Location = new Point(190, 220);
            this.textBoxBase.Name = "textBoxBase";
            this.textBoxBase.Size = new Size(350, 20);
            this.textBoxBase.TabIndex = 17;
            // 
            // labelSignType
            // 
            this.labelSignType.AutoSize = true;
            this.labelSignType.Location = new Point(12, 249);
            this.labelSignType.Name = "labelSignType";
            this.labelSignType.Size = new Size(113, 13);
            this.labelSignType.TabIndex = 18;
            this.labelSignType.Text = "Тип подписи (5.03)";
            // 
            // comboBoxSignType970
            // 
            this.comboBoxSignType970.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBoxSignType970.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.comboBoxSignType970.Location = new Point(190, 246);
            this.comboBoxSignType970.Name = "comboBoxSignType970";
            this.comboBoxSignType970.Size = new Size(80, 20);
            this.comboBoxSignType970.TabIndex = 19;
            // 
            // labelWayConfirm
            // 
            this.labelWayConfirm.AutoSize = true;
            this.labelWayConfirm.Location = new Point(12, 275);
            this.labelWayConfirm.Name = "labelWayConfirm";
            this.labelWayConfirm.Size = new Size(167, 13);
            this.labelWayConfirm.TabIndex = 20;
            this.labelWayConfirm.Text = "Способ подтверждения (5.03)";
            // 
            // comboBoxWayConfirm970
            // 
            this.comboBoxWayConfirm970.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBoxWayConfirm970.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.comboBoxWayConfirm970.Location = new Point(190, 272);
            this.comboBoxWayConfirm970.Name = "comboBoxWayConfirm970";
            this.comboBoxWayConfirm970.Size = new Size(80, 20);
            this.comboBoxWayConfirm970.TabIndex = 21;
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.ForeColor = Color.Firebrick;
            this.labelError.Location = new Point(12, 311);
            this.labelError.Name = "labelError";
            this.labelError.Size = new Size(360, 13);
            this.labelError.TabIndex = 22;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(386, 306);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 23;
            this.buttonOk.Text = "Сохранить";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(473, 306);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 24;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // IxsabexSignerEditor
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(560, 341);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.comboBoxWayConfirm970);
            this.Controls.Add(this.labelWayConfirm);
            this.Controls.Add(this.comboBoxSignType970);
            this.Controls.Add(this.labelSignType);
            this.Controls.Add(this.textBoxBase);
            this.Controls.Add(this.labelBase);
            this.Controls.Add(this.textBoxArray);
            this.Controls.Add(this.labelArray);
            this.Controls.Add(this.textBoxStatus);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.textBoxOrgInn);
            this.Controls.Add(this.labelOrgInn);
            this.Controls.Add(this.textBoxOrgName);
            this.Controls.Add(this.labelOrgName);
            this.Controls.Add(this.textBoxPosition);
            this.Controls.Add(this.labelPosition);
            this.Controls.Add(this.textBoxMidName);
            this.Controls.Add(this.labelMidName);
            this.Controls.Add(this.textBoxFirstName);
            this.Controls.Add(this.labelFirstName);
            this.Controls.Add(this.textBoxLastName);
            this.Controls.Add(this.labelLastName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IxsabexSignerEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Сведения о подписывающем лице";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label labelLastName;
        private TextBox textBoxLastName;
        private Label labelFirstName;
        private TextBox textBoxFirstName;
        private Label labelMidName;
        private TextBox textBoxMidName;
        private Label labelPosition;
        private TextBox textBoxPosition;
        private Label labelOrgName;
        private TextBox textBoxOrgName;
        private Label labelOrgInn;
        private TextBox textBoxOrgInn;
        private Label labelStatus;
        private TextBox textBoxStatus;
        private Label labelArray;
        private TextBox textBoxArray;
        private Label labelBase;
        private TextBox textBoxBase;
        private Label labelSignType;
        private ComboBox comboBoxSignType970;
        private Label labelWayConfirm;
        private ComboBox comboBoxWayConfirm970;
        private Label labelError;
        private Button buttonOk;
        private Button buttonCancel;
    }
}
