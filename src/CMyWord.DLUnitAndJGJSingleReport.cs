/*
 * Builds three report layouts with Aspose.Words: two unit-statistic reports added straight to the
 * builder's current section, and a single-result section assembled on a copy and returned. Each
 * one follows the same path: a centered title sized to the usable page width, a blank spacer
 * paragraph, a borderless info table, a bordered data table and then a borderless signature row.
 * The data tables are filled from class-level cell lists, which are looked up by CurRow and
 * CurCol. The Cal or Set call that reports the row count must therefore run before the table is
 * built. All three methods share the class fields doc, builder and tableWidth.
 */
using System;
using System.Windows;
using System.Data;
using Aspose.Words;
using Aspose.Words.Tables;
using System.Linq;
using static OBROVIA.CMyVariable;
using Section = Aspose.Words.Section;

namespace OBROVIA
{
    public partial class CMyWord
    {       
        #region 工程段报告函数

        /// <summary>
        /// 工程段报告锚杆统计表
        /// </summary>
        /// <param name="printSetInfo">输出报告设置信息</param>
        private void DL_UnitStatisticReport(PrintSetInfo printSetInfo, MGDExportDataManage mGDExportDataManage)
        {
            #region 启动缓冲区内存清理
            System.GC.Collect(); //垃圾回收 回收没有正常关闭的Excel进程

            #endregion

            #region 插入表格
            // Content is appended to the body of the section the builder sits in, so this report
            // lands after whatever that section already holds.
            Section section = builder.CurrentSection;//获取Word中节

            //2020.2.26新增加标题
            Aspose.Words.Tables.Table tableTitle = new Aspose.Words.Tables.Table(doc);
            Paragraph paratitle = new Paragraph(doc);
            double fontsize = 11;
            string str = "单元工程锚杆无损检测报告表";
            double floorpagewidth = App.MGDPrintSetInfo.UsedPageWidth;//表格宽度
            // The starting size of 11 is passed by reference, so GetFontSize can change it against
            // the usable page width. The resulting value is reused for the spacer paragraph below.
            GetFontSize(ref fontsize, str, floorpagewidth, 1);
            SetParaFormat(paratitle, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontsize, true, true, true, false);
            AddRunToParagraph(paratitle, str, "宋体", fontsize, true, false);
            section.Body.Paragraphs.Add(paratitle);

            //插入空白行
            Paragraph para = new Paragraph(doc);
            // The spacer's empty run takes the title's font size, so its height follows whatever
            // size GetFontSize settled on.
            AddRunToParagraph(para, "", "宋体", fontsize, true, false);
            section.Body.Paragraphs.Add(para);


            //单元工程锚杆无损检测报告 插入检测编号
            tableWidth = App.MGDPrintSetInfo.UsedPageWidth;//表格宽度

            // This resets the size to 11 after GetFontSize may have changed it for the title. The
            // number row, the data cell text and the signature row all use the value from here on.
            // tableWidth, set just above, is class-level and is also read by the signature cells
            // below.
            fontsize = 11;
            Row rowndto = new Row(doc);
            SetRowFormat(rowndto, HeightRule.AtLeast, 20, true, false);

            Cell ct = new Cell(doc);
            Paragraph p = new Paragraph(doc);
            SetParaFormat(p, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontsize, true, true, true, false);
            str = "检测编号：";
            GetFontSize(ref fontsize, "检测编号：", floorpagewidth, 1);
            // The single cell spans the whole tableWidth, which gives a one-row, one-column
            // borderless table holding only the label.
            SetCellFormat(ct, tableWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
            AddRunToParagraph(p, "检测编号：", "宋体", fontsize, true, false); ;

            ct.ChildNodes.Add(p);
            rowndto.Cells.Add(ct);
            tableTitle.Rows.Add(rowndto);
            SetTableNoBorderFormat(tableTitle);

            section.Body.Paragraphs.Add(tableTitle);


            // Ninety percent of the usable page height is the budget shared out across all data
            // rows.
            double rowHeight = App.MGDPrintSetInfo.UsedPageHeight * 0.9;
            int rowCount = 0;
            // rowCount comes back through the ref argument. The loop below reads
            // UnitStatisticDataTableList by position, so this call has to come first.
            CalDLUnitStatisticReport(printSetInfo, mGDExportDataManage, ref rowCount);

            #region 插入数据
            Aspose.Words.Tables.Table table = new Aspose.Words.Tables.Table(doc);
            // The per-row height is clamped to 15..20 points. For a usable height of 700 the
            // budget is 630, so 630/40 = 15.75 stays, 630/20 = 31.5 becomes 20, and 630/60 = 10.5
            // becomes 15. With double division, a rowCount of 0 and a positive height give
            // infinity, which clamps to 20, and the loops then do nothing.
            double rowheight = rowHeight / rowCount;
            if (rowheight > 20)
                rowheight = 20;
            if (rowheight < 15)
                rowheight = 15;
            // The column count is fixed at 11, so cell models whose CurCol is 11 or more are never
            // looked up.
            const int colCount = 11;

            //插入表格
            InsertTable(table, rowCount, colCount, rowheight, printSetInfo);

            //插入文字
            for (int i = 0; i < rowCount; i++)
            {
                // count is passed by reference into InsertCellText for each column and is not
                // reset between columns. A value above 1 left by one cell is therefore still seen
                // after later cells, and maxHight ends as the last count above 1 met in the row.
                int count = 1;
                int maxHight = 1;
                for (int j = 0; j < colCount; j++)
                {
                    // Each position scans the whole list. When two models share a position only
                    // the first is used, and a position with no model keeps the empty cell
                    // InsertTable made.
                    var model = this.UnitStatisticDataTableList.Where(c => c.CurRow == i && c.CurCol == j).FirstOrDefault();
                    if (model != null)
                    {
                        InsertCellText(table, model, printSetInfo, ref count, fontsize);
                    }

                    if (count > 1)
                    {
                        maxHight = count;
                    }
                }

                if (maxHight > 1)
                {
                    // A row that needs a multiple above 1 gets an exact height of rowheight times
                    // that multiple, for example 20 × 3 = 60 points. All other rows keep the
                    // height InsertTable gave them.
                    SetRowFormat(table.Rows[i], HeightRule.Exactly, rowheight * maxHight, true, false);
                }
            }

            // Fitting is switched off and the window fit applied before PreferredWidth is
            // assigned, so the point width set afterward is the width the table keeps.
            table.AllowAutoFit = false;
            table.AutoFit(AutoFitBehavior.AutoFitToWindow);
            table.Alignment = Aspose.Words.Tables.TableAlignment.Center;
            table.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPoints(tableWidth);
            table.StyleOptions = Aspose.Words.Tables.TableStyleOptions.RowBands;

            section.Body.Paragraphs.Add(table);
            #endregion
            #endregion

            #region 插入检测、校核、审查信息
            Aspose.Words.Tables.Table signtable = new Aspose.Words.Tables.Table(doc);
            Row signr1 = new Row(doc);
            // Three cells, each a quarter of tableWidth, make the signature row span three
            // quarters of the width. Every cell gets the same paragraph format and only its label
            // differs.
            for (int i = 0; i < 3; i++)
            {
                Cell signc = new Cell(doc);
                Paragraph signp = new Paragraph(doc);
                SetParaFormat(signp, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontsize, true, true, true, false);

                if (i == 0)
                {
                    SetCellFormat(signc, tableWidth / 4, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                    AddRunToParagraph(signp, "检测：", "宋体", fontsize, true, false);
                }

                if (i == 1)
                {
                    SetCellFormat(signc, tableWidth / 4, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                    AddRunToParagraph(signp, "校核：", "宋体", fontsize, true, false);
                }

                if (i == 2)
                {
                    SetCellFormat(signc, tableWidth / 4, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                    AddRunToParagraph(signp, "审查：", "宋体", fontsize, true, false);
                }

                signc.ChildNodes.Add(signp);
                signr1.Cells.Add(signc);
            }

            signtable.Rows.Add(signr1);
            SetTableNoBorderFormat(signtable);

            section.Body.Paragraphs.Add(signtable);

            #endregion

            // This is called once every table is already in the section. The report was added in
            // place, so nothing is returned.
            InsertHeaderAndFooter(ref section, 0);//插入页眉页脚

        }

        /// <summary>
        /// Same flow as DL_UnitStatisticReport, with these differences: the title starts at 20
        /// points before fitting, the row budget is 70% of the usable height instead of 90%, and
        /// the rows come from CalDL2021UnitStatisticReport. The signature row also has a fourth
        /// cell for the test time. The method still appends to the builder's current section and
        /// returns nothing.
        /// </summary>
        private void DL_UnitStatisticReport2021(PrintSetInfo printSetInfo, MGDExportDataManage mGDExportDataManage)
        {
            #region 启动缓冲区内存清理
            System.GC.Collect(); //垃圾回收 回收没有正常关闭的Excel进程

            #endregion

           
            #region 插入表格
            Section section = builder.CurrentSection;//获取Word中节

            //2020.2.26新增加标题
            Aspose.Words.Tables.Table tableTitle = new Aspose.Words.Tables.Table(doc);
            Paragraph paratitle = new Paragraph(doc);
            // The 20-point start affects only the title and the spacer, because fontsize is set
            // back to 11 before the number row.
            double fontsize = 20;
            string str = "单元工程预应力锚索无损检测记录表"; //20210722修改
            double floorpagewidth = App.MGDPrintSetInfo.UsedPageWidth;//表格宽度
            GetFontSize(ref fontsize, str, floorpagewidth, 1);
            SetParaFormat(paratitle, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontsize, true, true, true, false);
            AddRunToParagraph(paratitle, str, "宋体", fontsize, true, false);
            section.Body.Paragraphs.Add(paratitle);

            //插入空白行
            Paragraph para = new Paragraph(doc);
            AddRunToParagraph(para, "", "宋体", fontsize, true, false);
            section.Body.Paragraphs.Add(para);


            //单元工程预应力锚索无损检测报告 插入检测编号 
            tableWidth = App.MGDPrintSetInfo.UsedPageWidth;//表格宽度

            fontsize = 11;
            Row rowndto = new Row(doc);
            SetRowFormat(rowndto, HeightRule.AtLeast, 20, true, false);

            Cell ct = new Cell(doc);
            Paragraph p = new Paragraph(doc);
            SetParaFormat(p, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontsize, true, true, true, false);
            str = "检测编号：";
            GetFontSize(ref fontsize, "检测编号：", floorpagewidth, 1);
            SetCellFormat(ct, tableWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
            AddRunToParagraph(p, "检测编号：", "宋体", fontsize, true, false); ;

            ct.ChildNodes.Add(p);
            rowndto.Cells.Add(ct);
            tableTitle.Rows.Add(rowndto);
            SetTableNoBorderFormat(tableTitle);

            section.Body.Paragraphs.Add(tableTitle);


            // With a usable height of 700 the budget is 490. Then 490/30 ≈ 16.3 stays as it is,
            // while 490/20 = 24.5 clamps to 20.
            double rowHeight = App.MGDPrintSetInfo.UsedPageHeight * 0.7;
            int rowCount = 0;
            // This has to run before the loop, which sizes the table by rowCount and reads
            // UnitStatisticDataTableList by position.
            CalDL2021UnitStatisticReport(printSetInfo, mGDExportDataManage, ref rowCount);

            #region 插入数据
            Aspose.Words.Tables.Table table = new Aspose.Words.Tables.Table(doc);
            double rowheight = rowHeight / rowCount;
            if (rowheight > 20)
                rowheight = 20;
            if (rowheight < 15)
                rowheight = 15;
            const int colCount = 11;

            //插入表格
            InsertTable(table, rowCount, colCount, rowheight, printSetInfo);

            //插入文字
            for (int i = 0; i < rowCount; i++)
            {

                // The carry-over is the same as in the first report: count is shared across all
                // columns of the row through the ref argument, and maxHight keeps the last value
                // above 1.
                int count = 1;
                int maxHight = 1;
                for (int j = 0; j < colCount; j++)
                {
                    var model = this.UnitStatisticDataTableList.Where(c => c.CurRow == i && c.CurCol == j).FirstOrDefault();
                    if (model != null)
                    {
                        InsertCellText(table, model, printSetInfo, ref count, fontsize);
                    }

                    if (count > 1)
                    {
                        maxHight = count;
                    }
                }

                if (maxHight > 1)
                {
                    SetRowFormat(table.Rows[i], HeightRule.Exactly, rowheight * maxHight, true, false);
                }
            }

            table.AllowAutoFit = false;
            table.AutoFit(AutoFitBehavior.AutoFitToWindow);
            table.Alignment = Aspose.Words.Tables.TableAlignment.Center;
            table.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPoints(tableWidth);
            table.StyleOptions = Aspose.Words.Tables.TableStyleOptions.RowBands;

            section.Body.Paragraphs.Add(table);
            #endregion
            #endregion

            #region 插入检测、校核、审查信息
            Aspose.Words.Tables.Table signtable = new Aspose.Words.Tables.Table(doc);
            Row signr1 = new Row(doc);
            // Four quarter-width cells fill the full tableWidth, unlike the three-cell row of the
            // first report.
            for (int i = 0; i < 4; i++)
            {
                Cell signc = new Cell(doc);
                Paragraph signp = new Paragraph(doc);
                SetParaFormat(signp, ParagraphAlignment.Left, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontsize, true, true, true, false);

                if (i == 0)
                {
                    SetCellFormat(signc, tableWidth / 4, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                    AddRunToParagraph(signp, "检测：", "宋体", fontsize, true, false);
                }

                if (i == 1)
                {
                    SetCellFormat(signc, tableWidth / 4, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                    AddRunToParagraph(signp, "校核：", "宋体", fontsize, true, false);
                }

                if (i == 2)
                {
                    SetCellFormat(signc, tableWidth / 4, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                    AddRunToParagraph(signp, "审查：", "宋体", fontsize, true, false);
                }
                if (i == 3)
                {
                    SetCellFormat(signc, tableWidth / 4, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                    // The label keeps its leading space as written.
                    AddRunToParagraph(signp, " 检测时间：", "宋体", fontsize, true, false);
                }

                signc.ChildNodes.Add(signp);
                signr1.Cells.Add(signc);
            }

            signtable.Rows.Add(signr1);
            SetTableNoBorderFormat(signtable);

            section.Body.Paragraphs.Add(signtable);

            #endregion

            InsertHeaderAndFooter(ref section, 0);//插入页眉页脚

        }


        /// <summary>
        /// Unlike the two unit reports, this builds a separate section and returns it without
        /// inserting it into doc. It fills singleBaseParaTableList and singleDataParaTableList
        /// through the Set methods and reads them by position. Waiting for pending finalizers after
        /// the collection blocks this thread until those finalizers have run.
        /// </summary>
        private Section JGJ_SingleMGDReport(PrintSetInfo printSetInfo, MGDWavePara mGDWavePara, CAppFile cAppFile)
        {
            #region 缓冲区内存清理
            System.GC.Collect(); //垃圾回收 回收没有正常关闭的Excel进程
            System.GC.WaitForPendingFinalizers();//挂起当前线程，直至处理终结器队列的线程清空该队列为止。
            #endregion

            // Clone gives a separate section, so every node added below goes to the copy and not
            // to the builder's current section.
            Section section = builder.CurrentSection.Clone();//获取Word中节
            // The last child is removed only when the count is exactly two; any other count keeps
            // every child.
            if (section.ChildNodes.Count == 2)
            {
                section.RemoveChild(section.LastChild);
            }


            Paragraph paratitle = new Paragraph(doc);
            double fontsize = 20;
            string str = "单根锚杆检测成果表";
            double floorpagewidth = App.MGDPrintSetInfo.UsedPageWidth;//表格宽度
            GetFontSize(ref fontsize, str, floorpagewidth, 1);
            SetParaFormat(paratitle, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontsize, true, true, true, false);
            AddRunToParagraph(paratitle, str, "宋体", fontsize, true, false);
            section.Body.Paragraphs.Add(paratitle);

            //插入空白行
            Paragraph para = new Paragraph(doc);
            AddRunToParagraph(para, "", "宋体", fontsize, true, false);
            section.Body.Paragraphs.Add(para);


            Aspose.Words.Tables.Table tabledesignparam = new Aspose.Words.Tables.Table(doc);
            tableWidth = App.MGDPrintSetInfo.UsedPageWidth;//表格宽度

            #region 插入检测基本信息 测试参数信息
            // This fills singleBaseParaTableList. The loop below reads model.Display without a
            // null check, so every position in rows 0..1 and columns 0..2 needs a model, or a
            // NullReferenceException is thrown.
            SetSingleMGDReportBaseInfo(printSetInfo, mGDWavePara);

            fontsize = 12;
            // fontsize starts at 12 and is passed by reference together with the 2×3 shape. The
            // value that comes back is used for this table, for the data table's runs and for the
            // signature row.
            GetTableFontSize(2, 3, this.singleBaseParaTableList, ref fontsize);

            for (int i = 0; i < 2; i++)
            {
                Row row = new Row(doc);
                // Auto height with 0 lets each info row grow to fit its text.
                SetRowFormat(row, HeightRule.Auto, 0, true, false);
                for (int j = 0; j < 3; j++)
                {
                    Cell ct = new Cell(doc);
                    Paragraph p = new Paragraph(doc);
                    SetParaFormat(p, ParagraphAlignment.Justify, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontsize, true, true, true, false);
                    var model = this.singleBaseParaTableList.Where(c => c.CurRow == i && c.CurCol == j).FirstOrDefault();
                    AddRunToParagraph(p, model.Display, "宋体", fontsize, true, false);
                    ct.ChildNodes.Add(p);
                    row.Cells.Add(ct);
                }
                tabledesignparam.Rows.Add(row);
            }
            SetTableNoBorderFormat(tabledesignparam);
            //插入
            section.Body.Paragraphs.Add(tabledesignparam);
            #endregion

            #region 插入数据表格
            Aspose.Words.Tables.Table tabledata = new Aspose.Words.Tables.Table(doc);
            int rowCount = 0;
            double colwidth1 = 0;
            int headerRowCount = 0;
            Paragraph p0 = new Paragraph(doc);
            // This supplies rowCount, the width colwidth1, headerRowCount and a prepared paragraph
            // p0, all by reference, and fills singleDataParaTableList. All four values steer the
            // layout below.
            SetSingleMGDReportDataInfo(printSetInfo, mGDWavePara, cAppFile, ref rowCount, ref colwidth1, ref headerRowCount, ref p0);

            // For a usable height of 700 the budget is 490 points. That gives a first row of at
            // least 122.5, a result row of exactly 98 and other rows of exactly 49.
            double rowHeight = App.MGDPrintSetInfo.UsedPageHeight * 0.7;

            #region 构建表格
            for (int i = 0; i < rowCount; i++)
            {
                Row row = new Row(doc);
                // Only row 0 has a minimum height, so it can grow. The last row is taller only
                // when BSIsShowResultState is true; otherwise it takes the ordinary exact height.
                if (i == 0)
                {
                    SetRowFormat(row, HeightRule.AtLeast, rowHeight * 0.25, true, false);
                }
                else if (i == rowCount - 1 && printSetInfo.BSIsShowResultState == true)
                {
                    SetRowFormat(row, HeightRule.Exactly, rowHeight * 0.2, true, false);
                }
                else
                {
                    SetRowFormat(row, HeightRule.Exactly, rowHeight * 0.1, true, false);
                }

                // The column count follows headerRowCount: 0 gives 2 columns and 3 gives 4. The
                // value is recomputed for each row but does not change within the method.
                int colCount = (headerRowCount == 0) ? 2 : headerRowCount + 1;
                for (int j = 0; j < colCount; j++)
                {
                    Cell ct = new Cell(doc);
                    Paragraph p = new Paragraph(doc);
                    // The paragraph format is set at 12 points while the runs use the fitted
                    // fontsize, so the two can differ when GetTableFontSize changed it.
                    SetParaFormat(p, ParagraphAlignment.Justify, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, 12, true, true, true, false);
                    var model = this.singleDataParaTableList.Where(c => c.CurRow == i && c.CurCol == j).FirstOrDefault();

                    if (model != null)
                    {
                        // A column-0 cell opens a merge in the second merge argument only when
                        // design or test parameters are printed and headerRowCount is not 0. The
                        // empty column-0 cells of rows 2 and 4 continue that merge with Previous.
                        // Column-0 text is bold and the other cells are not.
                        if (j == 0 && (printSetInfo.BSIsPrintDesignParam == true || printSetInfo.BSIsPrintTestParam == true) && headerRowCount != 0)
                        {
                            SetCellFormat(ct, model.RowWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.First, true, false);
                            AddRunToParagraph(p, model.Display, "宋体", fontsize, true, false);
                        }
                        else if (j == 0)
                        {
                            SetCellFormat(ct, model.RowWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                            AddRunToParagraph(p, model.Display, "宋体", fontsize, true, false);
                        }
                        else if (i == rowCount - 1 && printSetInfo.BSIsShowResultState == true)
                        {
                            // In the result row, a cell with a model beyond column 0 opens a merge
                            // in the first merge argument. Empty cells later in the row continue
                            // it with Previous.
                            SetCellFormat(ct, model.RowWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false);
                            AddRunToParagraph(p, model.Display, "宋体", fontsize, false, false);
                        }
                        else
                        {
                            SetCellFormat(ct, model.RowWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                            AddRunToParagraph(p, model.Display, "宋体", fontsize, false, false);
                        }

                    }
                    else
                    {
                        if (i == 0 && j == 1)
                        {
                            // When row 0 has no model at column 1, this cell holds the prepared p0
                            // at width colwidth1 and starts a merge in the first merge argument.
                            // The empty p added below still follows p0 inside this cell.
                            SetCellFormat(ct, colwidth1, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false);
                            ct.ChildNodes.Add(p0);
                        }
                        else
                        {
                            if (j == 0 && (i == 2 || i == 4))
                            {
                                // These continuation cells get a fixed width of 24 points instead
                                // of colwidth1.
                                SetCellFormat(ct, 24, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.Previous, true, false);
                                AddRunToParagraph(p, "", "宋体", fontsize, true, false);
                            }
                            else
                            {
                                // The remaining empty cells continue, with Previous in the first
                                // merge argument, a merge opened by a First in that argument.
                                SetCellFormat(ct, colwidth1, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false);
                                AddRunToParagraph(p, "", "宋体", fontsize, false, false);
                            }
                        }

                    }

                    // Every cell ends with p, even when a model or p0 has already supplied its
                    // content.
                    ct.ChildNodes.Add(p);
                    row.Cells.Add(ct);
                }

                tabledata.Rows.Add(row);
            }
            #endregion

            tabledata.AllowAutoFit = false;
            tabledata.AutoFit(AutoFitBehavior.AutoFitToWindow);
            tabledata.Alignment = Aspose.Words.Tables.TableAlignment.Center;
            tabledata.PreferredWidth = Aspose.Words.Tables.PreferredWidth.FromPoints(tableWidth);
            tabledata.StyleOptions = Aspose.Words.Tables.TableStyleOptions.RowBands;

            section.Body.Paragraphs.Add(tabledata);


            #endregion

            #region 插入检测、校核、审查信息
            // The signature row uses plain cells and runs, with none of the cell or paragraph
            // formatting calls that the unit reports apply.
            Aspose.Words.Tables.Table signtable = new Aspose.Words.Tables.Table(doc);
            Row signr1 = new Row(doc);
            Cell signc1 = new Cell(doc);
            Paragraph signp1 = new Paragraph(doc);
            AddRunToParagraph(signp1, "检测：", "宋体", fontsize, false, false);
            signc1.ChildNodes.Add(signp1);
            Cell signc2 = new Cell(doc);
            Paragraph signp2 = new Paragraph(doc);
            AddRunToParagraph(signp2, "解释：", "宋体", fontsize, false, false);
            signc2.ChildNodes.Add(signp2);
            Cell signc3 = new Cell(doc);
            Paragraph signp3 = new Paragraph(doc);
            AddRunToParagraph(signp3, "校对：", "宋体", fontsize, false, false);
            signc3.ChildNodes.Add(signp3);

            signr1.Cells.Add(signc1);
            signr1.Cells.Add(signc2);
            signr1.Cells.Add(signc3);

            signtable.Rows.Add(signr1);
            SetTableNoBorderFormat(signtable);

            section.Body.Paragraphs.Add(signtable);
            #endregion

            // Index 0 counts only the body's direct paragraphs, not its tables. It therefore
            // targets the first paragraph the copy carried in; if the copy carried none, the title
            // added above is what gets removed.
            section.Body.Paragraphs.RemoveAt(0);//删除空行

            // The returned section is the modified copy, still unattached to doc.
            return section;
        }
        #endregion
    }
}
