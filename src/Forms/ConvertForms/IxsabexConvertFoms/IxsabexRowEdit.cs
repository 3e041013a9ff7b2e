/*
 * Edits one client row in a modal dialog. The constructor copies the row into the controls and
 * fills the signer list from an open IxsabexXmlEditor. Verify checks the client code against
 * existingIds and checks the INN. The Save handler writes every field back to the same row object
 * the caller passed in, then sets DialogResult to OK. Cancel closes the dialog through the
 * designer's DialogResult.Cancel without touching the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NLog;

namespace DiadocSender.Forms.ConvertForms.IxsabexConvertFoms
{
    /// <summary>
    /// Редактирование сведений о клиенте. Строка меняется только по кнопке "Сохранить";
    /// банковские реквизиты записываются новым объектом, так как копия строки делит Bank с оригиналом.
    /// </summary>
    public partial class IxsabexRowEdit : Form
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly IxsabexCounterRow row;
        private readonly string[] existingIds;

        public IxsabexRowEdit(IxsabexCounterRow row, string[] existingIds)
        {
            InitializeComponent();
            this.row = row;
            this.existingIds = existingIds;
            labelError.Text = string.Empty;

            // Подписывающие лица берутся из списка открытого редактора, в том числе еще не сохраненные.
            var signers = Application.OpenForms.OfType<IxsabexXmlEditor>().FirstOrDefault()?.SignerList ?? new List<IxsabexSigner>();
            comboBoxSigner.DisplayMember = "DisplaySigner";
            comboBoxSigner.Items.AddRange(signers.ToArray<object>());
            // If no signer key matches row.SignerId, SelectedItem becomes null and the list shows
            // nothing; on save the old SignerId is then kept.
            comboBoxSigner.SelectedItem = signers.FirstOrDefault(f => f.Key.ToString() == row.SignerId);
            // The enum value is used directly as an index into the two designer items, so their
            // order must match the Franchise values.
            comboBoxFranchise.SelectedIndex = (int)row.FranchiseOne;

            textBoxId.Text = row.Id;
            textBoxName.Text = row.Name;
            textBoxInn.Text = row.Inn;
            textBoxKpp.Text = row.Kpp;
            textBoxAddress.Text = row.Address;
            // row.Bank must not be null here; its fields are only read, and the save handler
            // replaces the whole object.
            textBoxBic.Text = row.Bank.Bic;
            textBoxBankName.Text = row.Bank.BankName;
            textBoxBankAccount.Text = row.Bank.Account;
            textBoxBankCorAccount.Text = row.Bank.CorAccount;
            textBoxContractNumber.Text = row.ContractNumber;
            textBoxContractDate.Text = row.ContractDate;
            textBoxContractAdditional.Text = row.ContractAdditional;
            textBoxProfileName.Text = row.ProfileName;
            textBoxProfileStamp.Text = row.ProfileStamp;
            textBoxEdoSystem.Text = row.EdoSystem;
            checkBoxPacketSend.Checked = row.PacketSend;
        }

        /// <summary>
        /// Returns true only if both checks pass. Example with existingIds {"A","B"} and an
        /// existing row "A": keeping "A" counts 1 ≤ 1, which is valid. Changing it to "B" counts 1
        /// &gt; 0, which is invalid. A new row typed as "A" also fails, because its allowed count
        /// is 0.
        /// </summary>
        private bool Verify()
        {
            // existingIds содержит и код редактируемой строки, если она не новая.
            var idValid = textBoxId.Text.Length > 0 &&
                          existingIds.Count(c => c == textBoxId.Text) <= (!row.IsNew && textBoxId.Text == row.Id ? 1 : 0);
            // All returns true for an empty string, so an empty INN is accepted or rejected by
            // CheckInn alone.
            var innValid = textBoxInn.Text.All(char.IsDigit) && Special.Utilities.CheckInn(textBoxInn.Text);
            textBoxId.ColorByValidity(idValid);
            textBoxInn.ColorByValidity(innValid);

            // Only one message is shown; a bad code hides an INN error until the code is fixed.
            labelError.Text = !idValid ? "Код клиента не указан или уже есть в списке." : !innValid ? "Некорректный ИНН." : string.Empty;
            return idValid && innValid;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // On failure the row stays unchanged and the dialog stays open, because DialogResult
            // is not set.
            if (!Verify())
            {
                return;
            }

            row.Id = textBoxId.Text;
            row.Name = textBoxName.Text;
            row.Inn = textBoxInn.Text;
            row.Kpp = textBoxKpp.Text;
            row.Address = textBoxAddress.Text;
            row.Bank = new BankValues
            {
                Bic = textBoxBic.Text,
                BankName = textBoxBankName.Text,
                Account = textBoxBankAccount.Text,
                CorAccount = textBoxBankCorAccount.Text
            };
            row.ContractNumber = textBoxContractNumber.Text;
            row.ContractDate = textBoxContractDate.Text;
            row.ContractAdditional = textBoxContractAdditional.Text;
            row.PacketSend = checkBoxPacketSend.Checked;
            row.SignerId = (comboBoxSigner.SelectedItem as IxsabexSigner)?.Key.ToString() ?? row.SignerId;
            row.ProfileName = textBoxProfileName.Text;
            row.ProfileStamp = textBoxProfileStamp.Text;
            row.EdoSystem = textBoxEdoSystem.Text;
            row.FranchiseOne = (Franchise)comboBoxFranchise.SelectedIndex;
            _logger.Info($"Изменены сведения о клиенте {row.Id}");
            // Setting DialogResult closes the modal dialog and tells the caller the row was
            // changed.
            DialogResult = DialogResult.OK;
        }
    }
}
