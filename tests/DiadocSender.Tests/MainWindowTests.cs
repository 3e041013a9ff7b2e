/*
 * Tests the main window's screens inside a real WinForms message loop: the sending screen, the
 * organization picker, the reconciliation-acts dialog, the licence dialog, the schema check form
 * and the log button. RunOnForm hosts a control on a form and runs an async job there. A timer
 * hands every other window that opens to a per-test callback, which answers it or fails the test.
 * Most tests first build a service with StandIn and sign in, so that Boxes.MyOrganizations holds
 * the organizations the screens read. Results are then checked on screen (grid rows, labels,
 * message text), in StandIn.Messages and on disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using DiadocSender.Classes;
using DiadocSender.Forms;
using DiadocSender.Forms.CustomerRegime;
using DiadocSender.Special;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;
using Control = System.Windows.Forms.Control;
using Timer = System.Windows.Forms.Timer;

namespace DiadocSender.Tests
{
    /// <summary>The main window's screens: manual sending, reconciliation acts, schema check.</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Taxpayer numbers of the four organizations. File names and act texts below embed them,
        /// and the screens match each file to a counteragent by them.
        /// </summary>
        private const string Alfa = "7701123451", Beta = "7718987650", Gamma = "5027001120", Delta = "7810003450";

        /// <summary>Alfa with counteragents Beta and Gamma, signed in as Alfa; returns the service folder.</summary>
        private static DirectoryInfo SignInAlfa()
        {
            // Alfa lists Beta and Gamma as its counteragents, while Beta and Gamma list none. Alfa
            // therefore shows two counteragents on its sending screen.
            var service = StandIn.NewService(100, StandIn.Org(Alfa, "770101001", "ООО Альфа", Beta, Gamma),
                StandIn.Org(Beta, "771801001", "ООО Бета"), StandIn.Org(Gamma, "502701001", "ООО Гамма"));
            StandIn.SignIn(Alfa);
            // Must follow SignIn. It fills Boxes.MyOrganizations, which the tests read through
            // Organizations[0].
            new Boxes().GetOrganization();
            return service;
        }

        /// <summary>
        /// Shows the control on a form and runs the job in its message loop; every other window
        /// that opens meanwhile (dialogs, message boxes) is handed to answer, and one it does not
        /// answer fails the test. Gives up after a minute instead of hanging. The form closes only
        /// once no window seen is in its modal loop: Mono's Application.Run does not return when its
        /// form is closed from a nested loop (a message box closed but not yet returned).
        /// </summary>
        private static void RunOnForm(Control control, Func<Task> job, Func<Form, bool> answer)
        {
            TestEnvironment.MarshalToThisThread();
            var form = new Form { Size = new Size(1100, 600) };
            form.Controls.Add(control);
            // Shared between the timer tick and the Shown handler, which both run on the UI
            // thread. Each `error ?? ...` keeps the first failure and drops later ones.
            Exception error = null;
            var done = false;
            // Every window handed to answer is added here, the same one again on each tick it
            // stays open. The close check below reads its Modal flags.
            var seen = new List<Form>();
            var started = DateTime.Now;
            // A Windows Forms timer fires on whatever message loop is running, nested modal loops
            // included. So it keeps answering while the job is blocked behind a dialog.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Snapshotted with ToList because answer may close windows and change OpenForms. A
                // window left open is handed over again every 200 ms, so callbacks use Tag to act
                // only once.
                foreach (var window in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
                {
                    seen.Add(window);
                    // Only the first refused window becomes the error. Its text carries the title,
                    // any message box text and the text of all its text boxes, to show what the
                    // window was asking.
                    if (!answer(window))
                        error = error ?? new InvalidOperationException($"Окно {window.Text}: {MessageText(window)} " +
                            string.Join(" ", window.GetAllControls<TextBox>().Select(t => t.Text)));
                }
                // Measured from when the helper started. A job that waits forever for a message
                // that never comes fails here after 60 seconds.
                if (error == null && DateTime.Now - started > TimeSpan.FromMinutes(1))
                    error = new TimeoutException("Окно не закрылось");
                // After a failure every other window is closed so that nested modal loops unwind
                // and Application.Run can return.
                if (error != null)
                    foreach (var window in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                        window.Close();
                // The host form closes only when the job has finished or failed and no window ever
                // seen is still modal. Otherwise Application.Run would not return.
                if ((done || error != null) && seen.All(w => !w.Modal))
                    form.Close();
            };
            // The job starts on Shown, so the controls already have handles when it calls into
            // them. The timer starts before the first await.
            form.Shown += async (s, e) =>
            {
                timer.Start();
                try { await job(); }
                catch (Exception ex) { error = error ?? ex; }
                done = true;
            };
            // Blocks until the host form closes, running the timer and the job's continuations on
            // this thread.
            Application.Run(form);
            timer.Dispose();
            // Rethrows the first failure with its original stack trace, so the test reports where
            // it really happened.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Searches all descendants. Single throws when the name is missing or appears more than
        /// once, which also fails the test.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control =>
            (T)parent.Controls.Find(name, true).Single();

        /// <summary>The text of a message box (Mono's message box form keeps it in msgbox_text).</summary>
        private static string MessageText(Form window) =>
            window.GetType().Name == "MessageBoxForm"
                ? (string)window.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)
                : null;

        /// <summary>Answers Mono's open-file dialog with the given file name text.</summary>
        private static void OpenInFileDialog(Form window, string fileNames)
        {
            // Picks the editable combo box whose type is exactly ComboBox, which is where the file
            // name text is typed. The text may hold several quoted names.
            window.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileNames;
            window.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
        }

        /// <summary>
        /// Each grid row as four formatted strings: file name, recipient, status and the checked
        /// state as "True" or "False".
        /// </summary>
        private static List<string[]> Rows(Control control) =>
            Find<DataGridView>(control, "dataGridViewFiles").Rows.Cast<DataGridViewRow>()
                .Select(r => new[] { "columnFileName", "columnRecipient", "columnStatus", "columnIsChecked" }
                    .Select(c => Convert.ToString(r.Cells[c].FormattedValue)).ToArray()).ToList();

        [Fact]
        public void ManualSendingSendsEachFileToTheCheckedCounteragentInItsName()
        {
            var service = SignInAlfa();
            var folder = TestEnvironment.NewFolder("send").FullName;
            var names = new[] { $"Письмо {Beta}.txt", $"Письмо {Gamma}.txt", "Прочее.txt" };
            var later = $"Счет {Beta}.txt";
            foreach (var name in names)
                File.WriteAllText(Path.Combine(folder, name), "Текст " + name);
            // Alfa is the only own organization in this service, so index 0 is Alfa.
            var control = new SenderFilesControl(Boxes.MyOrganizations.Organizations[0]);
            string message = null;

            RunOnForm(control, async () =>
            {
                Assert.Equal(2, control.CounterAgents.Count);
                // Gamma is unchecked: the user limits the recipients to Beta.
                var counters = Find<CheckedListBox>(control, "checkedListBoxCounters");
                counters.SetItemChecked(control.CounterAgents.FindIndex(c => c.Organization.Inn == Gamma), false);

                // Beta's letter gets Beta as recipient. Gamma's letter does not, because Gamma is
                // unchecked. The third name carries no taxpayer number, so it gets no recipient
                // either.
                await control.RemoteAppendFiles(names.Select(n => new FileInfo(Path.Combine(folder, n))).ToList(), UpdSendMode.Standard);

                Assert.Equal(new[]
                {
                    new[] { names[0], "ООО Бета", "Готов к отправке", "True" },
                    new[] { names[1], "", "Не определен получатель", "False" },
                    new[] { names[2], "", "Не определен получатель", "False" },
                }, Rows(control));

                Find<Button>(control, "buttonSend").PerformClick();
                // message is set by the window callback when the result box appears. Task.Delay
                // yields to the loop so the timer can run.
                while (message == null)
                    await Task.Delay(100);
                Assert.Equal("Отправлен", Rows(control)[0][2]);
                // Only one of the three rows was checked, so one file is counted and sent.
                Assert.Equal("Отмечено к отправке: 1\nОтправлено: 1\nНе удалось отправить: 0", message);

                // A second send on the same screen covers only the file added since.
                File.WriteAllText(Path.Combine(folder, later), "Текст");
                await control.RemoteAppendFiles(new List<FileInfo> { new FileInfo(Path.Combine(folder, later)) }, UpdSendMode.Standard);
                // Reset so that this wait ends only on the second send's message, not on the first
                // one.
                message = null;
                Find<Button>(control, "buttonSend").PerformClick();
                while (message == null)
                    await Task.Delay(100);
            }, window =>
            {
                message = MessageText(window);
                window.Close();
                return message != null;
            });

            // The second summary also counts a single file. The file sent first was therefore not
            // sent again.
            Assert.Equal("Отмечено к отправке: 1\nОтправлено: 1\nНе удалось отправить: 0", message);
            var stored = StandIn.Messages(service);
            // Ordinal ordering keeps the comparison independent of culture. Both sends are stored,
            // each naming its file.
            Assert.Equal(new[] { names[0], later }, stored.Select(xml => (string)xml.Element("Entity").Attribute("FileName")).OrderBy(n => n, StringComparer.Ordinal));
            Assert.All(stored, xml => Assert.Equal(StandIn.BoxId(Alfa) + " " + StandIn.BoxId(Beta),
                (string)xml.Element("Sender").Attribute("BoxId") + " " + (string)xml.Element("Recipient").Attribute("BoxId")));
            // Day folders use ddMMyyyy. The sent letter ends up under Отправлено and the
            // unaddressed Gamma letter under Не отправлено.
            var day = DateTime.Now.ToString("ddMMyyyy");
            Assert.True(File.Exists(Path.Combine(folder, "Отправлено", day, names[0])));
            Assert.True(File.Exists(Path.Combine(folder, "Не отправлено", day, names[1])));
        }

        [Fact]
        public void ChosenOrganizationReplacesTheSendingScreenAndCountsItsCounteragents()
        {
            // Delta's only counteragent is Beta. The Certificate with Alfa's number lets Alfa's
            // sign-in see Delta as well, giving the two organizations asserted below.
            var second = StandIn.Org(Delta, "781001001", "ООО Дельта", Beta);
            second.Add(new XElement("Certificate", new XAttribute("Inn", Alfa)));
            StandIn.NewService(100, StandIn.Org(Alfa, "770101001", "ООО Альфа", Beta, Gamma), second,
                StandIn.Org(Beta, "771801001", "ООО Бета"), StandIn.Org(Gamma, "502701001", "ООО Гамма"));
            StandIn.SignIn(Alfa);
            new Boxes().GetOrganization();
            // The parts of the main window that the control finds by name.
            var panelTakeOff = new Panel { Name = "panelTakeOff", Dock = DockStyle.Fill };
            var flowPanelOne = new FlowLayoutPanel { Name = "flowPanelOne", Dock = DockStyle.Left, Width = 220 };
            var counterCount = new ToolStripStatusLabel { Name = "toolStripStatusLabelCounterCount" };
            var statusStrip = new StatusStrip { Name = "statusStripFirst" };
            statusStrip.Items.Add(counterCount);
            var buttonCounterSpread = new Button { Name = "buttonCounterSpread", Enabled = false, Dock = DockStyle.Top };
            var host = new Panel { Dock = DockStyle.Fill };
            host.Controls.AddRange(new Control[] { panelTakeOff, flowPanelOne, statusStrip, buttonCounterSpread });
            // OnClick is protected, so the click is raised through reflection.
            var click = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);

            RunOnForm(host, async () =>
            {
                foreach (var organization in Boxes.MyOrganizations.Organizations)
                    flowPanelOne.Controls.Add(new OrganizationControl(organization) { Parent = host.FindForm() });
                var controls = flowPanelOne.Controls.OfType<OrganizationControl>().ToList();
                Assert.Equal(2, controls.Count);

                // Delta is chosen first, then Alfa. Each click must leave exactly one screen in
                // panelTakeOff, with 1 and then 2 counteragents and a matching status text.
                foreach (var (inn, count) in new[] { (Delta, 1), (Alfa, 2) })
                {
                    click.Invoke(controls[Boxes.MyOrganizations.Organizations.FindIndex(o => o.Inn == inn)], new object[] { EventArgs.Empty });
                    // Gives the click time to build and place the new screen before it is read.
                    await Task.Delay(300);
                    var screen = (SenderFilesControl)panelTakeOff.Controls.Cast<Control>().Single();
                    Assert.Equal(count, screen.CounterAgents.Count);
                    Assert.Contains(inn, Find<Label>(screen, "labelOrganization").Text);
                    Assert.Equal($"Всего контрагентов: {count}", counterCount.Text);
                }
                Assert.True(buttonCounterSpread.Enabled);
            }, window => false);
        }

        /// <summary>
        /// Writes a workbook with one sheet, "Акт", whose only cell, A3, holds the given text as an
        /// inline string. Disposing the document saves it.
        /// </summary>
        private static string WriteAct(string folder, string name, string a3)
        {
            var path = Path.Combine(folder, name);
            using (var document = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                var workbook = document.AddWorkbookPart();
                workbook.Workbook = new Workbook();
                var sheet = workbook.AddNewPart<WorksheetPart>();
                sheet.Worksheet = new Worksheet(new SheetData(new Row(new Cell
                {
                    CellReference = "A3", DataType = CellValues.InlineString, InlineString = new InlineString(new Text(a3))
                }) { RowIndex = 3 }));
                // The sheet entry links the workbook to the worksheet part through its
                // relationship id. Without it the workbook lists no sheets.
                workbook.Workbook.AppendChild(new Sheets(new Sheet { Id = workbook.GetIdOfPart(sheet), SheetId = 1, Name = "Акт" }));
            }
            return path;
        }

        [Fact]
        public void ReconciliationActJoinsTheListWithTheCounteragentOfItsA3()
        {
            var service = SignInAlfa();
            var folder = TestEnvironment.NewFolder("acts").FullName;
            // ours names Alfa as the first party and foreign names Gamma, so the dialog must
            // accept only the first.
            var ours = WriteAct(folder, "VC Distr_Акт сверки 1.xlsx", $"Акт сверки взаимных расчетов между ООО Альфа, ИНН {Alfa}, и ООО Бета, ИНН {Beta}");
            var foreign = WriteAct(folder, "VC Distr_Акт сверки 2.xlsx", $"Акт сверки взаимных расчетов между ООО Гамма, ИНН {Gamma}, и ООО Бета, ИНН {Beta}");
            // The file dialog opens in the folder of the last acts (by default the desktop, which
            // Mono's dialog refuses when it does not exist).
            LocalSettings.Instance.PathReconciliationAct = folder;
            var control = new SenderFilesControl(Boxes.MyOrganizations.Organizations[0]);
            string errors = null, message = null;

            RunOnForm(control, async () =>
            {
                // Opens the acts dialog. The loop waits until the dialog has added the accepted
                // act to the grid.
                Find<Button>(control, "buttonReconciliationActs").PerformClick();
                while (Rows(control).Count == 0)
                    await Task.Delay(100);
                Assert.Equal(new[] { new[] { Path.GetFileName(ours), "ООО Бета", "Готов к отправке", "True" } }, Rows(control));
                Find<Button>(control, "buttonSend").PerformClick();
                while (message == null)
                    await Task.Delay(100);
            }, window =>
            {
                var text = MessageText(window);
                if (text != null)
                {
                    message = text;
                    window.Close();
                    return true;
                }
                // On the first sight of the acts dialog the callback clicks Open through
                // BeginInvoke, so the file dialog opens after this tick returns rather than inside
                // it. Once the dialog enables buttonGoAndExit, its error text is kept and the
                // dialog is confirmed.
                if (window is IxsabexReconciliationActs acts)
                {
                    if (Find<Button>(acts, "buttonGoAndExit").Enabled)
                    {
                        errors = Find<TextBox>(acts, "textBoxErrorText").Text;
                        Find<Button>(acts, "buttonGoAndExit").PerformClick();
                    }
                    else if (acts.Tag == null)
                    {
                        acts.Tag = "opened";
                        acts.BeginInvoke(new Action(() => Find<Button>(acts, "buttonOpen").PerformClick()));
                    }
                    return true;
                }
                // Apart from message boxes and the acts dialog, only the file dialog titled "Open"
                // is answered.
                if (window.Text != "Open")
                    return false;
                // Both acts are given as space-separated quoted paths in one selection.
                OpenInFileDialog(window, $"\"{ours}\" \"{foreign}\"");
                return true;
            });

            // The act whose A3 names another sender is refused by the dialog.
            Assert.Contains($"ИНН организации в документе {Gamma} не соответсвует ИНН отправителя {Alfa}", errors);
            // The act goes out as a reconciliation act, not as a plain file.
            Assert.Equal("Отмечено к отправке: 1\nОтправлено: 1\nНе удалось отправить: 0", message);
            // Single also proves that the act naming Gamma was never sent.
            var entity = StandIn.Messages(service).Single().Element("Entity");
            Assert.Equal("ReconciliationAct", (string)entity.Attribute("AttachmentType"));
        }

        [Fact]
        public void InstalledLicenceIsListedWhileItsCheckStaysInForce()
        {
            // A licence file as the vendor's are laid out; its GOST signature cannot be checked here.
            XNamespace ds = "http://www.w3.org/2000/09/xmldsig#";
            // One year ahead. The listing shows this date through ToLongDateString.
            var to = DateTime.Today.AddYears(1);
            var file = Path.Combine(TestEnvironment.NewFolder("lic").FullName, "LicB2DConnector_Alfa.xml");
            new XDocument(new XElement("License", new XElement("RegCard",
                    new XElement("Company", new XElement("Name", "ООО Альфа"), new XElement("RegData", new XElement("INN", Alfa), new XElement("KPP", "770101001"))),
                    new XElement("Product", new XElement("ProductCode", "B2DiadocSender2Maori"), new XElement("To", to.ToString("yyyy-MM-dd")))),
                new XElement(ds + "Signature", new XElement(ds + "SignedInfo", new XElement(ds + "Reference", new XAttribute("URI", ""))),
                    new XElement(ds + "SignatureValue", "AAAA")))).Save(file);
            var listed = new List<string>();

            // The main form is never shown. Its menu handler is invoked by reflection while an
            // empty panel hosts the message loop.
            using (var main = new MainForm())
                RunOnForm(new Panel(), async () =>
                {
                    // Lets Shown return first, so the timer is already running when the handler
                    // opens the licence dialog.
                    await Task.Yield();
                    typeof(MainForm).GetMethod("toolStripMenuItemLicense_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
                }, window =>
                {
                    if (window is License license)
                    {
                        var items = Find<ListBox>(license, "listBoxLic").Items;
                        // First sight: Tag marks the dialog and the set-licence button is clicked
                        // after this tick. Later, once the list has entries, they are recorded and
                        // the dialog closed.
                        if (license.Tag == null)
                        {
                            license.Tag = "opened";
                            license.BeginInvoke(new Action(() => Find<Button>(license, "buttonSetLicense").PerformClick()));
                        }
                        else if (items.Count > 0)
                        {
                            listed.AddRange(items.Cast<string>());
                            license.Close();
                        }
                        return true;
                    }
                    if (window.Text != "Open")
                        return false;
                    OpenInFileDialog(window, file);
                    return true;
                });

            // Setting the licence copies the chosen file into the licence folder under its own
            // name.
            Assert.True(File.Exists(Path.Combine(Constants.LicenseFolder, "LicB2DConnector_Alfa.xml")));
            Assert.Equal(new[] { $"Общая лицензия для ООО Альфа {Alfa}/770101001. Срок действия до {to.ToLongDateString()}" }, listed);
            // Being listed does not make Clientage report Alfa as active.
            Assert.False(Clientage.IsActive(Alfa, DateTime.Now));
            using (var about = new AboutForm())
                Assert.Equal((Constants.ProgramName, "Версия " + typeof(MainForm).Assembly.GetName().Version.ToString(3)),
                    (Find<Label>(about, "labelProgram").Text, Find<Label>(about, "labelVersion").Text));
        }

        [Fact]
        public void SchemaCheckPassesAValidDocumentAndNamesAWrongVersion()
        {
            var folder = TestEnvironment.NewFolder("xsd").FullName;
            // Writes a document whose root carries the file id and the format version, with a
            // Документ child carrying the КНД code.
            string Document(string name, string version)
            {
                var path = Path.Combine(folder, name);
                new XDocument(new XElement("Файл", new XAttribute("ИдФайл", name), new XAttribute("ВерсФорм", version),
                    new XElement("Документ", new XAttribute("КНД", "1115131")))).Save(path);
                return path;
            }

            using (var form = new XsdValidateForm())
            {
                // Version 5.03 of this КНД has a schema, and 4.99 has none. The same result text
                // also appears in textBoxResult.
                Assert.Equal("Файл соответствует схеме документа с КНД 1115131, версия формата 5.03", form.CheckFile(Document("upd503.xml", "5.03")));
                Assert.Equal("Не найдено описание xml структуры для документа с КНД 1115131", form.CheckFile(Document("upd499.xml", "4.99")));
                Assert.Equal("Не найдено описание xml структуры для документа с КНД 1115131", Find<TextBox>(form, "textBoxResult").Text);
            }
        }
        [Fact]
        public void LogButtonShowsTodaysLogFileThroughExplorer()
        {
            // The explorer stand-in from stubs/, reached through PATH as the program reaches it;
            // a wrapper beside it keeps what it printed.
            var stubs = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test binaries until a folder holding stubs/explorer.exe is found.
            while (!File.Exists(Path.Combine(stubs.FullName, "stubs", "explorer.exe")))
                stubs = stubs.Parent;
            var bin = TestEnvironment.NewFolder("bin").FullName;
            var output = Path.Combine(bin, "explorer.out");
            // A shell wrapper that runs the stubs executable with the same arguments and redirects
            // its output to explorer.out.
            File.WriteAllText(Path.Combine(bin, "explorer.exe"),
                $"#!/bin/sh\n\"{Path.Combine(stubs.FullName, "stubs", "explorer.exe")}\" \"$@\" > \"{output}\"\n");
            // The wrapper needs the execute bit to be started through PATH.
            System.Diagnostics.Process.Start("chmod", $"+x \"{Path.Combine(bin, "explorer.exe")}\"").WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            // Prepended so this wrapper is found before any other explorer.exe. The finally block
            // restores the old value.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (var form = new MainForm())
                {
                    typeof(MainForm).GetMethod("toolStripButtonLog_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                }
                // Waits up to 5 seconds (50 × 100 ms) for the output file. The extra 300 ms lets
                // the write complete before it is read.
                for (var i = 0; i < 50 && !File.Exists(output); i++)
                    System.Threading.Thread.Sleep(100);
                System.Threading.Thread.Sleep(300);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // Today's log file is named yyyy-MM-dd.log under the application data folder.
            var log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WELLAREN INFORM", "DiadocSender", "logs", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            var shown = File.ReadAllLines(output);
            // The first output line is the program name followed by the path it was given. The
            // second must also contain the log path.
            Assert.Equal("explorer.exe: " + log, shown[0]);
            Assert.Contains(log, shown[1]);
        }
    }
}
