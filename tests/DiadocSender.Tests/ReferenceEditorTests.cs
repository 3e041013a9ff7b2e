/*
 * Exercises the editors of IxsabexCounteragents.xml (IxsabexXmlEditor, IxsabexSignerEditor and
 * IxsabexRowEdit) by filling their controls by name and pressing OK. The saved file is then read
 * back with IxsabexXml, IxsabexDictionary or XDocument. Each editor is modal, so Answer starts a
 * Forms timer, runs the action that opens the window, and does the work in a tick; nested Answer
 * calls handle dialogs opened from inside another. Private click handlers are invoked through
 * Handler, and tests that set ServicePath reset it to empty in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DiadocSender.FileProccecing.ConversionFormat;
using DiadocSender.Forms.ConvertForms;
using DiadocSender.Forms.ConvertForms.IxsabexConvertFoms;
using DiadocSender.Special;
using Xunit;

namespace DiadocSender.Tests
{
    /// <summary>The reference editor of the «Дельта» conversion: sender, signers and clients.</summary>
    public class ReferenceEditorTests
    {
        /// <summary>
        /// Person has twelve digits and the others ten; the client editor accepts Person as an INN.
        /// </summary>
        private const string Alfa = "7701123451", Beta = "7718987650", Gamma = "5027001120", Person = "500123456750";

        /// <summary>The empty store that IxsabexXml and IxsabexDictionary read (as CreateIxsabexClientXml makes it): the sender's attributes, its Bank, its signer, Подписанты, no clients.</summary>
        private static string WriteStore(string folder, bool senderBank = true, params XElement[] clients)
        {
            var path = Path.Combine(folder, "IxsabexCounteragents.xml");
            // Removes the file and every file whose name extends it, such as the "0.bak" copy a
            // save leaves.
            foreach (var old in Directory.GetFiles(folder, "IxsabexCounteragents.xml*")) File.Delete(old);
            // Every value is empty. With senderBank false the Bank element is a null child, which
            // XElement leaves out, so the store has no sender bank.
            new XDocument(new XElement("Ixsabex",
                new XAttribute("Name", ""), new XAttribute("Inn", ""), new XAttribute("Kpp", ""), new XAttribute("Address", ""),
                senderBank ? new XElement("Bank", new XAttribute("Account", ""), new XAttribute("BankName", ""), new XAttribute("Bic", ""), new XAttribute("CorAccount", "")) : null,
                new XElement("Подписант", new XAttribute("ОснПолн", ""), new XAttribute("ОблПолн", ""), new XAttribute("Статус", ""),
                    new XElement("ЮЛ", new XAttribute("ИННЮЛ", ""), new XAttribute("Должн", ""), new XAttribute("НаимОрг", ""),
                        new XElement("ФИО", new XAttribute("Фамилия", ""), new XAttribute("Имя", ""), new XAttribute("Отчество", "")))),
                new XElement("Подписанты"),
                new XElement("Counteragents", clients))).Save(path);
            return path;
        }

        /// <summary>Runs open, which shows a modal window, and answers that window from a timer; an unanswered window it opened is cancelled.</summary>
        private static void Answer<T>(Action open, Action<T> answer) where T : Form
        {
            // Failures in the tick are kept here and thrown only after open has returned.
            Exception failure = null;
            var ticks = 0;
            // Forms open before the call, so the cleanup touches only windows opened during it.
            var before = Application.OpenForms.Cast<Form>().ToList();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The newest visible modal of type T; Answer<Form> takes any modal, such as a
                    // confirmation box.
                    var form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Modal && f.Visible);
                    // Waits up to 100 ticks, about five seconds at 50 ms, before failing with
                    // TimeoutException.
                    if (form == null && ++ticks < 100) return;
                    // Stopped before answer, since answer may open nested dialogs and block in
                    // their modal loops.
                    timer.Stop();
                    try
                    {
                        if (form == null) throw new TimeoutException("Нет окна " + typeof(T).Name);
                        answer(form);
                    }
                    catch (Exception ex) { failure = ex; }
                    // Any window from this call still without a result is cancelled, so open
                    // returns even after a failed answer. A window the answer closed already has a
                    // DialogResult and is left alone.
                    foreach (var open1 in Application.OpenForms.Cast<Form>().Except(before).Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
                        open1.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                // open blocks in ShowDialog, and the ticks fire inside its modal loop.
                open();
            }
            // Wrapped with the original kept as the inner exception.
            if (failure != null) throw new Exception("Ответ окну не удался", failure);
        }

        private static void Handler(Form form, string name)
        {
            // The handler gets a null sender. TargetInvocationException is unwrapped so a failed
            // assert or exception from the handler reaches the test as itself.
            try { form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>
        /// The name must match exactly one control in the whole control tree, searched recursively.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        private static void Fill(Form form, params string[] nameValues)
        {
            // Arguments come as name, value pairs; an odd count fails on the last index.
            for (var i = 0; i < nameValues.Length; i += 2) Find<Control>(form, nameValues[i]).Text = nameValues[i + 1];
        }

        private static void Ok(Form form) => Find<Button>(form, "buttonOk").PerformClick();

        /// <summary>Shows the tab of the grid and makes the row current, as a click on it does.</summary>
        private static void SelectRow(Form editor, string tab, string grid, int row)
        {
            // The tab is shown first, then column 1 of the row becomes current.
            Find<TabControl>(editor, "tabControlThings").SelectedTab = Find<TabPage>(editor, tab);
            var view = Find<DataGridView>(editor, grid);
            view.CurrentCell = view.Rows[row].Cells[1];
        }

        private static void FillSender(Form editor, string bic) =>
            Fill(editor, "textBoxName", "ООО Дельта", "textBoxInn", Alfa, "textBoxKpp", "770101001", "textBoxAddress", "Москва, ул. Первая, 1",
                "textBoxBic", bic, "textBoxBankName", "АО Банк", "textBoxBankAccount", "40702810000000000001", "textBoxBankCorAccount", "30101810400000000225");

        /// <summary>Fills the sender in a new editor and saves with OK.</summary>
        private static void SaveSender(string bic)
        {
            using (var editor = new IxsabexXmlEditor())
            {
                // Show is not modal, so the editor is driven directly, with no timer.
                editor.Show();
                FillSender(editor, bic);
                editor.ValidateChildren();
                Ok(editor);
            }
        }

        /// <summary>
        /// status fills textBoxStatus and array fills textBoxArray, the fields the signer test
        /// checks.
        /// </summary>
        private static void FillSigner(Form dialog, string lastName, string orgInn, string status, string array) =>
            Fill(dialog, "textBoxLastName", lastName, "textBoxFirstName", "Иван", "textBoxMidName", "", "textBoxPosition", "Директор",
                "textBoxOrgName", "ООО Дельта", "textBoxOrgInn", orgInn, "textBoxStatus", status, "textBoxArray", array, "textBoxBase", "Устав");

        private static void FillClient(Form dialog, string id, string inn) =>
            Fill(dialog, "textBoxId", id, "textBoxName", "Клиент " + id, "textBoxInn", inn, "textBoxKpp", "771801001", "textBoxAddress", "Тверь",
                "textBoxBic", "044525225", "textBoxBankName", "ПАО Банк", "textBoxBankAccount", "40702810000000000" + id, "textBoxBankCorAccount", "30101810400000000225",
                "textBoxContractNumber", "Д-" + id, "textBoxContractDate", "01.02.2024", "textBoxContractAdditional", "Спецификация " + id,
                "textBoxProfileName", "Профиль", "textBoxProfileStamp", "0A1B", "textBoxEdoSystem", "2BM");

        /// <summary>
        /// A refusal leaves the dialog open (DialogResult None), puts text in labelError and paints
        /// the field in SystemColors.Info; all three must hold.
        /// </summary>
        private static bool Refused(Form dialog, string field) =>
            dialog.DialogResult == DialogResult.None && Find<Label>(dialog, "labelError").Text.Length > 0 &&
            Find<TextBox>(dialog, field).BackColor == System.Drawing.SystemColors.Info;

        /// <summary>A right click on the grid's empty space; gives the menu it opens (Mono keeps every tool strip in ToolStripManager.toolstrips).</summary>
        private static ContextMenuStrip RightClick(DataGridView grid)
        {
            // Raises the click directly with the right button 5 px above the grid's bottom edge,
            // below any row.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, grid.Height - 5, 0) });
            // The menu is taken from a private static list of tool strips, as the last visible
            // ContextMenuStrip.
            return ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                .Select(w => w.Target).OfType<ContextMenuStrip>().Last(m => m.Visible);
        }

        [Fact]
        public void EditorSavesSenderSignersAndClientsThatTheConverterReads()
        {
            LocalSettings.SetValue("ServicePath", ""); // the folder the converter falls back to
            // The expected store file and the prefix of its backups.
            var path = Path.Combine(Constants.DefaultFolderPath, "IxsabexCounteragents.xml");
            foreach (var old in Directory.GetFiles(Constants.DefaultFolderPath, "IxsabexCounteragents.xml*")) File.Delete(old);
            // The main form only supplies the menu handler that opens the editor.
            using (var main = new MainForm())
                Answer<IxsabexXmlEditor>(() => Handler(main, "toolStripMenuItemIxsabexClient_Click"), editor =>
                {
                    FillSender(editor, "044525225");
                    // Two signers are added, and they are read back with keys 1 and 2.
                    foreach (var name in new[] { "Иванов", "Петров" })
                        Answer<IxsabexSignerEditor>(() => Handler(editor, "MenuItemSignAdd_Click"), f => { FillSigner(f, name, Alfa, "1", "2"); Ok(f); });
                    // Row 1 (Петров) is made default, which stores DefaultSignerKey 2.
                    SelectRow(editor, "tabPageSigner", "dataGridViewSigner", 1);
                    Handler(editor, "MenuItemSignDefault_Click");

                    // The first client comes from the menu of the empty client grid.
                    Find<TabControl>(editor, "tabControlThings").SelectedTab = Find<TabPage>(editor, "tabPageClient");
                    Answer<IxsabexRowEdit>(() =>
                    {
                        var menu = RightClick(Find<DataGridView>(editor, "dataGridViewCounter"));
                        // On the empty client grid the menu offers a single item.
                        Assert.Equal(new[] { "Создать нового клиента" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                        menu.Items[0].PerformClick();
                    }, f =>
                    {
                        // The first INN is refused with the field marked; Beta is then accepted.
                        FillClient(f, "100", "7701123450");
                        Ok(f);
                        Assert.True(Refused(f, "textBoxInn"));
                        Fill(f, "textBoxInn", Beta);
                        // Index 1 of each combo gives SignerId "2" and Franchise.Franchise2 in the
                        // read-back.
                        Find<ComboBox>(f, "comboBoxSigner").SelectedIndex = 1;
                        Find<ComboBox>(f, "comboBoxFranchise").SelectedIndex = 1;
                        Find<CheckBox>(f, "checkBoxPacketSend").Checked = true;
                        Ok(f);
                    });
                    Answer<IxsabexRowEdit>(() => Handler(editor, "MenuItemAdd_Click"), f =>
                    {
                        FillClient(f, "100", Gamma);
                        Ok(f);
                        // Id 100 is already taken by the first client, so it is refused until
                        // changed to 200.
                        Assert.True(Refused(f, "textBoxId"));
                        Fill(f, "textBoxId", "200");
                        Ok(f);
                    });
                    SelectRow(editor, "tabPageClient", "dataGridViewCounter", 0);
                    // Cloning row 0 (client 100) with Id 300 and another BIC keeps its INN,
                    // signer, franchise and packet flag, which the assert checks for every client.
                    Answer<IxsabexRowEdit>(() => Handler(editor, "MenuItemClone_Click"), f => { Fill(f, "textBoxId", "300", "textBoxBic", "044525999"); Ok(f); });
                    SelectRow(editor, "tabPageClient", "dataGridViewCounter", 1);
                    // Row 1 is client 200; its removal is confirmed with Yes, leaving 100 and 300.
                    Answer<Form>(() => Handler(editor, "MenuItemRemove_Click"), f => f.DialogResult = DialogResult.Yes);

                    editor.ValidateChildren(); // leaving the edited fields hands them to the bindings
                    Ok(editor);
                });

            var store = new IxsabexXml();
            var clients = store.GetIxsabexCounterList();
            Assert.Equal(new[] { "100", "300" }, clients.Select(c => c.Id));
            // Every remaining client shares Beta, signer "2", Franchise2 and packet sending;
            // client 200 with Gamma was removed.
            Assert.All(clients, c => Assert.Equal((Beta, "2", Franchise.Franchise2, true), (c.Inn, c.SignerId, c.FranchiseOne, c.PacketSend)));
            Assert.Equal(new[] { "044525225", "044525999" }, clients.Select(c => c.Bank.Bic));
            // IxsabexDictionary reads the same file, and each client must match field by field.
            var dictionary = new IxsabexDictionary(true);
            foreach (var c in clients)
            {
                var d = dictionary.GetIxsabexClient(c.Id);
                Assert.Equal((c.Name, c.Inn, c.Kpp, c.Address, c.ContractNumber, c.ContractDate, c.ContractAdditional, c.Bank.Bic, c.Bank.Account),
                    (d.Name, d.Inn, d.Kpp, d.Address, d.ContractNumber, d.ContractDate, d.ContractAdditional, d.Bank.Bic, d.Bank.Account));
            }
            Assert.Equal(("Клиент 100", "Д-100", "Спецификация 100", "40702810000000000100"),
                (clients[0].Name, clients[0].ContractNumber, clients[0].ContractAdditional, clients[0].Bank.Account));
            var sender = store.GetIxsabex();
            // The dictionary gives the sender under the id "Ixsabex".
            var seller = dictionary.GetIxsabexClient("Ixsabex");
            Assert.Equal(("ООО Дельта", Alfa, "770101001", "044525225", "40702810000000000001"), (sender.Name, sender.Inn, sender.Kpp, sender.Bank.Bic, sender.Bank.Account));
            Assert.Equal((sender.Name, sender.Inn, sender.Kpp, sender.Address, sender.Bank.Bic, sender.Bank.CorAccount),
                (seller.Name, seller.Inn, seller.Kpp, seller.Address, seller.Bank.Bic, seller.Bank.CorAccount));
            Assert.Equal(new[] { (1, "Иванов"), (2, "Петров") }, store.GetIxsabexSignerList().Select(s => (s.Key, s.SignerLastName)));
            Assert.Equal(2, LocalSettings.Instance.DefaultSignerKey);
            // The save left a backup named after the store with "0.bak" appended.
            Assert.True(File.Exists(path + "0.bak"));
        }

        [Fact]
        public void ClientEditorRefusesTakenIdsAndBadInnsAndWritesOnlyOnOk()
        {
            var row = new IxsabexCounterRow { Id = "100", Name = "ООО Бета", Inn = Beta, Kpp = "771801001", Address = "Тверь", Bank = new BankValues { Bic = "044525225" } };
            // Ids already in use; the row's own Id 100 is among them.
            var ids = new[] { "100", "200" };

            // An existing row keeps its own Id, but not another row's; an INN with letters is refused, not thrown on.
            var result = DialogResult.None;
            // ShowDialog runs inside open, and its result is captured for the assert.
            Answer<IxsabexRowEdit>(() => result = new IxsabexRowEdit(row, ids).ShowDialog(), f =>
            {
                Fill(f, "textBoxId", "200");
                Ok(f);
                Assert.True(Refused(f, "textBoxId"));
                Fill(f, "textBoxId", "100", "textBoxInn", "77011234AB");
                Ok(f);
                Assert.True(Refused(f, "textBoxInn"));
                // Twelve digits are accepted where the INN with letters was refused.
                Fill(f, "textBoxInn", Person);
                Ok(f);
            });
            // OK writes the fields into the row: Id stays 100 and Inn becomes Person.
            Assert.Equal((DialogResult.OK, "100", Person), (result, row.Id, row.Inn));

            // A copy shares its Bank with the original: a new row must change the Id, Cancel changes nothing, OK leaves the original's bank.
            var copy = row.Clone();
            // Marked new, the copy may not keep Id 100 even though it is its own.
            copy.IsNew = true;
            Answer<IxsabexRowEdit>(() => result = new IxsabexRowEdit(copy, ids).ShowDialog(), f =>
            {
                Fill(f, "textBoxBic", "044525999");
                Ok(f);
                Assert.True(Refused(f, "textBoxId"));
                Fill(f, "textBoxId", "300");
                Find<Button>(f, "buttonCancel").PerformClick();
            });
            // After Cancel the copy still has Id 100 and BIC 044525225.
            Assert.Equal((DialogResult.Cancel, "100", "044525225"), (result, copy.Id, copy.Bank.Bic));
            Answer<IxsabexRowEdit>(() => result = new IxsabexRowEdit(copy, ids).ShowDialog(), f => { Fill(f, "textBoxId", "300", "textBoxBic", "044525999"); Ok(f); });
            // After OK the copy has Id 300 and BIC 044525999, while the original row still has
            // 044525225.
            Assert.Equal((DialogResult.OK, "300", "044525999", "044525225"), (result, copy.Id, copy.Bank.Bic, row.Bank.Bic));
        }

        [Fact]
        public void SignerEditorWantsSingleDigitsAndAnOrganisationInn()
        {
            // SignType970 starts as "2" and is expected to end as null once its combo text is
            // cleared.
            var signer = new IxsabexSigner { Key = 1, SignType970 = "2" };
            var result = DialogResult.None;
            Answer<IxsabexSignerEditor>(() => result = new IxsabexSignerEditor(signer).ShowDialog(), f =>
            {
                // Status "12" has two digits and is refused.
                FillSigner(f, "Иванов", Alfa, "12", "1");
                Ok(f);
                Assert.True(Refused(f, "textBoxStatus"));
                // A letter in the array field is refused.
                FillSigner(f, "Иванов", Alfa, "1", "а");
                Ok(f);
                Assert.True(Refused(f, "textBoxArray"));
                // A bad organisation INN and an empty array are refused together, with both fields
                // marked.
                FillSigner(f, "Иванов", "7701123450", "1", "");
                Ok(f);
                Assert.True(Refused(f, "textBoxOrgInn") && Refused(f, "textBoxArray"));
                FillSigner(f, "Иванов", Alfa, "1", "2");
                Fill(f, "comboBoxSignType970", "");
                Ok(f);
            });
            // An empty middle name is stored as an empty string, but the cleared SignType970 is
            // stored as null.
            Assert.Equal((DialogResult.OK, "1", "2", Alfa, "", null), (result, signer.SignerStatus, signer.SignerCredentArray, signer.OrgInn, signer.SignerMidName, signer.SignType970));
        }

        [Fact]
        public void SenderBankIsAddedWhenOnlyClientsHaveOne()
        {
            var folder = TestEnvironment.NewFolder("store").FullName;
            var client = new XElement("Client", new XAttribute("Name", "ООО Бета"), new XAttribute("Inn", Beta), new XAttribute("Kpp", "771801001"),
                new XAttribute("Address", "Тверь"), new XAttribute("PacketSend", "false"),
                new XElement("Bank", new XAttribute("Account", "40702810000000000100"), new XAttribute("BankName", "ПАО Банк"), new XAttribute("Bic", "044525111"), new XAttribute("CorAccount", "")),
                new XElement("Extend", new XAttribute("FranchiseOne", "1"), "100"));
            // The sender has no Bank; only the client has one.
            var path = WriteStore(folder, false, client);
            LocalSettings.SetValue("ServicePath", folder);
            try
            {
                // ServicePath points at the test folder only for the save and is reset even if the
                // save fails.
                SaveSender("044525225");
            }
            finally
            {
                LocalSettings.SetValue("ServicePath", "");
            }

            // The sender gains a Bank with the entered BIC, while the client's bank and Extend
            // attributes are left as they were.
            var root = XDocument.Load(path).Root;
            Assert.Equal("044525225", root.Element("Bank").Attribute("Bic").Value);
            Assert.Equal("044525111", root.Element("Counteragents").Element("Client").Element("Bank").Attribute("Bic").Value);
            Assert.Equal("1", root.Element("Counteragents").Element("Client").Element("Extend").Attribute("FranchiseOne").Value);
        }

        [Fact]
        public void EditorKeepsEveryClientAndSignerWhenOneValueIsOdd()
        {
            var folder = TestEnvironment.NewFolder("store").FullName;
            XElement Client(string id, string packet, string franchise) => new XElement("Client", new XAttribute("Name", "Клиент " + id), new XAttribute("Inn", Beta),
                new XAttribute("Kpp", "771801001"), new XAttribute("Address", "Тверь"), new XAttribute("PacketSend", packet), new XElement("Extend", new XAttribute("FranchiseOne", franchise), id));
            // The key attribute is optional, so a signer can be written without Ключ.
            XElement Signer(string lastName, params XAttribute[] key) => new XElement("Подписант", key, new XAttribute("ОснПолн", "Устав"), new XAttribute("ОблПолн", "2"), new XAttribute("Статус", "1"),
                new XElement("ЮЛ", new XAttribute("ИННЮЛ", Alfa), new XAttribute("Должн", "Директор"), new XAttribute("НаимОрг", "ООО Дельта"),
                    new XElement("ФИО", new XAttribute("Фамилия", lastName), new XAttribute("Имя", "Иван"), new XAttribute("Отчество", ""))));
            // Client 100 stores PacketSend and FranchiseOne as "1", while client 200 uses "true"
            // and an empty FranchiseOne.
            var path = WriteStore(folder, true, Client("100", "1", "1"), Client("200", "true", ""));
            var store = XDocument.Load(path);
            // Only Иванов has a Ключ; Петров has none.
            store.Root.Element("Подписанты").Add(Signer("Иванов", new XAttribute("Ключ", "1")), Signer("Петров"));
            store.Save(path);
            LocalSettings.SetValue("ServicePath", folder);
            try
            {
                SaveSender("044525225");
                var saved = new IxsabexXml();
                // Saving the sender must keep both clients and both signers despite those values.
                Assert.Equal(new[] { "100", "200" }, saved.GetIxsabexCounterList().Select(c => c.Id));
                Assert.Equal(new[] { "Иванов", "Петров" }, saved.GetIxsabexSignerList().Select(s => s.SignerLastName));
            }
            finally
            {
                LocalSettings.SetValue("ServicePath", "");
            }
        }
    }
}
