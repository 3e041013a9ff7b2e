/*
 * Shows a signer's details in text boxes and two format 5.03 combo boxes, and lets the user edit
 * them. Edits reach the passed-in IxsabexSigner only after Verify accepts every text box. The
 * constructor copies signer values into the controls. buttonOk_Click runs Verify, copies the
 * controls back and sets DialogResult to OK, which closes the dialog for a caller that showed it
 * modally. If a check fails, the form stays open and the signer object is unchanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DiadocSender.Classes;
using NLog;

namespace DiadocSender.Forms.ConvertForms.IxsabexConvertFoms
{
    /// <summary>
    /// Редактирование сведений о подписывающем лице. Подписант меняется только по кнопке "Сохранить".
    /// </summary>
    public partial class IxsabexSignerEditor : Form
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly IxsabexSigner signer;

        public IxsabexSignerEditor(IxsabexSigner signer)
        {
            InitializeComponent();
            this.signer = signer;
            // Starts with an empty error label so that no message shows before the first save
            // attempt.
            labelError.Text = string.Empty;

            textBoxLastName.Text = signer.SignerLastName;
            textBoxFirstName.Text = signer.SignerFirstName;
            textBoxMidName.Text = signer.SignerMidName;
            textBoxPosition.Text = signer.Position;
            textBoxOrgName.Text = signer.OrgName;
            textBoxOrgInn.Text = signer.OrgInn;
            textBoxStatus.Text = signer.SignerStatus;
            textBoxArray.Text = signer.SignerCredentArray;
            textBoxBase.Text = signer.SignerCredentBase;
            comboBoxSignType970.Text = signer.SignType970;
            comboBoxWayConfirm970.Text = signer.WayConfirm970;
        }

        /// <summary>
        /// Те же правила по имени поля, что и в IxsabexXmlEditor.Verify; пустым может быть только отчество.
        /// </summary>
        private bool Verify()
        {
            var valid = true;
            // Uses &= instead of stopping at the first failure, so every text box gets colored,
            // not only the first bad one. The two combo boxes are not TextBox controls, so this
            // loop does not check them.
            foreach (TextBox field in this.GetAllControls<TextBox>())
            {
                var check = field.Name == "textBoxMidName" || !string.IsNullOrEmpty(field.Text);
                if (field.Name == "textBoxOrgInn")
                {
                    // All returns true on an empty string, so an empty INN is rejected only by the
                    // emptiness test above.
                    check &= field.Text.All(char.IsDigit) && Special.Utilities.CheckInn(field.Text);
                }
                if (field.Name == "textBoxArray" || field.Name == "textBoxStatus")
                {
                    // Status and credential array must be exactly one digit: "3" passes, while
                    // "12" and "a" fail.
                    check &= field.Text.Length == 1 && char.IsDigit(field.Text[0]);
                }

                field.ColorByValidity(check);
                valid &= check;
            }

            labelError.Text = valid ? string.Empty : "Имеются некорректно введеные сведения.";
            return valid;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!Verify())
            {
                return;
            }

            signer.SignerLastName = textBoxLastName.Text;
            signer.SignerFirstName = textBoxFirstName.Text;
            signer.SignerMidName = textBoxMidName.Text;
            signer.Position = textBoxPosition.Text;
            signer.OrgName = textBoxOrgName.Text;
            signer.OrgInn = textBoxOrgInn.Text;
            signer.SignerStatus = textBoxStatus.Text;
            signer.SignerCredentArray = textBoxArray.Text;
            signer.SignerCredentBase = textBoxBase.Text;
            // Пустые значения формата 5.03 не записываются: при сохранении подставляются значения по умолчанию.
            signer.SignType970 = string.IsNullOrEmpty(comboBoxSignType970.Text) ? null : comboBoxSignType970.Text;
            signer.WayConfirm970 = string.IsNullOrEmpty(comboBoxWayConfirm970.Text) ? null : comboBoxWayConfirm970.Text;
            // DisplaySigner is read after the assignments, so the log shows the new values.
            _logger.Info($"Изменены сведения о подписывающем лице {signer.DisplaySigner}");
            DialogResult = DialogResult.OK;
        }
    }
}
