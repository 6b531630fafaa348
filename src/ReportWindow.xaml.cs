/*
 * Collects report options from the dialog and writes one .doc report for each distinct EngineName.
 * GetProjectMessage reads candidate file paths from the report list text file, keeps those that
 * App.AppFile.IsFileAnalyse accepts, and passes each one to App.FileProject. OK_click then loads
 * every kept file and groups the files by EngineName. For each group in turn it fills the shared
 * App.MGDExportDataMng and writes the document, and in report mode it also saves a record. Status
 * words are written to standard output, and cancelling ends the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;

namespace OBROVIA
{
    /// <summary>
    /// ReportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ReportWindow : Window
    {
        public ReportWindow()
        {
            InitializeComponent();

           
        }


        /// <summary>
        /// 获取里面对应的工程内容
        /// </summary>
        /// <returns></returns>
        private List<String> GetProjectMessage()
        {

            // tempSrc holds every line of the file; tempSrcRemove, the returned list, holds only
            // the lines that pass IsFileAnalyse.
            List<String> tempSrc = new List<String>();
            List<String> tempSrcRemove = new List<String>();
            // A missing file leaves both lists empty, and the caller treats an empty result as
            // failure.
            if (File.Exists(App.ReportProjectFileTxtPath))
            {
                using (FileStream fs = new FileStream(App.ReportProjectFileTxtPath, FileMode.Open, FileAccess.Read))
                {
                    // Encoding.Default is used unless the file starts with a byte-order mark,
                    // which the true argument lets the reader detect.
                    using (StreamReader sr = new StreamReader(fs, Encoding.Default, true))
                    {
                        //设置文件开始数据位置为文件开头
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);

                        //开始读取数据
                        String line = sr.ReadLine();
                        while (line != null)
                        {
                            tempSrc.Add(line);
                            line = sr.ReadLine();
                        }

                    }
                }
            }

            if (tempSrc.Count != 0)
            {
                //首先移除掉之前生成的文件
                for (int i = 0; i < tempSrc.Count; i++)
                {
                    if (App.AppFile.IsFileAnalyse(tempSrc[i]))
                    {
                        tempSrcRemove.Add(tempSrc[i]);
                    }
                }

                //移除后统一处理数据
                for (int i = 0; i < tempSrcRemove.Count; i++)
                {
                    // Each accepted path is set on App.FileProject and GetPath is called, in file
                    // order, before the list is returned.
                    App.FileProject.OpenFile = tempSrcRemove[i];
                    App.FileProject.GetPath();
                }
            }

            return tempSrcRemove;
        }

        private void OK_click(object sender, RoutedEventArgs e)
        {

            //获得软件报告标准
            if (this.StandradSelect.SelectedIndex == 0)
            {
                App.MGDPrintSetInfo.EReportStandrad = ReportStandrad.JGJ_T182_2009;
            }
            else if (this.StandradSelect.SelectedIndex == 1)
            {
                App.MGDPrintSetInfo.EReportStandrad = ReportStandrad.DL_T5424_2009;
            }
            else if (this.StandradSelect.SelectedIndex == 2)
            {
                App.MGDPrintSetInfo.EReportStandrad = ReportStandrad.JGJ_476_2019;
            }
            else if (this.StandradSelect.SelectedIndex == 3)
            {
                App.MGDPrintSetInfo.EReportStandrad = ReportStandrad.DL_T5820_2021;
            }

            //获得报告类型

            if (this.ReportType.SelectedIndex == 0)
            {
                App.MGDCurrentEReportType = EReportType.SingleReprot;
            }
            else if (this.ReportType.SelectedIndex == 1)
            {
                App.MGDCurrentEReportType = EReportType.ProjectReport;
            }
            else if (this.ReportType.SelectedIndex == 2)
            {
                App.MGDCurrentEReportType = EReportType.UnitStaticReport;
            }



            List<String> m_Src = GetProjectMessage();
            // With no accepted files the window closes after writing FAIL, and no report is made.
            if(m_Src.Count == 0)
            {
                Console.WriteLine("FAIL");
                this.Close();
                return;
            }

            List<MGDWavePara> lMGDWaveParaArray = new List<MGDWavePara>();
            List<CAppFile> lCAppFileArray = new List<CAppFile>();

            lCAppFileArray.Clear();
            lMGDWaveParaArray.Clear();
            //生成对应的值
            for (int i = 0; i < m_Src.Count; i++)
            {
                // Each file gets its own CAppFile and MGDWavePara, and both lists are filled at
                // the same index, so entry k of one matches entry k of the other.
                CAppFile AppFile = new CAppFile();
                MGDWavePara MGDWaveParaMsg = new MGDWavePara();

                String filePath = m_Src[i];

                AppFile.OpenFile(filePath);
                MGDWaveParaMsg.SetValue(AppFile, false); //优化于报告单选改进部分
                //这里需要先处理
                lMGDWaveParaArray.Add(MGDWaveParaMsg);

                lCAppFileArray.Add(AppFile);
            }

            //进行报告统计
            int engineSum = 0;
            List<String> engineStringList = new List<string>();
            // Builds the distinct EngineName values in first-seen order. The first entry is added
            // by the i == 0 branch, and the duplicate check then finds it, so it is not added
            // twice. Names A, B, A give the list A, B and engineSum 2.
            for (int i = 0; i < lMGDWaveParaArray.Count; i++)
            {
                if(i == 0)
                {
                    engineSum++;
                    engineStringList.Add(lMGDWaveParaArray[i].CProjectMessagePara.EngineName);
                }

                bool flg = true;
                for (int k = 0; k < engineStringList.Count; k++)
                {
                    if (engineStringList[k] == lMGDWaveParaArray[i].CProjectMessagePara.EngineName)
                    {
                        flg = false;
                        break;
                    }
                }

                if (flg)
                {
                    engineSum++;
                    engineStringList.Add(lMGDWaveParaArray[i].CProjectMessagePara.EngineName);
                }
            }

            //启动等待
            CustomWait.Start();

            String machineID = String.Empty;
            String engineID = String.Empty;
            String maoGanNumber = String.Empty;

            // One pass runs for each distinct name. Every pass reuses the shared
            // App.MGDExportDataMng, so ClearValue must run before the group's data is added.
            for (int cur = 0; cur < engineSum; cur++)
            {
                // The output path is the report folder plus the name, an underscore and a
                // yyyyMMddHHmmss timestamp, e.g. folder\A_timestamp.doc.
                CMyWord word = new CMyWord();

                //相同工程名生成一份报告
                word.StrDocFilePath = App.ReportModeFilePath + "\\" + engineStringList[cur] + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".doc";

                App.MGDExportDataMng.ClearValue();

                List<string> StrArray = new List<string>();
                StrArray.Clear();
                for (int k = 0; k < lMGDWaveParaArray.Count; k++)
                {
                    // String equality collects every file of this group and adds the wave and file
                    // entries together, keeping the two lists aligned.
                    if (lMGDWaveParaArray[k].CProjectMessagePara.EngineName == engineStringList[cur])
                    {
                        App.MGDExportDataMng.LMGDWavePara.Add(lMGDWaveParaArray[k]);
                        App.MGDExportDataMng.LMGDAppFile.Add(lCAppFileArray[k]);

                        // One "1" is added for each file in the group, and the resulting array
                        // goes into FilePath as a single entry for this report.
                        StrArray.Add("1");
                    }
                }

                App.MGDExportDataMng.FilePath.Add(StrArray.ToArray());//由于此处单文件没处理

                App.MGDExportDataMng.SetLDataNode();
                App.MGDExportDataMng.CurrentSelectIndex = 0;

                // The first file of the group supplies the print settings, and the report is
                // generated with index 0, matching CurrentSelectIndex.
                App.MGDWaveParaMsg.SetPrintMessageChange(App.MGDExportDataMng.LMGDWavePara[0]);
                word.GengrateMGDReport(App.MGDPrintSetInfo, App.MGDExportDataMng, 0);


                //生成存储统计信息的文件 这里需要进行相应数据操作
                //整理信息
                machineID = App.MGDExportDataMng.LMGDWavePara[0].CProjectMessagePara.MachineID;
                // MachineID and MaoGanID come from the first file of each group, so they can
                // change from report to report.
                maoGanNumber = App.MGDExportDataMng.LMGDWavePara[0].CProjectMessagePara.MaoGanID;
                // engineID is derived once from the first listed path: the file name after the
                // last backslash, cut at its first hyphen, so a name like P01-05.dat gives P01.
                // Without a hyphen it stays empty and is retried on the next pass with the same
                // result.
                if (String.IsNullOrEmpty(engineID))
                {
                    //获得工程编号
                    String tempString = m_Src[0];
                    String endString = tempString.Remove(0, tempString.LastIndexOf('\\') + 1);
                    if (endString.Contains("-"))
                    {
                        engineID = endString.Split('-')[0];
                    }
                   
                }
                //记录统计报告
                if (m_Src.Count > 0)
                {
                    // A record is saved only in report mode, with code 1, 2 or 3 for single,
                    // project or unit statistics reports; every record names m_Src[0] as the
                    // source file.
                    if(App.IsReportMode && App.MGDCurrentEReportType == EReportType.SingleReprot)
                    AnalyseSaveRecord.SaveRecord(machineID, engineID, maoGanNumber, m_Src[0], word.StrDocFilePath,1);
                    else if (App.IsReportMode && App.MGDCurrentEReportType == EReportType.ProjectReport)
                        AnalyseSaveRecord.SaveRecord(machineID, engineID, maoGanNumber, m_Src[0], word.StrDocFilePath,2);
                    else if (App.IsReportMode && App.MGDCurrentEReportType == EReportType.UnitStaticReport)
                        AnalyseSaveRecord.SaveRecord(machineID, engineID, maoGanNumber, m_Src[0], word.StrDocFilePath, 3);
                }

            }

            //结束等待
            CustomWait.Stop();

            // END marks normal completion on standard output.
            Console.WriteLine("END");
            this.Close();
        }

        private void Cancel_click(object sender, RoutedEventArgs e)
        {
            // Cancel goes straight to Window_Closed, which ends the process with exit code 0
            // without generating anything.
            Window_Closed(null, null);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Console.WriteLine("CLOSE");
            // Environment.Exit ends the whole process, not just this window.
            Environment.Exit(0);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
          
            // Preselects the report-type box from the current App setting; any other value leaves
            // the box as loaded.
            switch (App.MGDCurrentEReportType)
            {
                case EReportType.SingleReprot:
                    this.ReportType.SelectedIndex = 0;
                    break;
                case EReportType.ProjectReport:
                    this.ReportType.SelectedIndex = 1;
                    break;
                case EReportType.UnitStaticReport:
                    this.ReportType.SelectedIndex = 2;
                    break;
            }
        }
    }
}
