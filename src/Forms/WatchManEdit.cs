/*
 * Dialog that edits one background-sending setting. The constructor binds the organization list
 * and preselects the row's organization, counteragent, folder and send flag. Choosing an
 * organization reloads the counteragent list from that organization's counteragents. OK requires
 * an organization and then copies all four values back into the row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Diadoc.Api.Proto;
using DiadocSender.Classes;
using DiadocSender.Special;
using NLog;

namespace DiadocSender.Forms
{
    /// <summary>
    /// Редактирование настройки фоновой отправки. Переданная строка изменяется только по кнопке ОК.
    /// </summary>
    public partial class WatchManEdit : Form
    {
        private readonly WatchManRow row;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public WatchManEdit(WatchManRow row)
        {
            InitializeComponent();
            this.row = row;
            // Both lists hold Organization objects, shown by ShortName and identified by OrgId.
            comboBoxOrganization.DisplayMember = "ShortName";
            comboBoxOrganization.ValueMember = "OrgId";
            comboBoxCounterAgent.DisplayMember = "ShortName";
            comboBoxCounterAgent.ValueMember = "OrgId";
            comboBoxOrganization.DataSource = Boxes.MyOrganizations?.Organizations;
            // Selecting the organization raises SelectedIndexChanged, which loads its
            // counteragents. This must come before the counteragent is selected on the next line.
            comboBoxOrganization.SelectedValue = row.Organization ?? string.Empty;
            comboBoxCounterAgent.SelectedValue = row.CounterAgent ?? string.Empty;
            textBoxSourceFolder.Text = row.SourceFolder;
            checkBoxGetSend.Checked = row.GetSend;
        }

        private void comboBoxOrganization_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(comboBoxOrganization.SelectedItem is Organization org)) return;
            var counteragents = new Counteragents(org);
            // Every organization change replaces the counteragent list, so an earlier counteragent
            // choice is not kept.
            comboBoxCounterAgent.DataSource = counteragents.Counters.Counteragents.Select(s => s.Organization).ToList();
        }

        private void buttonSourceFolder_Click(object sender, EventArgs e)
        {
            var dlg = new FolderBrowserDialog { SelectedPath = textBoxSourceFolder.Text };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBoxSourceFolder.Text = dlg.SelectedPath;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // An organization is required, but a counteragent is not: a missing one is stored as
            // an empty string.
            if (comboBoxOrganization.SelectedValue == null)
            {
                MessageBox.Show("Не выбрана организация", Constants.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            row.Organization = (string)comboBoxOrganization.SelectedValue;
            row.CounterAgent = (string)comboBoxCounterAgent.SelectedValue ?? string.Empty;
            row.SourceFolder = textBoxSourceFolder.Text;
            row.GetSend = checkBoxGetSend.Checked;
            _logger.Info("Изменена настройка фоновой отправки для папки " + row.SourceFolder);
            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
