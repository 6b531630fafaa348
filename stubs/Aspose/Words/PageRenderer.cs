// Part of the stand-in for Aspose.Words (only what OBROVIA calls). This is NOT a Word layout
// engine: it is a plain renderer that draws each section as exactly one page (the reports
// build one section per page), so Document.PageCount is the number of sections. It draws
// paragraph text in the first run's font (wrapped, aligned), inline images, text boxes, and
// tables with their widths, row heights, merges and borders, with System.Drawing. Text that
// does not fit is not moved to another page; fields, styles and fine typography are ignored.
// EMF and BMP pages come from it directly; XPS pages carry that picture at 150 dpi.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Saving;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    internal class PageRenderer
    {
        private readonly Graphics _g;
        private readonly ImageAttributes _imageAttributes;

        private PageRenderer(Graphics g, bool grayscale)
        {
            _g = g;
            if (grayscale)
            {
                // Only pictures pass through this matrix, so in grayscale mode text stays black
                // and table borders keep their colours, whereas Aspose renders the whole page in
                // grayscale.
                float[] luma = { 0.299f, 0.587f, 0.114f };
                _imageAttributes = new ImageAttributes();
                _imageAttributes.SetColorMatrix(new ColorMatrix(new[]
                {
                    new[] { luma[0], luma[0], luma[0], 0f, 0f }, new[] { luma[1], luma[1], luma[1], 0f, 0f },
                    new[] { luma[2], luma[2], luma[2], 0f, 0f }, new[] { 0f, 0f, 0f, 1f, 0f }, new[] { 0f, 0f, 0f, 0f, 1f }
                }));
            }
        }

        internal static void WriteImage(Document doc, Stream stream, ImageSaveOptions options)
        {
            // A page index picks a section here, while Aspose counts pages from its layout, where
            // one section can run over several pages.
            var section = doc.Sections[options.PageIndex];
            bool gray = options.ColorMode == Saving.ColorMode.Grayscale;
            // Every other image format is written as an EMF metafile below, whereas Aspose writes
            // the format the options name, such as PNG or JPEG.
            if (options.SaveFormat == SaveFormat.Bmp)
            {
                using (var bitmap = RenderBitmap(section, options.Scale, gray))
                {
                    bitmap.Save(stream, ImageFormat.Bmp);
                }
                return;
            }
            var ps = section.PageSetup;
            using (var reference = new Bitmap(1, 1))
            using (var referenceGraphics = Graphics.FromImage(reference))
            {
                IntPtr hdc = referenceGraphics.GetHdc();
                var frame = new RectangleF(0, 0, (float)ps.PageWidth * options.Scale, (float)ps.PageHeight * options.Scale);
                using (var metafile = new Metafile(stream, hdc, frame, MetafileFrameUnit.Point, EmfType.EmfPlusDual))
                {
                    referenceGraphics.ReleaseHdc(hdc);
                    using (var g = Graphics.FromImage(metafile))
                    {
                        g.PageUnit = GraphicsUnit.Point;
                        g.ScaleTransform(options.Scale, options.Scale);
                        new PageRenderer(g, gray).DrawPage(section);
                    }
                }
            }
        }

        /// <summary>The page at 96 dpi times scale, on white.</summary>
        private static Bitmap RenderBitmap(Section section, float scale, bool gray)
        {
            var ps = section.PageSetup;
            float zoom = 96f / 72 * scale;
            var bitmap = new Bitmap((int)Math.Ceiling(ps.PageWidth * zoom), (int)Math.Ceiling(ps.PageHeight * zoom), PixelFormat.Format24bppRgb);
            bitmap.SetResolution(96 * scale, 96 * scale);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.PageUnit = GraphicsUnit.Pixel;
                g.ScaleTransform(zoom, zoom);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                new PageRenderer(g, gray).DrawPage(section);
            }
            return bitmap;
        }

        /// <summary>Writes an XPS package to the stream: one fixed page per section.</summary>
        internal static void WriteXps(Document doc, Stream stream)
        {
            var fixedDocument = new System.Windows.Documents.FixedDocument();
            foreach (Section section in doc.Sections)
            {
                double width = section.PageSetup.PageWidth * 96 / 72, height = section.PageSetup.PageHeight * 96 / 72;
                var page = new System.Windows.Documents.FixedPage { Width = width, Height = height };
                // The XPS page holds only this bitmap, so its text cannot be selected or searched,
                // unlike Aspose, which writes XPS text as glyphs and drawings as vector paths.
                using (var bitmap = RenderBitmap(section, 150f / 96, false))
                {
                    page.Children.Add(new System.Windows.Controls.Image { Source = ToBitmapSource(bitmap), Width = width, Height = height });
                }
                var content = new System.Windows.Documents.PageContent();
                ((System.Windows.Markup.IAddChild)content).AddChild(page);
                fixedDocument.Pages.Add(content);
            }
            // Written to a buffer first, so closing the package leaves the caller's stream open.
            var buffer = new MemoryStream();
            using (var package = Package.Open(buffer, FileMode.Create, FileAccess.ReadWrite))
            using (var xps = new System.Windows.Xps.Packaging.XpsDocument(package))
            {
                System.Windows.Xps.Packaging.XpsDocument.CreateXpsDocumentWriter(xps).Write(fixedDocument);
            }
            byte[] bytes = buffer.ToArray();
            stream.Write(bytes, 0, bytes.Length);
        }

        private static System.Windows.Media.Imaging.BitmapSource ToBitmapSource(Bitmap bitmap)
        {
            var ms = new MemoryStream();
            bitmap.Save(ms, ImageFormat.Png);
            ms.Position = 0;
            return System.Windows.Media.Imaging.BitmapFrame.Create(ms, System.Windows.Media.Imaging.BitmapCreateOptions.None,
                System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);
        }

        private void DrawPage(Section section)
        {
            var ps = section.PageSetup;
            float left = (float)ps.LeftMargin, width = (float)(ps.PageWidth - ps.LeftMargin - ps.RightMargin);
            foreach (var hf in section.ChildNodes.OfType<HeaderFooter>())
            {
                if (hf.HeaderFooterType == HeaderFooterType.HeaderPrimary)
                {
                    Blocks(hf.Children, left, (float)ps.HeaderDistance, width, true);
                }
                else
                {
                    float height = Blocks(hf.Children, left, 0, width, false);
                    Blocks(hf.Children, left, (float)(ps.PageHeight - ps.FooterDistance) - height, width, true);
                }
            }
            Blocks(section.Body.Children, left, (float)ps.TopMargin, width, true);
        }

        // Lays the blocks out downwards from y; draws them when draw is set. Returns the height used.
        private float Blocks(IEnumerable<Node> nodes, float x, float y, float width, bool draw)
        {
            float top = y;
            foreach (var node in nodes)
            {
                y += node is Table table ? DrawTable(table, x, y, width, draw) : DrawParagraph((Paragraph)node, x, y, width, draw);
            }
            return y - top;
        }

        private static System.Drawing.Font GdiFont(Words.Font font)
        {
            var style = (font.Bold ? FontStyle.Bold : 0) | (font.Italic ? FontStyle.Italic : 0);
            return new System.Drawing.Font(font.Name ?? "宋体", (float)(font.Size > 0 ? font.Size : 12), style, GraphicsUnit.World);
        }

        private float DrawParagraph(Paragraph p, float x, float y, float width, bool draw)
        {
            var f = p.ParagraphFormat;
            var runs = p.Children.OfType<Run>().ToList();
            string text = string.Concat(runs.Select(r => r.Text));
            var fontRun = runs.FirstOrDefault(r => r.Text.Length > 0) ?? runs.FirstOrDefault();
            float top = y + (float)f.SpaceBefore;
            float indentLeft = (float)f.LeftIndent, textWidth = Math.Max(1, width - indentLeft - (float)f.RightIndent);
            var align = f.Alignment == ParagraphAlignment.Center ? StringAlignment.Center
                : f.Alignment == ParagraphAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
            float height;
            using (var font = GdiFont(fontRun?.Font ?? new Words.Font()))
            using (var format = new StringFormat { Alignment = align })
            {
                float lineHeight = font.GetHeight(_g);
                float textHeight = text.Length == 0 ? lineHeight : _g.MeasureString(text, font, (int)Math.Ceiling(textWidth), format).Height;
                if (f.LineSpacingRule == LineSpacingRule.Multiple)
                {
                    textHeight *= (float)f.LineSpacing / 12;
                }
                else if (f.LineSpacingRule == LineSpacingRule.AtLeast)
                {
                    textHeight = Math.Max(textHeight, (float)f.LineSpacing);
                }
                height = text.Length == 0 && p.Children.OfType<Shape>().Any(s => s.ShapeType == ShapeType.Image) ? 0 : textHeight;
                if (draw && text.Length > 0)
                {
                    // The whole paragraph is drawn as one black string whatever its runs' fonts
                    // say, while Aspose formats each run on its own.
                    _g.DrawString(text, font, Brushes.Black, new RectangleF(x + indentLeft, top, textWidth, textHeight + lineHeight), format);
                }
            }
            // Inline images follow the text, side by side; text boxes float at the paragraph top.
            var images = p.Children.OfType<Shape>().Where(s => s.ShapeType == ShapeType.Image).ToList();
            float imagesWidth = images.Sum(s => (float)s.Width);
            float ix = x + indentLeft + (align == StringAlignment.Center ? (textWidth - imagesWidth) / 2 : align == StringAlignment.Far ? textWidth - imagesWidth : 0);
            foreach (var shape in images)
            {
                if (draw && shape.ImageData.Png != null)
                {
                    using (var ms = new MemoryStream(shape.ImageData.Png))
                    using (var image = Image.FromStream(ms))
                    {
                        _g.DrawImage(image, new Rectangle((int)ix, (int)(top + height), (int)shape.Width, (int)shape.Height),
                            0, 0, image.Width, image.Height, GraphicsUnit.Pixel, _imageAttributes);
                    }
                }
                ix += (float)shape.Width;
            }
            height += images.Count == 0 ? 0 : images.Max(s => (float)s.Height);
            foreach (var box in p.Children.OfType<Shape>().Where(s => s.ShapeType == ShapeType.TextBox))
            {
                // A text box is placed only by its horizontal alignment within the text column, at
                // the paragraph's top, while Aspose also applies the shape's relative positions
                // and offsets.
                float bx = box.HorizontalAlignment == Drawing.HorizontalAlignment.Center ? x + (width - (float)box.Width) / 2
                    : box.HorizontalAlignment == Drawing.HorizontalAlignment.Right ? x + width - (float)box.Width : x;
                if (draw)
                {
                    Blocks(box.Children, bx, top, (float)box.Width, true);
                }
            }
            return top - y + height + (float)f.SpaceAfter;
        }

        private float DrawTable(Table table, float x, float y, float width, bool draw)
        {
            var rows = table.Rows.ToList();
            float tableWidth = (float)(table.PreferredWidth?.Points ?? width);
            if (table.Alignment == TableAlignment.Center)
            {
                x += (width - tableWidth) / 2;
            }
            float top = y;
            for (int r = 0; r < rows.Count; r++)
            {
                var cells = rows[r].Cells.ToList();
                var widths = cells.Select(c => (float)(c.CellFormat.PreferredWidth?.Points ??
                    (c.CellFormat.Width > 0 ? c.CellFormat.Width : tableWidth / cells.Count))).ToList();
                // Horizontally merged cells give their width to the first cell of the merge.
                for (int c = cells.Count - 1; c > 0; c--)
                {
                    if (cells[c].CellFormat.HorizontalMerge == CellMerge.Previous)
                    {
                        widths[c - 1] += widths[c];
                        widths[c] = 0;
                    }
                }

                var format = rows[r].RowFormat;
                float content = 0;
                for (int c = 0; c < cells.Count; c++)
                {
                    if (widths[c] > 0 && cells[c].CellFormat.VerticalMerge != CellMerge.Previous)
                    {
                        content = Math.Max(content, CellHeight(cells[c], widths[c]));
                    }
                }
                float height = format.HeightRule == HeightRule.Exactly ? (float)format.Height
                    : format.HeightRule == HeightRule.AtLeast ? Math.Max((float)format.Height, content) : content;

                if (draw)
                {
                    var next = r + 1 < rows.Count ? rows[r + 1].Cells.ToList() : null;
                    float cx = x;
                    for (int c = 0; c < cells.Count; c++)
                    {
                        if (widths[c] <= 0)
                        {
                            continue;
                        }
                        var cf = cells[c].CellFormat;
                        bool mergedAbove = cf.VerticalMerge == CellMerge.Previous;
                        bool mergedBelow = next != null && c < next.Count && next[c].CellFormat.VerticalMerge == CellMerge.Previous;
                        if (!mergedAbove)
                        {
                            float ch = CellHeight(cells[c], widths[c]);
                            float cy = y + (float)Math.Max(0, cf.TopPadding) + (cf.VerticalAlignment == CellVerticalAlignment.Center ? Math.Max(0, (height - ch) / 2) : 0);
                            Blocks(cells[c].Children, cx + (float)cf.LeftPadding, cy, widths[c] - (float)(cf.LeftPadding + cf.RightPadding), true);
                        }
                        var sides = cf.Borders.Sides;
                        var b = table.Borders;
                        if (!mergedAbove)
                        {
                            Line(sides[0].Style != null ? sides[0] : r == 0 ? b[0] : b[4], cx, y, cx + widths[c], y);
                        }
                        if (!mergedBelow)
                        {
                            Line(sides[2].Style != null ? sides[2] : r == rows.Count - 1 ? b[2] : b[4], cx, y + height, cx + widths[c], y + height);
                        }
                        Line(sides[3].Style != null ? sides[3] : c == 0 ? b[3] : b[5], cx, y, cx, y + height);
                        Line(sides[1].Style != null ? sides[1] : c == cells.Count - 1 ? b[1] : b[5], cx + widths[c], y, cx + widths[c], y + height);
                        cx += widths[c];
                    }
                }
                y += height;
            }
            return y - top;
        }

        private float CellHeight(Cell cell, float width)
        {
            var f = cell.CellFormat;
            return Blocks(cell.Children, 0, 0, width - (float)(f.LeftPadding + f.RightPadding), false)
                + (float)(Math.Max(0, f.TopPadding) + Math.Max(0, f.BottomPadding));
        }

        private void Line(Tables.Border border, float x1, float y1, float x2, float y2)
        {
            if (border.LineStyle == LineStyle.None)
            {
                return;
            }
            using (var pen = new Pen(border.Color, (float)border.LineWidth))
            {
                _g.DrawLine(pen, x1, y1, x2, y2);
            }
        }
    }
}
