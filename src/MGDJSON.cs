/*
 * Keeps two JSON files in the working directory: MGDConfig.ini holds display and analysis
 * settings, and MGDJson.ini holds one project record per document path. Settings move between the
 * file and App through MaoGanConfigMessage: reading fills it and SetConfigMessage pushes it to
 * App, while writing first pulls App back with GetConfigMessage. Project records live in an
 * in-memory list that DocProjectmessageChange updates or extends by path and WriteMGDJsonIni
 * saves. Constructing the class deletes MGDJson.ini, so records saved earlier are gone unless
 * written again.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.IO;
using System.Drawing;

namespace OBROVIA
{
    /// <summary>
    /// One project header per document; m_DocumnetPath is the key that the lookups below match on.
    /// </summary>
    public class DocProjectmessage
    {
        /// <summary>
        /// Neither branch of DocProjectmessageChange sets this, so records created there keep 0.
        /// </summary>
        public int m_InstrumentModel = 0;
        public string m_ProjectName = string.Empty;
        public string m_EngineName = string.Empty;
        public string m_ContractSection = string.Empty;
        public string m_InspectionSite = string.Empty;
        public string m_ConstructionUnit = string.Empty;
        public string m_SupervisionUnit = string.Empty;
        public string m_TestUnit = string.Empty;
        public string m_TestPeople = string.Empty;
        public string m_MachineID = string.Empty;

        public string m_DocumnetPath = string.Empty;
    }
    /// <summary>
    /// Json.NET matches these public fields by name, so a key missing from the file keeps the
    /// default written here. Renaming a field makes older files lose that value.
    /// </summary>
    public class MaoGanIniMessage
    {
        public int _LineType = 0;//曲线显示方式  0:点 1：线
        public int _StandradSelect = 0;//标准数据选择  0：地质 1：电力 2：公路 3：铁路 4：市政 5：自定义
             
        public int _Int32WaveZoomCof = 100;//波形默认缩放倍率 
        public int _Int32WavelRMovePoints = 10;//波形默认左右移动像素 
        public int _Int32WaveUDMovePre = 10;//波形默认上下移动像素 
        public int _Int32RefinementIndex = 8;//波形细化指数
        public float _fAmendRate = 1;//修正速率 

        public Color _WaveColor = Color.Blue;//波形颜色 
        public Color _MidLineColor = Color.Black;//标定线颜色  
        public int _MidLineType = 1;//标定线类型
        public int _PileLengthDecimal = 1;//桩长小数位数   0: 1：1位	 2：2位	 3：3位

        public int _Int32ZoonRate = 100;//弱回波缩放倍率 

        public int _Int32ExtendIndexMax = 3;//自动延伸指数
        public Color _DefectColor = Color.Green;//缺陷颜色
    }
    public class MGDJSON
    {
        /// <summary>
        /// Both paths are relative and resolve against the process's current directory, not the
        /// executable's folder.
        /// </summary>
        private static string MGDjsoniniFilePath = "./MGDJson.ini";
        private static string MGDJsonConfigIniFilePath = "./MGDConfig.ini";
        public MaoGanIniMessage MaoGanConfigMessage = new MaoGanIniMessage();
        /// <summary>
        /// Filled by ReadMGDJsonIni and DocProjectmessageChange and saved by WriteMGDJsonIni; it
        /// starts empty for every instance.
        /// </summary>
        List<DocProjectmessage> FileDocumnetProjectmessage = new List<DocProjectmessage>();
        public MGDJSON(){
            // Because the file is deleted here, ReadMGDJsonIni on a new instance finds no file
            // until WriteMGDJsonIni runs.
            if (File.Exists(MGDjsoniniFilePath))
            {
                File.Delete(MGDjsoniniFilePath);
            }
            if (File.Exists(MGDJsonConfigIniFilePath))
            {
                ReadMGDJsonConfigIni();
                // This runs even when the read failed; MaoGanConfigMessage then still holds its
                // field defaults, so those defaults are pushed to App. With no config file, App
                // keeps its own values.
                SetConfigMessage();
            }
        }
        /// <summary>
        /// Copies every setting into App; the standard selection goes to
        /// App.MGDWaveParaMsg.CProjectMessagePara instead of MGDSystemSetData. A new setting needs
        /// a field in MaoGanIniMessage and a line here and in GetConfigMessage.
        /// </summary>
        public void SetConfigMessage()
        {
            App.MGDSystemSetData.Int32WaveZoomCof = MaoGanConfigMessage._Int32WaveZoomCof;
            App.MGDSystemSetData.Int32WavelRMovePoints = MaoGanConfigMessage._Int32WavelRMovePoints;
            App.MGDSystemSetData.Int32WaveUDMovePre = MaoGanConfigMessage._Int32WaveUDMovePre;
            App.MGDSystemSetData.Int32RefinementIndex = MaoGanConfigMessage._Int32RefinementIndex;
            App.MGDSystemSetData.FAmendRate = MaoGanConfigMessage._fAmendRate;

            App.MGDSystemSetData.WaveColor = MaoGanConfigMessage._WaveColor;
            App.MGDSystemSetData.LineType = MaoGanConfigMessage._LineType;
            App.MGDSystemSetData.MidLineColor = MaoGanConfigMessage._MidLineColor;
            App.MGDSystemSetData.MidLineType = MaoGanConfigMessage._MidLineType;
            App.MGDSystemSetData.PileLengthDecimal = MaoGanConfigMessage._PileLengthDecimal;

            App.MGDSystemSetData.Int32ZoonRate = MaoGanConfigMessage._Int32ZoonRate;

            App.MGDSystemSetData.INt32ExtendIndexMax = MaoGanConfigMessage._Int32ExtendIndexMax;
            App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect = MaoGanConfigMessage._StandradSelect;
            App.MGDSystemSetData.DefectColor = MaoGanConfigMessage._DefectColor;
        }
        public void GetConfigMessage()
        {
            MaoGanConfigMessage._Int32WaveZoomCof = App.MGDSystemSetData.Int32WaveZoomCof;
            MaoGanConfigMessage._Int32WavelRMovePoints = App.MGDSystemSetData.Int32WavelRMovePoints;
            MaoGanConfigMessage._Int32WaveUDMovePre = App.MGDSystemSetData.Int32WaveUDMovePre;
            MaoGanConfigMessage._Int32RefinementIndex = App.MGDSystemSetData.Int32RefinementIndex;
            MaoGanConfigMessage._fAmendRate =  App.MGDSystemSetData.FAmendRate;

            MaoGanConfigMessage._WaveColor = App.MGDSystemSetData.WaveColor;
            MaoGanConfigMessage._LineType = App.MGDSystemSetData.LineType;
            MaoGanConfigMessage._MidLineColor =  App.MGDSystemSetData.MidLineColor;
            MaoGanConfigMessage._MidLineType = App.MGDSystemSetData.MidLineType;
            MaoGanConfigMessage._PileLengthDecimal = App.MGDSystemSetData.PileLengthDecimal;

            MaoGanConfigMessage._Int32ZoonRate = App.MGDSystemSetData.Int32ZoonRate;

            MaoGanConfigMessage._Int32ExtendIndexMax = App.MGDSystemSetData.INt32ExtendIndexMax;
            MaoGanConfigMessage._StandradSelect = App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect;
            MaoGanConfigMessage._DefectColor = App.MGDSystemSetData.DefectColor;
        }

        /// <summary>
        /// This returns true only when the file existed and parsed. An empty file or the literal
        /// "null" keeps the current MaoGanConfigMessage and returns false.
        /// </summary>
        public bool ReadMGDJsonConfigIni() {
            bool breslut = false;
            try
            {
                if (File.Exists(MGDJsonConfigIniFilePath))
                {
                    string readjsoninfo = File.ReadAllText(MGDJsonConfigIniFilePath);
                    // A successful read replaces the whole object, so fields absent from the file
                    // come from MaoGanIniMessage defaults, not from the previous values.
                    MaoGanIniMessage readMessage = JsonConvert.DeserializeObject<MaoGanIniMessage>(readjsoninfo);
                    if (readMessage != null)
                    {
                        MaoGanConfigMessage = readMessage;
                        breslut = true;
                    }
                }

            }
            catch (Exception)
            {
                breslut = false;
            }
            return breslut;
        }
        public bool WriteMGDJsonConfigIni() {
            bool breslut = false;
            try
            {
                // Pulling from App first makes the file reflect the current settings rather than
                // what was last read.
                GetConfigMessage();
                string jsonprojectMsg = JsonConvert.SerializeObject(MaoGanConfigMessage);
                // The false argument overwrites the file instead of appending.
                StreamWriter sw1 = new StreamWriter(MGDJsonConfigIniFilePath, false);
                sw1.Write(jsonprojectMsg);
                sw1.Close();
            }
            catch (Exception)
            {
                breslut = false;
            }
            return breslut;
        }

        /// <summary>
        /// Removes the project-record file without touching the in-memory list, so a later
        /// WriteMGDJsonIni recreates it.
        /// </summary>
        public void deleteMGDJsonini()
        {
            if (File.Exists(MGDjsoniniFilePath))
            {
                File.Delete(MGDjsoniniFilePath);
            }
        }
        public bool ReadMGDJsonIni()
        {
            bool breslut = false;
            try
            {
                if (File.Exists(MGDjsoniniFilePath))
                {
                    // Entries added in memory before this call are discarded in favour of the
                    // file's contents.
                    FileDocumnetProjectmessage.Clear();
                    string readjsoninfo = File.ReadAllText(MGDjsoniniFilePath);
                    FileDocumnetProjectmessage = JsonConvert.DeserializeObject<List<DocProjectmessage>>(readjsoninfo);
                }

            }
            catch (Exception)
            {
                breslut = false;
            }
            return breslut;
        }
        public bool WriteMGDJsonIni() {
            bool breslut = false;
            try
            {
                // The whole list is serialized as one JSON array that replaces the file.
                string jsonprojectMsg = JsonConvert.SerializeObject(FileDocumnetProjectmessage);
                StreamWriter sw1 = new StreamWriter(MGDjsoniniFilePath, false);
                sw1.Write(jsonprojectMsg);
                sw1.Close();
            }
            catch (Exception)
            {

            }
            return breslut;
        }

        public bool IsDocumentPathExist(string docmentPath)
        {
            bool breslut = false;
            for (int i = 0; i < FileDocumnetProjectmessage.Count; i++)
            {
                // CompareTo uses the current culture's comparison, so a match needs equal text
                // under that culture. A null docmentPath throws here unless the list is empty.
                if (docmentPath.CompareTo(FileDocumnetProjectmessage[i].m_DocumnetPath) == 0)
                {
                    breslut = true;
                    break;
                }
            }
            return breslut;
        }

        /// <summary>
        /// Returns through ref the first record whose path matches; if none matches, the caller's
        /// variable is left as it was.
        /// </summary>
        public void GetProjeceMessage(string docmentPath, ref DocProjectmessage docProjectmessage)
        {
            for (int i = 0; i < FileDocumnetProjectmessage.Count; i++)
            {
                if (docmentPath.CompareTo(FileDocumnetProjectmessage[i].m_DocumnetPath) == 0)
                {
                    docProjectmessage = FileDocumnetProjectmessage[i];
                    break;
                }
            }
        }

        public void DocProjectmessageChange(ProjectMessagePara projectMessagePara, string docmentPath)
        {
            // The existence check and GetProjeceMessage each scan the list. Because the record is
            // a reference type, the fields set below change the entry inside the list directly.
            // Either branch changes memory only; the file is updated by WriteMGDJsonIni.
            if (IsDocumentPathExist(docmentPath))
            {
                DocProjectmessage docProjectmessage = null;
                GetProjeceMessage(docmentPath, ref docProjectmessage);
                docProjectmessage.m_ProjectName = projectMessagePara.ProjectName;
                docProjectmessage.m_EngineName = projectMessagePara.EngineName;
                docProjectmessage.m_ContractSection = projectMessagePara.ContractSection;
                docProjectmessage.m_InspectionSite = projectMessagePara.InspectionSite;
                docProjectmessage.m_ConstructionUnit = projectMessagePara.ConstructionUnit;
                docProjectmessage.m_SupervisionUnit = projectMessagePara.SupervisionUnit;
                docProjectmessage.m_TestUnit = projectMessagePara.TestUnit;
                docProjectmessage.m_TestPeople = projectMessagePara.TestPeople;
                docProjectmessage.m_MachineID = projectMessagePara.MachineID;
                docProjectmessage.m_DocumnetPath = docmentPath;
            }
            else
            {
                // A new path appends a record, so the list holds at most one record per path as
                // long as all additions come through this method.
                DocProjectmessage docProjectmessage = new DocProjectmessage();
                docProjectmessage.m_ProjectName = projectMessagePara.ProjectName;
                docProjectmessage.m_EngineName = projectMessagePara.EngineName;
                docProjectmessage.m_ContractSection = projectMessagePara.ContractSection;
                docProjectmessage.m_InspectionSite = projectMessagePara.InspectionSite;
                docProjectmessage.m_ConstructionUnit = projectMessagePara.ConstructionUnit;
                docProjectmessage.m_SupervisionUnit = projectMessagePara.SupervisionUnit;
                docProjectmessage.m_TestUnit = projectMessagePara.TestUnit;
                docProjectmessage.m_TestPeople = projectMessagePara.TestPeople;
                docProjectmessage.m_MachineID = projectMessagePara.MachineID;
                docProjectmessage.m_DocumnetPath = docmentPath;

                FileDocumnetProjectmessage.Add(docProjectmessage);
            }
        }
    }
}
