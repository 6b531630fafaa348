/*
 * Holds one test-parameter record: a fixed identifier plus twenty-three values (floats, ints,
 * bytes and one string). Each value sits behind a property that raises PropertyChanged only when
 * the stored value changes. ReadMGDTestArgs walks the buffer from the caller's offset, placing
 * each field at the sum of the ConstDefine lengths of every field before it, and assigns through
 * the properties, so a bound view sees one event per field that differs. WriteMGDTestArgs rebuilds
 * the same sums and writes through BitConverterHelper, so the two methods agree on every position.
 * Both return true on every path, and a buffer that is too short shows up only as an exception.
 */
namespace OBROVIA
{
    using System;
    using System.ComponentModel;
    using System.Text;

    // 作用：    测试参数结构定义
    public class MGDTestArgs : INotifyPropertyChanged
    {
        #region 测试参数结构定义

        /// <summary>
        /// Loaded only by ReadMGDTestArgs, with trailing spaces removed, and written back padded
        /// with spaces. It has no property, so it changes without an event.
        /// </summary>
        private string m_MGDTAFixId = string.Empty;           // "属性预定义，在程序中已经固定"
        /// <summary>
        /// These fields start at zero or an empty string. A write made before any read or
        /// assignment therefore stores zeros and an all-space text slot.
        /// </summary>
        float m_FPresetLength = 0;                            // 预埋长度
        float m_FExposedLength = 0;                           // 外露长度
        int m_I32GanTiWaveSpeed = 0;                          // 杆体声波速
        int m_I32GanXiWaveSpeed = 0;                          // 杆体剪波速
        int m_I32TriggerLevel = 0;                            // 触发阀值
        int m_I32HighPassFilter = 0;                          // 高通滤波
        int m_I32LowPassFilter = 0;                           // 低通滤波
        int m_I32SampleNumber = 0;                            // 模拟采样点数
        int m_I32SampleIntervalCalMd = 0;                     // 模拟采样间隔算法
        int m_I32SampleLength = 0;                            // 模拟采样长度
        float m_FSampleInterval = 0;                          // 采样间隔
        int m_I32DelayPoints = 0;                             // 触发点前延迟点数
        /// <summary>
        /// BTM and BTfM are single bytes, so values above 255 cannot be held. The read takes
        /// exactly one byte per slot.
        /// </summary>
        byte m_BTestMode = 0;                                 // 测试方式
        byte m_BTransferMode = 0;                             // 传递方式
        int m_I32SampleMode = 0;                              // 取样方式
        int m_I32MaoGanType = 0;                              // 锚杆类型
        int m_I32MaoGanDiameter = 0;                          // 锚杆直径/径向
        int m_I32HoleDiameter = 0;                            // 孔径
        /// <summary>
        /// The only text value among the parameters. It is decoded as GB2312 and keeps any NUL
        /// bytes, because only spaces are trimmed.
        /// </summary>
        string m_STRGroutDate = string.Empty;                 // 注浆日期
        int m_I32GroutingMaterial = 0;                        // 注入材料
        int m_I32MortarMarking = 0;                           // 砂浆标记/抗压
        int m_I32SurRockGrade = 0;                            // 围岩级别
        /// <summary>
        /// The last value in the layout; its slot comes right after the one for m_I32SurRockGrade.
        /// </summary>
        byte m_BAnalyFlag = 0;                                // 算法判断更新
        string m_StrReserve = string.Empty;                   // 暂时为保留属性，以备后用
       

        #endregion

        #region INotifyPropertyChanged成员

        /// <summary>
        /// Raised with the property name, for example "I32SN", once for each changed value,
        /// including every changed value loaded by ReadMGDTestArgs.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region FPL
        /// <summary>
        /// FPL backs m_FPresetLength. The float comparison is exact, so any bit-level difference
        /// notifies, while NaN differs from itself and notifies on every assignment.
        /// </summary>
        public float FPL
        {
            get { return m_FPresetLength; }
            set
            {
                if (m_FPresetLength != value)
                {
                    m_FPresetLength = value;
                    OnPropertyChanged("FPL");
                }
            }
        }
        #endregion

        #region FEL
        /// <summary>
        /// FEL backs m_FExposedLength and is read from the slot that follows FPL's.
        /// </summary>
        public float FEL
        {
            get { return m_FExposedLength; }
            set
            {
                if (m_FExposedLength != value)
                {
                    m_FExposedLength = value;
                    OnPropertyChanged("FEL");
                }
            }
        }
        #endregion

        #region I32GTWS
        /// <summary>
        /// I32GTWS backs m_I32GanTiWaveSpeed. Nothing checks its range; zero and negative values
        /// are stored as given.
        /// </summary>
        public int I32GTWS
        {
            get { return m_I32GanTiWaveSpeed; }
            set
            {
                if (m_I32GanTiWaveSpeed != value)
                {
                    m_I32GanTiWaveSpeed = value;
                    OnPropertyChanged("I32GTWS");
                }
            }
        }
        #endregion

        #region I32GXWS
        /// <summary>
        /// I32GXWS backs m_I32GanXiWaveSpeed and occupies the slot after I32GTWS, one
        /// MGDTAI32GanTiWaveSpeedLen further on.
        /// </summary>
        public int I32GXWS
        {
            get { return m_I32GanXiWaveSpeed; }
            set
            {
                if (m_I32GanXiWaveSpeed != value)
                {
                    m_I32GanXiWaveSpeed = value;
                    OnPropertyChanged("I32GXWS");
                }
            }
        }
        #endregion

        #region I32TL
        /// <summary>
        /// I32TL backs m_I32TriggerLevel. It is the last value placed before the two filter slots.
        /// </summary>
        public int I32TL
        {
            get { return m_I32TriggerLevel; }
            set
            {
                if (m_I32TriggerLevel != value)
                {
                    m_I32TriggerLevel = value;
                    OnPropertyChanged("I32TL");
                }
            }
        }
        #endregion

        #region I32HPF
        /// <summary>
        /// I32HPF comes before I32LPF in this record's layout. Moving either slot means changing
        /// both the read sums and the write sums.
        /// </summary>
        public int I32HPF
        {
            get { return m_I32HighPassFilter; }
            set
            {
                if (m_I32HighPassFilter != value)
                {
                    m_I32HighPassFilter = value;
                    OnPropertyChanged("I32HPF");
                }
            }
        }
        #endregion

        #region I32LPF
        /// <summary>
        /// I32LPF backs m_I32LowPassFilter and sits one MGDTAI32HighPassFilterLen after I32HPF.
        /// </summary>
        public int I32LPF
        {
            get { return m_I32LowPassFilter; }
            set
            {
                if (m_I32LowPassFilter != value)
                {
                    m_I32LowPassFilter = value;
                    OnPropertyChanged("I32LPF");
                }
            }
        }
        #endregion

        #region I32SN
        /// <summary>
        /// I32SN has the same name as the wave-count parameter of MGDTestData.ReadMGDTestData,
        /// which returns false at once when that count is negative.
        /// </summary>
        public int I32SN
        {
            get { return m_I32SampleNumber; }
            set
            {
                if (m_I32SampleNumber != value)
                {
                    m_I32SampleNumber = value;
                    OnPropertyChanged("I32SN");
                }
            }
        }
        #endregion

        #region I32SICMD
        /// <summary>
        /// I32SICMD backs m_I32SampleIntervalCalMd. Its slot length is
        /// MGDTAI32SampleIntervalCalMdLen, and that length shifts every later field.
        /// </summary>
        public int I32SICMD
        {
            get { return m_I32SampleIntervalCalMd; }
            set
            {
                if (m_I32SampleIntervalCalMd != value)
                {
                    m_I32SampleIntervalCalMd = value;
                    OnPropertyChanged("I32SICMD");
                }
            }
        }
        #endregion

        #region I32SL
        /// <summary>
        /// I32SL has the same name as the samples-per-wave parameter of
        /// MGDTestData.ReadMGDTestData, which allocates one float array of that length per wave.
        /// </summary>
        public int I32SL
        {
            get { return m_I32SampleLength; }
            set
            {
                if (m_I32SampleLength != value)
                {
                    m_I32SampleLength = value;
                    OnPropertyChanged("I32SL");
                }
            }
        }
        #endregion

        #region FSI
        /// <summary>
        /// FSI is a float. It follows the I32SL slot and precedes I32DP, so MGDTAFSampleIntervalLen
        /// is part of every offset after it.
        /// </summary>
        public float FSI
        {
            get { return m_FSampleInterval; }
            set
            {
                if (m_FSampleInterval != value)
                {
                    m_FSampleInterval = value;
                    OnPropertyChanged("FSI");
                }
            }
        }
        #endregion

        #region I32DP
        /// <summary>
        /// I32DP backs m_I32DelayPoints and is the last int before the two single-byte values.
        /// </summary>
        public int I32DP
        {
            get { return m_I32DelayPoints; }
            set
            {
                if (m_I32DelayPoints != value)
                {
                    m_I32DelayPoints = value;
                    OnPropertyChanged("I32DP");
                }
            }
        }
        #endregion

        #region BTM
        /// <summary>
        /// BTM is a single byte, read by indexing and so never through BitConverter; only the first
        /// byte of its slot counts.
        /// </summary>
        public byte BTM
        {
            get { return m_BTestMode; }
            set
            {
                if (m_BTestMode != value)
                {
                    m_BTestMode = value;
                    OnPropertyChanged("BTM");
                }
            }
        }
        #endregion

        #region BTfM
        /// <summary>
        /// BTfM differs from BTM only by the lowercase f. It is read from the byte one
        /// MGDTATestModeLen after BTM.
        /// </summary>
        public byte BTfM
        {
            get { return m_BTransferMode; }
            set
            {
                if (m_BTransferMode != value)
                {
                    m_BTransferMode = value;
                    OnPropertyChanged("BTfM");
                }
            }
        }
        #endregion

        #region I32SM
        /// <summary>
        /// I32SM is the first int after the two byte slots, so its offset includes both
        /// MGDTATestModeLen and MGDTATransferModeLen.
        /// </summary>
        public int I32SM
        {
            get { return m_I32SampleMode; }
            set
            {
                if (m_I32SampleMode != value)
                {
                    m_I32SampleMode = value;
                    OnPropertyChanged("I32SM");
                }
            }
        }
        #endregion

        #region I32MGT
        /// <summary>
        /// I32MGT backs m_I32MaoGanType. Any int is accepted and stored as given.
        /// </summary>
        public int I32MGT
        {
            get { return m_I32MaoGanType; }
            set
            {
                if (m_I32MaoGanType != value)
                {
                    m_I32MaoGanType = value;
                    OnPropertyChanged("I32MGT");
                }
            }
        }
        #endregion

        #region I32MGD
        /// <summary>
        /// I32MGD backs m_I32MaoGanDiameter and sits one MGDTAI32MaoGanTypeLen after I32MGT.
        /// </summary>
        public int I32MGD
        {
            get { return m_I32MaoGanDiameter; }
            set
            {
                if (m_I32MaoGanDiameter != value)
                {
                    m_I32MaoGanDiameter = value;
                    OnPropertyChanged("I32MGD");
                }
            }
        }
        #endregion

        #region I32HD
        /// <summary>
        /// I32HD backs m_I32HoleDiameter and is the last value before the text slot.
        /// </summary>
        public int I32HD
        {
            get { return m_I32HoleDiameter; }
            set
            {
                if (m_I32HoleDiameter != value)
                {
                    m_I32HoleDiameter = value;
                    OnPropertyChanged("I32HD");
                }
            }
        }
        #endregion

        #region STRGD
        /// <summary>
        /// STRGD is compared by value, so assigning equal text is silent. A null value would make
        /// WriteMGDTestArgs throw at PadRight.
        /// </summary>
        public string STRGD
        {
            get { return m_STRGroutDate; }
            set
            {
                if (m_STRGroutDate != value)
                {
                    m_STRGroutDate = value;
                    OnPropertyChanged("STRGD");
                }
            }
        }
        #endregion

        #region I32GM
        /// <summary>
        /// I32GM is the first field after the text slot, so its position depends on
        /// MGDTASTRGroutDateLen, a length counted in bytes.
        /// </summary>
        public int I32GM
        {
            get { return m_I32GroutingMaterial; }
            set
            {
                if (m_I32GroutingMaterial != value)
                {
                    m_I32GroutingMaterial = value;
                    OnPropertyChanged("I32GM");
                }
            }
        }
        #endregion

        #region I32MM
        /// <summary>
        /// I32MM backs m_I32MortarMarking and lies one MGDTAI32GroutingMaterialLen after I32GM.
        /// </summary>
        public int I32MM
        {
            get { return m_I32MortarMarking; }
            set
            {
                if (m_I32MortarMarking !=value)
                {
                    m_I32MortarMarking = value;
                    OnPropertyChanged("I32MM");
                }
            }
        }
        #endregion

        #region I32SRG
        /// <summary>
        /// I32SRG backs m_I32SurRockGrade and is the last int in the record.
        /// </summary>
        public int I32SRG
        {
            get { return m_I32SurRockGrade; }
            set
            {
                if (m_I32SurRockGrade != value)
                {
                    m_I32SurRockGrade = value;
                    OnPropertyChanged("I32SRG");
                }
            }
        }
        #endregion

        #region BAF
        /// <summary>
        /// BAF is a single byte and the final field. The record therefore ends one
        /// MGDTAI32SurRockGradeLen after I32SRG's start plus the length of BAF's own slot.
        /// </summary>
        public byte BAF
        {
            get { return m_BAnalyFlag; }
            set
            {
                if (m_BAnalyFlag != value)
                {
                    m_BAnalyFlag = value;
                    OnPropertyChanged("BAF");
                }
            }
        }
        #endregion
        /// <summary>
        /// 属性改变事件
        /// </summary>
        /// <param name="propertyName"></param>
        private void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied before the null test so that a handler removed between the
            // test and the call cannot cause a null dereference. With no subscribers nothing is
            // raised.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region 读写
        /// <summary>
        /// 从缓冲区buffer第offset字节处读取测试参数
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public bool ReadMGDTestArgs(byte[] buffer, int offset)
        {
            // blRet is never changed, so the result is true on every path. If the buffer ends
            // early, BitConverter or the indexer throws, and fields assigned before that keep
            // their new values.
            bool blRet = true;
            char charPadding = ' ';

            // The identifier takes exactly MGDTAI32MGDTAFixIdLen bytes. Every later offset starts
            // by adding that length.
            m_MGDTAFixId = Encoding.GetEncoding("GB2312").GetString(buffer, offset, ConstDefine.MGDTAI32MGDTAFixIdLen).TrimEnd(charPadding);

            // From here on, each offset is the previous field's offset plus that field's length.
            // With an identifier length of 8 and 4-byte float slots, FPL would be read at offset +
            // 8 and FEL at offset + 12.
            FPL = BitConverter.ToSingle(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen);
            FEL = BitConverter.ToSingle(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen);
            // The read switches to ToInt32 here. It decodes in the machine's byte order, like
            // every BitConverter call in this method.
            I32GTWS = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen);
            I32GXWS = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen);
            I32TL = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen);
            I32HPF = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen);
            I32LPF = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen);
            // The sample-count field. Its offset adds the two filter lengths, in the order
            // high-pass then low-pass.
            I32SN = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen);
            I32SICMD = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen);
            I32SL = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen);
            // FSI is the only float after FEL, read with ToSingle at the sum that ends with
            // MGDTAI32SampleLengthLen.
            FSI = BitConverter.ToSingle(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen);
            I32DP = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen);
            // Read as one byte by indexing. Any extra bytes in a slot longer than one byte are
            // skipped over by the next sum.
            BTM = buffer[offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen];
            BTfM = buffer[offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen];
            // This sum now includes both byte-slot lengths, so the int that follows lands after
            // BTM and BTfM.
            I32SM = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen); 
            I32MGT = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen +ConstDefine.MGDTATransferModeLen +ConstDefine.MGDTAI32SampleModeLen );
            I32MGD = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen);
            I32HD = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen);
            // Decodes MGDTASTRGroutDateLen bytes as GB2312 and trims spaces only, so a NUL-filled
            // slot yields NUL characters, not "".
            STRGD = Encoding.GetEncoding("GB2312").GetString(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen + ConstDefine.MGDTAI32HoleDiameterLen, ConstDefine.MGDTASTRGroutDateLen).TrimEnd(charPadding);
            // The next offset adds MGDTASTRGroutDateLen, the text slot's length in bytes, not the
            // length of the decoded string.
            I32GM = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen + ConstDefine.MGDTAI32HoleDiameterLen + ConstDefine.MGDTASTRGroutDateLen);
            I32MM = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen + ConstDefine.MGDTAI32HoleDiameterLen + ConstDefine.MGDTASTRGroutDateLen + ConstDefine.MGDTAI32GroutingMaterialLen);
            I32SRG = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen + ConstDefine.MGDTAI32HoleDiameterLen + ConstDefine.MGDTASTRGroutDateLen + ConstDefine.MGDTAI32GroutingMaterialLen + ConstDefine.MGDTAI32MortarMarkingLen);
            // The final byte, located at the longest sum in the method. The buffer must hold at
            // least this index.
            BAF = buffer[offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen + ConstDefine.MGDTAI32HoleDiameterLen + ConstDefine.MGDTASTRGroutDateLen + ConstDefine.MGDTAI32GroutingMaterialLen + ConstDefine.MGDTAI32MortarMarkingLen+ConstDefine.MGDTAI32SurRockGradeLen];

            return blRet;
        }
        /// <summary>
        /// 将测试参数写入缓冲区buffer第offset处
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public bool WriteMGDTestArgs(ref byte[] buffer, int offset)
        {
            // Writes the current property values into the caller's array without resizing it. The
            // ref parameter is never reassigned.
            bool blRet = true;
            char charPadding = ' ';

            // The identifier is padded with spaces to its slot length, so a default empty
            // identifier becomes a slot full of spaces.
            BitConverterHelper.WriteBytes(m_MGDTAFixId.PadRight(ConstDefine.MGDTAI32MGDTAFixIdLen, charPadding), buffer, offset, ConstDefine.MGDTAI32MGDTAFixIdLen);
            // From here, each offset repeats the exact expression used for the same field in
            // ReadMGDTestArgs. Changing a sum in one method alone would desynchronize the two.
            BitConverterHelper.WriteBytes(FPL, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen);
            BitConverterHelper.WriteBytes(FEL, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen);
            BitConverterHelper.WriteBytes(I32GTWS, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen);
            BitConverterHelper.WriteBytes(I32GXWS, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen);
            BitConverterHelper.WriteBytes(I32TL, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen);
            BitConverterHelper.WriteBytes(I32HPF, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen);
            BitConverterHelper.WriteBytes(I32LPF, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen);
            BitConverterHelper.WriteBytes(I32SN, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen);
            BitConverterHelper.WriteBytes(I32SICMD, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen);
            BitConverterHelper.WriteBytes(I32SL, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen);
            BitConverterHelper.WriteBytes(FSI, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen);
            BitConverterHelper.WriteBytes(I32DP, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen);
            // BTM goes through the byte overload of BitConverterHelper.WriteBytes at the position
            // the read indexes directly.
            BitConverterHelper.WriteBytes(BTM, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen);
            BitConverterHelper.WriteBytes(BTfM, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen);
            BitConverterHelper.WriteBytes(I32SM, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen);
            BitConverterHelper.WriteBytes(I32MGT, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen);
            BitConverterHelper.WriteBytes(I32MGD, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen);
            BitConverterHelper.WriteBytes(I32HD, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen);
            // STRGD is padded with spaces to MGDTASTRGroutDateLen characters. PadRight never
            // shortens, so longer text is passed on at full length with the slot length as the
            // limit argument.
            BitConverterHelper.WriteBytes(STRGD.PadRight(ConstDefine.MGDTASTRGroutDateLen, charPadding), buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen + ConstDefine.MGDTAI32HoleDiameterLen, ConstDefine.MGDTASTRGroutDateLen);
            BitConverterHelper.WriteBytes(I32GM, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen + ConstDefine.MGDTAI32HoleDiameterLen + ConstDefine.MGDTASTRGroutDateLen);
            BitConverterHelper.WriteBytes(I32MM, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen + ConstDefine.MGDTAI32HoleDiameterLen + ConstDefine.MGDTASTRGroutDateLen + ConstDefine.MGDTAI32GroutingMaterialLen);
            BitConverterHelper.WriteBytes(I32SRG, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen + ConstDefine.MGDTAI32HoleDiameterLen + ConstDefine.MGDTASTRGroutDateLen + ConstDefine.MGDTAI32GroutingMaterialLen + ConstDefine.MGDTAI32MortarMarkingLen);
            // Writes the last field. The buffer has to reach past this offset for the record to
            // fit.
            BitConverterHelper.WriteBytes(BAF, buffer, offset + ConstDefine.MGDTAI32MGDTAFixIdLen + ConstDefine.MGDTAFPresetLengthLen + ConstDefine.MGDTAFExposedLengthLen + ConstDefine.MGDTAI32GanTiWaveSpeedLen + ConstDefine.MGDTAI32GanXiWaveSpeedLen + ConstDefine.MGDTAI32TriggerLevelLen + ConstDefine.MGDTAI32HighPassFilterLen + ConstDefine.MGDTAI32LowPassFilterLen + ConstDefine.MGDTAI32SampleNumberlen + ConstDefine.MGDTAI32SampleIntervalCalMdLen + ConstDefine.MGDTAI32SampleLengthLen + ConstDefine.MGDTAFSampleIntervalLen + ConstDefine.MGDTAI32DelayPointsLen + ConstDefine.MGDTATestModeLen + ConstDefine.MGDTATransferModeLen + ConstDefine.MGDTAI32SampleModeLen + ConstDefine.MGDTAI32MaoGanTypeLen + ConstDefine.MGDTAI32MaoGanDiameterLen + ConstDefine.MGDTAI32HoleDiameterLen + ConstDefine.MGDTASTRGroutDateLen + ConstDefine.MGDTAI32GroutingMaterialLen + ConstDefine.MGDTAI32MortarMarkingLen + ConstDefine.MGDTAI32SurRockGradeLen);

            // blRet is never set to false, so callers cannot learn anything from this value.
            return blRet;            
        }
        #endregion
    }
}
