/*
 * Moves one record of analysis state between an in-memory form and a flat byte buffer. The record
 * holds per-channel wave parameters, defect marks, project text and numbers, per-channel
 * processing lists, an energy window, an export range, averaging flags and pasted waveforms.
 * GetValue fills the fields from a live MGDWavePara and application settings, and
 * WriteMGDAnalyseSaveData lays them into a buffer sized by saveLength. ReadMGDAnalyseSaveData
 * parses a buffer and picks which optional trailing sections are present from a format marker, and
 * getLength then reports how many bytes that parsed layout spans. Both GetValue and the reader
 * call ClearValue first, but the optional-section flags are only ever set to true and ClearValue
 * never resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace OBROVIA
{
    /// <summary>
    /// Per-channel lists are indexed by channel number and must hold at least chnNum + 1 entries
    /// before writing. The fixed arrays always cover 16 channels or 4 defect slots, whatever number
    /// of channels is in use.
    /// </summary>
    public class MGDAnalyseSaveData
    {
        #region 解析数据存储

        /// <summary>
        /// 新解析数据文件存储类
        /// </summary>
        public MGDAnalyseSaveData()
        {
        }

        #region 波形相关及波带根变量

        /// <summary>
        /// 波形数值参数存储值
        /// </summary>
        public List<Int32> m_LeftMovePoint = new List<Int32>();

        /// <summary>
        /// Together with m_LeftMovePoint above, these seventeen per-channel lists are serialized in
        /// exactly this order, each as one contiguous column of 4-byte values. Adding, removing or
        /// reordering one shifts every later offset in Read, Write, getLength and saveLength.
        /// </summary>
        public List<Int32> m_RightMovePoint = new List<Int32>();
        public List<Int32> m_HighFilter = new List<Int32>();
        public List<Int32> m_lowFilter = new List<Int32>();
        public List<Int32> m_IsCalFilter = new List<Int32>();
        public List<Int32> m_ExponentialAmplification = new List<Int32>();
        public List<Int32> m_WaveUpDownCount = new List<Int32>();
        public List<Int32> m_WaveReversal = new List<Int32>();
        public List<Int32> m_IntegralCount = new List<Int32>();
        public List<Int32> m_HeadIndex = new List<Int32>();
        public List<Int32> m_FreeIndex = new List<Int32>();
        public List<Int32> m_TailIndex = new List<Int32>();
        public List<Int32> m_I32GanTiWaveSpeed = new List<Int32>();
        public List<Int32> m_I32GanXiWaveSpeed = new List<Int32>();
        /// <summary>
        /// These last three lists hold floats and are stored with ToSingle/SingleInBytes; the
        /// fourteen lists above them are stored as Int32.
        /// </summary>
        public List<float> m_FPresetLength = new List<float>();
        public List<float> m_FMeasureLength = new List<float>();
        public List<float> m_FExposedLength = new List<float>();
        /// <summary>
        /// GetValue leaves both multiples at 0 unless
        /// App.MGDSystemSetData.BIsModeifyExCompressStatus is on.
        /// </summary>
        public int m_AvgExtendmultiple = 0;
        public int m_Extendmultiple = 0;
        public int m_WaveMovePre = 0;
        public int m_DefectChn = 0;
        /// <summary>
        /// Four start/end pairs, interleaved: slot 2k is the start and slot 2k+1 the end of defect
        /// k, so defect 1 occupies indices 2 and 3.
        /// </summary>
        public int[] m_DefectIndex = new int[8];
        /// <summary>
        /// Defect type and severity are stored as their int values, one per defect slot, in the
        /// same four-slot order as the index pairs.
        /// </summary>
        public int[] m_defectType = new int[4];
        public int[] m_defectdu = new int[4];
        /// <summary>
        /// One entry for each of 16 possible channels, independent of the channel count; ClearValue
        /// fills it with 1000000 rather than zero.
        /// </summary>
        public int[] m_WaveRoaPosition = new int[16];
        public int[] m_Int32IsUporDownSide = new int[16];

        /// <summary>
        /// 获取波形数值参数存储值
        /// </summary>
        /// <param name="mGDWavePara"></param>
        public void GetValue(MGDWavePara mGDWavePara)
        {
            // Starting from a cleared state keeps lists built by an earlier GetValue or read from
            // being appended to.
            ClearValue();
            // The loop runs to WaveChnNumber inclusive, so it is the highest channel index:
            // WaveChnNumber 3 yields four entries per list, which matches getLength(3) and
            // saveLength(3).
            for (Int32 ii = 0; ii <= mGDWavePara.WaveChnNumber; ii++)
            {
                m_LeftMovePoint.Add(mGDWavePara.LeftDataCount[ii]);
                m_RightMovePoint.Add(mGDWavePara.RightDataCount[ii]);
                m_HighFilter.Add(mGDWavePara.LCWaveMessage[ii].m_I32HighPassFilter);
                m_lowFilter.Add(mGDWavePara.LCWaveMessage[ii].m_I32LowPassFilter);
                m_IsCalFilter.Add(mGDWavePara.IsCalFilter[ii]);
                m_ExponentialAmplification.Add(mGDWavePara.LCWaveMessage[ii].m_ExponentialAmplification);
                m_WaveUpDownCount.Add(mGDWavePara.UpOrDownCount[ii]);
                m_WaveReversal.Add(mGDWavePara.IsWaveReserve[ii]);
                m_IntegralCount.Add(mGDWavePara.LInt32IntegralIndex[ii]);
                m_HeadIndex.Add(mGDWavePara.LInt32GanTou[ii]);
                m_FreeIndex.Add(mGDWavePara.LInt32GanFree[ii]);
                m_TailIndex.Add(mGDWavePara.LInt32GanTail[ii]);
                m_I32GanTiWaveSpeed.Add(mGDWavePara.LCWaveMessage[ii].m_I32GanTiWaveSpeed);
                m_I32GanXiWaveSpeed.Add(mGDWavePara.LCWaveMessage[ii].m_I32GanXiWaveSpeed);
                m_FPresetLength.Add(mGDWavePara.LCWaveMessage[ii].m_FPresetLength);
                m_FMeasureLength.Add(mGDWavePara.LCWaveMessage[ii].m_FMeasureLength);
                m_FExposedLength.Add(mGDWavePara.LCWaveMessage[ii].m_FExposedLength);

                // Pasted channels are collected in channel order, and PasteWaveCount,
                // PasteWaveIndex and PasteWaveData grow together. The stored float array is the
                // source's own array, so later changes to it show up here.
                if (mGDWavePara.LBIsPaste[ii]) //是否存在粘贴波形
                {
                    PasteWaveCount++;
                    PasteWaveIndex.Add(ii);
                    PasteWaveData.Add(mGDWavePara.LFMGDDrawData[ii]);
                }
            }
            // The two extend multiples are only taken from settings while the compress-status
            // option is on; otherwise 0 is saved.
            if (App.MGDSystemSetData.BIsModeifyExCompressStatus)
            {
                m_AvgExtendmultiple = App.MGDSystemSetData.Int32AvgWaveExtendIndex;
                m_Extendmultiple = App.MGDSystemSetData.INt32ExtendIndex;
            }
            else
            {
                m_AvgExtendmultiple = 0;
                m_Extendmultiple = 0;
            }
            m_WaveMovePre = App.MGDSystemSetData.Int32WaveUDMovePre;
            // When the defect definition belongs to a channel other than the current selection, it
            // is cleared on mGDWavePara itself, a change the caller sees, before its values are
            // copied.
            if (mGDWavePara.STDefectDefine.Int32Chn != mGDWavePara.Int32CurrentSelectWave)
            {
                mGDWavePara.STDefectDefine.ClearDefect();
            }
            m_DefectChn = mGDWavePara.STDefectDefine.Int32Chn;
            // Start and end points are interleaved into the eight-slot array, e.g. defect 2's
            // start goes to slot 4 and its end to slot 5.
            for (int ii = 0; ii < 4; ii++)
            {
                m_DefectIndex[2 * ii] = mGDWavePara.STDefectDefine.Int32StartPoint[ii];
                m_DefectIndex[2 * ii + 1] = mGDWavePara.STDefectDefine.Int32EndPoint[ii];
            }
            for (int ii = 0; ii < 4; ii++)
            {
                m_defectType[ii] = (int)mGDWavePara.STDefectDefine.defectType[ii];
            }
            for (int ii = 0; ii < 4; ii++)
            {
                m_defectdu[ii] = (int)mGDWavePara.STDefectDefine.defectSeverity[ii];
            }
            // All 16 slots are copied regardless of how many channels exist.
            for (int ii = 0; ii < 16; ii++)
            {
                m_WaveRoaPosition[ii] = mGDWavePara.WaveRoaPosition[ii];
                m_Int32IsUporDownSide[ii] = mGDWavePara.Int32IsUporDownSide[ii];
            }
            //获取工程信息等
            m_UnitID = mGDWavePara.CProjectMessagePara.UnitID;
            // Project text is copied as-is. Write later places each string in a fixed slot of 100
            // bytes, or 11 bytes for the three dates.
            m_ProjectName = mGDWavePara.CProjectMessagePara.ProjectName;
            m_MaoGanLocation = mGDWavePara.CProjectMessagePara.MaoGanLocation;
            m_MaoGanID = mGDWavePara.CProjectMessagePara.MaoGanID;
            m_GroutingDate = mGDWavePara.CProjectMessagePara.GroutingDate;
            m_TestDate = mGDWavePara.CProjectMessagePara.TestDate;
            m_ReportDate = mGDWavePara.CProjectMessagePara.ReportDate;
            m_EngineName = mGDWavePara.CProjectMessagePara.EngineName;
            m_ContractSection = mGDWavePara.CProjectMessagePara.ContractSection;
            m_InspectionSite = mGDWavePara.CProjectMessagePara.InspectionSite;
            m_ConstructionUnit = mGDWavePara.CProjectMessagePara.ConstructionUnit;
            m_SupervisionUnit = mGDWavePara.CProjectMessagePara.SupervisionUnit;
            m_TestUnit = mGDWavePara.CProjectMessagePara.TestUnit;
            m_TestPeople = mGDWavePara.CProjectMessagePara.TestPeople;
            m_MachineID = mGDWavePara.CProjectMessagePara.MachineID;
            m_I32InstrumentModel =mGDWavePara.CProjectMessagePara.InstrumentModel;//仪器型号
            //锚杆参数
            m_I32MaoGanDiameter = mGDWavePara.CProjectMessagePara.I32MaoGanDiameter;
            m_DesignFullness = mGDWavePara.CProjectMessagePara.DesignFullness;
            m_MeasuredFullness = mGDWavePara.CProjectMessagePara.MeasuredFullness;
            m_I32StandradSelect = mGDWavePara.CProjectMessagePara.I32StandradSelect;
            m_I32MaoGanType = mGDWavePara.CProjectMessagePara.I32MaoGanType;
            m_I32LengthJudgment = mGDWavePara.CProjectMessagePara.I32LengthJudgment;
            m_I32FullnessJudge = mGDWavePara.CProjectMessagePara.I32FullnessJudge;
            m_I32GroutingMaterial = mGDWavePara.CProjectMessagePara.I32GroutingMaterial;
            m_I32MortarMarking = mGDWavePara.CProjectMessagePara.I32MortarMarking;
            m_I32SurRockGrade = mGDWavePara.CProjectMessagePara.I32SurRockGrade;
            m_I32MaoGuGrade = mGDWavePara.CProjectMessagePara.I32MaoGuGrade;
            //锚固状态
            m_STRCompleteState = mGDWavePara.CProjectMessagePara.STRCompleteState;
            m_STRMemo = mGDWavePara.CProjectMessagePara.STRMemo;

            // The selected channel also picks the energy window below, so it must be a valid index
            // into the four energy arrays.
            m_SelectChn = mGDWavePara.Int32CurrentSelectWave;

            //波形处理状态
            for (Int32 ii = 0; ii < mGDWavePara.WaveLetDealType.Count; ii++)
            {
                // One empty list per source channel is added to each of the three parallel
                // collections, and chnWaveLetCount records that channel's entry count.
                // chnWaveLetCount has 16 slots, so the source may have at most 16 channels here.
                List<Int32> l_Int32Type = new List<int>();
                List<Int32> l_Int32Valve = new List<int>();
                List<Int32> l_Int32Rank = new List<int>();
                m_WaveLetDealType.Add(l_Int32Type);
                m_WaveLetDealValve.Add(l_Int32Valve);
                m_WaveLetDealRank.Add(l_Int32Rank);
                chnWaveLetCount[ii] = mGDWavePara.WaveLetDealType[ii].Count;
            }

            // Entries are copied one by one into the new lists, so the saved lists are separate
            // from the source lists. The type, valve and rank lists of a channel are read with the
            // same index jj, so they are expected to be equally long.
            for (Int32 ii = 0; ii < mGDWavePara.WaveLetDealType.Count; ii++)
            {
                for (Int32 jj = 0; jj < mGDWavePara.WaveLetDealType[ii].Count; jj++)
                {
                    m_WaveLetDealType[ii].Add(mGDWavePara.WaveLetDealType[ii][jj]);
                    m_WaveLetDealValve[ii].Add(mGDWavePara.WaveLetDealValve[ii][jj]);
                    m_WaveLetDealRank[ii].Add(mGDWavePara.WaveLetDealRank[ii][jj]);
                }
            }

            //能量
            _Int32InsertWaveEnergyStart = mGDWavePara.Int32InsertWaveEnergyStart[m_SelectChn];
            // Only the selected channel's energy window is kept; the windows of other channels are
            // not saved.
            _Int32InsertWaveEnergyEnd = mGDWavePara.Int32InsertWaveEnergyEnd[m_SelectChn];
            _Int32TotalWaveEnergyStart = mGDWavePara.Int32TotalWaveEnergyStart[m_SelectChn];
            _Int32TotalWaveEnergyEnd = mGDWavePara.Int32TotalWaveEnergyEnd[m_SelectChn];

            //截取
            _I32ExpoortTotalLength = mGDWavePara.I32ExpoortTotalLength;
            // The export length, view length and offset are single values, not per channel.
            _I32EportViewLength = mGDWavePara.I32EportViewLength;
            _I32ExportOffset = mGDWavePara.I32ExportOffset;

            //均值数据计算
            for (Int32 ii = 0; ii < mGDWavePara.LBISSelectForAverage.Count; ii++)
            {
                // Each averaging flag is stored as 1 or 0 so it can be written as an Int32. The
                // list length follows the source flag count, which need not equal the channel
                // count.
                if (mGDWavePara.LBISSelectForAverage[ii])
                {
                    _AvgCalCHn.Add(1);
                }
                else
                {
                    _AvgCalCHn.Add(0);
                }
            }

            // The length standard comes from the print settings, not from mGDWavePara.
            m_I32LengthStandardSelect = App.MGDPrintSetInfo.ElengthStandrad;//长度判定标准
        }

        /// <summary>
        /// 根据波形通道数量进行清除 以及初始化一些变量
        /// </summary>
        public void ClearValue()
        {
            m_I32GanTiWaveSpeed.Clear();
            m_I32GanXiWaveSpeed.Clear();
            m_FPresetLength.Clear();
            m_FMeasureLength.Clear();
            m_FExposedLength.Clear();
            m_LeftMovePoint.Clear();
            m_RightMovePoint.Clear();
            m_HighFilter.Clear();
            m_lowFilter.Clear();
            m_IsCalFilter.Clear();
            m_ExponentialAmplification.Clear();
            m_WaveUpDownCount.Clear();
            m_WaveReversal.Clear();
            m_IntegralCount.Clear();
            m_HeadIndex.Clear();
            m_FreeIndex.Clear();
            m_TailIndex.Clear();
            m_AvgExtendmultiple = 0;
            m_Extendmultiple = 0;
            m_WaveMovePre = 0;
            m_DefectChn = 0;
            for (int ii = 0; ii < 8; ii++)
            {
                m_DefectIndex[ii] = 0;
            }
            for (int ii = 0; ii < 4; ii++)
            {
                m_defectType[ii] = 0;
            }
            for (int ii = 0; ii < 4; ii++)
            {
                m_defectdu[ii] = 0;
            }
            for (int ii = 0; ii < 16; ii++)
            {
                // Rotation positions reset to 1000000, while the up/down sides reset to 0.
                m_WaveRoaPosition[ii] = 1000000;
                m_Int32IsUporDownSide[ii] =0;
            }

            for (int ii = 0; ii < 16; ii++)
            {
                chnWaveLetCount[ii] = 0;
            }

            // Energy bounds reset to -1, the same as their field initialisers, while the export
            // range below resets to 0.
            _Int32InsertWaveEnergyStart = -1;
            _Int32InsertWaveEnergyEnd = -1;
            _Int32TotalWaveEnergyStart = -1;
            _Int32TotalWaveEnergyEnd = -1;

            _I32ExpoortTotalLength = 0;
            _I32EportViewLength = 0;
            _I32ExportOffset = 0;

            m_WaveLetDealType.Clear();
            m_WaveLetDealValve.Clear();
            m_WaveLetDealRank.Clear();

            _AvgCalCHn.Clear();

            PasteWaveCount = 0;
            PasteWaveIndex.Clear();
            PasteWaveData.Clear();

            m_I32LengthStandardSelect = 0;
        }

        #endregion 波形相关及波带根变量

        #region 基础设置变量

        /// <summary>
        /// 保存的长度
        /// </summary>
        /// <returns></returns>
        public int getLength(int chnNum)
        {
            // Returns the byte span, from its offset, of the layout last parsed by
            // ReadMGDAnalyseSaveData. Each optional section is added only when its flag was set
            // during reading. Example: chnNum 15, no processing entries and only the energy
            // section give 1088 + 1693 + 64 + 16 = 2861.
            int len = 0;
            int ii = chnNum + 1;
            // Per channel there are 17 values of 4 bytes. The constant part adds up to 1693 bytes:
            // 208 (16 + 32 + 32 + 128) from the channel columns to the text block, then 1485 (1400
            // + 77 + 4 + 4) for the text and the thirteen ints after it.
            len = ((17 * ii) * 4 +//波形数值数据的长度  17 * 16*4
                   16 +//波形缩放的长度
                   (32 + 32 + 128 + 1400 + 77) + //工程基础信息
                   4 + 4 + GetWaveLetDataLength());
            len = isReadEnergy ? len + 16 : len;
            len = isReadExportWaveRange ? len + 12 : len;
            // The averaging section is a 4-byte count plus 4 bytes per stored flag.
            len = isReadCalAvg ? len + 4 + _AvgCalCHn.Count * 4 : len;
            len = isExtendCopyPaste ? len + GetPasteWaveDataLength() : len;
            len = isExtendLengthStandard ? len + 4 : len;
            // The 200 reserved bytes are counted only if the reader found bytes there.
            len = isExtendAdd ? len + 200 : len;
            return len;
        }

        /// <summary>
        /// Gives the size Write needs from its offset. Every optional section is always included,
        /// because Write emits them all, plus 200 trailing bytes that Write counts but does not
        /// fill. Example: chnNum 15, no processing entries, no averaging flags and no pasted waves
        /// give 1088 + 1693 + 64 + 16 + 12 + 4 + 4 + 4 + 200 = 3085.
        /// </summary>
        public int saveLength(int chnNum)
        {
            int ii = chnNum + 1;
            return ((17 * ii) * 4 +//波形数值数据的长度  17 * 16*4
                   16 +//波形缩放的长度
                   (32 + 32 + 128 + 1400 + 77) + //工程基础信息
                   4 + 4 + GetWaveLetDataLength() + 16 +
                   12 + 4 + _AvgCalCHn.Count * 4 +
                   GetPasteWaveDataLength()+ 4+200);
        }

        /// <summary>
        /// 获取波形处理状态的长度
        /// </summary>
        /// <returns></returns>
        private Int32 GetWaveLetDataLength()
        {
            Int32 l_Int32Length = 0;

            // The block holds 64 bytes for the sixteen per-channel counts, then 4 bytes per entry
            // in each of the three parallel collections. For example, one channel with 2 entries
            // gives 64 + 3 × 8 = 88.
            l_Int32Length += 64;

            for (Int32 ii = 0; ii < m_WaveLetDealType.Count; ii++)
            {
                l_Int32Length += m_WaveLetDealType[ii].Count * 4;
            }

            for (Int32 ii = 0; ii < m_WaveLetDealValve.Count; ii++)
            {
                l_Int32Length += m_WaveLetDealValve[ii].Count * 4;
            }

            for (Int32 ii = 0; ii < m_WaveLetDealRank.Count; ii++)
            {
                l_Int32Length += m_WaveLetDealRank[ii].Count * 4;
            }
            return l_Int32Length;
        }

        /// <summary>
        /// 获取粘贴波形数据长度
        /// </summary>
        /// <returns></returns>
        private int GetPasteWaveDataLength()
        {
            Int32 l_Int32Length = 0;
            l_Int32Length += 4;//数量
            // Each pasted wave adds 4 bytes of channel, 4 bytes of sample count and 4 bytes per
            // float; one wave of 1024 samples gives 4 + 8 + 4096 = 4108. The loop runs to
            // PasteWaveCount, so PasteWaveData must hold at least that many arrays.
            for (Int32 ii = 0; ii < PasteWaveCount; ii++)
            {
                l_Int32Length += (4 + 4 + PasteWaveData[ii].Length * 4);
                //1.波形通道				（用哪个通道来表示）
                //2.波形数据数量	
                //3.波形数据
            }
            return l_Int32Length;
        }

        /// <summary>
        /// 读取基础通道信息  
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="Int32SN">通道数编号</param>
        /// <param name="openFileType">文件类型</param>
        /// <returns></returns>
        public bool ReadMGDAnalyseSaveData(byte[] buffer, int offset, Int32 Int32SN, OpenFileType openFileType = OpenFileType.Error)
        {
            // Parses the layout Write produces at buffer[offset...]; Int32SN is the highest
            // channel index, so the channel count is Int32SN + 1. The method always returns true.
            // A buffer that is too short shows up as an exception from BitConverter or Encoding,
            // and an oversized pasted wave as ArgumentOutOfRangeException.
            bool l_Bool = true;
            Int32 Int32ChannalNumber = Int32SN + 1;
            // Only spaces are trimmed from the fixed-width text slots, so '\0' characters decoded
            // from zero padding stay in the strings.
            Char l_Char = ' ';
            ClearValue();
            for (Int32 ii = 0; ii < Int32ChannalNumber; ii++)
            {
                // Each list is a column: value ii of list k sits at offset + 4·ii + 4·N·k. With N
                // = 2 channels, m_HighFilter (k = 2) for channel 1 is at offset + 4 + 16 = offset
                // + 20.
                m_LeftMovePoint.Add(BitConverter.ToInt32(buffer, offset + 4 * ii));
                m_RightMovePoint.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber));
                m_HighFilter.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 2));
                m_lowFilter.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 3));
                m_IsCalFilter.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 4));
                m_ExponentialAmplification.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 5));
                m_WaveUpDownCount.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 6));
                m_WaveReversal.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 7));
                m_IntegralCount.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 8));
                m_HeadIndex.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 9));
                m_FreeIndex.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 10));
                m_TailIndex.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 11));
                m_I32GanTiWaveSpeed.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 12));
                m_I32GanXiWaveSpeed.Add(BitConverter.ToInt32(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 13));
                m_FPresetLength.Add(BitConverter.ToSingle(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 14));
                m_FMeasureLength.Add(BitConverter.ToSingle(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 15));
                m_FExposedLength.Add(BitConverter.ToSingle(buffer, offset + 4 * ii + 4 * Int32ChannalNumber * 16));
            }
            // The fixed block after the columns holds 16 bytes of four ints, 32 bytes of defect
            // indices, 16 bytes each of defect type and severity, then 64 bytes each for the two
            // 16-slot arrays.
            Int32 Int32Offset = offset + 4 * Int32ChannalNumber * 17;
            m_AvgExtendmultiple = BitConverter.ToInt32(buffer, Int32Offset);
            m_Extendmultiple = BitConverter.ToInt32(buffer, Int32Offset + 4);
            m_WaveMovePre = BitConverter.ToInt32(buffer, Int32Offset + 8);
            m_DefectChn = BitConverter.ToInt32(buffer, Int32Offset + 12);
            for (int ii = 0; ii < 8; ii++)
            {
                m_DefectIndex[ii] = (BitConverter.ToInt32(buffer, Int32Offset + 16 + 4 * ii));
            }
            for (int ii = 0; ii < 4; ii++)
            {
                m_defectType[ii] = (BitConverter.ToInt32(buffer, Int32Offset + 16 + 32 + 4 * ii));
            }
            for (int ii = 0; ii < 4; ii++)
            {
                m_defectdu[ii] = (BitConverter.ToInt32(buffer, Int32Offset + 16 + 32 + 16 + 4 * ii));
            }
            for (int ii = 0; ii < 16; ii++)
            {
                m_WaveRoaPosition[ii] = (BitConverter.ToInt32(buffer, Int32Offset + 16 + 32 + 16 + 16 + 4 * ii));
            }
            for (int ii = 0; ii < 16; ii++)
            {
                m_Int32IsUporDownSide[ii] = (BitConverter.ToInt32(buffer, Int32Offset + 16 + 32 + 16 + 16 + 64 + 4 * ii));
            }

            // The text block starts 208 bytes past Int32Offset, the sum of the blocks above; Write
            // reaches the same 208 through a different grouping.
            Int32 Int32BasicOffset = Int32Offset + 16 + 32 + 32 + 128;
            m_UnitID = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset, 100).TrimEnd(l_Char);
            m_ProjectName = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 100, 100).TrimEnd(l_Char);

            // Only the location slot is probed: a nonzero utf8_probability score decodes it as
            // UTF-8, otherwise it is GB2312 like every other text slot.
            if (utf8_probability(buffer.Skip(Int32BasicOffset + 200).Take(100).ToArray()) > 0)
            {
                m_MaoGanLocation = Encoding.GetEncoding("utf-8").GetString(buffer, Int32BasicOffset + 200, 100).TrimEnd(l_Char);
            }
            else
            {
                m_MaoGanLocation = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 200, 100).TrimEnd(l_Char);
            }

            m_MaoGanID = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 300, 100).TrimEnd(l_Char);
            // The three date slots are 11 bytes each, so the slots end at 433, where the next
            // 100-byte slot begins.
            m_GroutingDate = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 400, 11).TrimEnd(l_Char);
            m_TestDate = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 411, 11).TrimEnd(l_Char);
            m_ReportDate = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 422, 11).TrimEnd(l_Char);
            m_EngineName = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 433, 100).TrimEnd(l_Char);
            m_ContractSection = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 533, 100).TrimEnd(l_Char);
            m_InspectionSite = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 633, 100).TrimEnd(l_Char);
            m_ConstructionUnit = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 733, 100).TrimEnd(l_Char);
            m_SupervisionUnit = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 833, 100).TrimEnd(l_Char);
            m_TestUnit = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 933, 100).TrimEnd(l_Char);
            m_TestPeople = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 1033, 100).TrimEnd(l_Char);
            m_MachineID = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 1133, 100).TrimEnd(l_Char);
            //锚固状态
            m_STRCompleteState = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 1233, 100).TrimEnd(l_Char);
            m_STRMemo = Encoding.GetEncoding("GB2312").GetString(buffer, Int32BasicOffset + 1333, 100).TrimEnd(l_Char);

            // Thirteen Int32 values follow the text, 4 bytes apart from 1433, ending at 1485.
            m_I32MaoGanDiameter = BitConverter.ToInt32(buffer, Int32BasicOffset + 1433);//锚杆直径
            m_DesignFullness = BitConverter.ToInt32(buffer, Int32BasicOffset + 1437);//设计饱满度
            m_MeasuredFullness = BitConverter.ToInt32(buffer, Int32BasicOffset + 1441);// 实测饱满度
            m_I32StandradSelect = BitConverter.ToInt32(buffer, Int32BasicOffset + 1445);//		规范依据
            m_I32MaoGanType = BitConverter.ToInt32(buffer, Int32BasicOffset + 1449);//		锚杆类型
            m_I32LengthJudgment = BitConverter.ToInt32(buffer, Int32BasicOffset + 1453);//长度判定
            m_I32FullnessJudge = BitConverter.ToInt32(buffer, Int32BasicOffset + 1457);//		锚固密实度判定
            m_I32GroutingMaterial = BitConverter.ToInt32(buffer, Int32BasicOffset + 1461);// 锚杆注浆材料
            m_I32MortarMarking = BitConverter.ToInt32(buffer, Int32BasicOffset + 1465);//		注浆标号
            m_I32SurRockGrade = BitConverter.ToInt32(buffer, Int32BasicOffset + 1469);//		围岩等级
            m_I32MaoGuGrade = BitConverter.ToInt32(buffer, Int32BasicOffset + 1473);//	锚固等级
            m_SelectChn = BitConverter.ToInt32(buffer, Int32BasicOffset + 1477);

            m_I32InstrumentModel = BitConverter.ToInt32(buffer, Int32BasicOffset + 1481);

            // The processing block holds 16 counts (64 bytes), then all type entries channel by
            // channel, then all valve entries, then all rank entries, each section sliced by the
            // same counts.
            Int32 Int32LetOffset = Int32BasicOffset + 1485;
            //波形处理状态
            for (Int32 ii = 0; ii < 16; ii++)
            {
                chnWaveLetCount[ii] = BitConverter.ToInt32(buffer, Int32LetOffset + ii * 4);
            }
            Int32LetOffset += 64;//统计完波形处理状态的数量
            // All 16 channels are read whatever Int32SN is, so after a read each collection holds
            // 16 inner lists. A list is empty where its count is zero or negative, and the offset
            // does not move for it.
            for (Int32 ii = 0; ii < 16; ii++)
            {
                List<int> lst_Int = new List<int>();
                if (chnWaveLetCount[ii] > 0)
                {
                    for (Int32 jj = 0; jj < chnWaveLetCount[ii]; jj++)
                    {
                        Int32 Int32DealTypeTemp = BitConverter.ToInt32(buffer, Int32LetOffset + jj * 4);
                        lst_Int.Add(Int32DealTypeTemp);
                    }

                    Int32LetOffset += chnWaveLetCount[ii] * 4;
                }

                m_WaveLetDealType.Add(lst_Int);
            }

            for (Int32 ii = 0; ii < 16; ii++)
            {
                List<int> lst_Int = new List<int>();
                if (chnWaveLetCount[ii] > 0)
                {
                    for (Int32 jj = 0; jj < chnWaveLetCount[ii]; jj++)
                    {
                        Int32 Int32DealTypeTemp = BitConverter.ToInt32(buffer, Int32LetOffset + jj * 4);
                        lst_Int.Add(Int32DealTypeTemp);
                    }

                    Int32LetOffset += chnWaveLetCount[ii] * 4;
                }

                m_WaveLetDealValve.Add(lst_Int);
            }

            for (Int32 ii = 0; ii < 16; ii++)
            {
                List<int> lst_Int = new List<int>();
                if (chnWaveLetCount[ii] > 0)
                {
                    for (Int32 jj = 0; jj < chnWaveLetCount[ii]; jj++)
                    {
                        Int32 Int32DealTypeTemp = BitConverter.ToInt32(buffer, Int32LetOffset + jj * 4);
                        lst_Int.Add(Int32DealTypeTemp);
                    }

                    Int32LetOffset += chnWaveLetCount[ii] * 4;
                }

                m_WaveLetDealRank.Add(lst_Int);
            }

            // The format marker decides which optional sections follow. It is read at absolute
            // positions in buffer (text at bytes 8–12, or the Int32 at 0), not relative to offset.
            // OpenFileType.Error matches no case, so no flag is set for it.
            switch (openFileType)
            {
                case OpenFileType.NewMGDAnalyseBasicNew:
                    // The new format's marker is five GB2312 characters. The three accepted
                    // strings enable sections cumulatively: all three add energy, the later two
                    // add the export range, and only the last adds averaging and the extension.
                    var banBen = Encoding.GetEncoding("GB2312").GetString(buffer, 8, 5).TrimEnd(l_Char);
                    if (banBen.CompareTo("5.1.1") == 0 ||
                        banBen.CompareTo("5.1.2") == 0 ||
                        banBen.CompareTo("5.1.3") == 0)

                    {
                        isReadEnergy = true;
                    }
                    if (banBen.CompareTo("5.1.2") == 0 ||
                        banBen.CompareTo("5.1.3") == 0)
                    {
                        isReadExportWaveRange = true;
                    }
                    if (banBen.CompareTo("5.1.3") == 0)
                    {
                        isReadCalAvg = true;
                        isReadExtend = true;
                    }
                    break;

                case OpenFileType.NewMGDAnalyseBasicOld:
                    // In the old format, marker 6 gives energy, 8 adds the export range, and 10
                    // adds averaging plus the extension; any other value enables nothing.
                    if (BitConverter.ToInt32(buffer, 0) == 6 ||
                        BitConverter.ToInt32(buffer, 0) == 8 ||
                        BitConverter.ToInt32(buffer, 0) == 10)
                    {
                        isReadEnergy = true;
                    }
                    if (BitConverter.ToInt32(buffer, 0) == 8 ||
                        BitConverter.ToInt32(buffer, 0) == 10)
                    {
                        isReadExportWaveRange = true;
                    }
                    if (BitConverter.ToInt32(buffer, 0) == 10)
                    {
                        isReadCalAvg = true;
                        isReadExtend = true;
                    }
                    break;

                case OpenFileType.NewMGDAnalyseBasieOldAddWave:
                    // In this variant averaging and the extension are separate steps: 7 gives
                    // energy, 9 adds the export range, 11 adds averaging, and only 13 adds the
                    // extension.
                    if (BitConverter.ToInt32(buffer, 0) == 7 ||
                        BitConverter.ToInt32(buffer, 0) == 9 ||
                        BitConverter.ToInt32(buffer, 0) == 11 ||
                        BitConverter.ToInt32(buffer, 0) == 13)
                    {
                        isReadEnergy = true;
                    }

                    if (BitConverter.ToInt32(buffer, 0) == 9 ||
                        BitConverter.ToInt32(buffer, 0) == 11 ||
                        BitConverter.ToInt32(buffer, 0) == 13)
                    {
                        isReadExportWaveRange = true;
                    }

                    if (BitConverter.ToInt32(buffer, 0) == 11 ||
                        BitConverter.ToInt32(buffer, 0) == 13)
                    {
                        isReadCalAvg = true;
                    }

                    if (BitConverter.ToInt32(buffer, 0) == 13)
                    {
                        isReadExtend = true;
                    }
                    break;
            }

            // Optional sections are consumed strictly in this order, each advancing
            // Int32LetOffset, so a flag set for a missing section would shift every later read.
            if (isReadEnergy)//读取能量版本
            {
                _Int32InsertWaveEnergyStart = BitConverter.ToInt32(buffer, Int32LetOffset);
                Int32LetOffset += 4;
                _Int32InsertWaveEnergyEnd = BitConverter.ToInt32(buffer, Int32LetOffset);
                Int32LetOffset += 4;
                _Int32TotalWaveEnergyStart = BitConverter.ToInt32(buffer, Int32LetOffset);
                Int32LetOffset += 4;
                _Int32TotalWaveEnergyEnd = BitConverter.ToInt32(buffer, Int32LetOffset);
                Int32LetOffset += 4;
            }
            if (isReadExportWaveRange)
            {
                _I32ExpoortTotalLength = BitConverter.ToInt32(buffer, Int32LetOffset);
                Int32LetOffset += 4;
                _I32EportViewLength = BitConverter.ToInt32(buffer, Int32LetOffset);
                Int32LetOffset += 4;
                _I32ExportOffset = BitConverter.ToInt32(buffer, Int32LetOffset);
                Int32LetOffset += 4;
            }

            if (isReadCalAvg)
            {
                // The stored count, not the channel count, decides how many averaging values are
                // read.
                Int32 l_Int32AvgCalCHnCount = BitConverter.ToInt32(buffer, Int32LetOffset);
                Int32LetOffset += 4;
                for (Int32 ii = 0; ii < l_Int32AvgCalCHnCount; ii++)
                {
                    Int32 l_Int32AvgCalTemp = BitConverter.ToInt32(buffer, Int32LetOffset);
                    Int32LetOffset += 4;
                    _AvgCalCHn.Add(l_Int32AvgCalTemp);
                }
            }

            // The extension is read only when bytes remain past the averaging section. A buffer
            // ending exactly there leaves isExtendCopyPaste false, and getLength then omits the
            // paste section.
            if (isReadExtend &&
                buffer.Length > Int32LetOffset)//读取粘贴波形
            {
                isExtendCopyPaste = true;
                PasteWaveCount = BitConverter.ToInt32(buffer, Int32LetOffset);
                Int32LetOffset += 4;
                for (int jj = 0; jj < PasteWaveCount; jj++)
                {
                    int m_ID = BitConverter.ToInt32(buffer, Int32LetOffset);
                    Int32LetOffset += 4;
                    PasteWaveIndex.Add(m_ID);
                    int m_PasteWaveLength = BitConverter.ToInt32(buffer, Int32LetOffset);
                    Int32LetOffset += 4;
                    // A negative sample count is rejected, as is one needing more floats than the
                    // bytes left: with 40 bytes remaining, a count of 11 would need 44 bytes and
                    // throws.
                    if (m_PasteWaveLength < 0 || m_PasteWaveLength > (buffer.Length - Int32LetOffset) / 4)
                    {
                        throw new ArgumentOutOfRangeException("buffer");
                    }
                    var m_waveTemp = new float[m_PasteWaveLength];
                    for (int kk = 0; kk < m_PasteWaveLength; kk++)
                    {
                        m_waveTemp[kk] = BitConverter.ToSingle(buffer, Int32LetOffset);
                        Int32LetOffset += 4;
                    }
                    PasteWaveData.Add(m_waveTemp);
                }

                // The length standard and the 200-byte reserve are each taken only if the buffer
                // still extends past the current position. The reserve is skipped without being
                // read.
                if (buffer.Length > Int32LetOffset)//读取长度判定标准
                {
                    isExtendLengthStandard = true;
                    m_I32LengthStandardSelect = BitConverter.ToInt32(buffer, Int32LetOffset);
                    Int32LetOffset += 4;
                }

                if (buffer.Length > Int32LetOffset)//预控空白
                {
                    isExtendAdd = true;
                    Int32LetOffset += 200;
                }
            }

            return l_Bool;
        }

        /// <summary>
        /// Scores how likely rawtext is UTF-8. ASCII bytes (high bit clear, zero padding included)
        /// are counted apart; among the rest, only bytes forming 2-byte (lead C0–DF) or 3-byte
        /// (lead E0–EF) sequences with 80–BF continuations count as good. It returns 0 when every
        /// byte is ASCII. Otherwise it returns the percentage of non-ASCII bytes that were good if
        /// that is above 98, or above 95 with more than 30 good bytes, and 0 in all other cases.
        /// </summary>
        public static int utf8_probability(byte[] rawtext)
        {
            Int32 score = 0;
            Int32 i, rawtextlen = 0;
            Int32 goodbyte = 0, asciibyte = 0;
            rawtextlen = rawtext.Length;

            for (i = 0; i < rawtextlen; i++)
            {
                // Masking with 0x7F leaves a byte unchanged only when its top bit is clear.
                if (((byte)rawtext[i] & (byte)0x7F) ==
                     ((byte)rawtext[i]))
                {  //ASCII 

                    asciibyte = asciibyte + 1;

                }
                else
                {
                    Int16 r1 = Convert.ToInt16(rawtext[i]);
                    // Positions past the end read as 0, which fails the continuation range, and
                    // the explicit length tests also stop a sequence from running past the end.
                    Int16 r2 = i + 1 < rawtextlen ? Convert.ToInt16(rawtext[i + 1]) : (Int16)0;
                    Int16 r3 = i + 2 < rawtextlen ? Convert.ToInt16(rawtext[i + 2]) : (Int16)0;
                    if (0xC0 <= r1
                        && r1 <= 0xDF
                        && i + 1 < rawtextlen
                        && 0x80 <= r2
                        && r2 <= 0xBF
                        )
                    {
                        // A matched sequence skips its continuation bytes. An unmatched non-ASCII
                        // byte, such as a lone 0xB0 or a four-byte lead F0, only adds to the
                        // denominator.
                        goodbyte += 2;
                        i++;
                    }
                    else if (0xE0 <= r1
                             && r1 <= 0xEF
                             && i + 2 < rawtextlen
                             && 0x80 <= r2
                             && r2 <= 0xBF
                             && 0x80 <= r3
                             && r3 <= 0xBF)
                    {
                        goodbyte += 3;
                        i += 2;
                    }

                }

            }

            if (asciibyte == rawtextlen)
            {

                return 0;
            }

            // Example: 100 bytes with 10 ASCII bytes and 30 valid three-byte sequences give 90
            // good of 90 non-ASCII, score 100, which is returned. With 20 sequences plus 3 stray
            // bytes, 60/63 truncates to 95 and 0 is returned.
            score = (int)(100f * (((float)goodbyte / (float)(rawtextlen - asciibyte))));
            if (score > 98)
            {
                return score;
            }
            else if (score > 95 && goodbyte > 30)
            {
                return score;

            }

            return 0;
        }

        /// <summary>
        /// 写入基础通道信息
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public bool WriteMGDAnalyseSaveData(ref byte[] buffer, int offset, int wavechn, MGDWavePara mGDWavePara)
        {
            // Writes the same layout Read parses, from offset with wavechn + 1 channels. It always
            // includes the energy, export, averaging, pasted-wave and length-standard sections, so
            // the buffer should be sized with saveLength(wavechn). The method always returns true.
            bool l_bRet = true;
            Int32 Int32ChannelCount = wavechn + 1;
            for (Int32 ii = 0; ii < Int32ChannelCount; ii++)
            {
                // Every per-channel list must hold at least wavechn + 1 entries; the column layout
                // is the same as in Read.
                MyBitConvert.Int32InBytes(m_LeftMovePoint[ii], buffer, offset + 4 * ii);
                MyBitConvert.Int32InBytes(m_RightMovePoint[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount);
                MyBitConvert.Int32InBytes(m_HighFilter[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 2);
                MyBitConvert.Int32InBytes(m_lowFilter[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 3);
                MyBitConvert.Int32InBytes(m_IsCalFilter[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 4);
                MyBitConvert.Int32InBytes(m_ExponentialAmplification[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 5);
                MyBitConvert.Int32InBytes(m_WaveUpDownCount[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 6);
                MyBitConvert.Int32InBytes(m_WaveReversal[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 7);
                MyBitConvert.Int32InBytes(m_IntegralCount[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 8);
                MyBitConvert.Int32InBytes(m_HeadIndex[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 9);
                MyBitConvert.Int32InBytes(m_FreeIndex[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 10);
                MyBitConvert.Int32InBytes(m_TailIndex[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 11);
                MyBitConvert.Int32InBytes(m_I32GanTiWaveSpeed[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 12);
                MyBitConvert.Int32InBytes(m_I32GanXiWaveSpeed[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 13);
                MyBitConvert.SingleInBytes(m_FPresetLength[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 14);
                MyBitConvert.SingleInBytes(m_FMeasureLength[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 15);
                MyBitConvert.SingleInBytes(m_FExposedLength[ii], buffer, offset + 4 * ii + 4 * Int32ChannelCount * 16);
            }
            Int32 Int32Offset = offset + 4 * Int32ChannelCount * 17;
            MyBitConvert.Int32InBytes(m_AvgExtendmultiple, buffer, Int32Offset);
            MyBitConvert.Int32InBytes(m_Extendmultiple, buffer, Int32Offset + 4);
            MyBitConvert.Int32InBytes(m_WaveMovePre, buffer, Int32Offset + 8);
            MyBitConvert.Int32InBytes(m_DefectChn, buffer, Int32Offset + 12);
            for (int ii = 0; ii < 8; ii++)
            {
                MyBitConvert.Int32InBytes(m_DefectIndex[ii], buffer, Int32Offset + 16 + 4 * ii);
            }
            for (int ii = 0; ii < 4; ii++)
            {
                MyBitConvert.Int32InBytes(m_defectType[ii], buffer, Int32Offset + 16 + 32 + 4 * ii);
            }
            for (int ii = 0; ii < 4; ii++)
            {
                MyBitConvert.Int32InBytes(m_defectdu[ii], buffer, Int32Offset + 16 + 32 + 16 + 4 * ii);
            }
            for (int ii = 0; ii < 16; ii++)
            {
                MyBitConvert.Int32InBytes(m_WaveRoaPosition[ii], buffer, Int32Offset + 16 + 32 + 16 + 16 + 4 * ii);
            }
            for (int ii = 0; ii < 16; ii++)
            {
                MyBitConvert.Int32InBytes(m_Int32IsUporDownSide[ii], buffer, Int32Offset + 16 + 32 + 16 + 16 + 64 + 4 * ii);
            }

            // This is the same 208-byte distance as Read's Int32BasicOffset, grouped as 32 + 16 +
            // 32 + 128.
            Int32 Int32BaiscOffset = Int32Offset + 32 + 16 + 32 + 128;
            // Text is always encoded as GB2312, even a location Read decoded as UTF-8. Only the
            // encoded bytes are written, so the rest of each slot keeps what the buffer already
            // held.
            Encoding.GetEncoding("GB2312").GetBytes(m_UnitID, 0, m_UnitID.Length, buffer, Int32BaiscOffset);
            Encoding.GetEncoding("GB2312").GetBytes(m_ProjectName, 0, m_ProjectName.Length, buffer, Int32BaiscOffset + 100);
            Encoding.GetEncoding("GB2312").GetBytes(m_MaoGanLocation, 0, m_MaoGanLocation.Length, buffer, Int32BaiscOffset + 200);
            Encoding.GetEncoding("GB2312").GetBytes(m_MaoGanID, 0, m_MaoGanID.Length, buffer, Int32BaiscOffset + 300);
            Encoding.GetEncoding("GB2312").GetBytes(m_GroutingDate, 0, m_GroutingDate.Length, buffer, Int32BaiscOffset + 400);
            // The terminator is appended to the stored field itself, not to a copy, so the field
            // keeps it after this call.
            m_TestDate = m_TestDate + "\0";
            Encoding.GetEncoding("GB2312").GetBytes(m_TestDate, 0, m_TestDate.Length, buffer, Int32BaiscOffset + 411);
            m_ReportDate = m_ReportDate + "\0";
            Encoding.GetEncoding("GB2312").GetBytes(m_ReportDate, 0, m_ReportDate.Length, buffer, Int32BaiscOffset + 422);
            Encoding.GetEncoding("GB2312").GetBytes(m_EngineName, 0, m_EngineName.Length, buffer, Int32BaiscOffset + 433);
            Encoding.GetEncoding("GB2312").GetBytes(m_ContractSection, 0, m_ContractSection.Length, buffer, Int32BaiscOffset + 533);
            Encoding.GetEncoding("GB2312").GetBytes(m_InspectionSite, 0, m_InspectionSite.Length, buffer, Int32BaiscOffset + 633);
            Encoding.GetEncoding("GB2312").GetBytes(m_ConstructionUnit, 0, m_ConstructionUnit.Length, buffer, Int32BaiscOffset + 733);
            Encoding.GetEncoding("GB2312").GetBytes(m_SupervisionUnit, 0, m_SupervisionUnit.Length, buffer, Int32BaiscOffset + 833);
            Encoding.GetEncoding("GB2312").GetBytes(m_TestUnit, 0, m_TestUnit.Length, buffer, Int32BaiscOffset + 933);
            Encoding.GetEncoding("GB2312").GetBytes(m_TestPeople, 0, m_TestPeople.Length, buffer, Int32BaiscOffset + 1033);
            Encoding.GetEncoding("GB2312").GetBytes(m_MachineID, 0, m_MachineID.Length, buffer, Int32BaiscOffset + 1133);
            //锚固状态
            Encoding.GetEncoding("GB2312").GetBytes(m_STRCompleteState, 0, m_STRCompleteState.Length, buffer, Int32BaiscOffset + 1233);
            Encoding.GetEncoding("GB2312").GetBytes(m_STRMemo, 0, m_STRMemo.Length, buffer, Int32BaiscOffset + 1333);


            MyBitConvert.Int32InBytes(m_I32MaoGanDiameter, buffer, Int32BaiscOffset + 1433);//锚杆直径
            MyBitConvert.Int32InBytes(m_DesignFullness, buffer, Int32BaiscOffset + 1437);//设计饱满度
            MyBitConvert.Int32InBytes(m_MeasuredFullness, buffer, Int32BaiscOffset + 1441);// 实测饱满度
            MyBitConvert.Int32InBytes(m_I32StandradSelect, buffer, Int32BaiscOffset + 1445);//		规范依据
            MyBitConvert.Int32InBytes(m_I32MaoGanType, buffer, Int32BaiscOffset + 1449);//		锚杆类型
            MyBitConvert.Int32InBytes(m_I32LengthJudgment, buffer, Int32BaiscOffset + 1453);//长度判定
            MyBitConvert.Int32InBytes(m_I32FullnessJudge, buffer, Int32BaiscOffset + 1457);//		锚固密实度判定
            MyBitConvert.Int32InBytes(m_I32GroutingMaterial, buffer, Int32BaiscOffset + 1461);// 锚杆注浆材料
            MyBitConvert.Int32InBytes(m_I32MortarMarking, buffer, Int32BaiscOffset + 1465);//		注浆标号
            MyBitConvert.Int32InBytes(m_I32SurRockGrade, buffer, Int32BaiscOffset + 1469);//		围岩等级
            MyBitConvert.Int32InBytes(m_I32MaoGuGrade, buffer, Int32BaiscOffset + 1473);//	锚固等级
            MyBitConvert.Int32InBytes(m_SelectChn, buffer, Int32BaiscOffset + 1477);
            MyBitConvert.Int32InBytes(m_I32InstrumentModel, buffer, Int32BaiscOffset + 1481);

            // The 16 counts are written first, and Read uses them to slice the entry sections that
            // follow.
            Int32 Int32LetOffSet = Int32BaiscOffset + 1485;
            //波形处理状态
            for (Int32 ii = 0; ii < 16; ii++)
            {
                MyBitConvert.Int32InBytes(chnWaveLetCount[ii], buffer, Int32LetOffSet + 4 * ii);
            }
            Int32LetOffSet += 64;
            // The offset advances by the previous list's size before each list and by the last
            // list's size after the loop, packing the lists back to back as Read expects. Each
            // collection therefore needs at least one inner list, and chnWaveLetCount[ii] must
            // equal the size of list ii.
            for (Int32 ii = 0; ii < m_WaveLetDealType.Count; ii++)
            {
                if (ii > 0)
                {
                    Int32LetOffSet += m_WaveLetDealType[ii - 1].Count * 4;
                }
                for (Int32 jj = 0; jj < m_WaveLetDealType[ii].Count; jj++)
                {
                    MyBitConvert.Int32InBytes(m_WaveLetDealType[ii][jj], buffer, Int32LetOffSet + jj * 4);
                }
            }
            Int32LetOffSet += m_WaveLetDealType[m_WaveLetDealType.Count - 1].Count * 4;

            for (Int32 ii = 0; ii < m_WaveLetDealValve.Count; ii++)
            {
                if (ii > 0)
                {
                    Int32LetOffSet += m_WaveLetDealValve[ii - 1].Count * 4;
                }
                for (Int32 jj = 0; jj < m_WaveLetDealValve[ii].Count; jj++)
                {
                    MyBitConvert.Int32InBytes(m_WaveLetDealValve[ii][jj], buffer, Int32LetOffSet + jj * 4);
                }
            }
            Int32LetOffSet += m_WaveLetDealValve[m_WaveLetDealValve.Count - 1].Count * 4;

            for (Int32 ii = 0; ii < m_WaveLetDealRank.Count; ii++)
            {
                if (ii > 0)
                {
                    Int32LetOffSet += m_WaveLetDealRank[ii - 1].Count * 4;
                }
                for (Int32 jj = 0; jj < m_WaveLetDealRank[ii].Count; jj++)
                {
                    MyBitConvert.Int32InBytes(m_WaveLetDealRank[ii][jj], buffer, Int32LetOffSet + jj * 4);
                }
            }
            Int32LetOffSet += m_WaveLetDealRank[m_WaveLetDealRank.Count - 1].Count * 4;

            //能量
            MyBitConvert.Int32InBytes(_Int32InsertWaveEnergyStart, buffer, Int32LetOffSet);
            MyBitConvert.Int32InBytes(_Int32InsertWaveEnergyEnd, buffer, Int32LetOffSet + 4);
            MyBitConvert.Int32InBytes(_Int32TotalWaveEnergyStart, buffer, Int32LetOffSet + 8);
            MyBitConvert.Int32InBytes(_Int32TotalWaveEnergyEnd, buffer, Int32LetOffSet + 12);
            // Unlike Read, the energy, export and averaging sections are written unconditionally,
            // matching saveLength rather than getLength.
            Int32LetOffSet += 16;

            //截取
            MyBitConvert.Int32InBytes(_I32ExpoortTotalLength, buffer, Int32LetOffSet);
            MyBitConvert.Int32InBytes(_I32EportViewLength, buffer, Int32LetOffSet + 4);
            MyBitConvert.Int32InBytes(_I32ExportOffset, buffer, Int32LetOffSet + 8);
            Int32LetOffSet += 12;

            //均值数据计算
            MyBitConvert.Int32InBytes(_AvgCalCHn.Count, buffer, Int32LetOffSet);
            Int32LetOffSet += 4;
            for (Int32 ii = 0; ii < _AvgCalCHn.Count; ii++)
            {
                MyBitConvert.Int32InBytes(_AvgCalCHn[ii], buffer, Int32LetOffSet);
                Int32LetOffSet += 4;
            }

            //粘贴波形
            MyBitConvert.Int32InBytes(PasteWaveCount, buffer, Int32LetOffSet);
            // Each pasted wave is written as channel index, sample count, then floats, the shape
            // Read's extension branch expects. PasteWaveIndex and PasteWaveData must hold
            // PasteWaveCount entries.
            Int32LetOffSet += 4;
            if (PasteWaveCount > 0)
            {
                for (Int32 ii = 0; ii < PasteWaveCount; ii++)
                {
                    MyBitConvert.Int32InBytes(PasteWaveIndex[ii], buffer, Int32LetOffSet);
                    Int32LetOffSet += 4;
                    MyBitConvert.Int32InBytes(PasteWaveData[ii].Length, buffer, Int32LetOffSet);
                    Int32LetOffSet += 4;

                    for (Int32 jj = 0; jj < PasteWaveData[ii].Length; jj++)
                    {
                        MyBitConvert.SingleInBytes(PasteWaveData[ii][jj], buffer, Int32LetOffSet);
                        Int32LetOffSet += 4;
                    }
                }
            }

            //长度判定标准
            MyBitConvert.Int32InBytes(m_I32LengthStandardSelect, buffer, Int32LetOffSet);
            // The length standard is the last value written; the 200 reserved bytes counted by
            // saveLength are left as they are.
            Int32LetOffSet += 4;

            return l_bRet;
        }

        /// <summary>
        /// These reader flags are set only by ReadMGDAnalyseSaveData from the format marker; they
        /// decide which sections Read consumes and getLength counts.
        /// </summary>
        private Boolean isReadEnergy = false;
        private Boolean isReadExportWaveRange = false;
        private Boolean isReadCalAvg = false;
        private Boolean isReadExtend = false;
        /// <summary>
        /// These three flags are set only when the matching bytes were actually present, so
        /// getLength counts the paste, length-standard and reserve sections only after Read found
        /// them.
        /// </summary>
        private Boolean isExtendCopyPaste = false;
        /// <summary>
        /// GetValue fills this from App.MGDPrintSetInfo.ElengthStandrad, and Read fills it from the
        /// extension when present; otherwise it stays 0.
        /// </summary>
        public Int32 m_I32LengthStandardSelect = 0;//长度判定标准
        private Boolean isExtendLengthStandard = false;
        private Boolean isExtendAdd = false;

        /// <summary>
        /// 工程信息
        /// </summary>
        public string m_UnitID = string.Empty;

        /// <summary>
        /// The text fields occupy fixed slots in the buffer: 100 bytes each, except the three dates
        /// at 11 bytes.
        /// </summary>
        public string m_ProjectName = string.Empty;
        public string m_MaoGanLocation = string.Empty;
        public string m_MaoGanID = string.Empty;
        public string m_GroutingDate = string.Empty;
        public string m_TestDate = string.Empty;
        public string m_ReportDate = string.Empty;
        public string m_EngineName = string.Empty;
        public string m_ContractSection = string.Empty;
        public string m_InspectionSite = string.Empty;
        public string m_ConstructionUnit = string.Empty;
        public string m_SupervisionUnit = string.Empty;
        public string m_TestUnit = string.Empty;
        public string m_TestPeople = string.Empty;
        public string m_MachineID = string.Empty;
        public int m_I32InstrumentModel = 0;//仪器型号
        public int m_I32MaoGanDiameter = 0;//锚杆直径
        public int m_DesignFullness = 0;//设计饱满度（%）
        public int m_MeasuredFullness = 0;//实测饱满度（%）
        public int m_I32StandradSelect = 0;//		规范依据
        public int m_I32MaoGanType = 0;//		锚杆类型
        public int m_I32LengthJudgment = 0;//长度判定
        public int m_I32FullnessJudge = 0;//锚固密实度判定
        public int m_I32GroutingMaterial = 0;//锚杆注浆材料
        public int m_I32MortarMarking = 0;//注浆标号
        public int m_I32SurRockGrade = 0;//围岩等级
        public int m_I32MaoGuGrade = 0;//锚固等级

        public string m_STRCompleteState = string.Empty;
        public string m_STRMemo = string.Empty;

        /// <summary>
        /// Stored after the numeric project fields; GetValue also uses it to choose which channel's
        /// energy window is saved.
        /// </summary>
        public int m_SelectChn = 0;

        /// <summary>
        /// 波形处理状态
        /// </summary>
        public Int32[] chnWaveLetCount = new Int32[16];//各波形通道波形处理状态的数量

        /// <summary>
        /// Three parallel per-channel collections. On read, inner list ii of each is sliced by
        /// chnWaveLetCount[ii], so all three and the count must agree.
        /// </summary>
        public List<List<Int32>> m_WaveLetDealType = new List<List<Int32>>();
        public List<List<Int32>> m_WaveLetDealValve = new List<List<Int32>>();
        public List<List<Int32>> m_WaveLetDealRank = new List<List<Int32>>();

        /// <summary>
        /// 能量数据
        /// </summary>
        public Int32 _Int32InsertWaveEnergyStart = -1;

        /// <summary>
        /// The energy values stay -1 when Read finds no energy section.
        /// </summary>
        public Int32 _Int32InsertWaveEnergyEnd = -1;
        public Int32 _Int32TotalWaveEnergyStart = -1;
        public Int32 _Int32TotalWaveEnergyEnd = -1;

        /// <summary>
        /// 截取
        /// </summary>
        public Int32 _I32ExpoortTotalLength = 0;

        /// <summary>
        /// The export values stay 0 when no export-range section was read.
        /// </summary>
        public Int32 _I32EportViewLength = 0;
        public Int32 _I32ExportOffset = 0;

        /// <summary>
        /// 均值数据计算
        /// </summary>
        public List<Int32> _AvgCalCHn = new List<Int32>();

        /// <summary>
        /// 粘贴波形   
        /// </summary>
        public int PasteWaveCount = 0;//数量

        /// <summary>
        /// Parallel to PasteWaveData: entry k is the channel of pasted wave k.
        /// </summary>
        public List<int> PasteWaveIndex = new List<int>();//通道号

        /// <summary>
        /// Each entry holds one pasted wave's samples; Read allocates new arrays, while GetValue
        /// stores the source arrays.
        /// </summary>
        public List<float[]> PasteWaveData = new List<float[]>();//波形数据

        #endregion 基础设置变量

        #endregion 解析数据存储
    }
}
