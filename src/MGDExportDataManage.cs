/*
 * Loads the files marked for analysis in the open project folder and keeps, for each one, its
 * opened file object and its parsed wave parameters in two parallel lists, where index i in both
 * refers to the same file. SetValue runs the load in order: it clears old state, collects the file
 * names, finds where the open file sits among them, opens every file, and then copies the selected
 * file's project details into the shared CProjectMessagePara. SetLDataNode then builds numbered
 * display rows that point back into those lists by index. Changed print settings are pushed into
 * the summary and every loaded file, and the selected file can be written back to disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    public class MGDExportDataManage
    {
        /// <summary>
        /// Set by SetValue: true when the project's currently open file is one of the analysed
        /// files, in which case CurrentSelectIndex points at it.
        /// </summary>
        public bool IsCurrentOpenFileAnalyse = false;
        /// <summary>
        /// Each entry is an array of file names relative to the open project folder; after SetValue
        /// it holds exactly one array, the one GetAnalyseFilePath appended.
        /// </summary>
        public List<string[]> FilePath = new List<string[]>();   
        public List<string> FileDocumentPath = new List<string>();   
        /// <summary>
        /// Parallel to LMGDAppFile: entry i holds the parameters parsed from the file opened at
        /// LMGDAppFile[i].
        /// </summary>
        public List<MGDWavePara> LMGDWavePara = new List<MGDWavePara>();
        public List<CAppFile> LMGDAppFile = new List<CAppFile>();
     
        /// <summary>
        /// Index into LMGDWavePara, LMGDAppFile and LDataNode; -1 until
        /// CurrentFileAnlayseAndSelectIndex runs, and 0 when the open file is not among the
        /// analysed ones.
        /// </summary>
        public int CurrentSelectIndex = -1;
        public List<DataNode> LDataNode = new List<DataNode>();
        /// <summary>
        /// Summary of project details taken from the selected file by SwithcProMessage and then
        /// edited by SetPrintSetMessageChangeValue.
        /// </summary>
        public ProjectMessagePara CProjectMessagePara = new ProjectMessagePara();

        public MGDExportDataManage()
        {
        }

        /// <summary>
        /// Picks the names whose analyse flag is set in the open document's row; for example flags
        /// [true,false,true] over names [x,y,z] give ["x","z"]. FileOpenDocumentIndex is one-based
        /// and must be at least 1, or the row lookup throws. The array is appended rather than
        /// replacing FilePath, so ClearValue must run first for later reads of FilePath[0] to see
        /// this result.
        /// </summary>
        public void GetAnalyseFilePath()
        {
            List<string> FilePathList = new List<string>();
            for (int i = 0; i < App.FileProject.IsFileAnalyse[App.FileProject.FileOpenDocumentIndex - 1].Length; i++)
            {
                if (App.FileProject.IsFileAnalyse[App.FileProject.FileOpenDocumentIndex - 1][i])
                {
                    FilePathList.Add(App.FileProject.FilePath[App.FileProject.FileOpenDocumentIndex - 1][i]);
                }
            }
            FilePath.Add(FilePathList.ToArray());
        }
        public void GetAnalyseFiledata()
        {
            // Only the first array in FilePath is read, which matches the single array SetValue
            // leaves there.
            for (int i = 0; i < FilePath[0].Length; i++)
            {
                CAppFile cFaile = new CAppFile();
                MGDWavePara curveValue = new MGDWavePara();
                // The full path is the open document's folder, a backslash, and the stored
                // relative name.
                string filePath = App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex -1] + "\\" + FilePath[0][i];
                cFaile.OpenFile(filePath);  
                // The parsed values come from the opened file, so OpenFile has to run before
                // SetValue.
                curveValue.SetValue(cFaile, false);

                // The standard selection is taken from the application-wide parameters rather than
                // from the file, so every loaded file uses the same one.
                curveValue.CProjectMessagePara.I32StandradSelect = App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect;
                LMGDWavePara.Add(curveValue);
                LMGDAppFile.Add(cFaile);
            }
        }
        /// <summary>
        /// Compares each folder-plus-name path with App.FileProject.OpenFile as whole strings; j
        /// counts in step with i, so on a match it equals the match's position. Example: folder
        /// "D:\p", names ["a","b"], open file "D:\p\b" match at i = 1, so CurrentSelectIndex
        /// becomes 1 and true is returned.
        /// </summary>
        public bool CurrentFileAnlayseAndSelectIndex()
        {
            bool rtn = false;
            int j = 0;
            for (int i = 0; i < FilePath[0].Length; i++)
            {
                if ((App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1] + "\\" + FilePath[0][i]).CompareTo(App.FileProject.OpenFile) == 0)
                {
                    rtn = true;
                    break;
                }
                j++;
            }
            // With no match j would equal the array length, one past the end, so the index is set
            // to 0 instead and false tells the caller the open file was not found.
            if(rtn)
            {
                CurrentSelectIndex = j;
            }
            else
            {
                CurrentSelectIndex = 0;
            }
            return rtn;
        }
        /// <summary>
        /// Rebuilds the display rows from scratch; it needs LMGDWavePara already filled by
        /// SetValue, since every row reads the parameters at its running index.
        /// </summary>
        public void SetLDataNode()
        {
            LDataNode.Clear();
            // WaveSelectIndex is zero-based and keeps counting across every array in FilePath,
            // while j is the one-based row number, so names ["a","b"] give rows numbered 1 and 2
            // with MGDWaveParaIndex 0 and 1.
            int WaveSelectIndex = 0;
            int j = 1;
            for(int i = 0;i < FilePath.Count ;i++)
            {
                for(int p = 0;p < FilePath[i].Length;p++)
                {
                    string filePath = App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1] + "\\" + FilePath[i][p] ;
                    DataNode data = new DataNode();
                    data.Number = j;
                    data.FileName = FilePath[i][p];
                    data.FilePath = filePath;
                    // Leading and trailing NUL characters are trimmed from the ID and the state
                    // text so they display and compare without them.
                    data.MaoGanID = LMGDWavePara[WaveSelectIndex].CProjectMessagePara.MaoGanID.Trim(new char[] { '\0' });
                    // Convert.ToDateTime parses the stored dates; if the value is text that does
                    // not parse as a date, it throws and the row list is left partly built.
                    data.ReportDate = Convert.ToDateTime(LMGDWavePara[WaveSelectIndex].CProjectMessagePara.ReportDate);
                    data.TestDate = Convert.ToDateTime(LMGDWavePara[WaveSelectIndex].CProjectMessagePara.TestDate);
                    data.IntegityState = LMGDWavePara[WaveSelectIndex].CProjectMessagePara.STRCompleteState.Trim(new char[] { '\0' });
                    data.MGDWaveParaIndex = WaveSelectIndex;
                    LDataNode.Add(data);

                    WaveSelectIndex++;
                    j++;
                }
            }
        }
        /// <summary>
        /// The order matters: the index search needs the names just collected, and SwithcProMessage
        /// needs both the loaded parameters and a valid CurrentSelectIndex. If no file is marked
        /// for analysis, LMGDWavePara is empty and the copy step throws on index 0.
        /// </summary>
        public void SetValue()
        {
            ClearValue();
            GetAnalyseFilePath();
            IsCurrentOpenFileAnalyse =  CurrentFileAnlayseAndSelectIndex();
            GetAnalyseFiledata();
            SwithcProMessage();
        }
        /// <summary>
        /// Copies every project detail field from the selected file's parameters into the shared
        /// summary, so edits to the summary do not reach the file's own parameters.
        /// </summary>
        public void SwithcProMessage()
        {
            CProjectMessagePara.ProjectName = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.ProjectName;
            CProjectMessagePara.UnitID = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.UnitID;
            CProjectMessagePara.MaoGanLocation = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.MaoGanLocation;
            CProjectMessagePara.MaoGanID = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.MaoGanID;

            CProjectMessagePara.GroutingDate = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.GroutingDate;
            CProjectMessagePara.TestDate = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.TestDate;
            CProjectMessagePara.ReportDate = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.ReportDate;

            CProjectMessagePara.EngineName = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.EngineName;
            CProjectMessagePara.ContractSection = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.ContractSection;
            CProjectMessagePara.InspectionSite = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.InspectionSite;
            CProjectMessagePara.ConstructionUnit = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.ConstructionUnit;
            CProjectMessagePara.SupervisionUnit = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.SupervisionUnit;
            CProjectMessagePara.TestUnit = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.TestUnit;
            CProjectMessagePara.TestPeople = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.TestPeople;
            // An empty machine ID in the file is replaced by "0001" in the summary; the file's own
            // value stays empty.
            CProjectMessagePara.MachineID = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.MachineID == "" ? "0001" : LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.MachineID;
            CProjectMessagePara.InstrumentModel = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.InstrumentModel;

            CProjectMessagePara.I32GanTiWaveSpeed = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32GanTiWaveSpeed;
            CProjectMessagePara.I32GanXiWaveSpeed = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32GanXiWaveSpeed;
            CProjectMessagePara.I32HighPassFilter = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32HighPassFilter;
            CProjectMessagePara.I32LowPassFilter = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32LowPassFilter;
            CProjectMessagePara.I32MaoGanDiameter = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32MaoGanDiameter;


            CProjectMessagePara.FPresetLength = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.FPresetLength;
            CProjectMessagePara.FMeasureLength = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.FMeasureLength;
            CProjectMessagePara.FExposedLength = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.FExposedLength;
  
            CProjectMessagePara.DesignFullness = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.DesignFullness;
            CProjectMessagePara.MeasuredFullness = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.MeasuredFullness;
            CProjectMessagePara.ExponentialAmplification = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.ExponentialAmplification;
            CProjectMessagePara.FSampleInterval = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.FSampleInterval;

            // As with loading, the standard selection comes from the application-wide parameters
            // and not from the selected file.
            CProjectMessagePara.I32StandradSelect = App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect;

            CProjectMessagePara.I32MaoGanType = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32MaoGanType;
            CProjectMessagePara.I32LengthJudgment = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32LengthJudgment;
            CProjectMessagePara.I32FullnessJudge = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32FullnessJudge;
            CProjectMessagePara.I32GroutingMaterial = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32GroutingMaterial;
            CProjectMessagePara.I32MortarMarking = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32MortarMarking;
            CProjectMessagePara.I32SurRockGrade = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32SurRockGrade;
            CProjectMessagePara.I32MaoGuGrade = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32MaoGuGrade;

            CProjectMessagePara.STRCompleteState = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.STRCompleteState;
            CProjectMessagePara.STRMemo = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.STRMemo;


            CProjectMessagePara.I32DelayPoint = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.I32DelayPoint;

            CProjectMessagePara.STRState = LMGDWavePara[CurrentSelectIndex].CProjectMessagePara.STRState;
        }
        /// <summary>
        /// Clears the path and file lists before a reload. LDataNode and CurrentSelectIndex are not
        /// reset here; SetValue and SetLDataNode set them again.
        /// </summary>
        public void ClearValue()
        {
            FilePath.Clear();
            FileDocumentPath.Clear();
            LMGDWavePara.Clear();
            LMGDAppFile.Clear();
        }
        /// <summary>
        /// Uses the path from the display row and the file object and parameters at the same index,
        /// so SetLDataNode must have run after the last SetValue for the three lists to line up.
        /// The project file list is updated once the save call returns.
        /// </summary>
        public bool SaveCurrentSelectFile()
        {
            bool rtn = false;
            string updataFilePath = LDataNode[CurrentSelectIndex].FilePath;
            //更新数据
            LMGDAppFile[CurrentSelectIndex].SaveFile(updataFilePath,LMGDWavePara[CurrentSelectIndex]);
            

            App.FileProject.AddNotApplyPorjectFilePath();
            return rtn;
        }
        /// <summary>
        /// Applies only the fields whose change flag is set in App.MGDPrintMessageChange; fields
        /// without a flag keep their current values.
        /// </summary>
        public void SetPrintSetMessageChangeValue()
        {
            //基础数据修改
            //加载PrintMessage设置
            if (App.MGDPrintMessageChange.BIsEnginNameChange)
            {
                CProjectMessagePara.EngineName = App.MGDPrintMessageChange.EngineName;
            }
            if (App.MGDPrintMessageChange.BIsProjectNameChange)
            {
                CProjectMessagePara.ProjectName = App.MGDPrintMessageChange.ProjectName;
            }
            if (App.MGDPrintMessageChange.BIsContractSectionChange)
            {
                CProjectMessagePara.ContractSection = App.MGDPrintMessageChange.ContractSection;
            }
            if (App.MGDPrintMessageChange.BIsInspectionSiteChange)
            {
                CProjectMessagePara.InspectionSite = App.MGDPrintMessageChange.InspectionSite;
            }
            if (App.MGDPrintMessageChange.BIsConstructionUnitChange)
            {
                CProjectMessagePara.ConstructionUnit = App.MGDPrintMessageChange.ConstructionUnit;
            }
            if (App.MGDPrintMessageChange.BIsTestUnitChange)
            {
                CProjectMessagePara.TestUnit = App.MGDPrintMessageChange.TestUnit;
            }
            if (App.MGDPrintMessageChange.BIsSupervisionUnitChange)
            {
                CProjectMessagePara.SupervisionUnit = App.MGDPrintMessageChange.SupervisionUnit;
            }
            if (App.MGDPrintMessageChange.BIsUnitIDChange)
            {
                CProjectMessagePara.UnitID = App.MGDPrintMessageChange.UnitID;
            }
            if (App.MGDPrintMessageChange.BIsMaoGanLocationChange)
            {
                CProjectMessagePara.MaoGanLocation = App.MGDPrintMessageChange.MaoGanLocation;
            }
            if (App.MGDPrintMessageChange.BIsGroutingDataChange)
            {
                CProjectMessagePara.GroutingDate = App.MGDPrintMessageChange.GroutingDate;
            }
            if (App.MGDPrintMessageChange.BIsTestDate)
            {
                CProjectMessagePara.TestDate = App.MGDPrintMessageChange.TestDate;
            }
            if (App.MGDPrintMessageChange.BIsReportDateChange)
            {
                CProjectMessagePara.ReportDate = App.MGDPrintMessageChange.ReportDate;
            }
            if (App.MGDPrintMessageChange.BIsInstrumentModelChange)
            {
                CProjectMessagePara.InstrumentModel = App.MGDPrintMessageChange.InstrumentModel;
            }
            if (App.MGDPrintMessageChange.BIsTestPeopleChange)
            {
                CProjectMessagePara.TestPeople = App.MGDPrintMessageChange.TestPeople;
            }
            if (App.MGDPrintMessageChange.BIsMaoGanTypeChange)
            {
                CProjectMessagePara.I32MaoGanType = App.MGDPrintMessageChange.I32MaoGanType;
            }
            if (App.MGDPrintMessageChange.BIsGroutingMaterialChange)
            {
                CProjectMessagePara.I32GroutingMaterial = App.MGDPrintMessageChange.I32GroutingMaterial;
            }
            if (App.MGDPrintMessageChange.BIsMortarMarkingChange)
            {
                CProjectMessagePara.I32MortarMarking = App.MGDPrintMessageChange.I32MortarMarking;
            }
            if (App.MGDPrintMessageChange.BIsSurRockGradeChnage)
            {
                CProjectMessagePara.I32SurRockGrade = App.MGDPrintMessageChange.I32SurRockGrade;
            }

            // The same flagged edits are written into every loaded file's parameters, so the
            // summary and each file agree on these fields when files are later saved.
            for (int i = 0; i < LMGDWavePara.Count; i++)
            {
                //加载PrintMessage设置
                if (App.MGDPrintMessageChange.BIsEnginNameChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.EngineName = App.MGDPrintMessageChange.EngineName;
                }
                if (App.MGDPrintMessageChange.BIsProjectNameChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.ProjectName = App.MGDPrintMessageChange.ProjectName;
                }
                if (App.MGDPrintMessageChange.BIsContractSectionChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.ContractSection = App.MGDPrintMessageChange.ContractSection;
                }
                if (App.MGDPrintMessageChange.BIsInspectionSiteChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.InspectionSite = App.MGDPrintMessageChange.InspectionSite;
                }
                if (App.MGDPrintMessageChange.BIsConstructionUnitChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.ConstructionUnit = App.MGDPrintMessageChange.ConstructionUnit;
                }
                if (App.MGDPrintMessageChange.BIsTestUnitChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.TestUnit = App.MGDPrintMessageChange.TestUnit;
                }
                if (App.MGDPrintMessageChange.BIsSupervisionUnitChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.SupervisionUnit = App.MGDPrintMessageChange.SupervisionUnit;
                }
                if (App.MGDPrintMessageChange.BIsUnitIDChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.UnitID = App.MGDPrintMessageChange.UnitID;
                }
                if (App.MGDPrintMessageChange.BIsMaoGanLocationChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.MaoGanLocation = App.MGDPrintMessageChange.MaoGanLocation;
                }
                if (App.MGDPrintMessageChange.BIsGroutingDataChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.GroutingDate = App.MGDPrintMessageChange.GroutingDate;
                }
                if (App.MGDPrintMessageChange.BIsTestDate)
                {
                    LMGDWavePara[i].CProjectMessagePara.TestDate = App.MGDPrintMessageChange.TestDate;
                }
                if (App.MGDPrintMessageChange.BIsReportDateChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.ReportDate = App.MGDPrintMessageChange.ReportDate;
                }
                if (App.MGDPrintMessageChange.BIsInstrumentModelChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.InstrumentModel = App.MGDPrintMessageChange.InstrumentModel;
                }
                if (App.MGDPrintMessageChange.BIsTestPeopleChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.TestPeople = App.MGDPrintMessageChange.TestPeople;
                }
                if (App.MGDPrintMessageChange.BIsMaoGanTypeChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.I32MaoGanType = App.MGDPrintMessageChange.I32MaoGanType;
                }
                if (App.MGDPrintMessageChange.BIsGroutingMaterialChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.I32GroutingMaterial = App.MGDPrintMessageChange.I32GroutingMaterial;
                }
                if (App.MGDPrintMessageChange.BIsMortarMarkingChange)
                {
                    LMGDWavePara[i].CProjectMessagePara.I32MortarMarking = App.MGDPrintMessageChange.I32MortarMarking;
                }
                if (App.MGDPrintMessageChange.BIsSurRockGradeChnage)
                {
                    LMGDWavePara[i].CProjectMessagePara.I32SurRockGrade = App.MGDPrintMessageChange.I32SurRockGrade;
                }
            }
        }
    }
}
