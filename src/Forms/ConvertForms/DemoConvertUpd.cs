/*
 * Lets the user pick xls files, feeds each one in turn to a single converter on the UI thread, and
 * reports how many succeeded. Picking enables Convert, and the button that passes files on is
 * enabled only when the converter's prepared list is not empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DiadocSender.Classes;
using DiadocSender.FileProccecing;
using NLog;

namespace DiadocSender.Forms.ConvertForms
{
    /// <summary>
    /// Converts xls files of the first UPD layout, one UPD of order 820 (format 5.01) per file,
    /// written beside the source, and hands the produced files to the sending form.
    /// </summary>
    public partial class DemoConvertUpd : ConvertForms
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public DemoConvertUpd()
        {
            InitializeComponent();
            labelInfo.Text = "Выберите xls-файлы для конвертации в УПД";
        }

        private void buttonFolder_Click(object sender, EventArgs e)
        {
            // The filter offers only the older .xls format by default; several files can be picked
            // at once.
            var selectFile = new OpenFileDialog
            {
                InitialDirectory = Profiles.CurrentProfile?.FolderPath,
                DefaultExt = "xls",
                Filter = "Файлы Excel 97-2003 (*.xls)|*.xls|Все файлы (*.*)|*.*",
                Multiselect = true
            };
            // Cancelling keeps the earlier selection and the button states unchanged.
            if (selectFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            SelectedFiles = selectFile.FileNames;
            labelInfo.Text = $"Выбрано для конвертации файлов: {SelectedFiles.Length}\n{string.Join("\n", SelectedFiles)}";
            // Convert is enabled only when at least one file was picked.
            buttonConvert.Enabled = SelectedFiles.Length > 0;
        }

        private void buttonConvert_Click(object sender, EventArgs e)
        {
            _logger.Info($"Начало конвертации в УПД {SelectedFiles.Length} файлов");
            Cursor.Current = Cursors.WaitCursor;
            // The converter is given the folder of the first selected file only, so files picked
            // from several folders all share that one folder.
            var converter = new GenerateUpd820FormXls(new FileInfo(SelectedFiles.First()).DirectoryName);
            // Count with a method group calls ConvertXls once per file in selection order and
            // counts the true results: three files returning true, false, true give 2.
            int converted = SelectedFiles.Count(converter.ConvertXls);
            Cursor.Current = Cursors.Default;

            // The message uses the counted successes, while the exit button depends on the
            // converter's own prepared list.
            PreparedFiles = converter.PreparedFiles;
            buttonExit.Enabled = PreparedFiles.Count > 0;
            labelInfo.Text = $"Конвертация завершена.\nСформировано УПД: {converted} из {SelectedFiles.Length}.";
            // The failure count is selected minus converted: 4 files with 2 converted report 2
            // failures.
            if (converted < SelectedFiles.Length)
            {
                labelInfo.Text += $"\nНе удалось прочитать или сконвертировать файлов: {SelectedFiles.Length - converted}, подробности в журнале программы.";
            }
        }
    }
}
