/*
 * Turns a source spreadsheet of fumigation records into one filled-in workbook per record. ReadXls
 * reads the source through Excel automation into a list of Fumigator records, one per row from the
 * second row on. ReadWriteXlsx then copies a template workbook for each record and fills cells on
 * its first sheet through the Open XML SDK. The record's quarantine volume decides which of two
 * blocks on the form gets data; the other block gets "---" in each cell. The two part fields hold
 * the open document's workbook and sheet, so they must be set before WriteCell runs.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using E = Microsoft.Office.Interop.Excel;
using S = DocumentFormat.OpenXml.Spreadsheet;
using System.Runtime.InteropServices;
using System.Linq;
using System.Text.RegularExpressions;
using NLog;

namespace DiadocSender.FileProccecing.ConversionFormat
{
    /// <summary>
    /// Each instance handles one source file and collects the workbooks it produces in
    /// PreparedFiles.
    /// </summary>
    public class ConvertFumigator
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        public ConvertFumigator(string file)
        {
            // The path is kept as given; its directory becomes the output directory for every
            // generated workbook.
            File = file;
            PreparedFiles = new List<FileInfo>();
        }

        public string File { get; }
        /// <summary>
        /// Set per output document inside the loop in ReadWriteXlsx and read by WriteCell to reach
        /// the shared string table.
        /// </summary>
        private WorkbookPart wbookPart;
        /// <summary>
        /// Points at the first sheet of the document being filled; WriteCell searches only this
        /// sheet.
        /// </summary>
        private WorksheetPart wsheetPart;
        /// <summary>
        /// Gets an entry only after a workbook has been fully written and closed, so failed records
        /// never appear here.
        /// </summary>
        public List<FileInfo> PreparedFiles { get; set; }
        /// <summary>
        /// Returns how many workbooks were produced and the latest error text, which is empty when
        /// nothing failed.
        /// </summary>
        public (int converted, string err) ConvertOneFile()
        {
            return ReadWriteXlsx();
        }
        private (int converted, string err) ReadWriteXlsx()
        {
            (int converted, string err) result = (0, string.Empty);
            // Output workbooks go into the same directory as the source file.
            string dir = new FileInfo(File).DirectoryName;
            List<Fumigator> listFumigators = ReadXls(File);
            // A null list means reading the source failed and the failure was already logged, so
            // no template is copied.
            if (listFumigators == null)
            {
                result.err = "Не удалось получить данные из исходного файла";
                return result;
            }
            // The template is looked up next to the running assembly, under XML\OtherTemplate.
            string pathToTemplate = System.IO.Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, @"XML\OtherTemplate", "FumigatorTemplate.xlsx");
            int failed = 0;
            foreach (Fumigator fum in listFumigators)
            {
                try
                {
                    // The name is built from the document number and INN, for example
                    // "15_7701234567.xlsx". A later record with the same pair overwrites the
                    // earlier file.
                    string fileToOpen = System.IO.Path.Combine(dir, string.Format("{0}_{1}.xlsx", fum.DocNumber, fum.Inn));
                    // Each record starts from a fresh template copy, so values written for one
                    // record never carry over into the next.
                    System.IO.File.Copy(pathToTemplate, fileToOpen, true);
                    using (SpreadsheetDocument doc = SpreadsheetDocument.Open(fileToOpen, true))
                    {
                        wbookPart = doc.WorkbookPart;
                        // A template with no sheet throws here, and the loop's catch counts that
                        // record as failed.
                        S.Sheet theSheet = wbookPart.Workbook.Descendants<S.Sheet>().FirstOrDefault() ?? throw new ArgumentException("sheetName");
                        wsheetPart = (WorksheetPart)wbookPart.GetPartById(theSheet.Id);
                        int isLatin = 0;
                        // A consignee that contains a slash and at least one Latin letter marks
                        // the record as bilingual, so CyrillOrRoman then takes the second, Latin
                        // part of split values.
                        if (fum.Consignee.Contains("/") && Regex.IsMatch(fum.Consignee, "[a-zA-Z]"))
                        {
                            isLatin = 1;
                        }
                        // removeBlock is 1 only when the volume is non-blank and made up only of
                        // dashes. For example, "---" gives 1, "12.5" gives 0, and an empty volume
                        // gives 0.
                        int removeBlock = !string.IsNullOrWhiteSpace(fum.VolumeQuarantined) && !fum.VolumeQuarantined.Any(a => a != '-') ? 1 : 0;
                        // DocDate holds the source cell's value as text, which is parsed back to a
                        // date and rewritten as day.month.year.
                        WriteCell("J8", string.Format("№ {0} от {1}", fum.DocNumber, Convert.ToDateTime(fum.DocDate).ToString("dd.MM.yyyy")));
                        WriteCell("F9", CyrillOrRoman(fum.Counteragent, isLatin));
                        // The object comes from the disinfection column when removeBlock is 1 and
                        // from the quarantine column otherwise.
                        WriteCell("P10", CyrillOrRoman(removeBlock == 1 ? fum.DesinfactionObject : fum.QuarantinedObject, isLatin));
                        WriteCell("H12", CyrillOrRoman(fum.WorkPlaceAddress, isLatin));
                        // Part 0 and part 1 of the same value go on two rows, so both language
                        // versions appear on the form.
                        WriteCell("F14", CyrillOrRoman(fum.AdditiveInfo, 0));
                        WriteCell("F15", CyrillOrRoman(fum.AdditiveInfo, 1));

                        // Если дезинфекция
                        WriteCell("H17", removeBlock == 0 ? fum.VolumeQuarantined : "---");
                        // From here to I22, each cell gets data only when removeBlock is 0.
                        WriteCell("F18", removeBlock == 0 ? CyrillOrRoman(fum.Pesticide, isLatin) : "---");
                        WriteCell("U18", removeBlock == 0 ? fum.Concentration : "---");
                        WriteCell("F19", removeBlock == 0 ? fum.Exposition : "---");
                        WriteCell("AB19", removeBlock == 0 ? fum.TemperatureQuarantined : "---");
                        WriteCell("K20", removeBlock == 0 ? fum.StartDateDesinfaction : "---");
                        WriteCell("AA20", removeBlock == 0 ? fum.EndDateDesinfaction : "---");
                        WriteCell("K21", removeBlock == 0 ? fum.StartDateDegassing : "---");
                        WriteCell("AA21", removeBlock == 0 ? fum.EndDateDegassing : "---");
                        WriteCell("I22", removeBlock == 0 ? CyrillOrRoman(fum.StartDateUsing, isLatin) : "---");


                        //Если дератизация
                        WriteCell("E24", removeBlock == 1 ? CyrillOrRoman(fum.Sheeper, isLatin) : "---");
                        // From here to D57, each cell gets data only when removeBlock is 1, which
                        // is the opposite of the block above.
                        WriteCell("E28", removeBlock == 1 ? CyrillOrRoman(fum.Consignee, isLatin) : "---");
                        WriteCell("I32", removeBlock == 1 ? CyrillOrRoman(fum.AddressNotification, isLatin) : "---");
                        WriteCell("J36", removeBlock == 1 ? CyrillOrRoman(fum.WorkPlaceAddress, isLatin) : "---");
                        WriteCell("J37", removeBlock == 1 ? CyrillOrRoman(fum.DesinfactionObject, isLatin) : "---");
                        WriteCell("L39", removeBlock == 1 ? fum.Amount : "---");
                        WriteCell("P39", removeBlock == 1 ? fum.Unit : "---");
                        WriteCell("N40", removeBlock == 1 ? fum.Transport : "---");
                        // An empty string splits into a single empty part, so this writes "" when
                        // isLatin is 0 and null when isLatin is 1.
                        WriteCell("N41", removeBlock == 1 ? CyrillOrRoman("", isLatin) : "---"); // нет в таблице
                        // Paired rows like F43 and F44 hold part 0 and part 1 of one value. A
                        // value with no separator fills only the first row, because part 1 comes
                        // back null.
                        WriteCell("F43", removeBlock == 1 ? CyrillOrRoman(fum.Pesticide, 0) : "---");
                        WriteCell("F44", removeBlock == 1 ? CyrillOrRoman(fum.Pesticide, 1) : "---");
                        WriteCell("U43", removeBlock == 1 ? CyrillOrRoman(fum.Concentration, 0) : "---");
                        WriteCell("U44", removeBlock == 1 ? CyrillOrRoman(fum.Concentration, 1) : "---");
                        WriteCell("J45", removeBlock == 1 ? fum.Exposition : "---");
                        WriteCell("AA45", removeBlock == 1 ? fum.Temperature : "---");
                        WriteCell("J46", removeBlock == 1 ? fum.StartDateDesinfaction : "---");
                        WriteCell("AA46", removeBlock == 1 ? fum.EndDateDesinfaction : "---");
                        WriteCell("J48", removeBlock == 1 ? fum.StartDateDegassing : "---");
                        WriteCell("AA48", removeBlock == 1 ? fum.EndDateDegassing : "---");
                        WriteCell("M50", removeBlock == 1 ? CyrillOrRoman(fum.StartDateUsing, 0) : "---");
                        WriteCell("M51", removeBlock == 1 ? CyrillOrRoman(fum.StartDateUsing, 1) : "---");
                        WriteCell("H52", removeBlock == 1 ? CyrillOrRoman(fum.AdditiveInfo, 0) : "---");
                        WriteCell("H54", removeBlock == 1 ? CyrillOrRoman(fum.AdditiveInfo, 1) : "---");
                        WriteCell("D56", removeBlock == 1 ? CyrillOrRoman(fum.Comment, 0) : "---");
                        WriteCell("D57", removeBlock == 1 ? CyrillOrRoman(fum.Comment, 1) : "---");

                        // Подписант услуг
                        WriteCell("F66", fum.MajorExecutor);
                    }
                    // Counted only after the using block has disposed the document, which saves
                    // the changes.
                    result.converted++;
                    PreparedFiles.Add(new FileInfo(fileToOpen));

                }
                catch (Exception ex)
                {
                    // failed counts only failures, so err reports the number of the latest failure.
                    // The record number itself goes to the log.
                    result.err = "Не удалось сформировать: " + ++failed;
                    // Only the document number goes to the log, next to the exception.
                    _logger.Error(ex, fum.DocNumber);
                }
            }
            return result;

        }


        /// <summary>
        /// Кириллица/Латиница
        /// </summary>
        private string CyrillOrRoman(string input, int idx)
        {
            if (input == null)
            {
                return string.Empty;
            }
            // The split needs whitespace on at least one side of the slash, or a newline. "Груз /
            // Cargo" splits into "Груз" and "Cargo", while "01/02" stays whole.
            string[] parts = Regex.Split(input, @"[\s]?/[\s\n]|[\s]/[\s\n]?|\n");
            if (parts.Count() == 0 || parts == null)
            {
                return input;
            }
            // Returns null when idx is past the last part, for example idx 1 on a value with no
            // separator.
            return parts.ElementAtOrDefault(idx);
        }
        /// <summary>
        /// Does nothing if the template has no cell with this reference; cells are never created.
        /// </summary>
        private void WriteCell(string addressName, string text)
        {
            // Scans every cell on the sheet for each write, matching the reference exactly, such
            // as "J8".
            S.Cell theCell = wsheetPart.Worksheet.Descendants<S.Cell>().Where(c => c.CellReference == addressName).FirstOrDefault();
            if (theCell != null)
            {
                if (theCell.DataType != null && theCell.DataType == S.CellValues.SharedString)
                {
                    S.SharedStringTable stringTable = wbookPart.SharedStringTablePart.SharedStringTable;
                    // For a shared string cell, the cell's own text is the index into the shared
                    // string table.
                    OpenXmlElement stringItem = stringTable.ChildElements[int.Parse(theCell.InnerText)];
                    if (string.IsNullOrEmpty(stringItem.InnerText))
                    {
                        // An empty template item is left in place, and the cell is pointed at a
                        // new item instead.
                        S.SharedStringItem ssi = new S.SharedStringItem(new S.Text(text));
                        stringTable.AppendChild(ssi);
                        // The appended item is the table's last child, so its position is the
                        // index the cell must store.
                        int itemIndex = stringTable.ChildElements.ToList().IndexOf(ssi);
                        theCell.CellValue = new S.CellValue(itemIndex.ToString());
                        stringTable.Save();
                    }
                    else
                    {
                        // The replacement is done in the item's text elements so the run formatting
                        // around the text is kept and the markup is left as it is.
                        string templateText = stringItem.InnerText;
                        // The shared item itself is edited, so every other cell that points at the
                        // same item shows the new text as well.
                        foreach (S.Text t in stringItem.Descendants<S.Text>()) t.Text = t.Text.Replace(templateText, text);
                        stringTable.Save();
                    }
                }
                else
                {
                    // Cells that don't use the shared table get the text written straight into the
                    // cell.
                    theCell.CellValue = new S.CellValue(text);
                    theCell.DataType = new EnumValue<S.CellValues>(S.CellValues.String);
                }
            }

        }
        /// <summary>
        /// Returns one record per source row, or null if anything fails while reading. Excel is
        /// closed and quit in both cases.
        /// </summary>
        private List<Fumigator> ReadXls(string file)
        {
            List<Fumigator> listFumigators = new List<Fumigator>();
            E.Application excelApplication = null;
            E.Workbook wb = null;
            try
            {
                excelApplication = new E.Application();
                // The third argument opens the workbook read-only, so the source file is never
                // changed.
                wb = excelApplication.Workbooks.Open(file, null, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // Worksheet indexes in Excel automation start at 1, so this is the first sheet.
                E.Worksheet sheet = (E.Worksheet)wb.Worksheets[1];
                // Row 1 is skipped as the header. The last row read is the row count of the used
                // range.
                for (int i = 2; i <= sheet.UsedRange.Rows.Count; i++)
                {
                    // Columns 1 to 32 map to the record's fields in this fixed order, so moving a
                    // column in the source shifts every value after it.
                    listFumigators.Add(new Fumigator()
                    {
                        DocNumber = Convert.ToString((sheet.Cells[i, 1] as E.Range).get_Value(Type.Missing)),
                        DocDate = Convert.ToString((sheet.Cells[i, 2] as E.Range).get_Value(Type.Missing)),
                        Executor = Convert.ToString((sheet.Cells[i, 3] as E.Range).get_Value(Type.Missing)),
                        Organization = Convert.ToString((sheet.Cells[i, 4] as E.Range).get_Value(Type.Missing)),
                        Counteragent = Convert.ToString((sheet.Cells[i, 5] as E.Range).get_Value(Type.Missing)),
                        Inn = Convert.ToString((sheet.Cells[i, 6] as E.Range).get_Value(Type.Missing)),
                        MajorExecutor = Convert.ToString((sheet.Cells[i, 7] as E.Range).get_Value(Type.Missing)),
                        Sheeper = Convert.ToString((sheet.Cells[i, 8] as E.Range).get_Value(Type.Missing)),
                        Consignee = Convert.ToString((sheet.Cells[i, 9] as E.Range).get_Value(Type.Missing)),
                        AddressNotification = Convert.ToString((sheet.Cells[i, 10] as E.Range).get_Value(Type.Missing)),
                        WorkPlaceAddress = Convert.ToString((sheet.Cells[i, 11] as E.Range).get_Value(Type.Missing)),
                        WorkPlaceRectification = Convert.ToString((sheet.Cells[i, 12] as E.Range).get_Value(Type.Missing)),
                        Transport = Convert.ToString((sheet.Cells[i, 13] as E.Range).get_Value(Type.Missing)),
                        DesinfactionObject = Convert.ToString((sheet.Cells[i, 14] as E.Range).get_Value(Type.Missing)),
                        QuarantinedObject = Convert.ToString((sheet.Cells[i, 15] as E.Range).get_Value(Type.Missing)),
                        Amount = Convert.ToString((sheet.Cells[i, 16] as E.Range).get_Value(Type.Missing)),
                        Unit = Convert.ToString((sheet.Cells[i, 17] as E.Range).get_Value(Type.Missing)),
                        Temperature = Convert.ToString((sheet.Cells[i, 18] as E.Range).get_Value(Type.Missing)),
                        AdditiveInfo = Convert.ToString((sheet.Cells[i, 19] as E.Range).get_Value(Type.Missing)),
                        Comment = Convert.ToString((sheet.Cells[i, 20] as E.Range).get_Value(Type.Missing)),
                        Pesticide = Convert.ToString((sheet.Cells[i, 21] as E.Range).get_Value(Type.Missing)),
                        UnitConcentration = Convert.ToString((sheet.Cells[i, 22] as E.Range).get_Value(Type.Missing)),
                        Concentration = Convert.ToString((sheet.Cells[i, 23] as E.Range).get_Value(Type.Missing)),
                        Exposition = Convert.ToString((sheet.Cells[i, 24] as E.Range).get_Value(Type.Missing)),
                        StartDateDesinfaction = Convert.ToString((sheet.Cells[i, 25] as E.Range).get_Value(Type.Missing)),
                        EndDateDesinfaction = Convert.ToString((sheet.Cells[i, 26] as E.Range).get_Value(Type.Missing)),
                        StartDateDegassing = Convert.ToString((sheet.Cells[i, 27] as E.Range).get_Value(Type.Missing)),
                        EndDateDegassing = Convert.ToString((sheet.Cells[i, 28] as E.Range).get_Value(Type.Missing)),
                        StartDateUsing = Convert.ToString((sheet.Cells[i, 29] as E.Range).get_Value(Type.Missing)),
                        VolumeQuarantined = Convert.ToString((sheet.Cells[i, 30] as E.Range).get_Value(Type.Missing)),
                        TemperatureQuarantined = Convert.ToString((sheet.Cells[i, 31] as E.Range).get_Value(Type.Missing)),
                        Nomenclature = Convert.ToString((sheet.Cells[i, 32] as E.Range).get_Value(Type.Missing)),
                    });
                }
            }
            catch (Exception ex)
            {
                // Any read error drops all rows read so far and the caller gets null.
                _logger.Error(ex, "Ошибка при чтении файла исходного файла");
                // Zero closes the workbook without saving; either object may still be null if the
                // failure came before it was created.
                wb?.Close(0, Type.Missing, Type.Missing);
                excelApplication?.Quit();
                return null;
            }

            // Closes without saving and quits Excel before the records are returned.
            wb.Close(0, Type.Missing, Type.Missing);
            excelApplication.Quit();
            return listFumigators;
        }
    }
}
