/*
 * Builds the cell lists for anchor test statistic report tables. The DL2021 method lays out four
 * parts in one grid: a block of project-info pairs, a two-row result header, one row per checked
 * record, and a footer. The JGJ methods build a borderless three-per-row info block and,
 * separately, a result grid. Each report method rebuilds the shared UnitStatisticDataTableList
 * with ParaTable cells placed by row, column and span. The two result methods take row by ref and
 * hand back the next free row. Info values come from the selected record unless an
 * App.MGDPrintMessageChange flag selects an edited value; width helpers split tableWidth, font
 * helpers fit text to a line limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;

namespace OBROVIA
{
    public partial class CMyWord
    {
        //生成单位统计报告
        private void CalDL2021UnitStatisticReport(PrintSetInfo printSetInfo, MGDExportDataManage mGDExportDataManage,ref int row)
        {
            //row行
            unitStatisticTableList = new List<ProjectParaTable>();
            // Both lists are fields shared by these methods, so creating new ones drops everything
            // from a previous call. unitStatisticTableList collects the label/value pairs for the
            // info block and UnitStatisticDataTableList collects the placed cells. row is the
            // caller's next free grid row and is advanced here past every row this method fills.
            UnitStatisticDataTableList = new List<ParaTable>();
            int validpilenum = 0;
            List<MGDWavePara> mGDWaveParaList = new List<MGDWavePara>();
            List <CAppFile> mGDAppFileList = new List<CAppFile>();
            // The loop runs over the count of LMGDWavePara but reads LDataNode[i], so LDataNode
            // needs at least that many entries. Only nodes with IsCheckOrNot true become result
            // rows, and they keep node order.
            for(int i = 0;i< mGDExportDataManage.LMGDWavePara.Count;i++)
            {                
                if(mGDExportDataManage.LDataNode[i].IsCheckOrNot == true)
                {
                    // MGDWaveParaIndex picks the same position in LMGDAppFile and LMGDWavePara, so
                    // mGDAppFileList[k] and mGDWaveParaList[k] describe one record; the data rows
                    // below rely on this pairing. validpilenum ends equal to both list counts.
                    mGDAppFileList.Add(mGDExportDataManage.LMGDAppFile[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                    mGDWaveParaList.Add(mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                    validpilenum++;
                }
            }

            // The info block reads the record at CurrentSelectIndex straight from LMGDWavePara,
            // whether or not that record is checked, so the index must be in range even when no
            // node is checked.
            MGDWavePara mGDWavePara = mGDExportDataManage.LMGDWavePara[mGDExportDataManage.CurrentSelectIndex];
            string DisplayString = string.Empty;
            //添加工程名称
            if (printSetInfo.DLBUIsShowProjectName == true)
            {
                // Each info field picks its value the same way: when its change flag in
                // App.MGDPrintMessageChange is true the edited value is shown, otherwise the
                // selected record's value. Trim('\0') strips NUL characters from both ends, so
                // "Dam\0\0" becomes "Dam".
                if (App.MGDPrintMessageChange.BIsEnginNameChange == true)
                {
                    DisplayString = App.MGDPrintMessageChange.EngineName.Trim('\0');//不知道为什么字符串会多一个'\0'
                }
                else
                {
                    DisplayString = mGDWavePara.CProjectMessagePara.EngineName.Trim('\0');
                }
                // The order of these Add calls fixes each entry's index, and the layout below
                // places entries by index, so reordering the blocks moves entries to other cells.
                unitStatisticTableList.Add(new ProjectParaTable("工程名称", DisplayString));
            }
            DisplayString = string.Empty;
            //添加单元工程
            if (printSetInfo.DLBUIsShowUnitItem == true)
            {
                if (App.MGDPrintMessageChange.BIsUnitIDChange == true)
                {
                    DisplayString = App.MGDPrintMessageChange.UnitID;
                }
                else
                {
                    DisplayString = mGDWavePara.CProjectMessagePara.UnitID.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("单元工程", DisplayString));
            }
            DisplayString = string.Empty;
            //添加监理单位
            if (printSetInfo.DLBUIsShowSupervision == true)
            {
                if (App.MGDPrintMessageChange.BIsSupervisionUnitChange == true)
                {
                    DisplayString = App.MGDPrintMessageChange.SupervisionUnit.Trim('\0');
                }
                else
                {
                    DisplayString = mGDWavePara.CProjectMessagePara.SupervisionUnit.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("监理单位", DisplayString));
            }
            DisplayString = string.Empty;
            //添加检测日期
            if (printSetInfo.DLBUIsShowTestDate == true)
            {
                if (App.MGDPrintMessageChange.BIsTestDate == true)
                {
                    DisplayString = App.MGDPrintMessageChange.TestDate.Trim('\0');
                }
                else
                {
                    DisplayString = mGDWavePara.CProjectMessagePara.TestDate.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("检测日期", DisplayString));
            }
            DisplayString = string.Empty;
            //添加施工单位
            if (printSetInfo.DLBUIsShowConstruction == true)
            {
                if (App.MGDPrintMessageChange.BIsConstructionUnitChange == true)
                {
                    DisplayString = App.MGDPrintMessageChange.ConstructionUnit.Trim('\0');
                }
                else
                {
                    DisplayString = mGDWavePara.CProjectMessagePara.ConstructionUnit.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("施工单位", DisplayString));
            }

            DisplayString = string.Empty;
            //添加报告日期
            if (printSetInfo.DLBUIsShowReportDate == true)
            {
                if (App.MGDPrintMessageChange.BIsReportDateChange == true)
                {
                    DisplayString = App.MGDPrintMessageChange.ReportDate.Trim('\0');
                }
                else
                {
                    DisplayString = mGDWavePara.CProjectMessagePara.ReportDate.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("报告日期", DisplayString));
            }
            
            DisplayString = string.Empty;
            //添加仪器编号
            if (printSetInfo.DLBUIsShowMachineID == true)
            {
                // The model starts from the edited setting and falls back to the record's model
                // when its change flag is false. Models 0 and 1 have their own labels; every other
                // value, such as 2 or -1, gets the third label.
                int instrumentModel = App.MGDPrintMessageChange.InstrumentModel;
                if (App.MGDPrintMessageChange.BIsInstrumentModelChange == false)
                {
                    instrumentModel = mGDWavePara.CProjectMessagePara.InstrumentModel;
                }               
                if (instrumentModel == 0)//基础版
                {
                    DisplayString = "IXREMEX-RBT";
                }
                else if(instrumentModel == 1)//AI版
                {
                    DisplayString = "IXREMEX-RBT(A)";
                }else
                {//C版
                    DisplayString = "IXREMEX-RBT(C)";
                }
                unitStatisticTableList.Add(new ProjectParaTable("仪器型号", DisplayString));
            }

            DisplayString = string.Empty;
            // Test location and test type are added with empty values, so each label prints beside
            // a blank cell, and both still count toward the entry total that picks the layout.
            if (printSetInfo.DLBUIsShowTestlocation == true)
            {
                DisplayString = string.Empty ;
                unitStatisticTableList.Add(new ProjectParaTable("检测部位", DisplayString));
            }

            DisplayString = string.Empty;
            if (printSetInfo.DLBUIsShowTestType == true)
            {
                DisplayString = string.Empty;
                unitStatisticTableList.Add(new ProjectParaTable("检测类别", DisplayString));
            }
            
            // Nine options above can each add one entry, so the count reaches nine only when every
            // one is switched on; only then is the layout that packs the last three pairs into one
            // row used.
            bool IsUsingMultiCellEachRow = true;
            if (unitStatisticTableList.Count < 9)
            {
                IsUsingMultiCellEachRow = false;
            }

            if (IsUsingMultiCellEachRow == true)
            {
                // Trace with nine entries from row r: indices 0-5 fill rows r to r+2, two pairs
                // per row (name in columns 0-1 with value in 2-6, then name in 7 with value in
                // 8-10). Indices 6, 7 and 8 share row r+3 with narrower value spans (2-3, 5-6,
                // 8-10), and row ends at r+4.
                for (int i = 0; i < unitStatisticTableList.Count; i++)
                {
                    if (i == 6)
                    {
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayName, CurRow = row, CurCol = 0, RowWidth = GetDLCellWidth2021(0),ColSpan = 2});
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayValue, CurRow = row, CurCol = 2, RowWidth = GetDLCellWidth2021(2),ColSpan = 2});
                    }
                    else if (i == 7)
                    {
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayName, CurRow = row, CurCol = 4, RowWidth = GetDLCellWidth2021(4) });
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayValue, CurRow = row, CurCol = 5, RowWidth = GetDLCellWidth2021(5), ColSpan = 2 });
                    }
                    else if (i == 8)
                    {
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayName, CurRow = row, CurCol = 7, RowWidth = GetDLCellWidth2021(7) });
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayValue, CurRow = row, CurCol = 8, RowWidth = GetDLCellWidth2021(8), ColSpan = 3 });
                        row = row + 1;//换行处理
                    }
                    else if (i % 2 == 0)
                    {
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayName, CurRow = row, CurCol = 0, RowWidth = GetDLCellWidth2021(0) , ColSpan = 2});
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayValue, CurRow = row, CurCol = 2, RowWidth = GetDLCellWidth2021(2), ColSpan = 5 });
                    }
                    else
                    {
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayName, CurRow = row, CurCol = 7, RowWidth = GetDLCellWidth2021(7) });
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayValue, CurRow = row, CurCol = 8, RowWidth = GetDLCellWidth2021(8), ColSpan = 3 });
                        row = row + 1;//换行处理
                    }
                }
            }
            else 
            {
                // Two pairs per row. An even index fills columns 0-1 and 2-6, an odd index fills 7
                // and 8-10, and the row advances after each odd index and after the last entry.
                for (int i = 0; i < unitStatisticTableList.Count; i++)
                {
                    // With the test-basis option on, the last entry takes a full-width row: name
                    // in 0-1, value spanning 2-10, on a row of its own. The row then advances even
                    // if that entry has an even index.
                    if(printSetInfo.DLBUIsShowTestBasis == true && i== unitStatisticTableList.Count-1)
                    {//XML配置文件 检测依据 兼容 2021 2010
                        // An odd index means the previous even entry already sits on this row in
                        // columns 0-6, so the row advances first. For six entries from row r:
                        // index 4 lands on r+2, index 5 moves to r+3 and spans 2-10, and row ends
                        // at r+4.
                        if (i % 2 == 1)
                        {
                            row = row + 1;
                        }
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayName, CurRow = row, CurCol = 0, RowWidth = GetDLCellWidth(0),ColSpan = 2});
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayValue, CurRow = row, CurCol = 2, RowWidth = GetDLCellWidth(2) ,ColSpan = 9});
                        row = row + 1;
                    }
                    else if (i % 2 == 0)
                    {
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayName, CurRow = row, CurCol = 0, RowWidth = GetDLCellWidth(0), ColSpan = 2 });
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayValue, CurRow = row, CurCol = 2, RowWidth = GetDLCellWidth(2), ColSpan = 5 });
                        // A trailing even entry leaves its row half filled, so this advance keeps
                        // the next block off that row. Five entries from row r: pairs on r and
                        // r+1, index 4 on r+2, and row ends at r+3. With no entries the loop does
                        // not run and row is unchanged.
                        if (i == unitStatisticTableList.Count - 1)
                        {
                            row = row + 1;
                        }
                    }
                    else
                    {
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayName, CurRow = row, CurCol = 7, RowWidth = GetDLCellWidth(7)});
                        UnitStatisticDataTableList.Add(new ParaTable { Display = unitStatisticTableList[i].DisplayValue, CurRow = row, CurCol = 8, RowWidth = GetDLCellWidth(8),ColSpan = 3 });
                        row = row + 1;//换行处理
                    }
                }
            }

            //添加检测结果表格表头
            UnitStatisticDataTableList.Add(new ParaTable { Display = "序号", CurRow = row, CurCol = 0, RowWidth = GetDLCellWidth2021(0),RowSpan = 2});
            // The result header spans two rows. The serial, anchor ID, grade, evaluation and
            // remark columns (0, 1, 8, 9, 10) take RowSpan 2. The design group covers columns 2-4
            // and the test group covers 5-7, above sub-headers on the next row.
            UnitStatisticDataTableList.Add(new ParaTable { Display = "锚杆编号", CurRow = row, CurCol = 1, RowWidth = GetDLCellWidth2021(1), RowSpan = 2 });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "设计参数", CurRow = row, CurCol = 2, RowWidth = GetDLCellWidth2021(2),ColSpan=3 });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "检测参数", CurRow = row, CurCol = 5, RowWidth = GetDLCellWidth2021(5), ColSpan = 3 });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "分级", CurRow = row, CurCol = 8, RowWidth = GetDLCellWidth2021(8), RowSpan = 2 });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "评价", CurRow = row, CurCol = 9, RowWidth = GetDLCellWidth2021(9), RowSpan = 2 });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "备注", CurRow = row, CurCol = 10, RowWidth = GetDLCellWidth2021(10), RowSpan = 2});

            // The six sub-headers fill columns 2-7, the only columns on this row that the RowSpan
            // 2 cells above leave open.
            row = row + 1;
            UnitStatisticDataTableList.Add(new ParaTable { Display = "锚索长度(m)", CurRow = row, CurCol = 2, RowWidth = GetDLCellWidth2021(2) });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "外锚头长度(m)", CurRow = row, CurCol = 3, RowWidth = GetDLCellWidth2021(3) });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "内锚固段长度(m)", CurRow = row, CurCol = 4, RowWidth = GetDLCellWidth2021(4) });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "锚索长度(m)", CurRow = row, CurCol = 5, RowWidth = GetDLCellWidth2021(5) });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "外露长度(m)", CurRow = row, CurCol = 6, RowWidth = GetDLCellWidth2021(6) });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "注浆体完整性", CurRow = row, CurCol = 7, RowWidth = GetDLCellWidth2021(7) });

            row = row + 1;
            DisplayString = string.Empty;
            // Data rows start on the row after the sub-headers. There is one row per checked
            // record in node order; each fills columns 0-10 and advances row once.
            for (int i = 0; i < validpilenum; i++)
            {
                // The serial number is 1-based, so the third checked record shows 3.
                DisplayString = (i + 1).ToString();
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 0, RowWidth = GetDLCellWidth2021(0) });

                DisplayString = mGDWaveParaList[i].CProjectMessagePara.MaoGanID.Trim('\0');
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 1, RowWidth = GetDLCellWidth2021(1) });

                // Lengths are formatted with the system's PileLengthDecimal setting, the same
                // setting for every length column in the row.
                DisplayString = ShareElement.ToString(mGDWaveParaList[i].CProjectMessagePara.FPresetLength, App.MGDSystemSetData.PileLengthDecimal);
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 2, RowWidth = GetDLCellWidth2021(2) });

              
                // Newer file types keep the exposed length in CMGDTestArgs.FEL and other types in
                // OldMGDFile.FExposedLength. Column 4 below repeats the same choice, so the two
                // columns use one source.
                if (mGDAppFileList[i].MGDOpenFileType == OpenFileType.NewMGD || mGDAppFileList[i].MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicNew)
                {
                    DisplayString = ShareElement.ToString(mGDAppFileList[i].CMGDTestArgs.FEL, App.MGDSystemSetData.PileLengthDecimal);
                }
                else
                {
                    DisplayString = ShareElement.ToString(mGDAppFileList[i].OldMGDFile.FExposedLength, App.MGDSystemSetData.PileLengthDecimal);
                }
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 3, RowWidth = GetDLCellWidth2021(3) });

                int IValue = mGDWaveParaList[i].CProjectMessagePara.DesignFullness;
                DisplayString = IValue.ToString();
                if (mGDAppFileList[i].MGDOpenFileType == OpenFileType.NewMGD || mGDAppFileList[i].MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicNew)
                {
                    // Column 4 is preset length minus exposed length, e.g. 6.0 - 0.5 = 5.5 before
                    // formatting. An exposed length larger than the preset gives a negative
                    // figure.
                    DisplayString = ShareElement.ToString(mGDWaveParaList[i].CProjectMessagePara.FPresetLength - mGDAppFileList[i].CMGDTestArgs.FEL, App.MGDSystemSetData.PileLengthDecimal);
                }
                else
                {
                    DisplayString = ShareElement.ToString(mGDWaveParaList[i].CProjectMessagePara.FPresetLength - mGDAppFileList[i].OldMGDFile.FExposedLength, App.MGDSystemSetData.PileLengthDecimal);
                }
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 4, RowWidth = GetDLCellWidth2021(4) });

                // Columns 5 and 6 show the measured length and measured exposed length stored on
                // the record, whatever the file type.
                DisplayString = ShareElement.ToString(mGDWaveParaList[i].CProjectMessagePara.FMeasureLength, App.MGDSystemSetData.PileLengthDecimal);
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 5, RowWidth = GetDLCellWidth2021(5) });

                DisplayString = ShareElement.ToString(mGDWaveParaList[i].CProjectMessagePara.FExposedLength, App.MGDSystemSetData.PileLengthDecimal);
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 6, RowWidth = GetDLCellWidth2021(6) });

                // Integrity grades 0, 1 and 2 map to Ⅰ级, Ⅱ级 and Ⅲ级; any other value leaves the
                // cell empty.
                IValue = mGDWaveParaList[i].CProjectMessagePara.I32FullnessJudge;
                switch (IValue)
                {
                    case 0:
                        DisplayString = "Ⅰ级";
                        break;
                    case 1:
                        DisplayString = "Ⅱ级";
                        break;
                    case 2:
                        DisplayString = "Ⅲ级";
                        break;
                    default:
                        DisplayString = string.Empty;
                        break;
                }
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 7, RowWidth = GetDLCellWidth2021(7) });

                DisplayString = string.Empty;
                // DisplayString was emptied just before this, so a grade outside 0-3 leaves the
                // grade cell blank; grades 0-3 map to Ⅰ-Ⅳ.
                int I32MaoGuGrade = mGDWaveParaList[i].CProjectMessagePara.I32MaoGuGrade;

                switch (I32MaoGuGrade)
                {
                    case 0:
                        DisplayString += "Ⅰ";
                        break;
                    case 1:
                        DisplayString += "Ⅱ";
                        break;
                    case 2:
                        DisplayString += "Ⅲ";
                        break;
                    case 3:
                        DisplayString += "Ⅳ";
                        break;
                }

                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 8, RowWidth = GetDLCellWidth2021(8) });

                DisplayString = string.Empty;
                // The evaluation cell is one sentence. A length judgment of 0 counts as pass and
                // any other value as fail; the integrity grade follows, then STRCompleteState is
                // appended as is. Judgment 0 with grade 1 gives "长度：合格；注浆体完整性：Ⅱ级。" followed by the
                // state text, and a grade outside 0-2 leaves nothing before 级.
                if (mGDWaveParaList[i].CProjectMessagePara.I32LengthJudgment == 0)
                {
                    DisplayString += "长度：合格；";
                }
                else
                {
                    DisplayString += "长度：不合格；";
                }
                DisplayString += "注浆体完整性：";

                IValue = mGDWaveParaList[i].CProjectMessagePara.I32FullnessJudge;
                switch (IValue)
                {
                    case 0:
                        DisplayString += "Ⅰ";
                        break;
                    case 1:
                        DisplayString += "Ⅱ";
                        break;
                    case 2:
                        DisplayString += "Ⅲ";
                        break;
                }
                DisplayString += "级。";
                
                DisplayString += mGDWaveParaList[i].CProjectMessagePara.STRCompleteState;
                // Columns 9 and 10 take their widths from GetDLCellWidth, which returns the same
                // numbers as GetDLCellWidth2021, so these widths match the header columns.
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 9, RowWidth = GetDLCellWidth(9) });

                DisplayString = mGDWaveParaList[i].CProjectMessagePara.STRMemo.Trim('\0');
                // A memo equal to NONE prints as a blank cell; any other text is shown after NUL
                // trimming.
                if (DisplayString.CompareTo("NONE") == 0)
                {
                    DisplayString = string.Empty;
                }
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 10, RowWidth = GetDLCellWidth(10) });

                row = row + 1;
            }

            //添加备注，检测单位、时间    
            UnitStatisticDataTableList.Add(new ParaTable { Display = "备注", CurRow = row, CurCol = 0, RowWidth = GetDLCellWidth(0) });
            // The footer row puts the remark label in column 0 with a blank span over 1-6, and the
            // test unit label in column 7 with a blank span over 8-10. The final advance leaves
            // row on the first row after the table.
            UnitStatisticDataTableList.Add(new ParaTable { Display = "", CurRow = row, CurCol = 1, RowWidth = GetDLCellWidth(1) ,ColSpan = 6});
            UnitStatisticDataTableList.Add(new ParaTable { Display = "检测单位", CurRow = row, CurCol = 7, RowWidth = GetDLCellWidth(7) });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "", CurRow = row, CurCol = 8, RowWidth = GetDLCellWidth(8), ColSpan = 3 });
            row = row + 1;
        }

        //生成单位统计报告
        private void SetJGJUnitStatisticReportWithoutBorder(PrintSetInfo printSetInfo, MGDExportDataManage mGDExportDataManage)
        {
            // Lays out the JGJ info block without borders. Unlike the two result methods, it keeps
            // its own row counter starting at 0 and passes nothing back through row. Its cells set
            // no RowWidth, so that value stays 0.
            unitStatisticTableList = new List<ProjectParaTable>();
            UnitStatisticDataTableList = new List<ParaTable>();
            // As in the DL method, the info block reads the selected record directly, checked or
            // not.
            MGDWavePara mGDWavePara = mGDExportDataManage.LMGDWavePara[mGDExportDataManage.CurrentSelectIndex];
            string DisplayString = string.Empty;
            //添加工程名称
            if (printSetInfo.JGJBUIsShowProjectName == true)
            {
                if (App.MGDPrintMessageChange.BIsEnginNameChange == true)
                {
                    DisplayString = App.MGDPrintMessageChange.EngineName.Trim('\0');//不知道为什么字符串会多一个'\0'
                }
                else
                {
                    DisplayString = mGDWavePara.CProjectMessagePara.EngineName.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("工程名称", DisplayString));
            }

            //项目名称
            if (printSetInfo.JGJBUIsShowItemName == true)
            {
                // Project name has its own change flag; the other fields reuse the flags the DL
                // method reads, e.g. BIsUnitIDChange for the unit entry.
                if (App.MGDPrintMessageChange.BIsProjectNameChange == true)
                {
                    DisplayString = App.MGDPrintMessageChange.ProjectName.Trim('\0');//不知道为什么字符串会多一个'\0'
                }
                else
                {
                    DisplayString = mGDWavePara.CProjectMessagePara.ProjectName.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("项目名称", DisplayString));
            }

            //添加仪器编号
            if (printSetInfo.JGJBUIsShowMachineID == true)
            {
                int instrumentModel = App.MGDPrintMessageChange.InstrumentModel;
                if (App.MGDPrintMessageChange.BIsInstrumentModelChange == false)
                {
                    instrumentModel = mGDWavePara.CProjectMessagePara.InstrumentModel;
                }
                if (instrumentModel == 0)//基础版
                {
                    DisplayString = "IXREMEX-RBT";
                }
                else if (instrumentModel == 1)//AI版
                {
                    DisplayString = "IXREMEX-RBT(A)";
                }else//C版
                {
                    DisplayString = "IXREMEX-RBT(C)";
                }
                unitStatisticTableList.Add(new ProjectParaTable("仪器型号", DisplayString));
            }


            //添加单元工程
            if(printSetInfo.JGJBUIsShowUnitID == true)
            {
                if (App.MGDPrintMessageChange.BIsUnitIDChange == true)
                {
                    DisplayString = App.MGDPrintMessageChange.UnitID;
                }
                else 
                {
                    DisplayString = mGDWavePara.CProjectMessagePara.UnitID.Trim('\0');
                }                
                unitStatisticTableList.Add(new ProjectParaTable("单元编号", DisplayString));
            }
      
            //添加检测单位
            if(printSetInfo.JGJTestUnit == true)
            {
                if (App.MGDPrintMessageChange.BIsTestUnitChange == true)
                {
                    // The test unit entry appears only in this info block; the DL method shows
                    // test unit only as a footer label beside a blank cell.
                    DisplayString = App.MGDPrintMessageChange.TestUnit.Trim('\0');
                }
                else
                {
                    DisplayString = mGDWavePara.CProjectMessagePara.TestUnit.Trim('\0');
                }          
                unitStatisticTableList.Add(new ProjectParaTable("检测单位", DisplayString));
            }
                

            //添加检测日期
            if (printSetInfo.JGJBUIsShowTestDate == true)
            {
                if (App.MGDPrintMessageChange.BIsTestDate == true)
                {
                    DisplayString = App.MGDPrintMessageChange.TestDate.Trim('\0');
                }
                else
                {
                    DisplayString = mGDWavePara.CProjectMessagePara.TestDate.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("检测日期", DisplayString));
            }
            
            // Entries are written as "name:value", three per row in columns 0, 1 and 2, and row
            // advances only after column 2. Five entries give row 0 with three cells and row 1
            // with two; six entries fill two full rows.
            int row = 0;
            for(int i= 0;i< unitStatisticTableList.Count ;i++)
            {
                if(i%3 == 0)
                {
                    DisplayString = string.Format("{0}:{1}", unitStatisticTableList[i].DisplayName, unitStatisticTableList[i].DisplayValue);
                    UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 0 });
                }else if(i % 3 == 1)
                {
                    DisplayString = string.Format("{0}:{1}", unitStatisticTableList[i].DisplayName, unitStatisticTableList[i].DisplayValue);
                    UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 1 });
                }
                else
                {
                    DisplayString = string.Format("{0}:{1}", unitStatisticTableList[i].DisplayName, unitStatisticTableList[i].DisplayValue);
                    UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 2 });
                    row++;
                }
            }
        }
        //生成单位统计报告
        private void CalJGJUnitStatisticReport(PrintSetInfo printSetInfo, MGDExportDataManage mGDExportDataManage, ref int row)
        {
            // Only UnitStatisticDataTableList is recreated here. Cells built by
            // SetJGJUnitStatisticReportWithoutBorder are lost unless used before this call, and
            // unitStatisticTableList is left as it was.
            UnitStatisticDataTableList = new List<ParaTable>();

            // The JGJ result table has nine columns. Serial, ID, grade, evaluation and remark (0,
            // 1, 6, 7, 8) span two rows, and the design and test groups each cover two columns
            // (2-3 and 4-5) above the L and D sub-headers.
            UnitStatisticDataTableList.Add(new ParaTable { Display = "序号", CurRow = row, CurCol = 0, RowWidth = GetJGJCellWidth(0), RowSpan = 2 });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "锚杆编号", CurRow = row, CurCol = 1, RowWidth = GetJGJCellWidth(1), RowSpan = 2 });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "设计参数", CurRow = row, CurCol = 2, RowWidth = GetJGJCellWidth(2), ColSpan = 2 });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "检测参数", CurRow = row, CurCol = 4, RowWidth = GetJGJCellWidth(4), ColSpan = 2 });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "分级", CurRow = row, CurCol = 6, RowWidth = GetJGJCellWidth(6), RowSpan = 2 });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "检测评价", CurRow = row, CurCol = 7, RowWidth = GetJGJCellWidth(7), RowSpan = 2 });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "备注", CurRow = row, CurCol = 8, RowWidth = GetJGJCellWidth(8), RowSpan = 2 });
            row = row + 1;

            UnitStatisticDataTableList.Add(new ParaTable { Display = "L(m)", CurRow = row, CurCol = 2, RowWidth = GetJGJCellWidth(2)});
            UnitStatisticDataTableList.Add(new ParaTable { Display = "D(%)", CurRow = row, CurCol = 3, RowWidth = GetJGJCellWidth(3)});
            UnitStatisticDataTableList.Add(new ParaTable { Display = "L(m)", CurRow = row, CurCol = 4, RowWidth = GetJGJCellWidth(4) });
            UnitStatisticDataTableList.Add(new ParaTable { Display = "D(%)", CurRow = row, CurCol = 5, RowWidth = GetJGJCellWidth(5) });
          
            row = row + 1;

            // Records are selected as in the DL method: checked nodes in order, with
            // MGDWaveParaIndex keeping the two lists paired.
            int validpilenum = 0;
            List<MGDWavePara> mGDWaveParaList = new List<MGDWavePara>();
            List<CAppFile> mGDAppFileList = new List<CAppFile>();
            for (int i = 0; i < mGDExportDataManage.LMGDWavePara.Count; i++)
            {
                if (mGDExportDataManage.LDataNode[i].IsCheckOrNot == true)
                {
                    mGDAppFileList.Add(mGDExportDataManage.LMGDAppFile[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                    mGDWaveParaList.Add(mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                    validpilenum++;
                }
            }
            string DisplayString = string.Empty;
            for (int i = 0; i < validpilenum; i++)
            {
                DisplayString = (i + 1).ToString();
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row,CurCol = 0, RowWidth = GetJGJCellWidth(0) });

                DisplayString = string.Empty;
                DisplayString = mGDWaveParaList[i].CProjectMessagePara.MaoGanID.Trim('\0');
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 1, RowWidth = GetJGJCellWidth(1) });

                DisplayString = string.Empty;
                DisplayString = ShareElement.ToString(mGDWaveParaList[i].CProjectMessagePara.FPresetLength, App.MGDSystemSetData.PileLengthDecimal);
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 2, RowWidth = GetJGJCellWidth(2) });

                DisplayString = string.Empty;
                // Design and measured fullness are integers printed with ToString, so they ignore
                // the decimal setting used for lengths; 85 prints as 85.
                int IValue = mGDWaveParaList[i].CProjectMessagePara.DesignFullness;
                DisplayString = IValue.ToString();
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 3, RowWidth = GetJGJCellWidth(3) });

                DisplayString = string.Empty;
                // Column 4 is the measured length; this table has no exposed-length column and no
                // derived length column.
                DisplayString = ShareElement.ToString(mGDWaveParaList[i].CProjectMessagePara.FMeasureLength, App.MGDSystemSetData.PileLengthDecimal);
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 4, RowWidth = GetJGJCellWidth(4) });

                DisplayString = string.Empty;
                IValue = mGDWaveParaList[i].CProjectMessagePara.MeasuredFullness;
                DisplayString = IValue.ToString();
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 5, RowWidth = GetJGJCellWidth(5) });

                DisplayString = string.Empty;
                int I32MaoGuGrade = mGDWaveParaList[i].CProjectMessagePara.I32MaoGuGrade;

                switch (I32MaoGuGrade)
                {
                    case 0:
                        DisplayString += "Ⅰ";
                        break;
                    case 1:
                        DisplayString += "Ⅱ";
                        break;
                    case 2:
                        DisplayString += "Ⅲ";
                        break;
                    case 3:
                        DisplayString += "Ⅳ";
                        break;
                }

                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 6, RowWidth = GetJGJCellWidth(6) });

                DisplayString = string.Empty;
                if (mGDWaveParaList[i].CProjectMessagePara.I32LengthJudgment == 0)
                {
                    DisplayString += "长度：合格；";
                }
                else
                {
                    DisplayString += "长度：不合格；";
                }
                DisplayString += "密实度：";

                // Here the fullness judgment maps 0-3 to the letters A-D instead of Roman grades;
                // any other value leaves no letter before 级.
                IValue = mGDWaveParaList[i].CProjectMessagePara.I32FullnessJudge;
                switch (IValue)
                {
                    case 0:
                        DisplayString += "A";
                        break;
                    case 1:
                        DisplayString += "B";
                        break;
                    case 2:
                        DisplayString += "C";
                        break;
                    case 3:
                        DisplayString += "D";
                        break;
                }
                DisplayString += "级。";

                DisplayString += mGDWaveParaList[i].CProjectMessagePara.STRCompleteState;
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 7, RowWidth = GetJGJCellWidth(7) });

                DisplayString = string.Empty;
                DisplayString = mGDWaveParaList[i].CProjectMessagePara.STRMemo.Trim('\0');
                if (DisplayString.CompareTo("NONE") == 0)
                {
                    DisplayString = string.Empty;
                }
                UnitStatisticDataTableList.Add(new ParaTable { Display = DisplayString, CurRow = row, CurCol = 8, RowWidth = GetJGJCellWidth(8) });

                // Each record advances row once, so on return row is one past the last data row;
                // this method adds no footer.
                row = row + 1;
            }
        }

        /// <summary>
        /// 电力2021默认单元格列宽(所有表头表格的列宽)
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private double GetDLCellWidth(int index)
        {
            // Eleven columns (0-10) share tableWidth. Columns 0 and 10 get 1/18, 4 and 7 get 1/9,
            // the other indices from 1 to 8 get 1/12, and index 9 gets 1/6. These fractions add up
            // to the whole width; with tableWidth 720 the widths are 40, 80, 60 and 120.
            double value = 0.0f;

            if ((index == 0)|| (index == 10))
            {
                value = (tableWidth) / 18;
            }
            else if ((index == 4)||(index == 7))
            {
                value = (tableWidth) / (9);
            }else if(index>0&&index<9)
            {
                value = (tableWidth) / 12;
            }else
            {
                value = (tableWidth) / 6;
            }

            return value;
        }

        private double GetDLCellWidth2021(int index)
        {
            // Uses the same rule as GetDLCellWidth, so calls to either for one index give equal
            // widths.
            double value = 0.0f;

            if ((index == 0) || (index == 10))
            {
                value = (tableWidth) / 18;
            }
            else if ((index == 4) || (index == 7))
            {
                value = (tableWidth) / (9);
            }
            else if (index > 0 && index < 9)
            {
                value = (tableWidth) / 12;
            }
            else
            {
                value = (tableWidth) / 6;
            }

            return value;
        }

        private double GetJGJCellWidth(int index)
        {
            double value = 0.0f;

            // Nine columns (0-8) share tableWidth. Column 0 gets 2/25, column 1 gets 3/25, column
            // 7 gets 1/5 and the six others get 1/10 each, which adds up to the whole width. With
            // tableWidth 500 that is 40, 60, 100 and 50.
            if(index == 0)
            {
                value = tableWidth*2/25;
            }
            else if (index == 1)
            {
                value = (tableWidth) *3 / (25);
            }
            else if (index == 7)
            {
                value = (tableWidth)/5;
            }
            else
            {
                value = (tableWidth) / 10;
            }

            return value;
        }

        ///单位统计表格生成
        //列表类，存储表格中的每个参数及其对应的索引
        private class ParaTable
        {
            /// <summary>
            /// Each instance is one placed cell. CurRow and CurCol give its top-left grid position,
            /// and RowSpan and ColSpan stay 0 wherever the builders above do not set them.
            /// </summary>
            public string Display { get; set; }
            public int CurRow { get; set; }
            public int CurCol { get; set; }
            /// <summary>
            /// Set from the width helper for the starting column only, even when ColSpan covers
            /// more columns.
            /// </summary>
            public double RowWidth { get; set; }
            public int RowSpan { get; set; }
            public int ColSpan { get; set; }
        }

        //设置字号大小
        private void GetFontSize(ref double fontsize, string Title, double maxTextWidth,int maxline)
        {
            // Shrinks fontsize in 0.5 steps while the measured line count exceeds maxline and the
            // size is still above 1. From 12 it stops at the first size that fits. From 1.2 it
            // stops at 0.7 whether or not the text fits, so the result can fall below 1.
            while (ShareElement.MeasureLineCount(Title, fontsize, "宋体", maxTextWidth) > maxline && fontsize > 1)
            {
                fontsize = fontsize - 0.5;
            }
        }

        //判断字号大小适合
        private bool IsTextEnough(double fontsize ,string Title, double maxTextWidth,int maxline)
        {
            // Returns true when the text fits within maxline lines. It also returns true when the
            // text does not fit but fontsize is 1 or less, the same point at which GetFontSize
            // stops shrinking.
            bool IsFitted = false;
            if(ShareElement.MeasureLineCount(Title, fontsize, "宋体", maxTextWidth) > maxline)
            {
                if(fontsize <= 1)
                {
                    IsFitted = true;
                }else
                {
                    IsFitted = false;
                }
            }else
            {
                IsFitted = true;
            }
            return IsFitted;
        }
    }
}
