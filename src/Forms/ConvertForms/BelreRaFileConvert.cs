/*
 * Runs a two-step dialog on the shared convert-form base: picking files stores them and enables
 * Convert, and converting hands them to one converter, then reports the results. The button that
 * passes files on is enabled only when the run produced output.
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
    /// Converts xlsx invoices of the second UPD layout into XML invoices written beside the
    /// sources, which the converter then moves to Converted\&lt;month&gt;, and hands the produced
    /// files to the sending form.
    /// </summary>
    public partial class BelreRaFileConvert : ConvertForms
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public BelreRaFileConvert()
        {
            InitializeComponent();
            labelInfo.Text = "Выберите xlsx-файлы счетов-фактур для конвертации";
        }

        private void buttonFolder_Click(object sender, EventArgs e)
        {
            // Several files can be picked at once, and the dialog opens in the current profile's
            // folder when a profile is set.
            var selectFile = new OpenFileDialog
            {
                InitialDirectory = Profiles.CurrentProfile?.FolderPath,
                DefaultExt = "xlsx",
                Filter = "Файлы Excel (*.xlsx)|*.xlsx|Все файлы (*.*)|*.*",
                Multiselect = true
            };
            // Cancelling keeps the earlier selection and the button states unchanged.
            if (selectFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // A new pick replaces the previous selection rather than adding to it.
            SelectedFiles = selectFile.FileNames;
            labelInfo.Text = $"Выбрано для конвертации файлов: {SelectedFiles.Length}\n{string.Join("\n", SelectedFiles)}";
            buttonConvert.Enabled = SelectedFiles.Length > 0;
        }

        private void buttonConvert_Click(object sender, EventArgs e)
        {
            _logger.Info($"Начало конвертации счетов-фактур, файлов: {SelectedFiles.Length}");
            Cursor.Current = Cursors.WaitCursor;
            // The whole conversion runs synchronously on the UI thread, so the window does not
            // respond until it returns; the wait cursor is the only sign of progress.
            var converter = new ConvertBelreRaSfact(SelectedFiles);
            converter.ConvertThatAll();
            Cursor.Current = Cursors.Default;

            // The produced list comes from the converter and replaces any earlier result; the exit
            // button depends on it rather than on the converted count.
            PreparedFiles = converter.PreparedFiles;
            buttonExit.Enabled = PreparedFiles.Count > 0;
            labelInfo.Text = $"Конвертация завершена.\nСконвертировано файлов: {converter.ConvertedCount} из {SelectedFiles.Length}.";
            if (converter.ConvertedCount > 0)
            {
                labelInfo.Text += "\nИсходные файлы перемещены в папку Converted.";
            }
            // Failures are counted as selected minus converted: 5 files with 3 converted report 2
            // failures.
            if (converter.ConvertedCount < SelectedFiles.Length)
            {
                labelInfo.Text += $"\nНе удалось прочитать или сконвертировать файлов: {SelectedFiles.Length - converter.ConvertedCount}, подробности в журнале программы.";
            }
        }
    }
}
