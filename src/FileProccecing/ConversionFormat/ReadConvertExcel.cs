using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Linq;
using System.Globalization;
using DocumentFormat.OpenXml;
using System.Text.RegularExpressions;
using NLog;

namespace DiadocSender.FileProccecing.ConversionFormat
{
    /// <summary>
    /// Reads a spreadsheet with a fixed cell layout into a SchFactStruct.
    /// </summary>
    public class ReadExcelForConvert
    {
        readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Expects a fixed layout on the first sheet. B2 holds the number and date, B4 to B6 the
        /// seller, B10 to B12 the buyer, and B17 equal to "1" marks the goods table. Goods rows
        /// start at 18 and run up to the row whose B cell reads "Всего к оплате". Any exception
        /// gives null. If B17 is not "1", Goodies stays empty and the sums stay null.
        /// </summary>
        public static SchFactStruct ReadBelreRaExcel(string file)
        {
            SchFactStruct scfStr = new SchFactStruct();
            try
            {
                using (var spreadsheetDocument = SpreadsheetDocument.Open(file, false))
                {
                    //Get a reference to the first sheet in the workbook.
                    WorkbookPart wbPart = spreadsheetDocument.WorkbookPart;
                    Sheet sheet = wbPart.Workbook.Descendants<Sheet>().FirstOrDefault();
                    if (sheet == null)
                        throw new ArgumentException("sheetName");

                    WorksheetPart wsPart = (WorksheetPart)(wbPart.GetPartById(sheet.Id));
                    var mainInfo = GetCellValue("B2", wbPart, wsPart);
                    // The number is the text between "№" and "от", and the date is the text
                    // between "от" and "г.". If a delimiter is missing, FirstOrDefault gives null,
                    // Trim throws, and the whole read returns null.
                    scfStr.SfactNum = mainInfo.GetMatches("№", "от").FirstOrDefault().Trim();
                    var sfdate = mainInfo.GetMatches("от", "г.").FirstOrDefault().Trim();
                    // The date is parsed with Russian rules and stored as dd.MM.yyyy text.
                    scfStr.SfactDate = Convert.ToDateTime(sfdate, new CultureInfo("ru-RU")).ToString("dd.MM.yyyy");
                    scfStr.SellerName = Regex.Replace(GetCellValue("B4", wbPart, wsPart), "^Продавец:", string.Empty).Trim();
                    scfStr.SellerAddress = Regex.Replace(GetCellValue("B5", wbPart, wsPart), "^Адрес:", string.Empty).Trim();
                    // INN and KPP are split on '/'. Without a slash, KPP is empty.
                    var sellerInnKpp = Regex.Match(GetCellValue("B6", wbPart, wsPart), $"([^ИНН/КПП продавца:].*)").Value.Trim().Split('/');
                    scfStr.SellerInn = sellerInnKpp?[0] ?? string.Empty;
                    scfStr.SellerKpp = sellerInnKpp.Count() > 1 ? sellerInnKpp[1] : string.Empty;
                    scfStr.ByerName = Regex.Replace(GetCellValue("B10", wbPart, wsPart), "^Покупатель:", string.Empty).Trim();
                    scfStr.ByerAddress = Regex.Replace(GetCellValue("B11", wbPart, wsPart), "^Адрес:", string.Empty).Trim();
                    var byerInnKpp = Regex.Match(GetCellValue("B12", wbPart, wsPart), $"([^ИНН/КПП покупателя:].*)").Value.Trim().Split('/');
                    scfStr.ByerInn = byerInnKpp?[0] ?? string.Empty;
                    scfStr.ByerKpp = byerInnKpp.Count() > 1 ? byerInnKpp[1] : string.Empty;

                    if (GetCellValue("B17", wbPart, wsPart) == "1")
                    {
                        int startRow = 18;
                        int endRow = 18;
                        // A missing B cell before the total row makes GetCellValue return null.
                        // Trim then throws, and the read returns null.
                        while (GetCellValue("B" + endRow, wbPart, wsPart).Trim() != "Всего к оплате")
                        {
                            endRow += 1;
                            // After 1000 rows without the total marker, endRow becomes 0. The
                            // goods loop then adds nothing, and the sums are read from row 0,
                            // which has no cells, so they are null.
                            if (endRow > 1000)
                            {
                                endRow = 0;
                                break;
                            }
                        }

                        for (int i = startRow; i < endRow; i++)
                        {
                            // Each goods field is read from a fixed column and trimmed. A missing
                            // cell in any of these columns aborts the read the same way.
                            Good good = new Good
                            {
                                Name = GetCellValue("B" + i, wbPart, wsPart).Trim(),
                                CodeArt = GetCellValue("D" + i, wbPart, wsPart).Trim(),
                                CodeMeasure = GetCellValue("F" + i, wbPart, wsPart).Trim(),
                                Measure = GetCellValue("I" + i, wbPart, wsPart).Trim(),
                                Qnt = GetCellValue("K" + i, wbPart, wsPart).Trim(),
                                Price2n = GetCellValue("M" + i, wbPart, wsPart).Trim(),
                                StrPay = GetCellValue("O" + i, wbPart, wsPart).Trim(),
                                Nds = GetCellValue("S" + i, wbPart, wsPart).Trim(),
                                StrNds = GetCellValue("V" + i, wbPart, wsPart).Trim(),
                                StrTot = GetCellValue("X" + i, wbPart, wsPart).Trim(),
                                CodeCntr = GetCellValue("Z" + i, wbPart, wsPart).Trim(),
                                Gtd = GetCellValue("AB" + i, wbPart, wsPart).Trim()
                            };
                            scfStr.Goodies.Add(good);
                        }
                        // Totals come from the same O, V and X columns on the "Всего к оплате"
                        // row.
                        scfStr.SumPay = GetCellValue("O" + endRow, wbPart, wsPart).Trim();
                        scfStr.SumNds = GetCellValue("V" + endRow, wbPart, wsPart).Trim();
                        scfStr.SumTot = GetCellValue("X" + endRow, wbPart, wsPart).Trim();
                    }
                }
            }
            catch (OpenXmlPackageException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
            return scfStr;
        }

        /// <summary>
        /// Returns null for a missing cell. Shared strings are resolved through the table, and
        /// booleans become "TRUE" or "FALSE". Numbers and dates are returned raw, so dates come
        /// back as serial numbers. Each call scans every cell of the sheet.
        /// </summary>
        private static string GetCellValue(string addressName, WorkbookPart wbPart, WorksheetPart wsPart, bool isNumber = false)
        {
            string value = null;

            // Use its Worksheet property to get a reference to the cell whose
            // address matches the address you've supplied.
            Cell theCell = wsPart.Worksheet.Descendants<Cell>().
              Where(c => c.CellReference == addressName).FirstOrDefault();

            // If the cell does not exist, return null.
            if (theCell != null)
            {
                // For a formula cell, the cached result is read rather than the formula text.
                value = theCell.CellFormula != null ? theCell.CellValue?.InnerText : theCell.InnerText;

                // If the cell represents an integer number, you're done. 
                // For dates, this code returns the serialized value that 
                // represents the date. The code handles strings and booleans
                // individually. For shared strings, the code looks up the corresponding
                // value in the shared string table. For booleans, the code converts 
                // the value into the words TRUE or FALSE.
                if (theCell.DataType != null)
                {
                    if (theCell.DataType.Value == CellValues.SharedString)
                    {
                        // For shared strings, look up the value in the shared strings table.
                        var stringTable = wbPart.
                          GetPartsOfType<SharedStringTablePart>().FirstOrDefault();

                        // If the shared string table is missing, something's wrong.
                        // Just return the index that you found in the cell.
                        // Otherwise, look up the correct text in the table.
                        if (stringTable != null)
                        {
                            // The cell text is an index into the shared string table. For example,
                            // "3" selects the fourth entry.
                            value = stringTable.SharedStringTable.
                              ElementAt(int.Parse(value)).InnerText;
                        }
                    }
                    else if (theCell.DataType.Value == CellValues.Boolean)
                    {
                        if (value == "0")
                        {
                            value = "FALSE";
                        }
                        else
                        {
                            value = "TRUE";
                        }
                    }
                }
            }
            return value;
        }
    }


    public static class SenderStringExtension
    {

        /// <summary>
        /// Returns every shortest text between the two delimiters, with the delimiters themselves
        /// excluded. For example, "№ 15 от" with "№" and "от" yields " 15 ".
        /// </summary>
        public static IEnumerable<string> GetMatches(this string source, string beginDelim, string endDelim)
        {
            var regex = new Regex(string.Format("(?<={0})(.+?)(?={1})", Regex.Escape(beginDelim), Regex.Escape(endDelim)));

            return
                regex.Matches(source)
                     .Cast<Match>()
                     .Select(m => m.Value)
                     .ToList();
        }
    }
    /// <summary>
    /// Base for sheet readers that set wbPart, wsPart and ColumnNames before calling these helpers.
    /// </summary>
    public class ReadXlsx
    {
        protected WorkbookPart wbPart;
        protected WorksheetPart wsPart;
        protected List<string> ColumnNames;
        protected string GetCellValue(string addressName)
        {
            string value = null;

            // Use its Worksheet property to get a reference to the cell whose
            // address matches the address you've supplied.
            Cell theCell = wsPart.Worksheet.Descendants<Cell>().
                Where(c => c.CellReference == addressName).FirstOrDefault();

            // If the cell does not exist, return null.
            if (theCell != null)
            {
                // For a formula cell, the last child holds the cached result rather than the
                // formula text.
                if (theCell.CellFormula != null)
                {
                    value = theCell.LastChild.InnerText;
                }
                else
                {
                    value = theCell.InnerText;
                }

                // If the cell represents an integer number, you're done. 
                // For dates, this code returns the serialized value that 
                // represents the date. The code handles strings and booleans
                // individually. For shared strings, the code looks up the corresponding
                // value in the shared string table. For booleans, the code converts 
                // the value into the words TRUE or FALSE.
                if (theCell.DataType != null)
                {
                    if (theCell.DataType.Value == CellValues.SharedString)
                    {
                        // For shared strings, look up the value in the shared strings table.
                        var stringTable = wbPart.
                            GetPartsOfType<SharedStringTablePart>().FirstOrDefault();

                        // If the shared string table is missing, something's wrong.
                        // Just return the index that you found in the cell.
                        // Otherwise, look up the correct text in the table.
                        if (stringTable != null)
                        {
                            value = stringTable.SharedStringTable.
                                ElementAt(int.Parse(value)).InnerText;
                        }
                    }
                    else if (theCell.DataType.Value == CellValues.Boolean)
                    {
                        if (value == "0")
                        {
                            value = "FALSE";
                        }
                        else
                        {
                            value = "TRUE";
                        }
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// With no marker, returns true when every column in ColumnNames is blank in that row. With
        /// a marker, returns true when any cell text contains it.
        /// </summary>
        protected bool IsEndRow(int row, string marker = null)
        {
            string rowValue = string.Empty;
            foreach (var s in ColumnNames)
            {
                rowValue += GetCellValue(s + row.ToString()) + ";";
            }
            return marker == null
                ? String.IsNullOrEmpty(rowValue.Trim(' ', ';'))
                : rowValue.Contains(marker);
        }

        protected string GetColumnName(string cellName)
        {
            Regex regex = new Regex("[A-Za-z]+");
            return regex.Match(cellName).Value;
        }
        /// <summary>
        /// Takes the digits of a reference, so "AB12" gives 12. Throws if there are no digits.
        /// </summary>
        protected uint GetRowIndex(string cellName)
        {
            Regex regex = new Regex(@"\d+");
            return uint.Parse(regex.Match(cellName).Value);
        }
        /// <summary>
        /// Returns default(DateTime) when the value is not an OLE Automation date number.
        /// DateCellHandle treats that default as "no date".
        /// </summary>
        protected DateTime GetDateExcelFormat(string value)
        {
            DateTime dValue = new DateTime();
            try
            {
                dValue = DateTime.FromOADate(Double.Parse(value, CultureInfo.InvariantCulture));
            }
            catch
            {
                //ignore
            }
            return dValue;
        }
        /// <summary>
        /// Tries text date parsing first, then falls back to a serial number. An empty or
        /// unparsable value gives an empty string.
        /// </summary>
        protected string DateCellHandle(string value, string format)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(value))
            {
                if (DateTime.TryParse(value, out var d))
                {
                    result = d.ToString(format);
                }
                else
                {
                    var dValue = GetDateExcelFormat(value);
                    result = (dValue != new DateTime()) ? dValue.ToString(format) : result;
                }
            }
            return result;
        }
    }
}
