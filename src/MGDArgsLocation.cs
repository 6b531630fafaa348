/*
 * Holds five Int32 values, named after the project-message, test-argument, channel-argument,
 * test-data and analysis-result areas, and copies them to and from a byte buffer.
 * ReadMDGArgsLocation decodes them back to back from the caller's offset, each at the sum of the
 * ConstDefine lengths before it. WriteMGDArgsLocation stores them at the same positions, so the
 * two methods agree on the layout. No identifier string comes first; the first value starts
 * exactly at offset.
 */
namespace OBROVIA
{
    using System;
    using System.ComponentModel;

    //帐参几区定位信息数据结构定义//
    public class MGDArgsLocation : INotifyPropertyChanged
    {
        #region 帐参几区定位信息数据结构定义

        private int m_I32ProjectMessageIndex;                // 工程信息区位置
        private int m_I32TestArgsIndex;                      // 测试参数区位置
        private int m_I32ChnArgsIndex;                       // 通道参数区位置
        private int m_I32TestDataIndex;                      // 测试数据区位置
        private int m_I32AnalyseResultIndex;                 // 分析结果数据区位置
        
        #endregion

        #region INotifyPropertyChanged成员

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region I32PMIndex
        /// <summary>
        /// These setters store the value without comparing it and without notifying, so the
        /// assignments made during a read raise no events.
        /// </summary>
        public int I32PMIndex
        {
            get { return m_I32ProjectMessageIndex; }
            set
            {
                m_I32ProjectMessageIndex = value;
            }
        }
        #endregion

        #region I32TAIndex
        public int I32TAIndex
        {
            get { return m_I32TestArgsIndex; }
            set
            {
                m_I32TestArgsIndex = value;
            }
        }
        #endregion

        #region I32CAIndex
        public int I32CAIndex
        {
            get { return m_I32ChnArgsIndex; }
            set
            {
                m_I32ChnArgsIndex = value;
            }
        }
        #endregion

        #region I32TDIndex
        public int I32TDIndex
        {
            get { return m_I32TestDataIndex; }
            set
            {
                m_I32TestDataIndex = value;
            }
        }
        #endregion

        #region I32ARIndex
        public int I32ARIndex
        {
            get { return m_I32AnalyseResultIndex; }
            set
            {
                m_I32AnalyseResultIndex = value;
            }
        }
        #endregion

        #region 读写
        /// <summary>
        /// Worked layout, if each length constant were 4 and offset were 0: I32PMIndex comes from
        /// bytes 0 to 3, I32TAIndex from 4 to 7, I32CAIndex from 8 to 11, I32TDIndex from 12 to 15
        /// and I32ARIndex from 16 to 19. The result is true on every path; a buffer that is too
        /// short makes BitConverter throw.
        /// </summary>
        public bool ReadMDGArgsLocation(byte[] buffer, int offset)
        {
            bool blRet = true;

            I32PMIndex = BitConverter.ToInt32(buffer, offset);
            I32TAIndex = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDALI32ProjectMessageIndexLen);
            I32CAIndex = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDALI32ProjectMessageIndexLen + ConstDefine.MGDALI32TestArgsIndexLen);
            I32TDIndex = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDALI32ProjectMessageIndexLen + ConstDefine.MGDALI32TestArgsIndexLen + ConstDefine.MGDALI32ChnArgsIndexLen);
            I32ARIndex = BitConverter.ToInt32(buffer, offset + ConstDefine.MGDALI32ProjectMessageIndexLen + ConstDefine.MGDALI32TestArgsIndexLen + ConstDefine.MGDALI32ChnArgsIndexLen + ConstDefine.MGDALI32TestDataIndexLen);
            return blRet;
 
        }

        /// <summary>
        /// Writes into the existing array at the five positions the read uses. Nothing is resized,
        /// so the array must already extend past the last slot.
        /// </summary>
        public bool WriteMGDArgsLocation(ref byte[] buffer, int offset)
        {
            bool blRet = true;

            BitConverterHelper.WriteBytes(I32PMIndex, buffer, offset);
            BitConverterHelper.WriteBytes(I32TAIndex, buffer, offset + ConstDefine.MGDALI32ProjectMessageIndexLen);
            BitConverterHelper.WriteBytes(I32CAIndex, buffer, offset + ConstDefine.MGDALI32ProjectMessageIndexLen + ConstDefine.MGDALI32TestArgsIndexLen);
            BitConverterHelper.WriteBytes(I32TDIndex, buffer, offset + ConstDefine.MGDALI32ProjectMessageIndexLen + ConstDefine.MGDALI32TestArgsIndexLen + ConstDefine.MGDALI32ChnArgsIndexLen);
            BitConverterHelper.WriteBytes(I32ARIndex, buffer, offset + ConstDefine.MGDALI32ProjectMessageIndexLen + ConstDefine.MGDALI32TestArgsIndexLen + ConstDefine.MGDALI32ChnArgsIndexLen + ConstDefine.MGDALI32TestDataIndexLen);
            return blRet;
        }
        #endregion
    }
}
