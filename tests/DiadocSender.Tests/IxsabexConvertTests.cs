/*
 * Signs in as one organisation, writes the client reference file, builds source workbooks, runs
 * one ConvertIxsabex build and checks the files it puts in PreparedFiles. SignedInWithReference
 * points the ServicePath setting at a new folder, creates the client file there with
 * ConvertIxsabex.CreateIxsabexClientXml and fills it through IxsabexXml. Billing and credit-note
 * exports are written by Export: a header of the string property names of IxsabexBilling or
 * IxsabexUkdBilling, then one row per line. Outputs are checked by XML attributes, the title from
 * FilePrepare.GetXmlDocumentInfo, the XSD files in the output folder and, for some, by posting
 * through a Transfer class. LocalSettings is shared between tests, so the tests that change
 * AddInvoice or ServicePath set them back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Schema;
using Diadoc.Api.Proto.Events;
using DiadocSender.FileProccecing.ConversionFormat;
using DiadocSender.Forms.ConvertForms;
using DiadocSender.Special;
using DiadocSender.Transfer;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;

namespace DiadocSender.Tests
{
    /// <summary>
    /// The "Дельта" converter driven as IxsabexConvert drives it: the engine built from the chosen
    /// file and options, one of its builds awaited, PreparedFiles handed on to sending.
    /// </summary>
    public class IxsabexConvertTests
    {
        /// <summary>
        /// These INNs are the organisations of both the service and the reference file; the sheets
        /// name clients by code only.
        /// </summary>
        private const string Alfa = "7701123451", Beta = "7718987650", Gamma = "5027001120";

        /// <summary>
        /// Collects every progress text; the lock guards the list in case a build reports from more
        /// than one thread.
        /// </summary>
        private class Texts : IProgress<string>
        {
            public readonly List<string> All = new List<string>();
            public void Report(string value) { lock (All) All.Add(value); }
            /// <summary>
            /// Last gives an empty string when nothing was reported, so Contains fails on the text
            /// instead of on a null.
            /// </summary>
            public string Last => All.LastOrDefault() ?? string.Empty;
        }

        /// <summary>Signed in as Альфа, with the reference file: clients C100 Бета and C200 Гамма, default signer 7.</summary>
        private static void SignedInWithReference()
        {
            StandIn.NewService(100, StandIn.Org(Alfa, "770101001", "ООО Альфа", Beta, Gamma),
                StandIn.Org(Beta, "771801001", "ООО Бета", Alfa), StandIn.Org(Gamma, "502701001", "АО Гамма", Alfa));
            // ServicePath must be set before CreateIxsabexClientXml, which has to return true for
            // the new folder.
            StandIn.SignIn(Alfa);
            var folder = TestEnvironment.NewFolder("reference").FullName;
            LocalSettings.SetValue("ServicePath", folder);
            Assert.True(ConvertIxsabex.CreateIxsabexClientXml(folder));
            var xml = new IxsabexXml();
            // The main data holds the organisation itself, its bank and a director signer; the
            // tests expect documents to use the signer of key 7 instead.
            xml.SetIxsabexData(new IxsabexMain
            {
                Name = "ООО Альфа", Inn = Alfa, Kpp = "770101001", Address = "Москва, ул. Первая, 1",
                SignerStatus = "1", SignerCredentArray = "1", SignerCredentBase = "Устав", OrgName = "ООО Альфа", OrgInn = Alfa,
                Position = "Директор", SignerLastName = "Корнев", SignerFirstName = "Иван", SignerMidName = "Петрович",
                Bank = new BankValues { Account = "40702810000000000001", BankName = "ПАО Банк", Bic = "044525000", CorAccount = "30101810000000000000" }
            });
            // Client codes C100 and C200 map to Бета and Гамма; the contract number is "Д-" plus
            // the code, so C100 gives "Д-C100" as asserted later.
            xml.SetIxsabexCounteragents(new[] { ("C100", Beta, "771801001", "ООО Бета"), ("C200", Gamma, "502701001", "АО Гамма") }
                .Select(c => new IxsabexCounterRow { Id = c.Item1, Inn = c.Item2, Kpp = c.Item3, Name = c.Item4, Address = "Адрес " + c.Item4, ContractNumber = "Д-" + c.Item1, ContractDate = "01.01.2024" }).ToList());
            xml.SetIxsabexSigner(new List<IxsabexSigner> { new IxsabexSigner { Key = 7, SignerStatus = "1", SignerCredentArray = "1", SignerCredentBase = "Доверенность",
                OrgName = "ООО Альфа", OrgInn = Alfa, Position = "Менеджер", SignerLastName = "Подписантов", SignerFirstName = "Олег", SignerMidName = "Ильич" } });
            // DefaultSignerKey 7 picks the signer added just above, whose last name Подписантов
            // the УПД test checks.
            LocalSettings.Instance.DefaultSignerKey = 7;
            // With AddInvoice off, only the XML documents are prepared; one test turns it on for
            // its own run.
            LocalSettings.Instance.AddInvoice = false;
        }

        /// <summary>
        /// A day of the fixed month and year as an OLE Automation serial, the number that date
        /// cells hold.
        /// </summary>
        private static double Day(int day) => new DateTime(2024, 7, day).ToOADate();

        /// <summary>
        /// Zero-based column letters: 0 gives "A", 26 gives "AA", 52 gives "BA"; only one or two
        /// letters are covered.
        /// </summary>
        private static string Column(int i) => (i < 26 ? "" : ((char)('A' + i / 26 - 1)).ToString()) + (char)('A' + i % 26);

        /// <summary>The first sheet of a new .xlsx: strings as text cells, numbers as number cells, null as no cell.</summary>
        private static string Xlsx(IEnumerable<object[]> rows)
        {
            // Every export is named Выгрузка.xlsx in a new folder.
            var path = Path.Combine(TestEnvironment.NewFolder("source").FullName, "Выгрузка.xlsx");
            using (var doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                var workbook = doc.AddWorkbookPart();
                workbook.Workbook = new Workbook();
                var sheet = workbook.AddNewPart<WorksheetPart>();
                var data = new SheetData();
                // Rows are numbered 1, 2, 3 in list order; an empty array still uses up a row
                // number, which leaves a blank row in the sheet.
                uint r = 0;
                foreach (var row in rows)
                {
                    var line = new Row { RowIndex = ++r };
                    for (int c = 0; c < row.Length; c++)
                    {
                        if (row[c] is string s)
                            line.Append(new Cell { CellReference = Column(c) + r, DataType = CellValues.InlineString, InlineString = new InlineString(new Text(s)) });
                        else if (row[c] != null)
                            line.Append(new Cell { CellReference = Column(c) + r, CellValue = new CellValue(Convert.ToString(row[c], CultureInfo.InvariantCulture)) });
                    }
                    data.Append(line);
                }
                sheet.Worksheet = new Worksheet(data);
                workbook.Workbook.AppendChild(new Sheets(new Sheet { Id = workbook.GetIdOfPart(sheet), SheetId = 1, Name = "Лист1" }));
            }
            return path;
        }

        /// <summary>A header row and the rows, each cell placed in the column of its property.</summary>
        private static string Export<T>(params (string, object)[][] rows)
        {
            // Only string properties name columns; their order here decides each column's letter.
            var names = typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string)).Select(p => p.Name).ToList();
            return Xlsx(new[] { names.ToArray<object>() }.Concat(rows.Select(row =>
            {
                var line = new object[names.Count];
                // A name that is not in the header gives index -1 and throws; when a name comes
                // twice, the later value wins.
                foreach (var (name, value) in row) line[names.IndexOf(name)] = value;
                return line;
            })));
        }

        /// <summary>
        /// NetValue is quantity times price, while gross is given separately; extra pairs go after
        /// the defaults, so an extra ShipToParty replaces the default one in Export.
        /// </summary>
        private static (string, object)[] Bill(string doc, string party, string material, int quantity, int price, int gross, params (string, object)[] more) =>
            new (string, object)[] { ("BillingDocument", doc), ("BillingDate", Day(15)), ("SoldToParty", party), ("ShipToParty", party), ("MaterialNumber", material),
                ("Description", "Товар " + material), ("BilledQuantity", quantity), ("NetPrice", price), ("NetValue", quantity * price), ("GrossValue", gross),
                ("UnitOfMeasure", "796"), ("UomConversionFactor", 5) }.Concat(more).ToArray();

        /// <summary>Documents 9001 (Бета, two rows), 9002 (Гамма, shipped to Бета) and 9003 of the unknown client C999.</summary>
        private static string BillingExport(params (string, object)[] more) => Export<IxsabexBilling>(
            Bill("9001", "C100", "A1", 10, 100, 1200, more), Bill("9001", "C100", "A2", 5, 50, 300, more),
            Bill("9002", "C200", "A3", 3, 1000, 3600, more.Concat(new (string, object)[] { ("ShipToParty", "C100") }).ToArray()),
            Bill("9003", "C999", "A4", 1, 10, 12, more));

        /// <summary>
        /// First matching descendant; throws when there is none.
        /// </summary>
        private static XElement Find(XDocument xml, string name) => xml.Descendants(name).First();

        /// <summary>
        /// Null when the element has no such attribute.
        /// </summary>
        private static string Attr(XDocument xml, string element, string attribute) => Find(xml, element).Attribute(attribute)?.Value;

        /// <summary>
        /// The schema check of the Transfer classes, on the schemas beside the program: their
        /// Application.StartupPath is the test host's folder here.
        /// </summary>
        private static void AssertSchema(FileInfo file, string xsd)
        {
            // All schema messages are collected, so a failure lists every error rather than only
            // the last.
            var schemas = new XmlSchemaSet();
            schemas.Add("", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xml", "Xsd", xsd));
            var errors = new List<string>();
            XDocument.Load(file.FullName).Validate(schemas, (o, e) => errors.Add(e.Message));
            Assert.Empty(errors);
        }

        private static (DocumentAttachment attachment, string status) Send(TransferFormalizeAbstract transfer, string toInn)
        {
            // The box ids are looked up for the sender Альфа and the given recipient.
            var message = new MessageToPost { FromBoxId = StandIn.BoxId(Alfa), ToBoxId = StandIn.BoxId(toInn) };
            // GenerateMessageToPost fills the message passed by ref, which must end with exactly
            // one attachment.
            transfer.GenerateMessageToPost(ref message);
            // Post returns a tuple, and only its status is kept; the tests expect an empty one.
            return (message.DocumentAttachments.Single(), transfer.Post(message).status);
        }

        /// <summary>
        /// Each convert type must give a УПД-format file with its function, send mode, model name
        /// and the type the attachment is sent as; only МХ-3 is run with pack units.
        /// </summary>
        [Theory]
        [InlineData(ConvertType.UpdSchfDop, "СЧФДОП", UpdSendMode.Standard, "УПД", false, "UniversalTransferDocument")]
        [InlineData(ConvertType.UpdDop, "ДОП", UpdSendMode.Standard, "УПД", false, "UniversalTransferDocument")]
        [InlineData(ConvertType.Mx1, "ДОП", UpdSendMode.Mx1, "МХ-1", false, "StorageInventoryAcceptanceCertificate")]
        [InlineData(ConvertType.Mx3, "ДОП", UpdSendMode.Mx3, "МХ-3", true, "ReturnInventoryAcceptanceCertificate")]
        public async System.Threading.Tasks.Task BillingExportGivesOneDocumentPerKnownBuyer(ConvertType type, string function, UpdSendMode mode, string model, bool packs, string sentAs)
        {
            SignedInWithReference();
            var progress = new Texts();
            var convert = new ConvertIxsabex(BillingExport(), new ConvertParameter { MesurePack = packs });

            await convert.BuildManyUpdAsync(progress, type);

            // Documents 9001 and 9002 give one file each; 9003 names client C999, which is not in
            // the reference, so it gives none.
            Assert.Equal(new[] { (mode, model), (mode, model) }, convert.PreparedFiles.Select(p => (p.mode, p.model)));
            Assert.Contains("C999", progress.Last);
            var first = XDocument.Load(convert.PreparedFiles[0].file.FullName);
            var second = XDocument.Load(convert.PreparedFiles[1].file.FullName);
            Assert.Equal(function, Attr(first, "Документ", "Функция"));
            Assert.Equal(new[] { Alfa, Beta, Beta }, new[] { "СвПрод", "СвПокуп", "ГрузПолуч" }.Select(e => Find(first, e).Descendants("СвЮЛУч").First().Attribute("ИННЮЛ").Value));
            // For 9002 the buyer is Гамма but the consignee is Бета, because its ShipToParty was
            // replaced by C100.
            Assert.Equal(new[] { Alfa, Gamma, Beta }, new[] { "СвПрод", "СвПокуп", "ГрузПолуч" }.Select(e => Find(second, e).Descendants("СвЮЛУч").First().Attribute("ИННЮЛ").Value));
            // For 9001: net 10·100 + 5·50 = 1250, gross 1200 + 300 = 1500, tax 1500 − 1250 = 250.
            Assert.Equal(("1250.00", "1500.00", "250.00"), (Attr(first, "ВсегоОпл", "СтТовБезНДСВсего"), Attr(first, "ВсегоОпл", "СтТовУчНалВсего"), Find(first, "СумНалВсего").Value));
            // With pack units and factor 5, 10 pieces become 2 packs at 5·100 = 500 under code
            // 778; without them the row keeps 796, 10 and 100.
            Assert.Equal(packs ? ("778", "2", "500.00") : ("796", "10", "100.00"), (Attr(first, "СведТов", "ОКЕИ_Тов"), Attr(first, "СведТов", "КолТов"), Attr(first, "СведТов", "ЦенаТов")));
            Assert.Equal(("Д-C100", "Подписантов"), (Attr(first, "ОснПер", "РеквНомерДок"), Attr(first, "ФИО", "Фамилия")));
            // The standard mode titles the file "УПД"; the other modes use "Акт" plus the model
            // name.
            Assert.Equal((mode == UpdSendMode.Standard ? "УПД" : "Акт " + model) + " №9001 от 15.07.2024",
                FilePrepare.GetXmlDocumentInfo(convert.PreparedFiles[0].file, mode).DocTitle);

            AssertSchema(convert.PreparedFiles[0].file, "ON_NSCHFDOPPR_1_997_01_05_03_05.xsd");
            var (attachment, status) = Send(new TransferUpd970(convert.PreparedFiles[0].file, mode), Beta);
            Assert.Equal((sentAs, string.Empty), (attachment.TypeNamedId, status));
        }

        [Fact]
        public async System.Threading.Tasks.Task EveryUpdGetsItsInvoiceWithTheTotalInWords()
        {
            SignedInWithReference();
            // AddInvoice is switched back right after the build because LocalSettings is shared by
            // the other tests.
            LocalSettings.Instance.AddInvoice = true;
            var convert = new ConvertIxsabex(BillingExport(), new ConvertParameter());

            await convert.BuildManyUpdAsync(new Texts(), ConvertType.UpdSchfDop);
            LocalSettings.Instance.AddInvoice = false;

            // Each УПД is followed by its invoice in PreparedFiles.
            Assert.Equal(new[] { "УПД", "Счет", "УПД", "Счет" }, convert.PreparedFiles.Select(p => p.model));
            var invoices = convert.PreparedFiles.Where(p => p.model == "Счет").Select(p => p.file).ToList();
            Assert.All(invoices, f => Assert.Equal(".pdf", f.Extension));
            var texts = invoices.Select(f =>
            {
                // The invoice PDFs are read as text with the pdftotext command, which has to be
                // installed on the test machine.
                using (var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", $"-layout \"{f.FullName}\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
                    return pdftotext.StandardOutput.ReadToEnd();
            }).ToList();
            // The total in words is the gross of 9001, 1200 + 300 = 1500; for 9002 it is 3600.
            Assert.Contains("Одна тысяча пятьсот рублей 00 копеек", texts[0]);
            Assert.Contains("Счет № 9001 от 15.07.2024", texts[0]);
            Assert.Contains(Beta, texts[0]);
            Assert.Contains("Три тысячи шестьсот рублей 00 копеек", texts[1]);
            Assert.Contains(Gamma, texts[1]);
        }

        /// <summary>
        /// A credit-note line: the billing row plus note number, type, a note date on day 20 and
        /// the credited quantity, net value and tax.
        /// </summary>
        private static (string, object)[] Credit(string note, string type, string doc, string party, string material, int quantity, int price, int gross, int creditQuantity, int creditNet, int creditTax) =>
            Bill(doc, party, material, quantity, price, gross, ("CmDmDocNo", note), ("CmDmType", type), ("CmDmDate", Day(20)),
                ("CmDmQty", creditQuantity), ("CmDmNetValue", creditNet), ("CmDmTax", creditTax));

        /// <summary>
        /// K1 credits two lines of 9001 and K2 is a DM note on 9002, so two УКД are expected in
        /// note order.
        /// </summary>
        [Fact]
        public async System.Threading.Tasks.Task CreditNoteListGivesOneUkdPerNote()
        {
            SignedInWithReference();
            var convert = new ConvertIxsabex(Export<IxsabexUkdBilling>(
                Credit("K1", "CM", "9001", "C100", "A1", 10, 100, 1200, 2, 200, 40),
                Credit("K1", "CM", "9001", "C100", "A2", 5, 50, 300, 1, 50, 10),
                Credit("K2", "DM", "9002", "C200", "A3", 3, 1000, 3600, 0, 300, 60)), new ConvertParameter());

            await convert.BuildListUkdAsync(new Texts());

            Assert.Equal(new[] { "УКД", "УКД" }, convert.PreparedFiles.Select(p => p.model));
            var k1 = XDocument.Load(convert.PreparedFiles[0].file.FullName);
            var k2 = XDocument.Load(convert.PreparedFiles[1].file.FullName);
            Assert.Equal("УКД №K1 от 20.07.2024", FilePrepare.GetXmlDocumentInfo(convert.PreparedFiles[0].file, UpdSendMode.Standard).DocTitle);
            Assert.Equal(("9001", "15.07.2024", Beta), (Attr(k1, "СчФ", "НомерСчФ"), Attr(k1, "СчФ", "ДатаСчФ"), Find(k1, "СвПокуп").Descendants("СвЮЛУч").First().Attribute("ИННЮЛ").Value));
            var good = Find(k1, "СведТов");
            // For line A1, quantity 10 − 2 = 8; the rate after the change is expected to be 20%.
            Assert.Equal(new[] { "10.00", "8.00", "20%" }, new[] { "КолТовДо", "КолТовПосле", "НалСтПосле" }.Select(a => good.Attribute(a).Value));
            // Net before 10·100 = 1000, after 1000 − 200 = 800, difference 200.
            Assert.Equal(new[] { "1000.00", "800.00", "200.00" }, good.Element("СтТовБезНДС").Attributes().Select(a => a.Value));
            // Tax before 1200 − 1000 = 200, after 200 − 40 = 160, decrease 40.
            Assert.Equal(("200.00", "160.00", "40.00"), (good.Element("СумНалДо").Value, good.Element("СумНалПосле").Value, good.Element("СумНалРазн").Element("СумНалУм").Value));
            // Decrease over both lines: net 200 + 50 = 250, with tax 240 + 60 = 300.
            Assert.Equal(("250.00", "300.00"), (Attr(k1, "ВсегоУм", "СтТовБезНДСВсего"), Attr(k1, "ВсегоУм", "СтТовУчНалВсего")));
            // K2 raises 9002: net 3000 + 300 = 3300, price 3300 / 3 = 1100, increase with tax 300
            // + 60 = 360.
            Assert.Equal(("3300.00", "1100.00", "360.00"), (Find(k2, "СтТовБезНДС").Attribute("СтоимПослеИзм").Value, Attr(k2, "СведТов", "ЦенаТовПосле"), Attr(k2, "ВсегоУвел", "СтТовУчНалВсего")));

            AssertSchema(convert.PreparedFiles[1].file, "ON_NKORSCHFDOPPR_1_996_03_05_01_06.xsd");
            // The DM correction is sent to Гамма, the buyer of 9002.
            var (attachment, status) = Send(new TransferNCorrect(convert.PreparedFiles[1].file), Gamma);
            Assert.Equal(("UniversalCorrectionDocument", string.Empty), (attachment.TypeNamedId, status));
        }

        /// <summary>
        /// A printed correction form: labelled header fields in column B, a goods table with rows А
        /// (before), Б (after), В and Г (difference), a blank row, then six total rows.
        /// </summary>
        [Fact]
        public async System.Threading.Tasks.Task PrintedFormGivesItsUkd()
        {
            SignedInWithReference();
            // The nulls leave two header fields empty; the "1" and the date after the invoice date
            // are asserted as the correction number and its date.
            var header = new object[] { "1", "КС-15", Day(20), null, null, "9001", Day(15), "1", Day(16),
                "ООО Альфа", "Москва", Alfa, "770101001", "ООО Бета", "Адрес ООО Бета", Beta, "771801001" };
            var rows = header.Select((v, i) => new object[] { "Поле " + (i + 1), v }).ToList();
            rows.Add(new object[] { "Строка", "Код", "Товар", "ЕИ", "Кол-во", "Цена", "Без НДС", "Ставка", "НДС", "С НДС", "Код страны", "Страна", "ДТ" });
            rows.Add(new object[] { "А", "A1", "Товар A1", "796", 10, 100, 1000, "20%", 200, 1200, "156", "Китай", "10130010/010724/0000001" });
            rows.Add(new object[] { "Б", null, null, "796", 8, 100, 800, "20%", 160, 960, "156", "Китай", "10130010/010724/0000001" });
            rows.Add(new object[] { "В" });
            rows.Add(new object[] { "Г", null, null, null, 2, null, 200, null, 40, 240 });
            rows.Add(new object[0]);
            // Each total sits in column B of its own row; the assertions expect 200 and 240 as
            // decrease totals and zero increase.
            rows.AddRange(new object[] { 0, 200, 0, 40, 0, 240 }.Select(v => new object[] { "Итог", v }));
            var convert = new ConvertIxsabex(Xlsx(rows), new ConvertParameter());

            await convert.BuildManyUkdAsync(new Texts());

            var file = convert.PreparedFiles.Single().file;
            var ukd = XDocument.Load(file.FullName);
            Assert.Equal("УКД №КС-15 от 20.07.2024", FilePrepare.GetXmlDocumentInfo(file, UpdSendMode.Standard).DocTitle);
            Assert.Equal(("КСЧФДИС", "1", "16.07.2024"), (Attr(ukd, "Документ", "Функция"), Attr(ukd, "ИспрСчФ", "НомИспрСчФ"), Attr(ukd, "ИспрСчФ", "ДатаИспрСчФ")));
            // The attributes are read in order: before 1200, after 960, difference 240.
            Assert.Equal(new[] { "1200.00", "960.00", "240.00" }, Find(ukd, "СтТовУчНал").Attributes().Select(a => a.Value));
            Assert.Equal(("200.00", "240.00", "0.00"), (Attr(ukd, "ВсегоУм", "СтТовБезНДСВсего"), Attr(ukd, "ВсегоУм", "СтТовУчНалВсего"), Attr(ukd, "ВсегоУвел", "СтТовУчНалВсего")));
            AssertSchema(file, "ON_NKORSCHFDOPPR_1_996_03_05_01_06.xsd");
        }

        [Fact]
        public async System.Threading.Tasks.Task CreditNoteOfAnUnknownBuyerIsReportedAndSkipped()
        {
            SignedInWithReference();
            var progress = new Texts();
            var convert = new ConvertIxsabex(Export<IxsabexUkdBilling>(
                Credit("K3", "CM", "9003", "C999", "A4", 1, 10, 12, 1, 10, 2),
                Credit("K4", "CM", "9001", "C100", "A1", 10, 100, 1200, 2, 200, 40)), new ConvertParameter());

            await convert.BuildListUkdAsync(progress);

            // K3 names client C999 and is skipped; K4 still gives its УКД.
            Assert.Single(convert.PreparedFiles);
            Assert.Contains("УКД K3: покупатель C999 не найден", progress.Last);
        }

        [Fact]
        public async System.Threading.Tasks.Task OzonDataIsWrittenAndADocumentWithoutItRefused()
        {
            SignedInWithReference();
            var progress = new Texts();
            // 9001 has both id columns; 9002 has no PONumber and is the one refused.
            var export = Export<IxsabexBilling>(Bill("9001", "C100", "A1", 10, 100, 1200, ("OzonId", "OZ-1"), ("PONumber", "PO-77")), Bill("9002", "C200", "A3", 3, 1000, 3600, ("OzonId", "OZ-2")));
            var convert = new ConvertIxsabex(export, new ConvertParameter { OzonData = true });

            await convert.BuildManyUpdAsync(progress, ConvertType.UpdDop);

            var upd = XDocument.Load(convert.PreparedFiles.Single().file.FullName);
            // PONumber goes to ИнфПолФХЖ1 as an element whose Идентиф is its name, and the other
            // id goes to ИнфПолФХЖ2.
            Assert.Equal("PO-77", Find(upd, "ИнфПолФХЖ1").Elements().Single(e => e.Attribute("Идентиф").Value == "PONumber").Attribute("Значен").Value);
            Assert.Equal("OZ-1", Attr(upd, "ИнфПолФХЖ2", "Значен"));
            Assert.Contains("Документ 9002: нет сведений для Ozon", progress.Last);
        }

        [Fact]
        public async System.Threading.Tasks.Task SheetWithoutRowsGivesNothing()
        {
            SignedInWithReference();
            var progress = new Texts();
            // Export with no rows writes just the header row.
            var convert = new ConvertIxsabex(Export<IxsabexBilling>(), new ConvertParameter());

            await convert.BuildManyUpdAsync(progress, ConvertType.UpdSchfDop);

            Assert.Empty(convert.PreparedFiles);
            Assert.Contains("нет данных для конвертации", progress.Last);
        }

        [Fact]
        public void ConvertButtonStopsWhenTheClientListCannotBeMade()
        {
            // This test does not call SignedInWithReference; ServicePath points at a folder that
            // does not exist, so the client list cannot be made.
            LocalSettings.SetValue("ServicePath", Path.Combine(TestEnvironment.NewFolder("reference").FullName, "Нет такой папки"));
            try
            {
                using (var form = new IxsabexConvert())
                {
                    var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    typeof(IxsabexConvert).GetField("SelectedFiles", flags).SetValue(form, new[] { Export<IxsabexBilling>() });
                    // The handler is called by reflection with a null sender, and nothing awaits
                    // what it returns, so the label check right after relies on it being set
                    // before the handler first yields.
                    typeof(IxsabexConvert).GetMethod("ButtonConvert_ClickAsync", flags).Invoke(form, new object[] { null, EventArgs.Empty });
                    Assert.StartsWith("Не найден файл со  списком клиентов", form.Controls.Find("labelInfo", true).Single().Text);
                }
            }
            finally
            {
                // ServicePath is shared, so it is cleared even when an assertion fails.
                LocalSettings.SetValue("ServicePath", "");
            }
        }
    }
}
