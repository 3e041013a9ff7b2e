/*
 * Collects taxpayer and signer details from the form, lets the user pick xlsx files, and builds
 * the journals asynchronously while a progress bar follows each finished file. Unlike the sibling
 * convert forms, it keeps its own selection and result list instead of inheriting them. Convert
 * stays disabled until a selection exists, both buttons are locked during a run, and the exit
 * button closes the dialog with OK so the produced files can be read afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DiadocSender.Classes;
using DiadocSender.FileProccecing.ConversionFormat;
using NLog;

namespace DiadocSender.Forms.ConvertForms
{
    /// <summary>
    /// Builds a journal of issued invoices (XML) from each chosen xlsx file with the taxpayer and
    /// signer typed in the form, and hands the journals to the sending form.
    /// </summary>
    public partial class ConvertGuch : Form
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Null until the first selection; the designer starts Convert disabled, so the convert
        /// handler cannot run before this is set.
        /// </summary>
        private string[] SelectedFiles;

        /// <summary>
        /// Starts empty and is replaced, not appended to, by each run, so only the latest run's
        /// files remain.
        /// </summary>
        public List<FileInfo> PreparedFiles { get; private set; } = new List<FileInfo>();

        public ConvertGuch()
        {
            InitializeComponent();
            labelInfo.Text = "Заполните сведения и выберите xlsx-файлы журнала";
        }

        private void buttonFolder_Click(object sender, EventArgs e)
        {
            var selectFile = new OpenFileDialog
            {
                InitialDirectory = Profiles.CurrentProfile?.FolderPath,
                DefaultExt = "xlsx",
                Filter = "Файлы Excel (*.xlsx)|*.xlsx|Все файлы (*.*)|*.*",
                Multiselect = true
            };
            if (selectFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // A new pick replaces the previous selection; cancelling leaves the old one and its
            // button state in place.
            SelectedFiles = selectFile.FileNames;
            labelInfo.Text = $"Выбрано для конвертации файлов: {SelectedFiles.Length}\n{string.Join("\n", SelectedFiles)}";
            buttonConvert.Enabled = SelectedFiles.Length > 0;
        }

        private async void buttonConvert_Click(object sender, EventArgs e)
        {
            // The values are only trimmed, not checked, so empty fields reach the converter as
            // empty strings.
            var info = new GuchInfo
            {
                TaxPayerName = textBoxName.Text.Trim(),
                TaxPayerInn = textBoxInn.Text.Trim(),
                TaxPayerKpp = textBoxKpp.Text.Trim(),
                TaxPayerOrgan = textBoxOrgan.Text.Trim(),
                TaxPeriodCode = textBoxPeriod.Text.Trim(),
                TaxYear = textBoxYear.Text.Trim(),
                SubsLastName = textBoxLastName.Text.Trim(),
                SubsFirstName = textBoxFirstName.Text.Trim(),
                SubsMiddleName = textBoxMiddleName.Text.Trim(),
                SubsAgent = textBoxAgent.Text.Trim()
            };
            _logger.Info($"Начало формирования журнала счетов-фактур, файлов: {SelectedFiles.Length}");

            // Both buttons stay off while the files are converted, so a second run cannot start.
            buttonConvert.Enabled = false;
            buttonFolder.Enabled = false;
            labelInfo.Text = "Подождите, идет конвертация..";
            // The bar's maximum equals the file count, and it is reset so a repeated run starts
            // from zero.
            progressBarFiles.Maximum = SelectedFiles.Length;
            progressBarFiles.Value = 0;
            var converter = new ConvertGuchsfactFromXlsx(SelectedFiles, info);
            // The count of journals made so far, reported as each file is done.
            var progress = new Progress<int>(count => progressBarFiles.Value = count);
            // Awaiting returns control to the message loop, so the form repaints, and Progress
            // created on the UI thread runs its callback there, which makes updating the bar
            // directly from it possible.
            await converter.MakeHeapGuchAsync(progress);

            PreparedFiles = converter.PreparedFiles;
            buttonExit.Enabled = PreparedFiles.Count > 0;
            labelInfo.Text = $"Конвертация завершена.\nСформировано журналов: {PreparedFiles.Count} из {SelectedFiles.Length}.";
            // The shortfall is selected minus produced: 4 files giving 3 journals report 1
            // failure.
            if (PreparedFiles.Count < SelectedFiles.Length)
            {
                labelInfo.Text += $"\nНе удалось прочитать или сконвертировать файлов: {SelectedFiles.Length - PreparedFiles.Count}, подробности в журнале программы.";
            }
            // Re-enabling both buttons allows another run over the same selection with edited
            // details.
            buttonFolder.Enabled = true;
            buttonConvert.Enabled = true;
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it, and PreparedFiles
            // stays readable afterwards.
            DialogResult = DialogResult.OK;
        }
    }
}
