// Stand-in for Microsoft Excel reached through Microsoft.Office.Interop.Excel (COM automation),
// as called by src/FileProccecing/GenerateUpd820FormXls.cs and
// src/FileProccecing/ConversionFormat/ConvertFumigator.cs. There is no Excel and no COM here: a
// workbook (.xls or .xlsx) is read whole, read-only, with ExcelDataReader. Cell values come back
// as Excel gives them to those callers: text as string, numbers as decimal, dates as DateTime,
// booleans as bool, empty cells as null.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; }

        public Application()
        {
            Workbooks = new Workbooks();
        }

        /// <summary>Nothing runs in the background, so there is nothing to end.</summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// Reads every sheet of the file. The callers pass the file name, then update-links and
        /// read-only flags, and sometimes a run of Type.Missing options; all but the file name
        /// are ignored, since the file is only ever read.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, params object[] moreOptions)
        {
            var sheets = new List<Worksheet>();
            using (var stream = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = CellValue(reader.GetValue(i));
                        rows.Add(row);
                    }
                    sheets.Add(new Worksheet(rows));
                } while (reader.NextResult());
            }
            return new Workbook(sheets);
        }

        private static object CellValue(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return null;
                case double d:
                    return Convert.ToDecimal(d);
                case float f:
                    return Convert.ToDecimal(f);
                case int i:
                    return (decimal)i;
                case long l:
                    return (decimal)l;
                default:
                    return value;
            }
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; }

        internal Workbook(List<Worksheet> sheets)
        {
            Worksheets = new Sheets(sheets);
        }

        /// <summary>The workbook is held in memory and never changed, so nothing is saved.</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets;

        internal Sheets(List<Worksheet> sheets)
        {
            this.sheets = sheets;
        }

        /// <summary>Sheets are numbered from 1, as in Excel.</summary>
        public object this[object Index]
        {
            get
            {
                int n = Convert.ToInt32(Index);
                if (n < 1 || n > sheets.Count)
                    throw new ArgumentOutOfRangeException(nameof(Index), $"Workbook has {sheets.Count} sheet(s), asked for {n}");
                return sheets[n - 1];
            }
        }
    }

    public class Worksheet
    {
        private readonly List<object[]> rows;

        internal Worksheet(List<object[]> rows)
        {
            this.rows = rows;
        }

        /// <summary>All cells of the sheet; Cells[row, column] counts both from 1.</summary>
        public Range Cells => new Range(this, 1, 1, int.MaxValue, int.MaxValue);

        /// <summary>
        /// The smallest block holding every non-empty cell, starting at the first used row and
        /// column (A1 alone for an empty sheet).
        /// </summary>
        public Range UsedRange
        {
            get
            {
                int firstRow = 0, lastRow = 0, firstCol = 0, lastCol = 0;
                for (int r = 0; r < rows.Count; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        if (rows[r][c] == null) continue;
                        if (firstRow == 0) firstRow = r + 1;
                        lastRow = r + 1;
                        if (firstCol == 0 || c + 1 < firstCol) firstCol = c + 1;
                        if (c + 1 > lastCol) lastCol = c + 1;
                    }
                if (firstRow == 0)
                    return new Range(this, 1, 1, 1, 1);
                return new Range(this, firstRow, firstCol, lastRow, lastCol);
            }
        }

        internal object GetCell(int row, int column)
        {
            if (row < 1 || row > rows.Count) return null;
            object[] cells = rows[row - 1];
            return column >= 1 && column <= cells.Length ? cells[column - 1] : null;
        }
    }

    /// <summary>A block of cells from (top, left) to (bottom, right), counted from 1.</summary>
    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int top, left, bottom, right;

        internal Range(Worksheet sheet, int top, int left, int bottom, int right)
        {
            this.sheet = sheet;
            this.top = top;
            this.left = left;
            this.bottom = bottom;
            this.right = right;
        }

        /// <summary>One cell, counted from this block's top-left cell.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = top + Convert.ToInt32(RowIndex) - 1;
                int column = left + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, row, column, row, column);
            }
        }

        public RangeLines Rows => new RangeLines(bottom - top + 1);

        public RangeLines Columns => new RangeLines(right - left + 1);

        /// <summary>The value of a single cell.</summary>
        public object Value => get_Value(null);

        public object get_Value(object RangeValueDataType)
        {
            if (top != bottom || left != right)
                throw new NotSupportedException("Only the value of a single cell can be read");
            return sheet.GetCell(top, left);
        }
    }

    /// <summary>What Range.Rows and Range.Columns give: how many rows or columns there are.</summary>
    public class RangeLines
    {
        public int Count { get; }

        internal RangeLines(int count)
        {
            Count = count;
        }
    }
}
