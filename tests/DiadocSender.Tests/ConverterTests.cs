/*
 * Each test builds its source workbook with the Open XML SDK in a new folder, then runs one of the
 * four converter dialogs through Convert. Convert sets the dialog's private SelectedFiles field by
 * reflection, clicks buttonConvert and pumps messages until that button is enabled again. The
 * results are read from PreparedFiles, the labelInfo text and the buttonExit state, and the XML is
 * checked against the XSD files copied to the test output under Xml/Xsd. Some tests call
 * FileProccecing.GenerateUpd820FormXls or GenerateXmlDocuments directly, without a dialog. xUnit
 * makes a new instance for each test, so the constructor and Dispose set ru-RU around every single
 * test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Schema;
using DiadocSender.Forms.ConvertForms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;

namespace DiadocSender.Tests
{
    /// <summary>
    /// The four Excel converters of the "Конвертер из Excel в XML" menu, each run through its dialog
    /// as a user runs it: files chosen, "Конвертировать", the result line and "Перейти к отправке".
    /// The sources are written here; their dates are Russian text, as the program's users type them.
    /// </summary>
    public class ConverterTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the cultures in force
        /// before the test and Dispose can put them back.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture, threadCulture = CultureInfo.DefaultThreadCurrentCulture;

        public ConverterTests()
        {
            // The default thread culture is set as well, so threads started during the test also
            // parse Russian dates and decimal commas.
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("ru-RU");
        }

        /// <summary>
        /// xUnit calls this after each test; without it, ru-RU would leak into later tests that run
        /// on the same thread.
        /// </summary>
        public void Dispose()
        {
            CultureInfo.CurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = threadCulture;
        }

        /// <summary>
        /// The first layout puts one document on one row: header fields in columns A–O and goods in
        /// P onward, with later goods rows leaving A–O empty.
        /// </summary>
        [Fact]
        public void FirstUpdLayoutGivesOneValidUpdNamingBothGoods()
        {
            // INN, KPP and the branch KPP are decimals, so Workbook writes them as number cells
            // and the converter has to read numeric cells as codes.
            var header = new object[] { "ДС-15", "15.03.2024", "ООО \"Альфа\"", "г. Москва, ул. Первая, 1", 7701123451m, 770101001m, "40702810000000000001",
                "ООО \"Бета\"", 7718987650m, 771801001m, "г. Москва, ул. Вторая, 2", "г. Москва, ул. Складская, 3", 771802002m, "Д-7", "10.01.2024" };
            // Row 3 starts with 15 nulls, and Row drops null values, so its goods land in column P
            // like those of row 2 while its header columns have no cells at all.
            var cells = Row(1, Enumerable.Range(1, 28).Select(c => (object)("Колонка " + c)).ToArray())
                .Concat(Row(2, header.Concat(new object[] { "A-1", "Чайник", 2m, 1000m, 2000m, 20m, 400m, 2400m, 3000m, 600m, 3600m, "Китай", "10702010/150324/0000001" }).ToArray()))
                .Concat(Row(3, new object[15].Concat(new object[] { "A-2", "Кружка", 5m, 100m, 500m, 20m, 100m, 600m }).ToArray()));
            var source = Workbook("Альфа.xlsx", "Лист1", cells); // the engine reads .xls and .xlsx alike

            // using var disposes the dialog when the test ends; the form itself is kept for
            // PreparedFiles and its labels.
            using var form = Convert(new DemoConvertUpd(), source);

            // Single also checks that one source gives exactly one prepared file.
            var upd = XDocument.Load(form.PreparedFiles.Single().FullName);
            Assert.Equal("5.01", (string)upd.Root.Attribute("ВерсФорм"));
            // Validate returns null when the schema reports nothing.
            Assert.Null(Validate(upd, "ON_NSCHFDOPPR_1_997_01_05_01_01.xsd"));
            Assert.Equal(new[] { "Чайник", "Кружка" }, upd.Descendants("СведТов").Select(g => (string)g.Attribute("НаимТов")));
            // The country is given only as text in row 2, yet the output must carry the numeric
            // origin code 156, and only the first goods line has a customs declaration, so there
            // is one СвТД.
            Assert.Equal("156", (string)upd.Descendants("СвТД").Single().Attribute("КодПроисх"));
            // Leave fails before clicking if buttonExit is still disabled, so this also checks
            // that a successful conversion enables it.
            Assert.Equal(DialogResult.OK, Leave(form));
        }

        // The УПД of the first layout (GenerateUpd820FormXls) and the in-memory УПД and invoice
        // (GenerateXmlDocuments): parties, contract basis and time of creation.

        [Fact]
        public void UpdWithoutAContractHasNoContractBasis()
        {
            // With no contract, UpdSheet leaves both contract cells out, and the УПД must then
            // have no СвПродПер element at all rather than an empty one.
            using var form = Convert(new DemoConvertUpd(), UpdSheet(null));

            Assert.Empty(XDocument.Load(form.PreparedFiles.Single().FullName).Descendants("СвПродПер"));
        }

        [Fact]
        public void UpdTakesAContractNumberTypedAsANumber()
        {
            // The contract number is a number cell here; it must come out as "125", without a
            // decimal part or separator.
            using var form = Convert(new DemoConvertUpd(), UpdSheet(125m));

            Assert.Equal("125", (string)XDocument.Load(form.PreparedFiles.Single().FullName).Descendants("ОснПер").Single().Attribute("НомОсн"));
        }

        [Fact]
        public void UnattendedUpdGoesToTheBuyersBox()
        {
            // Here GenerateUpd820FormXls is built by hand with the source's folder, the seller and
            // a single counteragent, and no dialog is used.
            var source = UpdSheet("Д-7");
            var buyer = new global::Diadoc.Api.Proto.Organization { Inn = "7718987650", FnsParticipantId = "2BM-7718987650-771801001" };
            var converter = new FileProccecing.GenerateUpd820FormXls(Path.GetDirectoryName(source), new global::Diadoc.Api.Proto.Organization { Inn = "7701123451", FnsParticipantId = "2BM-7701123451-770101001" },
                new List<global::Diadoc.Api.Proto.Counteragent> { new global::Diadoc.Api.Proto.Counteragent { Organization = buyer } });

            // ConvertXls returns true on success and leaves the written path in NewFile.
            Assert.True(converter.ConvertXls(source));
            // ИдПол must be the FnsParticipantId of the counteragent whose INN matches the buyer
            // column of the sheet.
            Assert.Equal(buyer.FnsParticipantId, (string)XDocument.Load(converter.NewFile).Root.Element("СвУчДокОбор").Attribute("ИдПол"));
        }

        [Fact]
        public void XmlDocumentsNameTheBuyerAsConsignee()
        {
            // The consignee takes the buyer's INN together with BranchKpp rather than the buyer's
            // own KPP.
            var consignee = new FileProccecing.GenerateXmlDocuments().Make820Upd(PlainUpd()).Descendants("ГрузПолуч").Single().Descendants("СвЮЛУч").Single();

            Assert.Equal(("7718987650", "771802002"), ((string)consignee.Attribute("ИННЮЛ"), (string)consignee.Attribute("КПП")));
        }

        [Fact]
        public void XmlDocumentsTakeAContractWithoutADate()
        {
            // Only the contract date is removed; the contract number is kept.
            var upd = PlainUpd();
            upd.DogStamp = null;

            var basis = new FileProccecing.GenerateXmlDocuments().Make820Upd(upd).Descendants("ОснПер").Single();

            // Attributes are compared in order, so ОснПер must have exactly the document name and
            // number and no date attribute.
            Assert.Equal(new[] { "Договор", "Д-7" }, basis.Attributes().Select(a => a.Value));
        }

        /// <summary>
        /// Both GenerateXmlDocuments paths, Make820Upd and CreateUpd, must write the hour of
        /// ВремИнфПр in 24-hour form.
        /// </summary>
        [Fact]
        public void XmlDocumentsWriteTheTimeOnA24HourClock()
        {
            // Afternoon and evening hours (and the hour after midnight) differ on a 12-hour clock.
            var hours = new List<string> { DateTime.Now.ToString("HH") };
            // Only the fields that CreateUpd needs for this check are filled.
            var invoice = new FileProccecing.ConversionFormat.SchFactStruct { SfactNum = "42", SfactDate = "15.03.2024", SellerName = "ООО \"Альфа\"", SellerAddress = "г. Москва", SellerInn = "7701123451",
                SellerKpp = "770101001", ByerName = "ООО \"Бета\"", ByerAddress = "г. Москва", ByerInn = "7718987650", ByerKpp = "771801001", Chief = "Петров Петр Петрович" };
            // The hour is sampled before and after both documents are made, so a run that crosses
            // an hour boundary still finds its hour in the list.
            var documents = new[] { new FileProccecing.GenerateXmlDocuments().Make820Upd(PlainUpd()), new FileProccecing.GenerateXmlDocuments().CreateUpd(invoice) };
            hours.Add(DateTime.Now.ToString("HH"));

            // The first two characters of ВремИнфПр are taken as the hour.
            Assert.All(documents, d => Assert.Contains(((string)d.Root.Element("Документ").Attribute("ВремИнфПр")).Substring(0, 2), hours));
        }

        /// <summary>A first-layout УПД sheet with one goods line; with a contract, it is dated 10.01.2024.</summary>
        private static string UpdSheet(object contract) => Workbook("Альфа.xlsx", "Лист1", Row(1, "Колонка 1").Concat(Row(2, "ДС-15", "15.03.2024", "ООО \"Альфа\"", "г. Москва, ул. Первая, 1",
            7701123451m, 770101001m, "40702810000000000001", "ООО \"Бета\"", 7718987650m, 771801001m, "г. Москва, ул. Вторая, 2", "г. Москва, ул. Складская, 3", 771802002m,
            contract, contract == null ? null : "10.01.2024", "A-1", "Чайник", 2m, 1000m, 2000m, 20m, 400m, 2400m, 2000m, 400m, 2400m)));

        /// <summary>
        /// These are the same party, branch and contract values as UpdSheet, set directly on
        /// UpdStruct so the XML code is tested without a spreadsheet.
        /// </summary>
        private static FileProccecing.UpdStruct PlainUpd() => new FileProccecing.UpdStruct
        {
            Ndoc = "ДС-15", Datedoc = "15.03.2024", CompName = "ООО \"Альфа\"", Addrj = "г. Москва, ул. Первая, 1", Inn = "7701123451", Kpp = "770101001", Rs = "40702810000000000001",
            ClName = "ООО \"Бета\"", ClientInn = "7718987650", ClientKpp = "771801001", ClAddrj = "г. Москва, ул. Вторая, 2", BranchKpp = "771802002",
            BranchAddress = "г. Москва, ул. Складская, 3", DogNum = "Д-7", DogStamp = "10.01.2024"
        };

        /// <summary>
        /// This layout reads a printed invoice form at fixed cell addresses; after conversion the
        /// source is moved under a Converted folder.
        /// </summary>
        [Fact]
        public void InvoiceLayoutGivesOneInvoiceAndMovesTheSource()
        {
            // Header cells carry their labels, e.g. "ИНН/КПП продавца: a/b", so the converter must
            // cut the values out of the text; row 17 numbers the columns and row 19 holds the
            // totals.
            var cells = new Dictionary<string, object>
            {
                ["B2"] = "Счет-фактура № 42 от 15.03.2024 г.", ["B4"] = "Продавец: ООО \"Бета\"", ["B5"] = "Адрес: г. Москва, ул. Вторая, 2",
                ["B6"] = "ИНН/КПП продавца: 7718987650/771801001", ["B10"] = "Покупатель: ООО \"Альфа\"", ["B11"] = "Адрес: г. Москва, ул. Первая, 1",
                ["B12"] = "ИНН/КПП покупателя: 7701123451/770101001", ["B17"] = "1", ["B19"] = "Всего к оплате", ["O19"] = 1000m, ["V19"] = 200m, ["X19"] = 1200m,
            };
            // The single goods line is in row 18; the (object) cast on the first tuple makes the
            // array's element type (string, object) for the deconstruction.
            foreach (var (column, value) in new[] { ("B", (object)"Услуги по хранению"), ("D", "У-1"), ("F", "796"), ("I", "шт"), ("K", 2m), ("M", 500m),
                         ("O", 1000m), ("S", "20%"), ("V", 200m), ("X", 1200m), ("Z", "--"), ("AB", "--") })
                cells[column + "18"] = value;
            var source = Workbook("Бета.xlsx", "Лист1", cells);

            using var form = Convert(new BelreRaFileConvert(), source);

            var invoice = XDocument.Load(form.PreparedFiles.Single().FullName);
            Assert.Equal("42", (string)invoice.Descendants("СвСчФакт").Single().Attribute("НомерСчФ"));
            Assert.Equal("Услуги по хранению", (string)invoice.Descendants("СведТов").Single().Attribute("НаимТов"));
            // The source must be gone from its folder, and exactly one copy must exist somewhere
            // below Converted, found by a recursive search.
            Assert.False(File.Exists(source));
            Assert.Single(Directory.GetFiles(Path.Combine(Path.GetDirectoryName(source), "Converted"), "Бета.xlsx", SearchOption.AllDirectories));
            Assert.Contains("Сконвертировано файлов: 1 из 1", Info(form));

            // A file of the same name converted again in the same month is moved beside the first.
            File.Copy(Directory.GetFiles(Path.Combine(Path.GetDirectoryName(source), "Converted"), "Бета.xlsx", SearchOption.AllDirectories).Single(), source);
            // The copy put back has the same name, so the second conversion must find a new name
            // or place rather than overwrite or fail.
            using var again = Convert(new BelreRaFileConvert(), source);
            Assert.False(File.Exists(source));
            // Two workbooks under Converted show that the second move did not replace the first.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(Path.GetDirectoryName(source), "Converted"), "*.xlsx", SearchOption.AllDirectories).Length);
            Assert.Contains("Сконвертировано файлов: 1 из 1", Info(again));
        }

        /// <summary>
        /// The journal takes its organisation, period and signer from the dialog's text boxes and
        /// its rows from the sheet.
        /// </summary>
        [Fact]
        public void JournalGetsEveryRowAndTheSignerTypedInTheDialog()
        {
            // Row 2 numbers the 19 columns and rows 3 to 5 are invoices 1 to 3; column D holds the
            // invoice number and date in one text, e.g. "101" and a date for n = 1.
            var cells = Row(1, "Журнал учета выставленных счетов-фактур")
                .Concat(Row(2, Enumerable.Range(1, 19).Select(c => (object)c.ToString()).ToArray()))
                .Concat(Enumerable.Range(1, 3).SelectMany(n => Row(2 + n, n.ToString(), "1" + n + ".03.2024", "01", $"10{n} 1{n}.03.2024", null, null, null,
                    "ООО Покупатель " + n, "7718987650/771801001", null, null, null, "Российский рубль, 643", 1200m * n, 200m * n)));
            var source = Workbook("Гамма.xlsx", "Лист1", cells);
            // The boxes are found by control name anywhere in the dialog, so renaming one in the
            // designer breaks this test.
            using var form = new ConvertGuch();
            foreach (var (box, text) in new[] { ("textBoxName", "ООО \"Гамма\""), ("textBoxInn", "5027001120"), ("textBoxKpp", "502701001"), ("textBoxOrgan", "5027"),
                         ("textBoxPeriod", "21"), ("textBoxYear", "2024"), ("textBoxLastName", "Петров"), ("textBoxFirstName", "Петр"), ("textBoxMiddleName", "Петрович") })
                form.Controls.Find(box, true).Single().Text = text;

            // The returned form is the same instance, already disposed by the using above.
            Convert(form, source);

            var journal = XDocument.Load(form.PreparedFiles.Single().FullName);
            Assert.Null(Validate(journal, "ON_GUCHSFAKT_1_910_01_05_03_01.xsd"));
            // НомерСчФ is the part of column D before the space, in sheet row order.
            Assert.Equal(new[] { "101", "102", "103" }, journal.Descendants("СвЧ1").Select(r => (string)r.Attribute("НомерСчФ")));
            var signer = journal.Descendants("Подписант").Single();
            // ПрПодп "1" is expected for a signer typed into the dialog.
            Assert.Equal("1", (string)signer.Attribute("ПрПодп"));
            Assert.Equal(new[] { "Петров", "Петр", "Петрович" }, signer.Element("ФИО").Attributes().Select(a => a.Value));
        }

        /// <summary>
        /// The date column holds the spreadsheet serial 45366 as a number cell, and it must come
        /// back as the text date in the assertion; a second path names a file that does not exist.
        /// </summary>
        [Fact]
        public void JournalTakesADateCellAndSkipsAWorkbookGoneMissing()
        {
            var cells = Row(2, Enumerable.Range(1, 19).Select(c => (object)c.ToString()).ToArray())
                .Concat(Row(3, "1", 45366m, "01", "101 15.03.2024", null, null, null, "ООО Покупатель", "7718987650/771801001", null, null, null, "Российский рубль, 643", 1200m, 200m));
            var source = Workbook("Дельта.xlsx", "Лист1", cells);

            // Both paths go in one run: the existing workbook still gives its journal and the
            // missing one is only counted in the label.
            using var form = Convert(new ConvertGuch(), source, Path.Combine(Path.GetDirectoryName(source), "Удален.xlsx"));

            var journal = XDocument.Load(form.PreparedFiles.Single().FullName);
            Assert.Equal("15.03.2024", (string)journal.Descendants("СвЧ1").Single().Attribute("ДатаВыстСчФ"));
            Assert.Contains("Не удалось прочитать или сконвертировать файлов: 1", Info(form));
        }

        /// <summary>
        /// Each register row becomes its own act workbook; a volume of "---" in column AD decides
        /// which block of the act is filled.
        /// </summary>
        [Fact]
        public void RegisterRowsGiveActsWithTheirOwnBlockFilled()
        {
            // Job gives the 32 register columns in order; volume is the 30th value (column AD) and
            // nulls leave their cells out.
            object[] Job(string number, string volume) => new object[] { number, "15.03.2024", "Отряд", "Фумигационный отряд", "ООО \"Альфа\"", 7701123451m, "Сидоров С.С.",
                "ООО Отправитель", "ООО Получатель", "г. Москва", "г. Москва, склад 1", null, "Вагон 123", "Склад", "Зерно", "100", "м2", "15", null, null, "Фостоксин",
                "г/м3", "9", "72 ч", "15.03.2024 10:00", "18.03.2024 10:00", "18.03.2024 10:00", "19.03.2024 10:00", "20.03.2024", volume, "12", null };
            var cells = Row(1, Enumerable.Range(1, 32).Select(c => (object)("Колонка " + c)).ToArray())
                .Concat(Row(2, Job("7", "20 т"))).Concat(Row(3, Job("8", "---")));
            var source = Workbook("Реестр.xlsx", "Лист1", cells);

            using var form = Convert(new FumigatorConvert(), source);

            // Act files are named from the row number and the INN, in register order.
            Assert.Equal(new[] { "7_7701123451.xlsx", "8_7701123451.xlsx" }, form.PreparedFiles.Select(f => f.Name));
            var disinfection = Cells(form.PreparedFiles[0].FullName);
            var deratization = Cells(form.PreparedFiles[1].FullName);
            // The row with a volume fills H17 with it and leaves E24 as "---"; F66 takes the name
            // from column G.
            Assert.Equal(("№ 7 от 15.03.2024", "20 т", "---", "Сидоров С.С."), (disinfection["J8"], disinfection["H17"], disinfection["E24"], disinfection["F66"]));
            // The "---" row gets the opposite: H17 stays "---" while E24 and N40 take the sender
            // and the wagon from the row.
            Assert.Equal(("---", "ООО Отправитель", "Вагон 123"), (deratization["H17"], deratization["E24"], deratization["N40"]));
            Assert.Contains("Сформировано актов: 2.", Info(form));
        }

        /// <summary>
        /// Every dialog is given a plain text file under a spreadsheet name; the first layout gets
        /// the .xls extension.
        /// </summary>
        [Theory]
        [InlineData(typeof(DemoConvertUpd), "Сломанный.xls")]
        [InlineData(typeof(BelreRaFileConvert), "Сломанный.xlsx")]
        [InlineData(typeof(ConvertGuch), "Сломанный.xlsx")]
        [InlineData(typeof(FumigatorConvert), "Сломанный.xlsx")]
        public void UnreadableSheetEndsWithAMessage(Type dialog, string name)
        {
            var source = Path.Combine(TestEnvironment.NewFolder("convert").FullName, name);
            File.WriteAllText(source, "это не таблица");

            // The dialog type is made by its parameterless constructor, so each listed type needs
            // one.
            using var form = Convert((Form)Activator.CreateInstance(dialog), source);

            Assert.Empty(Prepared(form));
            // buttonExit must stay disabled so nothing can go on to sending after a failed run.
            Assert.False(form.Controls.Find("buttonExit", true).Single().Enabled);
            Assert.Contains("Не удалось", Info(form));
        }

        /// <summary>
        /// Shows the dialog, takes the files as its file choice does, presses "Конвертировать" and
        /// pumps messages until the conversion has finished (the button is enabled again).
        /// </summary>
        private static T Convert<T>(T form, params string[] files) where T : Form
        {
            // The caller's context is kept so that finally can restore it for the next test.
            var context = SynchronizationContext.Current;
            TestEnvironment.MarshalToThisThread();
            // With a WindowsFormsSynchronizationContext, awaits in the click handler resume
            // through this thread's message queue, which the DoEvents loop below drains.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                form.Show();
                // SelectedFiles is private, so a rename of that field breaks every test that uses
                // this helper.
                form.GetType().GetField("SelectedFiles", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, files);
                var convert = (Button)form.Controls.Find("buttonConvert", true).Single();
                // PerformClick does nothing on a disabled button, and the dialogs keep it disabled
                // until files are chosen.
                convert.Enabled = true;
                convert.PerformClick();
                var watch = Stopwatch.StartNew();
                // The loop body runs at least once; it ends when the handler has enabled the
                // button again or after 60 seconds.
                do
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                } while (!convert.Enabled && watch.Elapsed < TimeSpan.FromSeconds(60));
                // A timeout fails here with a message instead of letting the assertions read
                // half-made results.
                Assert.True(convert.Enabled, "Конвертация не завершилась за минуту");
                return form;
            }
            finally
            {
                // Restored even when an assertion throws, so a later test does not inherit this
                // context.
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>Presses "Перейти к отправке" and gives the dialog's result.</summary>
        private static DialogResult Leave(Form form)
        {
            // Leave fails if the button is disabled, since PerformClick would not raise its Click
            // then.
            var exit = (Button)form.Controls.Find("buttonExit", true).Single();
            Assert.True(exit.Enabled);
            exit.PerformClick();
            return form.DialogResult;
        }

        /// <summary>
        /// PreparedFiles is read by reflection because the theory holds the dialog as a plain Form.
        /// </summary>
        private static List<FileInfo> Prepared(Form form) => (List<FileInfo>)form.GetType().GetProperty("PreparedFiles").GetValue(form);

        private static string Info(Form form) => form.Controls.Find("labelInfo", true).Single().Text;

        /// <summary>
        /// The schema is loaded from the test output folder with an empty target namespace; every
        /// error overwrites the last, so the last message or null is returned.
        /// </summary>
        private static string Validate(XDocument document, string schema)
        {
            var schemas = new XmlSchemaSet();
            schemas.Add("", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xml", "Xsd", schema));
            string error = null;
            document.Validate(schemas, (o, e) => error = e.Message);
            return error;
        }

        /// <summary>
        /// Values are numbered from column 1, e.g. Row(2, x, y) gives A2 and B2; nulls are dropped
        /// so no cell is written for them.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, object>> Row(int row, params object[] values) =>
            values.Select((v, i) => new KeyValuePair<string, object>(Column(i + 1) + row, v)).Where(c => c.Value != null);

        /// <summary>
        /// One-based column letters: 27 gives Column(1) + 'A' = "AA", 28 gives "AB", 52 gives "AZ".
        /// </summary>
        private static string Column(int number) => number > 26 ? Column((number - 1) / 26) + (char)('A' + (number - 1) % 26) : ((char)('A' + number - 1)).ToString();

        /// <summary>A one-sheet workbook in a new folder: numbers as numbers, the rest as inline text.</summary>
        private static string Workbook(string name, string sheetName, IEnumerable<KeyValuePair<string, object>> cells)
        {
            // Each workbook gets its own folder, so several tests can use the same file name.
            var path = Path.Combine(TestEnvironment.NewFolder("convert").FullName, name);
            using (var document = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                var workbook = document.AddWorkbookPart();
                var sheet = workbook.AddNewPart<WorksheetPart>();
                var data = new SheetData();
                // Cells are grouped by the digits of their reference, which give the row, and rows
                // are written in ascending order.
                foreach (var row in cells.GroupBy(c => uint.Parse(new string(c.Key.Where(char.IsDigit).ToArray()))).OrderBy(r => r.Key))
                    data.Append(new Row(row.OrderBy(c => c.Key.Length).ThenBy(c => c.Key, StringComparer.Ordinal).Select(c => c.Value is decimal number
                        ? new Cell { CellReference = c.Key, CellValue = new CellValue(number) }
                        : new Cell { CellReference = c.Key, DataType = CellValues.InlineString, InlineString = new InlineString(new Text(c.Value.ToString())) })) { RowIndex = row.Key });
                sheet.Worksheet = new Worksheet(data);
                // The single sheet gets SheetId 1 and the name the caller gives.
                workbook.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook(new Sheets(new Sheet { Id = workbook.GetIdOfPart(sheet), SheetId = 1, Name = sheetName }));
            }
            return path;
        }

        /// <summary>
        /// Forwards the dictionary as key/value pairs.
        /// </summary>
        private static string Workbook(string name, string sheetName, Dictionary<string, object> cells) => Workbook(name, sheetName, cells.AsEnumerable());

        /// <summary>The text of every cell of an act's first sheet, shared strings resolved.</summary>
        private static Dictionary<string, string> Cells(string path)
        {
            // Opened read-only; acts written by the converter keep their text in the shared string
            // table.
            using (var document = SpreadsheetDocument.Open(path, false))
            {
                var workbook = document.WorkbookPart;
                // strings is null when the workbook has no shared string part.
                var strings = workbook.SharedStringTablePart?.SharedStringTable.Elements<SharedStringItem>().Select(s => s.InnerText).ToList();
                var sheet = (WorksheetPart)workbook.GetPartById(workbook.Workbook.Descendants<Sheet>().First().Id);
                // Shared-string cells hold an index into the table; any other cell gives its own
                // inner text.
                return sheet.Worksheet.Descendants<Cell>().ToDictionary(c => c.CellReference.Value,
                    c => c.DataType?.Value == CellValues.SharedString ? strings[int.Parse(c.InnerText)] : c.InnerText);
            }
        }
    }
}
