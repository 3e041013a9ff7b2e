using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiadocSender.Forms.ConvertForms.IxsabexConvertFoms
{
    partial class IxsabexRowEdit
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
            this.labelId = new Label();
            this.textBoxId = new TextBox();
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.labelInn = new Label();
            this.textBoxInn = new TextBox();
            this.labelKpp = new Label();
            this.textBoxKpp = new TextBox();
            this.labelAddress = new Label();
            this.textBoxAddress = new TextBox();
            this.groupBoxBank = new GroupBox();
            this.labelBic = new Label();
            this.textBoxBic = new TextBox();
            this.labelBankName = new Label();
            this.textBoxBankName = new TextBox();
            this.labelBankAccount = new Label();
            this.textBoxBankAccount = new TextBox();
            this.labelBankCorAccount = new Label();
            this.textBoxBankCorAccount = new TextBox();
            this.labelContractNumber = new Label();
            this.textBoxContractNumber = new TextBox();
            this.labelContractDate = new Label();
            this.textBoxContractDate = new TextBox();
            this.labelContractAdditional = new Label();
            this.textBoxContractAdditional = new TextBox();
            this.labelSigner = new Label();
            this.comboBoxSigner = new ComboBox();
            this.labelProfileName = new Label();
            this.textBoxProfileName = new TextBox();
            this.labelProfileStamp = new Label();
            this.textBoxProfileStamp = new TextBox();
            this.labelEdoSystem = new Label();
            this.textBoxEdoSystem = new TextBox();
            this.labelFranchise = new Label();
            this.comboBoxFranchise = new ComboBox();
            this.checkBoxPacketSend = new CheckBox();
            this.labelError = new Label();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.groupBoxBank.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelId
            // 
            this.labelId.AutoSize = true;
            this.labelId.Location = new Point(12, 15);
            this.labelId.Name = "labelId";
            this.labelId.Size = new Size(71, 13);
            this.labelId.TabIndex = 0;
            this.labelId.Text = "Код клиента";
            // 
            // textBoxId
            // 
            this.textBoxId.Location = new Point(170, 12);
            this.textBoxId.Name = "textBoxId";
            this.textBoxId.Size = new Size(150, 20);
            this.textBoxId.TabIndex = 1;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(12, 41);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(77, 13);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Наименование";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new Point(170, 38);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(470, 20);
            this.textBoxName.TabIndex = 3;
            // 
            // labelInn
            // 
            this.labelInn.AutoSize = true;
            this.labelInn.Location = new Point(12, 67);
            this.labelInn.Name = "labelInn";
            this.labelInn.Size = new Size(23, 13);
            this.labelInn.TabIndex = 4;
            this.labelInn.Text = "ИНН";
            // 
            // textBoxInn
            // 
            this.textBoxInn.Location = new Point(170, 64);
            this.textBoxInn.MaxLength = 12;
            this.textBoxInn.Name = "textBoxInn";
            this.textBoxInn.Size = new Size(150, 20);
            this.textBoxInn.TabIndex = 5;
            // 
            // labelKpp
            // 
            this.labelKpp.AutoSize = true;
            this.labelKpp.Location = new Point(340, 67);
            this.labelKpp.Name = "labelKpp";
            this.labelKpp.Size = new Size(23, 13);
            this.labelKpp.TabIndex = 6;
            this.labelKpp.Text = "КПП";
            // 
            // textBoxKpp
            // 
            this.textBoxKpp.Location = new Point(380, 64);
            this.textBoxKpp.MaxLength = 9;
            this.textBoxKpp.Name = "textBoxKpp";
            this.textBoxKpp.Size = new Size(150, 20);
            this.textBoxKpp.TabIndex = 7;
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new Point(12, 93);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new Size(35, 13);
            this.labelAddress.TabIndex = 8;
            this.labelAddress.Text = "Адрес";
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new Point(170, 90);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new Size(470, 20);
            this.textBoxAddress.TabIndex = 9;
            // 
            // groupBoxBank
            // 
            this.groupBoxBank.Controls.Add(this.labelBic);
            this.groupBoxBank.Controls.Add(this.textBoxBic);
            this.groupBoxBank.Controls.Add(this.labelBankName);
            this.groupBoxBank.Controls.Add(this.textBoxBankName);
            this.groupBoxBank.Controls.Add(this.labelBankAccount);
            this.groupBoxBank.Controls.Add(this.textBoxBankAccount);
            this.groupBoxBank.Controls.Add(this.labelBankCorAccount);
            this.groupBoxBank.Controls.Add(this.textBoxBankCorAccount);
            this.groupBoxBank.Location = new Point(12, 116);
            this.groupBoxBank.Name = "groupBoxBank";
            this.groupBoxBank.Size = new Size(636, 72);
            this.groupBoxBank.TabIndex = 10;
            this.groupBoxBank.TabStop = false;
            this.groupBoxBank.Text = "Банковские реквизиты";
            // 
            // labelBic
            // 
            this.labelBic.AutoSize = true;
            this.labelBic.Location = new Point(10, 20);
            this.labelBic.Name = "labelBic";
            this.labelBic.Size = new Size(23, 13);
            this.labelBic.TabIndex = 11;
            this.labelBic.Text = "БИК";
            // 
            // textBoxBic
            // 
            this.textBoxBic.Location = new Point(100, 17);
            this.textBoxBic.MaxLength = 9;
            this.textBoxBic.Name = "textBoxBic";
            this.textBoxBic.Size = new Size(100, 20);
            this.textBoxBic.TabIndex = 12;
            // 
            // labelBankName
            // 
            this.labelBankName.AutoSize = true;
            this.labelBankName.Location = new Point(220, 20);
            this.labelBankName.Name = "labelBankName";
            this.labelBankName.Size = new Size(77, 13);
            this.labelBankName.TabIndex = 13;
            this.labelBankName.Text = "Наименование";
            // 
            // textBoxBankName
            // 
            this.textBoxBankName.Location = new Point(310, 17);
            this.textBoxBankName.Name = "textBoxBankName";
            this.textBoxBankName.Size = new Size(300, 20);
            this.textBoxBankName.TabIndex = 14;
            // 
            // labelBankAccount
            // 
            this.labelBankAccount.AutoSize = true;
            this.labelBankAccount.Location = new Point(10, 46);
            this.labelBankAccount.Name = "labelBankAccount";
            this.labelBankAccount.Size = new Size(89, 13);
            this.labelBankAccount.TabIndex = 15;
            this.labelBankAccount.Text = "Расчетный счет";
            // 
            // textBoxBankAccount
            // 
            this.textBoxBankAccount.Location = new Point(100, 43);
            this.textBoxBankAccount.MaxLength = 20;
            this.textBoxBankAccount.Name = "textBoxBankAccount";
            this.textBoxBankAccount.Size = new Size(150, 20);
            this.textBoxBankAccount.TabIndex = 16;
            // 
            // labelBankCorAccount
            // 
            this.labelBankCorAccount.AutoSize = true;
            this.labelBankCorAccount.Location = new Point(270, 46);
            this.labelBankCorAccount.Name = "labelBankCorAccount";
            this.labelBankCorAccount.Size = new Size(65, 13);
            this.labelBankCorAccount.TabIndex = 17;
            this.labelBankCorAccount.Text = "Корр. счет";
            // 
            // textBoxBankCorAccount
            // 
            this.textBoxBankCorAccount.Location = new Point(340, 43);
            this.textBoxBankCorAccount.MaxLength = 20;
            this.textBoxBankCorAccount.Name = "textBoxBankCorAccount";
            this.textBoxBankCorAccount.Size = new Size(150, 20);
            this.textBoxBankCorAccount.TabIndex = 18;
            // 
            // labelContractNumber
            // 
            this.labelContractNumber.AutoSize = true;
            this.labelContractNumber.Location = new Point(12, 199);
            this.labelContractNumber.Name = "labelContractNumber";
            this.labelContractNumber.Size = new Size(89, 13);
            this.labelContractNumber.TabIndex = 19;
            this.labelContractNumber.Text = "Номер договора";
            // 
            // textBoxContractNumber
            // 
            this.textBoxContractNumber.Location = new Point(170, 196);
            this.textBoxContractNumber.Name = "textBoxContractNumber";
            this.textBoxContractNumber.Size = new Size(150, 20);
            this.textBoxContractNumber.TabIndex = 20;
            // 
            // labelContractDate
            // 
            this.labelContractDate.AutoSize = true;
            this.labelContractDate.Location = new Point(340, 199);
            this.labelContractDate.Name = "labelContractDate";
            this.labelContractDate.Size = new Size(83, 13);
            this.labelContractDate.TabIndex = 21;
            this.labelContractDate.Text = "Дата договора";
            // 
            // textBoxContractDate
            // 
            this.textBoxContractDate.Location = new Point(440, 196);
            this.textBoxContractDate.Name = "textBoxContractDate";
            this.textBoxContractDate.Size = new Size(150, 20);
            this.textBoxContractDate.TabIndex = 22;
            // 
            // labelContractAdditional
            // 
            this.labelContractAdditional.AutoSize = true;
            this.labelContractAdditional.Location = new Point(12, 225);
            this.labelContractAdditional.Name = "labelContractAdditional";
            this.labelContractAdditional.Size = new Size(149, 13);
            this.labelContractAdditional.TabIndex = 23;
            this.labelContractAdditional.Text = "Доп. сведения о договоре";
            // 
            // textBoxContractAdditional
            // 
            this.textBoxContractAdditional.Location = new Point(170, 222);
            this.textBoxContractAdditional.Name = "textBoxContractAdditional";
            this.textBoxContractAdditional.Size = new Size(470, 20);
            this.textBoxContractAdditional.TabIndex = 24;
            // 
            // labelSigner
            // 
            this.labelSigner.AutoSize = true;
            this.labelSigner.Location = new Point(12, 251);
            this.labelSigner.Name = "labelSigner";
            this.labelSigner.Size = new Size(113, 13);
            this.labelSigner.TabIndex = 25;
            this.labelSigner.Text = "Подписывающее лицо";
            // 
            // comboBoxSigner
            // 
            this.comboBoxSigner.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSigner.Location = new Point(170, 248);
            this.comboBoxSigner.Name = "comboBoxSigner";
            this.comboBoxSigner.Size = new Size(470, 20);
            this.comboBoxSigner.TabIndex = 26;
            // 
            // labelProfileName
            // 
            this.labelProfileName.AutoSize = true;
            this.labelProfileName.Location = new Point(12, 277);
            this.labelProfileName.Name = "labelProfileName";
            this.labelProfileName.Size = new Size(47, 13);
            this.labelProfileName.TabIndex = 27;
            this.labelProfileName.Text = "Профиль";
            // 
            // textBoxProfileName
            // 
            this.textBoxProfileName.Location = new Point(170, 274);
            this.textBoxProfileName.Name = "textBoxProfileName";
            this.textBoxProfileName.Size = new Size(470, 20);
            this.textBoxProfileName.TabIndex = 28;
            // 
            // labelProfileStamp
            // 
            this.labelProfileStamp.AutoSize = true;
            this.labelProfileStamp.Location = new Point(12, 303);
            this.labelProfileStamp.Name = "labelProfileStamp";
            this.labelProfileStamp.Size = new Size(113, 13);
            this.labelProfileStamp.TabIndex = 29;
            this.labelProfileStamp.Text = "Сертификат профиля";
            // 
            // textBoxProfileStamp
            // 
            this.textBoxProfileStamp.Location = new Point(170, 300);
            this.textBoxProfileStamp.Name = "textBoxProfileStamp";
            this.textBoxProfileStamp.Size = new Size(470, 20);
            this.textBoxProfileStamp.TabIndex = 30;
            // 
            // labelEdoSystem
            // 
            this.labelEdoSystem.AutoSize = true;
            this.labelEdoSystem.Location = new Point(12, 329);
            this.labelEdoSystem.Name = "labelEdoSystem";
            this.labelEdoSystem.Size = new Size(71, 13);
            this.labelEdoSystem.TabIndex = 31;
            this.labelEdoSystem.Text = "Система ЭДО";
            // 
            // textBoxEdoSystem
            // 
            this.textBoxEdoSystem.Location = new Point(170, 326);
            this.textBoxEdoSystem.Name = "textBoxEdoSystem";
            this.textBoxEdoSystem.Size = new Size(150, 20);
            this.textBoxEdoSystem.TabIndex = 32;
            // 
            // labelFranchise
            // 
            this.labelFranchise.AutoSize = true;
            this.labelFranchise.Location = new Point(340, 329);
            this.labelFranchise.Name = "labelFranchise";
            this.labelFranchise.Size = new Size(53, 13);
            this.labelFranchise.TabIndex = 33;
            this.labelFranchise.Text = "Франшиза";
            // 
            // comboBoxFranchise
            // 
            this.comboBoxFranchise.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxFranchise.Items.AddRange(new object[] {
            "Франшиза 1",
            "Франшиза 2"});
            this.comboBoxFranchise.Location = new Point(440, 326);
            this.comboBoxFranchise.Name = "comboBoxFranchise";
            this.comboBoxFranchise.Size = new Size(150, 20);
            this.comboBoxFranchise.TabIndex = 34;
            // 
            // checkBoxPacketSend
            // 
            this.checkBoxPacketSend.Location = new Point(170, 354);
            this.checkBoxPacketSend.Name = "checkBoxPacketSend";
            this.checkBoxPacketSend.Size = new Size(200, 17);
            this.checkBoxPacketSend.TabIndex = 35;
            this.checkBoxPacketSend.Text = "Отправлять пакетом";
            this.checkBoxPacketSend.UseVisualStyleBackColor = true;
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.ForeColor = Color.Firebrick;
            this.labelError.Location = new Point(12, 389);
            this.labelError.Name = "labelError";
            this.labelError.Size = new Size(460, 13);
            this.labelError.TabIndex = 36;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(486, 384);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 37;
            this.buttonOk.Text = "Сохранить";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(573, 384);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 38;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // IxsabexRowEdit
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(660, 419);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.checkBoxPacketSend);
            this.Controls.Add(this.comboBoxFranchise);
            this.Controls.Add(this.labelFranchise);
            this.Controls.Add(this.textBoxEdoSystem);
            this.Controls.Add(this.labelEdoSystem);
            this.Controls.Add(this.textBoxProfileStamp);
            this.Controls.Add(this.labelProfileStamp);
            this.Controls.Add(this.textBoxProfileName);
            this.Controls.Add(this.labelProfileName);
            this.Controls.Add(this.comboBoxSigner);
            this.Controls.Add(this.labelSigner);
            this.Controls.Add(this.textBoxContractAdditional);
            this.Controls.Add(this.labelContractAdditional);
            this.Controls.Add(this.textBoxContractDate);
            this.Controls.Add(this.labelContractDate);
            this.Controls.Add(this.textBoxContractNumber);
            this.Controls.Add(this.labelContractNumber);
            this.Controls.Add(this.groupBoxBank);
            this.Controls.Add(this.textBoxAddress);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.textBoxKpp);
            this.Controls.Add(this.labelKpp);
            this.Controls.Add(this.textBoxInn);
            this.Controls.Add(this.labelInn);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxId);
            this.Controls.Add(this.labelId);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IxsabexRowEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Сведения о клиенте";
            this.groupBoxBank.ResumeLayout(false);
            this.groupBoxBank.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label labelId;
        private TextBox textBoxId;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelInn;
        private TextBox textBoxInn;
        private Label labelKpp;
        private TextBox textBoxKpp;
        private Label labelAddress;
        private TextBox textBoxAddress;
        private GroupBox groupBoxBank;
        private Label labelBic;
        private TextBox textBoxBic;
        private Label labelBankName;
        private TextBox textBoxBankName;
        private Label labelBankAccount;
        private TextBox textBoxBankAccount;
        private Label labelBankCorAccount;
        private TextBox textBoxBankCorAccount;
        private Label labelContractNumber;
        private TextBox textBoxContractNumber;
        private Label labelContractDate;
        private TextBox textBoxContractDate;
        private Label labelContractAdditional;
        private TextBox textBoxContractAdditional;
        private Label labelSigner;
        private ComboBox comboBoxSigner;
        private Label labelProfileName;
        private TextBox textBoxProfileName;
        private Label labelProfileStamp;
        private TextBox textBoxProfileStamp;
        private Label labelEdoSystem;
        private TextBox textBoxEdoSystem;
        private Label labelFranchise;
        private ComboBox comboBoxFranchise;
        private CheckBox checkBoxPacketSend;
        private Label labelError;
        private Button buttonOk;
        private Button buttonCancel;
    }
}
