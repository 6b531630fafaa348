/*
 * Holds one channel-parameter record: a GB2312 identifier, two single-byte values, a float and one
 * more byte. Each of the four values sits behind a property that raises PropertyChanged when the
 * stored value changes. ReadMGDCHnArgs takes the bytes straight from the buffer by index and the
 * float with BitConverter. WriteMGDCHnArgs hands the same values to BitConverterHelper at the same
 * offsets.
 */
namespace OBROVIA
{
    using System.ComponentModel;
    using System.Text;
    using System;

    // 作用：    通道参数结构定义
    public class MGDCHnArgs : INotifyPropertyChanged
    {
        #region 通道参数结构定义

        /// <summary>
        /// Set only by ReadMGDCHnArgs, with trailing spaces removed, and written back padded with
        /// spaces. With no property, its changes raise no event.
        /// </summary>
        private string m_MGDCHAFixId = string.Empty;     // "属性预定义，在程序中已经固定"
        private byte m_BChnFlag;                         // 通道配置标志
        private byte m_BSensorType;                      // 传感器类型
        private float m_FSenCoefficient;                 // 传感系数
        private byte m_BIntegralOrNot;                   // 积分或不积分
        private string m_STRReserve = string.Empty;      // 暂时为保留属性，以备后用
     
        #endregion       

        #region INotifyPropertyChanged成员

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region BCF
        /// <summary>
        /// The byte properties follow the same compare-then-notify rule as FSC. Reading a record
        /// whose bytes match the current values therefore raises no events.
        /// </summary>
        public byte BCF
        {
            get { return m_BChnFlag; }
            set
            {
                if (m_BChnFlag != value)
                {
                    m_BChnFlag = value;
                    OnPropertyChanged("BCF");
                }
            }
        }
        #endregion

        #region BST
        public byte BST
        {
            get { return m_BSensorType; }
            set
            {
                if (m_BSensorType != value)
                {
                    m_BSensorType = value;
                    OnPropertyChanged("BST");
                }
            }
        }
        #endregion

        #region FSC
        public float FSC
        {
            get { return m_FSenCoefficient; }
            set
            {
                if (m_FSenCoefficient != value)
                {
                    m_FSenCoefficient = value;
                    OnPropertyChanged("FSC");
                }
            }
        }
        #endregion

        #region BION
        public byte BION
        {
            get { return m_BIntegralOrNot; }
            set
            {
                if (m_BIntegralOrNot != value)
                {
                    m_BIntegralOrNot = value;
                    OnPropertyChanged("BION");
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

        #region 读写
        /// <summary>
        /// BCF lies directly after the identifier, BST one MGDCHABChnFlagLen later, FSC after BST's
        /// slot and BION after FSC's slot. For example, with an identifier length of 8 and flag
        /// lengths of 1, FSC starts at offset + 10.
        /// </summary>
        public bool ReadMGDCHnArgs(byte[] buffer, int offset)
        {
            bool blRet = true;
            char charPadding = ' ';

            m_MGDCHAFixId = Encoding.GetEncoding("GB2312").GetString(buffer, offset, ConstDefine.MGDCHAI32MGDCHAFixIdLen).TrimEnd(charPadding);

            // Byte fields are read by plain indexing, so only the first byte of each slot is used.
            // An index past the end of the array throws IndexOutOfRangeException.
            BCF = buffer[offset + ConstDefine.MGDCHAI32MGDCHAFixIdLen];
            BST = buffer[offset + ConstDefine.MGDCHAI32MGDCHAFixIdLen + ConstDefine.MGDCHABChnFlagLen];
            // ToSingle reads four bytes from this position, in the machine's byte order.
            FSC = BitConverter.ToSingle(buffer, offset + ConstDefine.MGDCHAI32MGDCHAFixIdLen + ConstDefine.MGDCHABChnFlagLen + ConstDefine.MGDCHABSensorTypeLen);
            BION = buffer[offset + ConstDefine.MGDCHAI32MGDCHAFixIdLen + ConstDefine.MGDCHABChnFlagLen + ConstDefine.MGDCHABSensorTypeLen + ConstDefine.MGDCHAFSenCoefficientLen];

            return blRet;
        }

        /// <summary>
        /// Writes the identifier from the last read, padded with spaces to its slot length. If
        /// nothing was read, the empty default turns into a slot of spaces.
        /// </summary>
        public bool WriteMGDCHnArgs(ref byte[] buffer, int offset)
        {
            bool blRet = true;
            char charPadding = ' ';

            BitConverterHelper.WriteBytes(m_MGDCHAFixId.PadRight(ConstDefine.MGDCHAI32MGDCHAFixIdLen, charPadding), buffer, offset, ConstDefine.MGDCHAI32MGDCHAFixIdLen);

            BitConverterHelper.WriteBytes(BCF, buffer, offset + ConstDefine.MGDCHAI32MGDCHAFixIdLen);
            BitConverterHelper.WriteBytes(BST, buffer, offset + ConstDefine.MGDCHAI32MGDCHAFixIdLen + ConstDefine.MGDCHABChnFlagLen);
            BitConverterHelper.WriteBytes(FSC, buffer, offset + ConstDefine.MGDCHAI32MGDCHAFixIdLen + ConstDefine.MGDCHABChnFlagLen + ConstDefine.MGDCHABSensorTypeLen);
            BitConverterHelper.WriteBytes(BION, buffer, offset + ConstDefine.MGDCHAI32MGDCHAFixIdLen + ConstDefine.MGDCHABChnFlagLen + ConstDefine.MGDCHABSensorTypeLen + ConstDefine.MGDCHAFSenCoefficientLen);

            return blRet;
        }
        #endregion
    }
}
