/*
 * Builds the page layout and the shared table formatting for a Word report with Aspose.Words,
 * driven by the print settings in App.MGDPrintSetInfo. SetPageSetup converts margins given in
 * millimetres into points for the builder's current section. InsertPageNumber walks every section
 * and places a borderless text box in the footer, holding a literal page-number string chosen by
 * PageStyle. The table helpers share the doc and builder fields and the _tableStyle field, which
 * CreateTableStyle must fill before SetTableFormat applies it. The two base-info methods rebuild
 * singleBaseParaTableList as labelled strings, each tagged with its grid row and column, for the
 * report header table.
 */
using System;
using System.Collections.Generic;
using Aspose.Words;
using Aspose.Words.Tables;
using System.IO;
using System.Drawing;
using Aspose.Words.Drawing;

namespace OBROVIA
{
    public partial class CMyWord
    {
        /// <summary>
        /// Adds a page number to each section's footer when IsPrintPageNumber is set, and otherwise
        /// returns without touching the document.
        /// </summary>
        private void InsertPageNumber()
        {
            //如果不插入页号
            if (!App.MGDPrintSetInfo.IsPrintPageNumber)
            {
                return;
            }

            // Index is used both as the section index and as the offset from StartPageNumber, so
            // numbering advances by one per section, not per physical page.
            for (int Index = 0; Index < builder.Document.Sections.Count; Index++)
            {
                // Moving the builder makes CurrentSection and builder.PageSetup point at this
                // section, and SetPageNumberStyle relies on that.
                builder.MoveToSection(Index);

                //设置页码的风格:罗马数字、阿拉伯数字。。。
                SetPageNumberStyle();

                //设置页码的起始页
                builder.CurrentSection.PageSetup.PageStartingNumber = App.MGDPrintSetInfo.StartPageNumber + Index;

                Shape pageNumberShape = null;
                Paragraph pageNumberParagraph = null;

                //面眉
                if (!App.MGDPrintSetInfo.IsPrintPageFooter)
                {
                    // When IsPrintPageFooter is false, a primary footer with one empty-text
                    // paragraph is built here. Appending it after the section's last child makes
                    // it the node that the page-number lookup below picks up.
                    HeaderFooter footerPrimary = new HeaderFooter(doc, HeaderFooterType.FooterPrimary);
                    Paragraph footerPrimaryPara = new Paragraph(doc);

                    //设置面眉的上的文字
                    String fontName = App.MGDPrintSetInfo.PageFooterFont;
                    // The run size comes from the PageHeaderFontSize index, mapped to points by
                    // GetHeaderFontSize.
                    float size = GetHeaderFontSize(App.MGDPrintSetInfo.PageHeaderFontSize);

                    AddRunToParagraph(footerPrimaryPara, "",
                        fontName, size, false, false);

                    footerPrimary.Paragraphs.Add(footerPrimaryPara);
                    // InsertAfter on LastChild puts the footer at the very end of the section,
                    // which the LastChild lookup below depends on.
                    builder.CurrentSection.InsertAfter(footerPrimary, builder.CurrentSection.LastChild);
                }

                //页码
                HeaderFooter footer = builder.CurrentSection.LastChild as HeaderFooter; //获取footer
                // The footer lookup above casts the section's last child and then uses its first
                // child as a Paragraph. So this code needs a header or footer in that position
                // whose first child is a paragraph.
                pageNumberShape = new Shape(doc, ShapeType.TextBox); //新建控件
                pageNumberParagraph = new Paragraph(doc);

                // The paragraph lives inside the text box, and the box itself is added as an
                // inline child of the footer's first paragraph.
                pageNumberShape.ChildNodes.Add(pageNumberParagraph);
                (footer.FirstChild as Paragraph).Runs.Add(pageNumberShape); //加入段落

                //控件属性设置
                pageNumberShape.DistanceBottom = 0;
                // Distances and sizes are in points: 9 pt of wrap gap on left and right, and a 144
                // by 144 pt box (144 / 72 = two inches). With no fill and no stroke, only the
                // number text shows.
                pageNumberShape.DistanceLeft = 9;
                pageNumberShape.DistanceRight = 9;
                pageNumberShape.DistanceTop = 0;
                pageNumberShape.Height = 144;
                pageNumberShape.Width = 144;
                pageNumberShape.WrapSide = WrapSide.Both;
                pageNumberShape.Filled = false;
                pageNumberShape.Stroked = false;
                pageNumberShape.StrokeWeight = 0.75;
                pageNumberShape.VerticalAlignment = Aspose.Words.Drawing.VerticalAlignment.None;
                pageNumberShape.Font.Size = 9;
                pageNumberShape.Font.Name = "Times New Roman";
                //段落相关设置
                pageNumberParagraph.ParagraphFormat.StyleIdentifier = StyleIdentifier.Footer; //页脚样式
                //是否插在左，中，右
                if (App.MGDPrintSetInfo.PageLocation == 0)
                {
                    // PageLocation 0 centres both the paragraph and the box, 1 puts them left and
                    // 2 puts them right. Any other value keeps the defaults of the new paragraph
                    // and shape.
                    pageNumberParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                    pageNumberShape.HorizontalAlignment = Aspose.Words.Drawing.HorizontalAlignment.Center;
                }
                if (App.MGDPrintSetInfo.PageLocation == 1)
                {
                    pageNumberParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                    pageNumberShape.HorizontalAlignment = Aspose.Words.Drawing.HorizontalAlignment.Left;
                }
                if (App.MGDPrintSetInfo.PageLocation == 2)
                {
                    pageNumberParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                    pageNumberShape.HorizontalAlignment = Aspose.Words.Drawing.HorizontalAlignment.Right;
                }

                // The number is literal text fixed at build time, not a page field. For example,
                // with StartPageNumber 1 the third section (Index 2) shows 3. Styles 3 and 4 split
                // the text into three runs so the digits sit in their own run. Any other style
                // leaves the text box empty.
                switch (App.MGDPrintSetInfo.PageStyle)
                {
                    case 0:
                        Run pageNumberRun1 = new Run(doc);
                        pageNumberRun1.Font.Size = 9;
                        pageNumberRun1.Font.Name = "Times New Roman";

                        // Style 0 gives the plain number, for example StartPageNumber 5 and Index
                        // 1 give "6".
                        pageNumberRun1.Text = GetPageNumberStr(Index); //页码1,2，3
                        pageNumberParagraph.ChildNodes.Add(pageNumberRun1);
                        break;
                    case 1:
                        Run pageNumberRun2 = new Run(doc);
                        pageNumberRun2.Font.Size = 9;
                        pageNumberRun2.Font.Name = "Times New Roman";

                        // GetPageNumberStr wraps the number in dashes for style 1, for example "-
                        // 6 -".
                        pageNumberRun2.Text = GetPageNumberStr(Index);//  "- 1 -"页码1,2，3
                        pageNumberParagraph.ChildNodes.Add(pageNumberRun2);
                        break;
                    case 2:
                        Run pageNumberRun3 = new Run(doc);
                        pageNumberRun3.Font.Size = 9;
                        pageNumberRun3.Font.Name = "Times New Roman";

                        // Style 2 text comes from intToRoman, so page 6 becomes "Ⅵ".
                        pageNumberRun3.Text = GetPageNumberStr(Index);//页码“Ⅰ”  “Ⅱ” …
                        pageNumberParagraph.ChildNodes.Add(pageNumberRun3);
                        break;
                    case 3:
                        Run pageNumberRun4 = new Run(doc);
                        pageNumberRun4.Font.Size = 9;
                        pageNumberRun4.Font.Name = "Times New Roman";

                        Run pageNumberRun5 = new Run(doc);
                        pageNumberRun5.Font.Size = 9;
                        pageNumberRun5.Font.Name = "Times New Roman";

                        Run pageNumberRun6 = new Run(doc);
                        pageNumberRun6.Font.Size = 9;
                        pageNumberRun6.Font.Name = "Times New Roman";

                        pageNumberRun4.Text = "第";
                        // The middle run holds StartPageNumber + Index, the same value
                        // GetPageNumberStr would compute, between the two fixed characters.
                        pageNumberRun5.Text = (App.MGDPrintSetInfo.StartPageNumber + Index).ToString();
                        pageNumberRun6.Text = "页";

                        pageNumberParagraph.ChildNodes.Add(pageNumberRun4);
                        pageNumberParagraph.ChildNodes.Add(pageNumberRun5);
                        pageNumberParagraph.ChildNodes.Add(pageNumberRun6);

                        break;
                    case 4:
                        Run pageNumberRun7 = new Run(doc);
                        pageNumberRun7.Font.Size = 9;
                        pageNumberRun7.Font.Name = "Times New Roman";

                        Run pageNumberRun8 = new Run(doc);
                        pageNumberRun8.Font.Size = 9;
                        pageNumberRun8.Font.Name = "Times New Roman";

                        Run pageNumberRun9 = new Run(doc);
                        pageNumberRun9.Font.Size = 9;
                        pageNumberRun9.Font.Name = "Times New Roman";

                        pageNumberRun7.Text = "第";
                        pageNumberRun8.Text = (App.MGDPrintSetInfo.StartPageNumber + Index).ToString();
                        // TotalPageNumber is taken from the settings, not counted from the
                        // document. This run puts a space before "共", which the style-4 string in
                        // GetPageNumberStr does not.
                        pageNumberRun9.Text = "页" + " 共" + App.MGDPrintSetInfo.TotalPageNumber.ToString() + "页";

                        pageNumberParagraph.ChildNodes.Add(pageNumberRun7);
                        pageNumberParagraph.ChildNodes.Add(pageNumberRun8);
                        pageNumberParagraph.ChildNodes.Add(pageNumberRun9);
                        break;
                    default:
                        break;
                }
            }
        }

        //设置页码的风格:如罗马、阿拉伯数字
        private void SetPageNumberStyle()
        {
            // Sets the number style of the builder's current section from PageStyle. Styles 3 and
            // 4 use Arabic because their surrounding characters are written as plain text. Values
            // outside 0–4 leave the section's style unchanged.
            if (App.MGDPrintSetInfo.PageStyle == 0)// "1，2，3..."
            {
                builder.PageSetup.PageNumberStyle = NumberStyle.Arabic;
            }
            if (App.MGDPrintSetInfo.PageStyle == 1) //"- 1 -，- 2 -，- 3 -..."
            {
                builder.PageSetup.PageNumberStyle = NumberStyle.NumberInDash;
            }
            if (App.MGDPrintSetInfo.PageStyle == 2) //"Ⅰ，Ⅱ，Ⅲ..." 
            {
                builder.PageSetup.PageNumberStyle = NumberStyle.UppercaseRoman;
            }
            if (App.MGDPrintSetInfo.PageStyle == 3) //"第1页，第2页，第3页..."
            {
                builder.PageSetup.PageNumberStyle = NumberStyle.Arabic;
            }
            if (App.MGDPrintSetInfo.PageStyle == 4) // "第1页共3页，第2页共3页，第3页共3页..."
            {
                builder.PageSetup.PageNumberStyle = NumberStyle.Arabic;
            }
        } 

        //根据页码的风格返回相应的字符串
        private string GetPageNumberStr(int index)
        {
            // Returns an empty string for a PageStyle outside 0–4. Each style's text is built from
            // StartPageNumber + index.
            string pageNumStr = string.Empty;
            //根据页码的风格，创建相应的字符串
            if (App.MGDPrintSetInfo.PageStyle == 0)// "1，2，3..."
            {
                pageNumStr = (App.MGDPrintSetInfo.StartPageNumber + index).ToString();

            }
            if (App.MGDPrintSetInfo.PageStyle == 1) //"- 1 -，- 2 -，- 3 -..."
            {
                pageNumStr = "- " + (App.MGDPrintSetInfo.StartPageNumber + index).ToString() + " -";
            }
            if (App.MGDPrintSetInfo.PageStyle == 2) //"Ⅰ，Ⅱ，Ⅲ..." 
            {
                pageNumStr = intToRoman((App.MGDPrintSetInfo.StartPageNumber + index));
            }
            if (App.MGDPrintSetInfo.PageStyle == 3) //"第1页，第2页，第3页..."
            {
                // Besides building the text, style 3 switches the current section's number style
                // to Custom as a side effect.
                builder.PageSetup.PageNumberStyle = NumberStyle.Custom;
                pageNumStr = "第" + (App.MGDPrintSetInfo.StartPageNumber + index).ToString() + "页";
            }
            if (App.MGDPrintSetInfo.PageStyle == 4) // "第1页共3页，第2页共3页，第3页共3页..."
            {
                // Style 4 example: StartPageNumber 1, index 1 and TotalPageNumber 3 give "第2页共3页".
                pageNumStr = "第" + (App.MGDPrintSetInfo.StartPageNumber + index).ToString() + "页" + "共" + App.MGDPrintSetInfo.TotalPageNumber.ToString() + "页";
            }
            return pageNumStr;
        }

        //将阿拉伯数字转换为罗马数字，用于页码
        private string intToRoman(int num)
        {
            // Each row of the table holds the symbols for one decimal place (units, tens,
            // hundreds, thousands), indexed by the digit. The thousands row has entries for one to
            // three thousand.
            string[][] roman = new string[][]
               {
                   new string[]{"","Ⅰ","Ⅱ","Ⅲ","Ⅳ","Ⅴ","Ⅵ","Ⅶ","Ⅷ","Ⅸ"},
                   new string[]{"","X","XX","XXX","XL","L","LX","LXX","LXXX","XC"},
                   new string[]{"","C","CC","CCC","CD","D","DC","DCC","DCCC","CM"},
                   new string[]{"","M","MM","MMM",""}
               };
            
            int digit = 0;
            int i = 0;
            string romanInt = "";
            // Peels off decimal digits from the lowest place up and prepends each symbol. For
            // example, 2024 becomes "Ⅳ", then "XX"+"Ⅳ", then "" for the zero hundreds, then "MM",
            // giving "MMXXⅣ". An input of 0 returns "".
            while (num != 0)
            {
                digit = num % 10;
                num /= 10;
                romanInt = roman[i][digit] + romanInt;
                i++;
            }
            return romanInt;
        }

        //获取面眉文件字号
        //initial  初号      -->42
        //small initial   小初-->36
        //一号        -->26
        //小一号      -->24
        //二号        -->22
        //小二号      -->18
        //三号        -->16
        //小三号      -->15
        //四号        -->14
        //小四号      -->12
        //五号        -->10.5
        //小五号      --> 9
        //六号        --> 7.5
        //小六号      --> 6.5
        //七号        --> 5.5
        //八号        --> 5
        private float GetHeaderFontSize(int fontsize)
        {
            // Indexes 0–15 follow the order of the table above. Any other index falls back to 12
            // pt, the same as index 9.
            float size = 12;
            switch (fontsize)
            {
                case 0:
                    size = 42;
                    break;
                case 1:
                    size = 36;
                    break;
                case 2:
                    size = 26;
                    break;
                case 3:
                    size = 24;
                    break;
                case 4:
                    size = 22;
                    break;
                case 5:
                    size = 18;
                    break;
                case 6:
                    size = 16;
                    break;
                case 7:
                    size = 15;
                    break;
                case 8:
                    size = 14;
                    break;
                case 9:
                    size = 12;
                    break;
                case 10:
                    size = 10.5f;
                    break;
                case 11:
                    size = 9;
                    break;
                case 12:
                    size = 7.5f;
                    break;
                case 13:
                    size = 6.5f;
                    break;
                case 14:
                    size = 5.5f;
                    break;
                case 15:
                    size = 5;
                    break;
            }
            return size;
        }

        private void SetPageInfo()
        {
        }

        /// <summary>
        /// Wraps the image in a one-cell table so it gets the bordered cell format. picW and picH
        /// are passed to the builder as the image width and height. The method always returns true.
        /// </summary>
        private bool InsertImage(string fileName, int picW, int picH)
        {
            builder.StartTable();
            Cell cell = builder.InsertCell();
            builder.InsertImage(fileName, picW, picH);
            // The cell width is picW + 4, which adds the 2-point left and 2-point right padding
            // that SetCellFormat applies.
            SetCellFormat(cell, picW + 4);
            builder.EndRow();
            Table table = builder.EndTable();
            // Passing false keeps the table's borders, so the image appears framed.
            SetTableFormat(table, false);
            return true;
        }

        /// <summary>
        /// Deletes the temporary files left by report building, and only existing paths are
        /// deleted.
        /// </summary>
        private void RemoveAllTmpFile()
        {
            // Only the first ten entries of tmpfilePathArr are checked, so the array is expected
            // to hold at least ten.
            for (int idx = 0; idx < 10; idx++)
            {
                if (System.IO.File.Exists(tmpfilePathArr[idx]))
                {
                    System.IO.File.Delete(tmpfilePathArr[idx]);
                }
            }
            if (File.Exists(szPilePicPath))
            {
                System.IO.File.Delete(szPilePicPath);
            }
        }

        /// <summary>
        /// Sets A4 paper and margins on the builder's current section only. Other sections keep
        /// their own page setup.
        /// </summary>
        private void SetPageSetup(DocumentBuilder builder)
        {
            //纸张大小
            builder.PageSetup.PaperSize = Aspose.Words.PaperSize.A4;
            //页边距
            builder.PageSetup.TopMargin = App.MGDPrintSetInfo.PageUpmargin / 25.4 * 72;
            // Margins in the settings are millimetres, converted to points by mm / 25.4 * 72. For
            // example, 25.4 mm becomes 72 pt and 20 mm becomes about 56.7 pt.
            builder.PageSetup.LeftMargin = App.MGDPrintSetInfo.PageLeftMargin / 25.4 * 72;
            builder.PageSetup.BottomMargin = App.MGDPrintSetInfo.PageDownMargin / 25.4 * 72;
            builder.PageSetup.RightMargin = App.MGDPrintSetInfo.PageRightMargin / 25.4 * 72;

            //页眉页脚距离
            builder.PageSetup.FooterDistance = 10.0 / 25.4 * 72;  //10mm
            // 10 mm converts to about 28.35 pt, used for both the header and the footer distance.
            builder.PageSetup.HeaderDistance = 10.0 / 25.4 * 72;  //10mm

            SetPageInfo();
        }

        /// <summary>
        /// 检查文件后最是否为指定规定的格式
        /// 例如：保存时可以发现保存类型与文件后最不符，会弹出提示框提醒用户
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>文件为指定扩展名返回true,不为指定扩展名返回false</returns>
        private bool CheckExtNameVaild(string fileName)
        {
            // Searches from three and four characters before the end, so only names ending in
            // "doc" or "docx", in all lower or all upper case, pass. "a.Doc" fails, while "mydoc"
            // with no dot passes. A name shorter than four characters makes the start index
            // negative, which String.IndexOf rejects with an exception.
            int len = fileName.Length;

            //后缀符合检查
            if (fileName.IndexOf("doc", len - 3) != -1 || fileName.IndexOf("DOC", len - 3) != -1 ||
                fileName.IndexOf("docx", len - 4) != -1 || fileName.IndexOf("DOCX", len - 4) != -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fills _tableStyle, which SetTableFormat assigns to every table, so this must run after
        /// doc and builder exist and before any SetTableFormat call.
        /// </summary>
        private void CreateTableStyle()
        {
            if (doc == null || builder == null)
            {
                return;
            }

            // Clearing the field first means a second call never keeps a style from an earlier
            // document.
            _tableStyle = null;
            string styleName = "Table Normal";
            StyleCollection myStyleCollection = doc.Styles;
            if (myStyleCollection != null && myStyleCollection.Count > 0)
            {
                foreach (Style eachStyle in myStyleCollection)
                {
                    // string.Compare here is case-sensitive, so only the exact name "Table Normal"
                    // is reused.
                    if (string.Compare(eachStyle.Name, styleName) == 0)
                    {
                        _tableStyle = eachStyle;
                        break;
                    }
                }
            }

            //如果没有找到则表示没有创建则进行创建
            if (_tableStyle == null)
            {
                // Without the built-in style, a new table style is added with left alignment,
                // multiple line spacing and 12 pt type.
                styleName = "myTableStyle";
                _tableStyle = myStyleCollection.Add(StyleType.Table, styleName);
                _tableStyle.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                _tableStyle.ParagraphFormat.LineSpacingRule = LineSpacingRule.Multiple;
                _tableStyle.Font.Size = 12;//小四号字
                _tableStyle.Font.Name = "宋体";
            }
        }

        /// <summary>
        /// Maps 0 to left, 1 to centre and any other value to right. This mapping differs from
        /// PageLocation in InsertPageNumber, where 0 means centre.
        /// </summary>
        private ParagraphAlignment IntConvertAlignment(int headerfooterpos)
        {
            if (headerfooterpos == 0)
            {
                return ParagraphAlignment.Left;
            }
            else if (headerfooterpos == 1)
            {
                return ParagraphAlignment.Center;
            }

            return ParagraphAlignment.Right;
        }

        /// <summary>
        /// Gives a cell a single black border, a preferred width in points, no merging, vertical
        /// centring and 2-point left and right padding.
        /// </summary>
        private void SetCellFormat(Cell cell, double cellW)
        {
            cell.CellFormat.Borders.LineStyle = LineStyle.Single; //单线条
            cell.CellFormat.Borders.Color = System.Drawing.Color.Black; //黑线条
            cell.CellFormat.PreferredWidth = PreferredWidth.FromPoints(cellW);
            cell.CellFormat.VerticalMerge = CellMerge.None; //无纵向合并
            cell.CellFormat.HorizontalMerge = CellMerge.None; //无横向合并

            //page content
            cell.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            cell.CellFormat.LeftPadding = 2;
            cell.CellFormat.TopPadding = 0;
            cell.CellFormat.RightPadding = 2;
            cell.CellFormat.BottomPadding = 0;
        }

        /// <summary>
        /// HeightRule.AtLeast makes rowH a minimum, so a row still grows to fit taller content.
        /// </summary>
        private void SetRowFormat(Row row, double rowH)
        {
            //表格设置
            row.RowFormat.HeightRule = HeightRule.AtLeast;
            row.RowFormat.Height = rowH;
        }

        /// <summary>
        /// Zeroes table padding, fixes column widths and applies _tableStyle. When ispageTable is
        /// true, the borders are also cleared.
        /// </summary>
        private void SetTableFormat(Table table, bool ispageTable)
        {
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;
            table.AllowAutoFit = false;//如果设置为true,则导致之前设置的单元格宽度将无法生效
            table.AutoFit(AutoFitBehavior.FixedColumnWidths);
            table.Style = _tableStyle;

            if (ispageTable)
            {
                // ClearBorders runs after the style is applied, so it removes the borders that
                // SetCellFormat put on each cell.
                table.ClearBorders();
            }
        }

        /// <summary>
        /// Like SetTableFormat, but it centres the table, sets its width from the tableWidth field,
        /// uses the 2003 style options and always clears borders. It does not apply _tableStyle.
        /// </summary>
        private void SetTableNoBorderFormat(Table table)
        {
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;
            table.Alignment = TableAlignment.Center;
            table.AllowAutoFit = false;//如果设置为true,则导致之前设置的单元格宽度将无法生效
            table.AutoFit(AutoFitBehavior.FixedColumnWidths);
            table.PreferredWidth = PreferredWidth.FromPoints(tableWidth);
            table.StyleOptions = TableStyleOptions.Default2003;
            table.ClearBorders();
        }
        
        /// <summary>
        /// Opens the saved document for the user only when the Office check succeeds, and otherwise
        /// does nothing.
        /// </summary>
        private void OpenCurWord(string wordPath)
        {
            if (!LocalMachineOfficeInfo.IsInstallOffice())
            {
                return;
            }

            // The process is started on the document path in a maximized window and is not waited
            // on.
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = wordPath;
            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
            p.Start();
        }

        /// <summary>
        /// Builds a row-by-col grid through the builder, at the builder's cursor. Every cell gets
        /// width colWidth and every row gets a minimum height of rowHeight.
        /// </summary>
        Table InsertTable(int row, int col, double rowHeight, double colWidth)
        {
            builder.StartTable(); 
            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < col; j++)
                {
                    Cell cell = builder.InsertCell();
                    SetCellFormat(cell, colWidth);
                }
                //结束单元格
                Row row1 = builder.EndRow();
                // The row format is applied after EndRow, because EndRow is what returns the
                // finished Row.
                SetRowFormat(row1, rowHeight);
            }
            Table table = builder.EndTable();
            return table;
        }

        /// <summary>
        /// Appends rowCount new rows to an existing table through the node API, without moving the
        /// builder. Each column's width is picked by column index from the report standard in
        /// printSetInfo.
        /// </summary>
        void InsertTable(Table table, int rowCount, int colCount, double rowHeight, PrintSetInfo printSetInfo)
        {
            for (int i = 0; i < rowCount; i++)
            {
                Row row = new Row(doc);
                for (int j = 0; j < colCount; j++)
                {
                    Cell cell = new Cell(doc);

                    //设置单元格宽度
                    double cellCol = 0;
                    // DL_T5424_2009 and DL_T5820_2021 each have their own width table. Every other
                    // standard uses the JGJ widths.
                    if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009)
                    {
                        cellCol = GetDLCellWidth(j);
                    }
                    else if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
                    {
                        cellCol = GetDLCellWidth2021(j);
                    }
                    else
                    {
                        cellCol = GetJGJCellWidth(j);
                    }

                    SetCellFormat(cell, cellCol, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                    row.Cells.Add(cell);
                }

                // HeightRule.Exactly fixes each new row at rowHeight, unlike SetRowFormat's
                // minimum height.
                SetRowFormat(row, HeightRule.Exactly, rowHeight, true, false);
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Returns the cell at row and col, or null when the table has no row collection or the row
        /// lookup yields null.
        /// </summary>
        Cell GetCell(Table table, int row, int col)
        {
            if (table.Rows != null)
            {
                Row tmpRow = table.Rows[row];
                if (tmpRow != null)
                {
                    return tmpRow.Cells[col];
                }
            }
            return null;
        }

        void SetCellText(Table table, int row, int col, string strText)
        {
            // Locates the table by its index among the tables of the builder's current story, so
            // the table must belong to that story. The text is written into the cell's first
            // paragraph, after any existing text.
            builder.MoveToCell(builder.CurrentStory.Tables.IndexOf(table), row, col, 0);
            builder.Write(strText);
        }

        //获取单点测试基本设置信息
        void SetSingleMGDReportBaseInfo(PrintSetInfo printSetInfo, MGDWavePara mGDWavePara)
        {
            // Each call replaces the list rather than adding to it. For every field, the edited
            // value in App.MGDPrintMessageChange wins when its flag is set, and the stored value
            // from mGDWavePara is used otherwise.
            singleBaseParaTableList = new List<ParaTable>();

            string engineName = string.Empty;
            engineName = "工程名称：";
            if (App.MGDPrintMessageChange.BIsEnginNameChange)
            {
                // Trim('\0') removes leading and trailing NUL characters from the stored strings
                // before they are displayed.
                engineName += App.MGDPrintMessageChange.EngineName.Trim('\0');
            }
            else
            {
                engineName += mGDWavePara.CProjectMessagePara.EngineName.Trim('\0');
            }

            string projectName = string.Empty;
            if (App.MGDPrintMessageChange.BIsProjectNameChange)
            {
                projectName = "项目名称：" + App.MGDPrintMessageChange.ProjectName.Trim('\0');
            }
            else
            {
                projectName = "项目名称：" + mGDWavePara.CProjectMessagePara.ProjectName.Trim('\0');
            }

            string unitID = string.Empty;
            if (App.MGDPrintMessageChange.BIsUnitIDChange)
            {
                unitID = "单元工程：" + App.MGDPrintMessageChange.UnitID.Trim('\0');
            }
            else
            {
                unitID = "单元工程：" + mGDWavePara.CProjectMessagePara.UnitID.Trim('\0');
            }

            string maoGanID = string.Empty;
            // The ID has no override flag and always comes from mGDWavePara.
            maoGanID = "锚杆编号：" + mGDWavePara.CProjectMessagePara.MaoGanID.Trim('\0');

            string maoGanLocation = string.Empty;
            if (App.MGDPrintMessageChange.BIsMaoGanLocationChange)
            {
                maoGanLocation = "锚杆部位：" + App.MGDPrintMessageChange.MaoGanLocation.Trim('\0');
            }
            else
            {
                maoGanLocation = "锚杆部位：" + mGDWavePara.CProjectMessagePara.MaoGanLocation.Trim('\0');
            }

            string builderModel = string.Empty;
            int instrumentModel = 0;
            if (App.MGDPrintMessageChange.BIsInstrumentModelChange)
            {
                instrumentModel = App.MGDPrintMessageChange.InstrumentModel;
            }
            else
            {
                instrumentModel = mGDWavePara.CProjectMessagePara.InstrumentModel;
            }

            //仪器型号
            if (instrumentModel == 0)
            {
                builderModel = "仪器型号：IXREMEX-RBT";
            }
            else if (instrumentModel == 1)
            {
                builderModel = "仪器型号：IXREMEX-RBT(A)";
            }
            else
            {
                builderModel = "仪器型号：IXREMEX-RBT(C)";
            }

            string testDate = string.Empty;
            if (App.MGDPrintMessageChange.BIsTestDate)
            {
                testDate = "检测日期：" + App.MGDPrintMessageChange.TestDate.Trim('\0');
            }
            else
            {
                testDate = "检测日期：" + mGDWavePara.CProjectMessagePara.TestDate.Trim('\0');
            }

            string groutingDate = string.Empty;
            if (App.MGDPrintMessageChange.BIsGroutingDataChange)
            {
                groutingDate = "注浆日期：" + App.MGDPrintMessageChange.GroutingDate.Trim('\0');
            }
            else
            {
                groutingDate = "注浆日期：" + mGDWavePara.CProjectMessagePara.GroutingDate.Trim('\0');
            }

            string testUnit = string.Empty;
            if (App.MGDPrintMessageChange.BIsTestUnitChange)
            {
                testUnit = "检测单位：" + App.MGDPrintMessageChange.TestUnit.Trim('\0');
            }
            else
            {
                testUnit = "检测单位：" + mGDWavePara.CProjectMessagePara.TestUnit.Trim('\0');
            }

            // The DL standards use a 3 by 3 grid with cell (0,2) left blank, and show the unit,
            // location and grouting date. Other standards use a 2 by 3 grid that shows the test
            // unit instead.
            if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009 || printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
            {
                singleBaseParaTableList.Add(new ParaTable { Display = engineName, CurRow = 0, CurCol = 0 });
                singleBaseParaTableList.Add(new ParaTable { Display = projectName, CurRow = 0, CurCol = 1 });

                // The empty entry still reserves cell (0,2), so the header grid has a placeholder
                // in every position.
                singleBaseParaTableList.Add(new ParaTable { Display = "", CurRow = 0, CurCol = 2 });

                singleBaseParaTableList.Add(new ParaTable { Display = unitID, CurRow = 1, CurCol = 0 });
                singleBaseParaTableList.Add(new ParaTable { Display = maoGanID, CurRow = 1, CurCol = 1 });
                singleBaseParaTableList.Add(new ParaTable { Display = maoGanLocation, CurRow = 1, CurCol = 2 }); ;

                singleBaseParaTableList.Add(new ParaTable { Display = builderModel, CurRow = 2, CurCol = 0 });
                singleBaseParaTableList.Add(new ParaTable { Display = testDate, CurRow = 2, CurCol = 1 });
                singleBaseParaTableList.Add(new ParaTable { Display = groutingDate, CurRow = 2, CurCol = 2 });
            }
            else
            {
                singleBaseParaTableList.Add(new ParaTable { Display = engineName, CurRow = 0, CurCol = 0 });
                singleBaseParaTableList.Add(new ParaTable { Display = projectName, CurRow = 0, CurCol = 1 });
                singleBaseParaTableList.Add(new ParaTable { Display = builderModel, CurRow = 0, CurCol = 2 });
                singleBaseParaTableList.Add(new ParaTable { Display = maoGanID, CurRow = 1, CurCol = 0 });
                singleBaseParaTableList.Add(new ParaTable { Display = testUnit, CurRow = 1, CurCol = 1 });
                singleBaseParaTableList.Add(new ParaTable { Display = testDate, CurRow = 1, CurCol = 2 });
            }            
        }


        //获取单点2021测试基本设置信息
        void SetSingleMGDReportBaseInfo2021(PrintSetInfo printSetInfo, MGDWavePara mGDWavePara)
        {
            // Follows SetSingleMGDReportBaseInfo field by field, but uses the 锚索 and 单项工程 labels
            // and no test unit. The list is filled only for DL_T5820_2021 and stays empty for any
            // other standard.
            singleBaseParaTableList = new List<ParaTable>();

            string engineName = string.Empty;
            engineName = "工程名称：";
            if (App.MGDPrintMessageChange.BIsEnginNameChange)
            {
                engineName += App.MGDPrintMessageChange.EngineName.Trim('\0');
            }
            else
            {
                engineName += mGDWavePara.CProjectMessagePara.EngineName.Trim('\0');
            }

            string projectName = string.Empty;
            if (App.MGDPrintMessageChange.BIsProjectNameChange)
            {
                projectName = "项目名称：" + App.MGDPrintMessageChange.ProjectName.Trim('\0');
            }
            else
            {
                projectName = "项目名称：" + mGDWavePara.CProjectMessagePara.ProjectName.Trim('\0');
            }

            string unitID = string.Empty;
            if (App.MGDPrintMessageChange.BIsUnitIDChange)
            {
                unitID = "单项工程：" + App.MGDPrintMessageChange.UnitID.Trim('\0');
            }
            else
            {
                unitID = "单项工程：" + mGDWavePara.CProjectMessagePara.UnitID.Trim('\0');
            }

            string maoGanID = string.Empty;
            // As in the other method, the ID has no override flag and always comes from
            // mGDWavePara.
            maoGanID = "锚索编号：" + mGDWavePara.CProjectMessagePara.MaoGanID.Trim('\0');

            string maoGanLocation = string.Empty;
            if (App.MGDPrintMessageChange.BIsMaoGanLocationChange)
            {
                maoGanLocation = "锚索部位：" + App.MGDPrintMessageChange.MaoGanLocation.Trim('\0');
            }
            else
            {
                maoGanLocation = "锚索部位：" + mGDWavePara.CProjectMessagePara.MaoGanLocation.Trim('\0');
            }

            string builderModel = string.Empty;
            int instrumentModel = 0;
            if (App.MGDPrintMessageChange.BIsInstrumentModelChange)
            {
                instrumentModel = App.MGDPrintMessageChange.InstrumentModel;
            }
            else
            {
                instrumentModel = mGDWavePara.CProjectMessagePara.InstrumentModel;
            }

            //仪器型号
            if (instrumentModel == 0)
            {
                builderModel = "仪器型号：IXREMEX-RBT";
            }
            else if (instrumentModel == 1)
            {
                builderModel = "仪器型号：IXREMEX-RBT(A)";
            }
            else
            {
                builderModel = "仪器型号：IXREMEX-RBT(C)";
            }

            string testDate = string.Empty;
            if (App.MGDPrintMessageChange.BIsTestDate)
            {
                testDate = "检测日期：" + App.MGDPrintMessageChange.TestDate.Trim('\0');
            }
            else
            {
                testDate = "检测日期：" + mGDWavePara.CProjectMessagePara.TestDate.Trim('\0');
            }

            string groutingDate = string.Empty;
            if (App.MGDPrintMessageChange.BIsGroutingDataChange)
            {
                groutingDate = "注浆日期：" + App.MGDPrintMessageChange.GroutingDate.Trim('\0');
            }
            else
            {
                groutingDate = "注浆日期：" + mGDWavePara.CProjectMessagePara.GroutingDate.Trim('\0');
            }

            // The layout is a four-column grid: row 0 holds the engine name and three blank cells,
            // row 1 holds four fields, and row 2 holds three fields with (2,3) left unset.
            if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
            {
                singleBaseParaTableList.Add(new ParaTable { Display = engineName, CurRow = 0, CurCol = 0 });

                // These blanks fill out row 0 so each of its four cells has an entry.
                singleBaseParaTableList.Add(new ParaTable { Display = "", CurRow = 0, CurCol = 1 });
                singleBaseParaTableList.Add(new ParaTable { Display = "", CurRow = 0, CurCol = 2 });
                singleBaseParaTableList.Add(new ParaTable { Display = "", CurRow = 0, CurCol = 3 });

                singleBaseParaTableList.Add(new ParaTable { Display = projectName, CurRow = 1, CurCol = 0 });
                singleBaseParaTableList.Add(new ParaTable { Display = unitID, CurRow = 1, CurCol = 1 });
                singleBaseParaTableList.Add(new ParaTable { Display = maoGanID, CurRow = 1, CurCol = 2 });
                singleBaseParaTableList.Add(new ParaTable { Display = maoGanLocation, CurRow = 1, CurCol = 3 });

                singleBaseParaTableList.Add(new ParaTable { Display = builderModel, CurRow = 2, CurCol = 0 });
                singleBaseParaTableList.Add(new ParaTable { Display = testDate, CurRow = 2, CurCol = 1 });
                singleBaseParaTableList.Add(new ParaTable { Display = groutingDate, CurRow = 2, CurCol = 2 });
            }
        }
    }
}
