/*
 * Fills the fields from the passed Profile and lets the user change them, with the source folder
 * chosen through a folder dialog. On OK it copies every field back without validation, logs the
 * certificate INN and sets DialogResult to OK. The designer sets up the Cancel button as
 * CancelButton with DialogResult Cancel, so it closes the form without touching the profile.
 */
using System;
using System.Windows.Forms;
using DiadocSender.Classes;
using NLog;

namespace DiadocSender.Forms
{
    /// <summary>
    /// Редактирование профиля программы. Переданный профиль изменяется только по кнопке ОК.
    /// </summary>
    public partial class ProfileEdit : Form
    {
        private readonly Profile profile;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public ProfileEdit(Profile profile)
        {
            InitializeComponent();
            this.profile = profile;
            textBoxSubjectName.Text = profile.SubjectName;
            textBoxCertificateInn.Text = profile.CertificateInn;
            textBoxParentCertificateInn.Text = profile.ParentCertificateInn;
            textBoxClientId.Text = profile.ClientId;
            textBoxFolderPath.Text = profile.FolderPath;
            checkBoxAutomaticSend.Checked = profile.AutomaticSend;
        }

        private void buttonFolderPath_Click(object sender, EventArgs e)
        {
            // The folder text box is read-only, so this dialog is the only way to change the path.
            // It opens at the current path, and cancelling keeps the old value.
            var dlg = new FolderBrowserDialog { SelectedPath = textBoxFolderPath.Text };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBoxFolderPath.Text = dlg.SelectedPath;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            profile.SubjectName = textBoxSubjectName.Text;
            profile.CertificateInn = textBoxCertificateInn.Text;
            profile.ParentCertificateInn = textBoxParentCertificateInn.Text;
            profile.ClientId = textBoxClientId.Text;
            profile.FolderPath = textBoxFolderPath.Text;
            profile.AutomaticSend = checkBoxAutomaticSend.Checked;
            _logger.Info("Изменен профиль с ИНН " + profile.CertificateInn);
            DialogResult = DialogResult.OK;
        }
    }
}
