/*
 * Holds one analysis-result record, made of a fixed identifier string and twelve numeric values,
 * and copies it to and from a byte buffer. ReadMGDAnalyseResult decodes the identifier as GB2312
 * text and each number with BitConverter. Every position is the caller's offset plus a sum of
 * ConstDefine length constants, and each number is assigned through its property, so every value
 * that differs from the one already held raises PropertyChanged. WriteMGDAnalyseResult puts the
 * same values back through BitConverterHelper at the same positions, into an array the caller has
 * already sized. No length check happens here, so the whole record must lie inside the buffer.
 */
namespace OBROVIA
{
    using System.ComponentModel;
    using System.Text;
    using System;

    //分析结果区数据结构定义//
    public class MGDAnalyseResult: INotifyPropertyChanged
    {
        #region 分析结果区数据结构定义

        /// <summary>
        /// Has no property, so a read changes it silently. It is kept with trailing spaces removed
        /// and padded with spaces again on write: "AB" in an eight-character slot is written as
        /// "AB" plus six spaces and reads back as "AB".
        /// </summary>
        private string m_MGDARFixId = string.Empty;       // "属性预定义，在程序中已经固定"
        /// <summary>
        /// Every numeric field starts at zero, either explicitly or by default, so a write made
        /// before any read stores zeros in each numeric slot.
        /// </summary>
        private int m_I32AnalyseHammerN = 0;              // 分析用第几锤
        private int m_I32PreSentType = 0;                 // 预埋类型
        private int m_I32SpeedLength = 0;                 // 波速仪测量波长
        private float m_FBottomPosition;                  // 桩底时间
        private float m_FHeadPosition;                    // 桩头时间
        private float m_FDefectLocation;                  // 缺陷位置
        private float m_FRodLength;                       // 桩长
        private int m_I32WaveSpeed;                       // 波速度
        private int m_I32LowPassFilter;                   // 低通滤波
        private int m_I32HighPassFilter;                  // 高通滤波
        private int m_I32RefinementIndex;                 // 精细化倍率
        private int m_I32ExpMagn ;                        // 指数放大倍数

        #endregion

        #region INotifyPropertyChanged成员

        /// <summary>
        /// Fires once for each property whose stored value really changes. The argument carries the
        /// property name, such as "FBP", and not the backing field name. Reading a record identical
        /// to the current one raises nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region I32AHN
        /// <summary>
        /// Every property in this class follows this compare, store, notify order. Assigning the
        /// value already held is therefore silent, and listeners only hear about real changes,
        /// including those made by ReadMGDAnalyseResult.
        /// </summary>
        public int I32AHN
        {
            get { return m_I32AnalyseHammerN; }
            set
            {
                if (m_I32AnalyseHammerN != value)
                {
                    m_I32AnalyseHammerN = value;
                    OnPropertyChanged("I32AHN");
                }
            }
        }
        #endregion

        #region I32PST
        public int I32PST
        {
            get { return m_I32PreSentType; }
            set
            {
                if (m_I32PreSentType != value)
                {
                    m_I32PreSentType = value;
                    OnPropertyChanged("I32PST");
                }
            }
        }
        #endregion

        #region I32SL
        public int I32SL
        {
            get { return m_I32SpeedLength; }
            set
            {
                if (m_I32SpeedLength != value)
                {
                    m_I32SpeedLength = value;
                    OnPropertyChanged("I32SL");
                }
            }
        }
        #endregion

        #region FBP
        /// <summary>
        /// The float comparison is exact. Going from 1.0f to 1.0000001f counts as a change and
        /// notifies. Because NaN never equals itself, assigning NaN raises the event on every
        /// assignment, even when NaN is already stored.
        /// </summary>
        public float FBP
        {
            get { return m_FBottomPosition; }
            set
            {
                if (m_FBottomPosition != value)
                {
                    m_FBottomPosition = value;
                    OnPropertyChanged("FBP");
                }
            }
        }
        #endregion

        #region FHP
        public float FHP
        {
            get { return m_FHeadPosition; }
            set
            {
                if (m_FHeadPosition != value)
                {
                    m_FHeadPosition = value;
                    OnPropertyChanged("FHP");
                }
            }
        }
        #endregion

        #region FDL
        public float FDL
        {
            get { return m_FDefectLocation; }
            set
            {
                if (m_FDefectLocation != value)
                {
                    m_FDefectLocation = value;
                    OnPropertyChanged("FDL");
                }
            }
        }
        #endregion

        #region FRL
        public float FRL
        {
            get { return m_FRodLength; }
            set
            {
                if (m_FRodLength != value)
                {
                    m_FRodLength = value;
                    OnPropertyChanged("FRL");
                }
            }
        }
        #endregion

        #region I32WS
        /// <summary>
        /// Integer setters compare exactly as well. Any int is accepted, including zero and
        /// negative values, since nothing here checks ranges.
        /// </summary>
        public int I32WS
        {
            get { return m_I32WaveSpeed; }
            set
            {
                if (m_I32WaveSpeed != value)
                {
                    m_I32WaveSpeed = value;
                    OnPropertyChanged("I32WS");
                }
            }
        }
        #endregion

        #region I32LPF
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

        #region I32HPF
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

        #region I32RFI
        public int I32RFI
        {
            get { return m_I32RefinementIndex; }
            set
            {
                if (m_I32RefinementIndex != value)
                {
                    m_I32RefinementIndex = value;
                    OnPropertyChanged("I32RFI");
                }
            }
        }
        #endregion

        #region I32EM
        public int I32EM
        {
            get { return m_I32ExpMagn; }
            set
            {
                if (m_I32ExpMagn != value)
                {
                    m_I32ExpMagn = value;
                    OnPropertyChanged("I32EM");
                }
            }
        }
        #endregion

        /// <summary>
        /// The delegate is copied into a local before the null test, so a handler removed on
        /// another thread between the test and the call cannot cause a null dereference. With no
        /// subscribers the method does nothing.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region 读写
        /// <summary>
        /// Decodes one record that begins at offset. blRet is never changed, so the result is true
        /// on every path. A buffer too short for a field shows up as an exception from BitConverter
        /// or the encoding instead, and any fields set before that point keep their new values.
        /// </summary>
        public bool ReadMGDAnalyseResult(byte[] buffer, int offset)
        {
            bool blRet = true;
            // Only the space character is trimmed, so any NUL bytes inside the identifier slot
            // remain in the decoded string.
            char charPadding = ' ';

            // Exactly MGDARI32MGDARFixIdLen bytes are decoded, whatever their content. A GB2312
            // Chinese character takes two of those bytes but becomes one character in the string.
            m_MGDARFixId = Encoding.GetEncoding("GB2312").GetString(buffer, offset, ConstDefine.MGDARI32MGDARFixIdLen).TrimEnd(charPadding);

            // Numbers are decoded in the machine's byte order, as BitConverter does. I32AHN sits
            // directly after the identifier slot.
            I32AHN = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen);
            // Each later field adds one more ConstDefine length to the expression before it. If
            // the identifier length were 8 and the int lengths 4, then from offset 100 I32AHN
            // would come from byte 108 and I32PST from byte 112.
            I32PST = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen);
            I32SL = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen);
            // ToSingle needs four bytes at the computed position. The position itself comes only
            // from the ConstDefine sums, not from the size of a float.
            FBP = BitConverter.ToSingle(buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen);
            FHP = BitConverter.ToSingle(buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen);
            FDL = BitConverter.ToSingle(buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen);
            FRL = BitConverter.ToSingle(buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen);
            // The reads switch back to ToInt32 here. This sequence of offset expressions must stay
            // identical to the one in WriteMGDAnalyseResult, or the two methods will place fields
            // differently.
            I32WS = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen + ConstDefine.MGDARFDefectLocationLen);
            I32LPF = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen + ConstDefine.MGDARFDefectLocationLen + ConstDefine.MGDARI32WaveSpeedLen);
            I32HPF = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen + ConstDefine.MGDARFDefectLocationLen + ConstDefine.MGDARI32WaveSpeedLen + ConstDefine.MGDARI32LowPassFilterLen);
            I32RFI = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen + ConstDefine.MGDARFDefectLocationLen + ConstDefine.MGDARI32WaveSpeedLen + ConstDefine.MGDARI32LowPassFilterLen + ConstDefine.MGDARI32HighPassFilterLen);
            // I32EM is the last value read, so the record ends one I32EM slot after this position,
            // and that byte must still be inside the buffer.
            I32EM = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen + ConstDefine.MGDARFDefectLocationLen + ConstDefine.MGDARI32WaveSpeedLen + ConstDefine.MGDARI32LowPassFilterLen + ConstDefine.MGDARI32HighPassFilterLen + ConstDefine.MGDARI32RefinementIndexLen);

            return blRet;
        }

        /// <summary>
        /// Writes into the array the caller passes; the ref is never used to replace that array.
        /// The array must already reach past the last slot at offset. Values come from the property
        /// getters, so whatever was last read or assigned is what gets written.
        /// </summary>
        public bool WriteMGDAnalyseResult(ref byte[] buffer, int offset)
        {
            bool blRet = true;
            // Spaces are used for padding because ReadMGDAnalyseResult trims exactly that
            // character, so the padding vanishes on the next read.
            char charPadding = ' ';

            // Same offsets as ReadMGDAnalyseResult, so a written record reads back unchanged.
            BitConverterHelper.WriteBytes(m_MGDARFixId.PadRight(ConstDefine.MGDARI32MGDARFixIdLen, charPadding), buffer, offset, ConstDefine.MGDARI32MGDARFixIdLen);
            // The numeric overloads of BitConverterHelper.WriteBytes get no length argument. The
            // next position is still advanced by the ConstDefine lengths, exactly as on the read
            // side.
            BitConverterHelper.WriteBytes(I32AHN, buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen);
            BitConverterHelper.WriteBytes(I32PST, buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen);
            BitConverterHelper.WriteBytes(I32SL, buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen);
            BitConverterHelper.WriteBytes(FBP, buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen);
            BitConverterHelper.WriteBytes(FHP, buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen);
            BitConverterHelper.WriteBytes(FDL, buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen);
            BitConverterHelper.WriteBytes(FRL, buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen);
            BitConverterHelper.WriteBytes(I32WS, buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen + ConstDefine.MGDARFDefectLocationLen);
            BitConverterHelper.WriteBytes(I32LPF, buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen + ConstDefine.MGDARFDefectLocationLen + ConstDefine.MGDARI32WaveSpeedLen);
            BitConverterHelper.WriteBytes(I32HPF, buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen + ConstDefine.MGDARFDefectLocationLen + ConstDefine.MGDARI32WaveSpeedLen + ConstDefine.MGDARI32LowPassFilterLen);
            BitConverterHelper.WriteBytes(I32RFI, buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen + ConstDefine.MGDARFDefectLocationLen + ConstDefine.MGDARI32WaveSpeedLen + ConstDefine.MGDARI32LowPassFilterLen + ConstDefine.MGDARI32HighPassFilterLen);
            BitConverterHelper.WriteBytes(I32EM, buffer, offset + ConstDefine.MGDARI32MGDARFixIdLen + ConstDefine.MGDARI32AnalyseHammerNLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARI32SpeedLengthLen + ConstDefine.MGDARI32PreSentTypeLen + ConstDefine.MGDARFBottomPositionLen + ConstDefine.MGDARFHeadPositionLen + ConstDefine.MGDARFDefectLocationLen + ConstDefine.MGDARI32WaveSpeedLen + ConstDefine.MGDARI32LowPassFilterLen + ConstDefine.MGDARI32HighPassFilterLen + ConstDefine.MGDARI32RefinementIndexLen);

            // blRet is never set to false, so a caller cannot learn anything from this result.
            return blRet;
        }
        #endregion
    }
}
