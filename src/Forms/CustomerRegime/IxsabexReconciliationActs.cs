/*
 * Lets the user pick Excel reconciliation-act files, turns them into a list of Racoon records, and
 * checks each record's INNs against the sending organization. buttonOpen_Click runs the processing
 * asynchronously, showing progress in labelInfo. Analize then marks failing records invalid, shows
 * the errors, and appends a summary. The send button is enabled only when at least one record
 * stays valid. The chosen folder is stored in LocalSettings for the next dialog and for saving the
 * error log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Diadoc.Api.Proto;
using DiadocSender.Special;
using NLog;

namespace DiadocSender.Forms.CustomerRegime
{
    public partial class IxsabexReconciliationActs : Form
    {
        private readonly Organization organization;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private bool isChoiced;

        /// <summary>
        /// Setting this also enables or disables the send button, which is the only control here
        /// that closes the form with OK.
        /// </summary>
        public bool IsChoiced
        {
            get => isChoiced;
            set
            {
                isChoiced = value;
                buttonGoAndExit.Enabled = isChoiced;
            }
        }

        public List<Racoon> RacoonList { get; set; }
        public IxsabexReconciliationActs(Organization organization)
        {
            InitializeComponent();
            this.organization = organization;
        }

        private async void buttonOpen_Click(object sender, EventArgs e)
        {
            var fod = new OpenFileDialog
            {
                Multiselect = true,
                InitialDirectory = LocalSettings.Instance.PathReconciliationAct,
                DefaultExt = "xlsx",
                Filter = "Акты сверки в формате Excel|VC Distr_Акт сверки*.xlsx|Все файлы (*.*)|*.*",
            };

            if (fod.ShowDialog() == DialogResult.OK)
            {
                RacoonList = new List<Racoon>();

                // Progress captures the UI synchronization context when it is created, so reports
                // from the background processing update the label on the UI thread.
                IProgress<string> progress = new Progress<string>(a => labelInfo.Text = a);

                RacoonList = await new RacoonClass().GetProcessedDataAsync(fod.FileNames, progress);

                Analize();

                // Sending is allowed if any record is still valid after Analize, even when others
                // failed.
                IsChoiced = RacoonList.Any(a => a.IsValid);

                // An OK result means at least one file name was chosen, so the first file's folder
                // is always available to store.
                LocalSettings.Instance.PathReconciliationAct = new FileInfo(fod.FileNames.FirstOrDefault()).DirectoryName;
            }
        }

        private void Analize()
        {
            var sb = new StringBuilder();
            var invalidInnCount = 0;
            var mismatchedInnCount = 0;

            foreach (var item in RacoonList)
            {
                // Missing INNs are checked first, so each record adds to at most one of the two
                // counters.
                if (string.IsNullOrEmpty(item.OrgInn) || string.IsNullOrEmpty(item.CounterInn))
                {
                    sb.AppendLine(item.FileName.Split('\\').LastOrDefault() + ", Отстутствуют или не прошли проверку контрольного соотношения ИНН.");
                    invalidInnCount++;
                    item.IsValid = false;
                }
                else if (item.OrgInn != organization.Inn)
                {
                    sb.AppendLine(item.FileName.Split('\\').LastOrDefault() + ", ИНН организации в документе " + item.OrgInn + " не соответсвует ИНН отправителя " + organization.Inn + ".");
                    mismatchedInnCount++;
                    item.IsValid = false;
                }
            }

            if (invalidInnCount + mismatchedInnCount > 0)
            {
                _logger.Error(sb.ToString());
                groupBoxError.Visible = true;
                textBoxErrorText.Text = sb.ToString();
            }
            else
            {
                groupBoxError.Visible = false;
                textBoxErrorText.Text = string.Empty;
            }

            // Ready count is the total minus both failures; for example, 5 files with 1 missing
            // INN and 1 mismatch give 3.
            var summary = $"\nПроведена проверка корреспонденции ИНН в файлах.\n\nФайлов готовых к отправке: {RacoonList.Count - invalidInnCount - mismatchedInnCount}.\n\nНе прошли проверку ИНН: {invalidInnCount}.\nНесоответствие c ИНН отправителя: {mismatchedInnCount}.";

            // Uses += so the summary is appended after the last progress message instead of
            // replacing it.
            IProgress<string> progress = new Progress<string>(a => labelInfo.Text += a);
            progress.Report(summary);
        }

        private void buttonGoAndExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            var path = Path.Combine(LocalSettings.Instance.PathReconciliationAct, "ErrorLog" + DateTime.Now.ToString("ddMMyyyyhhmmss") + ".txt");

            var sfd = new SaveFileDialog
            {
                DefaultExt = "txt",
                FileName = path,
                InitialDirectory = LocalSettings.Instance.PathReconciliationAct
            };

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Appends rather than overwrites if the chosen file exists, then opens Explorer
                // with that file selected.
                File.AppendAllText(sfd.FileName, textBoxErrorText.Text);
                Process.Start("explorer.exe", $"/select, \"{sfd.FileName}\"");
            }
        }
    }
}
