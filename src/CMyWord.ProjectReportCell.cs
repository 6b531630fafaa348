/*
 * Builds the cell content of a project report with Aspose.Words. SetCellFormat, SetParaFormat and
 * AddRunToParagraph format the cells, paragraphs and runs, and GetContentByName chooses each
 * project field's text. AddTableToCell puts a four-column table inside a cell: text rows at the
 * top, then graph rows, then a last merged row. Before its row loop it resets
 * ProjectDataParaTableList and calls CalProjectTableValue, which sets the row counts by reference.
 * The loop then reads ProjectDataParaTableList, proParaTableList and ProjectGraphTableList. The
 * GetHeaderTableStr overloads empty their lists in order, one item per call.
 */
using Aspose.Words;
using Aspose.Words.Tables;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace OBROVIA
{
    public partial class CMyWord
    {
        /// <summary>
        /// Sets width, padding, text direction, vertical alignment, merge flags and wrap or fit on
        /// one cell. It also sets a 0.6 point line width on all four borders, so every cell
        /// formatted here gets the same grid lines.
        /// </summary>
        private void SetCellFormat(Cell cell, double width, TextOrientation textOrientation, CellVerticalAlignment cellVerticalAlignment, CellMerge HcellMerge, CellMerge VcellMerge, bool isWrapText = true, bool isFitText = false)
        {
            cell.CellFormat.Width = width;
            cell.CellFormat.RightPadding = 2;
            cell.CellFormat.LeftPadding = 2;
            // Left and right padding are 2 points. Top and bottom are set to -2 with no check, so
            // the value is passed to the library as it is.
            cell.CellFormat.TopPadding = -2;
            cell.CellFormat.BottomPadding = -2;
            cell.CellFormat.Orientation = textOrientation;
            cell.CellFormat.VerticalAlignment = cellVerticalAlignment;
            cell.CellFormat.WrapText = isWrapText;
            cell.CellFormat.FitText = isFitText;
            cell.CellFormat.HorizontalMerge = HcellMerge;
            cell.CellFormat.VerticalMerge = VcellMerge;
            cell.CellFormat.Borders.Left.LineWidth = 0.6;
            cell.CellFormat.Borders.Right.LineWidth = 0.6;
            cell.CellFormat.Borders.Top.LineWidth = 0.6;
            cell.CellFormat.Borders.Bottom.LineWidth = 0.6;
        }

        /// <summary>
        /// Applies alignment, style, line spacing, Far East spacing and word wrap to one paragraph.
        /// When isProjectFormat is true it also uses tighter, fixed spacing for the project text
        /// cells.
        /// </summary>
        private void SetParaFormat(Paragraph paragraph, ParagraphAlignment paragraphAlignment, StyleIdentifier styleIdentifier, string styleName, LineSpacingRule lineSpacingRule, double lineSp, bool isAddsBFEAL, bool isASBFEAD, bool isWordWrap, bool isProjectFormat = false)
        {
            paragraph.ParagraphFormat.Alignment = paragraphAlignment;
            paragraph.ParagraphFormat.StyleIdentifier = styleIdentifier;
            // StyleIdentifier and then StyleName both set the paragraph style, so the name given
            // here is the one applied last.
            paragraph.ParagraphFormat.StyleName = styleName;
            paragraph.ParagraphFormat.LineSpacingRule = lineSpacingRule;
            paragraph.ParagraphFormat.LineSpacing = lineSp;
            paragraph.ParagraphFormat.AddSpaceBetweenFarEastAndAlpha = isAddsBFEAL;
            paragraph.ParagraphFormat.AddSpaceBetweenFarEastAndDigit = isASBFEAD;
            paragraph.ParagraphFormat.WordWrap = isWordWrap;
            if (isProjectFormat)
            {
                // Negative 6 point indents let the text reach into the cell padding on both sides.
                paragraph.ParagraphFormat.LeftIndent = -6;
                paragraph.ParagraphFormat.RightIndent = -6;
                paragraph.ParagraphFormat.SpaceBefore = 0;
                paragraph.ParagraphFormat.SpaceAfter = 0;
                // The automatic spacing flags are turned off so that the zero spacing set just
                // above is the spacing that applies.
                paragraph.ParagraphFormat.SpaceAfterAuto = false;
                paragraph.ParagraphFormat.SpaceBeforeAuto = false;
            }
        }

        /// <summary>
        /// The run is created on the shared doc field, so the paragraph must belong to that same
        /// document before the run is added to it.
        /// </summary>
        private void AddRunToParagraph(Paragraph paragraph, string str, string fontName, double fontsize, bool isBold, bool isItalic = false)
        {
            Run run = new Run(doc);
            run.Font.Name = fontName;
            run.Font.Size = fontsize;
            run.Font.Bold = isBold;
            run.Font.Italic = isItalic;
            run.Text = str;
            paragraph.Runs.Add(run);
        }

        /// <summary>
        /// Takes the first item of the first non-empty list, removes it from that list and writes
        /// it to ContentIndex as well as returning it. Because the caller's lists are changed,
        /// repeated calls drain them in order. For example, with LRowOne {"a"} and LRowTwo
        /// {"b","c"}, the calls return "a", "b", "c", then "" once all lists are empty.
        /// </summary>
        private string GetHeaderTableStr(List<string> LRowOne, List<string> LRowTwo, List<string> LRowThree, List<string> LRowFour, ref string ContentIndex)
        {
            string ContentStr = string.Empty;
            if (LRowOne.Count > 0)
            {
                ContentStr = LRowOne[0];
                LRowOne.RemoveAt(0);
            }
            else if (LRowTwo.Count > 0)
            {
                ContentStr = LRowTwo[0];
                LRowTwo.RemoveAt(0);
            }
            else if (LRowThree.Count > 0)
            {
                ContentStr = LRowThree[0];
                LRowThree.RemoveAt(0);
            }
            else if (LRowFour.Count > 0)
            {
                ContentStr = LRowFour[0];
                LRowFour.RemoveAt(0);
            }
            else
            {
                ContentStr = string.Empty;
            }

            ContentIndex = ContentStr;
            return ContentStr;
        }

        //根据不同的项目信息显示不同的信息项，根据名称返回具体的信息内容
        private string GetContentByName(MGDWavePara mGDWavePara, string Name)
        {
            // The checks are separate ifs, not else-ifs, and each matches one exact name. A name
            // that matches none of them returns an empty string. For most fields, a set change
            // flag in App.MGDPrintMessageChange chooses the edited value over the one stored in
            // mGDWavePara. Trim('\0') removes NUL characters at both ends of the stored text.
            string ContentStr = string.Empty;
            if (Name == "工程名称")
            {
                if (App.MGDPrintMessageChange.BIsEnginNameChange)
                {
                    ContentStr = App.MGDPrintMessageChange.EngineName.Trim('\0');
                }
                else
                {
                    ContentStr = mGDWavePara.CProjectMessagePara.EngineName.Trim('\0');
                }
            }
            if (Name == "项目名称")
            {
                if (App.MGDPrintMessageChange.BIsProjectNameChange)
                {
                    ContentStr = App.MGDPrintMessageChange.ProjectName.Trim('\0');
                }
                else
                {
                    ContentStr = mGDWavePara.CProjectMessagePara.ProjectName.Trim('\0');
                }
            }
            if (Name == "检测日期")
            {
                if (App.MGDPrintMessageChange.BIsTestDate)
                {
                    ContentStr = App.MGDPrintMessageChange.TestDate.Trim('\0');
                }
                else
                {
                    ContentStr = mGDWavePara.CProjectMessagePara.TestDate.Trim('\0');
                }
            }
            if (Name == "注浆日期")
            {
                if (App.MGDPrintMessageChange.BIsGroutingDataChange)
                {
                    ContentStr = App.MGDPrintMessageChange.GroutingDate.Trim('\0');
                }
                else
                {
                    ContentStr = mGDWavePara.CProjectMessagePara.GroutingDate.Trim('\0');
                }
            }
            if (Name == "合同标段")
            {
                if (App.MGDPrintMessageChange.BIsContractSectionChange)
                {
                    ContentStr = App.MGDPrintMessageChange.ContractSection.Trim('\0');
                }
                else
                {
                    ContentStr = mGDWavePara.CProjectMessagePara.ContractSection.Trim('\0');
                }
            }
            if (Name == "施工单位")
            {
                if (App.MGDPrintMessageChange.BIsConstructionUnitChange)
                {
                    ContentStr = App.MGDPrintMessageChange.ConstructionUnit.Trim('\0');
                }
                else
                {
                    ContentStr = mGDWavePara.CProjectMessagePara.ConstructionUnit.Trim('\0');
                }
            }
            if (Name == "检测单位")
            {
                if (App.MGDPrintMessageChange.BIsTestUnitChange)
                {
                    ContentStr = App.MGDPrintMessageChange.TestUnit.Trim('\0');
                }
                else
                {
                    ContentStr = mGDWavePara.CProjectMessagePara.TestUnit.Trim('\0');
                }
            }
            if (Name == "锚杆位置")
            {
                if (App.MGDPrintMessageChange.BIsMaoGanLocationChange)
                {
                    ContentStr = App.MGDPrintMessageChange.MaoGanLocation.Trim('\0');
                }
                else
                {
                    ContentStr = mGDWavePara.CProjectMessagePara.MaoGanLocation.Trim('\0');
                }
            }
            // The anchor ID has no change flag, so it always comes from the stored project
            // parameters.
            if (Name == "锚杆编号")
            {
                ContentStr = mGDWavePara.CProjectMessagePara.MaoGanID.Trim('\0');
            }
            if (Name == "监理单位")
            {
                if (App.MGDPrintMessageChange.BIsSupervisionUnitChange)
                {
                    ContentStr = App.MGDPrintMessageChange.SupervisionUnit.Trim('\0');
                }
                else
                {
                    ContentStr = mGDWavePara.CProjectMessagePara.SupervisionUnit.Trim('\0');
                }
            }
            if (Name == "单元工程" || Name == "单元编号")
            {
                if (App.MGDPrintMessageChange.BIsUnitIDChange)
                {
                    ContentStr = App.MGDPrintMessageChange.UnitID;
                }
                else
                {
                    ContentStr = mGDWavePara.CProjectMessagePara.UnitID.Trim('\0');
                }
            }

            if (Name == "仪器型号")
            {
                // The edited model number is read first and is replaced by the stored one only
                // when the change flag is clear.
                int InstrumentModel = App.MGDPrintMessageChange.InstrumentModel;
                if (!App.MGDPrintMessageChange.BIsInstrumentModelChange) InstrumentModel = mGDWavePara.CProjectMessagePara.InstrumentModel;
                // Only 0 and 1 have their own strings. Any other value, negative ones included,
                // gives the third model string.
                if (InstrumentModel == 0)
                {
                    ContentStr = "IXREMEX-RBT";
                }
                else if (InstrumentModel == 1)
                {
                    ContentStr = "IXREMEX-RBT(A)";
                }
                else
                {
                    ContentStr = "IXREMEX-RBT(C)";
                }
            }
            // This name and the one at 248 always return an empty string.
            if (Name == "检测部位")
            {
                ContentStr = string.Empty;
            }
            if (Name == "报告日期")
            {
                if (App.MGDPrintMessageChange.BIsReportDateChange)
                {
                    ContentStr = App.MGDPrintMessageChange.ReportDate.Trim('\0');
                }
                else
                {
                    ContentStr = mGDWavePara.CProjectMessagePara.ReportDate.Trim('\0');
                }
            }
            if (Name == "检测类别")
            {
                ContentStr = string.Empty;
            }
            if (Name == "检测依据")
            {
                // The standard index picks one of four standard codes. Values 0 to 2 each have a
                // code, and any other value falls through to the last one.
                if (mGDWavePara.CProjectMessagePara.I32StandradSelect == 0)
                {
                    ContentStr = "JGJ/T 182-2009";
                }
                else if (mGDWavePara.CProjectMessagePara.I32StandradSelect == 1)
                {
                    ContentStr = "DL/T5424-2009";
                }
                else if (mGDWavePara.CProjectMessagePara.I32StandradSelect == 2)
                {
                    ContentStr = "JGJ 476-2019";
                }
                else
                {
                    ContentStr = "DL/T 5820-2021";
                }
            }
            return ContentStr;
        }

        /// <summary>
        /// Works out the height of the header rows. For each header row it takes the longest
        /// Display string among the entries with that CurRow, counting characters and keeping the
        /// first on a tie. It measures that string's width in a 6 point font and counts floor(width
        /// / rowWidth) + 1 lines. The sum of these lines times rowHeight is returned. For example,
        /// widths of 250 and 40 with rowWidth 100 give 3 + 1 = 4 lines.
        /// </summary>
        private double GetStrTouTableRowHeight(int RowCountHeader, double rowHeight, double rowWidth)
        {
            int rowCount = 0;
            // The bitmap exists only to give a Graphics object that MeasureString can use. Its
            // size does not affect the measured width.
            System.Drawing.Bitmap bm = new Bitmap(150, 150);
            Graphics gs = Graphics.FromImage(bm);
            for (int i = 0; i < RowCountHeader; i++)
            {
                int MaxLengthDisplay = 0;
                string MaxLengthDisplayStr = string.Empty;
                foreach (var item in ProjectDataParaTableList.Where(c => c.CurRow == i).ToList())
                {
                    if (item.Display.Length > MaxLengthDisplay)
                    {
                        MaxLengthDisplay = item.Display.Length;
                        MaxLengthDisplayStr = item.Display;
                    }
                }
                // A row whose longest text measures less than rowWidth still counts as one line,
                // because of the +1.
                float length = gs.MeasureString(MaxLengthDisplayStr, new System.Drawing.Font("黑体", 6)).Width;
                rowCount = rowCount + (int)(length / rowWidth) + 1;
            }
            return rowCount * rowHeight;
        }

        /// <summary>
        /// Returns the height left for the measured wave. It is the total height minus the text,
        /// memo and model heights, halved when the analysis wave is also shown. For example, 500 -
        /// 120 - 30 - 100 = 250, which gives 125 when shown and 250 when not. There is no clamp, so
        /// the result is negative if the parts add up to more than the total.
        /// </summary>
        private double GetWaveHeight(double TableHeight, double StrTableHeight, bool m_IsShowAnalyseWave, double ModelHeight, double StrMemoTextHeight)
        {
            double WaveHeight = 0;//实测波形高度
            //原始总高度-文本信息部分高度-备注高度-模型高度
            double temp = TableHeight - StrTableHeight - StrMemoTextHeight - ModelHeight;
            if (m_IsShowAnalyseWave)
            {
                WaveHeight = temp / 2;//显示的情况下，实测波形高度再平分
            }
            else
            {
                WaveHeight = temp;
            }

            return WaveHeight;
        }

        private void AddTableToCell(Cell cell, MGDWavePara mGDWavePara, PrintSetInfo printSetInfo, string Bookmark, double RowHeight, double CellWidth, int iCellNum)
        {
            Table table = new Table(doc);
            // Leaves 5 points on each side. Columns run small, big, small, big: colSm is one sixth
            // of rowWidth and colBg works out to one third. For example, CellWidth 310 gives
            // rowWidth 300, colSm 50 and colBg 100, so 50 + 100 + 50 + 100 = 300.
            double rowWidth = CellWidth - 2 * 5;
            double rowHeight = RowHeight - 2 * 5;
            double colSm = rowWidth / 6;
            double colBg = (rowWidth - colSm * 2) / 2;
            //行高分配均为：实测波形现实总高+文本之间间隔（原始值除以20）
            double lineSm = rowHeight * 0.05;
            double lineBank = rowHeight * 0.15;
            #region
            bool bIsShowWave = false;
            // Graph rows use the two-row layout if any one of the spectrum, phase or analog signal
            // options is on.
            if (printSetInfo.BPIsShowSpectrum == true || printSetInfo.BPIsShowPhase == true || printSetInfo.BPIsShowAnalgSignal == true) bIsShowWave = true;
            // LineNum starts as the height left after the last row. Each header row subtracts its
            // height inside the loop, so what remains is shared among the body rows.
            double LineNum = rowHeight - lineBank;
            double fontSize = 12;
            // fontSize starts at 12 and is passed by reference with a label, the small column
            // width and 1. The value it comes back with is used for every run in this table.
            GetFontSize(ref fontSize, ("工程名称"), colSm, 1);

            int rowCount = 0;//记录所有需要显示的信息行数
            int RowCountHeader = 0;//头部信息的行数

            //记录文本表格领空对象<CellNum,RowNum,<RowNum，Display>>
            ProjectDataParaTableList = new List<ParaTable>();
            //计算工程信息表格的每一行信息
            CalProjectTableValue(printSetInfo, mGDWavePara, colSm, colBg, lineSm, lineBank, rowWidth, rowHeight, ref rowCount, ref RowCountHeader, iCellNum);

            int pc = 0;//记录当前曲线段落是第几个
            for (int i = 0; i < rowCount; i++)
            {
                #region
                Row row = new Row(doc);
                // The last-row test comes first. A body index that is also the last row therefore
                // gets the lineBank height and never reaches the fixed heights below.
                if (i == rowCount - 1)
                {
                    SetRowFormat(row, HeightRule.Exactly, lineBank, true, false);
                }
                else if (i < RowCountHeader)
                {
                    // Header row i reads values 2*i and 2*i+1 of proParaTableList. The Count check
                    // skips any index past the end, and such a row keeps the lineSm height.
                    double temprowhei = lineSm;//记录当前行实际的行高
                    for (int j = 0; j < 2; j++)
                    {
                        if (proParaTableList.Count > 2 * i + j)
                        {
                            // A value that will not fit in four lines of a big column makes the
                            // row 2.5 times the normal height. One that will not fit in one line
                            // makes it 1.8 times. If both values overflow, the taller height is
                            // kept.
                            if (!IsTextEnough(fontSize, proParaTableList[2 * i + j].DisplayValue, colBg, 4))
                            {
                                temprowhei = 2.5 * lineSm;
                            }
                            else if (!IsTextEnough(fontSize, proParaTableList[2 * i + j].DisplayValue, colBg, 1))
                            {
                                temprowhei = Math.Max(temprowhei, 1.8 * lineSm);
                            }
                        }
                    }

                    SetRowFormat(row, HeightRule.Exactly, temprowhei, true, false);
                    // The chosen header height is taken from LineNum, so taller header rows shrink
                    // the body rows.
                    LineNum = LineNum - temprowhei;
                }
                else
                {
                    if (bIsShowWave)//实测波形
                    {
                        // With waves shown, the first two body rows split LineNum less a fixed
                        // 28.25 point row. For example, LineNum 400 gives (400 - 28.25) / 2 =
                        // 185.875 for each of them.
                        if (i == RowCountHeader)
                        {
                            SetRowFormat(row, HeightRule.Exactly, (LineNum - 28.25) / 2, true, false);
                        }
                        else if (i == RowCountHeader + 1)
                        {
                            SetRowFormat(row, HeightRule.Exactly, (LineNum - 28.25) / 2, true, false);
                        }
                        else if (i == RowCountHeader + 2)
                        {
                            SetRowFormat(row, HeightRule.Exactly, 28.25, true, false);
                        }
                    }
                    else
                    {
                        // Without waves, one row takes LineNum less 28.25 and the next row takes
                        // 28.25. A body index not named in these branches gets no height from this
                        // code.
                        if (i == RowCountHeader)
                        {
                            SetRowFormat(row, HeightRule.Exactly, LineNum - 28.25, true, false);//模型
                        }
                        else if (i == RowCountHeader + 1)
                        {
                            SetRowFormat(row, HeightRule.Exactly, 28.25, true, false);//备注
                        }
                    }
                }
                #endregion

                // Every row gets exactly four cells, whether or not an entry exists for that
                // position.
                for (int j = 0; j < 4; j++)
                {
                    #region
                    Cell Newcell = new Cell(doc);
                    Paragraph paragraph = new Paragraph(doc);
                    SetParaFormat(paragraph, ParagraphAlignment.Center, StyleIdentifier.PlainText, "Plain Text", LineSpacingRule.AtLeast, fontSize, true, true, true);
                    // Finds the entry for this row and column, if any. Only the first match is
                    // used.
                    ParaTable FormatValue = ProjectDataParaTableList.Where(c => c.CurRow == i && c.CurCol == j).FirstOrDefault();
                    if (FormatValue != null)
                    {
                        if (i == rowCount - 1)//备注
                        {
                            // In the last row, a cell that has an entry is marked CellMerge.First.
                            // Cells after it that are marked Previous join it, and the joined text
                            // is justified.
                            SetCellFormat(Newcell, FormatValue.RowWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None);
                            paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Justify;
                            AddRunToParagraph(paragraph, FormatValue.Display, "宋体", fontSize, true, false);
                            Newcell.ChildNodes.Add(paragraph);
                        }
                        else
                        {
                            SetCellFormat(Newcell, FormatValue.RowWidth, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None);
                            AddRunToParagraph(paragraph, FormatValue.Display, "宋体", fontSize, true, false);
                            Newcell.ChildNodes.Add(paragraph);
                        }
                    }
                    else
                    {
                        // A body cell in column 0 with no entry takes the next node from
                        // ProjectGraphTableList. pc moves forward once per such row, so the graph
                        // nodes are placed in row order, and the list needs at least as many nodes
                        // as those rows.
                        if (i >= RowCountHeader && i < rowCount - 1 && j == 0)
                        {
                            SetCellFormat(Newcell, colSm, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.First, CellMerge.None);//合并的单元格先且留给实测波形
                            Newcell.ChildNodes.Add(ProjectGraphTableList[pc]);
                            pc++;
                        }
                        // Column 2 with no entry is marked Previous in body rows and the last row,
                        // so it merges into the merge-start cell before it. In header rows it
                        // stays a separate small cell with an empty run.
                        if (j == 2)
                        {
                            if (i >= RowCountHeader && i <= rowCount - 1)
                            {
                                SetCellFormat(Newcell, colSm, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None);
                            }
                            else
                            {
                                SetCellFormat(Newcell, colSm, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None);
                            }
                            AddRunToParagraph(paragraph, "", "宋体", fontSize, true, false);
                            Newcell.ChildNodes.Add(paragraph);
                        }
                        // Big columns 1 and 3 follow the same merge rule as column 2, but they use
                        // the colBg width.
                        if (j == 1 || j == 3)
                        {
                            if (i >= RowCountHeader && i <= rowCount - 1)
                            {
                                SetCellFormat(Newcell, colBg, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.Previous, CellMerge.None);//合并的单元格先且留给实测波形
                            }
                            else
                            {
                                SetCellFormat(Newcell, colBg, TextOrientation.Horizontal, CellVerticalAlignment.Center, CellMerge.None, CellMerge.None);
                            }
                            AddRunToParagraph(paragraph, "", "宋体", fontSize, true, false);
                            Newcell.ChildNodes.Add(paragraph);
                        }
                    }
                    row.Cells.Add(Newcell);
                    #endregion
                }
                table.Rows.Add(row);
            }
            // Auto-fit is turned off so the widths set on each cell are kept. The finished table
            // is then added inside the given cell as a nested table.
            table.AllowAutoFit = false;
            table.Alignment = TableAlignment.Center;
            table.PreferredWidth = PreferredWidth.FromPoints(rowWidth);
            table.StyleOptions = TableStyleOptions.RowBands;
            cell.ChildNodes.Add(table);
            #endregion
        }

        /// <summary>
        /// Works the same way as the four-list overload, but with a fifth list checked last. The
        /// picked item is removed from its list and written to ContetnStr as well as returned.
        /// </summary>
        private string GetHeaderTableStr(List<string> LRowOne, List<string> LRowTwo, List<string> LRowThree, List<string> LRowFour, List<string> LRowFive, ref string ContetnStr)
        {
            string ContentStr = string.Empty;

            if (LRowOne.Count > 0)
            {
                ContentStr = LRowOne[0];
                LRowOne.RemoveAt(0);
            }
            else if (LRowTwo.Count > 0)
            {
                ContentStr = LRowTwo[0];
                LRowTwo.RemoveAt(0);
            }
            else if (LRowThree.Count > 0)
            {
                ContentStr = LRowThree[0];
                LRowThree.RemoveAt(0);
            }
            else if (LRowFour.Count > 0)
            {
                ContentStr = LRowFour[0];
                LRowFour.RemoveAt(0);
            }
            else if (LRowFive.Count > 0)
            {
                ContentStr = LRowFive[0];
                LRowFive.RemoveAt(0);
            }
            else
            {
                ContentStr = string.Empty;
            }

            ContetnStr = ContentStr;

            return ContetnStr;
        }
        /// <summary>
        /// Two-list version that writes straight to the ref argument. It removes the item it picks,
        /// and it writes an empty string once both lists are empty.
        /// </summary>
        private string GetHeaderTableStr(List<string> LRowOne, List<string> LRowTwo, ref string ContentStr)
        {
            if (LRowOne.Count > 0)
            {
                ContentStr = LRowOne[0];
                LRowOne.RemoveAt(0);
            }
            else if (LRowTwo.Count > 0)
            {
                ContentStr = LRowTwo[0];
                LRowTwo.RemoveAt(0);
            }
            else
            {
                ContentStr = string.Empty;
            }

            return ContentStr;
        }

        /// <summary>
        /// Goes through every grid position and passes the Display text of each non-empty entry to
        /// GetFontSize. fontSize is carried by reference from one cell to the next, so the final
        /// value reflects every cell checked.
        /// </summary>
        private void GetTableFontSize(int rowCount, int colCount, List<ParaTable> ParaTableList, ref double fontSize)
        {
            for (int i = 0; i < rowCount; i++)
            {
                for (int j = 0; j < colCount; j++)
                {
                    ParaTable paraTable = ParaTableList.Where(c => c.CurRow == i && c.CurCol == j).FirstOrDefault();
                    if (paraTable != null)
                    {
                        string CellDisplayValue = paraTable.Display;
                        if (CellDisplayValue != "")
                        {
                            // Each column is given 80% of an equal share of the usable page width.
                            // For example, a width of 480 across 4 columns gives 480 / 4 * 0.8 =
                            // 96. The text is checked against that width with a limit of 2 lines.
                            double colwidth = App.MGDPrintSetInfo.UsedPageWidth / colCount * 0.8;
                            GetFontSize(ref fontSize, CellDisplayValue, colwidth, 2);
                        }
                    }
                }
            }
        }
    }
}
