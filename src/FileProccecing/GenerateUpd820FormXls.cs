/*
 * Converts Excel invoice sheets into XML УПД documents (КНД 1115131, function СЧФДОП), each saved
 * beside its source sheet. ConvertAllXls and ConvertXls both go through Make820Upd, which calls
 * ReadXls to read header fields and goods rows from the first worksheet through Excel automation.
 * It then builds the XML tree: header, seller, buyer, goods table, totals, optional contract basis
 * and signer. A template XML next to the assembly supplies country codes and signer records per
 * certificate INN. Results build up in shared state: FilesXls, NewFile, PreparedFiles and
 * ProcessInfo.
 */
using Diadoc.Api.Proto;
using DiadocSender.Classes;
using Microsoft.Office.Interop.Excel;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace DiadocSender.FileProccecing
{
    /// <summary>
    /// One instance can convert many files, and each successful call appends to PreparedFiles.
    /// </summary>
    public class GenerateUpd820FormXls
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// ConvertAllXls fills this with every matched path set to true. Make820Upd sets an entry
        /// to false only when ReadXls returns null, so failures while building or saving the XML
        /// leave the entry true.
        /// </summary>
        public Dictionary<string, bool> FilesXls;
        /// <summary>
        /// With an organization and counteragents, the sender and receiver ids come from their
        /// FnsParticipantId values when those are present.
        /// </summary>
        public GenerateUpd820FormXls(string folder, Organization organization, List<Counteragent> counterList)
        {
            Folder = folder;
            Organization = organization;
            CounterList = counterList;
            PreparedFiles = new List<FileInfo>();
        }
        /// <summary>
        /// Leaves Organization and CounterList null, so both ids in Make820Upd are built from the
        /// INN and KPP read from the sheet.
        /// </summary>
        public GenerateUpd820FormXls(string folder)
        {
            Folder = folder;
            PreparedFiles = new List<FileInfo>();
        }
        public string Folder { get; }

        public Organization Organization { get; }public List<Counteragent> CounterList { get; }
        public string ProcessInfo { get; set; }
        /// <summary>
        /// Replaced on each successful conversion, so after a batch it names only the last XML
        /// written.
        /// </summary>
        public string NewFile { get; set; }
        /// <summary>
        /// Grows with each written XML and is never cleared here, so it spans all calls on this
        /// instance.
        /// </summary>
        public List<FileInfo> PreparedFiles { get; set; }


        public void ConvertAllXls()
        {
            int convertCounter = 0;
            _logger.Info("Конвертация всех файлов xls из папки " + Folder + " в УПД формата по приказу 820");
            // The match on the ending is case-sensitive: "a.xls" matches, while "a.XLS" and
            // "a.xlsx" do not. The query is lazy, so ToDictionary and the loop each enumerate the
            // directory; XML files written in between never match the filter.
            IEnumerable<string> filesForConvert = Directory.EnumerateFiles(Folder, "*.*").Where(s => s.EndsWith(".xls"));
            FilesXls = filesForConvert.ToDictionary(s => s, b => true);
            foreach (string xls in filesForConvert)
            {
                // Make820Upd catches its own exceptions, so one bad sheet does not stop the rest
                // of the batch.
                if (Make820Upd(xls)) convertCounter++;
            }
            // Counts only the files for which Make820Upd returned true.
            ProcessInfo = "Сконвертировано xls файлов: " + convertCounter;
            _logger.Info(ProcessInfo);
        }

        /// <summary>
        /// Converts a single file. The success message is logged only here; failures are logged
        /// inside Make820Upd or ReadXls.
        /// </summary>
        public bool ConvertXls(string xls)
        {
            bool convert = Make820Upd(xls);
            if (convert) _logger.Info($"Файл {xls} сконвертирован.");
            return convert;
        }


        /// <summary>
        /// Reads the sheet, builds the document tree, saves it as "&lt;ИдФайл&gt;.xml" in the
        /// source folder and records it. Returns false on a read failure or on any exception, which
        /// is logged with the file path.
        /// </summary>
        public bool Make820Upd(string file)
        {
            try
            {
                UpdStruct upd = ReadXls(new FileInfo(file));
                if (upd == null)
                {
                    FilesXls[file] = false;
                    return false;
                }

                // The path is resolved from the executing assembly's directory, not the working
                // directory. A missing template throws, and the conversion returns false.
                string xmlFormTemplate = Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName,
                        @"XML\XmlTemplate", "ON_NSCHFDOPPR_template.xml");
                _logger.Info("Файл xml шаблонов: " + xmlFormTemplate);
                XDocument templateXml = XDocument.Load(xmlFormTemplate);

                //Создаём новый файл xml для 820 УПД
                XDocument updForm = new XDocument();
                // XDocument.Save writes the file in the encoding named in this declaration.
                updForm.Declaration = new XDeclaration("1.0", "windows-1251", "");
                // Example: with no organization, Inn "1234567890" and Kpp "123456789" give
                // "1234567890-123456789".
                string idSender = Organization?.FnsParticipantId ?? $"{upd.Inn}-{upd.Kpp}";
                // The receiver is looked up by the client INN. When there is no match or no list,
                // it falls back to "ClientInn-BranchKpp", e.g. "7701234567-770101001".
                string idReceiver = CounterList?.FirstOrDefault(f => f.Organization.Inn == upd.ClientInn)?.Organization?.FnsParticipantId ?? $"{upd.ClientInn}-{upd.BranchKpp}";
                // Joins sender id, receiver id, the current date as yyyyMMdd and a new GUID. The
                // GUID keeps names distinct when the same pair is converted twice in a day. The
                // same string serves as ИдФайл and as the output file name.
                string file820UpdName = $"ON_NSCHFDOPPR_{idSender}_{idReceiver}_{DateTime.Now:yyyyMMdd}_{Guid.NewGuid().ToString()}";
                XElement fileBody = new XElement("Файл");
                fileBody.Add(new XAttribute("ИдФайл", file820UpdName));
                fileBody.Add(new XAttribute("ВерсФорм", "5.01"));
                fileBody.Add(new XAttribute("ВерсПрог", "Диадок 1.0"));
                XElement sendInfo = new XElement(
                    "СвУчДокОбор",
                    new XAttribute("ИдОтпр", idSender),
                    new XAttribute("ИдПол", idReceiver),
                    new XElement("СвОЭДОтпр",
                        new XAttribute("ИННЮЛ", "6663003127"),
                        new XAttribute("ИдЭДО", "2BM"),
                        new XAttribute("НаимОрг", "\"АО \"ПФ \"СКБ Контур\"")
                    ));
                fileBody.Add(sendInfo);

                XElement document820;
                XElement facturDetails;
                document820 = new XElement("Документ");
                document820.Add(new XAttribute("КНД", "1115131"));
                document820.Add(new XAttribute("Функция", "СЧФДОП"));
                // The forming date and time come from the local clock at conversion, not from the
                // sheet. The time uses dots, as in "HH.mm.ss".
                document820.Add(new XAttribute("ДатаИнфПр", DateTime.Now.ToString("dd.MM.yyyy")));
                document820.Add(new XAttribute("ВремИнфПр", DateTime.Now.ToString("HH.mm.ss")));
                document820.Add(new XAttribute("НаимЭконСубСост", $"{upd.CompName}, {upd.Inn}, {upd.Kpp}"));
                facturDetails = new XElement("СвСчФакт");
                // Copied as read; ReadXls already formatted Datedoc as dd.MM.yyyy.
                facturDetails.Add(new XAttribute("НомерСчФ", upd.Ndoc));
                facturDetails.Add(new XAttribute("ДатаСчФ", upd.Datedoc));
                facturDetails.Add(new XAttribute("КодОКВ", "643"));
                facturDetails.Add(new XElement(
                        "СвПрод",
                        new XElement(
                            "ИдСв",
                            new XElement(
                                "СвЮЛУч",
                                new XAttribute("НаимОрг", upd.CompName),
                                new XAttribute("ИННЮЛ", upd.Inn),
                                new XAttribute("КПП", upd.Kpp)
                            )
                        ),
                        new XElement(
                            "Адрес",
                            new XElement(
                                "АдрИнф",
                                new XAttribute("АдрТекст", upd.Addrj),
                                new XAttribute("КодСтр", "643")
                            )
                        ),
                        new XElement("БанкРекв", new XAttribute("НомерСчета", upd.Rs))
                    )
                );
                // The shipper is declared to be the seller itself.
                XElement gruzOt = new XElement("ГрузОт", new XElement("ОнЖе", "он же"));
                facturDetails.Add(gruzOt);
                XElement svUlUch = new XElement("СвЮЛУч");
                XElement svIp = new XElement("СвИП");
                // The INN length picks the buyer kind: 10 characters builds a legal-entity record,
                // 12 an individual entrepreneur. Any other length leaves both empty, and ИдСв
                // below gets no content. A null ClientInn throws here and the conversion fails.
                if (upd.ClientInn.Length == 10)
                {
                    svUlUch.Add(new XAttribute("НаимОрг", upd.ClName));
                    svUlUch.Add(new XAttribute("ИННЮЛ", upd.ClientInn));
                    svUlUch.Add(new XAttribute("КПП", upd.ClientKpp));
                }
                else if (upd.ClientInn.Length == 12)
                {
                    // Example: "ИП Word1 Word2 Word3" is split on comma, dot, semicolon and space.
                    // Empty pieces, one-letter initials and "ИП" in any case are dropped, leaving
                    // three words for surname, name and patronymic. A fourth word is ignored, and
                    // with two words no patronymic is written.
                    List<string> nameIp = upd.ClName.Split(',', '.', ';', ' ').Where(w => w.Length > 1 && w.ToUpper() != "ИП".ToUpper()).ToList();
                    svIp.Add(new XAttribute("ИННФЛ", upd.ClientInn));
                    if (nameIp.Count > 0)
                    {
                        XElement fio = new XElement("ФИО");
                        for (int i = 0; i < nameIp.Count; i++)
                        {
                            // The word's own position decides the part, so a word that repeats
                            // still fills the next part.
                            if (i == 0) fio.Add(new XAttribute("Фамилия", nameIp[i]));
                            if (i == 1) fio.Add(new XAttribute("Имя", nameIp[i]));
                            if (i == 2) fio.Add(new XAttribute("Отчество", nameIp[i]));
                        }
                        svIp.Add(fio);
                    }
                }
                // A consignee block is added only for a nine-character branch KPP. It reuses the
                // buyer name and INN with the branch KPP and branch address. A null BranchKpp
                // throws and fails the conversion.
                if (upd.BranchKpp.Length == 9)
                {
                    XElement gruzPoluchatel = new XElement(
                            "ГрузПолуч",
                            new XElement(
                                "ИдСв",
                                new XElement(
                                    "СвЮЛУч",
                                    new XAttribute("НаимОрг", upd.ClName),
                                    new XAttribute("ИННЮЛ", upd.ClientInn),
                                    new XAttribute("КПП", upd.BranchKpp)
                                )
                            ),
                            new XElement(
                                "Адрес",
                                new XElement(
                                    "АдрИнф",
                                    new XAttribute("АдрТекст", upd.BranchAddress),
                                    new XAttribute("КодСтр", "643")
                                )
                            )
                        );
                    facturDetails.Add(gruzPoluchatel);
                }
                // Only the element that matches the INN length goes under ИдСв; the null case adds
                // nothing.
                XElement svPokup = new XElement(
                    "СвПокуп",
                    new XElement("ИдСв", upd.ClientInn.Length == 10 ? svUlUch : upd.ClientInn.Length == 12 ? svIp : null),
                    new XElement("Адрес",
                        new XElement("АдрИнф",
                            new XAttribute("АдрТекст", upd.ClAddrj),
                            new XAttribute("КодСтр", "643"))));
                facturDetails.Add(svPokup);
                // The shipment document reuses the invoice number and date.
                facturDetails.Add(new XElement(
                        "ДокПодтвОтгр",
                        new XAttribute("НаимДокОтгр", "Документ отгрузки"),
                        new XAttribute("НомДокОтгр", upd.Ndoc),
                        new XAttribute("ДатаДокОтгр", upd.Datedoc))
                    );
                document820.Add(facturDetails);
                XElement facturTable = new XElement("ТаблСчФакт");
                foreach (UpdGood good in upd.Goodies)
                {
                    string countryCode = string.Empty;
                    // The country name from the sheet is matched case-insensitively against the
                    // ОКСМ list in the template. When nothing matches or the cell is empty,
                    // КодПроисх is left empty.
                    foreach (XElement okcm in templateXml.Descendants("ОКСМ").Elements())
                    {
                        if (okcm.Attribute("Наименование")?.Value.ToUpper() != good.CodeCntr?.ToUpper()) continue;
                        countryCode = okcm.Attribute("Код")?.Value;
                        break;
                    }
                    // НомСтр is the 1-based position found by IndexOf in Goodies. Invariant
                    // culture makes the separator a dot, and "F" gives two decimals, e.g. 1234.5
                    // becomes "1234.50". Quantity uses "F0", e.g. 12 gives "12". НалСт appends a
                    // percent sign, e.g. 20 gives "20%". XElement ignores null content, so СвТД
                    // appears only when Gtd is non-empty.
                    XElement svedTov = new XElement(
                            "СведТов",
                            new XAttribute("НомСтр", (upd.Goodies.IndexOf(good) + 1).ToString()),
                            new XAttribute("НаимТов", good.Name),
                            new XAttribute("КолТов", good.Quantity.ToString("F0", CultureInfo.InvariantCulture)),
                            new XAttribute("ЦенаТов", good.NetPrice.ToString("F", CultureInfo.InvariantCulture)),
                            new XAttribute("СтТовБезНДС", good.NetValue.ToString("F", CultureInfo.InvariantCulture)),
                            new XAttribute("НалСт", good.Nds + "%"),
                            new XAttribute("СтТовУчНал", good.GrossValue.ToString("F", CultureInfo.InvariantCulture)),
                            new XElement("Акциз", new XElement("БезАкциз", "без акциза")),
                            new XElement("СумНал", new XElement("СумНал", good.NdsValue.ToString("F", CultureInfo.InvariantCulture))),
                            !string.IsNullOrEmpty(good.Gtd) && !string.IsNullOrEmpty(good.Gtd) ? new XElement("СвТД",
                                new XAttribute("КодПроисх", countryCode),
                                new XAttribute("НомерТД", good.Gtd)) : null,
                            new XElement("ДопСведТов", new XAttribute("КодТов", good.CodeArt))
                        );
                    facturTable.Add(svedTov);
                }
                // Totals are read from row 2, columns 24–26, not summed from the goods lines.
                XElement facturTableTotal = new XElement(
                    "ВсегоОпл",
                    new XAttribute("СтТовБезНДСВсего", upd.SumNetValue.ToString("F", CultureInfo.InvariantCulture)),
                    new XAttribute("СтТовУчНалВсего", upd.SumGrossValue.ToString("F", CultureInfo.InvariantCulture)),
                    new XElement("СумНалВсего",
                        new XElement("СумНал", upd.SumNds.ToString("F", CultureInfo.InvariantCulture)))
                );
                facturTable.Add(facturTableTotal);
                document820.Add(facturTable);
                // The contract basis is added when either the number or the date is present, and
                // each of them is written only when present.
                if (!string.IsNullOrEmpty(upd.DogNum) || !string.IsNullOrEmpty(upd.DogStamp))
                {
                    XElement transferInfo = new XElement("СвПродПер",
                        new XElement("СвПер",
                            new XAttribute("СодОпер", "Товары переданы"),
                            new XElement("ОснПер",
                                new XAttribute("НаимОсн", "Договор"),
                                string.IsNullOrEmpty(upd.DogNum) ? null : new XAttribute("НомОсн", upd.DogNum),
                                string.IsNullOrEmpty(upd.DogStamp) ? null : new XAttribute("ДатаОсн", upd.DogStamp))));
                    document820.Add(transferInfo);
                }
                // The signer comes from the template element named "П" plus the current profile's
                // certificate INN, using its first child node. With no profile the looked-up name
                // is just "П".
                XNode signerRecord = templateXml.Descendants("П" + Profiles.CurrentProfile?.CertificateInn)
                    .FirstOrDefault()?.FirstNode;
                _logger.Info($"П" + Profiles.CurrentProfile?.CertificateInn);
                //Статус - 1 - Индивидуальный предприниматель, 2 - Пользователь, уполномоченный юридического лица
                XElement defaultSigner = new XElement("Подписант", 
                    new XAttribute("Статус", "2"), 
                    new XAttribute("ОблПолн", "1"), 
                    new XAttribute("ОснПолн", "Должностные обязанности"), 
                    new XElement("ЮЛ", 
                        new XAttribute("ИННЮЛ", "6663003127"), 
                        new XAttribute("Должн", "Директор"), 
                        new XAttribute("НаимОрг", "ООО \"Организация\""), 
                        new XElement("ФИО", 
                            new XAttribute("Фамилия", "Иванов"), 
                            new XAttribute("Имя", "Иван"), 
                            new XAttribute("Отчество", "Иванович")
                            )
                        )
                    );
                // XContainer.Add copies a node that already has a parent, so the template tree
                // stays intact. The logged details are read from that record's Подписант/ЮЛ
                // elements.
                if (signerRecord != null)
                {
                    document820.Add(signerRecord);
                    var ul = templateXml.Descendants("П" + Profiles.CurrentProfile?.CertificateInn)
                        .FirstOrDefault()?.Element("Подписант")?.Element("ЮЛ");
                    var fio = ul?.Element("ФИО");
                    var infoSigner = $"Подписант: ИНН - {ul?.Attribute("ИННЮЛ")?.Value}, Фамилия - {fio?.Attribute("Фамилия")?.Value}, Имя - {fio?.Attribute("Имя")?.Value}, Отчество - {fio?.Attribute("Отчество")?.Value}";
                    _logger.Info(infoSigner);
                }
                else
                {
                    // With no matching template record, the inline signer built above is used.
                    document820.Add(defaultSigner);
                }
                fileBody.Add(document820);
                // Makes Файл the root element after the declaration.
                updForm.AddFirst(fileBody);

                string path = new FileInfo(file).DirectoryName;
                // The output goes to the source file's folder, and the sheet itself stays in
                // place.
                NewFile = Path.Combine(path, file820UpdName + ".xml");
                updForm.Save(NewFile);
                PreparedFiles.Add(new FileInfo(NewFile));
            }
            catch (Exception e)
            {
                _logger.Error(e, $"Ошибка формирования УПД из {file}");

                return false;
            }
            // Reached only after the file is saved and recorded.
            return true;
        }
        /// <summary>
        /// Opens the workbook through Excel automation and maps fixed cells of the first worksheet
        /// into an UpdStruct. Any exception is logged and yields null, which Make820Upd treats as a
        /// failed file.
        /// </summary>
        private UpdStruct ReadXls(FileInfo file)
        {
            UpdStruct upd = null;
            Workbook wb = null;
            Application excelApplication = null;
            try
            {
                excelApplication = new Application();
                // Opened read-only, so the source sheet stays unchanged. The workbook is closed
                // and the Excel application quit in finally.
                wb = excelApplication.Workbooks.Open(file.FullName, null, true);
                // Worksheets is indexed from 1, so this is the first sheet.
                Worksheet worksheet = (Worksheet)wb.Worksheets[1];
                decimal firstGrossValue = (decimal)(worksheet.Cells[2, 23] as Range).Value;
                // The used range's row count sets the last goods row read below.
                int rows = worksheet.UsedRange.Rows.Count;
                int cols = worksheet.UsedRange.Columns.Count;

                // Header fields come from row 2, columns 1–15 and 24–26. INN and KPP cells go
                // through Convert.ToString, so numeric cells become strings. Dates are parsed with
                // Convert.ToDateTime and reformatted as dd.MM.yyyy, and an empty contract date
                // cell gives a null DogStamp.
                upd = new UpdStruct
                {
                    Ndoc = (worksheet.Cells[2, 01] as Range).Value?.ToString(),
                    Datedoc = Convert.ToDateTime((worksheet.Cells[2, 2] as Range).Value).ToString("dd.MM.yyyy"),
                    CompName = (string)(worksheet.Cells[2, 3] as Range).Value,
                    Addrj = (string)(worksheet.Cells[2, 4] as Range).Value,
                    Inn = Convert.ToString((worksheet.Cells[2, 5] as Range).Value),
                    Kpp = Convert.ToString((worksheet.Cells[2, 6] as Range).Value),
                    Rs = (string)(worksheet.Cells[2, 7] as Range).Value,
                    ClName = (string)(worksheet.Cells[2, 8] as Range).Value,
                    ClientInn = Convert.ToString((worksheet.Cells[2, 9] as Range).Value),
                    ClientKpp = Convert.ToString((worksheet.Cells[2, 10] as Range).Value),
                    ClAddrj = (string)(worksheet.Cells[2, 11] as Range).Value,
                    BranchKpp = Convert.ToString((worksheet.Cells[2, 13] as Range).Value),
                    DogNum = (worksheet.Cells[2, 14] as Range).Value?.ToString(),
                    DogStamp = (worksheet.Cells[2, 15] as Range).Value == null ? null : Convert.ToDateTime((worksheet.Cells[2, 15] as Range).Value).ToString("dd.MM.yyyy"),
                    SumNetValue = (decimal)(worksheet.Cells[2, 24] as Range).Value,
                    SumNds = (decimal)(worksheet.Cells[2, 25] as Range).Value,
                    SumGrossValue = (decimal)(worksheet.Cells[2, 26] as Range).Value,
                    BranchAddress = (string)(worksheet.Cells[2, 12] as Range).Value
                };
                // Goods start at row 2, the same row as the header fields, so row 1 is skipped and
                // row 2 holds both header data and the first good. Each row up to the used-range
                // count becomes one good from columns 16–23, 27 and 28. An empty numeric cell in
                // that range makes its cast throw, and the whole read returns null.
                for (int i = 2; i <= rows; i++)
                    upd.Goodies.Add(new UpdGood
                    {
                        CodeArt = (worksheet.Cells[i, 16] as Range).Value?.ToString(),
                        Name = (string)(worksheet.Cells[i, 17] as Range).Value,
                        Quantity = (decimal)(worksheet.Cells[i, 18] as Range).Value,
                        NetPrice = (decimal)(worksheet.Cells[i, 19] as Range).Value,
                        NetValue = (decimal)(worksheet.Cells[i, 20] as Range).Value,
                        Nds = (decimal)(worksheet.Cells[i, 21] as Range).Value,
                        NdsValue = (decimal)(worksheet.Cells[i, 22] as Range).Value,
                        GrossValue = (decimal)(worksheet.Cells[i, 23] as Range).Value,
                        CodeCntr = (string)(worksheet.Cells[i, 27] as Range).Value,
                        Gtd = (string)(worksheet.Cells[i, 28] as Range).Value
                    });
            }
            catch (Exception e)
            {
                _logger.Error(e, "Ошибка при чтении файла " + file.Name);
                upd = null;
            }
            finally
            {
                // Runs on success and on failure. The null-conditional calls skip whatever was
                // never created, such as the workbook when Open threw.
                wb?.Close();
                excelApplication?.Quit();
            }

            return upd;
        }
    }
}
