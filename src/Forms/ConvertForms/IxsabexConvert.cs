/*
 * A dialog that turns one chosen Excel file into UPD or UKD documents through ConvertIxsabex and
 * hands the results back to its caller. The constructor checks for the client list file and
 * restores saved options from LocalSettings. Picking a file enables conversion. Converting runs
 * the selected ConvertIxsabex build method asynchronously and stores its PreparedFiles. The "go to
 * sending" button becomes usable only when that list is non-empty, and it closes the dialog with
 * OK so the caller can read PreparedFiles. Option changes are written back to LocalSettings either
 * as they happen or when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DiadocSender.Classes;
using DiadocSender.FileProccecing.ConversionFormat;
using DiadocSender.Special;
using NLog;

namespace DiadocSender.Forms.ConvertForms
{
    public class IxsabexConvert : Form
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Stays null until a file is chosen in the open dialog. Conversion reads its first entry.
        /// </summary>
        private string[] SelectedFiles;
        private string SelectedDirectory { get; set; }

        /// <summary>
        /// Each entry pairs a generated file with the send mode and model string that the converter
        /// attached to it.
        /// </summary>
        private List<(System.IO.FileInfo file, UpdSendMode mode, string model)> _preparedFiles;

        private IContainer components;
        private Label labelInfo;
        private Button buttonFolder;
        private Button buttonConvert;
        private Button buttonExit;
        private ToolTip toolTipButton;
        private Button buttonCounteragent;
        private RadioButton radioButtontTypeOne;
        private RadioButton radioButtonTypeTwo;
        private CheckBox checkBoxPacks;
        private GroupBox groupBoxUpd;
        private Label label1;
        private Label label2;
        private RadioButton radioButtonMx1;
        private RadioButton radioButtonMx3;
        private RadioButton radioButtonPrintFormUkd;
        private CheckBox checkBoxOzon;
        private TabControl tabControlThing;
        private TabPage tabPageUpd;
        private GroupBox groupBoxExtend;
        private TabPage tabPageUkd;
        private RadioButton radioButtonListFormUkd;
        private TextBox textBoxShippingDoc;
        private Label label3;
        private CheckBox checkBoxAddInvoice;

        public List<(System.IO.FileInfo file, UpdSendMode mode, string model)> PreparedFiles
        {
            get => _preparedFiles;
            // The setter ties the exit button to the list, so an empty list keeps the caller from
            // continuing with nothing to send.
            private set
            {
                _preparedFiles = value;
                buttonExit.Enabled = _preparedFiles.Count > 0;
            }
        }


        public IxsabexConvert()
        {
            // Must run first, because the PreparedFiles setter and every line below use controls
            // created here.
            InitializeComponent();
            labelInfo.Text = string.Empty;
            

            // Uses ServicePath if it is set, otherwise the default folder. Failure only shows a
            // message here; the convert handler repeats the check and stops there.
            if (!ConvertIxsabex.CreateIxsabexClientXml(string.IsNullOrEmpty(LocalSettings.GetValue("ServicePath")) ? Constants.DefaultFolderPath : LocalSettings.GetValue("ServicePath")))
            {
                labelInfo.Text = "Не найден файл со  списком клиентов. Процесс конвертации не может быть произведен.";
            }


            checkBoxPacks.Checked = LocalSettings.Instance.MeasurePack;
            textBoxShippingDoc.Text = LocalSettings.Instance.ShippingDocName;
            checkBoxAddInvoice.Checked = LocalSettings.Instance.AddInvoice;

            toolTipButton.SetToolTip(buttonExit, "Переход на форму отправки со сконвертированными файлами");
            toolTipButton.SetToolTip(buttonCounteragent, "Редактирование файла настроек");

            // Goes through the setter, so the exit button starts disabled.
            PreparedFiles = new List<(System.IO.FileInfo, UpdSendMode, string)>();

            // Restores the tab saved in IxsabexConvert_FormClosing, so the user returns to the UPD
            // or UKD tab they left.
            tabControlThing.SelectedIndex = LocalSettings.Instance.TabcThingIndex;

            // Overrides the designer's Visible = false for the Ozon option.
            checkBoxOzon.Visible = true;
        }

        private void buttonFolder_Click(object sender, EventArgs e)
        {

            // Starts the file dialog in the current profile's folder. The trailing backslash is
            // trimmed before it is used as the initial directory.
            string selPath = Classes.Profiles.CurrentProfile.FolderPath;

            var selectFile = new OpenFileDialog
            {
                InitialDirectory = selPath.TrimEnd('\\'),
                DefaultExt = "xlsx",
                Filter = "Файлы Excel (*.xlsx)|*.xlsx|Все файлы (*.*)|*.*",
                Multiselect = false
            };
            if (selectFile.ShowDialog() == DialogResult.OK)
            {
                SelectedFiles = selectFile.FileNames;
                string filePath = SelectedFiles.FirstOrDefault();
                if (filePath != null)
                {
                    // The chosen file's folder is stored both as the global FolderPath setting
                    // and, below, in the current profile.
                    LocalSettings.SetValue("FolderPath", new System.IO.FileInfo(filePath).DirectoryName);
                }
                labelInfo.Text = $"Выбран для конвертации файл:\n{SelectedFiles.First()}";
                if (SelectedFiles.Count() > 0)
                {
                    buttonConvert.Enabled = true;
                    //путь к файлу сохраняем
                    string folderProf = new System.IO.FileInfo(SelectedFiles.First()).DirectoryName;
                    Profiles.CurrentProfile.FolderPath = folderProf;
                    LocalSettings.SetProfileValue(Profiles.CurrentProfile.Key, ProfileValueEnum.FolderPath, folderProf);
                }
                else
                {
                    buttonConvert.Enabled = false;
                }
            }

            // If the dialog is cancelled, an earlier selection still leads to the folder prompt.
            // With no selection at all, the method ends here.
            if (SelectedFiles == null || SelectedFiles.Length == 0)
            {
                return;
            }

            var goToFolder = MessageBox.Show($"Перейти к папке с выбранным файлом?", Constants.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (goToFolder == DialogResult.Yes)
            {
                // The /select switch opens Explorer with the chosen file highlighted.
                Process.Start("explorer.exe", "/select, \"" + SelectedFiles.First() + "\"");
            }
        }

        private async void ButtonConvert_ClickAsync(object sender, EventArgs e)
        {
            if (!ConvertIxsabex.CreateIxsabexClientXml(string.IsNullOrEmpty(LocalSettings.GetValue("ServicePath")) ? Constants.DefaultFolderPath : LocalSettings.GetValue("ServicePath")))
            {
                labelInfo.Text = "Не найден файл со  списком клиентов. Процесс конвертации не может быть произведен.";
                return;
            }

            labelInfo.Text = "Подождите, идет конвертация..";
            _logger.Info($"Начало конвертации в {((tabControlThing.SelectedTab == tabPageUpd) ? "УПД" : "УКД")} {SelectedFiles.Count()} файлов");

            // Repaints now so the wait message appears before the long work starts on the UI
            // thread.
            this.Refresh();

            // Disables every top-level button, including convert, so the handler cannot run again
            // during the awaits below.
            foreach (var item in this.Controls)
            {
                if (item is Button btn)
                {
                    btn.Enabled = false;
                }
            }

            var ixsabex = new ConvertIxsabex(SelectedFiles.First(),
                new ConvertParameter { MesurePack = checkBoxPacks.Checked, OzonData = checkBoxOzon.Checked });

            labelInfo.Text = "Идет чтение исходных данных ...";
            // Because Progress is created on the UI thread, converter messages are delivered back
            // on that thread, where they can update the label.
            var progress = new Progress<string>(message =>
            {
                labelInfo.Text = message;
            });

            Cursor.Current = Cursors.WaitCursor;
            if (tabControlThing.SelectedTab == tabPageUpd)
            {
                // The first checked option wins. If none is checked, None is passed on.
                var convertType = radioButtontTypeOne.Checked ? ConvertType.UpdSchfDop :
                                  radioButtonTypeTwo.Checked ? ConvertType.UpdDop :
                                  radioButtonMx1.Checked ? ConvertType.Mx1 :
                                  radioButtonMx3.Checked ? ConvertType.Mx3 :
                                  ConvertType.None;

                await ixsabex.BuildManyUpdAsync(progress, convertType);
            }
            else if (tabControlThing.SelectedTab == tabPageUkd)
            {
                if (radioButtonListFormUkd.Checked)
                {
                    await ixsabex.BuildListUkdAsync(progress);
                }
                else if (radioButtonPrintFormUkd.Checked)
                {
                    await ixsabex.BuildManyUkdAsync(progress);
                }
            }
            Cursor.Current = Cursors.Default;

            // Re-enables all buttons, including exit. The PreparedFiles assignment right after
            // this then sets exit's state from the result count, so keep this order.
            foreach (var item in this.Controls)
            {
                if (item is Button btn)
                {
                    btn.Enabled = true;
                }
            }

            PreparedFiles = ixsabex.PreparedFiles;
            // The output folder shown is the current profile's folder path.
            labelInfo.Text = $"Конвертация завершена. В папке {Classes.Profiles.CurrentProfile.FolderPath}\nсформировано документов: {PreparedFiles.Count()}.";
            if (PreparedFiles.Count > 0)
            {
                var goToFolder = MessageBox.Show($"Конвертация успешно завершена.\nСформировано документов: {PreparedFiles.Count}\nПерейти к папке со сформированными файлами?", Constants.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (goToFolder == DialogResult.Yes)
                {
                    // The list is non-empty here, so FirstOrDefault yields a real entry whose file
                    // is highlighted in Explorer.
                    Process.Start("explorer.exe", "/select, \"" + PreparedFiles.FirstOrDefault().file.FullName + "\"");
                }
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog with OK. The caller then reads
            // PreparedFiles.
            DialogResult = DialogResult.OK;
        }

        private void buttonCounteragent_Click(object sender, EventArgs e)
        {
            // The editor is shown modally and disposed when it closes.
            using (var editForm = new IxsabexXmlEditor())
            {
                editForm.ShowDialog();
            }
        }

        /// <summary>
        /// Only the pack option and the tab index are saved on close. The shipping document name
        /// and the invoice option are saved as soon as they change.
        /// </summary>
        private void IxsabexConvert_FormClosing(object sender, FormClosingEventArgs e)
        {
            LocalSettings.Instance.MeasurePack = checkBoxPacks.Checked;
            LocalSettings.Instance.TabcThingIndex = tabControlThing.SelectedIndex;
        }

        private void textBoxShippingDoc_TextChanged(object sender, EventArgs e)
        {
            LocalSettings.Instance.ShippingDocName = textBoxShippingDoc.Text;
        }

        private void checkBoxAddInvoice_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores calls whose sender is not a CheckBox.
            if (!(sender is CheckBox check))
            {
                return;
            }

            LocalSettings.Instance.AddInvoice = check.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns non-control components such as the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires its handlers. Convert and exit start
        /// disabled, and the first UPD and first UKD radio buttons start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IxsabexConvert));
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonFolder = new System.Windows.Forms.Button();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.toolTipButton = new System.Windows.Forms.ToolTip(this.components);
            this.buttonCounteragent = new System.Windows.Forms.Button();
            this.radioButtontTypeOne = new System.Windows.Forms.RadioButton();
            this.radioButtonTypeTwo = new System.Windows.Forms.RadioButton();
            this.checkBoxPacks = new System.Windows.Forms.CheckBox();
            this.groupBoxUpd = new System.Windows.Forms.GroupBox();
            this.radioButtonMx3 = new System.Windows.Forms.RadioButton();
            this.radioButtonMx1 = new System.Windows.Forms.RadioButton();
            this.checkBoxOzon = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonPrintFormUkd = new System.Windows.Forms.RadioButton();
            this.tabControlThing = new System.Windows.Forms.TabControl();
            this.tabPageUpd = new System.Windows.Forms.TabPage();
            this.groupBoxExtend = new System.Windows.Forms.GroupBox();
            this.textBoxShippingDoc = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPageUkd = new System.Windows.Forms.TabPage();
            this.radioButtonListFormUkd = new System.Windows.Forms.RadioButton();
            this.checkBoxAddInvoice = new System.Windows.Forms.CheckBox();
            this.groupBoxUpd.SuspendLayout();
            this.tabControlThing.SuspendLayout();
            this.tabPageUpd.SuspendLayout();
            this.groupBoxExtend.SuspendLayout();
            this.tabPageUkd.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(337, 70);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(285, 264);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "фывввв";
            // 
            // buttonFolder
            // 
            this.buttonFolder.Location = new System.Drawing.Point(432, 16);
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.Size = new System.Drawing.Size(104, 29);
            this.buttonFolder.TabIndex = 1;
            this.buttonFolder.Text = "Выбрать файл";
            this.buttonFolder.UseVisualStyleBackColor = true;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // buttonConvert
            // 
            this.buttonConvert.BackColor = System.Drawing.Color.Moccasin;
            this.buttonConvert.Enabled = false;
            this.buttonConvert.Location = new System.Drawing.Point(628, 12);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(118, 53);
            this.buttonConvert.TabIndex = 2;
            this.buttonConvert.Text = "Конвертировать";
            this.buttonConvert.UseVisualStyleBackColor = false;
            this.buttonConvert.Click += new System.EventHandler(this.ButtonConvert_ClickAsync);
            // 
            // buttonExit
            // 
            this.buttonExit.Enabled = false;
            this.buttonExit.Location = new System.Drawing.Point(628, 71);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(118, 29);
            this.buttonExit.TabIndex = 3;
            this.buttonExit.Text = "Перейти к отправке";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // toolTipButton
            // 
            this.toolTipButton.IsBalloon = true;
            // 
            // buttonCounteragent
            // 
            this.buttonCounteragent.Location = new System.Drawing.Point(628, 261);
            this.buttonCounteragent.Name = "buttonCounteragent";
            this.buttonCounteragent.Size = new System.Drawing.Size(118, 51);
            this.buttonCounteragent.TabIndex = 4;
            this.buttonCounteragent.Text = "Редактор информации для конвертации";
            this.buttonCounteragent.UseVisualStyleBackColor = true;
            this.buttonCounteragent.Click += new System.EventHandler(this.buttonCounteragent_Click);
            // 
            // radioButtontTypeOne
            // 
            this.radioButtontTypeOne.AutoSize = true;
            this.radioButtontTypeOne.Checked = true;
            this.radioButtontTypeOne.Location = new System.Drawing.Point(6, 18);
            this.radioButtontTypeOne.Name = "radioButtontTypeOne";
            this.radioButtontTypeOne.Size = new System.Drawing.Size(169, 17);
            this.radioButtontTypeOne.TabIndex = 6;
            this.radioButtontTypeOne.TabStop = true;
            this.radioButtontTypeOne.Text = "УПД со статусом СЧФДОП";
            this.radioButtontTypeOne.UseVisualStyleBackColor = true;
            // 
            // radioButtonTypeTwo
            // 
            this.radioButtonTypeTwo.AutoSize = true;
            this.radioButtonTypeTwo.Location = new System.Drawing.Point(6, 41);
            this.radioButtonTypeTwo.Name = "radioButtonTypeTwo";
            this.radioButtonTypeTwo.Size = new System.Drawing.Size(277, 17);
            this.radioButtonTypeTwo.TabIndex = 7;
            this.radioButtonTypeTwo.Text = "УПД со статусом ДОП (Передаточный документ)";
            this.radioButtonTypeTwo.UseVisualStyleBackColor = true;
            // 
            // checkBoxPacks
            // 
            this.checkBoxPacks.AutoSize = true;
            this.checkBoxPacks.Location = new System.Drawing.Point(15, 19);
            this.checkBoxPacks.Name = "checkBoxPacks";
            this.checkBoxPacks.Size = new System.Drawing.Size(235, 17);
            this.checkBoxPacks.TabIndex = 0;
            this.checkBoxPacks.Text = "Указывать упаковку как единицу товара";
            this.checkBoxPacks.UseVisualStyleBackColor = true;
            // 
            // groupBoxUpd
            // 
            this.groupBoxUpd.Controls.Add(this.radioButtonMx3);
            this.groupBoxUpd.Controls.Add(this.radioButtonMx1);
            this.groupBoxUpd.Controls.Add(this.radioButtontTypeOne);
            this.groupBoxUpd.Controls.Add(this.radioButtonTypeTwo);
            this.groupBoxUpd.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxUpd.Location = new System.Drawing.Point(3, 3);
            this.groupBoxUpd.Name = "groupBoxUpd";
            this.groupBoxUpd.Size = new System.Drawing.Size(317, 140);
            this.groupBoxUpd.TabIndex = 9;
            this.groupBoxUpd.TabStop = false;
            this.groupBoxUpd.Text = "Вид формируемого УПД";
            // 
            // radioButtonMx3
            // 
            this.radioButtonMx3.AutoSize = true;
            this.radioButtonMx3.Location = new System.Drawing.Point(6, 87);
            this.radioButtonMx3.Name = "radioButtonMx3";
            this.radioButtonMx3.Size = new System.Drawing.Size(90, 17);
            this.radioButtonMx3.TabIndex = 10;
            this.radioButtonMx3.Text = "Форма МХ-3";
            this.radioButtonMx3.UseVisualStyleBackColor = true;
            // 
            // radioButtonMx1
            // 
            this.radioButtonMx1.AutoSize = true;
            this.radioButtonMx1.Location = new System.Drawing.Point(6, 64);
            this.radioButtonMx1.Name = "radioButtonMx1";
            this.radioButtonMx1.Size = new System.Drawing.Size(90, 17);
            this.radioButtonMx1.TabIndex = 9;
            this.radioButtonMx1.Text = "Форма МХ-1";
            this.radioButtonMx1.UseVisualStyleBackColor = true;
            // 
            // checkBoxOzon
            // 
            this.checkBoxOzon.AutoSize = true;
            this.checkBoxOzon.Location = new System.Drawing.Point(15, 42);
            this.checkBoxOzon.Name = "checkBoxOzon";
            this.checkBoxOzon.Size = new System.Drawing.Size(198, 17);
            this.checkBoxOzon.TabIndex = 1;
            this.checkBoxOzon.Text = "Формировать сведения для Ozon";
            this.checkBoxOzon.UseVisualStyleBackColor = true;
            this.checkBoxOzon.Visible = false;
            // 
            // label1
            // 
            this.label1.Image = DiadocSender.Properties.Resources._2835255_arrow_right_forward_long_arrow_next_point_right_icon__2_;
            this.label1.Location = new System.Drawing.Point(365, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 41);
            this.label1.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.Image = DiadocSender.Properties.Resources._2835255_arrow_right_forward_long_arrow_next_point_right_icon__2_;
            this.label2.Location = new System.Drawing.Point(552, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 41);
            this.label2.TabIndex = 11;
            // 
            // radioButtonPrintFormUkd
            // 
            this.radioButtonPrintFormUkd.AutoSize = true;
            this.radioButtonPrintFormUkd.Location = new System.Drawing.Point(8, 46);
            this.radioButtonPrintFormUkd.Name = "radioButtonPrintFormUkd";
            this.radioButtonPrintFormUkd.Size = new System.Drawing.Size(152, 17);
            this.radioButtonPrintFormUkd.TabIndex = 11;
            this.radioButtonPrintFormUkd.Text = "УКД из печатной формы";
            this.radioButtonPrintFormUkd.UseVisualStyleBackColor = true;
            // 
            // tabControlThing
            // 
            this.tabControlThing.Controls.Add(this.tabPageUpd);
            this.tabControlThing.Controls.Add(this.tabPageUkd);
            this.tabControlThing.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControlThing.Location = new System.Drawing.Point(0, 0);
            this.tabControlThing.Name = "tabControlThing";
            this.tabControlThing.SelectedIndex = 0;
            this.tabControlThing.Size = new System.Drawing.Size(331, 343);
            this.tabControlThing.TabIndex = 13;
            // 
            // tabPageUpd
            // 
            this.tabPageUpd.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageUpd.Controls.Add(this.groupBoxExtend);
            this.tabPageUpd.Controls.Add(this.groupBoxUpd);
            this.tabPageUpd.Location = new System.Drawing.Point(4, 22);
            this.tabPageUpd.Name = "tabPageUpd";
            this.tabPageUpd.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUpd.Size = new System.Drawing.Size(323, 317);
            this.tabPageUpd.TabIndex = 0;
            this.tabPageUpd.Text = "Формировать УПД";
            // 
            // groupBoxExtend
            // 
            this.groupBoxExtend.Controls.Add(this.checkBoxAddInvoice);
            this.groupBoxExtend.Controls.Add(this.textBoxShippingDoc);
            this.groupBoxExtend.Controls.Add(this.label3);
            this.groupBoxExtend.Controls.Add(this.checkBoxOzon);
            this.groupBoxExtend.Controls.Add(this.checkBoxPacks);
            this.groupBoxExtend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxExtend.Location = new System.Drawing.Point(3, 143);
            this.groupBoxExtend.Name = "groupBoxExtend";
            this.groupBoxExtend.Size = new System.Drawing.Size(317, 171);
            this.groupBoxExtend.TabIndex = 10;
            this.groupBoxExtend.TabStop = false;
            this.groupBoxExtend.Text = "Дополнительно";
            // 
            // textBoxShippingDoc
            // 
            this.textBoxShippingDoc.Location = new System.Drawing.Point(12, 113);
            this.textBoxShippingDoc.Name = "textBoxShippingDoc";
            this.textBoxShippingDoc.Size = new System.Drawing.Size(296, 20);
            this.textBoxShippingDoc.TabIndex = 3;
            this.textBoxShippingDoc.TextChanged += new System.EventHandler(this.textBoxShippingDoc_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(203, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Наименование документа об отгрузке";
            // 
            // tabPageUkd
            // 
            this.tabPageUkd.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageUkd.Controls.Add(this.radioButtonListFormUkd);
            this.tabPageUkd.Controls.Add(this.radioButtonPrintFormUkd);
            this.tabPageUkd.Location = new System.Drawing.Point(4, 22);
            this.tabPageUkd.Name = "tabPageUkd";
            this.tabPageUkd.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUkd.Size = new System.Drawing.Size(323, 317);
            this.tabPageUkd.TabIndex = 1;
            this.tabPageUkd.Text = "Формировать УКД";
            // 
            // radioButtonListFormUkd
            // 
            this.radioButtonListFormUkd.AutoSize = true;
            this.radioButtonListFormUkd.Checked = true;
            this.radioButtonListFormUkd.Location = new System.Drawing.Point(8, 14);
            this.radioButtonListFormUkd.Name = "radioButtonListFormUkd";
            this.radioButtonListFormUkd.Size = new System.Drawing.Size(189, 17);
            this.radioButtonListFormUkd.TabIndex = 12;
            this.radioButtonListFormUkd.TabStop = true;
            this.radioButtonListFormUkd.Text = "УКД из списка в формате Excel";
            this.radioButtonListFormUkd.UseVisualStyleBackColor = true;
            // 
            // checkBoxAddInvoice
            // 
            this.checkBoxAddInvoice.AutoSize = true;
            this.checkBoxAddInvoice.Location = new System.Drawing.Point(15, 65);
            this.checkBoxAddInvoice.Name = "checkBoxAddInvoice";
            this.checkBoxAddInvoice.Size = new System.Drawing.Size(256, 17);
            this.checkBoxAddInvoice.TabIndex = 2;
            this.checkBoxAddInvoice.Text = "Формировать Счет к каждому УПД";
            this.checkBoxAddInvoice.UseVisualStyleBackColor = true;
            this.checkBoxAddInvoice.CheckedChanged += new System.EventHandler(this.checkBoxAddInvoice_CheckedChanged);
            // 
            // IxsabexConvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 343);
            this.Controls.Add(this.tabControlThing);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCounteragent);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.buttonFolder);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IxsabexConvert";
            this.Text = "Конвертация Excel-файла в УПД";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IxsabexConvert_FormClosing);
            this.groupBoxUpd.ResumeLayout(false);
            this.groupBoxUpd.PerformLayout();
            this.tabControlThing.ResumeLayout(false);
            this.tabPageUpd.ResumeLayout(false);
            this.groupBoxExtend.ResumeLayout(false);
            this.groupBoxExtend.PerformLayout();
            this.tabPageUkd.ResumeLayout(false);
            this.tabPageUkd.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
