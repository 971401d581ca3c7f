// Stands in for Microsoft.Office.Interop.Excel, the COM interop of Microsoft Excel (no Excel and no COM
// here): only the members the screens call, reading and writing .xls / .xlsx files with NPOI.
using System;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookDefault = 51 }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    /// <summary>No Excel process runs: Quit has nothing to end.</summary>
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename)
        {
            using (var stream = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return new Workbook(WorkbookFactory.Create(stream));
            }
        }

        /// <summary>A new workbook with one empty sheet, saved as .xlsx.</summary>
        public Workbook Add(object Template = null)
        {
            var book = new XSSFWorkbook();
            book.CreateSheet("Sheet1");
            return new Workbook(book);
        }
    }

    public class _Workbook
    {
        internal readonly IWorkbook Book;
        internal _Workbook(IWorkbook book) { Book = book; }

        public Sheets Sheets { get { return new Sheets(Book); } }

        /// <summary>Writes the workbook in its own format (.xlsx for new ones, as xlWorkbookDefault).</summary>
        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange, object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            using (var stream = File.Create((string)Filename)) Book.Write(stream);
        }

        /// <summary>Changes are kept only by SaveAs, so closing never saves.</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null) { Book.Close(); }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(IWorkbook book) : base(book) { }
    }

    public class Sheets
    {
        private readonly IWorkbook book;
        internal Sheets(IWorkbook book) { this.book = book; }

        /// <summary>1-based, as in Excel.</summary>
        public Worksheet this[object Index] { get { return new Worksheet(book.GetSheetAt(Convert.ToInt32(Index) - 1)); } }
    }

    public class _Worksheet
    {
        internal readonly ISheet Sheet;
        internal _Worksheet(ISheet sheet) { Sheet = sheet; }

        /// <summary>The rectangle from the first to the last used row and column (A1 on an empty sheet).</summary>
        public Range UsedRange
        {
            get
            {
                int firstCol = int.MaxValue, lastCol = 0;
                foreach (IRow row in Sheet)
                {
                    if (row.FirstCellNum < 0) continue;
                    firstCol = Math.Min(firstCol, row.FirstCellNum);
                    lastCol = Math.Max(lastCol, row.LastCellNum);
                }
                if (lastCol == 0) return new Range(Sheet, 1, 1, 1, 1);
                return new Range(Sheet, Sheet.FirstRowNum + 1, firstCol + 1, Sheet.LastRowNum - Sheet.FirstRowNum + 1, lastCol - firstCol);
            }
        }

        /// <summary>The whole sheet; index it with an address such as "A1:K4".</summary>
        public Range Range { get { return new Range(Sheet, 1, 1, 1048576, 16384); } }

        public Range Columns { get { return UsedRange.Columns; } }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(ISheet sheet) : base(sheet) { }
    }

    /// <summary>A rectangle of cells; Row and Column are 1-based.</summary>
    public class Range
    {
        private readonly ISheet sheet;
        private readonly int row, column, rowCount, columnCount;
        private readonly char kind;

        internal Range(ISheet sheet, int row, int column, int rowCount, int columnCount, char kind = 'c')
        {
            this.sheet = sheet; this.row = row; this.column = column; this.rowCount = rowCount; this.columnCount = columnCount; this.kind = kind;
        }

        public Range Rows { get { return new Range(sheet, row, column, rowCount, columnCount, 'r'); } }
        public Range Columns { get { return new Range(sheet, row, column, rowCount, columnCount, 'k'); } }
        public Range Cells { get { return new Range(sheet, row, column, rowCount, columnCount); } }

        /// <summary>Rows in Rows, columns in Columns, else cells.</summary>
        public int Count { get { return kind == 'r' ? rowCount : kind == 'k' ? columnCount : rowCount * columnCount; } }

        /// <summary>[address] (on a sheet's Range) or [row, column] (1-based, within this range, as on Cells).</summary>
        public Range this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                if (RowIndex is string address)
                {
                    var a = CellRangeAddress.ValueOf(address);
                    return new Range(sheet, a.FirstRow + 1, a.FirstColumn + 1, a.LastRow - a.FirstRow + 1, a.LastColumn - a.FirstColumn + 1);
                }
                return new Range(sheet, row + Convert.ToInt32(RowIndex) - 1, column + Convert.ToInt32(ColumnIndex) - 1, 1, 1);
            }
        }

        /// <summary>Get: the first cell's value (double, string, bool or null). Set: a 2-D array fills the
        /// cells from the top left, any other value goes into every cell.</summary>
        public object Value2
        {
            get
            {
                ICell cell = sheet.GetRow(row - 1)?.GetCell(column - 1);
                if (cell == null) return null;
                CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                if (type == CellType.Numeric) return cell.NumericCellValue;
                if (type == CellType.String) return cell.StringCellValue;
                if (type == CellType.Boolean) return cell.BooleanCellValue;
                return null;
            }
            set
            {
                var values = value as Array;
                for (int r = 0; r < rowCount; r++)
                {
                    for (int c = 0; c < columnCount; c++)
                    {
                        object v = values == null ? value : r < values.GetLength(0) && c < values.GetLength(1) ? values.GetValue(r + values.GetLowerBound(0), c + values.GetLowerBound(1)) : null;
                        IRow sheetRow = sheet.GetRow(row - 1 + r) ?? sheet.CreateRow(row - 1 + r);
                        ICell cell = sheetRow.GetCell(column - 1 + c) ?? sheetRow.CreateCell(column - 1 + c);
                        if (v == null) cell.SetBlank();
                        else if (v is bool b) cell.SetCellValue(b);
                        else if (v is string || v is char) cell.SetCellValue(v.ToString());
                        else cell.SetCellValue(Convert.ToDouble(v));
                    }
                }
            }
        }

        public object Value { get { return Value2; } set { Value2 = value; } }

        /// <summary>Fits the width of each column of the range to its contents.</summary>
        public void AutoFit()
        {
            for (int c = 0; c < columnCount; c++) sheet.AutoSizeColumn(column - 1 + c);
        }
    }
}

namespace HomeTaxMaster
{
    /// <summary>
    /// The screens (namespace HomeTaxMaster) release their Excel objects with Marshal.ReleaseComObject, which
    /// throws for the stand-in's plain objects; this Marshal, found before System.Runtime.InteropServices',
    /// releases only real COM objects.
    /// </summary>
    public static class Marshal
    {
        public static int ReleaseComObject(object o)
        {
            return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;
        }
    }
}
