/*
 * Holds one project-information record of fixed-width text fields and copies it to and from a byte
 * buffer. ReadMGDProjectMessage decodes each field from a slot that starts at the sum of the
 * ConstDefine lengths before it. Most fields are GB2312, but STRIN, STRMGL and STRMEMO are first
 * scored by MyBitConvert.UTF8_probability and decoded as UTF-8 when the score is positive. Every
 * field goes through its property, so each value that differs from the one held raises
 * PropertyChanged. WriteMGDProjectMessage pads every string with spaces to its slot length and
 * passes it to BitConverterHelper at the same offsets.
 */
namespace OBROVIA
{
    using System.ComponentModel;
    using System.Text;
    using System;

    // 作用：    工程信息格式定义
    public class MGDProjectMessage : INotifyPropertyChanged
    {
        #region  工程信息格式定义

        /// <summary>
        /// The identifier has no property: it is stored with trailing spaces removed and changes
        /// without an event.
        /// </summary>
        private string m_MGDPMFixId = string.Empty;            // "属性预定义，在程序中已经固定"
        private string m_STRProjectName = string.Empty;        // 工程名称
        private string m_STRItemName = string.Empty;           // 工程名称
        private string m_STRMaoGanID = string.Empty;           // 锚杆编号
        private string m_STRMaoGanLocation = string.Empty;     // 锚杆位置
        private string m_STRTestDate = string.Empty;           // 测试日期
        private string m_STRTestTime = string.Empty;           // 测试时间
        private string m_STRMEMO = string.Empty;               // 文字注释区
        private string m_STREQNUM = string.Empty;              // 设备号
        private string m_STRReserve = string.Empty;            // 暂时为保留属性，以备后用

        #endregion

        #region INotifyPropertyChanged成员

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region STRPN
        /// <summary>
        /// The != comparison on strings is by value, so assigning equal text is silent. A null
        /// assigned here would make WriteMGDProjectMessage throw at PadRight.
        /// </summary>
        public string STRPN
        {
            get { return m_STRProjectName; }
            set
            {
                if (m_STRProjectName != value)
                {
                    m_STRProjectName = value;
                    OnPropertyChanged("STRPN");
                }
            }
        }
        #endregion

        #region STRIN
        public string STRIN
        {
            get { return m_STRItemName; }
            set
            {
                if (m_STRItemName != value)
                {
                    m_STRItemName = value;
                    OnPropertyChanged("STRIN");
                }
            }
        }
        #endregion

        #region STRMGID
        public string STRMGID
        {
            get { return m_STRMaoGanID; }
            set
            {
                if (m_STRMaoGanID != value)
                {
                    m_STRMaoGanID = value;
                    OnPropertyChanged("STRMGID");
                }
            }
        }
        #endregion

        #region STRMGL
        public string STRMGL
        {
            get { return m_STRMaoGanLocation; }
            set
            {
                if (m_STRMaoGanLocation != value)
                {
                    m_STRMaoGanLocation = value;
                    OnPropertyChanged("STRMGL");
                }
            }
        }
        #endregion

        #region STRTD
        public string STRTD
        {
            get { return m_STRTestDate; }
            set
            {
                if (m_STRTestDate != value)
                {
                    m_STRTestDate = value;
                    OnPropertyChanged("STRTD");
                }
            }
        }
        #endregion

        #region STRTT
        public string STRTT
        {
            get { return m_STRTestTime; }
            set
            {
                if (m_STRTestTime != value)
                {
                    m_STRTestTime = value;
                    OnPropertyChanged("STRTT");
                }
            }
        }
        #endregion

        #region STRMEMO
        public string STRMEMO
        {
            get { return m_STRMEMO; }
            set
            {
                if (m_STRMEMO != value)
                {
                    m_STRMEMO = value;
                    OnPropertyChanged("STRMEMO");
                }
            }
        }
        #endregion

        #region STREQNUM
        public string STREQNUM
        {
            get { return m_STREQNUM;}
            set
            {
                if (m_STREQNUM != value)
                {
                    m_STREQNUM = value;
                    OnPropertyChanged("STREQNUM");
                }
            }
        }
        #endregion

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region  读写
        /// <summary>
        /// The result is true on every path; a buffer too short for a slot produces an exception,
        /// not false. STRPN, STRMGID, STRTD, STRTT and STREQNUM always use GB2312, with no UTF-8
        /// test.
        /// </summary>
        public bool ReadMGDProjectMessage(byte[] buffer, int offset)
        {
            bool blRet = true;
            // Only spaces are trimmed, so NUL padding survives in any field that no later step
            // cleans up.
            char charPadding = ' ';

            m_MGDPMFixId = Encoding.GetEncoding("GB2312").GetString(buffer, offset, ConstDefine.MGDPMI32MGDPMFixIdLen).TrimEnd(charPadding);

            STRPN = Encoding.GetEncoding("GB2312").GetString(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen, ConstDefine.MGDPMSTRProjectNameLen).TrimEnd(charPadding);

            // Only a score above zero selects UTF-8. Zero or a negative score keeps GB2312.
            if (MyBitConvert.UTF8_probability(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen, ConstDefine.MGDPMSTRItemNameLen) > 0) //UTF8格式的，因为锚杆大师老的是以GB2312编码，所以这里需要区分这两者
           {
               STRIN = Encoding.GetEncoding("utf-8").GetString(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen, ConstDefine.MGDPMSTRItemNameLen).TrimEnd(charPadding);
               // NUL characters are removed wherever they appear, on the UTF-8 path only, so
               // "AB\0\0" becomes "AB". The property is assigned twice, and the second assignment
               // raises another event whenever the removal changes the text.
               STRIN = STRIN.Replace("\0", string.Empty);
           }
            else
           {
               // This path keeps NUL characters, so a slot of zero bytes decodes to a string of
               // NULs rather than an empty string.
               STRIN = Encoding.GetEncoding("GB2312").GetString(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen, ConstDefine.MGDPMSTRItemNameLen).TrimEnd(charPadding);
           }

            STRMGID =Encoding.GetEncoding("GB2312").GetString(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen, ConstDefine.MGDPMSTRMGIDLen).TrimEnd(charPadding);

            if (MyBitConvert.UTF8_probability(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen, ConstDefine.MGDPMSTRMGLocationLen) > 0) //UTF8格式的，因为锚杆大师老的是以GB2312编码，所以这里需要区分这两者
           {
               STRMGL = Encoding.GetEncoding("utf-8").GetString(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen, ConstDefine.MGDPMSTRMGLocationLen).TrimEnd(charPadding);
               STRMGL = STRMGL.Replace("\0", string.Empty);
           }
            else
           {
               STRMGL = Encoding.GetEncoding("GB2312").GetString(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen, ConstDefine.MGDPMSTRMGLocationLen).TrimEnd(charPadding);
           }

            // Covers both the empty result and a NUL-filled GB2312 slot. Any value whose first
            // character is '\0' becomes "", even when text follows, so "\0AB" also becomes "". The
            // length test comes first, so an empty string is never indexed.
            if(STRMGL.Length == 0 || STRMGL[0]==0)STRMGL= "";

            // The date and time slots always use GB2312 and get no NUL cleanup, so trailing NUL
            // bytes stay in STRTD and STRTT.
            STRTD = Encoding.GetEncoding("GB2312").GetString(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen + ConstDefine.MGDPMSTRMGLocationLen, ConstDefine.MGDPMSTRTestDateLen).TrimEnd(charPadding);
            STRTT = Encoding.GetEncoding("GB2312").GetString(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen + ConstDefine.MGDPMSTRMGLocationLen + ConstDefine.MGDPMSTRTestDateLen, ConstDefine.MGDPMSTRTestTimeLen).TrimEnd(charPadding);

            if (MyBitConvert.UTF8_probability(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen + ConstDefine.MGDPMSTRMGLocationLen + ConstDefine.MGDPMSTRTestDateLen + ConstDefine.MGDPMSTRTestTimeLen, ConstDefine.MGDPMSTRMEMOLen) > 0) //UTF8格式的，因为锚杆大师老的是以GB2312编码，所以这里需要区分这两者
           {
               STRMEMO = Encoding.GetEncoding("utf-8").GetString(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen + ConstDefine.MGDPMSTRMGLocationLen + ConstDefine.MGDPMSTRTestDateLen + ConstDefine.MGDPMSTRTestTimeLen, ConstDefine.MGDPMSTRMEMOLen).TrimEnd(charPadding);
               STRMEMO = STRMEMO.Replace("\0", string.Empty);
           }
            else
           {
               STRMEMO = Encoding.GetEncoding("GB2312").GetString(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen + ConstDefine.MGDPMSTRMGLocationLen + ConstDefine.MGDPMSTRTestDateLen + ConstDefine.MGDPMSTRTestTimeLen, ConstDefine.MGDPMSTRMEMOLen).TrimEnd(charPadding);
           }

            // Same rule as for STRMGL: a value that is empty or begins with '\0' is reset to "".
            if (STRMEMO.Length == 0 || STRMEMO[0] == 0) STRMEMO = "";

            // STREQNUM is the last slot, so the record ends at offset plus every length from the
            // identifier through MGDPMSTREQNUMLen.
            STREQNUM = Encoding.GetEncoding("GB2312").GetString(buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen + ConstDefine.MGDPMSTRMGLocationLen + ConstDefine.MGDPMSTRTestDateLen + ConstDefine.MGDPMSTRTestTimeLen + ConstDefine.MGDPMSTRMEMOLen, ConstDefine.MGDPMSTREQNUMLen).TrimEnd(charPadding);

            return blRet;
        }

        /// <summary>
        /// Writes the current property values and the stored identifier. Each string is padded with
        /// spaces to its slot length, counted in characters, before BitConverterHelper gets it
        /// together with that slot length. PadRight never shortens, so text longer than the slot is
        /// passed on at its full length.
        /// </summary>
        public bool WriteMGDProjectMessage(ref byte[] buffer, int offset)
        {
            bool blRet = true;
            char charPadding = ' ';

            BitConverterHelper.WriteBytes(m_MGDPMFixId.PadRight(ConstDefine.MGDPMI32MGDPMFixIdLen, charPadding), buffer, offset, ConstDefine.MGDPMI32MGDPMFixIdLen);
            BitConverterHelper.WriteBytes(STRPN.PadRight(ConstDefine.MGDPMSTRProjectNameLen, charPadding), buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen, ConstDefine.MGDPMSTRProjectNameLen);
            BitConverterHelper.WriteBytes(STRIN.PadRight(ConstDefine.MGDPMSTRItemNameLen, charPadding), buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen, ConstDefine.MGDPMSTRItemNameLen);
            BitConverterHelper.WriteBytes(STRMGID.PadRight(ConstDefine.MGDPMSTRMGIDLen, charPadding), buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen, ConstDefine.MGDPMSTRMGIDLen);
            BitConverterHelper.WriteBytes(STRMGL.PadRight(ConstDefine.MGDPMSTRMGLocationLen, charPadding), buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen, ConstDefine.MGDPMSTRMGLocationLen);
            BitConverterHelper.WriteBytes(STRTD.PadRight(ConstDefine.MGDPMSTRTestDateLen, charPadding), buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen + ConstDefine.MGDPMSTRMGLocationLen, ConstDefine.MGDPMSTRTestDateLen); 
            BitConverterHelper.WriteBytes(STRTT.PadRight(ConstDefine.MGDPMSTRTestTimeLen, charPadding), buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen + ConstDefine.MGDPMSTRMGLocationLen + ConstDefine.MGDPMSTRTestDateLen, ConstDefine.MGDPMSTRTestTimeLen);
            BitConverterHelper.WriteBytes(STRMEMO.PadRight(ConstDefine.MGDPMSTRMEMOLen, charPadding), buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen + ConstDefine.MGDPMSTRMGLocationLen + ConstDefine.MGDPMSTRTestDateLen + ConstDefine.MGDPMSTRTestTimeLen, ConstDefine.MGDPMSTRMEMOLen);
            BitConverterHelper.WriteBytes(STREQNUM.PadRight(ConstDefine.MGDPMSTREQNUMLen, charPadding), buffer, offset + ConstDefine.MGDPMI32MGDPMFixIdLen + ConstDefine.MGDPMSTRProjectNameLen + ConstDefine.MGDPMSTRItemNameLen + ConstDefine.MGDPMSTRMGIDLen + ConstDefine.MGDPMSTRMGLocationLen + ConstDefine.MGDPMSTRTestDateLen + ConstDefine.MGDPMSTRTestTimeLen + ConstDefine.MGDPMSTRMEMOLen, ConstDefine.MGDPMSTREQNUMLen);

            return blRet;
            
        }

        #endregion
    }
}
