/*
 * Keeps a running history of file analyses in Record.xml in the application base directory.
 * SaveRecord turns NUL characters in the project and pile names into spaces, fills a new Record
 * and passes it to AutoSave. AutoSave reads any stored list and rewrites the whole file with the
 * new entry first, so the file is ordered newest to oldest.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace OBROVIA
{
    public class Record
    {
        public string ProjectType = "锚杆";
        public string InstrumentNo = string.Empty;      //仪器编号
        public string ProjectName = string.Empty;       //工程名称
        public string PileName = string.Empty;          //锚杆名称
        public string OriginalFile = string.Empty;             //解析前的文件名
        public string AnalysisFile = string.Empty;             //解析后的文件名
        /// <summary>
        /// Captured when the Record is constructed; deserialized records get their stored time
        /// written over this default.
        /// </summary>
        public string AnalysisTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        public int FileType = 1;//1表示文件名为为文件名（ProjectName).txt 2标识 文件名为projectname.mydat 3表示没有单独的文件名，通过..//GetPileInfo.txt获取相关信息
    };
    public class AnalyseSaveRecord
    {
        /// <summary>
        /// Every call reloads and rewrites the full history, so the cost grows with the number of
        /// saved records; a file that fails to deserialize throws out of here and nothing is saved.
        /// </summary>
        private static void AutoSave(Record record)
        {
            string FilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Record.xml";
            List<Record> ltrecord = new List<Record>();
            ltrecord.Add(record);
            if (File.Exists(FilePath))
            {
                ltrecord.AddRange(XMLHelper.DecodeXML<List<Record>>(FilePath));
            }
            XMLHelper.SaveObjAsXml(ltrecord, FilePath);
        }
        public static void SaveRecord(string InstrumentNo, string ProjectName, 
            string PileName, string srcfile, string dstfile, int type)
        {
            char asciichar = ' ';
            // Character 0 cannot be written in XML, so names read with NUL padding would make
            // serialization fail; each NUL becomes a space, keeping the string length the same.
            ProjectName = ProjectName.Replace((char)0, asciichar);
            PileName = PileName.Replace((char)0, asciichar);
            Record record = new Record();
            record.InstrumentNo = InstrumentNo;
            record.ProjectName = ProjectName;
            record.PileName = PileName;
            record.OriginalFile = srcfile;
            record.AnalysisFile = dstfile;
            record.FileType = type;
            AutoSave(record);
        }

    }
}
