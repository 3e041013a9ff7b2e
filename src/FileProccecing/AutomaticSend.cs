/*
 * Runs a background send pass over watched folders. For each row flagged for sending, it finds the
 * matching organization among the user's boxes and, if the setting is on, converts xls files to
 * UPD documents. It then parses every file in the folder and its immediate subfolders, sends the
 * checked ones, and moves the converted xls files into dated result folders. Per-row counts are
 * added into ResultInfo. A readable summary is collected in LogBuilder and, at the end, written
 * both to NLog and to the automatic-send log.
 */
using DiadocSender.Classes;
using DiadocSender.Special;
using Diadoc.Api.Cast;
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Documents;
using Diadoc.Api.Proto.Docflow;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace DiadocSender.FileProccecing
{
    public class AutomaticSend
    {
        /// <summary>
        /// Rows to process: exactly one row when built from a single WatchManRow, otherwise the
        /// list read from local settings.
        /// </summary>
        private WatchManRowList WatchManList;
        /// <summary>
        /// Running totals summed over sent rows as (in send list, sent, not sent); for example,
        /// rows giving (3,2,1) and (4,4,0) leave (7,6,1).
        /// </summary>
        public (int, int, int) ResultInfo;
        /// <summary>
        /// Human-readable report of the current pass, recreated at the start of each DoSendAsync
        /// call.
        /// </summary>
        private StringBuilder LogBuilder { get; set; }

        internal readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public AutomaticSend(WatchManRow watchManRow)
        {
            WatchManList = new WatchManRowList() { watchManRow };
        }

        public AutomaticSend()
        {
            Init();
        }

        private void Init()
        {
            WatchManList = LocalSettings.GetWatchManList();
        }


        /// <summary>
        /// True when at least one of the user's organizations is active by INN at the current
        /// moment; false for an empty organization list.
        /// </summary>
        public bool CheckLisenece()
        {
            return Boxes.MyOrganizations.Organizations.Any(a => Classes.Clientage.IsActive(a.Inn, DateTime.Now));
        }

        /// <summary>
        /// Rows with GetSend false are skipped. A missing folder or an organization not found among
        /// the user's boxes skips only that row, and the loop goes on with the others.
        /// </summary>
        public async Task DoSendAsync()
        {
            LogBuilder = new StringBuilder();
            LogBuilder.AppendFormat(@"Начало фоновой отправки в {0}" + "\n", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));

            foreach (var item in WatchManList.Where(w => w.GetSend))
            {
                if (!Directory.Exists(item.SourceFolder))
                {
                    LogBuilder.AppendFormat(
                        @"Для отправителя {0} отсутствует или недоступна папка {1}. Отправка невозможна." + "\n",
                        item.OrganizationName, item.SourceFolder);
                    continue;
                }

                // Matching is by OrgId against the row's Organization value; null means the box is
                // not in the user's organization list.
                Diadoc.Api.Proto.Organization org =
                    Boxes.MyOrganizations.Organizations.FirstOrDefault(f => f.OrgId == item.Organization);

                if (org == null)
                    continue;

                Classes.Clientage.IsActive(org.Inn, DateTime.Now);

                if (!Directory.Exists(item.SourceFolder))
                {
                    _logger.Info($"Не найдена папка {item.SourceFolder}");
                    continue;
                }

                // The same counteragent list feeds both the xls converter and the file parser, so
                // both resolve recipients from the same data.
                Counteragents counteragents = new Counteragents(org, true);

                GenerateUpd820FormXls converter = new GenerateUpd820FormXls(item.SourceFolder, org, counteragents.Counters.Counteragents);
                // Conversion runs only when the UpdFromXls setting converts to true, and it
                // happens before the folder is listed, so its output can be picked up below.
                if (Convert.ToBoolean(LocalSettings.GetValue("UpdFromXls")))
                    converter.ConvertAllXls();

                FilePrepare filePrepare = new FilePrepare(org, counteragents.Counters.Counteragents);

                var progress = new Progress<int>();
                List<string> fileNames = new List<string>();
                // Files are gathered from the folder itself plus one level of subfolders; deeper
                // levels are not searched.
                fileNames.AddRange(Directory.GetFiles(item.SourceFolder));

                string[] dirs = Directory.GetDirectories(item.SourceFolder, "*", SearchOption.TopDirectoryOnly);
                foreach (var dir in dirs)
                {
                    fileNames.AddRange(Directory.GetFiles(dir));
                }

                // The progress object has no handler attached, so progress reports from parsing
                // are not shown anywhere.
                FileSendList fileSendList = await filePrepare.GetParcingInfoAsync(progress, fileNames, item.SourceFolder, UpdSendMode.Standard, ModeTransfer.ChoiceMode);

                // Only files the parser marked as checked are counted and sent.
                int readyCount = fileSendList.Count(c => c.IsChecked);
                if (readyCount > 0)
                {
                    _logger.Info($"Готово к отправке {readyCount} документов от организации {org.ShortName}");
                    // отправляем документы
                    FileTakeOff send = new FileTakeOff(fileSendList, org, item.SourceFolder);
                    var result = send.SendCheckedFiles();
                    LogBuilder.AppendFormat(@"Отправитель {0}. Документов в списке отправки {1}, отправлено {2}, не отправлено {3}" + "\n", org.ShortName, result.Item1, result.Item2, result.Item3);
                    // Tuple items are added position by position to the running totals.
                    ResultInfo = (ResultInfo.Item1 + result.Item1, ResultInfo.Item2 + result.Item2, ResultInfo.Item3 + result.Item3);

                    // xls files are moved only after a send that had something ready; when nothing
                    // was ready, they stay in the source folder.
                    ProccessXlsFiles(converter.FilesXls, item.SourceFolder);
                }
                else
                {
                    _logger.Info($"Нет подготовленных к отправке документов от организации {org.ShortName}");
                }

            }

            _logger.Info($"Фоновая отправка документов завершена");
            LogBuilder.AppendFormat(@"Фоновая отправка завершена в {0}. Всего документов в списке отправки {1}, отправлено {2}, не отправлено {3}" + "\n", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), ResultInfo.Item1, ResultInfo.Item2, ResultInfo.Item3);
            LogBuilder.AppendLine();
            _logger.Info("Доп. сведения об автоотправке {0}", LogBuilder.ToString());
            // The same report goes to the dedicated automatic-send log as well as to NLog.
            AutomaticSendLog.Instance.WriteLine(LogBuilder);
        }

        /// <summary>
        /// Перемещает xls файлы в папку с учетом результатов конвертации
        /// </summary>
        /// <param name="filesXls"></param>
        /// <param name="path"></param>
        private void ProccessXlsFiles(Dictionary<string, bool> filesXls, string path)
        {
            // Null means there are no conversion results, so nothing is moved.
            if (filesXls == null)
                return;

            try
            {
                // Both targets are subfolders named by the current date in ddMMyyyy form, so each
                // day's files land in a separate folder.
                string succesXlsPath = Path.Combine(path, @"Сконвертировано", DateTime.Now.ToString("ddMMyyyy"));
                string errorXlsPath = Path.Combine(path, @"Ошибка конвертирования", DateTime.Now.ToString("ddMMyyyy"));
                if (!Directory.Exists(succesXlsPath))
                {
                    Directory.CreateDirectory(succesXlsPath);
                }
                if (!Directory.Exists(errorXlsPath))
                {
                    Directory.CreateDirectory(errorXlsPath);
                }

                foreach (var item in filesXls)
                {
                    FileInfo file = new FileInfo(item.Key);
                    // The dictionary value picks the target: true goes to the converted folder,
                    // false to the conversion-error folder.
                    string dest = Path.Combine(item.Value ? succesXlsPath : errorXlsPath, file.Name);
                    // An existing file with the same name in the target is deleted first, since
                    // File.Move throws when the destination exists.
                    if (File.Exists(dest))
                    {
                        File.Delete(dest);
                    }
                    File.Move(file.FullName, dest);
                }
            }
            catch (Exception e)
            {
                // Any failure stops the remaining moves; files already moved stay where they were
                // put.
                _logger.Error(e, "Ошибка перемещения xls файлов после конвертации");
                return;
            }
        }

        /// <summary>
        /// Перемещает все xls файлы
        /// </summary>
        /// <param name="path"></param>
        private void ProccessXlsFiles(string path)
        {
            try
            {
                // Only names ending exactly in ".xls" match; the check is case-sensitive, and
                // ".xlsx" does not match.
                IEnumerable<string> files = Directory.EnumerateFiles($"{path}", "*.*").Where(s => s.EndsWith(".xls"));
                string AccomplishedXlsPath = Path.Combine(path, @"Сконвертировано", DateTime.Now.ToString("ddMMyyyy"));
                if (!Directory.Exists(AccomplishedXlsPath))
                {
                    Directory.CreateDirectory(AccomplishedXlsPath);
                }

                foreach (var item in files)
                {
                    FileInfo file = new FileInfo(item);
                    // Every matched file goes to the single converted folder, whatever its
                    // conversion result.
                    string dest = Path.Combine(AccomplishedXlsPath, file.Name);
                    if (File.Exists(dest))
                    {
                        File.Delete(dest);
                    }
                    File.Move(file.FullName, dest);
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "Ошибка перемещения xls файлов после конвертации");
                return;
            }
        }
    }
}
