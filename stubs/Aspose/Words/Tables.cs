// Stand-in for Aspose.Words.Tables keeping only the members OBROVIA calls: tables, rows and
// cells with widths, heights, paddings, borders and merges, saved by DocxWriter. Widths are
// taken as given (no auto-fit to content); table styles other than the default are not
// applied to the layout.
using System.Drawing;
using System.Linq;

namespace Aspose.Words.Tables
{
    public enum CellMerge { None, First, Previous }
    public enum CellVerticalAlignment { Top, Center }
    public enum TableAlignment { Left, Center }
    public enum TableStyleOptions { Default2003, RowBands }
    public enum AutoFitBehavior { FixedColumnWidths, AutoFitToWindow }

    public class PreferredWidth
    {
        private PreferredWidth(double points)
        {
            Points = points;
        }
        internal double Points { get; }
        public static PreferredWidth FromPoints(double points)
        {
            return new PreferredWidth(points);
        }
    }

    /// <summary>One side of a border. Style null means "not set here" (the table's border shows).</summary>
    public class Border
    {
        internal LineStyle? Style;
        internal double Width = 0.5;
        internal Color BorderColor = Color.Black;

        /// <summary>
        /// This property is read-only here, unlike Aspose.Words, where Border.LineStyle can be set.
        /// In this stub a border's style changes only through LineWidth, the BorderCollection
        /// setters or the Table methods.
        /// </summary>
        public LineStyle LineStyle { get { return Style ?? LineStyle.None; } }
        public Color Color { get { return BorderColor; } }

        /// <summary>Setting a width on an unset border turns it into a single line.</summary>
        public double LineWidth
        {
            get { return Width; }
            set
            {
                Width = value;
                if (Style == null)
                {
                    Style = LineStyle.Single;
                }
            }
        }

        internal Border Clone()
        {
            return (Border)MemberwiseClone();
        }
    }

    public class BorderCollection
    {
        internal Border[] Sides = { new Border(), new Border(), new Border(), new Border() };
        public Border Top { get { return Sides[0]; } }
        public Border Right { get { return Sides[1]; } }
        public Border Bottom { get { return Sides[2]; } }
        public Border Left { get { return Sides[3]; } }
        public LineStyle LineStyle
        {
            set
            {
                foreach (var b in Sides)
                {
                    b.Style = value;
                }
            }
        }
        public Color Color
        {
            set
            {
                foreach (var b in Sides)
                {
                    b.BorderColor = value;
                }
            }
        }
        internal BorderCollection Clone()
        {
            return new BorderCollection { Sides = Sides.Select(b => b.Clone()).ToArray() };
        }
    }

    public class Table : CompositeNode
    {
        public Table(Document doc) : base(doc)
        {
            // A new table shows single 0.5 pt borders, outside and inside.
            for (int i = 0; i < Borders.Length; i++)
            {
                Borders[i] = new Border { Style = LineStyle.Single };
            }
        }

        // Indexed by BorderType.
        internal Border[] Borders = new Border[6];

        public NodeCollection<Row> Rows { get { return new NodeCollection<Row>(this); } }
        public bool AllowAutoFit { get; set; } = true;
        public TableAlignment Alignment { get; set; }
        public PreferredWidth PreferredWidth { get; set; }
        public TableStyleOptions StyleOptions { get; set; }
        public Style Style { get; set; }
        public double LeftPadding { get; set; } = 5.4;
        public double RightPadding { get; set; } = 5.4;
        public double TopPadding { get; set; }
        public double BottomPadding { get; set; }
        internal bool FitToWindow;

        /// <summary>
        /// Only records the choice and toggles AllowAutoFit. Unlike Aspose.Words, it changes no
        /// preferred or cell widths here. The real method with AutoFitToWindow, for example, also
        /// gives the table a 100% preferred width.
        /// </summary>
        public void AutoFit(AutoFitBehavior behavior)
        {
            FitToWindow = behavior == AutoFitBehavior.AutoFitToWindow;
            AllowAutoFit = FitToWindow;
        }

        public void SetBorder(BorderType borderType, LineStyle lineStyle, double lineWidth, Color color, bool isOverrideCellBorders)
        {
            Borders[(int)borderType] = new Border { Style = lineStyle, Width = lineWidth, BorderColor = color };
            if (!isOverrideCellBorders)
            {
                return;
            }
            int side = borderType == BorderType.Horizontal ? -1 : borderType == BorderType.Vertical ? -2 : (int)borderType;
            foreach (Cell cell in Rows.SelectMany(r => r.Cells))
            {
                var sides = cell.CellFormat.Borders.Sides;
                if (side >= 0)
                {
                    sides[side].Style = null;
                }
                else if (side == -1)
                {
                    sides[0].Style = null;
                    sides[2].Style = null;
                }
                else
                {
                    sides[1].Style = null;
                    sides[3].Style = null;
                }
            }
        }

        /// <summary>Removes the table's borders and those set on its cells.</summary>
        public void ClearBorders()
        {
            foreach (var b in Borders)
            {
                b.Style = LineStyle.None;
            }
            foreach (Cell cell in Rows.SelectMany(r => r.Cells))
            {
                cell.CellFormat.Borders.LineStyle = LineStyle.None;
            }
        }

        internal override Node CloneNode()
        {
            var t = new Table(Document)
            {
                AllowAutoFit = AllowAutoFit, Alignment = Alignment, PreferredWidth = PreferredWidth, StyleOptions = StyleOptions,
                Style = Style, LeftPadding = LeftPadding, RightPadding = RightPadding, TopPadding = TopPadding,
                BottomPadding = BottomPadding, FitToWindow = FitToWindow
            };
            t.Borders = Borders.Select(b => b.Clone()).ToArray();
            return CopyChildrenTo(t);
        }
    }

    public class RowFormat
    {
        public HeightRule HeightRule { get; set; }
        public double Height { get; set; }
        public bool AllowBreakAcrossPages { get; set; } = true;
        public bool HeadingFormat { get; set; }
        internal RowFormat Clone()
        {
            return (RowFormat)MemberwiseClone();
        }
    }

    public class Row : CompositeNode
    {
        public Row(Document doc) : base(doc) { }
        public NodeCollection<Cell> Cells { get { return new NodeCollection<Cell>(this); } }
        public RowFormat RowFormat { get; private set; } = new RowFormat();

        internal override Node CloneNode()
        {
            var copy = CopyChildrenTo(new Row(Document));
            copy.RowFormat = RowFormat.Clone();
            return copy;
        }
    }

    public class CellFormat
    {
        public double Width { get; set; }
        public PreferredWidth PreferredWidth { get; set; }
        // Paddings not set here take the table's.
        internal double?[] Padding = new double?[4]; // left, right, top, bottom
        public double LeftPadding
        {
            get { return Padding[0] ?? 5.4; }
            set { Padding[0] = value; }
        }
        public double RightPadding
        {
            get { return Padding[1] ?? 5.4; }
            set { Padding[1] = value; }
        }
        public double TopPadding
        {
            get { return Padding[2] ?? 0; }
            set { Padding[2] = value; }
        }
        public double BottomPadding
        {
            get { return Padding[3] ?? 0; }
            set { Padding[3] = value; }
        }
        public TextOrientation Orientation { get; set; }
        public CellVerticalAlignment VerticalAlignment { get; set; }
        public bool WrapText { get; set; } = true;
        public bool FitText { get; set; }
        public CellMerge HorizontalMerge { get; set; }
        public CellMerge VerticalMerge { get; set; }
        public BorderCollection Borders { get; private set; } = new BorderCollection();

        internal CellFormat Clone()
        {
            var copy = (CellFormat)MemberwiseClone();
            copy.Borders = Borders.Clone();
            copy.Padding = (double?[])Padding.Clone();
            return copy;
        }
    }

    public class Cell : CompositeNode
    {
        public Cell(Document doc) : base(doc) { }
        public CellFormat CellFormat { get; private set; } = new CellFormat();

        internal override Node CloneNode()
        {
            var copy = CopyChildrenTo(new Cell(Document));
            copy.CellFormat = CellFormat.Clone();
            return copy;
        }
    }
}
