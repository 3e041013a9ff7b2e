/*
 * Matches files against the selected counteragents and builds FileSendList entries for sending.
 * GetParcingInfoAsync works on a worker thread, one source directory at a time, and gets each
 * file's packet number from its subfolder. It reads XML headers through GetXmlDocumentInfo, then
 * looks for a counteragent INN in three places in turn: the folder name, the file name, and
 * finally the file's content (XML fields, Word, Excel, PDF, OCR text or zip contents).
 * AssignToSend marks a single match as ready. GetParcingRacoonAsync does the same for pre-parsed
 * reconciliation acts by exact INN. The XML helpers return empty text or null instead of throwing
 * on unreadable files.
 */
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Documents;
using Diadoc.Api.Proto.Events;

using DiadocSender.FileProccecing;
using DiadocSender.Forms.CustomerRegime;
using DiadocSender.ReadDocument;
using DiadocSender.Special;

using NLog;

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Threading.Tasks;

namespace DiadocSender
{
    public class FilePrepare
    {
        /// <summary>
        /// Sender organization; only its INN is used, by IsItself, to detect files whose sender and
        /// receiver are both this organization.
        /// </summary>
        private readonly Organization organization;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Pool of candidate recipients; every INN lookup in this class picks from this list only.
        /// </summary>
        private List<Counteragent> selectedCounterList;

        public FilePrepare(Organization organization, List<Counteragent> selectedCounterList)
        {
            this.organization = organization;
            this.selectedCounterList = selectedCounterList;
        }

        /// <summary>
        /// Returns one entry per input file, plus entries for documents extracted from zip
        /// archives. The zip file itself is left out while the SendZip setting is empty or true,
        /// and .xls files are skipped when UpdFromXls is on. Progress is reported as a percentage.
        /// Later matching steps overwrite the warnings and recipient set by earlier ones, so a
        /// file-name match wins over a folder match.
        /// </summary>
        public async Task<FileSendList> GetParcingInfoAsync(IProgress<int> progress, List<string> files, String folderPath, UpdSendMode updSendMode = UpdSendMode.Standard, ModeTransfer mode = ModeTransfer.ChoiceMode)
        {
            FileSendList listToSend = new FileSendList();

            //Группировка файлов по директории
            var filegroups = files.GroupBy(s => new FileInfo(s).DirectoryName).Select(s => s.Key).ToList();
            await Task.Run(() =>
            {

                // Captured before the loop for the percentage; with 3 files the reports are
                // ceil(33.3)=34, ceil(66.7)=67 and 100.
                int countFiles = files.Count;

                int currentFile = 0;
                // Packet numbers for zip archives start here and grow by one per successfully
                // extracted archive, keeping each archive's documents in their own packet.
                int zipPacket = 10000;

                DirectoryInfo rootDirectory = new DirectoryInfo(folderPath);
                // Only the immediate subfolders of the chosen root count as packets; their order
                // in this list gives the packet number.
                var catalogs = rootDirectory.GetDirectories("*", SearchOption.TopDirectoryOnly).ToList();

                //Перебор групп файлов
                foreach (var group in filegroups.Select(item => files.Where(w => new FileInfo(w).DirectoryName == item)))
                {
                    foreach (var file in group.Select(item => new FileInfo(item)))
                    {
                        // The increment happens before the division, so the first file already
                        // reports a non-zero value.
                        progress.Report((int)Math.Ceiling((decimal)++currentFile / countFiles * 100));

                        // FirstOrDefault yields null when no top-level subfolder has the file's
                        // directory name, and IndexOf(null) then gives -1. Files lying directly in
                        // the root, or deeper than one level, therefore get packet -1 unless a
                        // subfolder happens to share their directory's name.
                        var packetNumber = catalogs.IndexOf(catalogs.FirstOrDefault(f => f.Name == file.Directory.Name)); //подпапка = номер пакета

                        // Every file starts unchecked with status Nobody; the matching steps below
                        // promote it to Ready through AssignToSend.
                        FileToSend fileToSend = new FileToSend
                        {
                            IsChecked = false,
                            Status = SendStatus.Nobody,
                            Packet = packetNumber,
                            Directory = file.DirectoryName,
                            NeedRecipientSignature = LocalSettings.Instance.NeedRecipientSignature,
                            UpdSendMode = updSendMode
                        };

                        //Анализ формализованного документа
                        if (file.Extension == ".xml")
                        {
                            // Returns null when the XML cannot be read, so the null-conditional
                            // reads leave the title, KND and version empty.
                            var documentInfo = GetXmlDocumentInfo(file, updSendMode);
                            fileToSend.DocumentTitle = documentInfo?.DocTitle;
                            fileToSend.Knd = documentInfo?.Knd;
                            fileToSend.FormatVersion = documentInfo?.FormatVersion;

                            // A null documentInfo throws on the DocDate access below and lands in
                            // the catch, as does a date string Convert.ToDateTime cannot parse. A
                            // null DocDate converts to DateTime.MinValue without throwing.
                            try
                            {
                                //Проверка входящей даты
                                var dt = Convert.ToDateTime(documentInfo.DocDate);

                                // The KND is only checked after the date converts successfully.
                                // Marking the file OldFormat here keeps every later step (folder,
                                // file name and text matching) from assigning a recipient.
                                if (documentInfo.Knd == "1115125")
                                {
                                    fileToSend.Status = SendStatus.OldFormat;
                                    fileToSend.IsChecked = false;
                                    fileToSend.Warnings = "УПД с КНД 1115125 не передаются системой Диадок с 25.11.2020 года";
                                }
                            }

                            catch (Exception)
                            {
                                // Resets the file to its initial unmatched state with a parse
                                // warning; the later steps can still match it by folder, name or
                                // content.
                                fileToSend.Status = SendStatus.Nobody;
                                fileToSend.IsChecked = false;
                                fileToSend.Warnings = "Ошибка при разборе формализованного документа";
                            }

                        }

                        try
                        {
                            fileToSend.FileName = file.Name;
                            fileToSend.FileFullName = file.FullName;
                            // MatchingCounterToFolder needs both INN and KPP in the folder name,
                            // so a folder holding only an INN matches nobody here.
                            var innInFolderMatch = selectedCounterList.Where(w => MatchingCounterToFolder(w, file.Directory)).ToList();
                            // Several counteragents sharing the folder is treated as ambiguous. No
                            // recipient is assigned, and the later text search is skipped because
                            // the status is no longer Nobody.
                            if (innInFolderMatch.Count > 1)
                            {
                                fileToSend.IsChecked = false;
                                fileToSend.Status = SendStatus.SomeRecievers;
                            }
                            if (innInFolderMatch.Count == 1 && fileToSend.Status != SendStatus.OldFormat)
                            {
                                fileToSend.Warnings = $"В имени папки найден ИНН {innInFolderMatch.First().Organization.Inn};";
                                AssignToSend(fileToSend, innInFolderMatch.First());
                            }

                            // Each counteragent INN is used as a regular-expression pattern
                            // searched anywhere in the file name, so "act_7701234567.pdf" matches
                            // an agent with INN 7701234567.
                            List<Counteragent> innInFileMatch;
                            if (file.Extension == ".xml")
                            {
                                innInFileMatch = selectedCounterList.Where(w => Regex.IsMatch(file.Name, w.Organization.Inn)).ToList();
                            }
                            else
                            {
                                innInFileMatch = selectedCounterList.Where(w => Regex.IsMatch(file.Name, w.Organization.Inn)).ToList();
                            }

                            // Replaces, not appends to, any folder-match warning, and reassigns
                            // the recipient, so the file name has the last word over the folder.
                            if (innInFileMatch.Count == 1 && fileToSend.Status != SendStatus.OldFormat)
                            {
                                fileToSend.Warnings = $"В имени файла найден ИНН {innInFileMatch.First().Organization.Inn}; ";
                                AssignToSend(fileToSend, innInFileMatch.First());
                            }
                        }
                        catch (Exception e)
                        {
                            // A failure here, for example a counteragent without boxes in
                            // AssignToSend, is only logged; the file keeps whatever status it
                            // reached.
                            this._logger.Error(e, "Error " + file.FullName);
                        }

                        //Если файл не определился, то будем разбирать его содержимое.
                        if ((string.IsNullOrEmpty(LocalSettings.GetValue("ReadInnInText")) ||
                             Convert.ToBoolean(LocalSettings.GetValue("ReadInnInText"))) &&
                            fileToSend.Status == SendStatus.Nobody)
                        {
                            // Collects matches from the text-based readers; the XML and zip
                            // branches decide on their own and leave it empty.
                            var foundInn = new List<Counteragent>();

                            if (file.Extension == ".xml")
                            {
                                // Item1 holds the buyer INN for structured XML or the whole
                                // document text otherwise, and Item2 tells which case applies.
                                var innCounter = this.MatchingCounterToXml(file);

                                // The same regex search is used whether Item1 is one INN or the
                                // full XML text. For a single INN the pattern only has to occur
                                // inside it.
                                var cnt = selectedCounterList.Where(w => Regex.IsMatch(innCounter.Item1, w.Organization.Inn))
                                    .ToList();

                                if (cnt.Count == 1)
                                {
                                    // The wording distinguishes an INN read from a known buyer
                                    // field (Formalize or Custom) from one found anywhere in the
                                    // text.
                                    var txt = innCounter.Item2 == KindXmlDoc.Formalize || innCounter.Item2 == KindXmlDoc.Custom ? $"Найден в файле ИНН {cnt.First().Organization.Inn} контрагента" : $"Найден в тексте файла ИНН {cnt.First().Organization.Inn} контрагента";
                                    fileToSend.Warnings = $"{txt};";
                                    AssignToSend(fileToSend, cnt.First());
                                }
                                else if (cnt.Count > 1)
                                {
                                    // Produces for example " 7701234567, 7702345678, "; the
                                    // trailing separators are cut by the final trim of the
                                    // warnings.
                                    var txt = " ";
                                    foreach (var c in cnt)
                                    {
                                        txt += $"{c.Organization.Inn}, ";
                                    }
                                    fileToSend.Warnings += $"В тексте файла найдены ИНН контрагентов {txt.TrimEnd(',')}; ";
                                }
                                else if (cnt.Count == 0)
                                {
                                    // No selected counteragent matches. If the document names this
                                    // organization as both sender and receiver, that is reported
                                    // instead of a generic miss.
                                    if (IsItself(file, organization.Inn))
                                    {
                                        fileToSend.Warnings += $"В файле ИНН отправителя совпадает с ИНН контрагента. Для отправки выберите контрагента из списка вручную";
                                    }
                                    else
                                    {
                                        // Empty Item1 means no buyer INN was found in a loadable
                                        // document (or the file was not XML). NonFormilize means
                                        // Item1 is raw text, so quoting it as an INN would be
                                        // meaningless.
                                        if (string.IsNullOrEmpty(innCounter.Item1) || innCounter.Item2 == KindXmlDoc.NonFormilize)
                                        {
                                            fileToSend.Warnings += $"В тексте файла не найдены ИНН из списка контрагентов;";
                                        }
                                        else
                                        {
                                            fileToSend.Warnings += $"Не найден контрагент с ИНН {innCounter.Item1};";
                                        }
                                    }
                                }
                            }
                            else if (file.Extension == ".docx")
                            {
                                ReadWordDocument readWordDocument = new ReadWordDocument(file);
                                var docText = readWordDocument.GetWordText();
                                // The extracted Word text is searched for every counteragent INN;
                                // the result is evaluated after the branches.
                                foundInn = selectedCounterList.Where(c => Regex.IsMatch(docText, c.Organization.Inn)).ToList();
                            }
                            else if (file.Extension == ".xlsx")
                            {
                                ReadSpreadsheet readSpreadsheet = new ReadSpreadsheet(file);
                                var spreadsheetText = readSpreadsheet.GetSpreadsheetText();
                                foundInn = selectedCounterList.Where(c => Regex.IsMatch(spreadsheetText, c.Organization.Inn)).ToList();
                            }
                            else if (file.Extension == ".pdf")
                            {
                                try
                                {
                                    ReadPdfDocument readPdfDocument = new ReadPdfDocument(file);
                                    var pdfText = readPdfDocument.GetPdfText();
                                    if (string.IsNullOrEmpty(pdfText))
                                    {
                                        this._logger.Error("Не удалось прочитать текст файла " + file.Name);
                                    }
                                    // An empty text is only logged; the search still runs and
                                    // simply finds nothing.
                                    foundInn = selectedCounterList.Where(c => Regex.IsMatch(pdfText, c.Organization.Inn)).ToList();
                                }
                                catch (Exception e)
                                {
                                    // Replaces any earlier warning, so the generic "not found"
                                    // message below is not added for this file.
                                    fileToSend.Warnings = "Не удалось распознать текст";
                                    _logger.Error(e);
                                }
                            }
                            else if (file.Extension == ".xls" && Convert.ToBoolean(LocalSettings.GetValue("UpdFromXls")))
                            {
                                // Skips the rest of the loop body, so the file is neither
                                // evaluated nor added to the result list.
                                continue;
                            }
                            else if (Constants.BitmapExtention.Contains(file.Extension.TrimStart('.')))
                            {
                                try
                                {
                                    ReadOcr readOcr = new ReadOcr(file);
                                    var ocrText = readOcr.GetOcrText();

                                    ReadPdfDocument readPdfDocument = new ReadPdfDocument(file);

                                    if (string.IsNullOrEmpty(ocrText))
                                    {
                                        this._logger.Error("Не удалось прочитать текст файла " + file.Name);
                                    }

                                    foundInn = selectedCounterList.Where(c => Regex.IsMatch(ocrText, c.Organization.Inn)).ToList();
                                }
                                catch (Exception e)
                                {
                                    fileToSend.Warnings = "Не удалось распознать текст";
                                    _logger.Error(e);
                                }
                            }

                            else if (file.Extension == ".zip")
                            {
                                ZipFiles zipFiles = new ZipFiles(file);
                                // When extraction fails, the unpacked folder is removed and
                                // nothing from this archive is listed.
                                if (zipFiles.ExtractFiles())
                                {
                                    // Ripper yields the INN read from the archive, which is
                                    // compared for exact equality, unlike the regex matches used
                                    // elsewhere.
                                    var innInFile = zipFiles.Ripper();
                                    var cnt = selectedCounterList.Where(w => w.Organization.Inn == innInFile).ToList();

                                    // Only the archive's main document becomes an entry; other
                                    // unpacked files are not listed.
                                    foreach (var item in zipFiles.UnzipedFiles.Where(w => w.Name == zipFiles.MainDocument))
                                    {
                                        try
                                        {
                                            // Compares the drive names (such as "C:\") with the
                                            // root's Name, which equals the drive name only when
                                            // the user chose a whole drive.
                                            var isDriveRoot = Directory.GetLogicalDrives().Any(f => f == rootDirectory.Name);

                                            var extractedToSend = new FileToSend
                                            {
                                                AgentBoxId = cnt.Count == 1 ? cnt.First().Organization.Boxes.First().BoxId : string.Empty,
                                                AgentId = cnt.Count == 1 ? cnt.First().Organization.OrgId : string.Empty,
                                                AgentShortName = cnt.Count == 1 ? cnt.First().Organization.ShortName : string.Empty,
                                                AgentInn = cnt.Count == 1 ? cnt.First().Organization.Inn : string.Empty,
                                                Directory = isDriveRoot ? item.DirectoryName : "\\" + Regex.Match(item.DirectoryName, rootDirectory.Name + ".*$"),
                                                FileFullName = item.FullName,
                                                FileName = item.Name,
                                                IsChecked = cnt.Count == 1 ? true : false,
                                                Status = cnt.Count == 1 ? SendStatus.Ready : SendStatus.Nobody,
                                                Warnings = "Извлечен из zip файла.",
                                                Packet = zipPacket,
                                                ParentZip = item.Name == zipFiles.MainDocument ? file.FullName : string.Empty,
                                                DocumentTitle = zipFiles.DocumentTitle
                                            };

                                            // Always true given the filter above, so the INN note
                                            // is appended after the "extracted" warning. Several
                                            // matches add no note.
                                            if (item?.Name == zipFiles.MainDocument)
                                            {
                                                if (cnt.Count == 1)
                                                {
                                                    extractedToSend.Warnings += $"Найден в файле ИНН {innInFile} контрагента";
                                                }
                                                else if (cnt.Count == 0)
                                                {
                                                    extractedToSend.Warnings += $" Для ИНН {innInFile} не найден контрагент";
                                                }
                                            }

                                            listToSend.Add(extractedToSend);
                                        }
                                        catch (Exception e)
                                        {
                                            this._logger.Error(e, "Error " + item.FullName);
                                        }
                                    }
                                    // Advances only after a successful extraction, so failed
                                    // archives do not use up packet numbers.
                                    zipPacket++;
                                }
                                else
                                {
                                    zipFiles.DeleteUnzipDirectory();
                                }
                            }

                            // Only adds the generic miss when no branch left a warning, so the
                            // XML, PDF and OCR messages are kept.
                            if (foundInn.Count == 0 && string.IsNullOrEmpty(fileToSend.Warnings))
                            {
                                fileToSend.Warnings += $"В тексте файла не найдены ИНН из списка контрагентов";
                            }
                            else if (foundInn.Count == 1 && string.IsNullOrEmpty(fileToSend.AgentId))
                            {
                                fileToSend.Warnings = $"Найден в тексте файла ИНН контрагента {foundInn.First().Organization.Inn};";
                                AssignToSend(fileToSend, foundInn.First());
                            }
                            else if (foundInn.Count > 1)
                            {
                                string txt = " ";
                                foreach (var f in foundInn)
                                {
                                    txt += $"{f.Organization.Inn}, ";
                                }
                                fileToSend.Warnings += $"Найдены в тексте файла ИНН контрагентов {txt.TrimEnd(',')}; ";
                            }
                        }
                        else if (string.IsNullOrEmpty(fileToSend.AgentId) && fileToSend.Status != SendStatus.OldFormat)
                        {
                            fileToSend.Warnings = "Поиск в текстовом содержимом файла отключен. Не найден ИНН из списка контрагентов;";
                        }

                        // Strips the trailing "; ", ", " and ";" left by the appended messages so
                        // the warning ends with its last word.
                        char[] charsToTrim = { ';', ',', ' ' };
                        if (!string.IsNullOrEmpty(fileToSend.Warnings))
                        {
                            fileToSend.Warnings = fileToSend.Warnings.TrimEnd(charsToTrim);
                        }

                        // A missing SendZip setting counts as true. In that case the archive
                        // itself is not listed, only its extracted main document.
                        var isSendZip = string.IsNullOrEmpty(LocalSettings.GetValue("SendZip")) || Convert.ToBoolean(LocalSettings.GetValue("SendZip"));
                        if (!(file.Extension == ".zip" && isSendZip))
                        {
                            listToSend.Add(fileToSend);
                        }
                    };
                }


            });
            return listToSend;
        }

        /// <summary>
        /// Only valid acts are listed. The progress value is the 0-based count of handled acts, not
        /// a percentage.
        /// </summary>
        public async Task<FileSendList> GetParcingRacoonAsync(IProgress<int> progress, List<Racoon> racoonlist)
        {
            FileSendList listToSend = new FileSendList();

            int step = 0;
            await Task.Run(() =>
            {
                // Each act becomes an entry with packet -1, no recipient signature and the
                // ReconciliationAct type.
                foreach (var racoon in racoonlist.Where(w => w.IsValid))
                {
                    progress.Report(step++);
                    FileInfo fileInfo = new FileInfo(racoon.FileName);
                    var send = new FileToSend
                    {
                        NeedRecipientSignature = false,
                        FileFullName = racoon.FileName,
                        FileName = fileInfo.Name,
                        Directory = fileInfo.DirectoryName,
                        DocumentTitle = "Акт сверки в формате Вега Трейд",
                        Packet = -1,
                        TypeNamedId = "ReconciliationAct"
                    };

                    // Exact INN comparison; zero or several matches leave the entry unassigned
                    // with an explanatory warning.
                    var cnt = selectedCounterList.Where(w => w.Organization.Inn == racoon.CounterInn).ToList();

                    if (cnt.Count == 1)
                    {
                        send.Warnings = $"Определен один контрагент с ИНН {racoon.CounterInn}";
                        AssignToSend(send, cnt.First());
                    }
                    else if (cnt.Count == 0)
                    {
                        send.Status = SendStatus.Nobody;
                        send.Warnings = $"Не найден контрагент с ИНН {racoon.CounterInn}";
                    }
                    else if (cnt.Count > 1)
                    {
                        send.Status = SendStatus.SomeRecievers;
                        send.Warnings = $"Найдено несколько контрагентов с ИНН {racoon.CounterInn}. Указать нужного из списка контрагентов вручную.";
                    }
                    listToSend.Add(send);

                }
            });
            return listToSend;
        }

        /// <summary>
        /// Returns an empty string when the XML cannot be loaded. For ON_SCHFDOPPR files the title
        /// is built from the invoice header. Names starting with DP_TOVTORGPR, ON_SCHFDOPPOK or
        /// ON_KORSCHFDOPPR get an empty title, and all other files get GetCustomDocumentTitle.
        /// </summary>
        private string GetTitle(FileInfo file)
        {
            XDocument doc;
            try
            {
                doc = XDocument.Load(file.FullName);
            }
            catch (Exception)
            {
                return string.Empty;
            }
            var title = string.Empty;

            if (file.Name.StartsWith("ON_SCHFDOPPR"))
            {
                try
                {
                    var document = doc.Root.Element("Документ");
                    // When the Документ element or its Функция attribute is missing, the kind
                    // falls back to "УПД", and number and date are left blank.
                    var kind = document?.Attribute("Функция")?.Value == "СЧФ" ? "Счет-фактура" : "УПД";

                    title = $"{kind} № {document?.Element("СвСчФакт")?.Attribute("НомерСчФ")?.Value} от {document?.Element("СвСчФакт")?.Attribute("ДатаСчФ")?.Value}";
                }
                catch (Exception)
                {
                }
            }
            else if (!file.Name.StartsWith("DP_TOVTORGPR") && !file.Name.StartsWith("ON_SCHFDOPPOK") && !file.Name.StartsWith("ON_KORSCHFDOPPR"))
            {
                title = GetCustomDocumentTitle(doc);

            }
            return title;
        }

        /// <summary>
        /// True only when both the receiver and sender ids of the first СвУчДокОбор element contain
        /// the given INN, matched as a regex pattern. Any load or parse failure gives false.
        /// </summary>
        private static bool IsItself(FileInfo file, string inn)
        {
            try
            {
                var xDoc = XDocument.Load(file.FullName);
                var participants = xDoc.Root.Descendants("СвУчДокОбор").FirstOrDefault();

                var receiverId = participants?.Attribute("ИдПол")?.Value;
                var senderId = participants?.Attribute("ИдОтпр")?.Value;

                return Regex.IsMatch(receiverId ?? string.Empty, inn) && Regex.IsMatch(senderId ?? string.Empty, inn);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Marks the entry ready and preselected, and takes the first box of the counteragent as
        /// the delivery box; a counteragent without boxes makes this throw.
        /// </summary>
        private static void AssignToSend(FileToSend send, Counteragent counter)
        {
            send.AgentId = counter.Organization.OrgId;
            send.AgentShortName = counter.Organization.ShortName;
            send.AgentBoxId = counter.Organization.Boxes[0].BoxId;
            send.AgentInn = counter.Organization.Inn;
            send.Status = SendStatus.Ready;
            send.IsChecked = true;

        }

        /// <summary>
        /// Synchronous variant working on whole folders. Every file in a top-level subfolder whose
        /// name holds a counteragent's INN and KPP is listed as ready for that counteragent. A
        /// folder matching several counteragents lists its files once per match. Box id and packet
        /// are not set here.
        /// </summary>
        public FileSendList GetParcingInfo(DirectoryInfo directory)
        {
            DirectoryInfo[] catalogs = directory.GetDirectories("*", SearchOption.TopDirectoryOnly);
            FileSendList listToSend = new FileSendList();

            foreach (var catalog in catalogs)
            {
                foreach (var agent in selectedCounterList)
                {
                    if (MatchingCounterToFolder(agent, catalog))
                    {
                        foreach (var file in catalog.GetFiles())
                        {
                            listToSend.Add(new FileToSend
                            {
                                Status = SendStatus.Ready,
                                AgentShortName = agent.Organization.ShortName,
                                AgentId = agent.Organization.OrgId,
                                AgentInn = agent.Organization.Inn,
                                FileFullName = file.FullName,
                                FileName = file.Name
                            });
                        }
                    }
                }
            }

            return listToSend;
        }

        /// <summary>
        /// Both values are used as regex patterns on the folder name. For example,
        /// "7701234567_770101001" matches INN 7701234567 with KPP 770101001, while "7701234567"
        /// alone does not.
        /// </summary>
        private bool MatchingCounterToFolder(Counteragent agent, DirectoryInfo directory)
        {
            var kpp = agent.Organization.Kpp;
            var inn = agent.Organization.Inn;
            return Regex.IsMatch(directory.Name, inn) && Regex.IsMatch(directory.Name, kpp);

        }


        /// <summary>
        /// Looks for the buyer in СвПокуп, then Заказчик, then Плательщик, and reads the
        /// legal-entity INN before the individual one. If that fails it tries GetCustomDocInn, and
        /// as a last resort returns the whole document text for a free-text search. Unloadable
        /// files yield an empty string with NonXml.
        /// </summary>
        private (string, KindXmlDoc) MatchingCounterToXml(FileInfo file)
        {
            XDocument doc = new XDocument();
            try
            {
                doc = XDocument.Load(file.FullName);
            }
            catch (Exception)
            {
                return (string.Empty, KindXmlDoc.NonXml);
            }

            var customer = doc.Root.Descendants("СвПокуп").FirstOrDefault() ?? doc.Root.Descendants("Заказчик").FirstOrDefault() ?? doc.Root.Descendants("Плательщик").FirstOrDefault();

            var innCustomer = customer?.Descendants("СвЮЛУч").FirstOrDefault()?.Attribute("ИННЮЛ")?.Value;
            if (string.IsNullOrEmpty(innCustomer))
            {
                innCustomer = customer?.Descendants("СвИП").FirstOrDefault()?.Attribute("ИННФЛ")?.Value;
            }
            if (!string.IsNullOrEmpty(innCustomer))
            {
                return (innCustomer, KindXmlDoc.Formalize);
            }
            var idn = GetCustomDocInn(doc);
            if (!string.IsNullOrEmpty(idn))
            {
                return (idn, KindXmlDoc.Custom);
            }

            return (doc.ToString(), KindXmlDoc.NonFormilize);
        }

        /// <summary>
        /// Prefers the receiver id of the root's СвУчДокОбор child, then the ИНН of the CommerceML
        /// counterparty whose role is Покупатель (case-insensitive). Either value is cut at the
        /// first underscore, so "ABC_DEF" gives "ABC". A present but empty receiver id returns
        /// empty without trying the CommerceML branch.
        /// </summary>
        public static string GetCustomDocInn(XDocument xDocMain)
        {
            XNamespace commerceNamespace = "urn:1C.ru:commerceml_2";


            string receiverId = xDocMain.Root.Element("СвУчДокОбор")?.Attribute("ИдПол")?.Value;

            string contractorInn = xDocMain.Root.Descendants(commerceNamespace + "Контрагент").FirstOrDefault(f => f.Element(commerceNamespace + "Роль")?.Value.ToLower() == "Покупатель".ToLower())?.Element(commerceNamespace + "ИНН")?.Value;

            return receiverId?.Split('_')?.FirstOrDefault() ?? contractorInn?.Split('_')?.FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// Each later rule overwrites the earlier title. The order is CommerceML document, then any
        /// СвСчФакт as a property-rights invoice, then the KND-specific titles, so a document with
        /// KND 1115131 ends up titled as УПД even though it also contains СвСчФакт.
        /// </summary>
        public static string GetCustomDocumentTitle(XDocument main)
        {
            var title = string.Empty;

            XNamespace commerceNamespace = "urn:1C.ru:commerceml_2";


            var commerceDoc = main.Root?.Element(commerceNamespace + "Документ");
            if (commerceDoc != null)
            {
                // An unparsable or missing date leaves the default DateTime, which prints as
                // 01.01.0001.
                DateTime.TryParse(commerceDoc?.Element(commerceNamespace + "Дата")?.Value, out var date);
                title = $"{commerceDoc?.Element(commerceNamespace + "ХозОперация")?.Value} № {commerceDoc?.Element(commerceNamespace + "Номер")?.Value} от {date:dd.MM.yyyy}";
            }

            var sf = main.Root.Descendants("СвСчФакт").FirstOrDefault();

            if (sf != null)
            {
                title = $"Передача имущественных прав с/ф № {sf.Attribute("НомерСчФ")?.Value} от {sf.Attribute("ДатаСчФ")?.Value}";

            }

            var knd = main.Root.Element("Документ")?.Attribute("КНД")?.Value ?? string.Empty;

            if (knd == "1175012")
            {
                var identifier = main.Root.Descendants("ИдентДок").FirstOrDefault();
                title = $"Акт сдачи-приемки №{identifier?.Attribute("НомДокПРУ")?.Value} от {identifier?.Attribute("ДатаДокПРУ")?.Value}";
            }
            else if (knd == "1115131" || knd == "1115125")
            {
                XElement invoice = main.Root.Descendants("СвСчФакт").FirstOrDefault();
                title = $"УПД №{invoice?.Attribute("НомерСчФ")?.Value} от {invoice?.Attribute("ДатаСчФ")?.Value}";
            }

            return title;
        }

        /// <summary>
        /// Returns null on any failure: the file cannot be loaded, or a 1115131/1115125 document
        /// lacks the ВерсФорм attribute, since .Value on it throws. Unrecognised KNDs return only
        /// the KND, with title and date left null.
        /// </summary>
        public static FormalizeXmlData GetXmlDocumentInfo(FileInfo file, UpdSendMode updSendMode)
        {
            FormalizeXmlData returnInfo = new FormalizeXmlData();
            try
            {
                XDocument doc = XDocument.Load(file.FullName);
                returnInfo.Knd = doc.Root.Element("Документ")?.Attribute("КНД")?.Value;

                if (returnInfo.Knd == "1175012")
                {
                    var identifier = doc.Root.Descendants("ИдентДок").FirstOrDefault();

                    returnInfo.DocTitle = $"Акт сдачи-приемки №{identifier?.Attribute("НомДокПРУ")?.Value} от {identifier?.Attribute("ДатаДокПРУ")?.Value}";
                    returnInfo.DocDate = identifier?.Attribute("ДатаДокПРУ")?.Value;
                }
                else if (returnInfo.Knd == "1115131" || returnInfo.Knd == "1115125")
                {
                    returnInfo.FormatVersion = doc.Root.Attribute("ВерсФорм").Value;
                    // The title prefix follows the chosen send mode, so the same UPD can be shown
                    // as an МХ-3 or МХ-1 act.
                    var updExcerpt = updSendMode == UpdSendMode.Mx3 ? "Акт МХ-3" : updSendMode == UpdSendMode.Mx1 ? "Акт МХ-1" : "УПД";

                    XElement document = doc.Root.Descendants("СвСчФакт").FirstOrDefault();
                    // Format version 5.03 reads НомерДок/ДатаДок and also fills the number and
                    // total sum. Other versions use НомерСчФ/ДатаСчФ and leave those two empty.
                    if (returnInfo.FormatVersion == "5.03")
                    {
                        returnInfo.DocTitle = updExcerpt + " №" + document?.Attribute("НомерДок")?.Value + " от " + document?.Attribute("ДатаДок")?.Value;
                        returnInfo.DocDate = document?.Attribute("ДатаДок")?.Value;
                        returnInfo.DocNum = document?.Attribute("НомерДок")?.Value;
                        returnInfo.DocSum = doc.Root.Descendants("ВсегоОпл").FirstOrDefault()?.Attribute("СтТовУчНалВсего")?.Value;
                    }
                    else
                    {
                        returnInfo.DocTitle = $"{updExcerpt} №{document?.Attribute("НомерСчФ")?.Value} от {document?.Attribute("ДатаСчФ")?.Value}";
                        returnInfo.DocDate = document?.Attribute("ДатаСчФ")?.Value;

                    }
                }
                else if (returnInfo.Knd == "1115133")
                {
                    var correction = doc.Root.Descendants("СвКСчФ").FirstOrDefault();
                    returnInfo.DocTitle = $"УКД №{correction?.Attribute("НомерКСчФ")?.Value} от {correction?.Attribute("ДатаКСчФ")?.Value}";
                    returnInfo.DocDate = correction?.Attribute("ДатаКСчФ")?.Value;
                }
            }
            catch (Exception)
            {
                return null;
            }

            return returnInfo;

        }
        /// <summary>
        /// Returns an empty string when loading fails, but null when the file loads without a
        /// Документ element or КНД attribute.
        /// </summary>
        public static string GetDocumentKnd(FileInfo file)
        {
            var knd = string.Empty;
            try
            {
                XDocument doc = XDocument.Load(file.FullName);
                knd = doc.Root.Element("Документ")?.Attribute("КНД")?.Value;
            }
            catch (Exception)
            {
                return string.Empty;
            }
            return knd;
        }
    }

}
