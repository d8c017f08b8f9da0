// Stand-in for the paid Aspose.Excel library: the workbook, sheet, cell and style members that
// the server's report export calls, written through NPOI's HSSF (Excel 2003) workbook.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Aspose.Excel
{
    /// <summary>
    /// Takes the licence file name; the stand-in has no evaluation limits to lift.
    /// </summary>
    public class License
    {
        public string FileName { get; private set; }

        public void SetLicense(string fileName)
        {
            FileName = fileName;
        }
    }

    public enum FileFormatType
    {
        Excel2003
    }

    public enum TextAlignmentType
    {
        General,
        Left,
        Center,
        Right,
        Top,
        Bottom
    }

    public class Excel
    {
        private readonly HSSFWorkbook workbook = new HSSFWorkbook();
        private readonly Worksheets worksheets;

        public Excel()
        {
            worksheets = new Worksheets(this);
        }

        internal HSSFWorkbook Workbook { get { return workbook; } }

        public Worksheets Worksheets { get { return worksheets; } }

        public void Save(Stream stream, FileFormatType format)
        {
            foreach (Worksheet sheet in worksheets.Created) sheet.ApplyStyles();
            workbook.Write(stream, true);
        }
    }

    public class Worksheets
    {
        private readonly Excel excel;
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal Worksheets(Excel excel)
        {
            this.excel = excel;
        }

        internal IEnumerable<Worksheet> Created { get { return sheets; } }

        /// <summary>
        /// The sheet at index, made (with the sheets before it) on first use.
        /// </summary>
        public Worksheet this[int index]
        {
            get
            {
                while (sheets.Count <= index)
                {
                    sheets.Add(new Worksheet(excel.Workbook, excel.Workbook.CreateSheet("Sheet" + (sheets.Count + 1))));
                }
                return sheets[index];
            }
        }
    }

    public class Worksheet
    {
        private readonly HSSFWorkbook workbook;
        private readonly ISheet sheet;
        private readonly Cells cells;

        internal Worksheet(HSSFWorkbook workbook, ISheet sheet)
        {
            this.workbook = workbook;
            this.sheet = sheet;
            cells = new Cells(workbook, sheet);
        }

        public string Name
        {
            get { return sheet.SheetName; }
            set { workbook.SetSheetName(workbook.GetSheetIndex(sheet), value); }
        }

        public Cells Cells { get { return cells; } }

        internal void ApplyStyles()
        {
            cells.ApplyStyles();
        }
    }

    public class Cells
    {
        private readonly HSSFWorkbook workbook;
        private readonly ISheet sheet;
        private readonly List<Cell> touched = new List<Cell>();

        internal Cells(HSSFWorkbook workbook, ISheet sheet)
        {
            this.workbook = workbook;
            this.sheet = sheet;
        }

        /// <summary>The default column width, in characters.</summary>
        public double StandardWidth
        {
            get { return sheet.DefaultColumnWidth; }
            set { sheet.DefaultColumnWidth = (int)value; }
        }

        /// <summary>The height of a row, in points.</summary>
        public void SetRowHeight(int row, double height)
        {
            GetRow(row).HeightInPoints = (float)height;
        }

        public Range CreateRange(int firstRow, int firstColumn, int rowCount, int columnCount)
        {
            return new Range(this, firstRow, firstColumn, rowCount, columnCount);
        }

        internal IRow GetRow(int row)
        {
            return sheet.GetRow(row) ?? sheet.CreateRow(row);
        }

        internal Cell GetCell(int row, int column)
        {
            ICell cell = GetRow(row).GetCell(column) ?? GetRow(row).CreateCell(column);
            Cell wrapper = new Cell(workbook, cell);
            touched.Add(wrapper);
            return wrapper;
        }

        internal void Merge(int firstRow, int firstColumn, int rowCount, int columnCount)
        {
            if (rowCount * columnCount > 1)
            {
                sheet.AddMergedRegion(new CellRangeAddress(firstRow, firstRow + rowCount - 1, firstColumn, firstColumn + columnCount - 1));
            }
        }

        internal void ApplyStyles()
        {
            foreach (Cell cell in touched) cell.ApplyStyle();
        }
    }

    public class Range
    {
        private readonly Cells cells;
        private readonly int firstRow, firstColumn, rowCount, columnCount;

        internal Range(Cells cells, int firstRow, int firstColumn, int rowCount, int columnCount)
        {
            this.cells = cells;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            this.rowCount = rowCount;
            this.columnCount = columnCount;
        }

        public Cell this[int row, int column]
        {
            get { return cells.GetCell(firstRow + row, firstColumn + column); }
        }

        public void Merge()
        {
            cells.Merge(firstRow, firstColumn, rowCount, columnCount);
        }
    }

    public class Cell
    {
        private readonly HSSFWorkbook workbook;
        private readonly ICell cell;
        private readonly Style style = new Style();

        internal Cell(HSSFWorkbook workbook, ICell cell)
        {
            this.workbook = workbook;
            this.cell = cell;
        }

        public Style Style { get { return style; } }

        public void PutValue(string value) { cell.SetCellValue(value); }
        public void PutValue(int value) { cell.SetCellValue(value); }
        public void PutValue(double value) { cell.SetCellValue(value); }

        public void PutValue(DateTime value)
        {
            cell.SetCellValue(value);
            if (style.Custom == null) style.Custom = "yyyy-mm-dd";
        }

        internal void ApplyStyle()
        {
            ICellStyle cellStyle = workbook.CreateCellStyle();
            IFont font = workbook.CreateFont();
            if (style.Font.Name != null) font.FontName = style.Font.Name;
            if (style.Font.Size > 0) font.FontHeightInPoints = style.Font.Size;
            font.IsBold = style.Font.IsBold;
            cellStyle.SetFont(font);
            cellStyle.Alignment = style.HorizontalAlignment == TextAlignmentType.Center ? HorizontalAlignment.Center
                : style.HorizontalAlignment == TextAlignmentType.Right ? HorizontalAlignment.Right
                : style.HorizontalAlignment == TextAlignmentType.Left ? HorizontalAlignment.Left : HorizontalAlignment.General;
            cellStyle.VerticalAlignment = style.VerticalAlignment == TextAlignmentType.Center ? VerticalAlignment.Center
                : style.VerticalAlignment == TextAlignmentType.Top ? VerticalAlignment.Top : VerticalAlignment.Bottom;
            if (style.Custom != null) cellStyle.DataFormat = workbook.CreateDataFormat().GetFormat(style.Custom);
            cell.CellStyle = cellStyle;
        }
    }

    public class Style
    {
        private readonly Font font = new Font();

        public TextAlignmentType HorizontalAlignment { get; set; }
        public TextAlignmentType VerticalAlignment { get; set; }

        /// <summary>A number format such as "0.00" or "yyyy-mm-dd".</summary>
        public string Custom { get; set; }

        public Font Font { get { return font; } }
    }

    public class Font
    {
        public string Name { get; set; }
        public short Size { get; set; }
        public bool IsBold { get; set; }
    }
}
