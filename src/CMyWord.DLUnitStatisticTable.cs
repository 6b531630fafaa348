/*
 * Builds the cell layout for a report table: project details first, then one row per checked
 * anchor-rod record. It gathers the checked records, turns up to ten optional project fields into
 * name/value pairs, and places those pairs on an eleven-column grid (columns 0–10). It then adds a
 * two-row column header, the per-record data rows and a closing footer row. Each cell is stored as
 * a ParaTable with its text, starting row and column, a width from GetDLCellWidth for that
 * starting column, and any column or row span. The ref row counter runs through every step and
 * ends at the first row after the footer.
 */
using Aspose.Cells;
using Aspose.Words;
using Aspose.Words.Tables;
using System;
using System.Collections.Generic;

namespace OBROVIA
{
    public partial class CMyWord
    {
        #region 单元统计列表方式
        /// <summary>
        /// 大理模板，单元统计列表方式导出报告
        /// </summary>
        void CalDLUnitStatisticReport(PrintSetInfo printSetInfo, MGDExportDataManage mGDExportDataManage, ref int row)
        {
            //计算工程信息
            unitStatisticTableList = new List<ProjectParaTable>();
            // Both lists are replaced on every call, so nothing from an earlier export carries
            // over. unitStatisticTableList holds the project name/value pairs.
            // UnitStatisticDataTableList holds the placed cells that form this method's result.
            UnitStatisticDataTableList = new List<ParaTable>();
            // Counts the checked records, so it ends equal to lMyPara.Count.
            int gNum = 0;
            //该单元工程锚杆参数列表
            List<MGDWavePara> lMyPara = new List<MGDWavePara>();
            //获取一个单钉单元未删除文件
            List<CAppFile> lAppFile = new List<CAppFile>();

            // The loop bound comes from LMGDWavePara, but the body indexes LDataNode with the same
            // i, so LDataNode must have at least that many entries. Only checked nodes are kept,
            // in node order.
            for (int i = 0; i < mGDExportDataManage.LMGDWavePara.Count; i++)
            {
                if (mGDExportDataManage.LDataNode[i].IsCheckOrNot)
                {
                    // Each node points into the record lists through MGDWaveParaIndex. The file
                    // and its parameters are added in the same step, so lAppFile[t] and lMyPara[t]
                    // always describe the same record in the data-row loop below.
                    lAppFile.Add(mGDExportDataManage.LMGDAppFile[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                    lMyPara.Add(mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                    gNum++;
                }
            }

            // Project-field defaults come from the currently selected record, read straight from
            // LMGDWavePara by CurrentSelectIndex. That record need not be one of the checked ones.
            MGDWavePara CurPara = mGDExportDataManage.LMGDWavePara[mGDExportDataManage.CurrentSelectIndex];

            // msg is shared scratch text for every cell; each section resets it before building
            // its value.
            string msg = string.Empty;

            #region
            //工程名称
            if (printSetInfo.DLBUIsShowProjectName == true)
            {
                // When its change flag is set, the user-edited value in App.MGDPrintMessageChange
                // is used instead of the value stored with the record. The same override pattern
                // repeats for each field below.
                if (App.MGDPrintMessageChange.BIsEnginNameChange)
                {
                    // Trim('\0') strips NUL characters from both ends, so values held in
                    // fixed-length buffers display without padding.
                    msg = App.MGDPrintMessageChange.EngineName.Trim('\0');
                }
                else
                {
                    msg = CurPara.CProjectMessagePara.EngineName.Trim('\0');
                }
                // Fields are appended in a fixed order, and the grid layout below works from
                // positions in this list. Inserting or reordering a field changes which cell it
                // lands in.
                unitStatisticTableList.Add(new ProjectParaTable("工程名称", msg));
            }

            //单元工程
            msg = string.Empty;
            if (printSetInfo.DLBUIsShowUnitItem == true)
            {
                if (App.MGDPrintMessageChange.BIsUnitIDChange)
                {
                    msg = App.MGDPrintMessageChange.UnitID;
                }
                else
                {
                    msg = CurPara.CProjectMessagePara.UnitID.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("单元工程", msg));
            }

            //监理单位
            msg = string.Empty;
            if (printSetInfo.DLBUIsShowSupervision == true)
            {
                if (App.MGDPrintMessageChange.BIsSupervisionUnitChange)
                {
                    msg = App.MGDPrintMessageChange.SupervisionUnit.Trim('\0');
                }
                else
                {
                    msg = CurPara.CProjectMessagePara.SupervisionUnit.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("监理单位", msg));
            }

            //检测日期
            msg = string.Empty;
            if (printSetInfo.DLBUIsShowTestDate == true)
            {
                if (App.MGDPrintMessageChange.BIsTestDate)
                {
                    msg = App.MGDPrintMessageChange.TestDate.Trim('\0');
                }
                else
                {
                    msg = CurPara.CProjectMessagePara.TestDate.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("检测日期", msg));
            }

            //施工单位
            msg = string.Empty;
            if (printSetInfo.DLBUIsShowConstruction == true)
            {
                if (App.MGDPrintMessageChange.BIsConstructionUnitChange)
                {
                    msg = App.MGDPrintMessageChange.ConstructionUnit.Trim('\0');
                }
                else
                {
                    msg = CurPara.CProjectMessagePara.ConstructionUnit.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("施工单位", msg));
            }

            //报告日期
            msg = string.Empty;
            if (printSetInfo.DLBUIsShowReportDate == true)
            {
                if (App.MGDPrintMessageChange.BIsReportDateChange)
                {
                    msg = App.MGDPrintMessageChange.ReportDate.Trim('\0');
                }
                else
                {
                    msg = CurPara.CProjectMessagePara.ReportDate.Trim('\0');
                }
                unitStatisticTableList.Add(new ProjectParaTable("报告日期", msg));
            }

            //仪器型号
            msg = string.Empty;
            if (printSetInfo.DLBUIsShowMachineID == true)
            {
                // Starts from the edited model and falls back to the record's own model when no
                // edit was made.
                int i32InstrumentModel = App.MGDPrintMessageChange.InstrumentModel;
                if (!App.MGDPrintMessageChange.BIsInstrumentModelChange)
                {
                    i32InstrumentModel = CurPara.CProjectMessagePara.InstrumentModel;
                }

                // Only 0 and 1 are matched explicitly. Every other value, including negatives,
                // falls through to the (C) name.
                if (i32InstrumentModel == 0)
                {
                    msg = "IXREMEX-RBT";
                }
                else if (i32InstrumentModel == 1)
                {
                    msg = "IXREMEX-RBT(A)";
                }
                else
                {
                    msg = "IXREMEX-RBT(C)";
                }

                unitStatisticTableList.Add(new ProjectParaTable("仪器型号", msg));
            }

            //检测部位
            msg = string.Empty;
            if (printSetInfo.DLBUIsShowTestlocation == true)
            {
                // The location field always gets an empty value, so the report shows only its
                // label with a blank cell beside it.
                msg = string.Empty;
                unitStatisticTableList.Add(new ProjectParaTable("检测部位", msg));
            }

            //检测类别
            msg = string.Empty;
            if (printSetInfo.DLBUIsShowTestType == true)
            {
                // As with location, the test type always gets an empty value.
                msg = string.Empty;
                unitStatisticTableList.Add(new ProjectParaTable("检测类别", msg));
            }

            //检测依据
            msg = string.Empty;
            if (printSetInfo.DLBUIsShowTestBasis == true)
            {
                // Standard indices 0, 1 and 2 map to the first three standards. Any other value,
                // including out-of-range ones, shows DL/T 5820-2021.
                if(CurPara.CProjectMessagePara.I32StandradSelect==0)
                {
                    msg = "JGJ/T 182-2009";
                }else if(CurPara.CProjectMessagePara.I32StandradSelect == 1)
                {
                    msg = "DL/T5424-2009";
                }else if (CurPara.CProjectMessagePara.I32StandradSelect == 2)
                {
                    msg = "JGJ 476-2019";
                }
                else
                {
                    msg = "DL/T 5820-2021";
                }

                // When shown, the test basis is always the last entry in the list. The
                // fewer-than-ten layout relies on this to give it a full-width row.
                unitStatisticTableList.Add(new ProjectParaTable("检测依据", msg));
            }

            #endregion
            //检测数据
            bool isSpace = true;
            //元素是否足够组成表格
            if (unitStatisticTableList.Count < 10)
            {
                // At most ten fields can be added, so the full layout is taken only when every
                // field is shown. Only then is the list order fully known, with indices 6–9 being
                // instrument model, location, type and basis.
                isSpace = false;
            }

            // Full layout: indices 0–5 fill three rows in left/right pairs. Indices 6, 7 and 8
            // share a fourth row as three narrower pairs, and index 9 gets a fifth, full-width
            // row. Every row adds up to the same eleven columns.
            if (isSpace)
            {
                #region 元素足够
                //大于10行，最后一行元素添加到后面
                for (int i = 0; i < unitStatisticTableList.Count; i++)
                {
                    // Index 6 takes the left third of the shared row: its name spans columns 0–1
                    // and its value spans columns 2–3.
                    if (i == 6)
                    {
                        UnitStatisticDataTableList.Add(new ParaTable
                        {
                            Display = unitStatisticTableList[i].DisplayName,
                            CurRow = row,
                            CurCol = 0,
                            RowWidth = GetDLCellWidth(0),
                            ColSpan = 2,
                        });
                        UnitStatisticDataTableList.Add(new ParaTable
                        {
                            Display =unitStatisticTableList[i].DisplayValue,
                            CurRow = row,
                            CurCol = 2,
                            RowWidth = GetDLCellWidth(2),
                            ColSpan = 2,
                        });
                    }
                    else if (i == 7)
                    {
                        // Index 7 takes the middle third: its name is in column 4 and its value
                        // spans columns 5–6.
                        UnitStatisticDataTableList.Add(new ParaTable
                        {
                            Display = unitStatisticTableList[i].DisplayName,
                            CurRow = row,
                            CurCol = 4,
                            RowWidth = GetDLCellWidth(4),
                        });
                        UnitStatisticDataTableList.Add(new ParaTable
                        {
                            Display = unitStatisticTableList[i].DisplayValue,
                            CurRow = row,
                            CurCol = 5,
                            RowWidth = GetDLCellWidth(5),
                            ColSpan = 2,
                        });
                    }
                    else if (i == 8)
                    {
                        // Index 8 takes the right third, matching the right-half cells used by odd
                        // indices: name in column 7, value spanning 8–10.
                        UnitStatisticDataTableList.Add(new ParaTable
                        {
                            Display = unitStatisticTableList[i].DisplayName,
                            CurRow = row,
                            CurCol = 7,
                            RowWidth = GetDLCellWidth(7),
                        });
                        UnitStatisticDataTableList.Add(new ParaTable
                        {
                            Display = unitStatisticTableList[i].DisplayValue,
                            CurRow = row,
                            CurCol = 8,
                            RowWidth = GetDLCellWidth(8),
                            ColSpan = 3,
                        });
                        // The row advances only here, after the third pair closes the shared row.
                        row++;
                    }
                    else if (i == 9)
                    {
                        UnitStatisticDataTableList.Add(new ParaTable
                        {
                            Display = unitStatisticTableList[i].DisplayName,
                            CurRow = row,
                            CurCol = 0,
                            RowWidth = GetDLCellWidth(0),
                            ColSpan = 2,
                        });
                        // A span of 9 starting at column 2 covers columns 2–10, so the test basis
                        // fills the whole row beside its two-column label.
                        UnitStatisticDataTableList.Add(new ParaTable
                        {
                            Display = unitStatisticTableList[i].DisplayValue,
                            CurRow = row,
                            CurCol = 2,
                            RowWidth = GetDLCellWidth(2),
                            ColSpan = 9,
                        });
                        row++;
                    }
                    else
                    {
                        // Even indices take the left half (name in columns 0–1, value in columns
                        // 2–6). Odd indices take the right half (name in column 7, value in
                        // columns 8–10), and the row closes after them. For example, indices 0–5
                        // land on rows row, row+1 and row+2.
                        if (i % 2 == 0)
                        {
                            UnitStatisticDataTableList.Add(new ParaTable
                            {
                                Display = unitStatisticTableList[i].DisplayName,
                                CurRow = row,
                                CurCol = 0,
                                RowWidth = GetDLCellWidth(0),
                                ColSpan = 2,
                            });
                            UnitStatisticDataTableList.Add(new ParaTable
                            {
                                Display = unitStatisticTableList[i].DisplayValue,
                                CurRow = row,
                                CurCol = 2,
                                RowWidth = GetDLCellWidth(2),
                                ColSpan = 5,
                            });
                        }
                        else
                        {
                            UnitStatisticDataTableList.Add(new ParaTable
                            {
                                Display = unitStatisticTableList[i].DisplayName,
                                CurRow = row,
                                CurCol = 7,
                                RowWidth = GetDLCellWidth(7),
                            });
                            UnitStatisticDataTableList.Add(new ParaTable
                            {
                                Display = unitStatisticTableList[i].DisplayValue,
                                CurRow = row,
                                CurCol = 8,
                                RowWidth = GetDLCellWidth(8),
                                ColSpan =3,
                            });
                            row++;
                        }
                    }
                }
                #endregion
            }
            else
            {
                #region 元素不够
                // Fewer than ten fields: the same left/right pairing is used, but the list
                // positions of the fields depend on which flags are on.
                for (int i = 0; i < unitStatisticTableList.Count; i++)
                {
                    // With its flag set, the test basis is necessarily the last item. Like index 9
                    // in the full layout, it gets a full-width row.
                    if (printSetInfo.DLBUIsShowTestBasis == true && i == unitStatisticTableList.Count - 1)
                    {
                        // If the basis has an odd index, the even item before it sits on the left
                        // half of the current row and has not advanced it. Advancing first moves
                        // the basis to a fresh row and leaves that right half empty. Example: with
                        // six fields, index 4 is at the left of a row and the basis (index 5)
                        // moves to the next row. With seven fields, the basis is at index 6 and
                        // the row has already advanced after index 5.
                        if (i % 2 == 1)
                        {
                            row++;
                        }
                        UnitStatisticDataTableList.Add(new ParaTable
                        {
                            Display = unitStatisticTableList[i].DisplayName,
                            CurRow = row,
                            CurCol = 0,
                            RowWidth = GetDLCellWidth(0),
                            ColSpan = 2,
                        });
                        UnitStatisticDataTableList.Add(new ParaTable
                        {
                            Display = unitStatisticTableList[i].DisplayValue,
                            CurRow = row,
                            CurCol = 2,
                            RowWidth = GetDLCellWidth(2),
                            ColSpan = 9,
                        });
                        // Closes the full-width basis row so the column header starts on a new
                        // row.
                        row++;
                    }
                    else
                    {
                        // Here the row advances after an odd index, or after an even-indexed item
                        // that closes the list.
                        if (i % 2 == 0)
                        {
                            UnitStatisticDataTableList.Add(new ParaTable
                            {
                                Display = unitStatisticTableList[i].DisplayName,
                                CurRow = row,
                                CurCol = 0,
                                RowWidth = GetDLCellWidth(0),
                                ColSpan = 2,
                            });
                            UnitStatisticDataTableList.Add(new ParaTable
                            {
                                Display = unitStatisticTableList[i].DisplayValue,
                                CurRow = row,
                                CurCol = 2,
                                RowWidth = GetDLCellWidth(2),
                                ColSpan = 5,
                            });
                            if (i == unitStatisticTableList.Count - 1)
                            {
                                row++;
                            }
                        }
                        else
                        {
                            UnitStatisticDataTableList.Add(new ParaTable
                            {
                                Display = unitStatisticTableList[i].DisplayName,
                                CurRow = row,
                                CurCol = 7,
                                RowWidth = GetDLCellWidth(7),
                            });
                            UnitStatisticDataTableList.Add(new ParaTable
                            {
                                Display = unitStatisticTableList[i].DisplayValue,
                                CurRow = row,
                                CurCol = 8,
                                RowWidth = GetDLCellWidth(8),
                                ColSpan = 3,
                            });
                            row++;
                        }
                    }
                }
                #endregion
            }

            //数据内容
            #region
            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "序号",
                CurRow = row,
                CurCol = 0,
                RowWidth = GetDLCellWidth(0),
                RowSpan = 2,
            });

            // The column header spans two rows. 序号, 锚杆编号, 分级, 评价 and 备注 use RowSpan 2, so the
            // second header row adds cells only for columns 2–7, below the two three-column group
            // headings.
            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "锚杆编号",
                CurRow = row,
                CurCol = 1,
                RowWidth = GetDLCellWidth(1),
                RowSpan = 2,
            });

            // The design group heading spans columns 2–4, over the three design sub-headings added
            // on the next row.
            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "设计参数",
                CurRow = row,
                CurCol = 2,
                RowWidth = GetDLCellWidth(2),
                ColSpan = 3,
            });

            // The measured group heading spans columns 5–7, mirroring the design group.
            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "检测参数",
                CurRow = row,
                CurCol = 5,
                RowWidth = GetDLCellWidth(5),
                ColSpan = 3,
            });

            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "分级",
                CurRow = row,
                CurCol = 8,
                RowWidth = GetDLCellWidth(8),
                RowSpan = 2,
            });

            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "评价",
                CurRow = row,
                CurCol = 9,
                RowWidth = GetDLCellWidth(9),
                RowSpan = 2,
            });

            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "备注",
                CurRow = row,
                CurCol = 10,
                RowWidth = GetDLCellWidth(10),
                RowSpan = 2,
            });

            // Moves to the second header row. Columns 0, 1, 8, 9 and 10 get no cells here because
            // the row spans above already cover them.
            row++;
            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "锚杆长度(m)",
                CurRow = row,
                CurCol = 2,
                RowWidth = GetDLCellWidth(2),
            });

            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "外露长度(m)",
                CurRow = row,
                CurCol = 3,
                RowWidth = GetDLCellWidth(3),
            });

            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "饱满度(%)",
                CurRow = row,
                CurCol = 4,
                RowWidth = GetDLCellWidth(4),
            });

            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "锚杆长度(m)",
                CurRow = row,
                CurCol = 5,
                RowWidth = GetDLCellWidth(5),
            });

            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "外露长度(m)",
                CurRow = row,
                CurCol = 6,
                RowWidth = GetDLCellWidth(6),
            });

            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "饱满度(%)",
                CurRow = row,
                CurCol = 7,
                RowWidth = GetDLCellWidth(7),
            });

            // The data rows start on the row after the two header rows.
            row++;

            msg = String.Empty;
            // One row per checked record, in node order. With no checked records, the footer
            // follows the header directly. The sequence number counts from 1 by position in the
            // checked list, not by record index.
            for (int t = 0; t < lMyPara.Count; t++)
            {
                //序号
                int n32GZID = t+1;
                msg = n32GZID.ToString();
                UnitStatisticDataTableList.Add(new ParaTable
                {
                    Display = msg,
                    CurRow = row,
                    CurCol = 0,
                    RowWidth = GetDLCellWidth(0)
                });

                //锚杆编号
                msg = lMyPara[t].CProjectMessagePara.MaoGanID.Trim('\0');
                UnitStatisticDataTableList.Add(new ParaTable
                {
                    Display = msg,
                    CurRow = row,
                    CurCol = 1,
                    RowWidth = GetDLCellWidth(1)
                });

                //设计锚杆长度
                msg = ShareElement.ToString(lMyPara[t].CProjectMessagePara.FPresetLength, App.MGDSystemSetData.PileLengthDecimal);
                // The design length is converted to text through ShareElement.ToString, using the
                // system-wide PileLengthDecimal setting. The other length cells use the same call
                // and setting.
                UnitStatisticDataTableList.Add(new ParaTable
                {
                    Display = msg,
                    CurRow = row,
                    CurCol = 2,
                    RowWidth = GetDLCellWidth(2)
                });

                //设计外露长度
                if (lAppFile[t].MGDOpenFileType == OpenFileType.NewMGD|| lAppFile[t].MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicNew)
                {
                    msg = ShareElement.ToString(lAppFile[t].CMGDTestArgs.FEL, App.MGDSystemSetData.PileLengthDecimal);
                }
                else
                {
                    msg = ShareElement.ToString(lAppFile[t].OldMGDFile.FExposedLength, App.MGDSystemSetData.PileLengthDecimal);
                }

                UnitStatisticDataTableList.Add(new ParaTable
                {
                    Display = msg,
                    CurRow = row,
                    CurCol = 3,
                    RowWidth = GetDLCellWidth(3)
                });

                //设计饱满度
                n32GZID = lMyPara[t].CProjectMessagePara.DesignFullness;
                // Fullness is an integer printed without a percent sign; the header cell carries
                // the (%) unit.
                msg = n32GZID.ToString();
                UnitStatisticDataTableList.Add(new ParaTable
                {
                    Display = msg,
                    CurRow = row,
                    CurCol = 4,
                    RowWidth = GetDLCellWidth(4)
                });

                //检测锚杆长度
                msg = ShareElement.ToString(lMyPara[t].CProjectMessagePara.FMeasureLength, App.MGDSystemSetData.PileLengthDecimal);
                UnitStatisticDataTableList.Add(new ParaTable
                {
                    Display = msg,
                    CurRow = row,
                    CurCol = 5,
                    RowWidth = GetDLCellWidth(5)
                });

                //检测外露长度
                msg = ShareElement.ToString(lMyPara[t].CProjectMessagePara.FExposedLength, App.MGDSystemSetData.PileLengthDecimal);
                // The measured exposed length always comes from the record's parameters, whatever
                // the file type.
                UnitStatisticDataTableList.Add(new ParaTable
                {
                    Display = msg,
                    CurRow = row,
                    CurCol = 6,
                    RowWidth = GetDLCellWidth(6)
                });

                n32GZID = lMyPara[t].CProjectMessagePara.MeasuredFullness;
                // The measured fullness is printed as a plain integer, like the design fullness.
                msg = n32GZID.ToString();
                UnitStatisticDataTableList.Add(new ParaTable
                {
                    Display = msg,
                    CurRow = row,
                    CurCol = 7,
                    RowWidth = GetDLCellWidth(7)
                });

                // Cleared because the grade is built by appending to msg.
                msg = String.Empty;
                //分级
                int I32MaoGuGrade = lMyPara[t].CProjectMessagePara.I32MaoGuGrade;
                // Grades 0–3 become the Roman numerals Ⅰ–Ⅳ. Any other value matches no case and
                // leaves the grade cell empty.
                switch (I32MaoGuGrade)
                {
                    case 0:
                        msg += "Ⅰ";
                        break;
                    case 1:
                        msg += "Ⅱ";
                        break;
                    case 2:
                        msg += "Ⅲ";
                        break;
                    case 3:
                        msg += "Ⅳ";
                        break;
                }
                UnitStatisticDataTableList.Add(new ParaTable
                {
                    Display = msg,
                    CurRow = row,
                    CurCol = 8,
                    RowWidth = GetDLCellWidth(8)
                });

                //评价，结论与建议
                msg = String.Empty;
                // A length judgment of 0 means pass; any nonzero value means fail.
                if (lMyPara[t].CProjectMessagePara.I32LengthJudgment == 0)
                {
                    msg += "长度：合格；";
                }
                else
                {
                    msg += "长度：不合格；";
                }
                msg += "饱满度：";
                n32GZID = lMyPara[t].CProjectMessagePara.I32FullnessJudge;
                // Fullness judgments 0–3 become A–D, and any other value adds nothing before 级.
                // Example: length judgment 0 and fullness judgment 2 give 长度：合格；饱满度：C级。 followed
                // by STRCompleteState.
                switch (n32GZID)
                {
                    case 0:
                        msg += "A";
                        break;
                    case 1:
                        msg += "B";
                        break;
                    case 2:
                        msg += "C";
                        break;
                    case 3:
                        msg += "D";
                        break;
                }
                msg += "级。";
                // The completion state is appended as stored, without NUL trimming.
                msg += lMyPara[t].CProjectMessagePara.STRCompleteState;
                UnitStatisticDataTableList.Add(new ParaTable
                {
                    Display = msg,
                    CurRow = row,
                    CurCol = 9,
                    RowWidth = GetDLCellWidth(9)
                });

                msg = lMyPara[t].CProjectMessagePara.STRMemo.Trim('\0');
                // A memo equal to NONE is treated as no memo and shown as an empty cell. CompareTo
                // uses the current culture's comparison here.
                if (msg.CompareTo("NONE") == 0)
                {
                    msg = String.Empty;
                }
                UnitStatisticDataTableList.Add(new ParaTable
                {
                    Display = msg,
                    CurRow = row,
                    CurCol = 10,
                    RowWidth = GetDLCellWidth(10)
                });
                // Each record gets exactly one row, so after the loop the row counter sits just
                // below the last record.
                row++;
            }

            //备注
            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "备注",
                CurRow = row,
                CurCol = 0,
                RowWidth = GetDLCellWidth(0)
            });

            // Footer row: 备注 in column 0, a blank cell spanning columns 1–6, 检测单位 in column 7, and
            // a blank cell spanning columns 8–10. Like every other row, it fills all eleven
            // columns.
            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "",
                CurRow = row,
                CurCol = 1,
                RowWidth = GetDLCellWidth(1),
                ColSpan = 6
            });

            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "检测单位",
                CurRow = row,
                CurCol = 7,
                RowWidth = GetDLCellWidth(7)
            });
            UnitStatisticDataTableList.Add(new ParaTable
            {
                Display = "",
                CurRow = row,
                CurCol = 8,
                RowWidth = GetDLCellWidth(8),
                ColSpan = 3
            });

            // The final advance leaves the ref row one past the footer, where the caller
            // continues.
            row++;
           
            #endregion
        }
        #endregion

    }
}
