/*
 * Builds Aspose.Words report pages from waveform records. The two single-record methods each clone
 * the builder's current section and return it with a title, a borderless info grid, a data table
 * and a signature row; attaching that section is left to the caller. Both first call
 * SetSingleMGDReportBaseInfo or SetSingleMGDReportBaseInfo2021 and then
 * SetSingleMGDReportDataInfo. Those calls fill the shared singleBaseParaTableList and
 * singleDataParaTableList, which the loops then read by CurRow/CurCol. The batch method places the
 * checked records into a row-major grid of small tables and writes them straight into doc, one
 * section per page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Words;
using Aspose.Words.Tables;
using System.Windows;
using System.Data;
using System.Windows.Media.Media3D;

namespace OBROVIA
{
    public partial class CMyWord
    {

        #region 锚杆

        /// <summary>
        /// Builds one section for a single record: a title, a spacer line, a 3x3 borderless base
        /// grid, the data table and a two-cell signature row.
        /// </summary>
        private Section DL_SingleMGDReport(PrintSetInfo printSetInfo, MGDWavePara mGDWavePara, CAppFile cAppFile)
        {
            // Runs a blocking full garbage collection and waits for finalizers before any nodes
            // are created.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // The clone keeps the current section's page setup and its existing body content, so
            // every node below is appended after that content.
            Section cloneSection = builder.CurrentSection.Clone();

            Paragraph oPara = new Paragraph(doc);
            double fontSize =20;
            string title = "单根锚杆检测记录表";
            double width = App.MGDPrintSetInfo.UsedPageWidth;
            // Adjusts fontSize in place, starting from 20, using the title text and the usable
            // page width.
            GetFontSize(ref fontSize, title, width, 1);
            SetParaFormat(oPara, ParagraphAlignment.Center, StyleIdentifier.NormalWeb, "Plain Text", LineSpacingRule.Auto, fontSize, true, true, true, true);
            AddRunToParagraph(oPara, title, "宋体", fontSize, true, false);
            cloneSection.Body.Paragraphs.Add(oPara);

            // An empty run at the title size acts as a blank spacer line under the title.
            Paragraph oPara1 = new Paragraph(doc);
            AddRunToParagraph(oPara1, "", "宋体", fontSize, false, false);
            cloneSection.Body.Paragraphs.Add(oPara1);

            // tableWidth is a shared field and must be set before the data table, whose
            // PreferredWidth reads it near the end.
            tableWidth = App.MGDPrintSetInfo.UsedPageWidth;
            Table t1 = new Table(doc);
            // Fills singleBaseParaTableList, which must happen before GetTableFontSize and the
            // grid loop read it.
            SetSingleMGDReportBaseInfo(printSetInfo, mGDWavePara);
            fontSize = 12;
            // Starts from 12 and sizes the font from the grid entries. The result is also the base
            // size for the data table and the signature row.
            GetTableFontSize(3, 3, singleBaseParaTableList, ref fontSize);
            for (int i = 0; i < 3; i++)
            {
                Row row1 = new Row(doc);
                SetRowFormat(row1, HeightRule.Auto, 0, true, false);
                for (int j = 0; j < 3; j++)
                {
                    Cell c = new Cell(doc);
                    Paragraph para = new Paragraph(doc);
                    SetParaFormat(para, ParagraphAlignment.Justify, StyleIdentifier.NormalWeb, "Plain Text", LineSpacingRule.Auto, fontSize, true, true, true, false);
                    // FirstOrDefault gives null for a position with no entry, and the next line
                    // reads Display directly. All nine row/column positions must therefore be
                    // filled by the base-info call.
                    ParaTable tableItem = singleBaseParaTableList.Where(c1 => c1.CurRow == i && c1.CurCol == j).FirstOrDefault();
                    AddRunToParagraph(para, tableItem.Display, "宋体", fontSize, true, false);
                    c.ChildNodes.Add(para);
                    row1.Cells.Add(c);
                }
                t1.Rows.Add(row1);
            }

            // The base grid is borderless, so it reads as a header block above the bordered data
            // table.
            SetTableNoBorderFormat(t1);
            cloneSection.Body.Paragraphs.Add(t1);

            Table t = new Table(doc);
            int dataRowCount = 0;
            double rowWidth1 = 0;
            int temp = 0;
            Paragraph imagePara = new Paragraph(doc);
            // Fills singleDataParaTableList and returns through ref the row count, the width for
            // cells without an entry (rowWidth1), the number of value columns (temp) and the
            // paragraph placed in row 0, column 1.
            SetSingleMGDReportDataInfo(printSetInfo, mGDWavePara, cAppFile, ref dataRowCount, ref rowWidth1, ref temp, ref imagePara);
            // All row heights are fractions of 70% of the usable page height. For example, a
            // height of 700 gives 490, so row 0 is at least 98, normal rows are exactly 49 and a
            // result row is exactly 98.
            double rowHeightMaxValue = App.MGDPrintSetInfo.UsedPageHeight * 0.7;
            for (int i = 0; i < dataRowCount; i++)
            {
                // fontSize1 is reset for each row, so a label shrunk in one row does not carry its
                // smaller size into the next.
                double fontSize1 = fontSize;
                Row row1 = new Row(doc);
                if (i == 0)
                {
                    // Only row 0 uses AtLeast, so it can grow taller than 98 to fit its content;
                    // every other row has a fixed height.
                    SetRowFormat(row1, HeightRule.AtLeast, rowHeightMaxValue / 5, true, false);
                }
                else if (i == 1 && (printSetInfo.BSIsPrintDesignParam == true || printSetInfo.BSIsPrintTestParam == true) && temp != 0)
                {
                    // The height here equals the default branch, so this case currently changes
                    // nothing.
                    SetRowFormat(row1, HeightRule.Exactly, rowHeightMaxValue / 10, true, false);
                }
                else if (i == dataRowCount - 1 && printSetInfo.BSIsShowResultState == true)
                {
                    // The last row doubles in height when the result is shown, to hold the
                    // conclusion text plus the stamp line.
                    SetRowFormat(row1, HeightRule.Exactly, rowHeightMaxValue / 5, true, false);
                }
                else
                {
                    SetRowFormat(row1, HeightRule.Exactly, rowHeightMaxValue / 10, true, false);
                }
                // The row has a label column plus temp value columns; for example, temp = 3 gives
                // 4 cells. When temp is 0 there are two cells: the label and one value cell.
                int cellCount = temp == 0 ? 2 : temp + 1;
                for (int j = 0; j < cellCount; j++)
                {
                    Cell c = new Cell(doc);
                    Paragraph para = new Paragraph(doc);
                    SetParaFormat(para, ParagraphAlignment.Justify, StyleIdentifier.NormalWeb, "Plain Text", LineSpacingRule.Auto, fontSize, true, true, true, false);
                    // A null entry falls to the later branches: row 0, column 1 receives
                    // imagePara, and any other gap merges into the cell before it.
                    ParaTable tableItem = singleDataParaTableList.Where(c1 => c1.CurRow == i && c1.CurCol == j).FirstOrDefault();
                    if (tableItem != null)
                    {
                        if (j == 0)
                        {
                            SetCellFormat(c, tableItem.RowWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                            // Only the label column gets its own font size, fitted to its cell
                            // width. The last argument is the text length times 1.2, floored; a
                            // 5-character label passes 6.
                            GetFontSize(ref fontSize1, tableItem.Display, tableItem.RowWidth, (int)Math.Floor((double)(tableItem.Display.Length) * 1.2));
                            AddRunToParagraph(para, tableItem.Display, "宋体", fontSize1, true, false);
                            c.ChildNodes.Add(para);
                        }
                        else
                        {
                            if (i == dataRowCount - 1 && printSetInfo.BSIsShowResultState == true)
                            {
                                // CellMerge.First starts a horizontal merge. Any later cells in
                                // this row without an entry take the Previous branch and extend
                                // the result across the row.
                                SetCellFormat(c, tableItem.RowWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false);
                                AddRunToParagraph(para, tableItem.Display, "宋体", fontSize1, false, false);
                                c.ChildNodes.Add(para);
                                Paragraph para1 = new Paragraph(doc);
                                SetParaFormat(para1, ParagraphAlignment.Justify, StyleIdentifier.NormalWeb, "Plain Text", LineSpacingRule.Auto, fontSize, true, true, true, false);
                                // Overrides the Justify alignment that SetParaFormat just set, so
                                // the stamp label sits at the right edge of the result cell.
                                para1.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                                AddRunToParagraph(para1, "检测单位(盖章)", "宋体", fontSize1, false, false);
                                c.ChildNodes.Add(para1);
                            }
                            else
                            {
                                SetCellFormat(c, tableItem.RowWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                                AddRunToParagraph(para, tableItem.Display, "宋体", fontSize1, false, false);
                                c.ChildNodes.Add(para);
                            }
                        }
                    }
                    else if (i == 0 && j == 1)
                    {
                        // The image cell starts a horizontal merge, so any following entry-less
                        // cells in row 0 join it and widen the image area.
                        SetCellFormat(c, rowWidth1, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false);
                        c.ChildNodes.Add(imagePara);
                    }
                    else
                    {
                        // Previous joins this cell to the nearest First cell on its left. The
                        // empty run still gives it a paragraph like every other cell.
                        SetCellFormat(c, rowWidth1, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false);
                        AddRunToParagraph(para, "", "宋体", fontSize1, false, false);
                        c.ChildNodes.Add(para);
                    }
                    row1.Cells.Add(c);
                }
                t.Rows.Add(row1);
            }
            // Autofit is off and widths are fixed, so the per-cell widths from SetCellFormat are
            // kept rather than recalculated from content.
            t.AllowAutoFit = false;
            t.AutoFit(AutoFitBehavior.FixedColumnWidths);
            t.Alignment = TableAlignment.Center;
            t.PreferredWidth = PreferredWidth.FromPoints(tableWidth);
            t.StyleOptions = TableStyleOptions.RowBands;
            cloneSection.Body.Paragraphs.Add(t);

            //表尾签字行
            Table t2 = new Table(doc);
            // The signature row has two borderless cells with no explicit widths, so their widths
            // are left to the table defaults.
            Row row2 = new Row(doc);
            t2.Rows.Add(row2);
            Cell c2 = new Cell(doc);
            Paragraph para2 = new Paragraph(doc);
            AddRunToParagraph(para2, "检测：", "宋体", fontSize, false, false);
            c2.ChildNodes.Add(para2);
            Cell c3 = new Cell(doc);
            Paragraph para3 = new Paragraph(doc);
            AddRunToParagraph(para3, "校核：", "宋体", fontSize, false, false);
            c3.ChildNodes.Add(para3);
            row2.Cells.Add(c2);
            row2.Cells.Add(c3);
            SetTableNoBorderFormat(t2);
            cloneSection.Body.Paragraphs.Add(t2);
            // Removes the body's first node. Because all new nodes were appended, this drops the
            // leading node carried over from the cloned section; the title is removed only if the
            // clone's body was empty.
            cloneSection.Body.Paragraphs.RemoveAt(0);


            return cloneSection;
        }
        #endregion

        #region  钢绞线
        /// <summary>
        /// Follows the same layout as DL_SingleMGDReport but uses a 4x4 base grid and a three-cell
        /// signature row that adds the test time. Under DL_T5820_2021 the data table has one column
        /// fewer and the last row has no stamp.
        /// </summary>
        private Section DL_SingleMGDReportDL2021(PrintSetInfo printSetInfo, MGDWavePara mGDWavePara, CAppFile cAppFile)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();

            Section cloneSection = builder.CurrentSection.Clone();

            Paragraph oPara = new Paragraph(doc);
            double fontSize = 20;
            string title = "单根钢绞线检测记录表";
            double width = App.MGDPrintSetInfo.UsedPageWidth;
            GetFontSize(ref fontSize, title, width, 1);
            SetParaFormat(oPara, ParagraphAlignment.Center, StyleIdentifier.NormalWeb, "Plain Text", LineSpacingRule.Auto, fontSize, true, true, true, true);
            AddRunToParagraph(oPara, title, "宋体", fontSize, true, false);
            cloneSection.Body.Paragraphs.Add(oPara);

            Paragraph oPara1 = new Paragraph(doc);
            AddRunToParagraph(oPara1, "", "宋体", fontSize, false, false);
            cloneSection.Body.Paragraphs.Add(oPara1);

            tableWidth = App.MGDPrintSetInfo.UsedPageWidth;
            Table t1 = new Table(doc);
            SetSingleMGDReportBaseInfo2021(printSetInfo, mGDWavePara);
            fontSize = 12;
            GetTableFontSize(3, 4, singleBaseParaTableList, ref fontSize);
            for (int i = 0; i < 4; i++)
            {
                Row row1 = new Row(doc);
                SetRowFormat(row1, HeightRule.Auto, 0, true, false);
                // Each base-grid column gets a quarter of the usable width; for example, 480 gives
                // 120 per cell.
                double width1 = (double)App.MGDPrintSetInfo.UsedPageWidth / 4;
                for (int j = 0; j < 4; j++)
                {
                    Cell c = new Cell(doc);
                    Paragraph para = new Paragraph(doc);
                    SetParaFormat(para, ParagraphAlignment.Justify, StyleIdentifier.NormalWeb, "Plain Text", LineSpacingRule.Auto, fontSize, true, true, true, false);
                    ParaTable tableItem = singleBaseParaTableList.Where(c1 => c1.CurRow == i && c1.CurCol == j).FirstOrDefault();
                    SetCellFormat(c, width1, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false);
                    string displayText = "";
                    // Missing grid positions print as empty text instead of failing, so this base
                    // grid tolerates gaps, unlike the 3x3 version.
                    if (tableItem != null)
                    {
                        displayText = tableItem.Display;
                    }
                    AddRunToParagraph(para, displayText, "宋体", fontSize, true, false);
                    c.ChildNodes.Add(para);
                    row1.Cells.Add(c);
                }
                t1.Rows.Add(row1);
            }

            SetTableNoBorderFormat(t1);
            cloneSection.Body.Paragraphs.Add(t1);

            Table t = new Table(doc);
            int dataRowCount = 0;
            double rowWidth1 = 0;
            int temp = 0;
            Paragraph imagePara = new Paragraph(doc);
            SetSingleMGDReportDataInfo(printSetInfo, mGDWavePara, cAppFile, ref dataRowCount, ref rowWidth1, ref temp, ref imagePara);
            double rowHeightMaxValue = App.MGDPrintSetInfo.UsedPageHeight * 0.7;
            for (int i = 0; i < dataRowCount; i++)
            {
                double fontSize1 = fontSize;
                Row row1 = new Row(doc);
                if (i == 0)
                {
                    SetRowFormat(row1, HeightRule.AtLeast, rowHeightMaxValue / 5, true, false);
                }
                else if (i == 1 && (printSetInfo.BSIsPrintDesignParam == true || printSetInfo.BSIsPrintTestParam == true) && temp != 0)
                {
                    SetRowFormat(row1, HeightRule.Exactly, rowHeightMaxValue / 10, true, false);
                }
                else if (i == dataRowCount - 1 && printSetInfo.BSIsShowResultState == true && printSetInfo.EReportStandrad != ReportStandrad.DL_T5820_2021)
                {
                    // Under DL_T5820_2021 this branch is skipped, so the last row gets the default
                    // single height because no stamp line is added.
                    SetRowFormat(row1, HeightRule.Exactly, rowHeightMaxValue / 5, true, false);
                }
                else
                {
                    SetRowFormat(row1, HeightRule.Exactly, rowHeightMaxValue / 10, true, false);
                }
                int cellCount = temp == 0 ? 2 : temp + 1;
                // The 2021 standard drops one cell per row; for example, temp = 3 gives 3 cells
                // instead of 4, and temp = 0 gives 1.
                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
                {
                    cellCount -= 1;
                }
                for (int j = 0; j < cellCount; j++)
                {
                    Cell c = new Cell(doc);
                    Paragraph para = new Paragraph(doc);
                    SetParaFormat(para, ParagraphAlignment.Justify, StyleIdentifier.NormalWeb, "Plain Text", LineSpacingRule.Auto, fontSize, true, true, true, false);
                    ParaTable tableItem = singleDataParaTableList.Where(c1 => c1.CurRow == i && c1.CurCol == j).FirstOrDefault();
                    if (tableItem != null)
                    {
                        if (j == 0)
                        {
                            SetCellFormat(c, tableItem.RowWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                            GetFontSize(ref fontSize1, tableItem.Display, tableItem.RowWidth, (int)Math.Floor((double)(tableItem.Display.Length) * 1.2));
                            AddRunToParagraph(para, tableItem.Display, "宋体", fontSize1, true, false);
                            c.ChildNodes.Add(para);
                        }
                        else
                        {
                            if (i == dataRowCount - 1 && printSetInfo.BSIsShowResultState == true && printSetInfo.EReportStandrad != ReportStandrad.DL_T5820_2021)
                            {
                                // The merge start and the right-aligned stamp paragraph apply only
                                // outside DL_T5820_2021, matching the row-height choice above.
                                SetCellFormat(c, tableItem.RowWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false);
                                AddRunToParagraph(para, tableItem.Display, "宋体", fontSize1, false, false);
                                c.ChildNodes.Add(para);
                                Paragraph para1 = new Paragraph(doc);
                                SetParaFormat(para1, ParagraphAlignment.Justify, StyleIdentifier.NormalWeb, "Plain Text", LineSpacingRule.Auto, fontSize, true, true, true, false);
                                para1.ParagraphFormat.Alignment = ParagraphAlignment.Right;
                                AddRunToParagraph(para1, "检测单位(盖章)", "宋体", fontSize1, false, false);
                                c.ChildNodes.Add(para1);
                            }
                            else
                            {
                                SetCellFormat(c, tableItem.RowWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
                                AddRunToParagraph(para, tableItem.Display, "宋体", fontSize1, false, false);
                                c.ChildNodes.Add(para);
                            }
                        }
                    }
                    else if (i == 0 && j == 1)
                    {
                        SetCellFormat(c, rowWidth1, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None, true, false);
                        c.ChildNodes.Add(imagePara);
                    }
                    else
                    {
                        SetCellFormat(c, rowWidth1, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None, true, false);
                        AddRunToParagraph(para, "", "宋体", fontSize1, false, false);
                        c.ChildNodes.Add(para);
                    }
                    row1.Cells.Add(c);
                }
                t.Rows.Add(row1);
            }
            t.AllowAutoFit = false;
            t.AutoFit(AutoFitBehavior.FixedColumnWidths);
            t.Alignment = TableAlignment.Center;
            t.PreferredWidth = PreferredWidth.FromPoints(tableWidth);
            t.StyleOptions = TableStyleOptions.RowBands;
            cloneSection.Body.Paragraphs.Add(t);

            //表尾签字行
            Table t2 = new Table(doc);
            Row row2 = new Row(doc);
            t2.Rows.Add(row2);
            Cell c2 = new Cell(doc);
            Paragraph para2 = new Paragraph(doc);
            // The three signature cells each take a third of tableWidth; for example, 480 gives
            // 160 per cell.
            SetCellFormat(c2, tableWidth / 3, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
            AddRunToParagraph(para2, "检测：", "宋体", fontSize, false, false);
            c2.ChildNodes.Add(para2);
            Cell c3 = new Cell(doc);
            Paragraph para3 = new Paragraph(doc);
            SetCellFormat(c3, tableWidth / 3, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
            AddRunToParagraph(para3, "校核：", "宋体", fontSize, false, false);
            c3.ChildNodes.Add(para3);
            Cell c4 = new Cell(doc);
            Paragraph para4 = new Paragraph(doc);
            SetCellFormat(c4, tableWidth / 3, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None, true, false);
            AddRunToParagraph(para4, "检测时间：", "宋体", fontSize, false, false);
            c4.ChildNodes.Add(para4);
            row2.Cells.Add(c2);
            row2.Cells.Add(c3);
            row2.Cells.Add(c4);
            SetTableNoBorderFormat(t2);
            cloneSection.Body.Paragraphs.Add(t2);
            // Drops the leading node carried over from the clone, as in the anchor version, before
            // the section is returned to the caller.
            cloneSection.Body.Paragraphs.RemoveAt(0);


            return cloneSection;
        }

        #endregion

        #region 批量锚杆
        /// <summary>
        /// Lays out every checked record as a nested table in a grid of rowCount x columnCount
        /// cells per page. It adds one section per page directly to doc and returns nothing.
        /// </summary>
        private void ProjectMGDReprot(PrintSetInfo printSetInfo, MGDExportDataManage mGDExportDataManage)
        {
            // Unlike the single-record methods, this collection does not wait for finalizers.
            System.GC.Collect();
            double height1 = App.MGDPrintSetInfo.UsedPageHeight/ 3;
            double width1 = App.MGDPrintSetInfo.UsedPageWidth / 2;
            // Int32PPageRow 0 gives the full height, 1 gives half and any other value gives a
            // third. With a usable height of 720 these are 720, 360 and 240.
            double rowHeight = printSetInfo.Int32PPageRow == 0 ? height1 * 3 : (printSetInfo.Int32PPageRow == 1 ? height1 * 1.5 : height1);
            // Int32PPageColumn 0 gives the full width; any other value gives half.
            double columnWidth = printSetInfo.Int32PPageColumn == 0 ? width1 * 2 : width1;
            // This is the number of records per page; for example, column setting 1 and row
            // setting 2 give 2 * 3 = 6.
            int pageNum = (printSetInfo.Int32PPageColumn + 1) * (printSetInfo.Int32PPageRow + 1);
            int numPage = 1;
            int checkCount = 0;
            List<MGDWavePara> iTemListItems1 = new List<MGDWavePara>();
            for (int i = 0; i < mGDExportDataManage.LMGDWavePara.Count; i++)
            {
                // The loop is bounded by LMGDWavePara.Count but indexes LDataNode, so LDataNode
                // needs at least that many entries. The selected records follow LDataNode order
                // through MGDWaveParaIndex.
                if (mGDExportDataManage.LDataNode[i].IsCheckOrNot == true)
                {
                    iTemListItems1.Add(mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                   
                    checkCount++;
                }
            }
            // Rounds the page count up. With 13 checked records and 6 per page, 13 % 6 = 1, so the
            // count is (13 - 1) / 6 + 1 = 3. With 0 checked records there are 0 pages and no
            // tables are built.
            if (checkCount % pageNum == 0)
            {
                numPage = checkCount / pageNum;
            }
            else
            {
                numPage = (checkCount - (checkCount % pageNum)) / pageNum + 1;
            }
            // Adds numPage - 1 clones, since the existing section serves as page one.
            // doc.Sections[i] below relies on doc's sections being exactly these pages in order.
            for (int i = 0; i < numPage - 1; i++)
            {
                Section cloneSection = builder.CurrentSection.Clone();
                doc.Sections.Add(cloneSection);
            }
            int rowCount = printSetInfo.Int32PPageRow+1;
            int columnCount = printSetInfo.Int32PPageColumn + 1;
            for (int i = 0; i < numPage; i++)
            {
                Section cloneSection = doc.Sections[i];
                Table t = new Table(doc);
                for (int j = 0; j < rowCount; j++)
                {
                    Row row1 = new Row(doc);
                    SetRowFormat(row1, HeightRule.Exactly, rowHeight, true, false);
                    for (int k = 0; k < columnCount; k++)
                    {
                        Cell c = new Cell(doc);
                        SetCellFormat(c, columnWidth, TextOrientation.Horizontal, CellVerticalAlignment.Top, CellMerge.None, CellMerge.None, true, false);
                        // The linear record index fills the grid row by row. On page 1, row 2,
                        // column 1, with 6 per page and 2 columns, it is 6 + 4 + 1 = 11. Cells
                        // past the last record stay empty.
                        if (i * pageNum + j * columnCount + k < iTemListItems1.Count)
                        {
                            // The index passed on is zero-based with "A" appended, so the record
                            // above receives "11A".
                            string pageIndexText = (i * pageNum + j * columnCount + k).ToString() + "A";
                            AddTableToCell(c, iTemListItems1[i * pageNum + j * columnCount + k], printSetInfo, pageIndexText, rowHeight, columnWidth,rowCount*columnCount);
                        }
                        row1.Cells.Add(c);
                    }
                    t.Rows.Add(row1);
                }
                t.AllowAutoFit = false;
                t.Alignment = TableAlignment.Center;
                t.PreferredWidth = PreferredWidth.FromPoints(App.MGDPrintSetInfo.UsedPageWidth);
                t.StyleOptions = TableStyleOptions.RowBands;
                // The outer grid has no borders of its own; any lines come from the nested tables
                // added by AddTableToCell.
                t.ClearBorders();
                cloneSection.Body.ChildNodes.Add(t);
                // The new table is the last child, so RemoveAt(0) drops the first node the clone
                // carried over.
                cloneSection.Body.ChildNodes.RemoveAt(0);
                // Receives the section by ref together with the zero-based page index i.
                InsertHeaderAndFooter(ref cloneSection, i);
            }

        }

        #endregion
    }
}
