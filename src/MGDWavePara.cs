/*
 * Holds one MGD file's waves and per-wave analysis state in parallel lists of MaxWaveSlot entries.
 * Slot 0 is the average wave and slots 1..WaveChnNumber are the channels. The constructor and
 * SetValue both start from InitChannelList, so every list has all its slots before anything
 * indexes it. SetValue takes samples and parameters from a CAppFile, then overlays any saved
 * analysis (SetAnalyseSaveData for new-format records, SetOldAnalyseData for old ones), then
 * rebuilds the drawn waves. SetFixArgs and ApplyMessage later push panel values out to the
 * per-wave records, and CanDeleteAnalyseMessage keeps every defect on a single wave.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace OBROVIA
{
    /// <summary>
    /// The open file's waves and analysis state (App.MGDWaveParaMsg; one per file in the report
    /// lists). Index 0 of every per-channel list is the average wave, then the channels.
    /// SetValue fills it from a CAppFile; CAppFile.SaveFile writes it back. Loading touches the
    /// ProjectMessagePara fields, not its properties, whose setters act on App.MGDWaveParaMsg.
    /// </summary>
    public partial class MGDWavePara
    {
        /// <summary>The average wave plus at most 15 channels (SetAverageWave, 16-entry save arrays).</summary>
        public const int MaxWaveSlot = 16;

        /// <summary>
        /// The panel's record. SetValue loads the file's parameters into it and then gives it the
        /// selected wave's lengths, speeds, filters and gain. SetFixArgs and ApplyMessage copy its
        /// values back out to the wave records.
        /// </summary>
        public ProjectMessagePara CProjectMessagePara = new ProjectMessagePara();
        /// <summary>
        /// Set from the file by SetValue, and 0 for an unreadable file. Per-wave loops run
        /// 0..WaveChnNumber over lists of MaxWaveSlot entries, so it has to stay below MaxWaveSlot.
        /// </summary>
        public int WaveChnNumber = 0;                  // 通道(锤击)数
        public int WaveDataNumber = 0;                 // 每道采样点数
        /// <summary>
        /// The wave whose record the panel shows, with 0 for the average. A saved analysis restores
        /// it, and SetValue otherwise resets it to 0.
        /// </summary>
        public int Int32CurrentSelectWave = 0;
        /// <summary>
        /// Read from the channel arguments of a new-format file or from the header of an old one.
        /// The Excel wave export receives it together with the drawn waves.
        /// </summary>
        public float FSenCoefficient = 0;

        /// <summary>The file's own samples (0 = average of the channels); never processed.</summary>
        public List<float[]> LFMGDSourceData = new List<float[]>();
        /// <summary>The drawn waves: LFMGDSourceData with the recorded processing applied.</summary>
        public List<float[]> LFMGDDrawData = new List<float[]>();
        /// <summary>Per-channel lengths, speeds, filters and gain (their m_ fields).</summary>
        public List<ProjectMessagePara> LCWaveMessage = new List<ProjectMessagePara>();

        /// <summary>
        /// Per-wave sample marks, all 0 until a saved analysis restores them.
        /// </summary>
        public List<int> LInt32GanTou = new List<int>();
        public List<int> LInt32GanFree = new List<int>();
        public List<int> LInt32GanTail = new List<int>();
        /// <summary>
        /// Per-wave integral index. Every slot starts at SourceIntegralIndex, and old-based
        /// analysis files put it back there.
        /// </summary>
        public List<int> LInt32IntegralIndex = new List<int>();
        public List<LookMode> ELookMode = new List<LookMode>();
        /// <summary>
        /// Per-wave zoom level in 1..8, matching the eight amplification menu items; every slot
        /// starts at 4.
        /// </summary>
        public List<int> ZoomRateList = new List<int>();
        /// <summary>
        /// Per-wave counts restored from a saved analysis. Files of the old-based analysis types
        /// set them back to 0 in SetValue.
        /// </summary>
        public List<int> LeftDataCount = new List<int>();
        public List<int> RightDataCount = new List<int>();
        public List<int> UpOrDownCount = new List<int>();
        public List<int> IsWaveReserve = new List<int>();
        public List<int> IsCalFilter = new List<int>();
        /// <summary>
        /// Per-wave flag for picking the rotation position by clicking on the wave. WaveRoaPosition
        /// holds the chosen position and stays RoaPositionUnset until one is picked; the rotation
        /// commands refuse to run while it is unset.
        /// </summary>
        public List<bool> BIsWaveRoPosition = new List<bool>();
        public List<int> WaveRoaPosition = new List<int>();
        public List<int> Int32IsUporDownSide = new List<int>();
        /// <summary>
        /// Marks a slot whose drawn wave is a pasted one. SetAnalyseSaveData sets it together with
        /// the pasted samples.
        /// </summary>
        public List<bool> LBIsPaste = new List<bool>();
        public List<bool> LBIsEditWaveEnergy = new List<bool>();
        /// <summary>
        /// Energy windows per wave, with both ends at -1 until set. A saved analysis restores them
        /// for its selected wave only.
        /// </summary>
        public List<int> Int32InsertWaveEnergyStart = new List<int>();
        public List<int> Int32InsertWaveEnergyEnd = new List<int>();
        public List<int> Int32TotalWaveEnergyStart = new List<int>();
        public List<int> Int32TotalWaveEnergyEnd = new List<int>();
        /// <summary>
        /// One list per slot, emptied on every load. A saved analysis appends its entries for all
        /// MaxWaveSlot slots.
        /// </summary>
        public List<List<int>> WaveLetDealType = new List<List<int>>();
        public List<List<int>> WaveLetDealValve = new List<List<int>>();
        public List<List<int>> WaveLetDealRank = new List<List<int>>();
        /// <summary>Channel i+1 is in the average wave (one entry per channel).</summary>
        public List<bool> LBISSelectForAverage = new List<bool>();

        /// <summary>
        /// The marked defects. They all belong to the one wave in Int32Chn (see
        /// CanDeleteAnalyseMessage).
        /// </summary>
        public DefectDefine STDefectDefine = new DefectDefine(0);
        public FillMode EFillMode = FillMode.Nofill;
        public AnalyseWaveType EAnalyseWaveType = AnalyseWaveType.Spectrum;

        /// <summary>
        /// SetValue ends with this false. The main window's ConfirmSaveChanges offers to save only
        /// while it is true.
        /// </summary>
        public bool BIsDeal = false;                   // 有未保存的修改
        public bool BIsSwitchChn = false;
        public bool BIsFixArgsAnalysis = false;
        public bool BLsSetOpenFileValue = false;       // SetValue 进行中
        public bool IsReportMode = false;
        public int Int32SwitchMode = 0;
        public int Int32DegreeCompactionCal = 0;

        // 截取
        public int I32ExpoortTotalLength = 0;
        /// <summary>
        /// Together with I32ExpoortTotalLength these form the export window. InitChannelList zeroes
        /// all three, and a saved analysis restores them.
        /// </summary>
        public int I32EportViewLength = 0;
        public int I32ExportOffset = 0;

        public MGDWavePara()
        {
            // Gives every per-wave list its MaxWaveSlot slots, so a record can be indexed before
            // any file is loaded.
            InitChannelList();
        }

        /// <summary>
        /// Empties every per-wave list and refills it with MaxWaveSlot default entries, so nothing
        /// from the previous file carries over. LCWaveMessage gets new objects rather than reset
        /// ones.
        /// </summary>
        private void InitChannelList()
        {
            LCWaveMessage.Clear();
            LInt32GanTou.Clear();
            LInt32GanFree.Clear();
            LInt32GanTail.Clear();
            LInt32IntegralIndex.Clear();
            ELookMode.Clear();
            ZoomRateList.Clear();
            LeftDataCount.Clear();
            RightDataCount.Clear();
            UpOrDownCount.Clear();
            IsWaveReserve.Clear();
            IsCalFilter.Clear();
            BIsWaveRoPosition.Clear();
            WaveRoaPosition.Clear();
            Int32IsUporDownSide.Clear();
            LBIsPaste.Clear();
            LBIsEditWaveEnergy.Clear();
            Int32InsertWaveEnergyStart.Clear();
            Int32InsertWaveEnergyEnd.Clear();
            Int32TotalWaveEnergyStart.Clear();
            Int32TotalWaveEnergyEnd.Clear();
            WaveLetDealType.Clear();
            WaveLetDealValve.Clear();
            WaveLetDealRank.Clear();
            _PasteBase.Clear();
            _PasteIntegral.Clear();
            // Each slot gets its own wavelet lists. Sharing one list between slots would make an
            // edit on one wave appear on all of them.
            for (int ii = 0; ii < MaxWaveSlot; ii++)
            {
                LCWaveMessage.Add(new ProjectMessagePara());
                LInt32GanTou.Add(0);
                LInt32GanFree.Add(0);
                LInt32GanTail.Add(0);
                LInt32IntegralIndex.Add(SourceIntegralIndex);
                ELookMode.Add(LookMode.Time);
                ZoomRateList.Add(4);                   // ×1
                LeftDataCount.Add(0);
                RightDataCount.Add(0);
                UpOrDownCount.Add(0);
                IsWaveReserve.Add(0);
                IsCalFilter.Add(0);
                BIsWaveRoPosition.Add(false);
                WaveRoaPosition.Add(RoaPositionUnset);
                Int32IsUporDownSide.Add(0);
                LBIsPaste.Add(false);
                LBIsEditWaveEnergy.Add(false);
                Int32InsertWaveEnergyStart.Add(-1);
                Int32InsertWaveEnergyEnd.Add(-1);
                Int32TotalWaveEnergyStart.Add(-1);
                Int32TotalWaveEnergyEnd.Add(-1);
                WaveLetDealType.Add(new List<int>());
                WaveLetDealValve.Add(new List<int>());
                WaveLetDealRank.Add(new List<int>());
            }
            // The defects and the export window also start over, and the defect channel goes back
            // to the average wave.
            STDefectDefine.ClearDefect();
            STDefectDefine.Int32Chn = 0;
            I32ExpoortTotalLength = 0;
            I32EportViewLength = 0;
            I32ExportOffset = 0;
        }

        /// <summary>
        /// Fills the record from an opened file: its samples into LFMGDSourceData, its parameters,
        /// then the saved analysis state if the file carries one, and rebuilds the drawn waves.
        /// bCalAnalyse also computes the analysis views' data (left out for report lists).
        /// </summary>
        public void SetValue(CAppFile appFile, bool bCalAnalyse)
        {
            BLsSetOpenFileValue = true;
            ProjectMessagePara p = CProjectMessagePara;
            OpenFileType type = appFile.MGDOpenFileType;
            // Stays empty for an Error file. Both counts are then 0, so no sample is ever read
            // from it.
            List<float[]> waves = new List<float[]>();
            // what only an analysis area holds starts empty for each file
            p.m_UnitID = string.Empty;
            p.m_ReportDate = string.Empty;
            p.m_TestDate = string.Empty;
            p.m_ContractSection = string.Empty;
            p.m_InspectionSite = string.Empty;
            p.m_ConstructionUnit = string.Empty;
            p.m_SupervisionUnit = string.Empty;
            p.m_TestUnit = string.Empty;
            p.m_TestPeople = string.Empty;
            p.m_MachineID = string.Empty;
            p.m_STRCompleteState = string.Empty;
            p.m_InstrumentModel = 0;
            p.m_DesignFullness = 0;
            p.m_I32LengthJudgment = 0;
            p.m_I32FullnessJudge = 0;
            p.m_I32MaoGuGrade = 0;
            // Measured fullness starts at 100 rather than 0 when no analysis area sets it.
            p.m_MeasuredFullness = 100;
            // New-format files keep the test arguments, the project texts and the channel
            // arguments in separate blocks.
            if (type == OpenFileType.NewMGD || type == OpenFileType.NewMGDAnalyseBasicNew)
            {
                MGDTestArgs ta = appFile.CMGDTestArgs;
                MGDProjectMessage pm = appFile.CMGDProjectMessage;
                waves = appFile.CMGDTestData.LFAD;
                WaveChnNumber = ta.I32SN;
                WaveDataNumber = ta.I32SL;
                p.m_EngineName = pm.STRPN;
                p.m_ProjectName = pm.STRIN;
                p.m_MaoGanID = pm.STRMGID;
                p.m_MaoGanLocation = pm.STRMGL;
                p.m_TestDate = pm.STRTD;
                p.m_STRMemo = pm.STRMEMO;
                p.m_MachineID = pm.STREQNUM;
                p.m_GroutingDate = ta.STRGD;
                SetWaveArgs(p, ta.FPL, ta.FEL, ta.I32GTWS, ta.I32GXWS, ta.I32HPF, ta.I32LPF);
                p.m_I32MaoGanDiameter = ta.I32MGD;
                p.m_I32MaoGanType = ta.I32MGT;
                p.m_I32GroutingMaterial = ta.I32GM;
                p.m_I32MortarMarking = ta.I32MM;
                p.m_I32SurRockGrade = ta.I32SRG;
                p.FSampleInterval = ta.FSI;
                p.I32DelayPoint = ta.I32DP;
                p.Int32SensorType = appFile.CMGDCHnArgs.BST;
                p.Int32IntegralOrNot = appFile.CMGDCHnArgs.BION;
                FSenCoefficient = appFile.CMGDCHnArgs.FSC;
            }
            else if (type != OpenFileType.Error)
            {
                // Every other readable type, the old-based analysis types included, takes its
                // waves and parameters from the old-format header.
                OldMGDFileFormat of = appFile.OldMGDFile;
                waves = of.WaveData;
                WaveChnNumber = of.I32SampleNumber;
                WaveDataNumber = of.I32SampleLength;
                p.m_EngineName = of.STRProjectName;
                p.m_ProjectName = of.STRItemName;
                // The ID is the file name without its extension, so a path ending in A12.MGD gives
                // A12.
                p.m_MaoGanID = Path.GetFileNameWithoutExtension(appFile.FileName);
                p.m_MaoGanLocation = of.STRMaoGanLocation;
                p.m_STRMemo = of.STRMEMO;
                // STRGroutDate holds epoch seconds of UTC+8 wall time (ShareElement.GetMilliSeconds)
                p.m_GroutingDate = new DateTime(1970, 1, 1).AddSeconds(of.STRGroutDate + 3600 * 8).ToString("yyyy-MM-dd");
                SetWaveArgs(p, of.FPresetLength, of.FExposedLength, of.I32GanTiWaveSpeed, of.I32GanXiWaveSpeed, of.I32HighPassFilter, of.I32LowPassFilter);
                p.m_I32MaoGanDiameter = of.I32MaoGanDiameter;
                p.m_I32MaoGanType = of.I32MaoGanType;
                p.m_I32GroutingMaterial = of.I32GroutingMaterial;
                p.m_I32MortarMarking = of.I32MortarMarking;
                p.m_I32SurRockGrade = of.I32SurRockGrade;
                p.FSampleInterval = of.FSampleInterval;
                p.I32DelayPoint = of.I32DelayPoints;
                p.Int32SensorType = of.I32SensorType;
                p.Int32IntegralOrNot = of.I32IntegralOrNot;
                FSenCoefficient = of.FSenCoefficient;
            }
            else
            {
                WaveChnNumber = 0;
                WaveDataNumber = 0;
            }

            // The reset happens only here, after the branches above have set WaveChnNumber. Each
            // load must start from fresh per-wave lists and a new set of LCWaveMessage objects
            // before they are filled.
            InitChannelList();
            Int32CurrentSelectWave = 0;
            LBISSelectForAverage.Clear();
            LFMGDSourceData.Clear();
            LFMGDDrawData.Clear();
            // Each sample is divided by the channel count before it is added. For example, three
            // channels with 3, 6 and 9 at one point give 1 + 2 + 3 = 6. With no channels the array
            // stays all zeros.
            float[] avg = new float[WaveDataNumber];
            for (int ii = 0; ii < WaveChnNumber; ii++)
            {
                for (int jj = 0; jj < WaveDataNumber; jj++)
                {
                    avg[jj] += waves[ii][jj] / WaveChnNumber;
                }
            }
            LFMGDSourceData.Add(avg);
            for (int ii = 0; ii < WaveChnNumber; ii++)
            {
                // Clones keep the record's sources apart from appFile's arrays, so later edits to
                // one don't reach the other.
                LFMGDSourceData.Add((float[])waves[ii].Clone());
                LBISSelectForAverage.Add(true);
            }
            // The bound <= covers the average plus every channel. Each drawn wave starts as a copy
            // of its source, and each wave record starts with the file's lengths, speeds and
            // filters.
            for (int ii = 0; ii <= WaveChnNumber; ii++)
            {
                LFMGDDrawData.Add((float[])LFMGDSourceData[ii].Clone());
                CopyWaveArgs(p, LCWaveMessage[ii]);
            }

            // Only the three analysis-bearing new-format types carry an MGDAnalyseSaveData. Its
            // values override the per-wave defaults set above.
            if (type == OpenFileType.NewMGDAnalyseBasicNew || type == OpenFileType.NewMGDAnalyseBasicOld || type == OpenFileType.NewMGDAnalyseBasieOldAddWave)
            {
                SetAnalyseSaveData(appFile.CMGDAnalyseSaveData);
            }
            if (type == OpenFileType.NewMGDAnalyseBasicOld || type == OpenFileType.NewMGDAnalyseBasieOldAddWave)
            {
                // old-based files hold the drawn waves (SetAnalyseDataToOldSource): apply nothing again
                for (int ii = 0; ii < MaxWaveSlot; ii++)
                {
                    LeftDataCount[ii] = 0;
                    RightDataCount[ii] = 0;
                    UpOrDownCount[ii] = 0;
                    IsWaveReserve[ii] = 0;
                    IsCalFilter[ii] = 0;
                    Int32IsUporDownSide[ii] = 0;
                    LCWaveMessage[ii].m_ExponentialAmplification = 0;
                    LInt32IntegralIndex[ii] = SourceIntegralIndex;
                    WaveLetDealType[ii].Clear();
                    WaveLetDealValve[ii].Clear();
                    WaveLetDealRank[ii].Clear();
                }
            }
            else if (type == OpenFileType.OldMGDAnalyseBasicOld && appFile.BIsOldAnalyse)
            {
                SetOldAnalyseData(appFile.OldMGDFileAnalyse);
            }
            // a date the file does not hold (the reports parse both): the report is made today, the test was on the file's last write
            if (p.m_ReportDate.Length == 0)
            {
                p.m_ReportDate = DateTime.Now.ToString("yyyy-MM-dd");
            }
            if (p.m_TestDate.Length == 0)
            {
                p.m_TestDate = File.GetLastWriteTime(appFile.FileName).ToString("yyyy-MM-dd");
            }
            // The panel now shows the selected wave's own values, which the saved analysis may
            // have changed, for example a selected channel 2 with its own filters.
            CopyWaveArgs(LCWaveMessage[Int32CurrentSelectWave], p);

            // The drawn waves are rebuilt only after all state is in place, because the pasted
            // waves and counts set above feed into them.
            ReDealAllWave();
            // Report lists pass false here and skip the data of the analysis views.
            if (bCalAnalyse)
            {
                CalSpectrumData();
                CalPhaseData();
                CalReflectionExtraction();
                CalNumericalSimulation();
            }
            p.OnPropertyChanged(string.Empty);        // every bound value changed
            // Cleared last, so the freshly loaded file counts as unchanged; BIsSwitchChn is
            // cleared along with it.
            BIsDeal = false;
            BIsSwitchChn = false;
            BLsSetOpenFileValue = false;
        }

        /// <summary>
        /// Writes the six wave arguments into p. The measured length starts equal to the preset
        /// length, and the gain starts at 0.
        /// </summary>
        private static void SetWaveArgs(ProjectMessagePara p, float preset, float exposed, int ganTi, int ganXi, int highPass, int lowPass)
        {
            p.m_FPresetLength = preset;
            p.m_FMeasureLength = preset;
            p.m_FExposedLength = exposed;
            p.m_I32GanTiWaveSpeed = ganTi;
            p.m_I32GanXiWaveSpeed = ganXi;
            p.m_I32HighPassFilter = highPass;
            p.m_I32LowPassFilter = lowPass;
            p.m_ExponentialAmplification = 0;
        }

        /// <summary>
        /// Copies src's wave arguments to dst. The measured length and gain are written again after
        /// SetWaveArgs, which would otherwise leave dst with the preset length and no gain.
        /// </summary>
        private static void CopyWaveArgs(ProjectMessagePara src, ProjectMessagePara dst)
        {
            SetWaveArgs(dst, src.m_FPresetLength, src.m_FExposedLength, src.m_I32GanTiWaveSpeed, src.m_I32GanXiWaveSpeed, src.m_I32HighPassFilter, src.m_I32LowPassFilter);
            dst.m_FMeasureLength = src.m_FMeasureLength;
            dst.m_ExponentialAmplification = src.m_ExponentialAmplification;
        }

        /// <summary>The state MGDAnalyseSaveData.GetValue stored, back into the record.</summary>
        private void SetAnalyseSaveData(MGDAnalyseSaveData sd)
        {
            // The per-channel arrays are read for the average and the loaded channels only; slots
            // past WaveChnNumber keep their defaults.
            for (int ii = 0; ii <= WaveChnNumber; ii++)
            {
                LeftDataCount[ii] = sd.m_LeftMovePoint[ii];
                RightDataCount[ii] = sd.m_RightMovePoint[ii];
                IsCalFilter[ii] = sd.m_IsCalFilter[ii];
                UpOrDownCount[ii] = sd.m_WaveUpDownCount[ii];
                IsWaveReserve[ii] = sd.m_WaveReversal[ii];
                LInt32IntegralIndex[ii] = sd.m_IntegralCount[ii];
                LInt32GanTou[ii] = sd.m_HeadIndex[ii];
                LInt32GanFree[ii] = sd.m_FreeIndex[ii];
                LInt32GanTail[ii] = sd.m_TailIndex[ii];
                ProjectMessagePara w = LCWaveMessage[ii];
                w.m_I32HighPassFilter = sd.m_HighFilter[ii];
                w.m_I32LowPassFilter = sd.m_lowFilter[ii];
                w.m_ExponentialAmplification = sd.m_ExponentialAmplification[ii];
                w.m_I32GanTiWaveSpeed = sd.m_I32GanTiWaveSpeed[ii];
                w.m_I32GanXiWaveSpeed = sd.m_I32GanXiWaveSpeed[ii];
                w.m_FPresetLength = sd.m_FPresetLength[ii];
                w.m_FMeasureLength = sd.m_FMeasureLength[ii];
                w.m_FExposedLength = sd.m_FExposedLength[ii];
            }
            // A stored value of 0 or less keeps the current WaveMovePre.
            if (sd.m_WaveMovePre > 0)
            {
                WaveMovePre = sd.m_WaveMovePre;
            }
            STDefectDefine.Int32Chn = sd.m_DefectChn;
            // For example, the ranges (10,20), (5,5) and (30,40) set DefectNumber to 1 and then to
            // 3. The count ends one past the last range with different ends, so the equal range in
            // between is counted too.
            for (int ii = 0; ii < STDefectDefine.DefectMax; ii++)
            {
                // Each defect takes two entries of m_DefectIndex, start then end, so defect 1
                // reads entries 2 and 3.
                STDefectDefine.Int32StartPoint[ii] = sd.m_DefectIndex[2 * ii];
                STDefectDefine.Int32EndPoint[ii] = sd.m_DefectIndex[2 * ii + 1];
                STDefectDefine.defectType[ii] = (DefectType)sd.m_defectType[ii];
                STDefectDefine.defectSeverity[ii] = (DefectSeverity)sd.m_defectdu[ii];
                // the count is not stored: a defect is a range with two different ends
                if (sd.m_DefectIndex[2 * ii] != sd.m_DefectIndex[2 * ii + 1])
                {
                    STDefectDefine.DefectNumber = ii + 1;
                }
            }
            // These values are kept for all MaxWaveSlot slots, not only for the loaded channels.
            for (int ii = 0; ii < MaxWaveSlot; ii++)
            {
                WaveRoaPosition[ii] = sd.m_WaveRoaPosition[ii];
                Int32IsUporDownSide[ii] = sd.m_Int32IsUporDownSide[ii];
                // AddRange appends to the lists that InitChannelList emptied.
                WaveLetDealType[ii].AddRange(sd.m_WaveLetDealType[ii]);
                WaveLetDealValve[ii].AddRange(sd.m_WaveLetDealValve[ii]);
                WaveLetDealRank[ii].AddRange(sd.m_WaveLetDealRank[ii]);
            }

            ProjectMessagePara p = CProjectMessagePara;
            // Trim with the NUL character strips the NUL padding at both ends of the stored texts;
            // for example, A1 followed by two NULs becomes A1.
            p.m_UnitID = sd.m_UnitID.Trim('\0');
            p.m_ProjectName = sd.m_ProjectName.Trim('\0');
            p.m_MaoGanLocation = sd.m_MaoGanLocation.Trim('\0');
            p.m_MaoGanID = sd.m_MaoGanID.Trim('\0');
            p.m_GroutingDate = sd.m_GroutingDate.Trim('\0');
            p.m_TestDate = sd.m_TestDate.Trim('\0');
            p.m_ReportDate = sd.m_ReportDate.Trim('\0');
            p.m_EngineName = sd.m_EngineName.Trim('\0');
            p.m_ContractSection = sd.m_ContractSection.Trim('\0');
            p.m_InspectionSite = sd.m_InspectionSite.Trim('\0');
            p.m_ConstructionUnit = sd.m_ConstructionUnit.Trim('\0');
            p.m_SupervisionUnit = sd.m_SupervisionUnit.Trim('\0');
            p.m_TestUnit = sd.m_TestUnit.Trim('\0');
            p.m_TestPeople = sd.m_TestPeople.Trim('\0');
            p.m_MachineID = sd.m_MachineID.Trim('\0');
            p.m_STRCompleteState = sd.m_STRCompleteState.Trim('\0');
            p.m_STRMemo = sd.m_STRMemo.Trim('\0');
            p.m_InstrumentModel = sd.m_I32InstrumentModel;
            p.m_I32MaoGanDiameter = sd.m_I32MaoGanDiameter;
            p.m_DesignFullness = sd.m_DesignFullness;
            p.m_MeasuredFullness = sd.m_MeasuredFullness;
            p.m_I32StandradSelect = sd.m_I32StandradSelect;
            p.m_I32MaoGanType = sd.m_I32MaoGanType;
            p.m_I32LengthJudgment = sd.m_I32LengthJudgment;
            p.m_I32FullnessJudge = sd.m_I32FullnessJudge;
            p.m_I32GroutingMaterial = sd.m_I32GroutingMaterial;
            p.m_I32MortarMarking = sd.m_I32MortarMarking;
            p.m_I32SurRockGrade = sd.m_I32SurRockGrade;
            p.m_I32MaoGuGrade = sd.m_I32MaoGuGrade;

            // The energy windows are restored for the saved selected wave alone, and the other
            // slots keep -1.
            Int32CurrentSelectWave = sd.m_SelectChn;
            Int32InsertWaveEnergyStart[sd.m_SelectChn] = sd._Int32InsertWaveEnergyStart;
            Int32InsertWaveEnergyEnd[sd.m_SelectChn] = sd._Int32InsertWaveEnergyEnd;
            Int32TotalWaveEnergyStart[sd.m_SelectChn] = sd._Int32TotalWaveEnergyStart;
            Int32TotalWaveEnergyEnd[sd.m_SelectChn] = sd._Int32TotalWaveEnergyEnd;
            I32ExpoortTotalLength = sd._I32ExpoortTotalLength;
            I32EportViewLength = sd._I32EportViewLength;
            I32ExportOffset = sd._I32ExportOffset;
            // The loop is bounded by both counts, so a record listing more or fewer channels than
            // the file neither overruns nor fails. A nonzero entry puts the channel in the
            // average.
            for (int ii = 0; ii < sd._AvgCalCHn.Count && ii < LBISSelectForAverage.Count; ii++)
            {
                LBISSelectForAverage[ii] = sd._AvgCalCHn[ii] != 0;
            }
            // a pasted wave is kept in LFMGDDrawData; ReDealAllWave takes it as the channel's samples
            for (int ii = 0; ii < sd.PasteWaveCount; ii++)
            {
                // The saved samples replace that slot's drawn wave, and LBIsPaste marks the slot.
                LBIsPaste[sd.PasteWaveIndex[ii]] = true;
                LFMGDDrawData[sd.PasteWaveIndex[ii]] = sd.PasteWaveData[ii];
            }
        }

        /// <summary>The old-format analysis record: marks, speeds, filters, lengths, defects.</summary>
        private void SetOldAnalyseData(OldMGDFileAnalyseFormat oa)
        {
            ProjectMessagePara p = CProjectMessagePara;
            p.m_MaoGanID = oa.m_StrBoltNum;
            p.m_ProjectName = oa.m_StrItemName;
            p.m_UnitID = oa.m_StrUnit;
            p.m_TestDate = oa.m_StrTestData;
            p.m_MaoGanLocation = oa.m_StrBoltPosition;
            p.m_GroutingDate = oa.m_StrConstructionDate;
            p.m_STRMemo = oa.m_StrRemark;
            p.m_I32MaoGanType = oa.m_IBoltType;
            p.m_I32LengthJudgment = oa.m_IJudgeLen;
            p.m_I32FullnessJudge = oa.m_IJudeMidu;
            p.m_I32GroutingMaterial = oa.m_IGroutMaterial;
            p.m_I32MortarMarking = oa.m_IMortarNum;
            p.m_I32SurRockGrade = oa.m_ISurroundLevel;
            // The loop is bounded by both counts. This format keeps the three lengths once per
            // file, so every wave gets the same lengths.
            for (int ii = 0; ii <= WaveChnNumber && ii < oa.m_LWaveData.Count; ii++)
            {
                WaveData wd = oa.m_LWaveData[ii];
                LInt32GanTou[ii] = wd.m_IStickHead;
                LInt32GanFree[ii] = wd.m_IStickFree;
                LInt32GanTail[ii] = wd.m_IStickEnd;
                ProjectMessagePara w = LCWaveMessage[ii];
                w.m_I32HighPassFilter = wd.m_IHightPass;
                w.m_I32LowPassFilter = wd.m_ILowPass;
                w.m_ExponentialAmplification = wd.m_IIndexEnalarge;
                w.m_I32GanTiWaveSpeed = wd.m_IVFree;
                w.m_I32GanXiWaveSpeed = wd.m_IVInside;
                w.m_FPresetLength = oa.m_FPreGanLength;
                w.m_FMeasureLength = oa.m_FMeasureGanLength;
                w.m_FExposedLength = oa.m_FExposeLength;
            }
            for (int ii = 0; ii < LBISSelectForAverage.Count && ii < oa.m_ABAveragetSource.Length; ii++)
            {
                LBISSelectForAverage[ii] = oa.m_ABAveragetSource[ii];
            }
            // The analysed wave becomes both the selected wave and the wave that owns the defects.
            Int32CurrentSelectWave = oa.m_IAnalysisWave;
            STDefectDefine.Int32Chn = oa.m_IAnalysisWave;
            // Defects beyond DefectMax are dropped.
            STDefectDefine.DefectNumber = Math.Min(oa.stDefects.Count, STDefectDefine.DefectMax);
            for (int ii = 0; ii < STDefectDefine.DefectNumber; ii++)
            {
                STDefectDefine.Int32StartPoint[ii] = oa.stDefects[ii].nPosFrom;
                STDefectDefine.Int32EndPoint[ii] = oa.stDefects[ii].nPosTo;
                STDefectDefine.defectType[ii] = (DefectType)oa.stDefects[ii].nType;
                STDefectDefine.defectSeverity[ii] = (DefectSeverity)oa.stDefects[ii].nDegree;
            }
        }

        /// <summary>
        /// 固定参数分析: each flagged value of the fixed-parameter dialog replaces the opened file's
        /// own, in the panel's record and, for the lengths and wave speeds, in every wave.
        /// </summary>
        public void SetFixArgs(FixArgs fix)
        {
            ProjectMessagePara p = CProjectMessagePara;
            // GetRange returns a new list holding the same record objects. Adding p to it leaves
            // LCWaveMessage unchanged, while every write below still reaches the wave records.
            // With 3 channels, for example, it holds slots 0..3 plus p.
            List<ProjectMessagePara> records = LCWaveMessage.GetRange(0, WaveChnNumber + 1);
            records.Add(p);
            foreach (ProjectMessagePara w in records)
            {
                if (fix.BIsFixPreGanLength)
                {
                    w.m_FPresetLength = fix.FPresetLength;
                }
                if (fix.BIsFixMeasureLength)
                {
                    w.m_FMeasureLength = fix.FMeasureLength;
                }
                if (fix.BIsFixGanTiWaveSpeed)
                {
                    w.m_I32GanTiWaveSpeed = fix.I32GanTiWaveSpeed;
                }
                if (fix.BIsFixGanXiWaveSpeed)
                {
                    w.m_I32GanXiWaveSpeed = fix.I32GanXiWaveSpeed;
                }
                if (fix.BIsFixExposeLength)
                {
                    w.m_FExposedLength = fix.FExposedLength;
                }
            }
            // Diameter and the two fullness values exist only in the panel record.
            if (fix.BIsFixMaoGanDiameter)
            {
                p.m_I32MaoGanDiameter = fix.I32MaoGanDiameter;
            }
            if (fix.BIsFixDesignCompactness)
            {
                p.m_DesignFullness = fix.DesignFullness;
            }
            if (fix.BIsFixMeasureCompactness)
            {
                p.m_MeasuredFullness = fix.MeasuredFullness;
            }
            p.OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// 应用工程属性修改: copies the shown lengths, speeds, filters and gain to the selected wave
        /// (1), to every wave of this file (2), or also to every other file of the open project
        /// folder, which are saved (3).
        /// </summary>
        public void ApplyMessage(int type)
        {
            // Type 1 reaches only the selected wave; types 2 and 3 reach slots 0..WaveChnNumber.
            if (type == 1)
            {
                CopyWaveArgs(CProjectMessagePara, LCWaveMessage[Int32CurrentSelectWave]);
            }
            else
            {
                for (int ii = 0; ii <= WaveChnNumber; ii++)
                {
                    CopyWaveArgs(CProjectMessagePara, LCWaveMessage[ii]);
                }
            }
            // The drawn waves are rebuilt with the new filters and gain, and the change counts as
            // unsaved.
            ReDealAllWave();
            BIsDeal = true;
            // FileOpenDocumentIndex is 1-based, and 0 means no folder is open, in which case type
            // 3 acts on this file alone.
            if (type == 3 && App.FileProject.FileOpenDocumentIndex > 0)
            {
                int doc = App.FileProject.FileOpenDocumentIndex - 1;
                foreach (string name in App.FileProject.FilePath[doc])
                {
                    string path = Path.Combine(App.FileProject.FileDocumentPath[doc], name);
                    // The open file is skipped, compared as a full path ignoring case; its changes
                    // stay unsaved in this record.
                    if (string.Compare(path, App.FileProject.OpenFile, true) == 0)
                    {
                        continue;
                    }
                    CAppFile file = new CAppFile();
                    if (!file.OpenFile(path))
                    {
                        continue;
                    }
                    // Each other file is loaded without the analysis data and given the panel
                    // values in its own panel record. Type 2 then spreads them to all its waves
                    // without recursing into the folder, and the file is written back.
                    MGDWavePara other = new MGDWavePara();
                    other.SetValue(file, false);
                    CopyWaveArgs(CProjectMessagePara, other.CProjectMessagePara);
                    other.ApplyMessage(2);
                    file.SaveFile(path, other);
                }
                App.FileProject.AddNotApplyPorjectFilePath();
            }
        }

        /// <summary>
        /// The print texts (App.MGDPrintMessageChange) start from the given record's project
        /// information, as a report of that record shows it.
        /// </summary>
        public void SetPrintMessageChange(MGDWavePara mGDWavePara)
        {
            // Reads the properties of the record passed in, not this one's, so any record of a
            // report list can fill the print texts.
            ProjectMessagePara p = mGDWavePara.CProjectMessagePara;
            PrintMessageChange c = App.MGDPrintMessageChange;
            c.EngineName = p.EngineName;
            c.ProjectName = p.ProjectName;
            c.UnitID = p.UnitID;
            c.MaoGanLocation = p.MaoGanLocation;
            c.MaoGanID = p.MaoGanID;
            c.GroutingDate = p.GroutingDate;
            c.TestDate = p.TestDate;
            c.ReportDate = p.ReportDate;
            c.ContractSection = p.ContractSection;
            c.InspectionSite = p.InspectionSite;
            c.ConstructionUnit = p.ConstructionUnit;
            c.SupervisionUnit = p.SupervisionUnit;
            c.TestUnit = p.TestUnit;
            c.TestPeople = p.TestPeople;
            c.MachineID = p.MachineID;
            c.InstrumentModel = p.InstrumentModel;
            c.I32StandradSelect = p.I32StandradSelect;
            c.I32MaoGanType = p.I32MaoGanType;
            c.I32GroutingMaterial = p.I32GroutingMaterial;
            c.I32MortarMarking = p.I32MortarMarking;
            c.I32SurRockGrade = p.I32SurRockGrade;
        }

        /// <summary>
        /// Defects belong to one wave. Marking one on another wave first deletes the others,
        /// after the user agrees; false keeps them.
        /// </summary>
        public bool CanDeleteAnalyseMessage()
        {
            // With no defects, or with the defects already on the selected wave, there is nothing
            // to delete.
            if (!STDefectDefine.isHaveDefect() || STDefectDefine.Int32Chn == Int32CurrentSelectWave)
            {
                return true;
            }
            if (System.Windows.MessageBox.Show("其他波形已标记缺陷，是否删除？", "提示", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
            {
                return false;
            }
            // On Yes the defects are cleared and the selected wave becomes their owner, so the
            // caller can mark on it; the record then counts as unsaved.
            STDefectDefine.ClearDefect();
            STDefectDefine.Int32Chn = Int32CurrentSelectWave;
            BIsDeal = true;
            return true;
        }
    }
}
