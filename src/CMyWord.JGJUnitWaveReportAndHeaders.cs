/*
 * Builds two Aspose.Words reports in the shared doc through the shared builder, and also creates,
 * saves and adds headers and footers to that document. The unit anchor report has a title, a
 * borderless 2×3 header table, a 9-column grid and a three-cell sign-off row. Its cells come from
 * UnitStatisticDataTableList entries, which are located by CurRow and CurCol. The waveform summary
 * puts six checked waves on each page, one section per page, and embeds each wave as a PNG
 * rendered by mGDCurveSimple. Initilized must run before either report because both depend on doc
 * and builder. Save then writes doc to m_strDocFilePath. InsertHeaderAndFooter adds headers and
 * footers per section from App.MGDPrintSetInfo. HeadersFooters writes into section 0 through
 * builder from App.PrintPageInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Aspose.Words;
using Aspose.Words.Tables;
using Aspose.Words.Drawing;
using System.Windows.Media;
using System.Windows.Controls;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Data;
using Ext = Aspose.Words.Tables;
using System.Drawing;
using Aspose.Words.Saving;
using System.Printing;
using System.Windows.Forms;
using System.Windows.Media.TextFormatting;

namespace OBROVIA
{
    public partial class CMyWord
    {
        #region 单元工程锚杆检测成果表(JGJ)
        /// <summary>
        /// Appends to the builder's current section in this order: the title, a spacer paragraph,
        /// the header table, the grid of relineTotal rows by 9 columns, and the sign-off table. It
        /// then adds the header and footer for page index 0. SetJGJUnitStatisticReportWithoutBorder
        /// runs before the header cells are read, and CalJGJUnitStatisticReport supplies
        /// relineTotal before the grid is built.
        /// </summary>
        private void JGJ_UnitStatisticReport(PrintSetInfo printSetInfo, MGDExportDataManage mGDExportDataManage)
        {
            // Forces a full garbage collection and blocks until pending finalizers have run,
            // before any report content is created.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

            // Every paragraph and table built below is appended to this section's body, in the
            // order it is created.
            Section sect = builder.CurrentSection;

            Paragraph para = new Paragraph(doc);
            // The title size starts at 20 and goes by ref to GetFontSize with the usable page
            // width and one line, which may change it. The spacer paragraph after the title uses
            // the same size.
            double fontsize = 20;
            string strtmp = "单元工程锚杆检测成果表";
            double tmpwidth = App.MGDPrintSetInfo.UsedPageWidth;
            GetFontSize(ref fontsize, strtmp, tmpwidth, 1);
            SetParaFormat(para, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontsize, true, true, true);
            AddRunToParagraph(para, strtmp, "宋体", fontsize, true);
            sect.Body.Paragraphs.Add(para);

            Paragraph para1 = new Paragraph(doc);
            // The empty run only gives the spacer paragraph the title's font size, so it opens a
            // line of that height between the title and the header table.
            AddRunToParagraph(para1, "", "宋体", fontsize, true);//加入一个段落
            sect.Body.Paragraphs.Add(para1);

            ///绘制表头
            tableWidth = App.MGDPrintSetInfo.UsedPageWidth;
            Aspose.Words.Tables.Table table = new Aspose.Words.Tables.Table(doc);
            // Called before the header rows and the grid look up entries in
            // UnitStatisticDataTableList.
            SetJGJUnitStatisticReportWithoutBorder(printSetInfo, mGDExportDataManage);
            // The size is reset to 11 and may be changed by GetTableFontSize for a 2-row, 3-column
            // layout. That one value is then used for the header cells, as the fixed
            // NoTableFontsize for every grid cell, and for the sign-off labels.
            fontsize = 11;
            GetTableFontSize(2, 3, UnitStatisticDataTableList, ref fontsize);
            // Every one of the six header cells gets a justified paragraph. A run is added only
            // when an entry exists at that row and column.
            for (int i = 0; i < 2; i++)
            {
                Row row = new Row(doc);
                SetRowFormat(row, HeightRule.Auto, 0, true, false);
                for (int j = 0; j < 3; j++)
                {
                    Cell cell = new Cell(doc);
                    Paragraph para2 = new Paragraph(doc);

                    SetParaFormat(para2, ParagraphAlignment.Justify, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontsize, true, true, true);

                    // If several entries share a position, only the first is used. If none exists,
                    // the cell keeps an empty paragraph.
                    var c = UnitStatisticDataTableList.Where(c => (c.CurRow == (i) && c.CurCol == (j))).FirstOrDefault();
                    if (!(c is null))
                    {
                        AddRunToParagraph(para2, c.Display, "宋体", fontsize, true);
                    }
                    cell.ChildNodes.Add(para2);
                    row.Cells.Add(cell);
                }
                table.Rows.Add(row);
            }

            ///未封装的表格格式
            SetTableNoBorderFormat(table);

            sect.Body.Paragraphs.Add(table);
            int relineTotal = 0;

            //计算出跨行总行数
            double bodyHigh = App.MGDPrintSetInfo.UsedPageHeight * 0.7; //纠错总体高度，防止出现左右页高度差异
            CalJGJUnitStatisticReport(printSetInfo, mGDExportDataManage, ref relineTotal);

            Aspose.Words.Tables.Table table1 = new Aspose.Words.Tables.Table(doc);


            // Worked example: a height of 700 gives bodyHigh 490. With 20 rows that is 24.5 per
            // row, clamped to 20; with 40 rows it is 12.25, clamped to 15. If relineTotal is 0,
            // the division gives positive infinity, the clamp sets 20, and the loop below runs no
            // rows.
            double rowHigh = bodyHigh / relineTotal;  //表格高度,不包含表头和之后的说明空格

            if (rowHigh > 20)
            {
                rowHigh = 20;
            }
            if (rowHigh < 15)
            {
                rowHigh = 15;
            }
            // InsertTable receives the row count, the fixed 9 columns and the clamped row height,
            // and creates the cells that InsertCellText and the merge methods later find with
            // GetCell.
            InsertTable(table1, relineTotal, 9, rowHigh, printSetInfo);

            // tmp is set only by columns that have an entry, and it carries over between columns.
            // So nRow ends as tmp's value after the last column where tmp exceeded 1. Rows where
            // it never exceeds 1 keep the height from InsertTable.
            for (int i = 0; i < relineTotal; i++)
            {
                int tmp = 1;
                int nRow = 1;
                for (int j = 0; j < 9; j++)
                {
                    var c = UnitStatisticDataTableList.Where(c => (c.CurRow == (i) && c.CurCol == (j))).FirstOrDefault();
                    if (!(c is null))
                    {
                        // Besides filling and merging the cell, this call passes back through tmp
                        // how many text lines the entry needs.
                        InsertCellText(table1, c, printSetInfo, ref tmp, fontsize);

                    }
                    if (tmp > 1)
                    {
                        nRow = tmp;

                    }
                }
                if (nRow > 1)
                {
                    // The row becomes exactly rowHigh times the line count tall. For example, 15 ×
                    // 3 gives 45 points.
                    SetRowFormat(table1.Rows[i], HeightRule.Exactly, rowHigh * nRow, true, false);
                }
            }
            // Auto-fit is turned off and column widths are fixed, so the per-cell widths set by
            // InsertCellText are kept.
            table1.AllowAutoFit = false;
            table1.AutoFit(AutoFitBehavior.FixedColumnWidths);
            table1.Alignment = TableAlignment.Center;
            // tableWidth was set before the header table to the usable page width.
            table1.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPoints(tableWidth);
            table1.StyleOptions = Aspose.Words.Tables.TableStyleOptions.RowBands;

            sect.Body.Paragraphs.Add(table1);

            Aspose.Words.Tables.Table table2 = new Aspose.Words.Tables.Table(doc);

            // The sign-off row has three borderless cells, each left-aligned and holding one label
            // at the table font size.
            Row row1 = new Row(doc);
            for (int i = 0; i < 3; i++)
            {
                Cell Cell1 = new Cell(doc);
                Paragraph Paragraph1 = new Paragraph(doc);
                SetParaFormat(Paragraph1, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontsize, true, true, true);
                if (i == 0)
                {
                    AddRunToParagraph(Paragraph1, "检测：", "宋体", fontsize, true);
                }
                if (i == 1)
                {
                    AddRunToParagraph(Paragraph1, "校对：", "宋体", fontsize, true);

                }
                if (i == 2)
                {
                    AddRunToParagraph(Paragraph1, "审核：", "宋体", fontsize, true);

                }

                Cell1.ChildNodes.Add(Paragraph1);
                row1.Cells.Add(Cell1);
            }
            table2.Rows.Add(row1);
            SetTableNoBorderFormat(table2);
            sect.Body.Paragraphs.Add(table2);
            //添加页眉和页脚
            InsertHeaderAndFooter(ref sect, 0);
        }
        //插入表格的每个已合封的单元格
        /// <summary>
        /// 向表格的单元格填充内容
        /// </summary>
        /// <param name="table"></param> 插入的表格对象
        /// <param name="para"></param> 配置表格插入的内容类
        private void InsertCellText(Aspose.Words.Tables.Table table, ParaTable para, PrintSetInfo printSetInfo, ref int iLines, double NoTableFontsize = 0)
        {

            // GetCell locates the cell at the entry's top-left position. The paragraph built below
            // receives the fitted text and is appended to that cell.
            Cell cell = GetCell(table, para.CurRow, para.CurCol);
            Paragraph Paragraph11 = new Paragraph(doc);
            // Only the first column's width is assigned here. The spanned columns' widths are
            // added below only to size the text.
            cell.CellFormat.Width = para.RowWidth;

            Double fontsize = 11;
            Double lineWidth = para.RowWidth;
            // Adds the widths of the columns covered by the span. For example, CurCol 2 with
            // ColSpan 3 adds columns 3 and 4 to RowWidth, while a ColSpan of 1 or less adds
            // nothing.
            for (int i = para.CurCol + 1; i < para.CurCol + para.ColSpan; i++)
            {
                // The column widths depend on the report standard. Any standard other than the two
                // DL ones uses the JGJ widths.
                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009)
                {
                    lineWidth += GetDLCellWidth(i);
                }
                else if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
                {
                    lineWidth += GetDLCellWidth2021(i);
                }

                else
                {
                    lineWidth += GetJGJCellWidth(i);
                }
            }
            bool bIsChn = false;


            string str = para.Display;

            for (int i = 0; i < str.Length; ++i)
            {
                // Tests one character at a time against the CJK range U+4E00–U+9FA5 and stops at
                // the first match.
                if (Regex.IsMatch(str[i].ToString(), "^[\u4e00-\u9fa5]+$"))
                {
                    bIsChn = true;
                    break;
                }
            }

            int nMaxChnTextPerLine = 8;  //每行最大八个中文
            // Only text containing such a character is wrapped, at 8 characters per line, and the
            // full length is counted, including non-CJK characters. For example, a length of 20
            // gives ceil(20/8) = 3 lines and a length of 8 gives 1; text with no CJK character
            // always gets 1.
            int lines = bIsChn && (para.Display.Length > nMaxChnTextPerLine) ? (int)Math.Ceiling((float)para.Display.Length / nMaxChnTextPerLine) : 1;
            // The caller multiplies the row height by this count, so it must be set before the
            // adjustment below.
            iLines = lines;
            GetFontSize(ref fontsize, para.Display, lineWidth, lines);

            // A nonzero NoTableFontsize overrides the fitted size. When the fitted size was
            // smaller, the text needs more room than the estimate, so one extra line is counted.
            // For example, 3 lines fitted at 9 against a fixed size of 11 gives iLines 4.
            if (NoTableFontsize != 0)
            {
                if (fontsize < NoTableFontsize)
                {
                    iLines++;
                }
                fontsize = NoTableFontsize;
            }

            SetParaFormat(Paragraph11, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontsize, true, true, true);
            AddRunToParagraph(Paragraph11, para.Display, "宋体", fontsize, false);
            cell.ChildNodes.Add(Paragraph11);
            // Merging runs after the text is placed, so the text ends up in the cell marked First.
            MergeHorizontalCell(table, para, printSetInfo);
            MergeVerticalCell(table, para, printSetInfo);




        }
        //操作水平跨行单元格
        private void MergeHorizontalCell(Aspose.Words.Tables.Table table, ParaTable para, PrintSetInfo printSetInfo)
        {
            // A span of 1 or less needs no merge. A missing first cell also stops the method
            // before any flags are set.
            if (1 >= para.ColSpan)
            {
                return;
            }
            Cell firstcell = GetCell(table, para.CurRow, para.CurCol); ;
            if (firstcell is null)
            {
                return;
            }
            // Marks the first cell First and each cell to its right within the span Previous, so
            // Word draws them as one cell. Positions that GetCell does not find are skipped.
            firstcell.CellFormat.HorizontalMerge = CellMerge.First;
            for (int j = para.CurCol + 1; j < para.CurCol + para.ColSpan; j++)
            {

                Cell othercell = GetCell(table, para.CurRow, j); ;
                if (!(othercell is null))
                {
                    othercell.CellFormat.HorizontalMerge = CellMerge.Previous;
                }

            }


        }
        //操作垂直跨行单元格
        private void MergeVerticalCell(Aspose.Words.Tables.Table table, ParaTable para, PrintSetInfo printSetInfo)
        {
            // The vertical counterpart: the top cell is marked First and each cell below it in the
            // same column, through RowSpan rows, is marked Previous.
            if (1 >= para.RowSpan)
            {
                return;
            }
            Cell firstcell = GetCell(table, para.CurRow, para.CurCol); ;
            if (firstcell is null)
            {
                return;
            }
            firstcell.CellFormat.VerticalMerge = CellMerge.First;
            for (int j = para.CurRow + 1; j < para.CurRow + para.RowSpan; j++)
            {

                Cell othercell = GetCell(table, j, para.CurCol); ;
                if (!(othercell is null))
                {
                    othercell.CellFormat.VerticalMerge = CellMerge.Previous;
                }

            }


        }
        #endregion
        #region 采集波形汇总表
        /// <summary>
        /// Collects the checked waves and cuts them into pages of six. It adds a copy of the
        /// current section for each page after the first. Each page then gets a 30-point title row
        /// and one fixed-height row per wave, with ID, image and fullness columns, followed by that
        /// section's header and footer.
        /// </summary>
        private void WaveStatisticMGDReprot(PrintSetInfo printSetInfo, MGDExportDataManage mGDExportDataManage)
        {
            System.GC.Collect();
            double usedPageHigh = App.MGDPrintSetInfo.UsedPageHeight;
            double usedPageWidth = App.MGDPrintSetInfo.UsedPageWidth;

            int pageCount = 1;
            int activeDataNum = 0;
            // highPerWaveView below divides by the literal 6, so the row height matches this
            // per-page count only while both are 6.
            int curInsNum = 6;//每页显示6副波形
            double tableFontSize = 12;

            List<MGDWavePara> mGDWaveParaList = new List<MGDWavePara>();


            // The loop is bounded by LMGDWavePara.Count but indexes LDataNode with the same i, so
            // LDataNode must have at least that many entries. A checked node chooses its wave
            // through MGDWaveParaIndex, not by its own position.
            for (int i = 0; i < mGDExportDataManage.LMGDWavePara.Count; i++)
            {
                if (mGDExportDataManage.LDataNode[i].IsCheckOrNot)
                {
                    mGDWaveParaList.Add(mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                    activeDataNum++;
                }
            }



            // This is a ceiling division. For example, 12 waves give 2 pages, and 13 give (12)/6 +
            // 1 = 3 pages. With 0 waves it gives 0 pages, so nothing is cloned or written, not
            // even headers.
            if (activeDataNum % curInsNum == 0)
            {
                pageCount = activeDataNum / curInsNum;
            }
            else
            {
                pageCount = (activeDataNum - activeDataNum % curInsNum) / curInsNum + 1;
            }

            //页数大于1时，克隆当前页
            for (int i = 0; i < pageCount - 1; i++)
            {
                // Each extra page is a copy of the builder's current section appended to doc. The
                // loop below reads sections from index 0, so the current section must be doc's
                // first section.
                Section section = builder.CurrentSection.Clone();
                doc.Sections.Add(section);

            }

            for (int nThPage = 0; nThPage < pageCount; nThPage++)
            {
                Section sect = doc.Sections[nThPage];

                Aspose.Words.Tables.Table table = new Aspose.Words.Tables.Table(doc);

                double rowHigh = 30;
                // For example, a usable height of 700 leaves 670 after the title row, which gives
                // about 111.67 points per wave row.
                double highPerWaveView = (usedPageHigh - rowHigh) / 6;


                double WidthPerCard = 80;
                // The two 80-point side columns are removed from the width. For example, 500
                // leaves 340 for the wave image column.
                double widthWaveView = usedPageWidth - 2 * WidthPerCard;


                //绘制图片高宽
                double cutrate = 2.6;
                // The bitmap is drawn 2.6 times larger than the cell, for example 884 by about 290
                // pixels for the cell above. It is then scaled back down when the image height is
                // set to the row height.
                double viewSizeW = widthWaveView * cutrate;
                double viewSizeH = highPerWaveView * cutrate;

                Row rowTitle = new Row(doc);
                SetRowFormat(rowTitle, Aspose.Words.HeightRule.Exactly, rowHigh, true, false);
                for (int i = 0; i < 3; i++)
                {
                    Cell cell = new Cell(doc);
                    Paragraph para = new Paragraph(doc);
                    SetParaFormat(para, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, tableFontSize, true, true, true);
                    ParaTable pt = null;
                    if (i == 0)
                    {
                        pt = new ParaTable { Display = "锚杆编号", CurRow = 0, CurCol = 0, RowWidth = WidthPerCard };
                    }
                    else if (i == 1)
                    {
                        pt = new ParaTable { Display = "波形图", CurRow = 0, CurCol = 1, RowWidth = widthWaveView };
                    }
                    else
                    {
                        pt = new ParaTable { Display = "密实度（%）", CurRow = 0, CurCol = 2, RowWidth = WidthPerCard };
                    }

                    SetCellFormat(cell, pt.RowWidth, Aspose.Words.TextOrientation.Horizontal, Aspose.Words.Tables.CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true);
                    AddRunToParagraph(para, pt.Display, "宋体", tableFontSize, true);
                    cell.ChildNodes.Add(para);
                    rowTitle.Cells.Add(cell);
                    cell = null;
                }
                table.Rows.Add(rowTitle);

                //wavepara数据处理


                for (int nThNum = 0; nThNum < curInsNum; nThNum++)
                {
                    // The last page skips empty slots. For example, with 13 waves, the third page
                    // only fills slot 0.
                    if (nThPage * curInsNum + nThNum < mGDWaveParaList.Count)
                    {
                        ///每个波形绘制为一行
                        Row row1 = new Row(doc);
                        SetRowFormat(row1, HeightRule.Exactly, highPerWaveView, true, false);
                        for (int j = 0; j < 3; j++)
                        {
                            Cell cell = new Cell(doc);
                            Paragraph para = new Paragraph(doc);
                            para.ParagraphFormat.Alignment = ParagraphAlignment.Center;
                            SetParaFormat(para, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, tableFontSize, true, true, true);
                            string strtmp = "";
                            MGDWavePara curWavePara = mGDWaveParaList[nThPage * curInsNum + nThNum];

                            if (j == 0)//编号
                            {
                                strtmp = curWavePara.CProjectMessagePara.MaoGanID.ToString();
                                SetCellFormat(cell, WidthPerCard, Aspose.Words.TextOrientation.Horizontal, Aspose.Words.Tables.CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true);
                                AddRunToParagraph(para, strtmp, "宋体", tableFontSize, true);
                                cell.ChildNodes.Add(para);
                            }

                            if (j == 1) ///波形
                            {
                                SetCellFormat(cell, widthWaveView, Aspose.Words.TextOrientation.Horizontal, Aspose.Words.Tables.CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true);

                                WriteableBitmap bitmap = null;

                                int leftSmallMarginPixel = 80;
                                int rightSmallMarginPixel = 45;
                                int upMarginPixel = 20;
                                int downMarginPixel = 10;
                                // mGDCurveSimple is a shared renderer, so it is reset for every
                                // wave with the enlarged size, the pixel margins and the current
                                // wave before drawing. The axis mode follows the print setting for
                                // rule length.
                                mGDCurveSimple.SetValue(viewSizeW, viewSizeH, leftSmallMarginPixel, rightSmallMarginPixel, upMarginPixel, downMarginPixel, curWavePara);
                                if (printSetInfo.PRuleLength == RuleLength.Length)
                                {
                                    mGDCurveSimple.ELookMode = LookMode.Length;
                                }
                                else
                                {
                                    mGDCurveSimple.ELookMode = LookMode.Time;
                                }

                                mGDCurveSimple.IsShowBottomReflectValue = true;
                                bitmap = null;
                                // DrawExportBitmap fills the bitmap through ref. The image
                                // paragraph then sizes it to the wave row height.
                                mGDCurveSimple.DrawExportBitmap(ref bitmap);
                                cell.ChildNodes.Add(DrawWaveStatisticGraph(curWavePara, bitmap, highPerWaveView, widthWaveView));
                            }
                            else if (j == 2)
                            {
                                strtmp = curWavePara.CProjectMessagePara.MeasuredFullness.ToString();
                                SetCellFormat(cell, WidthPerCard, Aspose.Words.TextOrientation.Horizontal, Aspose.Words.Tables.CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true);
                                AddRunToParagraph(para, strtmp, "宋体", tableFontSize, true);
                                cell.ChildNodes.Add(para);
                            }
                            row1.Cells.Add(cell);
                            cell = null;
                        }
                        table.Rows.Add(row1);
                    }
                }

                table.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPoints(usedPageWidth);
                table.Alignment = Aspose.Words.Tables.TableAlignment.Center;
                table.AllowAutoFit = false;
                // Each page's table is appended to its own section body, and then that section
                // gets its header and footer with the page index.
                table.StyleOptions = Aspose.Words.Tables.TableStyleOptions.Default2003;
                sect.Body.ChildNodes.Add(table);
                //添加页眉和页脚
                InsertHeaderAndFooter(ref sect, nThPage);

            }


        }
        /// <summary>
        /// Encodes the bitmap as a PNG in memory and wraps it in an inline image shape inside a
        /// centered paragraph. When isShowModel is false, the given size sets the shape's height;
        /// when true, it sets the width.
        /// </summary>
        Paragraph DrawWaveStatisticGraph(MGDWavePara mGDWavePara, WriteableBitmap writeableBitmap, double WaveHeightOrWidth, double WaveDrawWidthCut, bool isShowModel = false)
        {

            Paragraph para = new Paragraph(doc);
            SetParaFormat(para, Aspose.Words.ParagraphAlignment.Justify, Aspose.Words.StyleIdentifier.Normal, "Normal",
                Aspose.Words.LineSpacingRule.Multiple, 12, true, true, true);
            Aspose.Words.Drawing.Shape fig = new Aspose.Words.Drawing.Shape(doc, Aspose.Words.Drawing.ShapeType.Image);

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(writeableBitmap));
            MemoryStream stream = new MemoryStream();
            encoder.Save(stream);
            fig.ImageData.SetImage(stream);
            if (!isShowModel)
            {
                fig.Height = WaveHeightOrWidth;
            }
            else
            {
                fig.Width = WaveHeightOrWidth;
            }
            fig.HorizontalAlignment = Aspose.Words.Drawing.HorizontalAlignment.Center;
            fig.VerticalAlignment = Aspose.Words.Drawing.VerticalAlignment.Center;
            // The shape is laid out inside the table cell and placed inline, so it moves with the
            // text of the row it is in.
            fig.IsLayoutInCell = true;
            fig.WrapSide = Aspose.Words.Drawing.WrapSide.Both;
            fig.WrapType = Aspose.Words.Drawing.WrapType.Inline;
            para.Runs.Add(fig);
            return para;
        }
        #endregion
        #region 词文件创建与保存
        /// <summary>
        /// 创建Doc文档
        /// </summary>
        private void Initilized()
        {
            // The order matters: builder is bound to the new doc before SetPageSetup uses it, and
            // both fields must exist before any report method runs.
            doc = new Aspose.Words.Document();
            builder = new DocumentBuilder(doc);
            SetPageSetup(builder);
            CreateTableStyle();
        }
        /// <summary>
        /// 保存文件，以指定文件名保存
        /// </summary>
        private void Save(bool bOpen = false)
        {
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            // When no path is set, the method returns at once. In that case no file is written,
            // temp files are not removed and nothing is opened.
            if (string.IsNullOrEmpty(m_strDocFilePath))
            {
                return;
            }
            try
            {
                // Always saves in the binary .doc format, whatever extension the path has.
                doc.Save(m_strDocFilePath, Aspose.Words.SaveFormat.Doc);
            }
            catch (Exception)
            {
                // On failure, the wait indicator is stopped and an error box is shown, owned by
                // the main window when one exists. Execution then continues to temp-file removal
                // and, if requested, opening the file.
                string info = "导出报告失败，请关闭目标文件或修改报告文件名称";
                CustomWait.Stop();

                if (mainWindow == null)
                {
                    System.Windows.MessageBox.Show(info, null, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    System.Windows.MessageBox.Show(mainWindow, info, null, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            RemoveAllTmpFile();
            if (bOpen)
            {
                OpenCurWord(m_strDocFilePath);
            }
        }
        #endregion
        #region 创建文档样式
        #endregion

        /// <summary>
        ///  word中获取多页页眉脚本
        /// </summary>
        private void HeadersFooters()
        {
            // Nothing is written unless a header, a footer or page numbers are enabled.
            if (!App.PrintPageInfo.IsCheckHead && !App.PrintPageInfo.IsCheckFoot && !App.PrintPageInfo.IsPrintNumber)
            {
                return;
            }
            // Only section 0's primary header and footer are written here.
            builder.MoveToSection(0);
            if (App.PrintPageInfo.IsCheckHead && !string.IsNullOrEmpty(App.PrintPageInfo.HeadContent))
            {
                builder.MoveToHeaderFooter(HeaderFooterType.HeaderPrimary);
                // PopFont followed by PushFont resets builder.Font from the font stack before the
                // header settings are applied.
                builder.PopFont();
                builder.PushFont();
                builder.ParagraphFormat.Alignment = IntConvertAlignment(App.PrintPageInfo.HeadPosIndex);
                builder.Font.Size = App.PrintPageInfo.HeadHeight;
                builder.Font.Name = App.PrintPageInfo.FontFamilyNames[App.PrintPageInfo.HeadFontIndex];
                builder.Write(App.PrintPageInfo.HeadContent);
            }
            // The footer text is written on its own only when page numbers are off. With numbers
            // on, the else branch writes it after the PAGE field. With numbers off and empty
            // footer text, no footer is written.
            if (App.PrintPageInfo.IsCheckFoot && !App.PrintPageInfo.IsPrintNumber && !string.IsNullOrEmpty(App.PrintPageInfo.FootContent))
            {
                builder.PopFont();
                builder.PushFont();
                builder.MoveToHeaderFooter(HeaderFooterType.FooterPrimary);
                builder.ParagraphFormat.Alignment = IntConvertAlignment(App.PrintPageInfo.FootPosIndex);
                builder.Font.Size = App.PrintPageInfo.FootHeight;
                builder.Font.Name = App.PrintPageInfo.FontFamilyNames[App.PrintPageInfo.FootFontIndex];
                builder.Write(App.PrintPageInfo.FootContent);
            }
            else if (App.PrintPageInfo.IsPrintNumber)
            {
                // A nonzero PageNumType selects lowercase Roman numerals and 0 selects Arabic.
                // Numbering restarts at StartPageNum in this section.
                if (App.PrintPageInfo.PageNumType != 0)
                {
                    builder.PageSetup.PageNumberStyle = NumberStyle.LowercaseRoman;
                }
                else
                {
                    builder.PageSetup.PageNumberStyle = NumberStyle.Arabic;
                }
                builder.PageSetup.PageStartingNumber = App.PrintPageInfo.StartPageNum;
                builder.PageSetup.RestartPageNumbering = true;
                builder.PopFont();
                builder.PushFont();

                builder.MoveToHeaderFooter(HeaderFooterType.FooterPrimary);
                builder.ParagraphFormat.Alignment = IntConvertAlignment(App.PrintPageInfo.NumberPosIndex);
                builder.Font.Size = App.PrintPageInfo.FootHeight;
                builder.Font.Name = App.PrintPageInfo.FontFamilyNames[App.PrintPageInfo.FootFontIndex];

                builder.InsertField("PAGE");

                if (App.PrintPageInfo.IsCheckFoot && !string.IsNullOrEmpty(App.PrintPageInfo.FootContent))
                {
                    // The footer text comes after a paragraph break, so it is not on the
                    // same line as the PAGE field.
                    builder.InsertBreak(BreakType.ParagraphBreak);
                    builder.ParagraphFormat.Alignment = IntConvertAlignment(App.PrintPageInfo.FootPosIndex);
                    builder.Write(App.PrintPageInfo.FootContent);
                }
            }
            // The page layout is updated before the fields, so the PAGE field shows the computed
            // page numbers.
            doc.UpdatePageLayout();
            doc.UpdateFields();

        }
        /// <summary>
        ///  创建指定section的页眉和页脚
        /// </summary>
        private void InsertHeaderAndFooter(ref Section section, int index)
        {
            // The method returns when neither the page header nor the page footer is enabled in
            // App.MGDPrintSetInfo.
            if (!App.MGDPrintSetInfo.IsPrintPageFooter && !App.MGDPrintSetInfo.IsPrintPageHeader)
            {
                return;
            }
            // Both objects are created, but only the enabled ones are inserted into the section.
            HeaderFooter footer = new HeaderFooter(doc, HeaderFooterType.FooterPrimary);
            HeaderFooter header = new HeaderFooter(doc, HeaderFooterType.HeaderPrimary);
            //设置下文本段落
            if (App.MGDPrintSetInfo.IsPrintPageHeader)
            {
                Paragraph para1 = new Paragraph(doc);
                // A location other than Left, Center or Right leaves the paragraph's default
                // alignment.
                if (App.MGDPrintSetInfo.PageHeaderTitleLocation == ETitleLocation.Left)
                {
                    para1.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Left;
                }
                else if (App.MGDPrintSetInfo.PageHeaderTitleLocation == ETitleLocation.Center)
                {
                    para1.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
                }
                else if (App.MGDPrintSetInfo.PageHeaderTitleLocation == ETitleLocation.Right)
                {
                    para1.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Right;
                }
                string strFont = App.MGDPrintSetInfo.PageHeaderFont;
                string strheader = App.MGDPrintSetInfo.PageHeaderTitle;

                double fontsize = GetHeaderFontSize(App.MGDPrintSetInfo.PageHeaderFontSize);
                AddRunToParagraph(para1, strheader, strFont, fontsize, false, false);
                header.Paragraphs.Add(para1);
                // The header is inserted as the section's first child, and the footer below is
                // added as its last child.
                section.InsertBefore(header, section.FirstChild);
            }
            if (App.MGDPrintSetInfo.IsPrintPageFooter)
            {
                Paragraph para1 = new Paragraph(doc);
                if (App.MGDPrintSetInfo.PageFooterTitleLocation == ETitleLocation.Left)
                {
                    para1.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Left;
                }
                else if (App.MGDPrintSetInfo.PageFooterTitleLocation == ETitleLocation.Center)
                {
                    para1.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
                }
                else if (App.MGDPrintSetInfo.PageFooterTitleLocation == ETitleLocation.Right)
                {
                    para1.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Right;
                }
                string strFont = App.MGDPrintSetInfo.PageFooterFont;
                string strheader = App.MGDPrintSetInfo.PageFooterTitle;

                // The footer uses the same size conversion as the header, but from its own
                // font-size setting.
                double fontsize = GetHeaderFontSize(App.MGDPrintSetInfo.PageFooterFontSize);
                AddRunToParagraph(para1, strheader, strFont, fontsize, false, false);
                footer.Paragraphs.Add(para1);
                section.InsertAfter(footer, section.LastChild);
            }
        }


    }
}
