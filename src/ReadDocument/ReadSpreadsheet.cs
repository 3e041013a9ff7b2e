/*
 * Opens an Excel workbook read-only through the Open XML SDK from the file given to the
 * constructor, and either gathers its text or counts matches of an INN pattern. Both methods walk
 * every worksheet's rows and cells, then the shared string table. If an exception stops them, both
 * return whatever they had collected, and the stream is disposed in finally.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace DiadocSender.ReadDocument
{
    public class ReadSpreadsheet
    {
        private readonly FileInfo file;
        public ReadSpreadsheet(FileInfo file)
        {
            this.file = file;
        }

        /// <summary>
        /// Raw cell values of all sheets are joined with no separator, then every shared-string
        /// entry is appended; cells "12" and "34" give "1234", so text can run across cell edges.
        /// </summary>
        public string GetSpreadsheetText()
        {
            string text = String.Empty;
            Stream stream = null;
            try
            {
                stream = file.OpenRead();
                using (SpreadsheetDocument spreadDocument = SpreadsheetDocument.Open(stream, false))
                {
                    WorkbookPart workbookPart = spreadDocument.WorkbookPart;

                    foreach (var worksheetPart in workbookPart.WorksheetParts)
                    {

                        foreach (SheetData data in worksheetPart.Worksheet.Elements<SheetData>())
                        {

                            foreach (var r in data.Elements<Row>())
                            {
                                foreach (Cell c in r.Elements<Cell>())
                                {
                                    if (c.CellValue != null)
                                    {
                                        // For a cell of shared-string type this is the index into
                                        // the shared table, not the text; the text itself is added
                                        // by the loop below.
                                        text += c.CellValue.Text;
                                    }
                                }
                            }
                        }
                    }

                    // A workbook without a shared string part makes this throw, and the catch
                    // returns the cell values gathered so far.
                    foreach (OpenXmlElement s in workbookPart.SharedStringTablePart.SharedStringTable)
                    {
                        text = text + s.InnerText;
                    }
                }
            }
            catch (Exception e)
            {
                return text;
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }
            return text;
        }

        /// <summary>
        /// Matches are counted inside each cell value and each shared-string entry separately, so
        /// unlike the joined text no match can span two cells. A table entry is counted once,
        /// however many cells use it.
        /// </summary>
        public int GetInnEntries(string inn)
        {
            int wordCounter = 0;
            Stream stream = null;
            try
            {
                stream = file.OpenRead();
                using (SpreadsheetDocument spreadDocument = SpreadsheetDocument.Open(stream, false))
                {
                    WorkbookPart workbookPart = spreadDocument.WorkbookPart;

                    foreach (var worksheetPart in workbookPart.WorksheetParts)
                    {
                        foreach (SheetData data in worksheetPart.Worksheet.Elements<SheetData>())
                        {
                            foreach (Row r in data.Elements<Row>())
                            {
                                foreach (Cell c in r.Elements<Cell>())
                                {
                                    if (c.CellValue != null)
                                    {
                                        wordCounter += Regex.Matches(c.CellValue.Text, inn).Count;
                                    }
                                }
                            }
                        }
                    }

                    foreach (OpenXmlElement s in workbookPart.SharedStringTablePart.SharedStringTable)
                    {
                        wordCounter += Regex.Matches(s.InnerText, inn).Count;
                    }
                }
            }
            catch (Exception e)
            {
                return wordCounter;
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }
            return wordCounter;
        }
    }
}
