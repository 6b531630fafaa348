using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OBROVIA
{
    /// <summary>
    /// The project tree: the folders of the files opened so far (FileDocumentPath), the data files
    /// of each folder (FilePath, names only) and whether each carries an analysis area
    /// (IsFileAnalyse). FileOpenDocumentIndex / FileOpenIndex point at OpenFile, 1-based, 0 = none.
    /// </summary>
    public class CFileProject
    {
        private const string DataFilePattern = "*.MGD";

        public string OpenFile = string.Empty;
        public List<string> FileDocumentPath = new List<string>();
        public List<string[]> FilePath = new List<string[]>();
        public List<bool[]> IsFileAnalyse = new List<bool[]>();
        public int FileOpenDocumentIndex = 0;
        public int FileOpenIndex = 0;
        public FileSortType m_FileSortType = FileSortType.BaseFileName;

        /// <summary>Makes OpenFile a full path, adds its folder (or lists it again) and points the indexes at it.</summary>
        public void GetPath()
        {
            OpenFile = Path.GetFullPath(OpenFile);
            string folder = Path.GetDirectoryName(OpenFile);
            int doc = FileDocumentPath.FindIndex(x => string.Compare(x, folder, true) == 0);
            if (doc < 0)
            {
                FileDocumentPath.Add(folder);
                FilePath.Add(new string[0]);
                IsFileAnalyse.Add(new bool[0]);
                doc = FileDocumentPath.Count - 1;
            }
            string[] names = Directory.GetFiles(folder, DataFilePattern).Select(x => Path.GetFileName(x)).ToArray();
            CAppFile file = new CAppFile();
            FilePath[doc] = names;
            IsFileAnalyse[doc] = names.Select(x => file.IsFileAnalyse(Path.Combine(folder, x))).ToArray();
            SortDocument(doc);
            FileOpenDocumentIndex = doc + 1;
        }

        public void SortFile()
        {
            for (int doc = 0; doc < FileDocumentPath.Count; doc++)
            {
                SortDocument(doc);
            }
        }

        /// <summary>Files marked as not analysed are checked again (after a save).</summary>
        public void AddNotApplyPorjectFilePath()
        {
            CAppFile file = new CAppFile();
            for (int doc = 0; doc < FileDocumentPath.Count; doc++)
            {
                for (int ii = 0; ii < FilePath[doc].Length; ii++)
                {
                    if (!IsFileAnalyse[doc][ii])
                    {
                        IsFileAnalyse[doc][ii] = file.IsFileAnalyse(Path.Combine(FileDocumentPath[doc], FilePath[doc][ii]));
                    }
                }
            }
        }

        /// <summary>
        /// Orders one folder by m_FileSortType (project name and test date as the files give them
        /// to MGDWavePara, then file name) and keeps IsFileAnalyse and FileOpenIndex in step.
        /// </summary>
        private void SortDocument(int doc)
        {
            string folder = FileDocumentPath[doc];
            string[] names = FilePath[doc];
            string[] keys = new string[names.Length];
            for (int ii = 0; ii < names.Length; ii++)
            {
                keys[ii] = names[ii];
                if (m_FileSortType != FileSortType.BaseFileName)
                {
                    CAppFile file = new CAppFile();
                    if (!file.OpenFile(Path.Combine(folder, names[ii])))
                    {
                        keys[ii] = "";
                        continue;
                    }
                    MGDWavePara para = new MGDWavePara();
                    para.SetValue(file, false);
                    keys[ii] = m_FileSortType == FileSortType.BaseProName ? para.CProjectMessagePara.EngineName : para.CProjectMessagePara.TestDate;
                }
            }
            int[] order = Enumerable.Range(0, names.Length)
                .OrderBy(x => keys[x], StringComparer.CurrentCultureIgnoreCase)
                .ThenBy(x => names[x], StringComparer.OrdinalIgnoreCase).ToArray();
            FilePath[doc] = order.Select(x => names[x]).ToArray();
            IsFileAnalyse[doc] = order.Select(x => IsFileAnalyse[doc][x]).ToArray();
            if (OpenFile.Length > 0 && string.Compare(Path.GetDirectoryName(OpenFile), folder, true) == 0)
            {
                FileOpenIndex = Array.FindIndex(FilePath[doc], x => string.Compare(Path.Combine(folder, x), OpenFile, true) == 0) + 1;
            }
        }
    }
}
