/*
 * Decodes one analysis record from a byte buffer by walking a single cursor forward through it.
 * Text fields carry a 4-byte length prefix and are decoded as GB2312 with trailing spaces trimmed,
 * while numbers take fixed widths: 4 bytes for ints and floats, 1 byte for flags.
 * ReadOldMGDFileAnalyse reads the header, the digital parameters and the defect list in strict
 * order, then hands its cursor to ReadAnalyseData, which reads one block per channel. GetStrLength
 * reads the length prefixes for both methods. The layout has no tags or markers, so the read order
 * is the format, and every decoded value lands in the public fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

namespace OBROVIA
{
    public class OldMGDFileAnalyseFormat
    {


        /// <summary>
        /// The fields below are filled in the order ReadOldMGDFileAnalyse reads them, which is not
        /// quite their declaration order: the analysed flag comes before the item name in the
        /// buffer.
        /// </summary>
        public string m_StrConstructionDate = string.Empty;
        public string m_StrBoltNum = string.Empty;
        public string m_StrItemName = string.Empty;
        /// <summary>
        /// Taken from a single byte; BitConverter.ToBoolean yields true for any nonzero value.
        /// </summary>
        public bool m_bIsAnalysed;
        public string m_StrUnit = string.Empty;
        public string m_StrTestData = string.Empty;
        public string m_StrBoltPosition = string.Empty;
        public float m_FPreGanLength;
        public float m_FMeasureGanLength;
        public int m_IFreeVelocity;
        public int m_IAnchorVelocity;
        public float m_FBoltDiameter;
        public float m_FExposeLength;
        public int m_IBoltType;
        public int m_IJudgeLen;
        public int m_IJudeMidu;
        public float m_FDsDentity;
        public float m_FBoltDensity;
        public int m_IGroutMaterial;
        public int m_IMortarNum;
        public int m_ISurroundLevel;
        public string m_StrQualityAsssessment = string.Empty;
        public string m_StrQualityAssessmentSingle = string.Empty;
        public string m_StrDescription = string.Empty;
        public int m_IQualityLevel;
        public string m_StrRemark = string.Empty;
        public string m_StrDsInfo = string.Empty;
        public string m_StrDtInfo = string.Empty;
        public int m_IAnalysisWave;
        /// <summary>
        /// Fifteen flags, one byte each in the record, where any nonzero byte counts as set; the
        /// length must stay 15 because the reader indexes it from 0 to 14.
        /// </summary>
        public bool[] m_ABAveragetSource = new bool[15];
        public bool m_BDefineLength;
        public int m_ISubScroll;
        /// <summary>
        /// One entry per 20-byte defect record, in the order the records appear in the buffer.
        /// </summary>
        public List<stDefect> stDefects = new List<stDefect>();
        public int m_IPointNum;
        /// <summary>
        /// Filled from 36 consecutive bytes: eight floats followed by one int.
        /// </summary>
        public stDigitalPara m_stDigitalPara;
        /// <summary>
        /// Count read from the buffer that drives the defect loop; zero or a negative value yields
        /// an empty list.
        /// </summary>
        public int m_IDefectNum;
        /// <summary>
        /// One entry per channel block, holding the filter settings, positions and sample array
        /// that ReadAnalyseData decodes.
        /// </summary>
        public List<WaveData> m_LWaveData = new List<WaveData>();

        public bool ReadOldMGDFileAnalyse(byte[] buffer, int offset, int SampleChn, int SampleLength)
        {
            // Always returned as true; malformed input shows up instead as exceptions from
            // BitConverter or Encoding when a read runs past the end of the buffer or a length
            // prefix is negative.
            bool ret = true;
            char TrimChar = ' ';
            
            int StrLen = 0;
            StrLen = GetStrLength(buffer, ref offset);
            m_StrConstructionDate = Encoding.GetEncoding("GB2312").GetString(buffer, offset, 11).TrimEnd(TrimChar);
            // NUL bytes are stripped after the space trim, so zero padding inside the field does
            // not reach the stored string.
            m_StrConstructionDate = m_StrConstructionDate.Replace("\0", string.Empty);
            offset += StrLen;

            StrLen = GetStrLength(buffer, ref offset);
            m_StrBoltNum = Encoding.GetEncoding("GB2312").GetString(buffer, offset, StrLen).TrimEnd(TrimChar);
            m_StrBoltNum = m_StrBoltNum.Replace("\0", string.Empty);
            offset += StrLen;
            // The flag sits between the bolt number and the item name and has no length prefix, so
            // it advances the cursor by exactly one byte.
            m_bIsAnalysed = BitConverter.ToBoolean(buffer, offset);
            offset += 1;//bool
            StrLen = GetStrLength(buffer, ref offset);
            m_StrItemName = Encoding.GetEncoding("GB2312").GetString(buffer, offset, StrLen).TrimEnd(TrimChar);
            m_StrItemName = m_StrItemName.Replace("\0", string.Empty);
            offset += StrLen;

            StrLen = GetStrLength(buffer, ref offset);
            m_StrUnit = Encoding.GetEncoding("GB2312").GetString(buffer, offset, StrLen).TrimEnd(TrimChar);
            m_StrUnit = m_StrUnit.Replace("\0", string.Empty);
            offset += StrLen;

            StrLen = GetStrLength(buffer, ref offset);
            m_StrTestData = Encoding.GetEncoding("GB2312").GetString(buffer, offset, StrLen).TrimEnd(TrimChar);
            offset += StrLen;
            

            StrLen = GetStrLength(buffer, ref offset);
            m_StrBoltPosition = Encoding.GetEncoding("GB2312").GetString(buffer, offset,StrLen).TrimEnd(TrimChar);
            offset += StrLen;
           
            // From here come fourteen fixed 4-byte values, 56 bytes in all, with floats and ints
            // interleaved; each must be read with its matching converter, or the bits are
            // misinterpreted.
            m_FPreGanLength = BitConverter.ToSingle(buffer, offset);
            offset += 4;
            m_FMeasureGanLength = BitConverter.ToSingle(buffer, offset);
            offset += 4;

            m_IFreeVelocity = BitConverter.ToInt32(buffer, offset);
            offset += 4;
            m_IAnchorVelocity = BitConverter.ToInt32(buffer, offset);
            offset += 4;
            m_FBoltDiameter = BitConverter.ToSingle(buffer, offset);
            offset += 4;
            m_FExposeLength = BitConverter.ToSingle(buffer, offset);
            offset += 4;

            m_IBoltType = BitConverter.ToInt32(buffer, offset);
            offset += 4;
            m_IJudgeLen = BitConverter.ToInt32(buffer, offset);
            offset += 4;
            m_IJudeMidu = BitConverter.ToInt32(buffer, offset);
            offset += 4;
            m_FDsDentity = BitConverter.ToSingle(buffer, offset);
            offset += 4;

            m_FBoltDensity = BitConverter.ToSingle(buffer, offset);
            offset += 4;
            m_IGroutMaterial = BitConverter.ToInt32(buffer, offset);
            offset += 4;
            m_IMortarNum = BitConverter.ToInt32(buffer, offset);
            offset += 4;
            m_ISurroundLevel = BitConverter.ToInt32(buffer, offset);
            offset += 4;

            StrLen = GetStrLength(buffer, ref offset);
            m_StrQualityAsssessment = Encoding.GetEncoding("GB2312").GetString(buffer, offset,StrLen).TrimEnd(TrimChar);
            offset += StrLen;

            StrLen = GetStrLength(buffer, ref offset);
            m_StrQualityAssessmentSingle = Encoding.GetEncoding("GB2312").GetString(buffer, offset, StrLen).TrimEnd(TrimChar);
            offset += StrLen;
            
            StrLen = GetStrLength(buffer, ref offset);
            m_StrDescription = Encoding.GetEncoding("GB2312").GetString(buffer, offset, StrLen).TrimEnd(TrimChar);
            offset += StrLen;

            m_IQualityLevel = BitConverter.ToInt32(buffer, offset);
            offset += 4;

            string m_StrAuthorDate = Encoding.GetEncoding("GB2312").GetString(buffer, offset, 20).TrimEnd(TrimChar);
            StrLen = GetStrLength(buffer, ref offset);
            m_StrRemark = Encoding.GetEncoding("GB2312").GetString(buffer, offset,StrLen).TrimEnd(TrimChar);
            offset += StrLen;

            StrLen = GetStrLength(buffer, ref offset);
            m_StrDsInfo = Encoding.GetEncoding("GB2312").GetString(buffer, offset, StrLen).TrimEnd(TrimChar);
            offset += StrLen;

            StrLen = GetStrLength(buffer, ref offset);
            m_StrDtInfo = Encoding.GetEncoding("GB2312").GetString(buffer, offset, StrLen).TrimEnd(TrimChar);
            offset += StrLen;

            // After this int come 15 single-byte flags, a 1-byte flag and two ints, so the cursor
            // advances by 15 + 1 + 4 + 4 = 24 bytes before the digital parameters.
            m_IAnalysisWave = BitConverter.ToInt32(buffer, offset);
            offset += 4;
            for (int i = 0; i < 15; i++)
            {
                // The byte is compared with zero directly instead of through BitConverter, with
                // the same result: any nonzero byte is true.
                if (buffer[offset] == 0)
                    m_ABAveragetSource[i] = false;
                else
                    m_ABAveragetSource[i] = true;
                offset ++;
            }

            m_BDefineLength = BitConverter.ToBoolean(buffer, offset);
            offset += 1;
            m_ISubScroll = BitConverter.ToInt32(buffer, offset);
            offset += 4;

            m_IPointNum = BitConverter.ToInt32(buffer, offset);
            offset += 4;

            // The nine digital parameters occupy 36 bytes, and their order here defines the
            // layout; the last one, w_DelayPoint, is an int, not a float.
            m_stDigitalPara.m_Amp = BitConverter.ToSingle(buffer, offset);
            offset += 4;
            m_stDigitalPara.m_Fre = BitConverter.ToSingle(buffer, offset);
            offset += 4;
            m_stDigitalPara.m_Js = BitConverter.ToSingle(buffer, offset);
            offset += 4;
            m_stDigitalPara.m_Qk = BitConverter.ToSingle(buffer, offset);
            offset += 4;
            m_stDigitalPara.m_Ru = BitConverter.ToSingle(buffer, offset);
            offset += 4;
            m_stDigitalPara.m_Z = BitConverter.ToSingle(buffer, offset);
            offset += 4;
            m_stDigitalPara.m_Len = BitConverter.ToSingle(buffer, offset);
            offset += 4;
            m_stDigitalPara.m_Interval = BitConverter.ToSingle(buffer, offset);
            offset += 4;
            m_stDigitalPara.w_DelayPoint = BitConverter.ToInt32(buffer, offset);
            offset += 4;

            m_IDefectNum = BitConverter.ToInt32(buffer, offset);
            offset += 4;
            // Cleared before filling, so a second call on the same instance replaces the earlier
            // defects instead of appending to them.
            stDefects.Clear();
            // Each defect is five ints, 20 bytes; for example, three defects consume 60 bytes
            // before the wave blocks start.
            for (int i = 0; i < m_IDefectNum;i++ )
            {
                stDefect def = new stDefect();
                def.nPosFrom = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                def.nPosTo = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                def.nType = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                def.nDegree = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                def.nNum = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                stDefects.Add(def);
            }

            // The offset is passed by value, so neither this method nor its caller learns where
            // the wave blocks end.
            ReadAnalyseData(buffer, offset, SampleChn, SampleLength);

            return ret;
        }


        private void ReadAnalyseData(byte[] buffer, int offset, int SampleChn, int SampleLength)
        {
            // Cleared first, so repeated reads on the same instance do not accumulate channels.
            m_LWaveData.Clear();

            int StrLen = 0;
            char TrimChar = ' ';
            // The loop runs from 0 through SampleChn inclusive, so SampleChn = 3 reads four
            // channel blocks.
            for (int i = 0; i <= SampleChn; i++)
            {
                WaveData waveData = new WaveData();
                // Each block starts with sixteen 4-byte values, 64 bytes, which come before its
                // length-prefixed filter name.
                waveData.m_INum = BitConverter.ToInt32(buffer, offset);
                offset += 4;

                waveData.m_IHightPass = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                waveData.m_ILowPass = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                waveData.m_IIndexEnalarge = BitConverter.ToInt32(buffer, offset);
                offset += 4;

                waveData.m_IJiWei = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                waveData.m_IStickHead = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                waveData.m_IStickEnd = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                waveData.m_IStickFree = BitConverter.ToInt32(buffer, offset);
                offset += 4;

                waveData.m_IVFree = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                waveData.m_IVInside = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                waveData.m_fLenFree = BitConverter.ToSingle(buffer, offset);
                offset += 4;
                waveData.m_fLenTotal = BitConverter.ToSingle(buffer, offset);
                offset += 4;

                waveData.m_IStickHead = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                waveData.m_IStickFree = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                waveData.m_IStickEnd = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                waveData.m_fInterval = BitConverter.ToSingle(buffer, offset);
                offset += 4;

                StrLen = GetStrLength(buffer, ref offset);
                waveData.m_strWaveletFilter = Encoding.GetEncoding("GB2312").GetString(buffer, offset, StrLen).TrimEnd(TrimChar);
                offset += StrLen;
                // The check uses long arithmetic, so a large SampleLength cannot overflow when
                // multiplied by 4. For example, 1,000 bytes left after the name with SampleLength
                // 300 needs 1,200 bytes and throws before anything is allocated.
                if (SampleLength < 0 || (long)SampleLength * 4 > (long)buffer.Length - offset)
                {
                    throw new ArgumentOutOfRangeException("SampleLength");
                }
                // Every channel gets the same caller-supplied sample count; the block itself
                // carries no count.
                waveData.data = new float[SampleLength];
                for (int j = 0; j < SampleLength; j++)
                {
                    float x = BitConverter.ToSingle(buffer, offset);
                    offset += 4;
                    waveData.data[j] = x;
                }
                m_LWaveData.Add(waveData);
            }
        }

        /// <summary>
        /// Reads the 4-byte length prefix at the cursor, moves the cursor past it and returns the
        /// length unchecked; the caller then decodes that many bytes and advances by the same
        /// amount.
        /// </summary>
        private int GetStrLength(byte[] buffer, ref int startoffset)
        {
            int offset = startoffset;
            int StrLen = BitConverter.ToInt32(buffer, offset);
            startoffset += 4;
            return StrLen;
        }
    }

}
