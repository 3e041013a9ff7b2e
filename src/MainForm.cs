/*
 * Main window that connects to Diadoc, builds the sender and counterparty panels, and hands
 * converted files to the sending control. On Shown the form hides, awaits FillAsync and shows
 * itself again unless it was closed. FillAsync initializes the API with innValue, loads
 * organizations through Boxes, rebuilds flowPanelOne and panelTakeOff, sets menu visibility and
 * license state, and in automatic mode runs AutomaticSend and closes the form. The second
 * constructor sets innValue and AutomaticSend, which replace some message boxes with log entries
 * and skip the closing prompt. Background sending keeps one timer per selected watch row in
 * timerList, and that list also decides whether minimizing hides the form to the tray.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DiadocSender.BackgrouindSend;
using DiadocSender.Classes;
using DiadocSender.FileProccecing;
using DiadocSender.Forms;
using DiadocSender.Forms.ConvertForms;
using DiadocSender.Special;
using NLog;
using NLog.Targets;
using LocalSettings = DiadocSender.Special.LocalSettings;
using Properties = DiadocSender.Special.Properties;
using Utilities = DiadocSender.Classes.Utilities;
using Timer = System.Threading.Timer;
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Events;
using Diadoc.Api.Proto.Invoicing;

#endregion

namespace DiadocSender
{
    /// <summary>
    /// Основная форма программы
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Watchman timers for background sending; created on the first check change, and a
        /// non-empty list is what lets MainForm_Resize hide the form to the tray.
        /// </summary>
        private List<Timer> timerList;
        /// <summary>
        /// Backing field toggled by toolStripButton2_Click, which also copies it into
        /// Properties.EnableSend.
        /// </summary>
        private bool enabledSend;
        /// <summary>
        /// Certificate INN passed to InitApiAsync; set by the automatic-mode constructor and reset
        /// to empty by the manual authorization menu item.
        /// </summary>
        private string innValue;


        /// <summary>
        /// Reads and writes the field directly; setting it here does not update
        /// Properties.EnableSend or any button colour, unlike toolStripButton2_Click.
        /// </summary>
        public bool EnabledSend
        {
            get => enabledSend;
            set => enabledSend = value;
        }

        /// <summary>
        /// Признак автоматического режима пуска программы
        /// </summary>
        bool AutomaticSend { get; set; }



        /// <summary>
        /// Форма для ручной отправки файлов в Диадок
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            _logger.Info("Cтарт программы");
            toolTip1.SetToolTip(buttonOrgSpead, @"Показывает/скрывает панель организаций");
            toolTip1.SetToolTip(buttonCounterSpread, @"Показывает/скрывает панель контрагентов");
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            Text += $@", версия {version.Major}.{version.Minor}.{version.Build}";
            // The version suffix in the title is applied only by this constructor, not by the
            // automatic-mode one.
            InitBooleanLocalSettings();
        }

        /// <summary>
        /// Конструктор для для автоматической загрузки файлов в Диадок по данным менеджера.
        /// </summary>
        /// <param name="innValue">исходный ИНН сертификата</param>
        public MainForm(string innValue)
        {
            // Automatic mode sets no tooltips; innValue and AutomaticSend are stored before
            // FillAsync runs from the Shown handler.
            InitializeComponent();
            this.innValue = innValue;
            _logger.Info("Cтарт программы в режиме автоматической передачи файлов с сертификатом ИНН: " + innValue);
            this.AutomaticSend = true;
            InitBooleanLocalSettings();
            Visible = false;
        }

        /// <summary>
        /// Can run more than once (Shown and the authorization menu item), so every branch that
        /// builds controls first clears both panels instead of appending to earlier content.
        /// </summary>
        private async Task FillAsync()
        {
            _logger.Info(@"Версия программы: " + Assembly.GetExecutingAssembly().GetName().Version);
            string environmentInfo = string.Format(@"Машина - {0}; Юзер - {1}; ОС версия - {2}; Папка - {3}; Домен - {4};", Environment.MachineName, Environment.UserName,
                Environment.OSVersion, Environment.CurrentDirectory, Environment.UserDomainName);
            _logger.Info(environmentInfo);
            // On a failed init both panels are emptied so controls from an earlier successful fill
            // do not stay on screen, and nothing further, including automatic sending, happens.
            if (!await ApiClass.CurrentApi.InitApiAsync(innValue))
            {
                toolStripLabelStatus.Text = ApiClass.CurrentApi.ConnectStatus;
                flowPanelOne.Controls.Clear();
                panelTakeOff.Controls.Clear();
                _logger.Info(@"Работа в режиме отсутствия инициализации в системе Диадок");
                return;
            }
            toolStripLabelStatus.Text = ApiClass.CurrentApi.ConnectStatus;
            Boxes boxes = new Boxes();
            // When the organization list cannot be loaded, manual mode shows an error and
            // automatic mode only logs it; either way the method returns before AutomaticSend, so
            // in automatic mode the form is not closed here.
            if (!boxes.GetOrganization())
            {
                if (!AutomaticSend)
                {
                    MessageBox.Show(@"Ошибка получения списка предприятий сертификата", Constants.ProgramName, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    _logger.Error(@"Ошибка получения списка предприятий сертификата");
                }
                return;
            }
            // With an empty organization list the null-conditional call logs only the word
            // "получен".
            _logger.Info(Boxes.MyOrganizations.Organizations.FirstOrDefault()?.FullName + @" получен");
            // This warning and the settings dialog are shown in both modes; unlike the
            // organization error, automatic mode does not replace them with a log entry.
            if (!LocalSettings.IsAppSetting())
            {
                MessageBox.Show(@"Не заполнены настройки программы. Будет запущен диалог заполнения настроек.", Constants.ProgramName, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                OptionsForm options = new OptionsForm();
                options.ShowDialog();
            }

            flowPanelOne.Controls.Clear();
            panelTakeOff.Controls.Clear();

            // The "Отправители" header is added first, so it stays at the top of the flow panel
            // above the organization controls.
            Panel panelLabel = new Panel() { Size = new Size(189, 22), BackColor = Color.Ivory };
            panelLabel.Controls.Add(new Label()
            {
                Text = @"Отправители",
                Width = panelLabel.Width - 2,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(Font, FontStyle.Underline)
            });
            flowPanelOne.Controls.Add(panelLabel);
            _logger.Info(@"Версия Net Framework: " + GetDotNetVersion.Get45PlusFromRegistry());
            // Several organizations: each gets an OrganizationControl and no SenderFilesControl is
            // created in this branch. With zero organizations neither branch runs and only the
            // header remains.
            if (Boxes.MyOrganizations != null && Boxes.MyOrganizations.Organizations.Count > 1)
            {
                panelOrg.Width = 220;

                // Sorts the shared Boxes.MyOrganizations list in place by FullName using
                // culture-sensitive string comparison, so later readers of that list see the
                // sorted order.
                Boxes.MyOrganizations.Organizations.Sort(delegate (Diadoc.Api.Proto.Organization x, Diadoc.Api.Proto.Organization y)
                {
                    return x.FullName.CompareTo(y.FullName);
                });
                foreach (Diadoc.Api.Proto.Organization organization in Boxes.MyOrganizations.Organizations)
                {
                    OrganizationControl newControlOrg = new OrganizationControl(organization) { Parent = this };
                    flowPanelOne.Controls.Add(newControlOrg);
                }
            }
            else if (Boxes.MyOrganizations != null && Boxes.MyOrganizations.Organizations.Count == 1)
            {
                // Single organization: the organization panel is collapsed to 1 px and the sending
                // control is created directly, with its counterparty count shown in the status
                // bar.
                panelOrg.Width = 1;
                OrganizationControl control = new OrganizationControl(Boxes.MyOrganizations.Organizations.FirstOrDefault())
                {
                    Parent = this
                };
                flowPanelOne.Controls.Add(control);
                SenderFilesControl filesControl = new SenderFilesControl(Boxes.MyOrganizations.Organizations.FirstOrDefault());
                panelTakeOff.Controls.Add(filesControl);
                toolStripStatusLabelCounterCount.Text = $@"Всего контрагентов: {filesControl.CounterAgents.Count}";
            }
            // Visibility is decided by the current profile's certificate INN, not by innValue.
            MenuItemsVisibility(Profiles.CurrentProfile.CertificateInn);
            // Включить лампочку
            toolStripStatusLabelApiKey.Visible = (ApiClass.CurrentClientId == "CLIENT_ID_PLACEHOLDER");
            // Shows the "new version" label when Utilities.UpdateCheck reports true.
            toolStripStatusLabelNewVersion.Visible = Utilities.UpdateCheck();

            if (Boxes.MyOrganizations != null)
            {
                // The INN read from the certificate is only logged; the license check below uses
                // Profiles.CurrentProfile.CertificateInn instead.
                string inn = CertificateHelper.GetSertificateSubjectInn(ApiClass.CurrentApi.Certificate);
                if (!string.IsNullOrEmpty(inn))
                {
                    _logger.Info($@"ИНН сертификата: {inn}");

                }
                else
                {
                    _logger.Error($@"Проблема с ИНН выбранного сертификата");
                }
                // Checks the profile's own INN first, then every stored profile with the same
                // CertificateInn by its ParentCertificateInn. Example: own INN inactive, a
                // matching profile's parent INN active, so isLicence becomes true.
                bool isLicence = Clientage.IsActive(Profiles.CurrentProfile.CertificateInn, DateTime.Now);

                if (!isLicence)
                {
                    isLicence = Special.LocalSettings.GetProfileList().Where(w => w.CertificateInn == Profiles.CurrentProfile.CertificateInn).Select(s => s.ParentCertificateInn).ToArray().Any(a => Clientage.IsActive(a, DateTime.Now));
                }
                // In automatic mode the warning is not shown and IsCertificate is left unchanged.
                if (!AutomaticSend)
                {
                    if (!isLicence)
                    {
                        MessageBox.Show(
                            "Отсутствует лицензия или закончился лицензионный период работы с программой.\nДля получения лицензионного файла нужно обратиться в службу поддержки программы.",
                            @"Предупреждение",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                    Profiles.CurrentProfile.IsCertificate = isLicence;
                    _logger.Info($@"Разрешение на использование программой для клиента с ИНН {Profiles.CurrentProfile.CertificateInn}: {isLicence}");
                }
            }
            _logger.Info(@"Au - " + AutomaticSend);
            // After sending, Close runs while AutomaticSend is still true, so MainForm_FormClosing
            // does not ask for confirmation.
            if (AutomaticSend)
            {
                AutomaticSend automaticSend = new AutomaticSend();
                await automaticSend.DoSendAsync();
                Close();
            }
        }

        /// <summary>
        /// Items are only switched on here; nothing in this method hides them again on a later
        /// FillAsync.
        /// </summary>
        private void MenuItemsVisibility(string inn)
        {
            if (inn == @"7709354370"
                || Constants.NativeInn.Contains(inn))
            {
                fumigatorToolStripMenuItem.Visible = true;
            }
            // This condition verifies the license file for a fixed INN rather than comparing the
            // inn argument, so the two items can appear whatever profile is current unless the
            // second part applies.
            if (Clientage.VerifyLicenseXmlFile(@"7709354370", DateTime.Now)
                || Constants.NativeInn.Contains(inn))
            {
                ixsabexToolStripMenuItem.Visible = true;
                toolStripMenuItemIxsabexClient.Visible = true;
            }
        }
        /// <summary>
        /// Формирование документа торг12
        /// </summary>
        public static GeneratedFile GenerateTorg12SellerTitle()
        {
            // Builds seller-title info with fixed document and grounds numbers and an empty
            // participant; returns null when ApiClass.CurrentApi.Api is null.
            var info = new Torg12SellerTitleInfo
            {
                DocumentNumber = "0",
                Grounds = new Grounds
                {
                    DocumentNumber = "9"
                },
                SellerDocflowParticipant = new DocflowParticipant()
            };

            return ApiClass.CurrentApi.Api?.GenerateTorg12XmlForSeller(ApiClass.CurrentApi.AuthTokenCert, info);
        }

        /// <summary>
        /// Отправка документа торг12
        /// </summary>
        public static void SendTorg12SellerTitle()
        {
            // Stops when generation returned null; otherwise signs the generated content with the
            // certificate read by ReadCertContent and posts it as one Torg12 seller title. The
            // PostMessage result is not used.
            var generatedTorg12Seller = GenerateTorg12SellerTitle();
            if (generatedTorg12Seller == null)
                return;
            var xmlTorg12Seller = new XmlDocumentAttachment
            {
                SignedContent = new SignedContent
                {
                    Content = generatedTorg12Seller.Content,
                    Signature = ApiClass.CurrentApi.Crypt.Sign(generatedTorg12Seller.Content, ApiClass.CurrentApi.ReadCertContent())
                }
            };

            var messageToPost = new MessageToPost
            {
                FromBoxId = "идентификатор ящика продавца",
                ToBoxId = "идентификатор ящика покупателя",
                XmlTorg12SellerTitles = {xmlTorg12Seller},
            };

            ApiClass.CurrentApi.Api?.PostMessage(ApiClass.CurrentApi.AuthTokenCert, messageToPost);
        }

        internal readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();

        private void toolStripButtonOption_Click(object sender, EventArgs e)
        {
            OptionsForm frm = new OptionsForm();
            frm.ShowDialog();
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Hides to the tray only while at least one background timer exists; with timerList null
        /// or empty the null-conditional comparison is false and the form minimizes normally.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                if (timerList?.Count > 0)
                {
                    Hide();
                    notifyIconMain.ShowBalloonTip(500);
                    notifyIconMain.Visible = true;
                }
            }
        }

        /// <summary>
        /// Restores from the tray and hides the tray icon again, reversing MainForm_Resize.
        /// </summary>
        private void notifyIconMain_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            notifyIconMain.Visible = false;
        }

        private void tsbSendBackground_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The Checked state disposes all timers and the Unchecked state starts them. Each start
        /// creates one timer per watch row with GetSend set, for example three such rows give "(3)"
        /// in the text. The designer makes the button start checked.
        /// </summary>
        private void tsbSendBackground_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripButton item = sender as ToolStripButton;
            if (timerList == null)
            {
                timerList = new List<Timer>();
            }
            if (item.CheckState == CheckState.Checked)
            {
                foreach (Timer timer in timerList)
                {
                    // Disposing each timer before clearing the list stops its callbacks, not just
                    // the reference kept here.
                    timer.Dispose();
                }
                timerList.Clear();
                item.Text = @"Фоновая отправка остановлена";
            }
            else
            {
                foreach (WatchManRow row in LocalSettings.GetWatchManList().Where(w => w.GetSend))
                {
                    timerList.Add(Watchman.InitTimer(row));
                }
                item.Text = $@"Фоновая отправка запущена ({timerList.Count})";
            }
        }

        /// <summary>
        /// Flips enabledSend, shows the button text grey while sending is off, and stores the flag
        /// in Properties.EnableSend.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            enabledSend = !enabledSend;
            (sender as ToolStripButton).ForeColor = enabledSend ? SystemColors.ControlText : SystemColors.ControlDark;
            Special.Properties.EnableSend = enabledSend;
        }

        private void toolStripButtonLog_Click(object sender, EventArgs e)
        {
            // Renders the NLog "logfile" target's file name layout with the current time, so a
            // date-based name resolves to today's file, then opens Explorer with that file
            // selected.
            FileTarget target = (FileTarget)_logger.Factory.Configuration.FindTargetByName(@"logfile");
            LogEventInfo logEventInfo = new LogEventInfo { TimeStamp = DateTime.Now };
            FileInfo logFile = new FileInfo(target.FileName.Render(logEventInfo));

            Process.Start(@"explorer.exe", @"/select, " + "\"" + logFile.FullName + "\"");
        }

        private void toolStripButtonDiadoc_Click(object sender, EventArgs e)
        {
            Process.Start(@"https://diadoc.kontur.ru/?from=desktop");
        }

        /// <summary>
        /// Double-clicking the splitter collapses the organization panel to 1 px;
        /// buttonOrgSpead_Click can widen it again.
        /// </summary>
        private void splitter1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            panelOrg.Width = 1;
        }

        private async void MainForm_ShownAsync(object sender, EventArgs e)
        {
            // Shown is meant to run once; Mono raises it again on the Show() below.
            Shown -= MainForm_ShownAsync;
            // The form stays hidden while FillAsync rebuilds the panels. In automatic mode FillAsync
            // may already have closed it.
            Hide();
            await FillAsync();
            if (!IsDisposed) Show();
        }

        /// <summary>
        /// Manual re-authorization: innValue is cleared so InitApiAsync gets an empty string, and
        /// AutomaticSend is turned off so this fill neither sends automatically nor closes the
        /// form, and closing later asks for confirmation.
        /// </summary>
        private async void toolStripMenuItemInitApi_ClickAsync(object sender, EventArgs e)
        {
            innValue = string.Empty;
            AutomaticSend = false;
            await FillAsync();
        }

        /// <summary>
        /// Any width under 100 px counts as collapsed: 1 becomes 230, while 230 or the 220 set by
        /// FillAsync becomes 1.
        /// </summary>
        private void buttonOrgSpead_Click(object sender, EventArgs e)
        {
            if (panelOrg.Width < 100)
            {
                panelOrg.Width = 230;
            }
            else
            {
                panelOrg.Width = 1;
            }
        }

        /// <summary>
        /// Searches all nested controls for a Panel named "panelCounters" and toggles it with the
        /// same 100 px rule; if none is found nothing happens.
        /// </summary>
        private void buttonCounterSpread_Click(object sender, EventArgs e)
        {
            if (Controls.Find(@"panelCounters", true).FirstOrDefault() is Panel panel)
            {
                if (panel.Width < 100)
                {
                    panel.Width = 230;
                }
                else
                {
                    panel.Width = 1;
                }
            }
        }

        /// <summary>
        /// Converted files are passed on only when the dialog returns OK and produced at least one
        /// file.
        /// </summary>
        private void toolStripMenuItemUpd_Click(object sender, EventArgs e)
        {
            DemoConvertUpd form = new DemoConvertUpd();
            DialogResult res = form.ShowDialog();
            List<FileInfo> preparedFiles = form.PreparedFiles;
            if ((res == DialogResult.OK) && (preparedFiles.Count > 0))
            {
                JumpToSend(preparedFiles);
            }
        }

        private void toolStripMenuItemGuch_Click(object sender, EventArgs e)
        {
            ConvertGuch form = new ConvertGuch();
            DialogResult res = form.ShowDialog();
            List<FileInfo> preparedFiles = form.PreparedFiles;
            if ((preparedFiles?.Count > 0) && (res == DialogResult.OK))
            {
                JumpToSend(preparedFiles);
            }
        }



        /// <summary>
        /// Manual mode asks for confirmation with "No" as the default button; answering No cancels
        /// the close. Automatic mode closes without asking.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!AutomaticSend)
            {
                if (MessageBox.Show(@"Завершить работу программы?", Constants.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    _logger.Info($@"Завершение работы программы ({e.CloseReason})");
                }
                else { e.Cancel = true; }
            }
        }

        private void toolStripMenuItemSfact_Click(object sender, EventArgs e)
        {
            BelreRaFileConvert form = new BelreRaFileConvert();
            DialogResult res = form.ShowDialog();
            List<FileInfo> preparedFiles = form.PreparedFiles;
            if ((preparedFiles?.Count > 0) && (res == DialogResult.OK))
            {
                JumpToSend(preparedFiles);
            }
        }

        /// <summary>
        /// Takes the first UserControl named "SenderFilesControl" found among all nested controls
        /// of the form; the send mode defaults to Standard for every converter except Ixsabex.
        /// </summary>
        private void JumpToSend(List<FileInfo> preparedFiles, UpdSendMode updSendMode = UpdSendMode.Standard)
        {
            SenderFilesControl senderFilesControl = (SenderFilesControl)this.GetAllControls<UserControl>().FirstOrDefault(
                f => f.Name == "SenderFilesControl");
            if (senderFilesControl != null)
            {
                senderFilesControl.RemoteAppendFiles(preparedFiles, updSendMode);
            }
            else
            {
                MessageBox.Show(@"Не выбран отправитель", @"Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void fumigatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FumigatorConvert form = new FumigatorConvert();
            DialogResult res = form.ShowDialog();
            List<FileInfo> preparedFiles = form.PreparedFiles;
            if ((preparedFiles?.Count > 0) && (res == DialogResult.OK))
            {
                JumpToSend(preparedFiles);
            }
        }

        private void ixsabexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IxsabexConvert form = new IxsabexConvert();
            DialogResult res = form.ShowDialog();
            // Ixsabex returns file and mode pairs; all files are sent with the first distinct
            // mode, so when modes differ the later ones are not used. An empty list yields the
            // enum's default value but sends nothing.
            List<FileInfo> preparedFiles = form.PreparedFiles.Select(s => s.Item1).ToList();
            UpdSendMode updSendMode = form.PreparedFiles.Select(s => s.Item2).Distinct().FirstOrDefault();
            if ((preparedFiles?.Count > 0) && (res == DialogResult.OK))
            {
                JumpToSend(preparedFiles, updSendMode);
            }
        }

        private void toolStripMenuItemAbout_Click(object sender, EventArgs e) => new AboutForm().ShowDialog();

        private void toolStripMenuItemLicense_Click(object sender, EventArgs e) => new License().ShowDialog();


        private void toolStripMenuItemXsd_Click(object sender, EventArgs e) => new XsdValidateForm().ShowDialog();

        private void ToolStripMenuItemCertCheck_Click(object sender, EventArgs e)
        {
            MessageBox.Show(@"В разработке");
        }

        /// <summary>
        /// Called by both constructors before FillAsync; writes "False" for each of the five keys
        /// only when its value is missing or empty, leaving existing values unchanged.
        /// </summary>
        private void InitBooleanLocalSettings()
        {
            if (string.IsNullOrEmpty(LocalSettings.GetValue(@"ReadInnInText")))
            {
                LocalSettings.SetValue(@"ReadInnInText", @"False");
            }
            if (string.IsNullOrEmpty(LocalSettings.GetValue(@"SubdirLook")))
            {
                LocalSettings.SetValue(@"SubdirLook", @"False");
            }
            if (string.IsNullOrEmpty(LocalSettings.GetValue(@"SendZip")))
            {
                LocalSettings.SetValue(@"SendZip", @"False");
            }
            if (string.IsNullOrEmpty(LocalSettings.GetValue(@"Transform820")))
            {
                LocalSettings.SetValue(@"Transform820", @"False");
            }
            if (string.IsNullOrEmpty(LocalSettings.GetValue(@"UpdFromXls")))
            {
                LocalSettings.SetValue(@"UpdFromXls", @"False");
            }
        }

        private void toolStripMenuItemIxsabexClient_Click(object sender, EventArgs e)
        {
            // The editor saves only into an existing file, so it is created first, as the converter does.
            FileProccecing.ConversionFormat.ConvertIxsabex.CreateIxsabexClientXml(string.IsNullOrEmpty(LocalSettings.GetValue("ServicePath")) ? Constants.DefaultFolderPath : LocalSettings.GetValue("ServicePath"));
            // The using block disposes the editor once its modal dialog closes.
            using (var editor = new IxsabexXmlEditor())
                editor.ShowDialog();
        }
    }
}
