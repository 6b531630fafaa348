/*
 * Exports data to an Aspose.Cells workbook saved as .xlsx, then opens the saved file when an
 * Office install is detected. ShowExportExcelDialog must run first: it proposes a file name from
 * the open project or the selected record and, on confirmation, stores the chosen path in
 * _strExcelPath, which both DoExportExcel overloads read. One overload writes sampled channel
 * curves beside a time column; the other writes project details and one row per record gathered by
 * MGDExportDataManage. Each export creates a fresh workbook, fills its first worksheet, saves it
 * and then tries to open it.
 */
using System;
using System.Collections.Generic;
using Aspose.Cells;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace OBROVIA.WordOffice
{
    /// <summary>
    /// An instance keeps state between calls: the target path, the workbook and the sheet are
    /// fields, so one object serves a dialog-then-export sequence.
    /// </summary>
    public class CMyExcel
    {
       

        /// <summary>
        /// book and sheet are replaced on every CreateExcel call; EditExcel and the parameter
        /// export use sheet without a null check, so CreateExcel has to run before them.
        /// </summary>
        private Aspose.Cells.Workbook book = null;
        private Aspose.Cells.Worksheet sheet = null;
        /// <summary>
        /// Shared centred style, built lazily by CreateNormalStyle and reused across exports by the
        /// same instance.
        /// </summary>
        private Aspose.Cells.Style _normalCellStyle = null;
        public CMyExcel()
        {
        }
        /// <summary>
        /// Destination path, empty until ShowExportExcelDialog returns true. DoExportExcel passes
        /// it into CreateExcel, which stores the same value back.
        /// </summary>
        string _strExcelPath = string.Empty;
     

        ~CMyExcel()
        {
        }

        #region 辅助操作
        /// <summary>
        ///构建标准格式
        /// </summary>
        private void CreateNormalStyle()
        {

            //字体设置
            if (_normalCellStyle == null)
            {
                // The style object is created only once; later calls reset the same alignment and
                // font properties on the existing object.
                _normalCellStyle = new Aspose.Cells.Style();
            }
            _normalCellStyle.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            _normalCellStyle.Font.Name = "宋体";
            _normalCellStyle.Font.Size = 12;
        }

        /// <summary>
        /// 构造excel表格
        /// </summary>
        /// <param name="strFilePath">保存路径</param>
        private void CreateExcel(string strFilePath)
        {
            //工作簿里创建
            book = new Workbook();

            //获取第一个工作表
            sheet = book.Worksheets[0];
           
            //备份路径
            this._strExcelPath = strFilePath;
        }


        /// <summary>
        /// 保存表格
        /// </summary>
        private void SaveExcel()
        {
            if (book != null)
            {
                // Nothing is written if no workbook was created. The path is used as given, and
                // the format is fixed to xlsx whatever the extension is.
                book.Save(_strExcelPath, Aspose.Cells.SaveFormat.Xlsx);              
            }
        }

        /// <summary>
        /// 编辑导出的excel
        /// </summary>
        private void EditExcel(List<float[]> data, int dataLength, float SampleInterval,float coefficient, int integral)
        {
            CreateNormalStyle();
            // StyleFlag limits what is applied to every cell to alignment and font settings; other
            // style attributes in _normalCellStyle are not applied.
            sheet.Cells.ApplyStyle(_normalCellStyle, new StyleFlag{ VerticalAlignment = true, HorizontalAlignment=true, FontName=true,FontColor=true,FontSize=true});

            //填写参数
            sheet.Cells[0, 0].Value = "采样间隔";
            // Rows 0 to 2 hold the sampling interval, sensitivity coefficient and integration
            // setting in column 1. Row 3 is the column header, and samples start at row 4.
            sheet.Cells[0, 1].Value = SampleInterval;
            sheet.Cells[1, 0].Value = "加速度灵敏度系数(mV/m/s/s)";
            sheet.Cells[1, 1].Value = coefficient;
            sheet.Cells[2, 0].Value = "是否积分:";
            // An integral value of 0 writes the integrate label; any other value writes the
            // do-not-integrate label.
            if (integral == 0)
            {
                sheet.Cells[2, 1].Value = "积分";
            }
            else
            {
                sheet.Cells[2, 1].Value = "不积分";
            }
            sheet.Cells[3, 0].Value = "时间(us)";
            // Header columns run from 1 to data.Count. All but the last are numbered channels and
            // the last is AVG, so for three arrays columns 1, 2 and 3 read Chn1, Chn2 and AVG.
            for (int i = 1; i <= data.Count; i++)
            {
                if (i != data.Count)
                    sheet.Cells[3, i].Value = "Chn" + i.ToString();
                else
                    sheet.Cells[3, i].Value = "AVG";
            }

            // Column 0 holds time, which grows by SampleInterval per row through float addition:
            // an interval of 2 gives 0, 2 and 4 in rows 4, 5 and 6.
            float time = 0.0f;
            for (int i = 0; i < dataLength; i++)
            {
                sheet.Cells[4 + i, 0].Value = time;
                time += SampleInterval;
            }

            // data[0] goes into column data.Count, under the AVG header, so the first array is the
            // averaged curve. When dataLength is above zero, data must hold at least one array
            // with dataLength values.
            for (int i = 0; i < dataLength; i++)
            {           
                    sheet.Cells[4 + i, data.Count].Value = data[0][i];
            }

            // The remaining arrays fill columns 1 to Count-1 in order, matching the Chn labels.
            // Each array must hold at least dataLength values.
            for (int i = 1; i < data.Count; i++)
            {
                for (int j = 0; j < dataLength; j++)
                {
                 sheet.Cells[4 + j, i].Value =data[i][j];
                }
            }
            // Fitting runs after every value is written, so column widths and row heights reflect
            // the final content.
            sheet.AutoFitColumns();
            sheet.AutoFitRows();
        }

        #endregion


        /// <summary>
        /// 导出Excel
        /// </summary>
        public void DoExportExcel(List<float[]> data, int dataLength, float SampleInterval,float coefficient,int integral)
        {
            // The stored path is passed back into CreateExcel, so ShowExportExcelDialog must
            // already have set it. The steps then run in order: create, fill, save, open.
            CreateExcel(_strExcelPath);
            EditExcel(data, dataLength, SampleInterval,coefficient,integral);
            SaveExcel();
            OpenCurExcel(_strExcelPath);
        }


        /// <summary>
        /// 导出参数excel
        /// </summary>
        public void DoExportExcel()
        {
            // This export follows the same create, fill, save, open sequence, but the sheet
            // content comes from MGDExportDataManage instead of arguments.
            CreateExcel(_strExcelPath);
            CreateNormalStyle();
            // The current window mode is saved in Template and switched to Export before the
            // manager is created and read. It is restored only after the workbook has been saved.
            EWindowDefine Template = App.MGDCurrentEWindowDefine;
            App.MGDCurrentEWindowDefine = EWindowDefine.Export;

            MGDExportDataManage manage = new MGDExportDataManage();;
            // The file paths are gathered before the file data is read, and LMGDWavePara is used
            // only after both calls.
            manage.GetAnalyseFilePath();
            manage.GetAnalyseFiledata();

            //字体设置
            Aspose.Cells.Style normalStyle = new Aspose.Cells.Style();
            normalStyle.HorizontalAlignment = TextAlignmentType.Center;
            normalStyle.Font.Name = "等体";
            normalStyle.Font.Size = 11;
            // This local style is the one applied over all cells here. The shared style set up by
            // CreateNormalStyle above is not applied in this export.
            sheet.Cells.ApplyStyle(normalStyle, new StyleFlag { VerticalAlignment = true, HorizontalAlignment = true, FontName = true, FontColor = true, FontSize = true });

            // Rows 0 to 8 take project details from the first record only, and row 9 is a
            // 21-column header. Record i goes to row 10 + i. An empty list writes only the labels
            // and the header.
            if (manage.LMGDWavePara.Count > 0)
            {
                //参数表头
                sheet.Cells[0, 0].Value = "工程名";
                sheet.Cells[0, 1].Value = manage.LMGDWavePara[0].CProjectMessagePara.EngineName;
                sheet.Cells[1, 0].Value = "施工单位";
                sheet.Cells[1, 1].Value = manage.LMGDWavePara[0].CProjectMessagePara.ConstructionUnit;
                sheet.Cells[2, 0].Value = "监理单位";
                sheet.Cells[2, 1].Value = manage.LMGDWavePara[0].CProjectMessagePara.SupervisionUnit;
                sheet.Cells[3, 0].Value = "检测单位";
                sheet.Cells[3, 1].Value = manage.LMGDWavePara[0].CProjectMessagePara.TestUnit;
                sheet.Cells[4, 0].Value = "检测人员";
                sheet.Cells[4, 1].Value = manage.LMGDWavePara[0].CProjectMessagePara.TestPeople;
                sheet.Cells[5, 0].Value = "检测类别";
                sheet.Cells[5, 1].Value = "";
                sheet.Cells[6, 0].Value = "检测依据";
                // Only selections 0 to 3 write a value; any other selection leaves the cell empty.
                if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 0)
                {
                    sheet.Cells[6, 1].Value = "JGJ/T 182-2009";
                }
                else if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 1)
                {
                    sheet.Cells[6, 1].Value = "DL/T 5424-2009";
                }
                else if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 2)
                {
                    sheet.Cells[6, 1].Value = "JGJ 476-2019";
                }
                else if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 3)
                {
                    sheet.Cells[6, 1].Value = "DL/T 5820-2021";
                }
                sheet.Cells[7, 0].Value = "报告日期";
                sheet.Cells[7, 1].Value = App.MGDWaveParaMsg.CProjectMessagePara.ReportDate;
                sheet.Cells[8, 0].Value = "仪器型号";
                // Values 0 and 1 each select their own model label; every other value falls
                // through to the third label.
                if (App.MGDWaveParaMsg.CProjectMessagePara.InstrumentModel == 0)
                {
                    sheet.Cells[8, 1].Value = "IXREMEX-RBT";
                }
                else if (App.MGDWaveParaMsg.CProjectMessagePara.InstrumentModel == 1)
                {
                    sheet.Cells[8, 1].Value = "IXREMEX-RBT(A)";
                }
                else
                {
                    sheet.Cells[8, 1].Value = "IXREMEX-RBT(C)";
                }
                sheet.Cells[9, 0].Value = "单元编号";
                sheet.Cells[9, 1].Value = "锚杆编号";
                sheet.Cells[9, 2].Value = "锚杆位置";
                sheet.Cells[9, 3].Value = "锚杆类型";
                sheet.Cells[9, 4].Value = "注浆材料";
                sheet.Cells[9, 5].Value = "浆体标号";
                sheet.Cells[9, 6].Value = "注浆日期";
                sheet.Cells[9, 7].Value = "围岩等级";
                sheet.Cells[9, 8].Value = "杆体波速(m/s)";
                sheet.Cells[9, 9].Value = "杆系波速(m/s)";
                sheet.Cells[9, 10].Value = "锚杆直径(mm)";
                sheet.Cells[9, 11].Value = "外露长度(m)";
                sheet.Cells[9, 12].Value = "预设杆长(m)";
                sheet.Cells[9, 13].Value = "实测杆长(m)";
                sheet.Cells[9, 14].Value = "长度评判";
                sheet.Cells[9, 15].Value = "设计密实度(%)";
                sheet.Cells[9, 16].Value = "实测密实度(%)";
                sheet.Cells[9, 17].Value = "密实度评判";
                sheet.Cells[9, 18].Value = "锚固等级";
                sheet.Cells[9, 19].Value = "完整性描述";
                sheet.Cells[9, 20].Value = "检测日期";
                for (int i = 0; i < manage.LMGDWavePara.Count; i++)
                {
                    sheet.Cells[9 + i + 1, 0].Value = manage.LMGDWavePara[i].CProjectMessagePara.UnitID;
                    sheet.Cells[9 + i + 1, 1].Value = manage.LMGDWavePara[i].CProjectMessagePara.MaoGanID;
                    sheet.Cells[9 + i + 1, 2].Value = manage.LMGDWavePara[i].CProjectMessagePara.MaoGanLocation;
                    // str is shared by the mapping switches below. Each switch turns a stored
                    // index into display text for its column.
                    string str = string.Empty;
                    switch (manage.LMGDWavePara[i].CProjectMessagePara.I32MaoGanType)
                    {
                        case 0:
                            str = "全长粘结型";
                            break;
                        case 1:
                            str = "自钻型";
                            break;
                        case 2:
                            str = "端头锚杆型";
                            break;
                        case 3:
                            str = "摩擦型";
                            break;
                        case 4:
                            str = "空心注浆型";
                            break;
                        case 5:
                            str = "锚索";
                            break;
                    }
                    sheet.Cells[9 + i + 1, 3].Value = str;

                    switch (manage.LMGDWavePara[i].CProjectMessagePara.I32GroutingMaterial)
                    {
                        case 0:
                            str = "树脂";
                            break;
                        case 1:
                            str = "砂浆";
                            break;
                        case 2:
                            str = "水泥浆";
                            break;
                        case 3:
                            str = "化学浆";
                            break;
                    }
                    sheet.Cells[9 + i + 1, 4].Value = str;
                    switch (manage.LMGDWavePara[i].CProjectMessagePara.I32MortarMarking)
                    {
                        case 0:
                            str = "M2.5";
                            break;
                        case 1:
                            str = "M5";
                            break;
                        case 2:
                            str = "M7.5";
                            break;
                        case 3:
                            str = "M10";
                            break;
                        case 4:
                            str = "M15";
                            break;
                        case 5:
                            str = "M20";
                            break;
                        case 6:
                            str = "M30";
                            break;
                        case 7:
                            str = "M3";
                            break;
                        case 8:
                            str = "M12.5";
                            break;
                        case 9:
                            str = "M25";
                            break;
                        case 10:
                            str = "M40";
                            break;
                        case 11:
                            str = "";
                            break;
                        case 12:
                            str = "M35";
                            break;
                    }
                    sheet.Cells[9 + i + 1, 5].Value = str;
                    sheet.Cells[9 + i + 1, 6].Value = manage.LMGDWavePara[i].CProjectMessagePara.GroutingDate;
                    switch (manage.LMGDWavePara[i].CProjectMessagePara.I32SurRockGrade)
                    {
                        case 0:
                            str = "Ⅰ";
                            break;
                        case 1:
                            str = "Ⅱ";
                            break;
                        case 2:
                            str = "Ⅲ";
                            break;
                        case 3:
                            str = "Ⅳ";
                            break;
                        case 4:
                            str = "Ⅴ";
                            break;
                    }
                    sheet.Cells[9 + i + 1, 7].Value = str;
                    sheet.Cells[9 + i + 1, 8].Value = manage.LMGDWavePara[i].CProjectMessagePara.I32GanTiWaveSpeed;
                    sheet.Cells[9 + i + 1, 9].Value = manage.LMGDWavePara[i].CProjectMessagePara.I32GanXiWaveSpeed;
                    sheet.Cells[9 + i + 1, 10].Value = manage.LMGDWavePara[i].CProjectMessagePara.I32MaoGanDiameter;
                    // The three lengths are written as strings with three decimals, so 2.5 becomes
                    // "2.500" and the cells hold text rather than numbers.
                    sheet.Cells[9 + i + 1, 11].Value = manage.LMGDWavePara[i].CProjectMessagePara.FExposedLength.ToString("f3");
                    sheet.Cells[9 + i + 1, 12].Value = manage.LMGDWavePara[i].CProjectMessagePara.FPresetLength.ToString("f3");
                    sheet.Cells[9 + i + 1, 13].Value = manage.LMGDWavePara[i].CProjectMessagePara.FMeasureLength.ToString("f3");
                    // 0 maps to the pass label, and every other value maps to the fail label.
                    if (manage.LMGDWavePara[i].CProjectMessagePara.I32LengthJudgment == 0)
                        str = "合格";
                    else
                        str = "不合格";
                    sheet.Cells[9 + i + 1, 14].Value = str;
                    sheet.Cells[9 + i + 1, 15].Value = manage.LMGDWavePara[i].CProjectMessagePara.DesignFullness;
                    sheet.Cells[9 + i + 1, 16].Value = manage.LMGDWavePara[i].CProjectMessagePara.MeasuredFullness;
                    switch (manage.LMGDWavePara[i].CProjectMessagePara.I32FullnessJudge)
                    {
                        case 0:
                            str = "A等级";
                            break;
                        case 1:
                            str = "B等级";
                            break;
                        case 2:
                            str = "C等级";
                            break;
                        case 3:
                            str = "D等级";
                            break;
                    }
                    sheet.Cells[9 + i + 1, 17].Value = str;
                    switch (manage.LMGDWavePara[i].CProjectMessagePara.I32MaoGuGrade)
                    {
                        case 0:
                            str = "Ⅰ";
                            break;
                        case 1:
                            str = "Ⅱ";
                            break;
                        case 2:
                            str = "Ⅲ";
                            break;
                        case 3:
                            str = "Ⅳ";
                            break;
                    }
                    sheet.Cells[9 + i + 1, 18].Value = str;
                    sheet.Cells[9 + i + 1, 19].Value = manage.LMGDWavePara[i].CProjectMessagePara.STRCompleteState;
                    sheet.Cells[9 + i + 1, 20].Value = manage.LMGDWavePara[i].CProjectMessagePara.TestDate;
                }
            }
            else
            {
                //参数表头
                sheet.Cells[0, 0].Value = "工程名";
                sheet.Cells[1, 0].Value = "施工单位";
                sheet.Cells[2, 0].Value = "监理单位";
                sheet.Cells[3, 0].Value = "检测单位";
                sheet.Cells[4, 0].Value = "检测人员";
                sheet.Cells[5, 0].Value = "检测类别";
                sheet.Cells[6, 0].Value = "检测依据";
                sheet.Cells[7, 0].Value = "报告日期";
                sheet.Cells[8, 0].Value = "仪器型号";
                sheet.Cells[9, 0].Value = "单元编号";
                sheet.Cells[9, 1].Value = "锚杆编号";
                sheet.Cells[9, 2].Value = "锚杆位置";
                sheet.Cells[9, 3].Value = "锚杆类型";
                sheet.Cells[9, 4].Value = "注浆材料";
                sheet.Cells[9, 5].Value = "浆体标号";
                sheet.Cells[9, 6].Value = "注浆日期";
                sheet.Cells[9, 7].Value = "围岩等级";
                sheet.Cells[9, 8].Value = "杆体波速(m/s)";
                sheet.Cells[9, 9].Value = "杆系波速(m/s)";
                sheet.Cells[9, 10].Value = "锚杆直径(mm)";
                sheet.Cells[9, 11].Value = "外露长度(m)";
                sheet.Cells[9, 12].Value = "预设杆长(m)";
                sheet.Cells[9, 13].Value = "实测杆长(m)";
                sheet.Cells[9, 14].Value = "长度评判";
                sheet.Cells[9, 15].Value = "设计密实度(%)";
                sheet.Cells[9, 16].Value = "实测密实度(%)";
                sheet.Cells[9, 17].Value = "密实度评判";
                sheet.Cells[9, 18].Value = "锚固等级";
                sheet.Cells[9, 19].Value = "完整性描述";
                sheet.Cells[9, 20].Value = "检测日期";
            }
            // Fitting is done once after all rows are written, covering both the filled and the
            // empty-list layouts.
            sheet.AutoFitColumns();
            sheet.AutoFitRows();

            SaveExcel();          
            // The window mode is restored before the file is opened, so later code sees the mode
            // that was active before the export.
            App.MGDCurrentEWindowDefine = Template;
            OpenCurExcel(_strExcelPath);
        }




        /// <summary>
        /// 打开当前excel文件
        /// </summary>
        private void OpenCurExcel(string wordPath)
        {

            // Opening is skipped when no Office install is detected; the file has already been
            // saved either way.
            if (LocalMachineOfficeInfo.IsInstallOffice())
            { 
                Process process = new Process();
                // The saved path itself is used as the process file name, and the window is
                // started maximised.
                process.StartInfo.FileName = wordPath; //excel路径
                process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized; //自动最大化
                process.Start(); //打开文件
            }
        }

        public bool ShowExportExcelDialog(string title, bool isExportProject = false)
        {
            // Returns true only when the dialog is confirmed. On cancel, _strExcelPath keeps its
            // previous value, so the caller should not export.
            bool isOpenFlag = true;
            Microsoft.Win32.SaveFileDialog SaveFileDialog = new Microsoft.Win32.SaveFileDialog();
            SaveFileDialog.Title = title;

                // Keeps the text after the last backslash, so "D:\data\p1.dat" gives "p1.dat".
                // Without a backslash, LastIndexOf returns -1 and nothing is removed.
                string filename = App.FileProject.OpenFile.Remove(0, App.FileProject.OpenFile.LastIndexOf('\\') + 1);
                // In Template mode the extension is dropped and R appended, so "p1.dat" becomes
                // "p1R".
                if (App.MGDCurrentEWindowDefine == EWindowDefine.Template)
                {
                    filename = filename.Remove(filename.LastIndexOf('.'));
                    filename += ("R");
                }
                else
                {
                    // The data node is matched on MGDWaveParaIndex against the manager's current
                    // selection index.
                    int index = App.MGDExportDataMng.CurrentSelectIndex;
                    // The name comes from the data node of the selected record.
                    filename = App.MGDExportDataMng.LDataNode.Find(x => x.MGDWaveParaIndex == index).FileName;
                }
            // A project export replaces either proposed name with the project's engine name.
            if (isExportProject)
            {
                filename =App.MGDWaveParaMsg.CProjectMessagePara.EngineName;
            }
            SaveFileDialog.FileName = filename;

            // 过滤文件后缀
            SaveFileDialog.Filter = "导出Excel|*.Xlsx";
            SaveFileDialog.ValidateNames = true;
            SaveFileDialog.DefaultExt = "Xlsx";
            SaveFileDialog.AddExtension = true;
            SaveFileDialog.CheckFileExists = false;                                  //设置不检查文件是否存在                
            SaveFileDialog.CheckPathExists = false;                                     //设置不检查路径是否存在
            SaveFileDialog.CreatePrompt = false;                                         //设置表示当前文档不存在时，是否创建一个指定的文件
            SaveFileDialog.OverwritePrompt = true;                                       //设置覆盖时是否提示
            SaveFileDialog.ValidateNames = true;                                         //设置是否验证文档的名称

            // ShowDialog returns bool?, and only an explicit true counts as confirmation, so false
            // and null both take the cancel branch.
            bool? dlgResult = SaveFileDialog.ShowDialog();
            if (dlgResult == true)
            {              
                // With AddExtension and DefaultExt set, a name typed without an extension comes
                // back with .Xlsx added.
                _strExcelPath = SaveFileDialog.FileName;
            }
            else
            {
                isOpenFlag = false;
            }
            return isOpenFlag;
        }

    }
}
