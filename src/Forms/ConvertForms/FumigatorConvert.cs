/*
 * Works in two steps driven by the two click handlers. Choosing a register stores it in
 * SelectedFiles and enables the convert button. Converting passes SelectedFiles[0] to
 * ConvertFumigator and copies its PreparedFiles into the form's PreparedFiles. The exit button is
 * enabled only when that list is not empty.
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
    /// Turns each row of a fumigation register into a filled act (xlsx) beside the register, and
    /// hands the acts to the sending form.
    /// </summary>
    public partial class FumigatorConvert : ConvertForms
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public FumigatorConvert()
        {
            InitializeComponent();
            labelInfo.Text = "Выберите файл реестра работ";
        }

        private void buttonFolder_Click(object sender, EventArgs e)
        {
            var selectFile = new OpenFileDialog
            {
                InitialDirectory = Profiles.CurrentProfile?.FolderPath,
                DefaultExt = "xlsx",
                Filter = "Файлы Excel (*.xlsx;*.xls)|*.xlsx;*.xls|Все файлы (*.*)|*.*",
                Multiselect = false
            };
            // Cancelling the dialog leaves any earlier selection and the button states unchanged.
            if (selectFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // With Multiselect off, FileNames holds the one chosen path, so SelectedFiles[0] is
            // the register.
            SelectedFiles = selectFile.FileNames;
            labelInfo.Text = $"Выбран файл реестра:\n{SelectedFiles[0]}";
            buttonConvert.Enabled = true;
        }

        private void buttonConvert_Click(object sender, EventArgs e)
        {
            _logger.Info($"Начало формирования актов по реестру {SelectedFiles[0]}");
            Cursor.Current = Cursors.WaitCursor;
            var converter = new ConvertFumigator(SelectedFiles[0]);
            // ConvertOneFile returns the number of acts produced and an error text; an empty or
            // null text means no error is shown.
            var (actCount, err) = converter.ConvertOneFile();
            Cursor.Current = Cursors.Default;

            PreparedFiles = converter.PreparedFiles;
            // With zero prepared acts the exit button is disabled, so no empty list goes out
            // through it.
            buttonExit.Enabled = PreparedFiles.Count > 0;
            labelInfo.Text = $"Конвертация завершена.\nСформировано актов: {actCount}.";
            // The error is appended below the act count, so a partly successful run shows both.
            if (!string.IsNullOrEmpty(err))
            {
                labelInfo.Text += "\n" + err;
            }
        }
    }
}
