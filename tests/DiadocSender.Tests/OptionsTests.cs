/*
 * Drives the settings dialog through reflection on its private designer fields. A Windows Forms
 * timer answers each modal window as it appears, because ShowDialog blocks the test's own thread.
 * Each test points XDG_CONFIG_HOME at its own folder and reruns the static initializer of
 * LocalSettings. It then acts in the dialog and reruns the initializer to read back what was
 * written, as a restart would. Exceptions raised inside timer callbacks are stored by Fail, which
 * cancels every open modal, and Options rethrows the first one once ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DiadocSender.Classes;
using DiadocSender.Forms;
using DiadocSender.Special;
using Xunit;

namespace DiadocSender.Tests
{
    /// <summary>
    /// The settings dialog, its profile editor and the profile check, driven as a user would, on a
    /// settings file of the test's own.
    /// </summary>
    public class OptionsTests : IDisposable
    {
        /// <summary>
        /// Alfa, Beta and Gamma are used as certificate INNs of profiles, and the check test
        /// expects them verbatim in the report text.
        /// </summary>
        private const string Alfa = "7701123451", Beta = "7718987650", Gamma = "5027001120";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a settings folder of its
        /// own.
        /// </summary>
        private readonly string configHome = TestEnvironment.NewFolder("settings").FullName;
        /// <summary>
        /// Every timer made by OnDialog is kept so Dispose can release it, including one that never
        /// found its window.
        /// </summary>
        private readonly List<Timer> timers = new List<Timer>();
        /// <summary>
        /// Titles of the modal windows found and texts of the message boxes answered, in the order
        /// they appeared. For example, the check test expects exactly the settings title, the
        /// report box title, then the report text.
        /// </summary>
        private readonly List<string> seen = new List<string>();
        // Ends the run if a window is left open, so a failing test cannot hang it.
        private readonly System.Threading.Timer watchdog = new System.Threading.Timer(
            _ => Environment.FailFast("OptionsTests: окно не закрыто за 2 минуты"), null, 120000, System.Threading.Timeout.Infinite);
        /// <summary>
        /// First exception raised in a timer callback; Fail drops any later ones.
        /// </summary>
        private Exception error;

        /// <summary>
        /// Every test starts reading its settings from configHome.
        /// </summary>
        public OptionsTests() => NewRun();

        public void Dispose()
        {
            watchdog.Dispose();
            timers.ForEach(t => t.Dispose());
            // Reloads LocalSettings from the process's own XDG_CONFIG_HOME, so its static state no
            // longer points at this test's folder.
            NewRun(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"));
        }

        /// <summary>Opens the settings file anew, as a new start of the program does.</summary>
        private void NewRun(string home = null)
        {
            // The variable is changed only around the initializer call and restored right after,
            // so it holds only while LocalSettings resolves its file.
            var runHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home ?? configHome);
            // Invoking the type initializer reruns the static constructor of LocalSettings, which
            // the runtime otherwise runs once per process; this is what lets a test read the file
            // a second time.
            typeof(LocalSettings).TypeInitializer.Invoke(null, null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", runHome);
        }

        /// <summary>
        /// Reads a private instance field by name, here the designer fields of controls. A wrong
        /// name gives a null FieldInfo and then a NullReferenceException.
        /// </summary>
        private static T Get<T>(object o, string field) =>
            (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary>
        /// ToList takes a snapshot, so callers can set DialogResult, which closes forms, while
        /// looping over it.
        /// </summary>
        private static IEnumerable<Form> Modals() => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList();

        /// <summary>Keeps the first error and closes every open dialog.</summary>
        private void Fail(Exception exception)
        {
            error = error ?? exception;
            // Walks from the last opened form, so the innermost dialog is cancelled before the
            // ones below it.
            foreach (var form in Modals().Reverse())
            {
                // IsDirty is cleared on the settings form so its unsaved-data warning cannot
                // refuse the Cancel and leave the run waiting on the watchdog.
                if (form is OptionsForm) form.GetType().GetField("IsDirty", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, false);
                form.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>Runs act on the next modal window (dialog or message box) once it is up.</summary>
        private void OnDialog(Action<Form> act)
        {
            // Modals already open are recorded so a tick acts only on a window opened later. In
            // Options the settings form is not yet shown here, so the first tick after ShowDialog
            // finds that form itself.
            var known = Modals().ToList();
            // Ticks run on the UI thread inside the modal loop of ShowDialog, which is why the
            // steps can touch controls directly.
            var timer = new Timer { Interval = 50 };
            timers.Add(timer);
            timer.Tick += (s, e) =>
            {
                // A form that exists but is not yet visible is skipped until a later tick.
                var dialog = Modals().LastOrDefault(f => !known.Contains(f) && f.Visible);
                if (dialog == null) return;
                // Stopped before act, because act may open a further dialog and block in its
                // ShowDialog while this timer would keep ticking.
                timer.Stop();
                seen.Add(dialog.Text);
                // Failures, including failed asserts, go to Fail so they surface from Options in
                // the test rather than escaping into the message loop.
                try { act(dialog); }
                catch (Exception exception) { Fail(exception); }
            };
            timer.Start();
        }

        /// <summary>A message box: its text is kept and it is answered.</summary>
        private void OnMessage(DialogResult answer, Action next = null) =>
            OnDialog(box => { seen.Add(Get<string>(box, "msgbox_text")); next?.Invoke(); box.DialogResult = answer; });

        /// <summary>Opens the settings dialog as the menu does and runs the steps in it.</summary>
        private DialogResult Options(Action<OptionsForm> steps)
        {
            // ShowDialog only hides a modal form, so the using block is what disposes it.
            using (var form = new OptionsForm())
            {
                // The first new modal is this form, so the steps run once it is on screen.
                OnDialog(f => steps(form));
                var result = form.ShowDialog();
                // Rethrows the stored exception with its original stack trace, after the dialog
                // has closed.
                if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
                return result;
            }
        }

        /// <summary>
        /// Designer fields are either Buttons or tool strip items; anything else fails the cast.
        /// </summary>
        private static void Click(Form form, string name)
        {
            var item = Get<object>(form, name);
            if (item is Button button) button.PerformClick(); else ((ToolStripItem)item).PerformClick();
        }

        private static void Check(Form form, string name, bool value) => Get<CheckBox>(form, name).Checked = value;

        private static void SelectProfile(OptionsForm form, int row)
        {
            // The profile tab is made current before the grid's cell is set. The row index is
            // 0-based, in the order the profile list was stored.
            Get<TabControl>(form, "Tabs").SelectedTab = Get<TabPage>(form, "tabPageProfile");
            var grid = Get<DataGridView>(form, "dataGridViewProfiles");
            grid.CurrentCell = grid.Rows[row].Cells[1];
        }

        /// <summary>
        /// Each profile gets a fresh working folder.
        /// </summary>
        private static Profile NewProfile(string inn, string name, string clientId) =>
            new Profile { CertificateInn = inn, SubjectName = name, ClientId = clientId, FolderPath = TestEnvironment.NewFolder("work").FullName };

        [Fact]
        public void GeneralSettingsAppliedAreReadInANewRun()
        {
            var servicePath = TestEnvironment.NewFolder("service-files").FullName;

            // Values are stored only through OK. The NewRun after it makes the asserts check the
            // stored file rather than in-memory state.
            Assert.Equal(DialogResult.OK, Options(form =>
            {
                Get<TextBox>(form, "textboxServicePath").Text = servicePath;
                // ReadInnInText is a field name as it stands, without the checkBox prefix the
                // others have.
                foreach (var box in new[] { "ReadInnInText", "checkBoxSubdir", "checkBoxSendZip", "checkBoxUpdFromXls", "checkBoxViewInfo", "checkBoxUseM4D" })
                    Check(form, box, false);
                Check(form, "checkBoxNeedRecipientSignature", true);
                Click(form, "buttonOk");
            }));
            NewRun();

            Assert.Equal(servicePath, LocalSettings.GetValue("ServicePath"));
            // Four boxes are read back by key as the string "False", in this order: ReadInnInText,
            // checkBoxSubdir → SubdirLook, checkBoxSendZip → SendZip, checkBoxUpdFromXls →
            // UpdFromXls. The other three are read through typed properties of
            // LocalSettings.Instance.
            Assert.Equal(new[] { "False", "False", "False", "False" },
                new[] { "ReadInnInText", "SubdirLook", "SendZip", "UpdFromXls" }.Select(LocalSettings.GetValue));
            Assert.True(LocalSettings.Instance.NeedRecipientSignature);
            Assert.False(LocalSettings.Instance.ViewInfoMessage);
            Assert.False(LocalSettings.Instance.UsePowerOfAttorney);
        }

        [Fact]
        public void UnsavedCloseIsRefusedAndCancelKeepsTheOldValue()
        {
            // Stored as true before opening, so unchecking the box makes the dialog dirty.
            LocalSettings.Instance.ViewInfoMessage = true;
            var stillOpen = false;

            Assert.Equal(DialogResult.Cancel, Options(form =>
            {
                Check(form, "checkBoxViewInfo", false);
                // Answers the unsaved-data warning that this Close raises; the close is refused,
                // so Visible stays true.
                OnMessage(DialogResult.OK);
                form.Close();
                stillOpen = form.Visible;
                // Mono closes the form for the button's DialogResult before the Click handler
                // clears the flag, so there the first Cancel is refused with the same warning.
                OnMessage(DialogResult.OK);
                Click(form, "buttonCancel");
                // The second click is needed only where the first Cancel was refused.
                if (form.Visible) Click(form, "buttonCancel");
            }));
            NewRun();

            Assert.True(stillOpen);
            Assert.Contains("Имеются несохраненные данные", seen);
            // After NewRun the old value is still read, so Cancel wrote nothing.
            Assert.True(LocalSettings.Instance.ViewInfoMessage);
        }

        [Fact]
        public void MissingSettingsShowTheirDefaults()
        {
            // The fresh folder has no settings file, so the dialog shows defaults and an empty
            // profile grid.
            Options(form =>
            {
                Assert.Equal(Constants.DefaultFolderPath, Get<TextBox>(form, "textboxServicePath").Text);
                Assert.Equal(new[] { true, true, true, true, false, true, true },
                    new[] { "ReadInnInText", "checkBoxSubdir", "checkBoxSendZip", "checkBoxUpdFromXls", "checkBoxNeedRecipientSignature", "checkBoxViewInfo", "checkBoxUseM4D" }
                        .Select(b => Get<CheckBox>(form, b).Checked));
                Assert.False(Get<Button>(form, "buttonCancel").Enabled);
                Assert.Equal(0, Get<DataGridView>(form, "dataGridViewProfiles").RowCount);
                form.Close();
            });
        }

        [Fact]
        public void ProfilesAddedEditedAndDeletedAreReadBack()
        {
            // A service holding one organisation with INN Alfa is set up and signed into, and the
            // current profile then has INN Alfa, as the read-back of row 0 confirms.
            StandIn.NewService(100, StandIn.Org(Alfa, "770101001", "ООО Альфа"));
            StandIn.SignIn(Alfa);
            var current = Profiles.CurrentProfile;
            var currentFolder = current.FolderPath;
            var beta = NewProfile(Beta, "ООО Бета", null);
            // Row 0 is the current profile, row 1 is Beta without a key, row 2 is Gamma.
            LocalSettings.SetProfileList(new ProfileList { current, beta, NewProfile(Gamma, "ООО Гамма", "key-gamma") });
            var newFolder = TestEnvironment.NewFolder("new").FullName;

            Options(form =>
            {
                SelectProfile(form, 1);
                // This edit is cancelled, so its name change must not reach row 1; "ООО Бета" is
                // still asserted below.
                OnDialog(edit => { Get<TextBox>(edit, "textBoxSubjectName").Text = "отменено"; Click(edit, "buttonCancel"); });
                Click(form, "toolStripButtonEdit");
                OnDialog(edit => { Get<TextBox>(edit, "textBoxClientId").Text = "key-beta"; Click(edit, "buttonOk"); });
                Click(form, "toolStripButtonEdit");

                SelectProfile(form, 0);
                // Deleting the current profile takes two answers: Yes to the confirmation, then OK
                // to the refusal. The second handler is registered from the first because the
                // refusal opens only after the confirmation is answered.
                OnMessage(DialogResult.Yes, () => OnMessage(DialogResult.OK));
                Click(form, "toolStripButton1");
                SelectProfile(form, 2);
                OnMessage(DialogResult.Yes);
                Click(form, "toolStripButton1");

                // The new profile reuses Gamma's INN, which is free after row 2 was deleted, and
                // it is read back as row 2.
                OnDialog(edit =>
                {
                    Get<TextBox>(edit, "textBoxSubjectName").Text = "ООО Новая";
                    Get<TextBox>(edit, "textBoxCertificateInn").Text = Gamma;
                    Get<TextBox>(edit, "textBoxParentCertificateInn").Text = Alfa;
                    Get<TextBox>(edit, "textBoxClientId").Text = "key-new";
                    Get<TextBox>(edit, "textBoxFolderPath").Text = newFolder;
                    Check(edit, "checkBoxAutomaticSend", true);
                    Click(edit, "buttonOk");
                });
                Click(form, "ToolStripMenuItemAddFree");
                Click(form, "buttonOk");
            });
            NewRun();

            Assert.Contains("Нельзя удалить текущий профиль настроек", seen);
            var profiles = LocalSettings.GetProfileList();
            // Keys come back as 0, 1 and 2 in list order after one delete and one add.
            Assert.Equal(new[] { "0", "1", "2" }, profiles.Select(p => p.Key));
            Assert.Equal(new[] { Alfa, Beta, Gamma }, profiles.Select(p => p.CertificateInn));
            Assert.Equal(new[] { "ООО Бета", "key-beta" }, new[] { profiles[1].SubjectName, profiles[1].ClientId });
            var added = profiles[2];
            Assert.Equal(new[] { "ООО Новая", Alfa, "key-new", newFolder }, new[] { added.SubjectName, added.ParentCertificateInn, added.ClientId, added.FolderPath });
            Assert.True(added.AutomaticSend);
            // The refused delete left the current profile and its folder as they were.
            Assert.Equal(currentFolder, Profiles.CurrentProfile.FolderPath);
        }

        [Fact]
        public void AddFromCertificateOpensThePickerAndAddsNothing()
        {
            LocalSettings.SetProfileList(new ProfileList { NewProfile(Alfa, "ООО Альфа", "key-alfa") });

            Options(form =>
            {
                // A message box follows the cancelled certificate picker and is answered OK.
                OnDialog(picker => { OnMessage(DialogResult.OK); picker.DialogResult = DialogResult.Cancel; });
                Click(form, "ToolStripMenuItemAddCert");
                Assert.Equal(1, Get<DataGridView>(form, "dataGridViewProfiles").RowCount);
                form.Close();
            });

            Assert.Contains("Выбор сертификата", seen);
            Assert.Single(LocalSettings.GetProfileList());
        }

        [Fact]
        public void CheckReportsEachProfileAndAMissingKey()
        {
            // Beta's empty key produces the starred warning line in the report.
            LocalSettings.SetProfileList(new ProfileList { NewProfile(Alfa, "ООО Альфа", "key-alfa"), NewProfile(Beta, "ООО Бета", "") });
            var nl = Environment.NewLine;

            Options(form =>
            {
                OnMessage(DialogResult.OK);
                Click(form, "buttonCheckProfiles");
                form.Close();
            });

            // Within a profile's report the lines are joined by "\n", while Environment.NewLine
            // ends each line and a blank line ends each profile.
            Assert.Equal(new[] { "Настройки", "Результат проверки",
                $"Проверка профиля организации ООО Альфа\n! Не найдено действующих сертификатов с ИНН: {Alfa}{nl}{nl}" +
                $"Проверка профиля организации ООО Бета\n* Не введен ключ пользователя Diadoc API. Функционал API будет иметь ограничения.{nl}" +
                $"! Не найдено действующих сертификатов с ИНН: {Beta}{nl}{nl}" }, seen);
        }

        [Fact]
        public void CertificateProfileIsStoredOnceAndFoundInANewRun()
        {
            var certificate = StandIn.Certificate(Alfa);
            // Stored once, then, after a restart, set again from the same certificate; the list
            // must still hold one profile with key "0".
            Profiles.SetProfile(certificate);
            NewRun();

            Profiles.SetProfile(certificate);

            Assert.Equal(new[] { "0", Alfa, certificate.SerialNumber },
                new[] { Profiles.CurrentProfile.Key, Profiles.CurrentProfile.CertificateInn, Profiles.CurrentProfile.SerialNumber });
            Assert.Single(LocalSettings.GetProfileList());
        }

        [Fact]
        public void BackgroundSendingSettingsFileLiesInTheProgramFolder()
        {
            // The background-sending settings file is resolved against the startup path, not the
            // XDG settings folder.
            Assert.Equal(Application.StartupPath, System.IO.Path.GetDirectoryName(XmlSetting.XMLFileName));
        }
    }
}
