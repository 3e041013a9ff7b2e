/*
 * Turns invoice spreadsheets into XML e-invoice documents. ReadExcelForConvert.ReadBelreRaExcel
 * parses each workbook into a SchFactStruct. CreateUpd maps its header, seller, buyer, goods rows
 * and totals onto XML elements, takes the signer from an XML template in the assembly folder, and
 * validates the tree against an XSD. Only a document that passes validation is saved beside its
 * source under a generated id, and the source is then moved into a monthly Converted subfolder.
 * ConvertThatAll handles the files one at a time and reports results through ConvertedCount and
 * PreparedFiles.
 */
using DiadocSender.Classes;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace DiadocSender.FileProccecing.ConversionFormat
{
    /// <summary>
    /// Converts each spreadsheet in Files into one XML e-invoice. ConvertedCount counts the files that
    /// succeeded, and PreparedFiles lists the XML files written by the last ConvertThatAll call.
    /// </summary>
    public class ConvertBelreRaSfact
    {
        /// <summary>
        /// Receives one entry per failed file: either the validation message or the caught
        /// exception with the file path.
        /// </summary>
        readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The paths are kept as given and are read only when ConvertThatAll runs.
        /// </summary>
        public ConvertBelreRaSfact(string[] files)
        {
            Files = files;
        }

        public string[] Files { get; }
        public int ConvertedCount { get; set; }

        private void Init()
        {
        }

        /// <summary>
        /// Stays null until ConvertThatAll has run once.
        /// </summary>
        public List<FileInfo> PreparedFiles { get; set; }

        /// <summary>
        /// Runs the batch under the invariant culture so that decimal and date formatting does not
        /// depend on the machine locale, then restores the caller's culture. CreateUpd catches
        /// every exception, so the restore line is always reached. Each call resets ConvertedCount and
        /// replaces PreparedFiles.
        /// </summary>
        public void ConvertThatAll()
        {
            PreparedFiles = new List<FileInfo>();
            var curCulture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            ConvertedCount = 0;
            foreach (var file in Files)
            {
                // A file that fails returns false and is only left uncounted, so the loop goes on
                // with the next path.
                if (CreateUpd(file))
                    ConvertedCount++;
            }
            CultureInfo.CurrentCulture = curCulture;
        }

        /// <summary>
        /// Returns true only after the XML has passed validation, been saved and been added to
        /// PreparedFiles, and the source has been moved. Every exception, including one from the
        /// reader, the template load, the save or the move, is logged against the path and gives
        /// false.
        /// </summary>
        private bool CreateUpd(string file)
        {
            try
            {
                // Date and month formatting below, including the Converted folder name, follows
                // this culture.
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                // The reader catches its own exceptions and returns null, so an unreadable or
                // oddly laid out workbook ends here with false and no log entry.
                var sfStruct = ReadExcelForConvert.ReadBelreRaExcel(file);
                // Used only for the file name in the validation log message.
                var fi= new FileInfo(file);
                if (sfStruct == null)
                    return false;

                // The template is read only to find the signer element further down. If it is
                // missing, Load throws and the catch block handles it.
                var diadocForm = XDocument.Load(Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, "XML\\XmlTemplate", "ON_NSCHFDOPPR_template.xml"));

                if (diadocForm != null)
                {
                    // Save writes the file in the encoding named in this declaration.
                    var doc = new XDocument
                    {
                        Declaration = new XDeclaration("1.0", "windows-1251", "")
                    };
                    // Seller INN 1234567890 with KPP 123456789 gives idOtpr
                    // "1234567890_123456789". A buyer with INN 123456789012 and no KPP gives idPol
                    // "123456789012_".
                    SetIdsOrgs(sfStruct, out var idOtpr, out var idPol);
                    // The GUID keeps names unique when the same parties and day repeat. The same
                    // id is used for the output file name and for renaming a moved source that
                    // clashes.
                    string idFile = $"ON_NSCHFDOPPR_{idOtpr}_{idPol}_{DateTime.Now.ToString("yyyyMMdd")}_{Guid.NewGuid().ToString()}";

                    var file_el = new XElement("Файл");
                    file_el.Add(new XAttribute("ИдФайл", idFile));
                    file_el.Add(new XAttribute("ВерсФорм", "5.01"));
                    file_el.Add(new XAttribute("ВерсПрог", "Диадок 1.0"));

                    // These attributes are fixed literals. idOtpr and idPol appear only inside the
                    // file id.
                    var svUchDocObor = new XElement("СвУчДокОбор", new XAttribute("ИдОтпр", "xxxx"),
                                new XAttribute("ИдПол", "xxxx"),
                                new XElement("СвОЭДОтпр", new XAttribute("ИННЮЛ", "6663003127"),
                                                 new XAttribute("ИдЭДО", "2BM"),
                                                 new XAttribute("НаимОрг", "\"АО \"ПФ \"СКБ Контур\"")));

                    file_el.Add(svUchDocObor);

                    // The time uses dots as separators. The last attribute joins seller name, INN
                    // and KPP with ", ".
                    XElement dokument_el = new XElement("Документ", new XAttribute("КНД", "1115131"),
                                                             new XAttribute("Функция", "СЧФ"),
                                                             new XAttribute("ДатаИнфПр", DateTime.Now.ToString("dd.MM.yyyy")),
                                                             new XAttribute("ВремИнфПр", DateTime.Now.ToString("HH.mm.ss")),
                                                             new XAttribute("НаимЭконСубСост", $"{sfStruct.SellerName}, {sfStruct.SellerInn}, {sfStruct.SellerKpp}"));


                    // SfactDate already comes as dd.MM.yyyy from the reader, so it is written as
                    // is.
                    var svSchFact = new XElement("СвСчФакт", new XAttribute("НомерСчФ", sfStruct.SfactNum),
                                                 new XAttribute("ДатаСчФ", sfStruct.SfactDate),
                                                 new XAttribute("КодОКВ", "643"),
                                                 new XElement("СвПрод",
                                                                new XElement("ИдСв", new XElement("СвЮЛУч",
                                                                            new XAttribute("НаимОрг", sfStruct.SellerName), //Продавец
                                                                            new XAttribute("ИННЮЛ", sfStruct.SellerInn),
                                                                            new XAttribute("КПП", sfStruct.SellerKpp))),
                                                                new XElement("Адрес",
                                                                     new XElement("АдрИнф", new XAttribute("АдрТекст", sfStruct.SellerAddress),
                                                                                                    new XAttribute("КодСтр", "643")))));

                    // Both buyer variants are built, but only the one chosen by INN length is
                    // attached below.
                    XElement svPokup;
                    XElement svPokup_svUlUch = new XElement("СвЮЛУч");
                    XElement svPokup_svIp = new XElement("СвИП");
                    {
                        // A 10-digit INN produces the legal-entity form with a KPP, and a 12-digit
                        // INN produces the entrepreneur form. With any other length, ИдСв gets a
                        // null child, which XElement ignores, so it stays empty.
                        if (sfStruct.ByerInn.Length == 10)
                        {
                            svPokup_svUlUch.Add(new XAttribute("НаимОрг", sfStruct.ByerName), //Покупатель
                                                  new XAttribute("ИННЮЛ", sfStruct.ByerInn),
                                                  new XAttribute("КПП", sfStruct.ByerKpp));
                        }
                        else if (sfStruct.ByerInn.Length == 12)
                        {
                            // Pieces of one character and the word ИП in any case are dropped. For
                            // example, "ИП Ab C. Def" keeps only "Ab" and "Def", so Ab becomes the
                            // surname and Def the first name, and no patronymic is written.
                            var fio = sfStruct.ByerName.Split(new char[] { ',', '.', ';', ' ' }).Where(w => w.Length > 1 && w.ToUpper() != "ИП".ToUpper()).ToList();
                            svPokup_svIp.Add(new XAttribute("ИННФЛ", sfStruct.ByerInn));
                            // When no word survives the filter, only the INN is written and no ФИО
                            // element is added.
                            if (fio.Count > 0)
                            {
                                var fioElement = new XElement("ФИО");
                                // Only the first three words are used; any further ones are
                                // ignored.
                                foreach (var (word, pos) in fio.Select((w, n) => (w, n)))
                                {
                                    // The position is the word's own place in the list, so a
                                    // word that occurs twice fills two different attributes.
                                    if (pos == 0)
                                    {
                                        fioElement.Add(new XAttribute("Фамилия", word));
                                    }
                                    else if (pos == 1)
                                    {
                                        fioElement.Add(new XAttribute("Имя", word));
                                    }
                                    else if (pos == 2)
                                    {
                                        fioElement.Add(new XAttribute("Отчество", word));
                                    }
                                }

                                svPokup_svIp.Add(fioElement);
                            }
                        }

                        svPokup = new XElement("СвПокуп",
                                                                    new XElement("ИдСв", sfStruct.ByerInn.Length == 10 ? svPokup_svUlUch : (sfStruct.ByerInn.Length == 12 ? svPokup_svIp : null)),
                                                                    new XElement("Адрес",
                                                                                 new XElement("АдрИнф", new XAttribute("АдрТекст", sfStruct.ByerAddress),
                                                                                                                new XAttribute("КодСтр", "643"))));
                        svSchFact.Add(svPokup);
                        // Children are appended in the order they appear in the output: invoice
                        // details, then the goods table, then the signer.
                        dokument_el.Add(svSchFact);
                    }

                    XElement tablSchFact = new XElement("ТаблСчФакт");
                    // Each Good is a distinct object created by the reader, so IndexOf returns its
                    // own position and the line number runs 1, 2, 3 and so on.
                    foreach (var goods in sfStruct.Goodies)
                    {
                        // A quantity or price that is empty or only "--" adds null content, which
                        // XElement skips, so that attribute is left out.
                        XElement svTov = new XElement("СведТов",
                                                new XAttribute("НомСтр", (sfStruct.Goodies.IndexOf(goods) + 1).ToString()),
                                                new XAttribute("НаимТов", goods.Name),
                                                String.IsNullOrEmpty(goods.Qnt.Replace("--", string.Empty)) ? null : new XAttribute("КолТов", goods.Qnt.TransformDecimal(3)),
                                                String.IsNullOrEmpty(goods.Price2n.Replace("--", string.Empty)) ? null : new XAttribute("ЦенаТов", goods.Price2n.TransformDecimal(-1)),
                                                new XAttribute("СтТовБезНДС", goods.StrPay.TransformDecimal(-1)),
                                                new XAttribute("НалСт", goods.Nds),
                                                new XAttribute("СтТовУчНал", goods.StrTot.TransformDecimal(-1)),
                                                new XElement("Акциз", new XElement("БезАкциз", "без акциза")),
                                                new XElement("СумНал", new XElement("СумНал", goods.StrNds.TransformDecimal(-1))));
                        // A code counts as present if anything remains after removing dashes. The
                        // untouched original value is then written.
                        if (!string.IsNullOrEmpty(goods.CodeMeasure.Replace("--", string.Empty).Replace("-", String.Empty)))
                        {
                            svTov.Add((new XAttribute("ОКЕИ_Тов", goods.CodeMeasure)));
                        }
                        else
                        {
                            // For example, CodeMeasure "-" with Measure "шт" gives ОКЕИ_Тов "0000"
                            // plus a ДопСведТов element naming the unit. If both are empty, no
                            // ОКЕИ_Тов is written.
                            if (!string.IsNullOrEmpty(goods.Measure.Replace("--", string.Empty)))
                            {
                                svTov.Add(new XAttribute("ОКЕИ_Тов", "0000"));
                                svTov.Add(new XElement("ДопСведТов", new XAttribute("НаимЕдИзм", goods.Measure)));
                            }
                        }

                        tablSchFact.Add(svTov);
                    }

                    // The totals come from the row the reader found by its "Всего к оплате"
                    // marker.
                    XElement vsegoOpl = new XElement("ВсегоОпл",
                                                 new XAttribute("СтТовБезНДСВсего", sfStruct.SumPay.TransformDecimal(-1)),
                                                 new XAttribute("СтТовУчНалВсего", sfStruct.SumTot.TransformDecimal(-1)),
                                                 new XElement("СумНалВсего",
                                                 new XElement("СумНал", sfStruct.SumNds.TransformDecimal(-1))));
                    tablSchFact.Add(vsegoOpl);
                    dokument_el.Add(tablSchFact);

                    // Looks in the template for an element named "П" followed by the current
                    // profile's certificate INN, and takes its first child node. With no profile,
                    // the name is just "П".
                    var signer = diadocForm.Descendants(XName.Get("П" + Profiles.CurrentProfile?.CertificateInn)).FirstOrDefault()?.FirstNode;
                    // Written only when the template gives no signer for the current profile.
                    var podpisant = new XElement("Подписант",
                                            new XAttribute("Статус", "2"),
                                            new XAttribute("ОблПолн", "1"),
                                            new XAttribute("ОснПолн", "Должностные обязанности"),
                                            new XElement("ЮЛ", new XAttribute("ИННЮЛ", "6663003127"),
                                                new XAttribute("Должн", "Директор"),
                                                new XAttribute("НаимОрг", "ООО \"Организация\""),
                                                    new XElement("ФИО",
                                                        new XAttribute("Фамилия", "Иванов"),
                                                        new XAttribute("Имя", "Иван"),
                                                        new XAttribute("Отчество", "Иванович"))));
                    if (signer != null)
                    {
                        dokument_el.Add(signer);
                    }
                    else
                    {
                        // The two branches are exclusive, so exactly one signer is added to the
                        // document.
                        dokument_el.Add(podpisant);
                    }

                    file_el.Add(dokument_el);

                    doc.AddFirst(file_el);
                    // The XSD is loaded from the assembly folder, like the template.
                    XmlSchemaSet sc = new XmlSchemaSet();
                    sc.Add("", Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, Constants.PathToXsd, "ON_NSCHFDOPPR_1_997_01_05_01_01.xsd"));
                    string errorMessage = String.Empty;
                    // The handler is called for warnings as well as errors and keeps only the last
                    // message. Any report of either kind therefore stops the file before anything
                    // is written.
                    doc.Validate(sc, (o, e) => { errorMessage = e.Message; });
                    if (!String.IsNullOrEmpty(errorMessage))
                    {
                        _logger.Error(fi.Name + ":Ошибка валидации xml-схемы: " + errorMessage);
                        return false;
                    }

                    // The output goes into the source file's folder, named by idFile.
                    var newFile = Path.Combine(new FileInfo(file).DirectoryName, idFile + ".xml");
                    doc.Save(newFile);
                    // The save comes before the move. If the move throws afterwards, the XML stays
                    // on disk and in PreparedFiles, but the file is logged and not counted.
                    PreparedFiles.Add(new FileInfo(newFile));

                    var fileOnly = new FileInfo(file);
                    // Under the invariant culture the folder name is an English three-letter month
                    // followed by the four-digit year.
                    var foldConverted = Path.Combine(fileOnly.DirectoryName,"Converted", DateTime.Today.ToString("MMMyyyy"));
                    if (!Directory.Exists(foldConverted))
                    {
                        Directory.CreateDirectory(foldConverted);
                    }
                    // A file of the same name already moved this month is kept, and this one is
                    // moved beside it with the output id in front of its name.
                    var moved = Path.Combine(foldConverted, fileOnly.Name);
                    File.Move(file, File.Exists(moved) ? Path.Combine(foldConverted, idFile + "_" + fileOnly.Name) : moved);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, file);
                return false;
            }
        }

        /// <summary>
        /// Joins INN and KPP with an underscore for each party. An empty KPP leaves a trailing
        /// underscore.
        /// </summary>
        private static void SetIdsOrgs(SchFactStruct scfStruct, out string idOtpr, out string idPol)
        {
            idOtpr = $"{scfStruct.SellerInn}_{scfStruct.SellerKpp}";
            idPol = $"{scfStruct.ByerInn}_{scfStruct.ByerKpp}";
        }
    }
}
