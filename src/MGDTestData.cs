/*
 * Holds a waveform block: an identifier, a text field, a list of float arrays (one per wave) and a
 * parallel list of 0/1 flags. ReadMGDTestData rebuilds both lists from the buffer, using a wave
 * count and a per-wave sample count supplied by the caller. WriteMGDTestData writes the samples
 * back in the same layout and skips the extra byte that follows each wave containing a nonzero
 * sample.
 */
namespace OBROVIA
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    // 作用：    测试数据结构定义
    public class MGDTestData
    {
        #region 测试数据结构定义

        private string m_MGDTDFixId = string.Empty;          // "属性预定义，在程序中已经固定"
        string m_STRHammerNum = String.Empty;                // 锤击数
        List<float[]> m_LFAData = new List<float[]>();       // 波形浮点数组数据格式
        List<int> m_LIIsExistWave = new List<int>();         // 用于判断每一锤是否有波形

        #endregion

        #region 读写
        public string STRHN
        {
            get { return m_STRHammerNum; }
        }

        public List<float[]> LFAD
        {
            get { return m_LFAData; }
        }

        public List<int> LIIEW
        {
            get { return m_LIIsExistWave; }
        }

        #endregion

        #region 读写
        /// <summary>
        /// Both lists are cleared first, so after a false return they hold only the waves decoded
        /// before the stop. Negative counts return false only after both strings have already been
        /// read.
        /// </summary>
        public bool ReadMGDTestData(byte[] buffer, int offset, int I32SN,int I32SL)
        {
            bool blRet = true;

            char charPadding = ' ';

            m_LFAData.Clear();
            m_LIIsExistWave.Clear();

            m_MGDTDFixId = Encoding.GetEncoding("GB2312").GetString(buffer, offset, ConstDefine.MGDTDI32MGDTDFixIdLen).TrimEnd(charPadding);
            m_STRHammerNum = Encoding.GetEncoding("GB2312").GetString(buffer, offset + ConstDefine.MGDTDI32MGDTDFixIdLen, ConstDefine.MGDTDSTRHammerNumLen).TrimEnd(charPadding);

            int I32SampleNumber = I32SN;
            int I32SampleLength = I32SL;

            if (I32SampleNumber < 0 || I32SampleLength < 0)
            {
                return false;
            }

            offset = offset + ConstDefine.MGDTDI32MGDTDFixIdLen + ConstDefine.MGDTDSTRHammerNumLen;
            for (int index = 0; index < I32SampleNumber; index++)
            {
                // The product is computed in long, so a large I32SampleLength cannot overflow. The
                // check covers the samples only, not the byte that may follow them.
                if ((long)I32SampleLength * ConstDefine.MGDTDFAData > (long)buffer.Length - offset)
                {
                    blRet = false;
                    break;
                }

                float FIsExistWave = 0;
                float[] FData = new float[I32SampleLength];
                for (int i = 0; i < I32SampleLength; i++)
                {
                    FData[i] = BitConverter.ToSingle(buffer, offset);

                    offset = offset + ConstDefine.MGDTDFAData;

                    // Keeps the last nonzero sample; only whether one exists matters. -0.0f equals
                    // 0 and counts as silence, while NaN counts as data.
                    FIsExistWave =  (FData[i] != 0) ? FData[i] : FIsExistWave;
                }

                if(FIsExistWave != 0)
                {
                    m_LIIsExistWave.Add(1);
                    // Example with two waves of two samples: [0, 1.5] gets flag 1 and moves offset
                    // by two strides plus one byte; [0, 0] gets flag 0 and moves by two strides
                    // only.
                    offset = offset + 1;
                }
                else
                {
                    m_LIIsExistWave.Add(0);
                }

                LFAD.Add(FData);
        }

        return blRet;
    }

        public bool WriteMGDTestData(ref byte[] buffer, int offset,int I32SN,int I32SL)
        {
            bool blRet = true;
            char charPadding = ' ';

            BitConverterHelper.WriteBytes(m_MGDTDFixId.PadRight(ConstDefine.MGDTDI32MGDTDFixIdLen, charPadding), buffer, offset, ConstDefine.MGDTDI32MGDTDFixIdLen);

            BitConverterHelper.WriteBytes(m_STRHammerNum.PadRight(ConstDefine.MGDTDSTRHammerNumLen, charPadding), buffer, offset + ConstDefine.MGDTDI32MGDTDFixIdLen, ConstDefine.MGDTDSTRHammerNumLen);

            offset = offset + ConstDefine.MGDTDI32MGDTDFixIdLen + ConstDefine.MGDTDSTRHammerNumLen;

            int I32SampleNumber = I32SN;
            int I32SampleLength = I32SL;

            for (int index = 0; index < I32SampleNumber; index++)
            {
                // If I32SN is larger than the number of waves in LFAD, the index throws
                // ArgumentOutOfRangeException. FData[i] throws IndexOutOfRangeException when a
                // wave is shorter than I32SL.
                float[] FData = m_LFAData[index];
                float FIsExistWave = 0;

                for (int i = 0; i < I32SampleLength; i++)
                {
                    BitConverterHelper.WriteBytes(FData[i], buffer, offset);

                    offset = offset + ConstDefine.MGDTDFAData;

                    FIsExistWave = (FData[i] != 0) ? FData[i] : FIsExistWave;
                }

                // The reader skips one byte after a wave with data; it is left zero here.
                if (FIsExistWave != 0)
                {
                    offset = offset + 1;
                }
        }

        return blRet;
    }
    #endregion
    }
}
