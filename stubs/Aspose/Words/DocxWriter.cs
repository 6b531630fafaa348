// Part of the stand-in for Aspose.Words (only what OBROVIA calls): writes the node tree as a
// WordprocessingML package with DocumentFormat.OpenXml, whatever the file name ends in (a
// ".doc" name holds a .docx package; Word opens it). Not written: binary .doc, lists, fields
// other than PAGE, floating images, table style formatting beyond fonts and alignment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using V = DocumentFormat.OpenXml.Vml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    /// <summary>
    /// Write walks each section's body through Block, which sends tables to WriteTable and
    /// WriteCell and paragraphs to Inline, then builds the section's properties, adding one header
    /// or footer part for each HeaderFooter. _part names the part being filled so that image
    /// relationships go there: Write resets it to the main part before each body, and
    /// SectionProperties switches it to each new header or footer part.
    /// </summary>
    internal class DocxWriter
    {
        private uint _drawingId;
        private OpenXmlPart _part; // part the current story is written to (images go there)

        private static int Twips(double points)
        {
            return (int)Math.Round(points * 20);
        }
        private static string Id(string styleName)
        {
            return new string(styleName.Where(char.IsLetterOrDigit).ToArray());
        }

        public static void Write(Document doc, Stream stream)
        {
            using (var package = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                var main = package.AddMainDocumentPart();
                main.AddNewPart<StyleDefinitionsPart>().Styles = Styles(doc);
                var writer = new DocxWriter { _part = main };
                var body = new W.Body();
                var sections = doc.Sections.ToList();
                for (int i = 0; i < sections.Count; i++)
                {
                    var section = sections[i];
                    writer._part = main;
                    double width = section.PageSetup.PageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;
                    foreach (Node node in section.Body.Children)
                    {
                        body.Append(writer.Block(node, width));
                    }
                    var sectPr = writer.SectionProperties(section, main, width);
                    if (i == sections.Count - 1)
                    {
                        body.Append(sectPr);
                    }
                    else
                    {
                        // A section ends with a paragraph carrying its properties.
                        if (!(body.LastChild is W.Paragraph last))
                        {
                            body.Append(last = new W.Paragraph());
                        }
                        (last.ParagraphProperties ?? last.PrependChild(new W.ParagraphProperties())).Append(sectPr);
                    }
                }
                main.Document = new W.Document(body);
            }
        }

        private static W.Styles Styles(Document doc)
        {
            var styles = new W.Styles(new W.DocDefaults(
                new W.RunPropertiesDefault(new W.RunPropertiesBaseStyle(
                    new W.RunFonts { Ascii = "Times New Roman", HighAnsi = "Times New Roman", EastAsia = "宋体" },
                    new W.FontSize { Val = "24" })),
                new W.ParagraphPropertiesDefault()));
            // Skip(1) leaves out Normal, the first StyleIdentifier, which doc.Styles already
            // holds; the other built-in styles are written only as based on Normal with no
            // formatting of their own, while Aspose gives them Word's built-in formatting.
            var builtIn = Enum.GetValues(typeof(StyleIdentifier)).Cast<StyleIdentifier>().Skip(1).Select(ParagraphFormat.BuiltInName);
            foreach (var name in builtIn)
            {
                styles.Append(new W.Style(new W.StyleName { Val = name }, new W.BasedOn { Val = "Normal" }) { Type = W.StyleValues.Paragraph, StyleId = Id(name) });
            }
            foreach (var style in doc.Styles)
            {
                bool table = style.Type == StyleType.Table;
                var s = new W.Style(new W.StyleName { Val = style.Name }) { Type = table ? W.StyleValues.Table : W.StyleValues.Paragraph, StyleId = Id(style.Name) };
                if (style.Name == "Normal" || style.Name == "Table Normal")
                {
                    s.Default = true;
                }
                s.Append(new W.StyleParagraphProperties(new W.Justification { Val = Justification(style.ParagraphFormat.Alignment) }));
                s.Append(new W.StyleRunProperties(RunProperties(style.Font).ChildElements.Select(e => e.CloneNode(true))));
                if (table)
                {
                    s.Append(new W.StyleTableProperties(new W.TableCellMarginDefault(
                        new W.TableCellLeftMargin { Width = 108, Type = W.TableWidthValues.Dxa },
                        new W.TableCellRightMargin { Width = 108, Type = W.TableWidthValues.Dxa })));
                }
                styles.Append(s);
            }
            return styles;
        }

        private W.SectionProperties SectionProperties(Section section, MainDocumentPart main, double width)
        {
            var ps = section.PageSetup;
            var sectPr = new W.SectionProperties();
            foreach (var hf in section.ChildNodes.OfType<HeaderFooter>())
            {
                bool header = hf.HeaderFooterType == HeaderFooterType.HeaderPrimary;
                // Only HeaderPrimary is written as a header; every other type becomes a footer,
                // and both get the default reference, so first-page and even-page variants that
                // Aspose keeps apart are not kept here.
                OpenXmlPart part = header ? (OpenXmlPart)main.AddNewPart<HeaderPart>() : main.AddNewPart<FooterPart>();
                _part = part;
                var blocks = hf.Children.Select(n => Block(n, width)).ToList();
                if (!(blocks.LastOrDefault() is W.Paragraph))
                {
                    blocks.Add(new W.Paragraph());
                }
                if (header)
                {
                    ((HeaderPart)part).Header = new W.Header(blocks);
                    sectPr.Append(new W.HeaderReference { Type = W.HeaderFooterValues.Default, Id = main.GetIdOfPart(part) });
                }
                else
                {
                    ((FooterPart)part).Footer = new W.Footer(blocks);
                    sectPr.Append(new W.FooterReference { Type = W.HeaderFooterValues.Default, Id = main.GetIdOfPart(part) });
                }
            }
            sectPr.Append(new W.SectionType { Val = W.SectionMarkValues.NextPage });
            sectPr.Append(new W.PageSize { Width = (uint)Twips(ps.PageWidth), Height = (uint)Twips(ps.PageHeight) });
            sectPr.Append(new W.PageMargin
            {
                Top = Twips(ps.TopMargin), Bottom = Twips(ps.BottomMargin), Left = (uint)Twips(ps.LeftMargin), Right = (uint)Twips(ps.RightMargin),
                Header = (uint)Twips(ps.HeaderDistance), Footer = (uint)Twips(ps.FooterDistance), Gutter = 0
            });
            var numType = new W.PageNumberType { Format = NumberFormat(ps.PageNumberStyle) };
            if (ps.RestartPageNumbering)
            {
                numType.Start = ps.PageStartingNumber;
            }
            sectPr.Append(numType);
            return sectPr;
        }

        private static W.NumberFormatValues NumberFormat(NumberStyle style)
        {
            switch (style)
            {
                case NumberStyle.UppercaseRoman:
                    return W.NumberFormatValues.UpperRoman;
                case NumberStyle.LowercaseRoman:
                    return W.NumberFormatValues.LowerRoman;
                case NumberStyle.NumberInDash:
                    return W.NumberFormatValues.NumberInDash;
                default:
                    return W.NumberFormatValues.Decimal;
            }
        }

        // Block-level node (paragraph or table); width is the space it has, in points.
        private OpenXmlElement Block(Node node, double width)
        {
            if (node is Table table)
            {
                return WriteTable(table, width);
            }
            var p = (Paragraph)node;
            var para = new W.Paragraph(ParagraphProperties(p.ParagraphFormat));
            foreach (Node child in p.Children)
            {
                para.Append(Inline(child));
            }
            return para;
        }

        private static W.ParagraphProperties ParagraphProperties(ParagraphFormat f)
        {
            var spacing = new W.SpacingBetweenLines
            {
                Before = Twips(f.SpaceBefore).ToString(), After = Twips(f.SpaceAfter).ToString(),
                BeforeAutoSpacing = f.SpaceBeforeAuto, AfterAutoSpacing = f.SpaceAfterAuto
            };
            if (f.LineSpacingRule == LineSpacingRule.AtLeast)
            {
                spacing.Line = Twips(f.LineSpacing).ToString();
                spacing.LineRule = W.LineSpacingRuleValues.AtLeast;
            }
            else if (f.LineSpacingRule == LineSpacingRule.Multiple)
            {
                // Twips serves both rules: 18 pt gives 360, which AtLeast reads as 18 pt and
                // Multiple (rule auto, 240 per line) as one and a half lines.
                spacing.Line = Twips(f.LineSpacing).ToString();
                spacing.LineRule = W.LineSpacingRuleValues.Auto;
            }
            var pPr = new W.ParagraphProperties(new W.ParagraphStyleId { Val = Id(f.StyleName) });
            if (!f.WordWrap)
            {
                pPr.Append(new W.WordWrap { Val = false });
            }
            if (!f.AddSpaceBetweenFarEastAndAlpha)
            {
                pPr.Append(new W.AutoSpaceDE { Val = false });
            }
            if (!f.AddSpaceBetweenFarEastAndDigit)
            {
                pPr.Append(new W.AutoSpaceDN { Val = false });
            }
            pPr.Append(spacing);
            pPr.Append(new W.Indentation { Left = Twips(f.LeftIndent).ToString(), Right = Twips(f.RightIndent).ToString() });
            pPr.Append(new W.Justification { Val = Justification(f.Alignment) });
            return pPr;
        }

        private static W.JustificationValues Justification(ParagraphAlignment a)
        {
            switch (a)
            {
                case ParagraphAlignment.Center:
                    return W.JustificationValues.Center;
                case ParagraphAlignment.Right:
                    return W.JustificationValues.Right;
                case ParagraphAlignment.Justify:
                    return W.JustificationValues.Both;
                default:
                    return W.JustificationValues.Left;
            }
        }

        private static W.RunProperties RunProperties(Font font)
        {
            var rPr = new W.RunProperties();
            if (font.Name != null)
            {
                rPr.Append(new W.RunFonts { Ascii = font.Name, HighAnsi = font.Name, EastAsia = font.Name, ComplexScript = font.Name });
            }
            if (font.Bold)
            {
                rPr.Append(new W.Bold());
            }
            if (font.Italic)
            {
                rPr.Append(new W.Italic());
            }
            if (font.Size > 0)
            {
                string halfPoints = ((int)Math.Round(font.Size * 2)).ToString();
                rPr.Append(new W.FontSize { Val = halfPoints }, new W.FontSizeComplexScript { Val = halfPoints });
            }
            return rPr;
        }

        private OpenXmlElement Inline(Node node)
        {
            if (node is Run run)
            {
                var r = new W.Run(RunProperties(run.Font), new W.Text(run.Text) { Space = SpaceProcessingModeValues.Preserve });
                return run.FieldCode == null ? (OpenXmlElement)r : new W.SimpleField(r) { Instruction = " " + run.FieldCode + " " };
            }
            var shape = (Shape)node;
            return shape.ShapeType == ShapeType.Image ? new W.Run(Image(shape)) : new W.Run(TextBox(shape));
        }

        private W.Drawing Image(Shape shape)
        {
            string relId = "rIdImg" + (++_drawingId);
            var imagePart = _part.AddNewPart<ImagePart>("image/png", relId);
            // The part is always typed image/png and gets the bytes of ImageData.Png, or none when
            // that is null.
            using (var ms = new MemoryStream(shape.ImageData.Png ?? Array.Empty<byte>()))
            {
                imagePart.FeedData(ms);
            }
            // One point is 12700 EMU, so a 100 by 50 point image has extents 1270000 by 635000.
            long cx = (long)(shape.Width * 12700), cy = (long)(shape.Height * 12700);
            var picture = new PIC.Picture(
                new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = 0U, Name = "image" + _drawingId + ".png" }, new PIC.NonVisualPictureDrawingProperties()),
                new PIC.BlipFill(new A.Blip { Embed = relId }, new A.Stretch(new A.FillRectangle())),
                new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = cx, Cy = cy }),
                    new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle }));
            return new W.Drawing(new DW.Inline(
                new DW.Extent { Cx = cx, Cy = cy },
                new DW.EffectExtent { LeftEdge = 0, TopEdge = 0, RightEdge = 0, BottomEdge = 0 },
                new DW.DocProperties { Id = _drawingId, Name = "Picture " + _drawingId },
                new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks { NoChangeAspect = true }),
                new A.Graphic(new A.GraphicData(picture) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
            { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
        }

        // A floating VML text box, aligned horizontally to the column, its top at the paragraph.
        private W.Picture TextBox(Shape shape)
        {
            string align = shape.HorizontalAlignment == HorizontalAlignment.None ? "" :
                ";mso-position-horizontal:" + shape.HorizontalAlignment.ToString().ToLowerInvariant();
            string style = FormattableString.Invariant(
                $"position:absolute;margin-left:0;margin-top:0;width:{shape.Width}pt;height:{shape.Height}pt;z-index:1{align};mso-position-horizontal-relative:text;mso-position-vertical-relative:text");
            var content = new W.TextBoxContent(shape.Children.Select(n => Block(n, shape.Width)));
            return new W.Picture(new V.Shape(new V.TextBox(content) { Inset = "0,0,0,0" })
            {
                Id = "TextBox" + (++_drawingId), Style = style, Filled = shape.Filled, Stroked = shape.Stroked,
                StrokeWeight = FormattableString.Invariant($"{shape.StrokeWeight}pt")
            });
        }

        private W.Table WriteTable(Table table, double available)
        {
            var rows = table.Rows.ToList();
            double tableWidth = table.PreferredWidth?.Points ?? available;
            // Cell widths in points: preferred, else Width, else an equal share of the table.
            var widths = rows.Select(r => r.Cells.Select(c => c.CellFormat.PreferredWidth?.Points ??
                (c.CellFormat.Width > 0 ? c.CellFormat.Width : tableWidth / Math.Max(1, r.Cells.Count))).ToList()).ToList();

            // Grid: every cell edge of every row, edges closer than half a point taken as one.
            var grid = new List<int> { 0 };
            int Snap(int x)
            {
                foreach (int g in grid)
                {
                    if (Math.Abs(g - x) <= 10)
                    {
                        return g;
                    }
                }
                grid.Add(x);
                return x;
            }
            var edges = widths.Select(ws =>
            {
                int x = 0;
                return ws.Select(w => Snap(x += Twips(w))).ToList();
            }).ToList();
            // For a row of two 100 pt cells and a row of one 200.3 pt cell, the edges are 2000 and
            // 4000 twips, then 4006, which snaps to 4000 because the first grid value within 10
            // twips wins; the sorted grid 0, 2000, 4000 gives two 2000-twip columns.
            grid.Sort();

            var tblPr = new W.TableProperties();
            if (table.Style != null)
            {
                tblPr.Append(new W.TableStyle { Val = Id(table.Style.Name) });
            }
            tblPr.Append(table.FitToWindow ? new W.TableWidth { Width = "5000", Type = W.TableWidthUnitValues.Pct }
                : table.PreferredWidth != null ? new W.TableWidth { Width = Twips(table.PreferredWidth.Points).ToString(), Type = W.TableWidthUnitValues.Dxa }
                : new W.TableWidth { Width = "0", Type = W.TableWidthUnitValues.Auto });
            if (table.Alignment == TableAlignment.Center)
            {
                tblPr.Append(new W.TableJustification { Val = W.TableRowAlignmentValues.Center });
            }
            var b = table.Borders;
            // The indexes follow the BorderType order Top, Right, Bottom, Left, Horizontal,
            // Vertical, while Word wants top, left, bottom, right, inside horizontal, inside
            // vertical.
            tblPr.Append(new W.TableBorders(Border<W.TopBorder>(b[0]), Border<W.LeftBorder>(b[3]), Border<W.BottomBorder>(b[2]),
                Border<W.RightBorder>(b[1]), Border<W.InsideHorizontalBorder>(b[4]), Border<W.InsideVerticalBorder>(b[5])));
            tblPr.Append(new W.TableLayout { Type = table.AllowAutoFit ? W.TableLayoutValues.Autofit : W.TableLayoutValues.Fixed });
            tblPr.Append(new W.TableCellMarginDefault(
                new W.TopMargin { Width = Twips(Math.Max(0, table.TopPadding)).ToString(), Type = W.TableWidthUnitValues.Dxa },
                new W.TableCellLeftMargin { Width = (short)Twips(Math.Max(0, table.LeftPadding)), Type = W.TableWidthValues.Dxa },
                new W.BottomMargin { Width = Twips(Math.Max(0, table.BottomPadding)).ToString(), Type = W.TableWidthUnitValues.Dxa },
                new W.TableCellRightMargin { Width = (short)Twips(Math.Max(0, table.RightPadding)), Type = W.TableWidthValues.Dxa }));
            var result = new W.Table(tblPr, new W.TableGrid(grid.Skip(1).Select((g, i) => new W.GridColumn { Width = (g - grid[i]).ToString() })));

            for (int r = 0; r < rows.Count; r++)
            {
                var row = rows[r];
                var trPr = new W.TableRowProperties();
                if (!row.RowFormat.AllowBreakAcrossPages)
                {
                    trPr.Append(new W.CantSplit());
                }
                if (row.RowFormat.HeightRule != HeightRule.Auto)
                {
                    trPr.Append(new W.TableRowHeight
                    {
                        Val = (uint)Twips(row.RowFormat.Height),
                        HeightType = row.RowFormat.HeightRule == HeightRule.Exactly ? W.HeightRuleValues.Exact : W.HeightRuleValues.AtLeast
                    });
                }
                if (row.RowFormat.HeadingFormat)
                {
                    trPr.Append(new W.TableHeader());
                }
                var tr = new W.TableRow(trPr);
                var cells = row.Cells.ToList();
                int start = 0;
                for (int c = 0; c < cells.Count; c++)
                {
                    int end = edges[r][c];
                    // The span counts the grid edges after the previous cell's edge up to this
                    // cell's: in that example the 200.3 pt cell covers 2000 and 4000, a span of 2.
                    int span = grid.Count(g => g > start && g <= end);
                    tr.Append(WriteCell(cells[c], widths[r][c], Math.Max(1, span)));
                    start = end;
                }
                result.Append(tr);
            }
            return result;
        }

        private W.TableCell WriteCell(Cell cell, double width, int span)
        {
            var f = cell.CellFormat;
            var tcPr = new W.TableCellProperties(new W.TableCellWidth { Width = Twips(width).ToString(), Type = W.TableWidthUnitValues.Dxa });
            if (span > 1)
            {
                tcPr.Append(new W.GridSpan { Val = span });
            }
            if (f.HorizontalMerge != CellMerge.None)
            {
                tcPr.Append(new W.HorizontalMerge { Val = f.HorizontalMerge == CellMerge.First ? W.MergedCellValues.Restart : W.MergedCellValues.Continue });
            }
            if (f.VerticalMerge != CellMerge.None)
            {
                tcPr.Append(new W.VerticalMerge { Val = f.VerticalMerge == CellMerge.First ? W.MergedCellValues.Restart : W.MergedCellValues.Continue });
            }
            var s = f.Borders.Sides;
            if (s.Any(x => x.Style != null))
            {
                var borders = new W.TableCellBorders();
                if (s[0].Style != null)
                {
                    borders.Append(Border<W.TopBorder>(s[0]));
                }
                if (s[3].Style != null)
                {
                    borders.Append(Border<W.LeftBorder>(s[3]));
                }
                if (s[2].Style != null)
                {
                    borders.Append(Border<W.BottomBorder>(s[2]));
                }
                if (s[1].Style != null)
                {
                    borders.Append(Border<W.RightBorder>(s[1]));
                }
                tcPr.Append(borders);
            }
            if (!f.WrapText)
            {
                tcPr.Append(new W.NoWrap());
            }
            if (f.Padding.Any(p => p != null))
            {
                // Word takes no negative cell margins: those are written as 0.
                var mar = new W.TableCellMargin();
                if (f.Padding[2] != null)
                {
                    mar.Append(new W.TopMargin { Width = Twips(Math.Max(0, f.TopPadding)).ToString(), Type = W.TableWidthUnitValues.Dxa });
                }
                if (f.Padding[0] != null)
                {
                    mar.Append(new W.LeftMargin { Width = Twips(Math.Max(0, f.LeftPadding)).ToString(), Type = W.TableWidthUnitValues.Dxa });
                }
                if (f.Padding[3] != null)
                {
                    mar.Append(new W.BottomMargin { Width = Twips(Math.Max(0, f.BottomPadding)).ToString(), Type = W.TableWidthUnitValues.Dxa });
                }
                if (f.Padding[1] != null)
                {
                    mar.Append(new W.RightMargin { Width = Twips(Math.Max(0, f.RightPadding)).ToString(), Type = W.TableWidthUnitValues.Dxa });
                }
                tcPr.Append(mar);
            }
            if (f.FitText)
            {
                tcPr.Append(new W.TableCellFitText());
            }
            tcPr.Append(new W.TableCellVerticalAlignment { Val = f.VerticalAlignment == CellVerticalAlignment.Center ? W.TableVerticalAlignmentValues.Center : W.TableVerticalAlignmentValues.Top });
            var tc = new W.TableCell(tcPr);
            // Nested blocks get the cell width less its left and right padding, with negative
            // padding counted as 0.
            double inner = width - Math.Max(0, f.LeftPadding) - Math.Max(0, f.RightPadding);
            foreach (Node n in cell.Children)
            {
                tc.Append(Block(n, inner));
            }
            // A cell must end with a paragraph (also after a nested table).
            if (!(tc.LastChild is W.Paragraph))
            {
                tc.Append(new W.Paragraph());
            }
            return tc;
        }

        private static T Border<T>(Tables.Border border) where T : W.BorderType, new()
        {
            // Size is in eighths of a point with a floor of 2: 0.5 pt gives 4, and 0.1 pt rounds
            // to 1 and becomes 2. Any style other than None is written as a single line, and a
            // colour with alpha 0 is written as auto.
            return border.LineStyle == LineStyle.None
                ? new T { Val = W.BorderValues.Nil }
                : new T
                {
                    Val = W.BorderValues.Single, Size = (uint)Math.Max(2, Math.Round(border.LineWidth * 8)), Space = 0U,
                    Color = border.Color.A == 0 ? "auto" : $"{border.Color.R:X2}{border.Color.G:X2}{border.Color.B:X2}"
                };
        }
    }
}
