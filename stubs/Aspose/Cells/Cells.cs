// Stand-in for Aspose.Cells keeping only the members OBROVIA calls: one worksheet of cell
// values (text or numbers), one style applied to the whole sheet (font name and size,
// horizontal alignment), column auto-fit estimated from text length, saved as .xlsx with
// DocumentFormat.OpenXml. No formulas, no reading of files, no other formats; font colour
// and vertical alignment flags are accepted and left at their defaults.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace Aspose.Cells
{
    public enum SaveFormat { Xlsx }
    public enum TextAlignmentType { General, Center }

    public class Font
    {
        public string Name { get; set; }
        public int Size { get; set; }
    }

    public class Style
    {
        public TextAlignmentType HorizontalAlignment { get; set; }
        public Font Font { get; } = new Font();
    }

    public class StyleFlag
    {
        public bool VerticalAlignment { get; set; }
        public bool HorizontalAlignment { get; set; }
        public bool FontName { get; set; }
        public bool FontColor { get; set; }
        public bool FontSize { get; set; }
    }

    public class Cell
    {
        public object Value { get; set; }
    }

    public class Cells
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, Cell>> Rows = new SortedDictionary<int, SortedDictionary<int, Cell>>();
        internal string FontName;
        internal int FontSize;
        internal TextAlignmentType? Alignment;

        public Cell this[int row, int column]
        {
            get
            {
                if (!Rows.TryGetValue(row, out var cells))
                {
                    Rows[row] = cells = new SortedDictionary<int, Cell>();
                }
                if (!cells.TryGetValue(column, out var cell))
                {
                    cells[column] = cell = new Cell();
                }
                return cell;
            }
        }

        /// <summary>Applies the flagged parts of the style to every cell of the sheet.</summary>
        public void ApplyStyle(Style style, StyleFlag flag)
        {
            if (flag.FontName)
            {
                FontName = style.Font.Name;
            }
            if (flag.FontSize)
            {
                FontSize = style.Font.Size;
            }
            if (flag.HorizontalAlignment)
            {
                Alignment = style.HorizontalAlignment;
            }
        }
    }

    public class Worksheet
    {
        internal bool FitColumns;
        public Cells Cells { get; } = new Cells();
        /// <summary>Column widths are estimated from the longest text when saving.</summary>
        public void AutoFitColumns()
        {
            FitColumns = true;
        }
        /// <summary>Rows are written without a fixed height, so Excel sizes them.</summary>
        public void AutoFitRows() { }
    }

    public class WorksheetCollection
    {
        internal readonly List<Worksheet> Sheets = new List<Worksheet> { new Worksheet() };
        public Worksheet this[int index] { get { return Sheets[index]; } }
    }

    public class Workbook
    {
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        /// <summary>
        /// saveFormat is ignored, and this stub always writes an .xlsx package. Aspose.Cells writes
        /// whatever format is asked for.
        /// </summary>
        public void Save(string fileName, SaveFormat saveFormat)
        {
            using (var document = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = document.AddWorkbookPart();
                var sheets = new X.Sheets();
                for (int i = 0; i < Worksheets.Sheets.Count; i++)
                {
                    var sheet = Worksheets.Sheets[i];
                    var part = workbookPart.AddNewPart<WorksheetPart>();
                    part.Worksheet = WriteSheet(sheet);
                    sheets.Append(new X.Sheet { Name = "Sheet" + (i + 1), SheetId = (uint)(i + 1), Id = workbookPart.GetIdOfPart(part) });
                }
                // One sheet is written here, so style 1 is that sheet's style.
                var cells = Worksheets.Sheets[0].Cells;
                workbookPart.AddNewPart<WorkbookStylesPart>().Stylesheet = Stylesheet(cells);
                workbookPart.Workbook = new X.Workbook(sheets);
            }
        }

        private static X.Stylesheet Stylesheet(Cells cells)
        {
            var font = new X.Font(new X.FontSize { Val = cells.FontSize > 0 ? cells.FontSize : 11 }, new X.FontName { Val = cells.FontName ?? "Calibri" });
            var format = new X.CellFormat { NumberFormatId = 0, FontId = 1, FillId = 0, BorderId = 0, ApplyFont = true };
            if (cells.Alignment == TextAlignmentType.Center)
            {
                format.Append(new X.Alignment { Horizontal = X.HorizontalAlignmentValues.Center });
                format.ApplyAlignment = true;
            }
            return new X.Stylesheet(
                new X.Fonts(new X.Font(new X.FontSize { Val = 11 }, new X.FontName { Val = "Calibri" }), font),
                new X.Fills(new X.Fill(new X.PatternFill { PatternType = X.PatternValues.None }), new X.Fill(new X.PatternFill { PatternType = X.PatternValues.Gray125 })),
                new X.Borders(new X.Border(new X.LeftBorder(), new X.RightBorder(), new X.TopBorder(), new X.BottomBorder(), new X.DiagonalBorder())),
                new X.CellFormats(new X.CellFormat { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0 }, format));
        }

        private static X.Worksheet WriteSheet(Worksheet sheet)
        {
            var data = new X.SheetData();
            var widths = new SortedDictionary<int, double>();
            foreach (var row in sheet.Cells.Rows)
            {
                var xRow = new X.Row { RowIndex = (uint)(row.Key + 1) };
                foreach (var cell in row.Value.Where(c => c.Value.Value != null))
                {
                    var xCell = new X.Cell { CellReference = ColumnName(cell.Key) + (row.Key + 1), StyleIndex = 1U };
                    string text;
                    if (cell.Value.Value is string s)
                    {
                        text = s;
                        xCell.DataType = X.CellValues.InlineString;
                        xCell.InlineString = new X.InlineString(new X.Text(s) { Space = SpaceProcessingModeValues.Preserve });
                    }
                    else if (cell.Value.Value is float f)
                    {
                        xCell.CellValue = new X.CellValue(text = f.ToString("R", CultureInfo.InvariantCulture));
                    }
                    else if (cell.Value.Value is IConvertible n && !(n is bool) && !(n is char) && !(n is DateTime))
                    {
                        xCell.CellValue = new X.CellValue(text = n.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        // Booleans, chars and DateTimes become inline text through ToString in
                        // this stub. Aspose.Cells keeps booleans and dates as typed cell values.
                        text = cell.Value.Value.ToString();
                        xCell.DataType = X.CellValues.InlineString;
                        xCell.InlineString = new X.InlineString(new X.Text(text));
                    }
                    // Width in characters; CJK characters count double.
                    double chars = text.Sum(ch => ch > 0x2E80 ? 2.0 : 1.0) + 2;
                    widths[cell.Key] = Math.Max(widths.TryGetValue(cell.Key, out var w) ? w : 0, chars);
                    xRow.Append(xCell);
                }
                data.Append(xRow);
            }
            var worksheet = new X.Worksheet();
            if (sheet.FitColumns && widths.Count > 0)
            {
                worksheet.Append(new X.Columns(widths.Select(w => new X.Column
                {
                    Min = (uint)(w.Key + 1), Max = (uint)(w.Key + 1), Width = Math.Min(255, w.Value), CustomWidth = true
                })));
            }
            worksheet.Append(data);
            return worksheet;
        }

        private static string ColumnName(int column)
        {
            string name = "";
            for (column++; column > 0; column = (column - 1) / 26)
            {
                name = (char)('A' + (column - 1) % 26) + name;
            }
            return name;
        }
    }
}
