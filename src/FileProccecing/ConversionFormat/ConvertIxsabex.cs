/*
 * Turns rows from the first worksheet of an Excel file into XML electronic documents, saves each
 * in the current profile's folder and appends each saved file, with its send mode and a label, to
 * PreparedFiles. Each public builder reads the sheet, groups the rows into documents and hands
 * them to Build. Build shares one IxsabexDictionary across the documents and turns per-document
 * failures into progress messages. For УПД and МХ acts, MakeUpd maps rows to an UpdStruct and
 * MakeUpdXml writes format 5.03. For УКД, MakeUkd or ReadPrintForm fills an IxsabexFixingUkd and
 * MakeUkdXml writes format 5.01. The readers set the inherited ColumnNames, wbPart and wsPart on
 * each read, so one instance should run one read at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using DiadocSender.Classes;
using DiadocSender.FileProccecing.Pdf;
using DiadocSender.Forms.ConvertForms;
using DiadocSender.Special;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using MigraDocCore.Rendering;
using NLog;

namespace DiadocSender.FileProccecing.ConversionFormat
{
    /// <summary>
    /// Converts the customer's Excel exports into УПД 5.03 (СЧФДОП, ДОП, МХ-1, МХ-3) with optional
    /// payment invoices, and into УКД of order 736, written into the current profile's folder.
    /// Parties come from IxsabexCounteragents.xml, the seller under the name "Ixsabex".
    /// </summary>
    public class ConvertIxsabex : ReadXlsx
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        /// <summary>
        /// Maps the unit codes a good can carry to the short names written to НаимЕдИзм. A code
        /// missing from this map is written as its own name (see the OkeiName assignment in
        /// MakeUpd).
        /// </summary>
        private static readonly Dictionary<string, string> Okei = new Dictionary<string, string> { { "796", "шт" }, { "778", "упак" }, { "166", "кг" }, { "112", "л" } };

        /// <summary>
        /// Path of the Excel workbook. OpenSheet reads it and the messages quote its file name.
        /// </summary>
        private readonly string file;
        /// <summary>
        /// Conversion switches: IsAutomatic is passed to the dictionary, OzonData adds and requires
        /// the Ozon fields, MesurePack switches quantities to packages.
        /// </summary>
        private readonly ConvertParameter parameter;

        /// <summary>
        /// Only appended to here, never cleared. A second build on the same instance adds to the
        /// files of the first. An invoice PDF is added right after its УПД.
        /// </summary>
        public List<(FileInfo file, UpdSendMode mode, string model)> PreparedFiles { get; } = new List<(FileInfo file, UpdSendMode mode, string model)>();

        /// <summary>
        /// Stores the arguments only; nothing is read until a Build method runs.
        /// </summary>
        public ConvertIxsabex(string file, ConvertParameter parameter)
        {
            this.file = file;
            this.parameter = parameter;
        }

        /// <summary>
        /// Creates an empty IxsabexCounteragents.xml in the folder when it has none: the sender's
        /// attributes, its Bank, the root signer, the signers list and no clients.
        /// </summary>
        public static bool CreateIxsabexClientXml(string folder)
        {
            // Any failure, such as a missing or read-only folder, is logged and reported as false
            // rather than thrown.
            try
            {
                var path = Path.Combine(folder, "IxsabexCounteragents.xml");
                // An existing file is left untouched and still counts as success, so the call can
                // be repeated at every start.
                if (!File.Exists(path))
                {
                    // Every attribute starts as an empty string; the empty Подписанты and
                    // Counteragents elements are containers for later entries.
                    new XDocument(new XElement("Ixsabex", A("Name", ""), A("Inn", ""), A("Kpp", ""), A("Address", ""),
                        new XElement("Bank", A("Account", ""), A("BankName", ""), A("Bic", ""), A("CorAccount", "")),
                        new XElement("Подписант", A("ОснПолн", ""), A("ОблПолн", ""), A("Статус", ""),
                            new XElement("ЮЛ", A("ИННЮЛ", ""), A("Должн", ""), A("НаимОрг", ""),
                                new XElement("ФИО", A("Фамилия", ""), A("Имя", ""), A("Отчество", "")))),
                        new XElement("Подписанты"),
                        new XElement("Counteragents"))).Save(path);
                }
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Не удалось создать файл со списком клиентов");
                return false;
            }
        }

        /// <summary>One УПД (or МХ act) per BillingDocument of the billing export.</summary>
        public async Task BuildManyUpdAsync(IProgress<string> progress, ConvertType convertType)
        {
            // Reading, conversion and PDF rendering run on a pool thread; messages reach the
            // caller only through progress.
            await Task.Run(() =>
            {
                // Any convert type other than the two МХ types, including UpdSchfDop, is sent in
                // standard mode.
                var mode = convertType == ConvertType.Mx1 ? UpdSendMode.Mx1 : convertType == ConvertType.Mx3 ? UpdSendMode.Mx3 : UpdSendMode.Standard;
                var model = mode == UpdSendMode.Mx1 ? "МХ-1" : mode == UpdSendMode.Mx3 ? "МХ-3" : "УПД";
                // GroupBy collects rows with the same BillingDocument into one document even when
                // they are not adjacent, and keeps groups in order of their first row.
                var documents = ReadRows<IxsabexBilling>(progress).GroupBy(g => g.BillingDocument).ToList();
                Build(progress, documents, (document, dictionary) =>
                {
                    // MakeUpd throws on a document that cannot be made; Build catches it, so the
                    // remaining documents are still processed.
                    var upd = MakeUpd(document.ToList(), dictionary, convertType);
                    // GetSigner rereads the signers list for each document, so the current default
                    // signer applies to each one.
                    var xml = MakeUpdXml(upd, convertType, GetSigner());
                    // Save names the file after the ИдФайл attribute, so each УПД gets its own
                    // file.
                    PreparedFiles.Add((Save(xml), mode, model));
                    // The payment invoice is built from the same UpdStruct after the XML is
                    // already saved. A failure while rendering the PDF leaves the УПД in
                    // PreparedFiles and reports the error.
                    if (LocalSettings.Instance.AddInvoice && mode == UpdSendMode.Standard)
                    {
                        var renderer = new PdfDocumentRenderer(true) { Document = new MigraDocInvoice().CreateInvoice(upd) };
                        renderer.RenderDocument();
                        // The PDF name depends only on the buyer's ИНН and the document number, so
                        // a repeated pair overwrites the earlier invoice.
                        var pdf = new FileInfo(Path.Combine(Profiles.CurrentProfile.FolderPath, $"Счет_{upd.ClientInn}_{upd.Ndoc}.pdf"));
                        renderer.PdfDocument.Save(pdf.FullName);
                        PreparedFiles.Add((pdf, UpdSendMode.Standard, "Счет"));
                    }
                });
            });
        }

        /// <summary>One УКД per CmDmDocNo of the credit-note list.</summary>
        public async Task BuildListUkdAsync(IProgress<string> progress)
        {
            await Task.Run(() =>
            {
                // Credit-note lines sharing a CmDmDocNo become one УКД, whatever their
                // BillingDocument.
                var documents = ReadRows<IxsabexUkdBilling>(progress).GroupBy(g => g.CmDmDocNo).ToList();
                Build(progress, documents, (document, dictionary) =>
                    PreparedFiles.Add((Save(MakeUkdXml(MakeUkd(document.ToList(), dictionary), GetSigner())), UpdSendMode.Standard, "УКД")));
            });
        }

        /// <summary>One УКД from the printed form of a correction document.</summary>
        public async Task BuildManyUkdAsync(IProgress<string> progress)
        {
            await Task.Run(() =>
            {
                // Null means the form could not be read or had no goods; the empty list below then
                // makes Build report that there is no data.
                var ukd = ReadPrintForm(progress);
                // The document is complete when it reaches the delegate, so the dictionary Build
                // creates goes unused here.
                Build(progress, ukd == null ? new List<IxsabexFixingUkd>() : new List<IxsabexFixingUkd> { ukd }, (document, dictionary) =>
                    PreparedFiles.Add((Save(MakeUkdXml(document, GetSigner())), UpdSendMode.Standard, "УКД")));
            });
        }

        /// <summary>
        /// Makes each document; one that cannot be made is skipped and its reason shown with the
        /// progress.
        /// </summary>
        private void Build<T>(IProgress<string> progress, List<T> documents, Action<T, IxsabexDictionary> make)
        {
            // With nothing to build, no dictionary is created and only one message is reported.
            if (documents.Count == 0)
            {
                progress.Report($"В файле {Path.GetFileName(file)} нет данных для конвертации.");
                return;
            }
            // One dictionary serves every document of the run, so client lookups share whatever it
            // loaded.
            var dictionary = new IxsabexDictionary(parameter.IsAutomatic);
            var messages = new List<string>();
            int processed = 0;
            foreach (var document in documents)
            {
                try
                {
                    make(document, dictionary);
                }
                catch (Exception ex) when (ex is NotUpdException || ex is NotMxException || ex is NotOzonException)
                {
                    _logger.Warn(ex.Message);
                    messages.Add(ex.Message);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, file);
                    messages.Add($"Документ не сформирован: {ex.Message}");
                }
                // Each report repeats every message gathered so far, one per line. After the third
                // of five documents with one rejection, it reads "Обработано документов 3 из 5."
                // followed by that message on a new line.
                progress.Report($"Обработано документов {++processed} из {documents.Count}." + string.Concat(messages.Select(s => "\n" + s)));
            }
        }

        /// <summary>
        /// Rows of the first sheet: a header row, then one row each until an empty row; the string
        /// properties of T in declaration order are the columns from A.
        /// </summary>
        private List<T> ReadRows<T>(IProgress<string> progress) where T : new()
        {
            // Columns are matched to properties by their position in the list GetProperties
            // returns. Only string properties count, so adding or moving a string property of T
            // shifts every later column.
            var properties = typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string)).ToList();
            // Property i reads column ColumnName(i); five string properties read columns A to E.
            ColumnNames = properties.Select((p, i) => ColumnName(i)).ToList();
            var rows = new List<T>();
            try
            {
                OpenSheet(() =>
                {
                    // Row 1 is the header and is skipped. Reading stops at the first row IsEndRow
                    // accepts, so rows after a gap are ignored.
                    for (int row = 2; !IsEndRow(row); row++)
                    {
                        var item = new T();
                        for (int i = 0; i < properties.Count; i++)
                        {
                            // An empty cell stays null thanks to ?. and is not turned into an
                            // empty string.
                            properties[i].SetValue(item, GetCellValue(ColumnNames[i] + row)?.Trim());
                        }
                        rows.Add(item);
                    }
                });
            }
            catch (Exception ex)
            {
                // Rows already read before the failure stay in the list and are returned along
                // with the message.
                _logger.Error(ex, file);
                progress.Report($"Не удалось прочитать файл {Path.GetFileName(file)}.");
            }
            return rows;
        }

        /// <summary>
        /// The printed form: rows 1-17 the header fields (caption in A, value in B), row 18 the
        /// goods captions, then four rows per good (А before, Б after, В increase, Г decrease) until
        /// an empty row, then the six totals (caption in A, value in B).
        /// </summary>
        private IxsabexFixingUkd ReadPrintForm(IProgress<string> progress)
        {
            // The first 17 string properties of IxsabexFixingUkd take the header cells B1 to B17.
            // Every string property after them takes one total row, in the same order.
            var fields = typeof(IxsabexFixingUkd).GetProperties().Where(p => p.PropertyType == typeof(string)).ToList();
            var goodFields = typeof(UkdGoodRow).GetProperties();
            // Column A holds the captions, so good property i reads column ColumnName(i + 1);
            // twelve good properties would span A to M.
            ColumnNames = Enumerable.Range(0, goodFields.Length + 1).Select(ColumnName).ToList();
            var ukd = new IxsabexFixingUkd();
            try
            {
                OpenSheet(() =>
                {
                    int row = 1;
                    for (; row <= 17; row++)
                    {
                        // fields[row - 1] pairs property 0 with B1 and property 16 with B17.
                        fields[row - 1].SetValue(ukd, GetCellValue("B" + row)?.Trim());
                    }
                    // Row 18 holds the captions and is skipped. Goods start at 19, 23, 27 and so
                    // on, and only the first row of each four-row block is checked for the end.
                    for (row = 19; !IsEndRow(row); row += 4)
                    {
                        var good = new UkdGoodRow();
                        for (int i = 0; i < goodFields.Length; i++)
                        {
                            var column = ColumnNames[i + 1];
                            // A string property reads only the first row of the block. Any other
                            // property gets a GoodRowQuarta filled from the block's four rows,
                            // before to decrease.
                            goodFields[i].SetValue(good, goodFields[i].PropertyType == typeof(string)
                                ? (object)GetCellValue(column + row)?.Trim()
                                : new GoodRowQuarta
                                {
                                    QuartaA = GetCellValue(column + row)?.Trim(),
                                    QuartaB = GetCellValue(column + (row + 1))?.Trim(),
                                    QuartaC = GetCellValue(column + (row + 2))?.Trim(),
                                    QuartaD = GetCellValue(column + (row + 3))?.Trim()
                                });
                        }
                        ukd.GoodRow.Add(good);
                    }
                    // Here row is the empty row that ended the goods, and ++row moves to the
                    // totals under it. With two goods in rows 19–26 and row 27 empty, the totals
                    // are read from B28 on.
                    for (int i = 17; i < fields.Count; i++)
                    {
                        fields[i].SetValue(ukd, GetCellValue("B" + ++row)?.Trim());
                    }
                });
            }
            catch (Exception ex)
            {
                _logger.Error(ex, file);
                progress.Report($"Не удалось прочитать файл {Path.GetFileName(file)}.");
                // Null tells BuildManyUkdAsync there is nothing to convert; the message has
                // already been reported.
                return null;
            }
            // The four dates are normalized after the package is closed, as they need no cell
            // access.
            ukd.CorrDate = DateCellHandle(ukd.CorrDate, "dd.MM.yyyy");
            ukd.CorrRevDate = DateCellHandle(ukd.CorrRevDate, "dd.MM.yyyy");
            ukd.SfactDate = DateCellHandle(ukd.SfactDate, "dd.MM.yyyy");
            ukd.SfactRevDate = DateCellHandle(ukd.SfactRevDate, "dd.MM.yyyy");
            // A form whose first goods row is already empty gives no document at all.
            return ukd.GoodRow.Count == 0 ? null : ukd;
        }

        private void OpenSheet(Action read)
        {
            // The bytes are copied into memory first, so the package is read from a MemoryStream
            // opened read-only rather than from the file on disk.
            using (var doc = SpreadsheetDocument.Open(new MemoryStream(File.ReadAllBytes(file)), false))
            {
                // The inherited parts are valid only inside this using block, so read must do all
                // its GetCellValue and IsEndRow calls before it returns.
                wbPart = doc.WorkbookPart;
                // The first sheet in workbook order is always used. A workbook with no sheets
                // throws here, and the callers' catch turns that into a read failure.
                var sheet = wbPart.Workbook.Descendants<Sheet>().FirstOrDefault() ?? throw new ArgumentException("sheetName");
                wsPart = (WorksheetPart)wbPart.GetPartById(sheet.Id);
                read();
            }
        }

        /// <summary>
        /// Zero-based index to a column letter: 0→A, 25→Z, 26→AA, 27→AB, 52→BA. Only one or two
        /// letters are produced, so indexes 0 to 701 (ZZ) are in range.
        /// </summary>
        private static string ColumnName(int index) =>
            (index < 26 ? string.Empty : ((char)('A' + index / 26 - 1)).ToString()) + (char)('A' + index % 26);

        /// <summary>
        /// МХ conversions fail with NotMxException and every other type with NotUpdException; Build
        /// reports both as rejections rather than errors.
        /// </summary>
        private static Exception NotDocument(ConvertType convertType, string message) =>
            convertType == ConvertType.Mx1 || convertType == ConvertType.Mx3 ? new NotMxException(message) : (Exception)new NotUpdException(message);

        private UpdStruct MakeUpd(List<IxsabexBilling> rows, IxsabexDictionary dictionary, ConvertType convertType)
        {
            // Header fields, parties and contract come from the first row only. The other rows of
            // the group add goods and shipping document numbers.
            var first = rows.First();
            var seller = dictionary.GetIxsabexClient("Ixsabex");
            // A buyer missing from the dictionary rejects the whole document.
            var buyer = dictionary.GetIxsabexClient(first.SoldToParty)
                        ?? throw NotDocument(convertType, $"Документ {first.BillingDocument}: покупатель {first.SoldToParty} не найден в справочнике клиентов");
            // A consignee that cannot be found is replaced by the buyer.
            var consignee = dictionary.GetIxsabexClient(first.ShipToParty) ?? buyer;
            // A single row with zero or negative quantity rejects the document. This check also
            // keeps the pack-price division below free of division by zero.
            if (rows.Any(r => r.BilledQuantity.ConvertToDecimal() <= 0))
                throw NotDocument(convertType, $"Документ {first.BillingDocument}: есть строки без количества товара");
            // Only with Ozon data switched on, every row must carry both OzonId and PONumber.
            if (parameter.OzonData && rows.Any(r => string.IsNullOrEmpty(r.OzonId) || string.IsNullOrEmpty(r.PONumber)))
                throw new NotOzonException($"Документ {first.BillingDocument}: нет сведений для Ozon (OzonId, PONumber)");

            // The contract's extra details from the row win over the client's. UpdSchfDop produces
            // СЧФДОП and every other type, МХ included, produces ДОП.
            var upd = new UpdStruct
            {
                Ndoc = first.BillingDocument,
                Datedoc = DateCellHandle(first.BillingDate, "dd.MM.yyyy"),
                RevNdoc = first.NumCorrection,
                RevDatedoc = DateCellHandle(first.DateCorrection, "dd.MM.yyyy"),
                CompName = seller.Name, Addrj = seller.Address, Inn = seller.Inn, Kpp = seller.Kpp, Rs = seller.Bank.Account, Bank = seller.Bank,
                ClName = buyer.Name, ClAddrj = buyer.Address, ClientInn = buyer.Inn, ClientKpp = buyer.Kpp, ClientBank = buyer.Bank,
                BranchName = consignee.Name, BranchAddress = consignee.Address, BranchInn = consignee.Inn, BranchKpp = consignee.Kpp,
                DogNum = buyer.ContractNumber, DogStamp = buyer.ContractDate,
                DogAdditional = string.IsNullOrEmpty(first.ContractAdditional) ? buyer.ContractAdditional : first.ContractAdditional,
                Function = convertType == ConvertType.UpdSchfDop ? UpdFunction.InvoiceAdditive : UpdFunction.Additive,
                DocConfirmShip = rows.Select(s => s.DocConfirmShip).Where(w => !string.IsNullOrEmpty(w)).Distinct().ToList(),
                SalesOrder = first.SalesOrder,
                SalesOrderType = first.SalesOrderType,
                SalesOrderDocumentDate = DateCellHandle(first.SalesOrderDocumentDate, "dd.MM.yyyy"),
                PONumber = parameter.OzonData ? first.PONumber : null,
                ShippingDocName = LocalSettings.Instance.ShippingDocName
            };
            foreach (var bill in rows)
            {
                // Packages are the unit when the option is on: the quantity is divided by the
                // row's conversion factor.
                bill.OkeiPackage = parameter.MesurePack;
                // In pack mode the unit becomes 778 whatever the factor, but the quantity is
                // divided only by a positive factor. Billed 24 with factor 12 gives 2; factor 0
                // leaves 24.
                var factor = bill.UomConversionFactor.ConvertToDecimal();
                var good = new UpdGood
                {
                    CodeArt = bill.MaterialNumber,
                    Name = bill.Description,
                    Description = bill.Description,
                    OkeiCode = bill.OkeiPackage ? "778" : bill.UnitOfMeasure,
                    Quantity = bill.BilledQuantity.ConvertToDecimal() / (bill.OkeiPackage && factor > 0 ? factor : 1),
                    NetValue = bill.NetValue.ConvertToDecimal(),
                    GrossValue = bill.GrossValue.ConvertToDecimal(),
                    CodeCntr = bill.CountryOfOrigin,
                    Gtd = bill.Gtd,
                    RegNumberParty = Split(bill.RegNumberParty),
                    MeasureTreasableCode = Split(bill.MeasureTreasableCode),
                    MeasureTreasableName = Split(bill.MeasureTreasableName),
                    MeasureTreasableCount = Split(bill.MeasureTreasableCount),
                    MeasureTreasableAdditive = Split(bill.MeasureTreasableAdditive),
                    OzonId = parameter.OzonData ? bill.OzonId : null
                };
                // The ?? guards the lookup against a null code, since Dictionary keys cannot be
                // null.
                good.OkeiName = Okei.TryGetValue(good.OkeiCode ?? string.Empty, out var name) ? name : good.OkeiCode;
                // In pack mode the price is recomputed from the value: net 1000 over 2 packs gives
                // 500.00. Quantity is positive here because of the checks above.
                good.NetPrice = bill.OkeiPackage ? Math.Round(good.NetValue / good.Quantity, 2) : bill.NetPrice.ConvertToDecimal();
                // VAT is not read; it is the gap between gross and net.
                good.NdsValue = good.GrossValue - good.NetValue;
                // The rate is rounded to a whole percent: net 1000 and gross 1200 give 20. A zero
                // result, whether from zero net or equal net and gross, is later written as "без
                // НДС".
                good.Nds = good.NetValue == 0 ? 0 : Math.Round(good.NdsValue / good.NetValue * 100);
                upd.Goodies.Add(good);
            }
            // Document totals are the sums over the goods just built, not values from the sheet.
            upd.SumNetValue = upd.Goodies.Sum(s => s.NetValue);
            upd.SumNds = upd.Goodies.Sum(s => s.NdsValue);
            upd.SumGrossValue = upd.Goodies.Sum(s => s.GrossValue);
            return upd;
        }

        /// <summary>
        /// Null or empty gives no entries, and "a;b" gives two. The tracking arrays are later
        /// paired by index.
        /// </summary>
        private static string[] Split(string value) => string.IsNullOrEmpty(value) ? new string[0] : value.Split(';');

        /// <summary>УПД of format 5.03 (КНД 1115131).</summary>
        private XDocument MakeUpdXml(UpdStruct upd, ConvertType convertType, IxsabexSigner signer)
        {
            // This text is always written as ПоФактХЖ and is also the document name for a plain
            // ДОП.
            var shipped = "Документ об отгрузке товаров (выполнении работ), передаче имущественных прав (документ об оказании услуг)";
            // МХ types take their act names first; otherwise the name follows the function set in
            // MakeUpd.
            var name = convertType == ConvertType.Mx1 ? "Акт о приеме-передаче товарно-материальных ценностей на хранение"
                     : convertType == ConvertType.Mx3 ? "Акт о возврате товарно-материальных ценностей, сданных на хранение"
                     : upd.Function == UpdFunction.InvoiceAdditive ? "Счет-фактура и документ об отгрузке товаров (выполнении работ), передаче имущественных прав (документ об оказании услуг)"
                     : shipped;
            // Both participant ids are ИНН-КПП joined by a hyphen; the file id lists the receiver
            // before the sender.
            var idOtpr = $"{upd.Inn}-{upd.Kpp}";
            var idPol = $"{upd.ClientInn}-{upd.ClientKpp}";
            // Without shipping document numbers, the УПД's own number stands in as the confirming
            // document's number.
            var shipping = upd.DocConfirmShip.Count > 0 ? upd.DocConfirmShip : new List<string> { upd.Ndoc };
            // Entries with empty values are left out, and ИнфПолФХЖ1 is left out when all four are
            // empty.
            var info = new[] { ("ЗаказКлиента", upd.SalesOrder), ("ВидЗаказа", upd.SalesOrderType), ("ДатаЗаказа", upd.SalesOrderDocumentDate), ("PONumber", upd.PONumber) };

            // LINQ to XML ignores null content, which is how optional elements are dropped below.
            // The GUID in ИдФайл keeps file names unique, as Save uses it for the name.
            var fileElement = new XElement("Файл", A("ИдФайл", $"ON_NSCHFDOPPR_{idPol}_{idOtpr}_{DateTime.Now:yyyyMMdd}_{Guid.NewGuid()}"), A("ВерсФорм", "5.03"), A("ВерсПрог", Constants.ProgramName),
                new XElement("СвУчДокОбор", A("ИдОтпр", idOtpr), A("ИдПол", idPol)),
                new XElement("Документ", A("КНД", "1115131"), A("Функция", upd.Function == UpdFunction.InvoiceAdditive ? "СЧФДОП" : "ДОП"),
                    A("ПоФактХЖ", shipped), A("НаимДокОпр", name),
                    A("ДатаИнфПр", DateTime.Now.ToString("dd.MM.yyyy")), A("ВремИнфПр", DateTime.Now.ToString("HH.mm.ss")),
                    A("НаимЭконСубСост", $"{upd.CompName}, ИНН/КПП {upd.Inn}/{upd.Kpp}"),
                    new XElement("СвСчФакт", A("НомерДок", upd.Ndoc), A("ДатаДок", upd.Datedoc),
                        string.IsNullOrEmpty(upd.RevNdoc) ? null : new XElement("ИспрДок", A("НомИспр", upd.RevNdoc), A("ДатаИспр", upd.RevDatedoc)),
                        Party("СвПрод", upd.CompName, upd.Inn, upd.Kpp, upd.Addrj, upd.Bank),
                        new XElement("ГрузОт", new XElement("ОнЖе", "он же")),
                        Party("ГрузПолуч", upd.BranchName, upd.BranchInn, upd.BranchKpp, upd.BranchAddress, null),
                        Party("СвПокуп", upd.ClName, upd.ClientInn, upd.ClientKpp, upd.ClAddrj, upd.ClientBank),
                        new XElement("ДенИзм", A("КодОКВ", "643"), A("НаимОКВ", "Российский рубль")),
                        shipping.Select(s => new XElement("ДокПодтвОтгрНом", A("РеквНаимДок", upd.ShippingDocName), A("РеквНомерДок", s), A("РеквДатаДок", upd.Datedoc))),
                        info.Any(i => !string.IsNullOrEmpty(i.Item2))
                            ? new XElement("ИнфПолФХЖ1", info.Where(i => !string.IsNullOrEmpty(i.Item2)).Select(i => new XElement("ТекстИнф", A("Идентиф", i.Item1), A("Значен", i.Item2))))
                            : null),
                    new XElement("ТаблСчФакт",
                        upd.Goodies.Select((good, i) => new XElement("СведТов", A("НомСтр", (i + 1).ToString()), A("НаимТов", good.Name),
                            A("ОКЕИ_Тов", good.OkeiCode), A("НаимЕдИзм", good.OkeiName), A("КолТов", good.Quantity.ToString("0.###", Invariant)),
                            A("ЦенаТов", F(good.NetPrice)), A("СтТовБезНДС", F(good.NetValue)), A("НалСт", good.Nds == 0 ? "без НДС" : $"{good.Nds}%"),
                            A("СтТовУчНал", F(good.GrossValue)),
                            new XElement("Акциз", new XElement("БезАкциз", "без акциза")),
                            new XElement("СумНал", good.Nds == 0 ? new XElement("БезНДС", "без НДС") : new XElement("СумНал", F(good.NdsValue))),
                            string.IsNullOrEmpty(good.Gtd) ? null : new XElement("СвДТ", A("КодПроисх", good.CodeCntr), A("НомерДТ", good.Gtd)),
                            new XElement("ДопСведТов", A("КодТов", good.CodeArt),
                                good.RegNumberParty.Select((n, r) => new XElement("СведПрослеж", A("НомТовПрослеж", n),
                                    A("ЕдИзмПрослеж", good.MeasureTreasableCode.ElementAtOrDefault(r)), A("НаимЕдИзмПрослеж", good.MeasureTreasableName.ElementAtOrDefault(r)),
                                    A("КолВЕдПрослеж", good.MeasureTreasableCount.ElementAtOrDefault(r)), A("ДопПрослеж", good.MeasureTreasableAdditive.ElementAtOrDefault(r))))),
                            string.IsNullOrEmpty(good.OzonId) ? null : new XElement("ИнфПолФХЖ2", A("Идентиф", "OzonId"), A("Значен", good.OzonId)))),
                        new XElement("ВсегоОпл", A("СтТовБезНДСВсего", F(upd.SumNetValue)), A("СтТовУчНалВсего", F(upd.SumGrossValue)),
                            new XElement("СумНалВсего", new XElement("СумНал", F(upd.SumNds))))),
                    new XElement("СвПродПер", new XElement("СвПер", A("СодОпер", "Товары переданы"),
                        string.IsNullOrEmpty(upd.DogNum)
                            ? new XElement("ОснПер", A("РеквНаимДок", "Без документа-основания"))
                            : new XElement("ОснПер", A("РеквНаимДок", "Договор"), A("РеквНомерДок", upd.DogNum), A("РеквДатаДок", upd.DogStamp),
                                string.IsNullOrEmpty(upd.DogAdditional) ? null : A("РеквДопСведДок", upd.DogAdditional)))),
                    Signer(signer, true)));
            // The declaration's encoding is the one XDocument.Save writes the file in.
            return new XDocument(new XDeclaration("1.0", "windows-1251", null), fileElement);
        }

        /// <summary>
        /// Status "1" makes MakeUkdXml write function КСЧФДИС; only status "2" gives ДИС.
        /// </summary>
        private IxsabexFixingUkd MakeUkd(List<IxsabexUkdBilling> rows, IxsabexDictionary dictionary)
        {
            var first = rows.First();
            var seller = dictionary.GetIxsabexClient("Ixsabex");
            var buyer = dictionary.GetIxsabexClient(first.SoldToParty)
                        ?? throw new NotUpdException($"УКД {first.CmDmDocNo}: покупатель {first.SoldToParty} не найден в справочнике клиентов");
            var ukd = new IxsabexFixingUkd
            {
                Status = "1",
                CorrNum = first.CmDmDocNo,
                CorrDate = DateCellHandle(first.CmDmDate, "dd.MM.yyyy"),
                SfactNum = first.BillingDocument,
                SfactDate = DateCellHandle(first.BillingDate, "dd.MM.yyyy"),
                SfactRevNum = first.NumCorrection,
                SfactRevDate = DateCellHandle(first.DateCorrection, "dd.MM.yyyy"),
                SellerName = seller.Name, SellerAddress = seller.Address, SellerInn = seller.Inn, SellerKpp = seller.Kpp,
                BuyerName = buyer.Name, BuyerAddress = buyer.Address, BuyerInn = buyer.Inn, BuyerKpp = buyer.Kpp
            };
            // Each row is one good whose before-values are the billed ones; the note's quantity
            // and amounts are the change.
            foreach (var bill in rows)
            {
                // A debit note raises the values, any other note lowers them.
                var sign = bill.CmDmType == "DM" ? 1 : -1;
                var net = bill.NetValue.ConvertToDecimal();
                var vat = bill.GrossValue.ConvertToDecimal() - net;
                var quantity = Change(bill.BilledQuantity.ConvertToDecimal(), sign * bill.CmDmQty.ConvertToDecimal());
                var netSum = Change(net, sign * bill.CmDmNetValue.ConvertToDecimal());
                // The rate comes from the billed net and gross, and is written unchanged as both
                // the before and after rate.
                var rate = net == 0 ? "без НДС" : $"{Math.Round(vat / net * 100)}%";
                // The price after is the net after divided by the quantity after: 700 over 7 gives
                // 100.00. When no quantity remains, the billed price is kept.
                var quantityAfter = quantity.QuartaB.ConvertToDecimal();
                ukd.GoodRow.Add(new UkdGoodRow
                {
                    GoodKind = bill.MaterialNumber,
                    GoodName = bill.Description,
                    UnitMeasure = new GoodRowQuarta { QuartaA = bill.UnitOfMeasure, QuartaB = bill.UnitOfMeasure },
                    Quantity = quantity,
                    UnitPrice = new GoodRowQuarta { QuartaA = bill.NetPrice, QuartaB = quantityAfter > 0 ? F(netSum.QuartaB.ConvertToDecimal() / quantityAfter) : bill.NetPrice },
                    NetSum = netSum,
                    VatPercent = new GoodRowQuarta { QuartaA = rate, QuartaB = rate },
                    VatSum = Change(vat, sign * bill.CmDmTax.ConvertToDecimal()),
                    GrossSum = Change(net + vat, sign * (bill.CmDmNetValue.ConvertToDecimal() + bill.CmDmTax.ConvertToDecimal())),
                    CountryCode = new GoodRowQuarta { QuartaA = bill.CountryOfOrigin, QuartaB = bill.CountryOfOrigin },
                    Gtd = new GoodRowQuarta { QuartaA = bill.Gtd, QuartaB = bill.Gtd }
                });
            }
            // Each total sums one column of the goods: the increase totals take column В (QuartaC)
            // and the decrease totals take column Г (QuartaD).
            decimal Sum(Func<UkdGoodRow, string> value) => ukd.GoodRow.Sum(g => value(g).ConvertToDecimal());
            ukd.IncreaseNetSum = F(Sum(g => g.NetSum.QuartaC));
            ukd.DecreaseNetSum = F(Sum(g => g.NetSum.QuartaD));
            ukd.IncreaseVatSum = F(Sum(g => g.VatSum.QuartaC));
            ukd.DecreaseVatSum = F(Sum(g => g.VatSum.QuartaD));
            ukd.IncreaseGrossSum = F(Sum(g => g.GrossSum.QuartaC));
            ukd.DecreaseGrossSum = F(Sum(g => g.GrossSum.QuartaD));
            return ukd;
        }

        /// <summary>Before, after, increase and decrease of a value changed by the amount.</summary>
        private static GoodRowQuarta Change(decimal before, decimal change) =>
            new GoodRowQuarta { QuartaA = F(before), QuartaB = F(before + change), QuartaC = F(Math.Max(change, 0)), QuartaD = F(Math.Max(-change, 0)) };

        /// <summary>УКД of order 736, format 5.01 (КНД 1115133).</summary>
        private XDocument MakeUkdXml(IxsabexFixingUkd ukd, IxsabexSigner signer)
        {
            var idOtpr = $"{ukd.SellerInn}-{ukd.SellerKpp}";
            var idPol = $"{ukd.BuyerInn}-{ukd.BuyerKpp}";
            // A positive increase is written as СтоимУвел; anything else, including no change, as
            // СтоимУм taken from the decrease.
            XElement Cost(string name, GoodRowQuarta value) => new XElement(name, A("СтоимДоИзм", value.QuartaA.CorrectNumeric()), A("СтоимПослеИзм", value.QuartaB.CorrectNumeric()),
                value.QuartaC.ConvertToDecimal() > 0 ? A("СтоимУвел", value.QuartaC.CorrectNumeric()) : A("СтоимУм", value.QuartaD.CorrectNumeric()));
            XElement Total(string name, string net, string vat, string gross) => new XElement(name, A("СтТовБезНДСВсего", net.CorrectNumeric()), A("СтТовУчНалВсего", gross.CorrectNumeric()),
                new XElement("СумНал", new XElement("СумНал", vat.CorrectNumeric())));
            // A value starting with a digit gets a percent sign: "20" becomes "20%". Values like
            // "20%", "без НДС" or an empty string pass unchanged.
            string Rate(string value) => string.IsNullOrEmpty(value) || value.EndsWith("%") || !char.IsDigit(value[0]) ? value : value + "%";

            // The function and name depend only on Status; "2" gives ДИС and every other value
            // gives the corrective invoice variant.
            var fileElement = new XElement("Файл", A("ИдФайл", $"ON_NKORSCHFDOPPR_{idPol}_{idOtpr}_{DateTime.Now:yyyyMMdd}_{Guid.NewGuid()}"), A("ВерсФорм", "5.01"), A("ВерсПрог", Constants.ProgramName),
                new XElement("СвУчДокОбор", A("ИдОтпр", idOtpr), A("ИдПол", idPol)),
                new XElement("Документ", A("КНД", "1115133"), A("Функция", ukd.Status == "2" ? "ДИС" : "КСЧФДИС"),
                    A("ПоФактХЖ", "Документ об изменении стоимости отгруженных товаров (выполненных работ, оказанных услуг), переданных имущественных прав"),
                    A("НаимДокОпр", ukd.Status == "2" ? "Документ об изменении стоимости отгруженных товаров (выполненных работ, оказанных услуг), переданных имущественных прав"
                                                      : "Корректировочный счет-фактура и документ об изменении стоимости отгруженных товаров (выполненных работ, оказанных услуг), переданных имущественных прав"),
                    A("ДатаИнфПр", DateTime.Now.ToString("dd.MM.yyyy")), A("ВремИнфПр", DateTime.Now.ToString("HH.mm.ss")),
                    A("НаимЭконСубСост", $"{ukd.SellerName}, ИНН/КПП {ukd.SellerInn}/{ukd.SellerKpp}"),
                    new XElement("СвКСчФ", A("НомерКСчФ", ukd.CorrNum), A("ДатаКСчФ", ukd.CorrDate), A("КодОКВ", "643"),
                        new XElement("СчФ", A("НомерСчФ", ukd.SfactNum), A("ДатаСчФ", ukd.SfactDate),
                            string.IsNullOrEmpty(ukd.SfactRevNum) ? null : new XElement("ИспрСчФ", A("НомИспрСчФ", ukd.SfactRevNum), A("ДатаИспрСчФ", ukd.SfactRevDate))),
                        string.IsNullOrEmpty(ukd.CorrRevNum) ? null : new XElement("ИспрКСчФ", A("НомИспрКСчФ", ukd.CorrRevNum), A("ДатаИспрКСчФ", ukd.CorrRevDate)),
                        Party("СвПрод", ukd.SellerName, ukd.SellerInn, ukd.SellerKpp, ukd.SellerAddress, null),
                        Party("СвПокуп", ukd.BuyerName, ukd.BuyerInn, ukd.BuyerKpp, ukd.BuyerAddress, null)),
                    new XElement("ТаблКСчФ",
                        ukd.GoodRow.Select((good, i) => new XElement("СведТов", A("НомСтр", (i + 1).ToString()), A("НаимТов", good.GoodName),
                            A("ОКЕИ_ТовДо", good.UnitMeasure.QuartaA), A("ОКЕИ_ТовПосле", good.UnitMeasure.QuartaB),
                            A("КолТовДо", good.Quantity.QuartaA.CorrectNumeric()), A("КолТовПосле", good.Quantity.QuartaB.CorrectNumeric()),
                            A("ЦенаТовДо", good.UnitPrice.QuartaA.CorrectNumeric()), A("ЦенаТовПосле", good.UnitPrice.QuartaB.CorrectNumeric()),
                            A("НалСтДо", Rate(good.VatPercent.QuartaA)), A("НалСтПосле", Rate(good.VatPercent.QuartaB)),
                            Cost("СтТовБезНДС", good.NetSum),
                            new XElement("АкцизДо", new XElement("БезАкциз", "без акциза")), new XElement("АкцизПосле", new XElement("БезАкциз", "без акциза")),
                            new XElement("СумНалДо", new XElement("СумНал", good.VatSum.QuartaA.CorrectNumeric())),
                            new XElement("СумНалПосле", new XElement("СумНал", good.VatSum.QuartaB.CorrectNumeric())),
                            new XElement("СумНалРазн", good.VatSum.QuartaC.ConvertToDecimal() > 0
                                ? new XElement("СумНалУвел", good.VatSum.QuartaC.CorrectNumeric()) : new XElement("СумНалУм", good.VatSum.QuartaD.CorrectNumeric())),
                            Cost("СтТовУчНал", good.GrossSum),
                            new XElement("ДопСведТов", A("КодТов", good.GoodKind)),
                            string.IsNullOrEmpty(good.Gtd.QuartaB) ? null : new XElement("ИнфПолФХЖ2", A("Идентиф", "НомерДТ"), A("Значен", good.Gtd.QuartaB)),
                            string.IsNullOrEmpty(good.CountryCode.QuartaB) ? null : new XElement("ИнфПолФХЖ2", A("Идентиф", "КодПроисх"), A("Значен", good.CountryCode.QuartaB)))),
                        Total("ВсегоУвел", ukd.IncreaseNetSum, ukd.IncreaseVatSum, ukd.IncreaseGrossSum),
                        Total("ВсегоУм", ukd.DecreaseNetSum, ukd.DecreaseVatSum, ukd.DecreaseGrossSum)),
                    new XElement("СодФХЖ3", A("СодОпер", "Изменение стоимости товаров")),
                    Signer(signer, false)));
            // As for the УПД, the declaration's encoding is the one XDocument.Save writes the file
            // in.
            return new XDocument(new XDeclaration("1.0", "windows-1251", null), fileElement);
        }

        /// <summary>The default signer of the signers list, otherwise the signer of the root.</summary>
        private static IxsabexSigner GetSigner()
        {
            // The signers file is reread on every call; nothing is cached between documents.
            var xml = new IxsabexXml();
            var main = xml.GetIxsabex();
            // Matching uses the key from the local settings. Without a match, a signer is built
            // from the root's fields; SignType970 and WayConfirm970 are not copied, so Signer
            // writes "1" for them when they are null.
            return xml.GetIxsabexSignerList().FirstOrDefault(f => f.Key == LocalSettings.Instance.DefaultSignerKey) ?? new IxsabexSigner
            {
                SignerStatus = main.SignerStatus, SignerCredentArray = main.SignerCredentArray, SignerCredentBase = main.SignerCredentBase,
                OrgName = main.OrgName, OrgInn = main.OrgInn, Position = main.Position,
                SignerLastName = main.SignerLastName, SignerFirstName = main.SignerFirstName, SignerMidName = main.SignerMidName
            };
        }

        /// <summary>The signer as format 5.03 (order 970) writes it, or as format 5.01 does.</summary>
        private static XElement Signer(IxsabexSigner signer, bool format970)
        {
            // Both variants share this ФИО element; they differ in the attributes around it.
            var fio = new XElement("ФИО", A("Фамилия", signer.SignerLastName), A("Имя", signer.SignerFirstName), A("Отчество", signer.SignerMidName));
            // Format 5.03 writes position, signer type and authority confirmation. Format 5.01
            // writes the authority attributes and nests the ФИО in a ЮЛ element with the
            // organization.
            return format970
                ? new XElement("Подписант", A("Должн", signer.Position), A("ТипПодпис", signer.SignType970 ?? "1"), A("СпосПодтПолном", signer.WayConfirm970 ?? "1"), fio)
                : new XElement("Подписант", A("ОблПолн", signer.SignerCredentArray), A("Статус", signer.SignerStatus), A("ОснПолн", signer.SignerCredentBase),
                    new XElement("ЮЛ", A("ИННЮЛ", signer.OrgInn), A("НаимОрг", signer.OrgName), A("Должн", signer.Position), fio));
        }

        /// <summary>
        /// The country is always written as 643 Россия, with the address as free text. Bank details
        /// are omitted when the bank is null or reports itself empty.
        /// </summary>
        private static XElement Party(string element, string name, string inn, string kpp, string address, BankValues bank) =>
            new XElement(element,
                new XElement("ИдСв", new XElement("СвЮЛУч", A("НаимОрг", name), A("ИННЮЛ", inn), A("КПП", kpp))),
                new XElement("Адрес", new XElement("АдрИнф", A("КодСтр", "643"), A("НаимСтран", "Россия"), A("АдрТекст", address))),
                bank == null || bank.IsEmpty() ? null : new XElement("БанкРекв", A("НомерСчета", bank.Account),
                    new XElement("СвБанк", A("НаимБанк", bank.BankName), A("БИК", bank.Bic), A("КорСчет", bank.CorAccount))));

        private FileInfo Save(XDocument xml)
        {
            // The file name is the ИдФайл attribute plus ".xml", so the name always matches the id
            // inside the file.
            var path = Path.Combine(Profiles.CurrentProfile.FolderPath, xml.Root.Attribute("ИдФайл").Value + ".xml");
            xml.Save(path);
            return new FileInfo(path);
        }

        /// <summary>
        /// A null value becomes an empty string, because an XAttribute cannot take null. Such
        /// attributes are therefore written empty rather than omitted.
        /// </summary>
        private static XAttribute A(string name, string value) => new XAttribute(name, value ?? string.Empty);

        /// <summary>
        /// Two decimals, a dot as separator and no grouping: 1234.5 becomes "1234.50".
        /// </summary>
        private static string F(decimal value) => value.ToString("F", Invariant);
    }
}
