/*
 * Loads the app's settings into the dialog's controls, lets the user change them in memory, and
 * writes everything back when Apply is pressed. The constructor runs InitializeComponent, then
 * LoadData, then InitUi, so the designer's event hooks and bindings exist before any values are
 * set. Profiles and background-send rows are held in two lists, and the grids show them through
 * their binding sources. Every edit handler refreshes the matching binding source after changing a
 * list. IsDirty is set by edits and cleared by Apply or Cancel. While it is set, FormClosing stops
 * the user from closing the window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Diadoc.Api.Proto;
using DiadocSender.Classes;
using DiadocSender.Properties;
using DiadocSender.Special;
using NLog;
using DiadocSender.Forms;

namespace DiadocSender.Forms
{
    public partial class OptionsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Background-send rows read from LocalSettings. The second grid shows them, and Apply
        /// saves them back.
        /// </summary>
        private WatchManRowList watchManList;
        /// <summary>
        /// Profiles read from LocalSettings. The profile grid shows them, the profile handlers
        /// change them, and Apply saves them back.
        /// </summary>
        private ProfileList profileList;
        /// <summary>
        /// Set only by InitCounterAgentList.
        /// </summary>
        private Counteragents  counteragents;
        /// <summary>
        /// Marks unsaved changes. OptionsForm_FormClosing reads it to decide whether a user close
        /// is allowed.
        /// </summary>
        private bool IsDirty;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public OptionsForm()
        {
            InitializeComponent();
            LoadData();
            InitUi();
        }

        
        /// <summary>
        /// Adds tooltips to the buttons, then removes the background-send tab. After that its grid
        /// and buttons cannot be reached, though their handlers stay wired.
        /// </summary>
        private void InitUi()
        {
            new ToolTip().SetToolTip(buttonProfileEdit, "Редактировать профиль");
            new ToolTip().SetToolTip(buttonProfileRemove, "Удалить профиль");
            new ToolTip().SetToolTip(buttonAdd, "Добавить информацию о профиле и папке для отправки по заданию");
            new ToolTip().SetToolTip(buttonRemove, "Удалить выбранную информацию об отправке по заданию");
            new ToolTip().SetToolTip(buttonCheck, "Поставить/снять признак отправлять по заданию");
            new ToolTip().SetToolTip(buttonCheckProfiles, "Проверить состояние профилей программы");
            Tabs.TabPages.Remove(SecondPage);
        }


        private void LoadData()
        {
            // When LocalSettings.IsAppSetting() returns false, Cancel is disabled and the user
            // leaves through Apply.
            if (!LocalSettings.IsAppSetting()) buttonCancel.Enabled = false;
            textboxServicePath.Text = string.IsNullOrEmpty(LocalSettings.GetValue("ServicePath"))
                ? Constants.DefaultFolderPath
                : LocalSettings.GetValue("ServicePath");
            // These four flags are checked when the stored value is missing or empty. Otherwise
            // the stored text is parsed by Convert.ToBoolean, so only a stored "False" leaves the
            // box unchecked.
            ReadInnInText.Checked = string.IsNullOrEmpty(LocalSettings.GetValue("ReadInnInText")) ||
                                    Convert.ToBoolean(LocalSettings.GetValue("ReadInnInText"));
            checkBoxSubdir.Checked = string.IsNullOrEmpty(LocalSettings.GetValue("SubdirLook")) ||
                                     Convert.ToBoolean(LocalSettings.GetValue("SubdirLook"));
            checkBoxSendZip.Checked = string.IsNullOrEmpty(LocalSettings.GetValue("SendZip")) ||
                                     Convert.ToBoolean(LocalSettings.GetValue("SendZip"));
            checkBoxUpdFromXls.Checked = string.IsNullOrEmpty(LocalSettings.GetValue("UpdFromXls")) ||
                                      Convert.ToBoolean(LocalSettings.GetValue("UpdFromXls"));
            checkBoxNeedRecipientSignature.Checked = LocalSettings.Instance.NeedRecipientSignature;
            checkBoxViewInfo.Checked = LocalSettings.Instance.ViewInfoMessage;
            checkBoxUseM4D.Checked = LocalSettings.Instance.UsePowerOfAttorney;
            // Apply saves these same list objects, so edits made through the grids go into what
            // gets saved.
            watchManList = LocalSettings.GetWatchManList();
            watchManRowListBindingSource.DataSource = watchManList;
            profileList = LocalSettings.GetProfileList();
            profileListBindingSource.DataSource = profileList;
            // Appends the detected framework version to the label's design-time text.
            labelNetVersion.Text += GetDotNetVersion.Get45PlusFromRegistry();
            // Must come last. Setting Checked above fires checkBoxCheckedChanged, which sets
            // IsDirty, so a freshly opened dialog would otherwise count as unsaved.
            IsDirty = false;
        }

        private void buttonServicePath_Click(object sender, EventArgs e)
        {
            // Opens the picker at the current path. The text box is read-only, so this dialog is
            // the only way to change the path.
            var dlg = new FolderBrowserDialog { SelectedPath = textboxServicePath.Text };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textboxServicePath.Text = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Handles the Apply button, which is also the form's AcceptButton. It writes each
        /// control's value and both lists back to LocalSettings in one try block.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                LocalSettings.SetValue("ServicePath",textboxServicePath.Text);
                LocalSettings.SetValue("ReadInnInText", ReadInnInText.Checked.ToString());
                LocalSettings.SetValue("SubdirLook", checkBoxSubdir.Checked.ToString());
                LocalSettings.SetValue("SendZip", checkBoxSendZip.Checked.ToString());
                LocalSettings.SetValue("UpdFromXls", checkBoxUpdFromXls.Checked.ToString());
                LocalSettings.Instance.NeedRecipientSignature = checkBoxNeedRecipientSignature.Checked;
                LocalSettings.Instance.ViewInfoMessage = checkBoxViewInfo.Checked;
                LocalSettings.Instance.UsePowerOfAttorney = checkBoxUseM4D.Checked;
                LocalSettings.SetWatchManList(watchManList);
                LocalSettings.SetProfileList(profileList);
                //для текущего профиля
                if (Profiles.CurrentProfile != null)
                {
                    // The current profile is matched by CertificateInn and takes that entry's
                    // FolderPath, so a changed source folder applies without reloading. If no entry
                    // has that INN, FolderPath becomes null.
                    Profiles.CurrentProfile.FolderPath = profileList
                        .FirstOrDefault(f => f.CertificateInn == Profiles.CurrentProfile.CertificateInn)?.FolderPath;
                }
                
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                MessageBox.Show("Ошибка при сохранении настроек.\n" + exception.Message, Constants.ProgramName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The flag is cleared and the dialog returns OK only when saving did not throw.
            IsDirty = false;
            // Setting DialogResult on a modal dialog closes it. IsDirty is cleared just before
            // this, so FormClosing lets the close go ahead.
            DialogResult = DialogResult.OK;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            var watchManRow = new WatchManRow();
            var watchManEdit = new WatchManEdit(watchManRow);

            if (watchManEdit.ShowDialog() == DialogResult.OK)
            {
                // The row stores only the organization id. The display name is looked up in
                // Boxes.MyOrganizations by OrgId and becomes null if no organization matches.
                watchManRow.OrganizationName = Boxes.MyOrganizations.Organizations
                    .FirstOrDefault(f => f.OrgId == watchManRow.Organization)?.ShortName;
                watchManList.Add(watchManRow);
                watchManRowListBindingSource.ResetBindings(true);
                IsDirty = true;
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // An empty grid has no current row to remove, so the method returns here.
            if (dataGridViewWatchManRow.RowCount <= 0) return;
            // The grid row index is used directly as the list index. This holds because the grid
            // is bound straight to watchManList and none of its columns can be sorted.
            var ind = dataGridViewWatchManRow.CurrentRow.Index;
            watchManList.RemoveAt(ind);
            watchManRowListBindingSource.ResetBindings(true);
        }
        
        private void InitCounterAgentList(Organization org)
        {
            counteragents = new Counteragents(org, true);
        }

        /// <summary>
        /// Hooked to the grid's CellValueChanged event and does nothing.
        /// </summary>
        private void dataGridViewWatchManRow_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void buttonCheck_Click(object sender, EventArgs e)
        {
            // Uses the current grid row as the list index, on the same basis as
            // buttonRemove_Click.
            var ind = dataGridViewWatchManRow.CurrentRow.Index;
            var status = watchManList[ind].GetSend;
            // The grid is read-only, so this button is the only way to toggle GetSend. The change
            // is kept in watchManList until Apply.
            watchManList[ind].GetSend = !status;
            watchManRowListBindingSource.ResetBindings(true);
        }

        private void buttonProfileEdit_Click(object sender, EventArgs e)
        {
            EditProfile();
        }
        
        private void EditProfile()
        {
            // Hands the bound current Profile to ProfileEdit. On OK the grid is refreshed and the
            // form is marked dirty. On any other result nothing here changes.
            var profileEdit = new ProfileEdit((Profile)profileListBindingSource.Current);
            if (profileEdit.ShowDialog() == DialogResult.OK)
            {
                profileListBindingSource.ResetBindings(true);
                IsDirty = true;
            }
        }

        private void buttonProfileRemove_Click(object sender, EventArgs e)
        {
            DeleteProfile();
        }

        /// <summary>
        /// Handles both delete buttons. It asks for confirmation and refuses to remove the active
        /// profile. That check compares CertificateInn, so any entry with the active profile's INN
        /// is protected.
        /// </summary>
        private void DeleteProfile()
        {
            if (dataGridViewProfiles.RowCount <= 0) return;
            var answer = MessageBox.Show("Удалить выбранный профиль?", "Удаление прпофиля", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            if (answer != DialogResult.Yes) return;
            var ind = dataGridViewProfiles.CurrentRow.Index;
            string innCertificate = profileList[ind].CertificateInn;
            if (Profiles.CurrentProfile?.CertificateInn == innCertificate)
            {
                MessageBox.Show("Нельзя удалить текущий профиль настроек", "Отмена операции", MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);
                return;
            }

            // Removing through the binding source removes the item from profileList, which is the
            // bound list. Apply then saves the shorter list.
            profileListBindingSource.RemoveAt(ind);
            profileListBindingSource.ResetBindings(true);
            IsDirty = true;
        }

        /// <summary>
        /// Clears IsDirty so the closing check that follows Cancel does not hold the window open.
        /// Unsaved edits are not written anywhere.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            IsDirty = false;
        }

        /// <summary>
        /// Shared by every checkbox on the general tab. Any toggle marks the form dirty, even one
        /// that brings a box back to its loaded state.
        /// </summary>
        private void checkBoxCheckedChanged(object sender, EventArgs e)
        {
            IsDirty = true;
        }

        private void OptionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user-initiated close is blocked. Other close reasons pass even while IsDirty
            // is set.
            if (IsDirty && e.CloseReason==CloseReason.UserClosing)
            {
                MessageBox.Show("Имеются несохраненные данные", Constants.ProgramName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shows the text returned by TestApi().TestProfile() as it is, in an information box.
        /// </summary>
        private void buttonCheckProfiles_Click(object sender, EventArgs e)
        {
            String result = new TestApi().TestProfile();
            MessageBox.Show(result,"Результат проверки", MessageBoxButtons.OK,MessageBoxIcon.Information);
        }

        private void checkBoxNeedRecipientSignature_CheckedChanged(object sender, EventArgs e)
        {

        }

        
        private void buttonAddProfile_Click(object sender, EventArgs e)
        {
            AddProfile();
        }

        /// <summary>
        /// Used by the hidden add button and by the no-certificate menu item. A new empty Profile
        /// is added to the list only if ProfileEdit returns OK.
        /// </summary>
        private void AddProfile()
        {
            var profile = new Profile();
            var profileEdit = new ProfileEdit(profile);

            if (profileEdit.ShowDialog() == DialogResult.OK)
            {
                profileList.Add(profile);
                profileListBindingSource.ResetBindings(true);
                IsDirty = true;
            }
        }

        private void ToolStripMenuItemAddFree_Click(object sender, EventArgs e)
        {
            AddProfile();
        }

        private void toolStripButtonEdit_Click(object sender, EventArgs e)
        {
            EditProfile();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            DeleteProfile();
        }

        private void ToolStripMenuItemAddCert_Click(object sender, EventArgs e)
        {
            // If no certificate comes back, the click does nothing.
            var cert = CertificateHelper.GetSertificate();
            if (cert != null)
            {
                Profiles.SetProfile(cert);
                // SetProfile stores the certificate profile; its stored entry joins the dialog's
                // list, so profiles changed here and not yet applied are kept.
                var inn = CertificateHelper.GetSertificateSubjectInn(cert);
                var stored = LocalSettings.GetProfileList()?.FirstOrDefault(f => f.CertificateInn == inn);
                // The entry is added only when it was found in storage and no entry with the same
                // INN is already in the dialog's list. This keeps a certificate added twice from
                // appearing as two rows.
                if (stored != null && profileList.All(f => f.CertificateInn != inn))
                {
                    profileList.Add(stored);
                    profileListBindingSource.ResetBindings(true);
                }
            }
        }
    }
}
