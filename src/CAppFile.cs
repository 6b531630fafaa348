/*
 * Loads a whole data file into memory and decides from its bytes whether it is old or new format
 * and whether it holds saved analysis. It then hands the buffer to each section reader at the
 * offsets that format gives. SaveFile does nothing until OpenFile has succeeded; it rebuilds the
 * entire file from the loaded sections plus the wave record's state, and sets the kind so that a
 * later open reads the analysis area back. GetOpenFileType and SaveFile use the same
 * section-length helpers, so the format test and the save layout agree on where each section
 * starts.
 */
using System;
using System.IO;

namespace OBROVIA
{
    /// <summary>
    /// An opened data file: its kind and its sections, read with the section readers.
    /// New format: header (ConstDefine.MGDFHI32HeaderLen), the location area right after it, and
    /// the sections at the byte positions it holds; the analysis area follows the analysis result.
    /// Old format (OldMGDFileFormat): the Int32 at byte 0 is the version (3 = as measured, 6/8/10
    /// and 7/9/11/13 = saved with an analysis area after the waves), an old analysis record may
    /// follow the waves of a version-3 file.
    /// </summary>
    public class CAppFile
    {
        /// <summary>Version text that makes MGDAnalyseSaveData read every tail (bytes 8..12).</summary>
        private const string AnalyseVersion = "5.1.3";
        /// <summary>
        /// Bytes before the first wave in the old format. The sample count and the sample length
        /// are read from offsets 50 and 54 inside it, and the 4-byte samples follow from here.
        /// </summary>
        private const int OldHeaderLen = 148;

        /// <summary>
        /// In this class it is set only by OpenFile and cleared only by CloseFile, and SaveFile
        /// writes nothing while it is false.
        /// </summary>
        public bool IsOpen = false;
        public OpenFileType MGDOpenFileType = OpenFileType.Error;
        public string FileName = string.Empty;

        public MGDFileHeader CMGDFileHeader = new MGDFileHeader();
        public MGDArgsLocation CMGDArgsLocation = new MGDArgsLocation();
        public MGDProjectMessage CMGDProjectMessage = new MGDProjectMessage();
        public MGDTestArgs CMGDTestArgs = new MGDTestArgs();
        public MGDCHnArgs CMGDCHnArgs = new MGDCHnArgs();
        public MGDTestData CMGDTestData = new MGDTestData();
        public MGDAnalyseResult CMGDAnalyseResult = new MGDAnalyseResult();
        public MGDAnalyseSaveData CMGDAnalyseSaveData = new MGDAnalyseSaveData();
        public OldMGDFileFormat OldMGDFile = new OldMGDFileFormat();
        public OldMGDFileAnalyseFormat OldMGDFileAnalyse = new OldMGDFileAnalyseFormat();
        /// <summary>A version-3 file carries an analysed old analysis record.</summary>
        public bool BIsOldAnalyse = false;

        public bool OpenFile(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            byte[] buffer = File.ReadAllBytes(path);
            // The kind is decided before CloseFile runs, so a file that is not recognised returns
            // false and the file already open stays loaded.
            OpenFileType type = GetOpenFileType(buffer);
            if (type == OpenFileType.Error)
            {
                return false;
            }
            // Every section is replaced before reading, so no value from the previous file is left
            // in a section this format does not read.
            CloseFile();
            FileName = path;
            MGDOpenFileType = type;
            switch (MGDOpenFileType)
            {
                case OpenFileType.NewMGD:
                case OpenFileType.NewMGDAnalyseBasicNew:
                    CMGDFileHeader.ReadFileHeader(buffer, 0);
                    // The location area of five Int32 offsets sits right after the 40-byte header.
                    // The sections below are read at the offsets it holds, not at fixed places.
                    CMGDArgsLocation.ReadMDGArgsLocation(buffer, ConstDefine.MGDFHI32HeaderLen);
                    CMGDProjectMessage.ReadMGDProjectMessage(buffer, CMGDArgsLocation.I32PMIndex);
                    CMGDTestArgs.ReadMGDTestArgs(buffer, CMGDArgsLocation.I32TAIndex);
                    CMGDCHnArgs.ReadMGDCHnArgs(buffer, CMGDArgsLocation.I32CAIndex);
                    // Test data needs the wave count and the samples per wave from the test
                    // arguments, so it must be read after them.
                    CMGDTestData.ReadMGDTestData(buffer, CMGDArgsLocation.I32TDIndex, CMGDTestArgs.I32SN, CMGDTestArgs.I32SL);
                    CMGDAnalyseResult.ReadMGDAnalyseResult(buffer, CMGDArgsLocation.I32ARIndex);
                    if (MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicNew)
                    {
                        // The analysis area starts 52 bytes past the analysis result's offset,
                        // which is the fixed length of that result.
                        CMGDAnalyseSaveData.ReadMGDAnalyseSaveData(buffer, CMGDArgsLocation.I32ARIndex + AnalyseResultLength(), CMGDTestArgs.I32SN, MGDOpenFileType);
                    }
                    break;
                case OpenFileType.NewMGDAnalyseBasicOld:
                case OpenFileType.NewMGDAnalyseBasieOldAddWave:
                case OpenFileType.OldMGDAnalyseBasicOld:
                    // The old layout is read from byte 0. The waves end at 148 + 4 × samples ×
                    // sample length; for example 148 + 4 × 3 × 1024 = 12436.
                    OldMGDFile.ReadOldMaoGan(buffer);
                    int end = OldWaveEnd();
                    // Versions 6 to 13 keep the analysis area right after the waves. A version-3
                    // file has an old analysis record there only when bytes remain past the waves.
                    if (MGDOpenFileType != OpenFileType.OldMGDAnalyseBasicOld)
                    {
                        CMGDAnalyseSaveData.ReadMGDAnalyseSaveData(buffer, end, OldMGDFile.I32SampleNumber, MGDOpenFileType);
                    }
                    else if (buffer.Length > end)
                    {
                        OldMGDFileAnalyse.ReadOldMGDFileAnalyse(buffer, end, OldMGDFile.I32SampleNumber, OldMGDFile.I32SampleLength);
                        BIsOldAnalyse = OldMGDFileAnalyse.m_bIsAnalysed;
                    }
                    break;
            }
            // The type was checked against Error above, so this is true here.
            IsOpen = MGDOpenFileType != OpenFileType.Error;
            return IsOpen;
        }

        /// <summary>Writes the file with the record's state in its analysis area.</summary>
        public void SaveFile(string path, MGDWavePara mGDWavePara)
        {
            if (!IsOpen)
            {
                return;
            }
            MGDAnalyseSaveData sd = CMGDAnalyseSaveData;
            sd.GetValue(mGDWavePara);
            byte[] buffer;
            if (MGDOpenFileType == OpenFileType.NewMGD || MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicNew)
            {
                // The header text is padded to at least 13 characters, and characters 8..12 become
                // the analysis version. For example "ab" becomes "ab", then six spaces, then
                // "5.1.3".
                CMGDFileHeader.HeaderData = CMGDFileHeader.HeaderData.PadRight(13).Remove(8, 5).Insert(8, AnalyseVersion);
                // A nonzero flag makes GetOpenFileType report the written file as the analysed new
                // format when it is opened again.
                CMGDTestArgs.BAF = 1;
                MGDArgsLocation loc = CMGDArgsLocation;
                // The sections are laid out back to back after the header and the five-offset
                // location area: PM at 60, TA at 604, CA at 698, TD at 709, and AR at 709 plus the
                // test data length. Any gaps in the file that was read are therefore dropped.
                loc.I32PMIndex = ConstDefine.MGDFHI32HeaderLen + 5 * 4;
                loc.I32TAIndex = loc.I32PMIndex + ProjectMessageLength();
                loc.I32CAIndex = loc.I32TAIndex + TestArgsLength();
                loc.I32TDIndex = loc.I32CAIndex + ChnArgsLength();
                loc.I32ARIndex = loc.I32TDIndex + TestDataLength();
                int sdIndex = loc.I32ARIndex + AnalyseResultLength();
                // The buffer ends exactly where the save area ends. For example, with two
                // 1024-sample waves that both hold data, test data is 8202 bytes, AR is at 8911
                // and the save area starts at 8963.
                buffer = new byte[sdIndex + sd.saveLength(CMGDTestArgs.I32SN)];
                CMGDFileHeader.WriteFile(ref buffer, 0);
                loc.WriteMGDArgsLocation(ref buffer, ConstDefine.MGDFHI32HeaderLen);
                CMGDProjectMessage.WriteMGDProjectMessage(ref buffer, loc.I32PMIndex);
                CMGDTestArgs.WriteMGDTestArgs(ref buffer, loc.I32TAIndex);
                CMGDCHnArgs.WriteMGDCHnArgs(ref buffer, loc.I32CAIndex);
                CMGDTestData.WriteMGDTestData(ref buffer, loc.I32TDIndex, CMGDTestArgs.I32SN, CMGDTestArgs.I32SL);
                CMGDAnalyseResult.WriteMGDAnalyseResult(ref buffer, loc.I32ARIndex);
                sd.WriteMGDAnalyseSaveData(ref buffer, sdIndex, CMGDTestArgs.I32SN, mGDWavePara);
                // The kind now matches what the written flag gives on reopening, so a second save
                // takes the same path.
                MGDOpenFileType = OpenFileType.NewMGDAnalyseBasicNew;
            }
            else
            {
                OldMGDFile.SetAnalyseDataToOldSource(mGDWavePara);
                // SetAnalyseDataToOldSource sets version 3; the versions below make the reader take every tail back
                MGDOpenFileType = MGDOpenFileType == OpenFileType.NewMGDAnalyseBasieOldAddWave ? OpenFileType.NewMGDAnalyseBasieOldAddWave : OpenFileType.NewMGDAnalyseBasicOld;
                // Both 13 and 10 are in GetOpenFileType's lists, so the saved file reopens with
                // its analysis area read at the wave end.
                OldMGDFile.Int32FileVersion = MGDOpenFileType == OpenFileType.NewMGDAnalyseBasieOldAddWave ? 13 : 10;
                int end = OldWaveEnd();
                // The save area is appended right after the waves, which is where OpenFile reads
                // it for these kinds.
                buffer = new byte[end + sd.saveLength(OldMGDFile.I32SampleNumber)];
                OldMGDFile.WriteOldMaoGan(ref buffer, 0);
                sd.WriteMGDAnalyseSaveData(ref buffer, end, OldMGDFile.I32SampleNumber, mGDWavePara);
            }
            // The whole file is built in memory and written at once. The path may differ from
            // FileName, and FileName is left unchanged.
            File.WriteAllBytes(path, buffer);
        }

        public void CloseFile()
        {
            // Restores the state of a new object. OpenFile calls this only after the new file's
            // kind is known.
            IsOpen = false;
            MGDOpenFileType = OpenFileType.Error;
            FileName = string.Empty;
            CMGDFileHeader = new MGDFileHeader();
            CMGDArgsLocation = new MGDArgsLocation();
            CMGDProjectMessage = new MGDProjectMessage();
            CMGDTestArgs = new MGDTestArgs();
            CMGDCHnArgs = new MGDCHnArgs();
            CMGDTestData = new MGDTestData();
            CMGDAnalyseResult = new MGDAnalyseResult();
            CMGDAnalyseSaveData = new MGDAnalyseSaveData();
            OldMGDFile = new OldMGDFileFormat();
            OldMGDFileAnalyse = new OldMGDFileAnalyseFormat();
            BIsOldAnalyse = false;
        }

        /// <summary>Whether the file at path carries an analysis area (this object is left as it is).</summary>
        public bool IsFileAnalyse(string path)
        {
            // A separate object runs the test, so the file open in this object is not closed.
            CAppFile file = new CAppFile();
            file.OpenFile(path);
            // A file that can't be opened or recognised stays Error with no old analysis, so this
            // gives false. A version-3 file counts only when its old record is marked as analysed.
            return file.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicNew
                || file.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicOld
                || file.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasieOldAddWave
                || file.BIsOldAnalyse;
        }

        /// <summary>
        /// The kind of file from the marks the readers test: the old version at byte 0 with a wave
        /// area that fits, else the new-format location area with the sections in order inside the
        /// file and the analysis flag of the test arguments.
        /// </summary>
        private static OpenFileType GetOpenFileType(byte[] buffer)
        {
            // The old test runs first, so a buffer that passes both tests is read as old format.
            if (buffer.Length >= OldHeaderLen)
            {
                int sn = BitConverter.ToInt32(buffer, 50);
                int sl = BitConverter.ToInt32(buffer, 54);
                // The 4L makes the product long, so large counts can't overflow past the size
                // check. For example, 2 waves of 512 samples need at least 148 + 4096 = 4244
                // bytes.
                if (sn >= 0 && sl >= 0 && OldHeaderLen + 4L * sn * sl <= buffer.Length)
                {
                    // Any other version, such as 1 or 12, falls through to the new-format test.
                    switch (BitConverter.ToInt32(buffer, 0))
                    {
                        case 3:
                            return OpenFileType.OldMGDAnalyseBasicOld;
                        case 6:
                        case 8:
                        case 10:
                            return OpenFileType.NewMGDAnalyseBasicOld;
                        case 7:
                        case 9:
                        case 11:
                        case 13:
                            return OpenFileType.NewMGDAnalyseBasieOldAddWave;
                    }
                }
            }
            // The buffer needs room for the 40-byte header plus five 4-byte offsets.
            if (buffer.Length >= ConstDefine.MGDFHI32HeaderLen + 5 * 4)
            {
                MGDArgsLocation loc = new MGDArgsLocation();
                loc.ReadMDGArgsLocation(buffer, ConstDefine.MGDFHI32HeaderLen);
                // Each offset must leave room for the fixed length of the section before it, and
                // the analysis result must end inside the file. Test data varies in length, so it
                // only has to start before the result.
                if (loc.I32PMIndex >= ConstDefine.MGDFHI32HeaderLen + 5 * 4 && loc.I32TAIndex >= loc.I32PMIndex + ProjectMessageLength()
                    && loc.I32CAIndex >= loc.I32TAIndex + TestArgsLength() && loc.I32TDIndex >= loc.I32CAIndex + ChnArgsLength()
                    && loc.I32ARIndex > loc.I32TDIndex && (long)loc.I32ARIndex + AnalyseResultLength() <= buffer.Length)
                {
                    MGDTestArgs ta = new MGDTestArgs();
                    ta.ReadMGDTestArgs(buffer, loc.I32TAIndex);
                    // Any nonzero flag counts as analysed.
                    return ta.BAF != 0 ? OpenFileType.NewMGDAnalyseBasicNew : OpenFileType.NewMGD;
                }
            }
            return OpenFileType.Error;
        }

        private int OldWaveEnd()
        {
            // This is computed in int. For a file that GetOpenFileType accepted, the value is at
            // most the buffer length.
            return OldHeaderLen + 4 * OldMGDFile.I32SampleNumber * OldMGDFile.I32SampleLength;
        }

        private static int ProjectMessageLength()
        {
            // 4 + 4 × 100 + 11 + 9 + 100 + 20 = 544 bytes.
            return ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen
                + ConstDefine.MGDPMSTRMGLocationLen + ConstDefine.MGDPMSTRTestDateLen + ConstDefine.MGDPMSTRTestTimeLen + ConstDefine.MGDPMSTRMEMOLen + ConstDefine.MGDPMSTREQNUMLen;
        }

        private static int TestArgsLength()
        {
            // Thirteen 4-byte fields, two 1-byte modes, four more 4-byte fields, the 11-byte grout
            // date, three 4-byte fields and one further byte make 94 bytes.
            return ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen
                + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen
                + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen
                + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen
                + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen + ConstDefine.MGDTAI32HoleDiameterLen + ConstDefine.MGDTASTRGroutDateLen
                + ConstDefine.MGDTAI32GroutingMaterialLen + ConstDefine.MGDTAI32MortarMarkingLen + ConstDefine.MGDTAI32SurRockGradeLen + 1;
        }

        private static int ChnArgsLength()
        {
            // 4 + 1 + 1 + 4, plus one further byte, makes 11 bytes.
            return ConstDefine.MGDCHAI32MGDCHAFixIdLen + ConstDefine.MGDCHABChnFlagLen + ConstDefine.MGDCHABSensorTypeLen + ConstDefine.MGDCHAFSenCoefficientLen + 1;
        }

        /// <summary>Fixed part plus each wave, and the byte the reader skips after a wave with data.</summary>
        private int TestDataLength()
        {
            // Starts with the 8-byte fixed part.
            int len = ConstDefine.MGDTDI32MGDTDFixIdLen + ConstDefine.MGDTDSTRHammerNumLen;
            for (int ii = 0; ii < CMGDTestArgs.I32SN; ii++)
            {
                len += CMGDTestArgs.I32SL * ConstDefine.MGDTDFAData;
                // LFAD must hold at least I32SN waves. For example, two 1024-sample waves, the
                // second all zeros, give 8 + 4097 + 4096 = 8201 bytes.
                if (Array.Exists(CMGDTestData.LFAD[ii], x => x != 0))
                {
                    len += 1;
                }
            }
            return len;
        }

        private static int AnalyseResultLength()
        {
            // Eleven 4-byte fields plus 8 more bytes make 52, the distance from the result's
            // offset to the analysis area.
            return ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen
                + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen + ConstDefine.MGDARFDefectLocationLen + ConstDefine.MGDARI32WaveSpeedLen
                + ConstDefine.MGDARI32LowPassFilterLen + ConstDefine.MGDARI32HighPassFilterLen + ConstDefine.MGDARI32RefinementIndexLen + 2 * 4;
        }
    }
}
