/*
 * Reads the first worksheet of each .xlsx file, takes the text of cell A3 and pulls up to two 10-
 * or 12-digit numbers from it as OrgInn and CounterInn. GetProcessedDataAsync calls ParceXlsx for
 * one file at a time and wraps each pair in a Racoon record. ParceXlsx sets the inherited wbPart
 * and wsPart fields before it calls GetCellValue.
 */
using DiadocSender.FileProccecing.ConversionFormat;
using DiadocSender.Special;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace DiadocSender.Forms.CustomerRegime
{
    public class Racoon
    {
        public Racoon()
        {
            // New records start valid, and nothing in this document changes that.
            IsValid = true;
        }

        public string FileName { get; set; }

        public string OrgInn { get; set; }

        public string CounterInn { get; set; }

        public bool IsValid { get; set; }

    }

    public class RacoonClass : ReadXlsx
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public (string, string) ParceXlsx(string file)
        {
            (string, string) result = (string.Empty, string.Empty);
            try
            {
                using (SpreadsheetDocument doc = SpreadsheetDocument.Open(new MemoryStream(File.ReadAllBytes(file)), false))
                {
                    this.wbPart = doc.WorkbookPart;
                    Sheet theSheet = this.wbPart.Workbook.Descendants<Sheet>().FirstOrDefault();

                    if (theSheet == null)
                    {
                        throw new ArgumentException("sheetName");
                    }

                    this.wsPart = (WorksheetPart)this.wbPart.GetPartById(theSheet.Id);
                    SheetData wsData = this.wsPart.Worksheet.Elements<SheetData>().First();

                    string headerText = GetCellValue("A3");

                    // Word boundaries stop part of a longer digit run from matching, so an
                    // 11-digit run matches nothing.
                    string pattern = @"\b(\d{10}|\d{12})\b";
                    MatchCollection matches = Regex.Matches(headerText, pattern);

                    // The index i counts every match, not only those that pass CheckInn. If the
                    // first match fails, a valid second one still goes to Item2 and Item1 stays
                    // empty. A third or later match is ignored.
                    for (int i = 0; i < matches.Count; i++)
                    {
                        if (!Utilities.CheckInn(matches[i].Value))  continue;
                        if (i == 0)
                        {
                            result.Item1 = matches[i].Value;
                        }
                        if (i == 1)
                        {
                            result.Item2 = matches[i].Value;
                        }
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {

                // Any failure, including a missing sheet or cell, is logged and yields whatever
                // was filled so far, usually two empty strings, instead of throwing.
                _logger.Error(ex, file);
                return result;
            }

        }

        internal async Task<List<Racoon>> GetProcessedDataAsync(string[] fileNames, IProgress<string> progress)
        {
            List<Racoon> result = new List<Racoon>();

            int processedCount = 0;
            foreach (var file in fileNames)
            {
                // Each file runs on the thread pool but is awaited before the next one starts, so
                // results keep the input order and the list is never added to from two threads at
                // once.
                await Task.Run(() =>
                {
                    (string orgInn, string counterInn) = ParceXlsx(file);
                    result.Add(new Racoon()
                    {
                        FileName = file,
                        OrgInn = orgInn,
                        CounterInn = counterInn
                    });
                });
                // Reported after each file, so the second of five files gives "Обработано файлов 2
                // из 5.".
                progress.Report(string.Format("Обработано файлов {0} из {1}.", ++processedCount, fileNames.Count()));
            }
            return result;
        }

    }


}
