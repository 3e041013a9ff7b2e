/*
 * Manual sending screen for one organization. The constructor lists its counteragents, all
 * checked, and binds the grid to fileSendList. Files arrive through RemoteAppendFiles or the
 * reconciliation-acts dialog. FilePrepare parses them against the counteragents checked at that
 * moment, and the results are appended to the grid's list. Sending copies the unsent entries whose
 * file still exists and hands them, with filesFolder, to FileTakeOff on a worker thread.
 * Afterwards the grid is refreshed and the counts are shown. filesFolder is set by each append, so
 * the send relies on at least one append having happened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Diadoc.Api.Proto;
using DiadocSender.Classes;
using DiadocSender.FileProccecing;
using DiadocSender.Forms.CustomerRegime;
using DiadocSender.Special;
using NLog;

namespace DiadocSender.Forms
{
    /// <summary>
    /// Экран ручной отправки файлов одной организации: контрагенты, список файлов и отправка.
    /// </summary>
    public partial class SenderFilesControl : UserControl
    {
        private readonly Organization organization;
        /// <summary>
        /// Bound to the grid, so adding to it adds rows. The code here only adds entries and never
        /// removes them; each send filters them instead.
        /// </summary>
        private readonly FileSendList fileSendList = new FileSendList();
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Folder of the files appended last; FileTakeOff sorts the sent files into it.
        /// </summary>
        private string filesFolder;

        /// <summary>
        /// Fallback text for the status column. Every status the grid can show must be a key here,
        /// unless its entry carries its own StatusName.
        /// </summary>
        private static readonly Dictionary<SendStatus, string> StatusNames = new Dictionary<SendStatus, string>
        {
            { SendStatus.Ready, "Готов к отправке" },
            { SendStatus.Sended, "Отправлен" },
            { SendStatus.Failed, "Ошибка отправки" },
            { SendStatus.Nobody, "Не определен получатель" },
            { SendStatus.SomeRecievers, "Найдено несколько получателей" },
            { SendStatus.OldFormat, "Устаревший формат" }
        };

        /// <summary>
        /// Контрагенты организации
        /// </summary>
        public List<Counteragent> CounterAgents { get; }

        public SenderFilesControl(Organization organization)
        {
            InitializeComponent();
            this.organization = organization;
            labelOrganization.Text = $@"{organization.ShortName}, ИНН/КПП: {organization.Inn}/{organization.Kpp}";
            // Items are added in the same order as this list, and CheckedCounterAgents relies on
            // that index alignment.
            CounterAgents = new Counteragents(organization).Counters.Counteragents;
            foreach (Counteragent counter in CounterAgents)
            {
                // Added checked, so by default every counteragent can be a recipient.
                checkedListBoxCounters.Items.Add($@"{counter.Organization.ShortName}, ИНН {counter.Organization.Inn}", true);
            }
            // Only the columns defined in the designer are shown.
            dataGridViewFiles.AutoGenerateColumns = false;
            dataGridViewFiles.DataSource = fileSendList;
        }

        /// <summary>
        /// The counteragents left checked in the panel: only they can be recipients.
        /// </summary>
        private List<Counteragent> CheckedCounterAgents() =>
            CounterAgents.Where((counter, index) => checkedListBoxCounters.GetItemChecked(index)).ToList();

        /// <summary>
        /// Appends the files prepared elsewhere (the converters) to the list; also the path of the
        /// add-files button.
        /// </summary>
        public async Task RemoteAppendFiles(List<FileInfo> files, UpdSendMode updSendMode)
        {
            // First() throws InvalidOperationException on an empty list. Only the first file's
            // folder is kept, so a batch taken from several folders is sorted into that one
            // folder.
            filesFolder = files.First().DirectoryName;
            // The Progress is created on the UI thread, so the callback updates the bar there. A
            // report of 120 on a bar whose maximum is 100 sets it to 100.
            IProgress<int> progress = new Progress<int>(p => progressBar.Value = Math.Min(p, progressBar.Maximum));
            // The recipients are a snapshot taken now; checking boxes later does not affect files
            // already added.
            FilePrepare filePrepare = new FilePrepare(organization, CheckedCounterAgents());
            Append(await filePrepare.GetParcingInfoAsync(progress, files.Select(s => s.FullName).ToList(), filesFolder, updSendMode));
        }

        private void Append(FileSendList list)
        {
            foreach (FileToSend item in list)
            {
                fileSendList.Add(item);
            }
            // Resets the bar after each batch, ready for the next one.
            progressBar.Value = 0;
            _logger.Info($@"В список отправки {organization.ShortName} добавлено файлов: {list.Count}");
        }

        private async void buttonAddFiles_Click(object sender, EventArgs e)
        {
            var fod = new OpenFileDialog
            {
                Multiselect = true,
                InitialDirectory = Profiles.CurrentProfile.FolderPath
            };
            if (fod.ShowDialog() == DialogResult.OK)
            {
                // Files chosen by hand always go in the standard UPD mode.
                await RemoteAppendFiles(fod.FileNames.Select(s => new FileInfo(s)).ToList(), UpdSendMode.Standard);
            }
        }

        private async void buttonReconciliationActs_Click(object sender, EventArgs e)
        {
            var dialog = new IxsabexReconciliationActs(organization);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                filesFolder = new FileInfo(dialog.RacoonList.First().FileName).DirectoryName;
                // This progress is a running count of the acts, so it is scaled to the bar.
                IProgress<int> progress = new Progress<int>(p => progressBar.Value = Math.Min(p * 100 / dialog.RacoonList.Count, progressBar.Maximum));
                FilePrepare filePrepare = new FilePrepare(organization, CheckedCounterAgents());
                Append(await filePrepare.GetParcingRacoonAsync(progress, dialog.RacoonList));
            }
        }

        private async void buttonSend_Click(object sender, EventArgs e)
        {
            // Disabled until the send finishes, so a second click cannot start a parallel send of
            // the same entries.
            buttonSend.Enabled = false;
            // Entries sent or moved away by an earlier send on this screen are left out.
            var sendList = new FileSendList();
            // Failed, unresolved and ready entries are retried on every send.
            foreach (var item in fileSendList.Where(f => f.Status != SendStatus.Sended && File.Exists(f.FileFullName)))
            {
                sendList.Add(item);
            }
            FileTakeOff fileTakeOff = new FileTakeOff(sendList, organization, filesFolder);
            // The send runs off the UI thread and returns the counts of entries checked, sent and
            // failed.
            var (checkedCount, sendedCount, failedCount) = await Task.Run(() => fileTakeOff.SendCheckedFiles());
            // Makes the grid re-read every row, so the statuses set during sending become visible.
            fileSendList.ResetBindings();
            buttonSend.Enabled = true;
            MessageBox.Show($"Отмечено к отправке: {checkedCount}\nОтправлено: {sendedCount}\nНе удалось отправить: {failedCount}",
                Constants.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void dataGridViewFiles_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == columnStatus.Index && e.Value is SendStatus status)
            {
                // An entry's own StatusName takes precedence over the generic text for its status.
                e.Value = fileSendList[e.RowIndex].StatusName ?? StatusNames[status];
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Once the screen is shown, the main window's "‹ К >" button can fold its counteragent
        /// panel.
        /// </summary>
        private void SenderFilesControl_Load(object sender, EventArgs e)
        {
            // Nothing happens if the control is not yet on a form or no such button is found. The
            // search covers nested controls too.
            if (FindForm()?.Controls.Find(@"buttonCounterSpread", true).FirstOrDefault() is Button buttonCounterSpread)
            {
                buttonCounterSpread.Enabled = true;
            }
        }
    }
}
