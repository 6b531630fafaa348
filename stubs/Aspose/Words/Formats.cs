// Stand-in for Aspose.Words keeping only the members OBROVIA calls: font, paragraph, page
// and style settings as plain values that DocxWriter turns into WordprocessingML. No style
// inheritance is resolved; settings not listed here do not exist.
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Words
{
    /// <summary>
    /// Font, ParagraphFormat and PageSetup copy themselves memberwise, which gives independent
    /// copies because all their members are values or strings. Setting StyleIdentifier replaces the
    /// style name with the name BuiltInName gives.
    /// </summary>
    public enum ParagraphAlignment { Left, Center, Right, Justify }
    public enum StyleIdentifier { Normal, PlainText, NormalWeb, Footer }
    /// <summary>Auto is written as single spacing; AtLeast and Multiple use LineSpacing (points, 12 = one line).</summary>
    public enum LineSpacingRule { Auto, AtLeast, Multiple }
    public enum HeightRule { Auto, AtLeast, Exactly }
    public enum TextOrientation { Horizontal }
    public enum NumberStyle { Arabic, UppercaseRoman, LowercaseRoman, NumberInDash, Custom }
    public enum PaperSize { A4 }
    public enum BreakType { ParagraphBreak }
    public enum StyleType { Paragraph, Table }
    public enum BorderType { Top, Right, Bottom, Left, Horizontal, Vertical }
    public enum LineStyle { None, Single }
    public enum SaveFormat { Doc, Xps, Emf, Bmp }

    public class Font
    {
        public string Name { get; set; }
        public double Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        internal Font Clone()
        {
            return (Font)MemberwiseClone();
        }
    }

    public class ParagraphFormat
    {
        private string _styleName = "Normal";
        private StyleIdentifier _styleIdentifier;

        public ParagraphAlignment Alignment { get; set; }

        public StyleIdentifier StyleIdentifier
        {
            get { return _styleIdentifier; }
            set
            {
                _styleIdentifier = value;
                _styleName = BuiltInName(value);
            }
        }

        /// <summary>The style is kept by name; the last of StyleIdentifier/StyleName set wins.</summary>
        public string StyleName
        {
            get { return _styleName; }
            set { _styleName = value; }
        }

        public LineSpacingRule LineSpacingRule { get; set; }
        public double LineSpacing { get; set; } = 12;
        public double LeftIndent { get; set; }
        public double RightIndent { get; set; }
        public double SpaceBefore { get; set; }
        public double SpaceAfter { get; set; }
        public bool SpaceBeforeAuto { get; set; }
        public bool SpaceAfterAuto { get; set; }
        public bool AddSpaceBetweenFarEastAndAlpha { get; set; } = true;
        public bool AddSpaceBetweenFarEastAndDigit { get; set; } = true;
        public bool WordWrap { get; set; } = true;

        internal ParagraphFormat Clone()
        {
            return (ParagraphFormat)MemberwiseClone();
        }

        internal static string BuiltInName(StyleIdentifier id)
        {
            switch (id)
            {
                case StyleIdentifier.PlainText:
                    return "Plain Text";
                case StyleIdentifier.NormalWeb:
                    return "Normal (Web)";
                case StyleIdentifier.Footer:
                    return "footer";
                default:
                    return "Normal";
            }
        }
    }

    /// <summary>Page settings in points. A new section is A4 with 72 pt margins.</summary>
    public class PageSetup
    {
        private PaperSize _paperSize;
        public PaperSize PaperSize
        {
            get { return _paperSize; }
            set
            {
                _paperSize = value;
                PageWidth = 595.3;
                PageHeight = 841.9;
            }
        }
        /// <summary>
        /// PageWidth and PageHeight change only through the PaperSize setter, which sets A4
        /// whatever the value; Aspose lets both be set directly.
        /// </summary>
        public double PageWidth { get; private set; } = 595.3;
        public double PageHeight { get; private set; } = 841.9;
        public double TopMargin { get; set; } = 72;
        public double BottomMargin { get; set; } = 72;
        public double LeftMargin { get; set; } = 72;
        public double RightMargin { get; set; } = 72;
        public double HeaderDistance { get; set; } = 36;
        public double FooterDistance { get; set; } = 36;
        public NumberStyle PageNumberStyle { get; set; }
        public int PageStartingNumber { get; set; } = 1;
        public bool RestartPageNumbering { get; set; }
        internal PageSetup Clone()
        {
            return (PageSetup)MemberwiseClone();
        }
    }

    public class Style
    {
        internal Style(string name, StyleType type)
        {
            Name = name;
            Type = type;
        }
        public string Name { get; }
        internal StyleType Type { get; }
        public Font Font { get; } = new Font();
        public ParagraphFormat ParagraphFormat { get; } = new ParagraphFormat();
    }

    /// <summary>Holds the built-in "Normal" and "Table Normal" styles and the ones added.</summary>
    public class StyleCollection : IEnumerable<Style>
    {
        private readonly List<Style> _styles = new List<Style>
        {
            new Style("Normal", StyleType.Paragraph), new Style("Table Normal", StyleType.Table)
        };
        internal StyleCollection() { }

        public int Count { get { return _styles.Count; } }

        public Style Add(StyleType type, string name)
        {
            var style = new Style(name, type);
            _styles.Add(style);
            return style;
        }

        public IEnumerator<Style> GetEnumerator()
        {
            return _styles.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
