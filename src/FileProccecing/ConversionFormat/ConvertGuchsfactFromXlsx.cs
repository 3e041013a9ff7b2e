/*
 * Turns each .xlsx sheet into one XML document, checks it against a bundled XSD and saves it
 * beside the source workbook. MakeGuch drives the work: ReadXlsx finds the data rows on the sheet
 * named Лист1 and maps columns A to S into Guch objects through GetCellValue. MakeGuch then builds
 * a header from the shared GuchInfo, one СвЧ1 element per row and a signer block. Only documents
 * that pass validation are saved and added to PreparedFiles. MakeHeapGuch converts the files one
 * after another, while MakeHeapGuchAsync converts them in parallel and reports the running count
 * of successes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Schema;
using DiadocSender.Classes;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using NLog;

namespace DiadocSender.FileProccecing.ConversionFormat
{
    /// <summary>
    /// One instance serves a fixed set of input files and one GuchInfo; PreparedFiles grows as
    /// files succeed and is the only lasting record of which ones did.
    /// </summary>
    public class ConvertGuchsfactFromXlsx
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        public bool ConvertCompleted = false;

        /// <summary>
        /// Paths of the saved XML files, in the order they finished rather than the order of Files.
        /// </summary>
        public List<FileInfo> PreparedFiles { get; set; }

        private readonly string[] columns =
            {"A", "B", "C", "D", "E", "F", "G", "H", "J", "I", "K", "L", "M", "N", "O", "P", "Q", "R", "S"};

        /// <summary>
        /// Stores the inputs without checking them; nothing is read until MakeHeapGuch,
        /// MakeHeapGuchAsync or MakeGuch runs.
        /// </summary>
        public ConvertGuchsfactFromXlsx(string[] files, GuchInfo guchInfo)
        {
            Files = files;
            InfoGuch = guchInfo;
            PreparedFiles = new List<FileInfo>();
        }

        public string[] Files { get; }
        public GuchInfo InfoGuch { get; }
        /// <summary>
        /// Number of files MakeHeapGuchAsync has converted successfully; it starts at zero and
        /// nothing here resets it, so a second call keeps counting from the earlier total.
        /// </summary>
        int Counter { get; set; }

        /// <summary>
        /// Converts on the calling thread and discards each MakeGuch result, so success shows only
        /// in PreparedFiles and the log.
        /// </summary>
        public void MakeHeapGuch()
        {
            foreach (string file in Files)
            {
                MakeGuch(file);
            }
        }

        /// <summary>
        /// Progress is reported after every finished task, failed or not, but the value only rises
        /// on success. Example: with three files where the second to finish fails, the reports are
        /// 1, 1, 2.
        /// </summary>
        public async Task MakeHeapGuchAsync(IProgress<int> prog)
        {
            var allTasks = new List<Task<bool>>();
            foreach (string item in Files)
            {
                // Each file gets its own task, so MakeGuch runs concurrently on several threads
                // and appends to the shared PreparedFiles list under a lock.
                allTasks.Add(Task.Run(() => MakeGuch(item)));
            }

            while (allTasks.Any())
            {
                // The finished task is removed after reporting so the loop ends once all are done;
                // reading Result does not block because WhenAny only returns a completed task.
                Task<bool> finished = await Task.WhenAny(allTasks);
                if (finished.Result) Counter++;
                prog.Report(Counter);
                allTasks.Remove(finished);
            }
        }

        /// <summary>
        /// Returns true only when the sheet was read, the XML validated and the file saved; each
        /// failure is logged and becomes false instead of an exception.
        /// </summary>
        public bool MakeGuch(string file)
        {
            List<Guch> rows = ReadXlsx(file);
            // ReadXlsx returns null on any read error; an empty list is not an error and still
            // goes on to build and validate a document with no СвЧ1 rows.
            if (rows == null) return false;

            string guid = Guid.NewGuid().ToString();

            try
            {
                // Save writes the file in the windows-1251 encoding named in this declaration.
                var xDoc = new XDocument
                {
                    Declaration = new XDeclaration("1.0", "windows-1251", "")
                };

                // The ID joins the fixed prefix, INN and KPP run together, TaxPayerOrgan, a fresh
                // GUID, today's date as yyyyMMdd and a second fresh GUID. Example: INN 1234567890,
                // KPP 123456789 and organ 1234 give
                // 1115104_1234567890123456789_1234_<guid>_<yyyyMMdd>_<guid>. The same ID also
                // names the saved file.
                string idFile = string.Format("1115104_{0}_{1}_{2}_{3}_{4}", InfoGuch.TaxPayerInn + InfoGuch.TaxPayerKpp,
                    InfoGuch.TaxPayerOrgan, guid, DateTime.Today.ToString("yyyyMMdd"),
                    Guid.NewGuid());
                // The one ID fills ИдФайл, ИдФайлИсх and ИдФайлПерв, and file count and number are
                // both 1 because each workbook yields exactly one XML file.
                var fileElement = new XElement("Файл",
                    new XAttribute("ИдФайл", idFile),
                    new XAttribute("ВерсПрог", Constants.ProgramName),
                    new XAttribute("ВерсФорм", "5.03"),
                    new XAttribute("ИдФайлИсх", idFile),
                    new XAttribute("ИдФайлПерв", idFile),
                    new XAttribute("КолФайл", "1"),
                    new XAttribute("НомФайл", "1"));
                var docNode = new XElement("Документ",
                    new XAttribute("КНД", "1115104"),
                    new XAttribute("Период", InfoGuch.TaxPeriodCode),
                    new XAttribute("ОтчетГод", InfoGuch.TaxYear),
                    new XElement("СвНП", new XElement("СведЮЛ",
                        new XAttribute("НаимОрг", InfoGuch.TaxPayerName),
                        new XAttribute("ИННЮЛ", InfoGuch.TaxPayerInn),
                        new XAttribute("КПП", InfoGuch.TaxPayerKpp))));

                // Rows are written in sheet order. XAttribute rejects a null value, so a missing
                // required cell such as ClientName, which GetCellValue returns as null, throws;
                // that, like a bad date, abandons the whole file.
                foreach (var row in rows)
                {
                    var culture = System.Globalization.CultureInfo.InvariantCulture;
                    // Number and date cells are split on single spaces, with index 0 as number and
                    // 1 as date. The invoice's own value with no space leaves index 1 missing and
                    // throws, so the whole file fails; an empty correction cell gives no attributes.
                    string[] schfNum = row.SchfNumDate.Split(' ');
                    // Appending a space guarantees at least two parts: an empty or missing cell
                    // becomes " " and splits into two empty strings, so neither attribute is
                    // written, while "7 X" becomes ["7", "X", ""].
                    string[] schfRevNum = (row.SchfRevNumDate + " ").Split(' ');
                    string[] schfCorrNum = (row.SchfCorrNumDate + " ").Split(' ');
                    string[] schfCorrRevNum = (row.SchfCorrRevNumDate + " ").Split(' ');
                    // A 10-character first part, as in "1234567890/123456789", writes ИННЮЛ plus
                    // КПП from the second part; a 12-character one writes ИННФЛ with no КПП; any
                    // other length writes neither. A 10-character value with no slash throws on
                    // client[1] and fails the file.
                    string[] client = row.ClientInnKpp.Split('/');
                    // Only the text between the first and second comma is used as КодОКВ, trimmed,
                    // so "name, 123" gives "123"; a cell with no comma throws and fails the file.
                    string[] currency = row.Currency.Split(',');

                    // XElement and XAttribute constructors ignore null content, so each branch
                    // yielding null just leaves that item out. Amounts pass through
                    // ConvertToDecimal and ToString("F") in the invariant culture, giving two
                    // decimals and a dot, so 1234.5 becomes "1234.50". An empty GoodCost is
                    // written as 0.00, while an empty VatCost, or both correction amounts of a
                    // pair being empty, drops the element.
                    var svChf = new XElement("СвЧ1",
                        new XAttribute("НомПП", row.Num),
                        // A real spreadsheet date comes as its serial number, typed text as text.
                        new XAttribute("ДатаВыстСчФ", (double.TryParse(row.DocDate, System.Globalization.NumberStyles.Float, culture, out double serial)
                            ? DateTime.FromOADate(serial) : Convert.ToDateTime(row.DocDate)).ToString("dd.MM.yyyy")),

                        new XAttribute("НомерСчФ", schfNum[0]),
                        new XAttribute("ДатаСчФ", Convert.ToDateTime(schfNum[1]).ToString("dd.MM.yyyy")),

                        string.IsNullOrEmpty(schfRevNum[0]) ? null : new XAttribute("НомерИспрСчФ", schfRevNum[0]),
                        string.IsNullOrEmpty(schfRevNum[1]) ? null : new XAttribute("ДатаИспрСчФ",
                            Convert.ToDateTime(schfRevNum[1]).ToString("dd.MM.yyyy")),

                        string.IsNullOrEmpty(schfCorrNum[0]) ? null : new XAttribute("НомерКСчФ", schfCorrNum[0]),
                        string.IsNullOrEmpty(schfCorrNum[1]) ? null : new XAttribute("ДатаКСчФ",
                            Convert.ToDateTime(schfCorrNum[1]).ToString("dd.MM.yyyy")),

                        string.IsNullOrEmpty(schfCorrRevNum[0]) ? null : new XAttribute("НомерИспрКСчФ",
                            schfCorrRevNum[0]),
                        string.IsNullOrEmpty(schfCorrRevNum[1]) ? null : new XAttribute("ДатаИспрКСчФ",
                            Convert.ToDateTime(schfCorrRevNum[1]).ToString("dd.MM.yyyy")),

                        new XAttribute("НаимПок", row.ClientName),
                        client[0].Length == 10
                            ? new XAttribute("ИННЮЛ", client[0])
                            : client[0].Length == 12
                                ? new XAttribute("ИННФЛ", client[0])
                                : null,
                        client[0].Length == 10 ? new XAttribute("КПП", client[1]) : null,

                        new XElement("КодВидОпер", row.OperationCode),
                        new XElement("СвГр10_19",
                            new XAttribute("КодОКВ", (currency[1].Trim() ?? string.Empty)),
                            new XAttribute("СтТовУчНалВсего",
                                (!string.IsNullOrEmpty(row.GoodCost) ? row.GoodCost : "0").ConvertToDecimal()
                                    .ToString("F", culture)),

                            string.IsNullOrEmpty(row.VatCost)
                                ? null
                                : new XElement("ВтчСумНДС",
                                    new XElement("СумНДС", row.VatCost.ConvertToDecimal().ToString("F", culture))),

                            string.IsNullOrEmpty(row.CorrGoodCostMore) && string.IsNullOrEmpty(row.CorrGoodCostLess)
                                ? null
                                : new XElement("РазнСтоимКСчФ",
                                    string.IsNullOrEmpty(row.CorrGoodCostMore)
                                        ? null
                                        : new XElement("Увел",
                                            row.CorrGoodCostMore.ConvertToDecimal().ToString("F", culture)),
                                    string.IsNullOrEmpty(row.CorrGoodCostLess)
                                        ? null
                                        : new XElement("Ум",
                                            row.CorrGoodCostLess.ConvertToDecimal().ToString("F", culture))),

                            string.IsNullOrEmpty(row.CorrVatCostMore) && string.IsNullOrEmpty(row.CorrVatCostLess)
                                ? null
                                : new XElement("РазнНДСКСчФ",
                                    string.IsNullOrEmpty(row.CorrVatCostMore)
                                        ? null
                                        : new XElement("Увел",
                                            new XElement("СумНДС",
                                                row.CorrVatCostMore.ConvertToDecimal().ToString("F", culture))),
                                    string.IsNullOrEmpty(row.CorrVatCostLess)
                                        ? null
                                        : new XElement("Ум",
                                            new XElement("СумНДС",
                                                row.CorrVatCostLess.ConvertToDecimal().ToString("F", culture))))));
                    docNode.Add(svChf);
                }

                // The signer flag is 1 when SubsAgent is empty and 2 otherwise, and only the
                // second case adds СвПред carrying SubsAgent; a null name part throws in
                // XAttribute and fails the file.
                docNode.Add(new XElement("Подписант",
                    new XAttribute("ПрПодп", string.IsNullOrEmpty(InfoGuch.SubsAgent) ? "1" : "2"),
                    new XElement("ФИО",
                        new XAttribute("Фамилия", InfoGuch.SubsLastName),
                        new XAttribute("Имя", InfoGuch.SubsFirstName),
                        new XAttribute("Отчество", InfoGuch.SubsMiddleName)),
                    string.IsNullOrEmpty(InfoGuch.SubsAgent)
                        ? null
                        : new XElement("СвПред", new XAttribute("НаимДок", InfoGuch.SubsAgent))));

                fileElement.Add(docNode);
                xDoc.Add(fileElement);

                // The schema is loaded from the Xml\Xsd folder beside the program's assembly,
                // so that file must ship with the program.
                var sc = new XmlSchemaSet();
                // The schema is registered for the empty namespace, which is the namespace of
                // every element built above.
                sc.Add("",
                    Path.Combine(new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).DirectoryName, Constants.PathToXsd, "ON_GUCHSFAKT_1_910_01_05_03_01.xsd"));

                string errorMessage = string.Empty;
                // The handler fires for warnings as well as errors and keeps only the last
                // message, so any call at all marks the document invalid and only one message is
                // logged.
                xDoc.Validate(sc, (o, e) => { errorMessage = e.Message; });

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    _logger.Error($"Ошибка валидации xml-схемы: {errorMessage}");
                    return false;
                }

                // Saved in the source workbook's folder under the ID; because each ID holds new
                // GUIDs, repeated runs add new files instead of overwriting.
                string saveName = Path.Combine(new FileInfo(file).Directory.FullName, idFile + ".xml");
                xDoc.Save(saveName);
                lock (PreparedFiles) PreparedFiles.Add(new FileInfo(saveName));
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка при создании файла Журнала");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the data rows of the sheet named Лист1, or null after logging when the file
        /// cannot be opened, the sheet is missing or any read throws.
        /// </summary>
        private List<Guch> ReadXlsx(string fileName)
        {
            Int32 rowIndex = 0;
            Int32 lastRow = 0;

            FileStream subStream = null;
            try
            {
                // Opening read-only with FileShare.Read fails if another process holds the file
                // open for writing; the exception is caught below and gives null.
                subStream = new FileStream(
                    fileName,
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.Read);
                using (var document = SpreadsheetDocument.Open(subStream, false))
                {
                    WorkbookPart wbPart = document.WorkbookPart;

                    Sheet theSheet = wbPart.Workbook.Descendants<Sheet>()
                        .Where(s => s.Name == "Лист1").FirstOrDefault();

                    if (theSheet == null)
                    {
                        throw new ArgumentException("sheetName");
                    }

                    WorksheetPart wsPart = (WorksheetPart) wbPart.GetPartById(theSheet.Id);
                    // Scans column A from row 1 for a cell whose text is exactly "1", the first
                    // numbered row. If none is found by row 100 the index resets to 0, so reading
                    // falls back to starting at row 1.
                    while (GetCellValue("A" + (++rowIndex), wbPart, wsPart, false) != "1")
                    {
                        if (rowIndex == 100)
                        {
                            rowIndex = 0;
                            break;
                        }
                    }

                    // Data starts on the row after the one holding "1" and runs until the first
                    // empty or missing A cell. Example: "1" in A5, values in A6 to A9 and A10
                    // empty give rowIndex 6 and lastRow 10, so rows 6 to 9 are read.
                    lastRow = ++rowIndex;
                    while (!string.IsNullOrEmpty(GetCellValue("A" + (lastRow), wbPart, wsPart, false)))
                    {
                        lastRow++;
                    }

                    var rows = new List<Guch>();
                    // Columns A to S map one to one onto Guch properties; the amount columns N to
                    // S are read with isNumber set to true.
                    for (Int32 i = rowIndex; i < lastRow; i++)
                    {
                        var row = new Guch
                        {
                            Num = GetCellValue("A" + i, wbPart, wsPart, false),
                            DocDate = GetCellValue("B" + i, wbPart, wsPart, false),
                            OperationCode = GetCellValue("C" + i, wbPart, wsPart, false),
                            SchfNumDate = GetCellValue("D" + i, wbPart, wsPart, false),
                            SchfRevNumDate = GetCellValue("E" + i, wbPart, wsPart, false),
                            SchfCorrNumDate = GetCellValue("F" + i, wbPart, wsPart, false),
                            SchfCorrRevNumDate = GetCellValue("G" + i, wbPart, wsPart, false),
                            ClientName = GetCellValue("H" + i, wbPart, wsPart, false),
                            ClientInnKpp = GetCellValue("I" + i, wbPart, wsPart, false),
                            InfoClientName = GetCellValue("J" + i, wbPart, wsPart, false),
                            InfoClientInnKpp = GetCellValue("K" + i, wbPart, wsPart, false),
                            InfoClientNumDate = GetCellValue("L" + i, wbPart, wsPart, false),
                            Currency = GetCellValue("M" + i, wbPart, wsPart, false),
                            GoodCost = GetCellValue("N" + i, wbPart, wsPart, true),
                            VatCost = GetCellValue("O" + i, wbPart, wsPart, true),
                            CorrGoodCostMore = GetCellValue("P" + i, wbPart, wsPart, true),
                            CorrGoodCostLess = GetCellValue("Q" + i, wbPart, wsPart, true),
                            CorrVatCostMore = GetCellValue("R" + i, wbPart, wsPart, true),
                            CorrVatCostLess = GetCellValue("S" + i, wbPart, wsPart, true)
                        };

                        rows.Add(row);
                    }

                    return rows;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка парсинга xlsx файла");
                return null;
            }
            finally
            {
                // The stream is opened outside the using block, so it is disposed here on success
                // and on failure alike; a file that cannot be opened leaves it null.
                subStream?.Dispose();
            }
        }

        /// <summary>
        /// Returns the cell text after resolving shared strings and Booleans, or null when the
        /// address has no cell element. Each call searches the sheet's cells from the start, so
        /// every field read walks the worksheet again.
        /// </summary>
        public static string GetCellValue(string addressName, WorkbookPart wbPart, WorksheetPart wsPart,
            bool isNumber = false)
        {
            string value = null;

            // Use its Worksheet property to get a reference to the cell 
            // whose address matches the address you've supplied.
            Cell theCell = wsPart.Worksheet.Descendants<Cell>().FirstOrDefault(c => c.CellReference == (addressName));

            // If the cell does not exist, return null.
            if (theCell != null)
            {
                // For a formula cell, the cached result is read rather than the formula text.
                value = theCell.CellFormula != null ? theCell.CellValue?.InnerText : theCell.InnerText;

                // If the cell represents an integer number, you're done. 
                // For dates, this code returns the serialized value that 
                // represents the date. The code handles strings and 
                // Booleans individually. For shared strings, the code 
                // looks up the corresponding value in the shared string 
                // table. For Booleans, the code converts the value into 
                // the words TRUE or FALSE.
                if (theCell.DataType != null)
                    switch (theCell.DataType.Value)
                    {
                        // The cell text is an index into the shared string table, so "3" selects
                        // the fourth item; a non-numeric index makes int.Parse throw, which
                        // ReadXlsx catches.
                        case CellValues.SharedString:

                            // For shared strings, look up the value in the shared strings table.
                            var stringTable = wbPart.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();

                            // If the shared string table is missing, something's wrong.
                            // Just return the index that you found in the cell.
                            // Otherwise, look up the correct text in the table.
                            if (stringTable != null)
                                value = stringTable.SharedStringTable.ElementAt(int.Parse(value)).InnerText;
                            break;

                        // Only "0" maps to FALSE; any other text, empty included, maps to TRUE.
                        case CellValues.Boolean:
                            switch (value)
                            {
                                case "0":
                                    value = "FALSE";
                                    break;
                                default:
                                    value = "TRUE";
                                    break;
                            }

                            break;
                    }
            }

            return value;
        }
    }

    /// <summary>
    /// One data row as raw strings, filled by ReadXlsx from columns A to S in property order; a
    /// missing cell leaves its property null.
    /// </summary>
    internal class Guch
    {
        public string Num { get; set; }
        public string DocDate { get; set; }
        public string OperationCode { get; set; }
        public string SchfNumDate { get; set; }
        public string SchfRevNumDate { get; set; }
        public string SchfCorrNumDate { get; set; }
        public string SchfCorrRevNumDate { get; set; }
        public string ClientName { get; set; }
        public string ClientInnKpp { get; set; }
        public string InfoClientName { get; set; }
        public string InfoClientInnKpp { get; set; }
        public string InfoClientNumDate { get; set; }
        public string Currency { get; set; }
        public string GoodCost { get; set; }
        public string VatCost { get; set; }
        public string CorrGoodCostMore { get; set; }
        public string CorrGoodCostLess { get; set; }
        public string CorrVatCostMore { get; set; }
        public string CorrVatCostLess { get; set; }
    }

    /// <summary>
    /// Header and signer data shared by every file in a run; MakeGuch reads it for the file ID, the
    /// Документ and СвНП attributes and the Подписант block, and never writes to it.
    /// </summary>
    public class GuchInfo
    {
        public string TaxPayerName { get; set; }
        public string TaxPayerInn { get; set; }
        public string TaxPayerKpp { get; set; }
        public string TaxPayerOrgan { get; set; }
        public string TaxPeriodCode { get; set; }
        public string TaxYear { get; set; }
        public string SubsFirstName { get; set; }
        public string SubsMiddleName { get; set; }
        public string SubsLastName { get; set; }
        public string SubsAgent { get; set; }
    }
}
