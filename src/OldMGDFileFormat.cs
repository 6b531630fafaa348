/*
 * Maps a fixed-position binary record to private fields and back. The record has a header of ints,
 * floats and 9-byte GB2312 text fields at absolute byte positions up to 147, followed by
 * SampleNumber waveforms of SampleLength floats each, packed from byte 148. ReadOldMaoGan fills
 * the fields and the WaveData list from a buffer that starts at byte 0. WriteOldMaoGan puts the
 * same values at the same positions, shifted by a caller offset. SetAnalyseDataToOldSource copies
 * parameters from an MGDWavePara into the fields and overwrites existing waveform samples in
 * place. Because that copy and the writer index WaveData by SampleNumber and SampleLength, the
 * list must already hold arrays that match those counts, for example from a prior read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OBROVIA;
using System.Windows;

namespace OBROVIA
{
    public class OldMGDFileFormat
    {
        /// <summary>
        /// Read from bytes 8 to 11 and written back unchanged; neither method in this class uses it
        /// to locate the samples, which always start at byte 148.
        /// </summary>
        private int _Int32WaveDataIndex;
        private float m_FPresetLength;
        private int m_I32GanTiWaveSpeed;
        private int m_I32GanXiWaveSpeed;
        private int m_I32MaoGanDiameter;
        private int m_I32SampleNumber;
        private int m_I32SampleLength;
        private float m_FSampleInterval;
        private int m_I32DelayPoints;
        private int m_ZoomIndex;
        private int m_I32SensorType;
        private float m_FSenCoefficient;
        private int m_I32IntegralOrNot;
        private int m_I32MaoGanType;
        private float m_FExposedLength;
        private int m_I32HighPassFilter;
        /// <summary>
        /// After a read, this holds the file value multiplied by 1024; see ReadOldMaoGan.
        /// </summary>
        private int m_I32LowPassFilter;
        private int m_I32TransferMode;
        private int m_I32SampleMode;
        private int m_Int32GroutDate;
        private int m_Int32TestDate;
        private int m_I32HoleDiameter;
        private int m_I32GroutingMaterial;
        private int m_I32MortarMarking;
        private int m_I32SampleIntervalCalMd;
        private int m_I32SurRockGrade;
        /// <summary>
        /// Defaults to 3, the same value SetAnalyseDataToOldSource forces; ReadOldMaoGan replaces
        /// it with bytes 0 to 3.
        /// </summary>
        private int _Int32FileVersion = 3;
        /// <summary>
        /// Replaced by bytes 4 to 7 on read; the default 16 equals the byte position where the
        /// first text field begins.
        /// </summary>
        private int _Int32FileArgsIndex = 16;

        #region Prpeerty
        /// <summary>
        /// These properties pass straight through to their fields with no validation, so any value
        /// set here reaches the next WriteOldMaoGan unchanged.
        /// </summary>
        public int Int32FileVersion
        {
            get { return _Int32FileVersion; }
            set { _Int32FileVersion = value; }
        }
        public int Int32FileArgsIndex
        {
            get { return _Int32FileArgsIndex; }
            set { _Int32FileArgsIndex = value; }
        }
        public int Int32WaveDataIndex
        {
            get { return _Int32WaveDataIndex; }
            set { _Int32WaveDataIndex = value; }
        }
        public string STRProjectName
        {
            get { return m_STRProjectName; }
            set { m_STRProjectName = value; }
        }
        public string STRItemName
        {
            get { return m_STRItemName; }
            set { m_STRItemName = value; }
        }

        public float FPresetLength
        {
            get { return m_FPresetLength; }
            set { m_FPresetLength = value; }
        }
        public int I32GanTiWaveSpeed
        {
            get { return m_I32GanTiWaveSpeed; }
            set { m_I32GanTiWaveSpeed = value; }
        }
        public int I32GanXiWaveSpeed
        {
            get { return m_I32GanXiWaveSpeed; }
            set { m_I32GanXiWaveSpeed = value; }
        }
        public int I32MaoGanDiameter
        {
            get { return m_I32MaoGanDiameter; }
            set { m_I32MaoGanDiameter = value; }
        }
        public int I32SampleNumber
        {
            get { return m_I32SampleNumber; }
            set { m_I32SampleNumber = value; }
        }
        /// <summary>
        /// Changing this without resizing the WaveData arrays changes how many floats
        /// WriteOldMaoGan and SetAnalyseDataToOldSource index in each waveform.
        /// </summary>
        public int I32SampleLength
        {
            get { return m_I32SampleLength; }
            set { m_I32SampleLength = value; }
        }
        public float FSampleInterval
        {
            get { return m_FSampleInterval; }
            set { m_FSampleInterval = value; }
        }
        public int I32DelayPoints
        {
            get { return m_I32DelayPoints; }
            set { m_I32DelayPoints = value; }
        }
        public int ZoomIndex
        {
            get { return m_ZoomIndex; }
            set { m_ZoomIndex = value; }
        }
        public int I32SensorType
        {
            get { return m_I32SensorType; }
            set { m_I32SensorType = value; }
        }
        public float FSenCoefficient
        {
            get { return m_FSenCoefficient; }
            set { m_FSenCoefficient = value; }
        }
        public int I32IntegralOrNot
        {
            get { return m_I32IntegralOrNot; }
            set { m_I32IntegralOrNot = value; }
        }
        public int I32MaoGanType
        {
            get { return m_I32MaoGanType; }
            set { m_I32MaoGanType = value; }
        }
        public string STRMaoGanLocation
        {
            get { return m_STRMaoGanLocation; }
            set { m_STRMaoGanLocation = value; }
        }

        public float FExposedLength
        {
            get { return m_FExposedLength; }
            set { m_FExposedLength = value; }
        }
        public int I32HighPassFilter
        {
            get { return m_I32HighPassFilter; }
            set { m_I32HighPassFilter = value; }
        }
        public int I32LowPassFilter
        {
            get { return m_I32LowPassFilter; }
            set { m_I32LowPassFilter = value; }
        }
        public int I32TransferMode
        {
            get { return m_I32TransferMode; }
            set { m_I32TransferMode = value; }
        }
        public int I32SampleMode
        {
            get { return m_I32SampleMode; }
            set { m_I32SampleMode = value; }
        }
        /// <summary>
        /// Returns the int grout date field, the value stored at bytes 115 to 118.
        /// </summary>
        public int STRGroutDate
        {
            get { return m_Int32GroutDate; }
            set { m_Int32GroutDate = value; }
        }
        public int STRTestDate
        {
            get { return m_Int32TestDate; }
            set { m_Int32TestDate = value; }
        }

        public string STRMEMO
        {
            get { return m_STRMEMO; }
            set { m_STRMEMO = value; }
        }


        public int I32HoleDiameter
        {
            get { return m_I32HoleDiameter; }
            set { m_I32HoleDiameter = value; }
        }
        public int I32GroutingMaterial
        {
            get { return m_I32GroutingMaterial; }
            set { m_I32GroutingMaterial = value; }
        }
        public int I32MortarMarking
        {
            get { return m_I32MortarMarking; }
            set { m_I32MortarMarking = value; }
        }
        public int I32SampleIntervalCalMd
        {
            get { return m_I32SampleIntervalCalMd; }
            set { m_I32SampleIntervalCalMd = value; }
        }

        /// <summary>
        /// 围岩等级方式。0:经济范围边坡(相当于硬质岩)，1:经济范围边坡(相当于软质岩)，2:岩体条件Q值法，3:岩体条件RMR法。
        /// </summary>
        public int I32SurRockGrade
        {
            get { return m_I32SurRockGrade; }
            set { m_I32SurRockGrade = value; }
        }

        /// <summary>
        /// Text fields start empty rather than null, so the space padding in WriteOldMaoGan works
        /// even before any read.
        /// </summary>
        private string m_STRProjectName = string.Empty;
        private string m_STRItemName = string.Empty;
        private string m_STRMaoGanLocation = string.Empty;
        private string m_STRMEMO = string.Empty;
        #endregion

        //小波压缩波形列表
        private List<float[]> m_WaveData = new List<float[]>();
        
        private int m_I32OldMGanCurrentLength;
        public int I32OldMGanCurrentLength
        {
            get { return m_I32OldMGanCurrentLength; }
            set { m_I32OldMGanCurrentLength = value; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers that add or remove arrays change
        /// what WriteOldMaoGan emits and what SetAnalyseDataToOldSource overwrites.
        /// </summary>
        public List<float[]> WaveData
        {
            get { return m_WaveData; }
        }
        
        /// <summary>
        /// 读取旧版本小波压缩数据bf文件数据
        /// </summary>
        /// <param name="buffer"></param>
        public void ReadOldMaoGan(byte[] buffer)
        {
            // Clearing first makes each read replace the waveforms; header fields are simply
            // overwritten. All positions below are absolute from byte 0 of buffer.
            this.WaveData.Clear();
            char TrimChar = ' ';
            // Bytes 12 to 15 are skipped: the three indexes occupy bytes 0 to 11, and the first
            // text field begins at byte 16.
            _Int32FileVersion = BitConverter.ToInt32(buffer,0);
            _Int32FileArgsIndex = BitConverter.ToInt32(buffer, 4);
            _Int32WaveDataIndex = BitConverter.ToInt32(buffer, 8);

            // Text fields are nine bytes each, decoded as GB2312 with trailing spaces trimmed;
            // trailing NUL bytes are not removed by this trim.
            m_STRProjectName = Encoding.GetEncoding("GB2312").GetString(buffer, 16, 9).TrimEnd(TrimChar);
            m_STRItemName = Encoding.GetEncoding("GB2312").GetString(buffer, 25, 9).TrimEnd(TrimChar);

            m_FPresetLength = BitConverter.ToSingle(buffer, 34);
            m_I32GanTiWaveSpeed = BitConverter.ToInt32(buffer, 38);
            m_I32GanXiWaveSpeed = BitConverter.ToInt32(buffer, 42);
            m_I32MaoGanDiameter = BitConverter.ToInt32(buffer, 46);

            m_I32SampleNumber = BitConverter.ToInt32(buffer, 50);
            m_I32SampleLength = BitConverter.ToInt32(buffer, 54);
            m_FSampleInterval = BitConverter.ToSingle(buffer, 58);
            m_I32DelayPoints = BitConverter.ToInt32(buffer, 62);            
            m_ZoomIndex = BitConverter.ToInt32(buffer, 66);
            m_I32SensorType = BitConverter.ToInt32(buffer, 70);
            
            m_FSenCoefficient = BitConverter.ToSingle(buffer, 74);
            // Assigned through the property, which stores the value in the same field.
            I32IntegralOrNot = BitConverter.ToInt32(buffer, 78);
            m_I32MaoGanType = BitConverter.ToInt32(buffer, 82);
            m_STRMaoGanLocation = Encoding.GetEncoding("GB2312").GetString(buffer, 86, 9).TrimEnd(TrimChar);
            
            m_FExposedLength= BitConverter.ToSingle(buffer, 95);
            m_I32HighPassFilter = BitConverter.ToInt32(buffer, 99);
            // The file stores this filter in units of 1024: a stored 100 becomes 102400, and a
            // stored 0 is also mapped to 102400.
            m_I32LowPassFilter = BitConverter.ToInt32(buffer, 103) * 1024;

            if (m_I32LowPassFilter == 0)
            {
                m_I32LowPassFilter = 102400;
            }

            m_I32TransferMode = BitConverter.ToInt32(buffer, 107);
            m_I32SampleMode = BitConverter.ToInt32(buffer, 111);
            m_Int32GroutDate = BitConverter.ToInt32(buffer, 115);

            m_STRMEMO = Encoding.GetEncoding("GB2312").GetString(buffer, 119, 9).TrimEnd(TrimChar);

            m_I32HoleDiameter = BitConverter.ToInt32(buffer, 128);
            m_I32GroutingMaterial = BitConverter.ToInt32(buffer, 132);
            m_I32MortarMarking = BitConverter.ToInt32(buffer, 136);
            m_I32SampleIntervalCalMd = BitConverter.ToInt32(buffer, 140);
            m_I32SurRockGrade = BitConverter.ToInt32(buffer, 144);

            // The bound is checked in long arithmetic before anything is allocated. A 4,148-byte
            // buffer has room for 1,000 floats after the header, so 4 waveforms of 256 samples
            // (1,024 floats) throw. A SampleNumber of zero or less skips both the check and the
            // loop.
            if (m_I32SampleNumber > 0
                && (m_I32SampleLength < 0
                    || (long)m_I32SampleNumber * m_I32SampleLength > (buffer.Length - 148L) / 4))
            {
                throw new ArgumentOutOfRangeException("buffer");
            }

            for (int i = 0; i < m_I32SampleNumber; i++)
            {
                float[] data = new float[m_I32SampleLength];
                for (int j = 0; j < m_I32SampleLength; j++)
                {
                    // Sample j of waveform i lies at byte 148 + 4 × (i × SampleLength + j); with
                    // SampleLength 1024, i = 1 and j = 2, that is 148 + 4 × 1026 = 4252.
                    data[j] = BitConverter.ToSingle(buffer, 148 + 4 * j + m_I32SampleLength * i * 4);
                }
                m_WaveData.Add(data);
            }
        }


        /// <summary>
        /// 将旧版本小波压缩数据bf文件数据buffer返回，然后写入文件
        /// </summary>
        /// <param name="buffer"></param>
        public bool WriteOldMaoGan(ref byte[] buffer, int offset)
        {
            // Every position below mirrors the read layout but has offset added, while
            // ReadOldMaoGan always starts at byte 0, so only a record written at offset 0 lines up
            // with the reader. The return value is always true.
            char TrimChar = ' ';

            bool ret = true;
            BitConverterHelper.WriteBytes(_Int32FileVersion, buffer, offset);
            BitConverterHelper.WriteBytes(_Int32FileArgsIndex, buffer, offset+4);
            BitConverterHelper.WriteBytes(_Int32WaveDataIndex, buffer, offset+8);

            // Text is padded with spaces to nine characters, matching the trailing-space trim done
            // on read.
            BitConverterHelper.WriteBytes(m_STRProjectName.PadRight(9, TrimChar), buffer, offset + 16,9);
            BitConverterHelper.WriteBytes(m_STRItemName.PadRight(9, TrimChar), buffer, offset + 25, 9);

            BitConverterHelper.WriteBytes(m_FPresetLength, buffer, offset + 34);
            BitConverterHelper.WriteBytes(m_I32GanTiWaveSpeed, buffer, offset + 38);
            BitConverterHelper.WriteBytes(m_I32GanXiWaveSpeed, buffer, offset + 42);
            BitConverterHelper.WriteBytes(m_I32MaoGanDiameter, buffer, offset + 46);

            BitConverterHelper.WriteBytes(m_I32SampleNumber, buffer, offset + 50);
            BitConverterHelper.WriteBytes(m_I32SampleLength, buffer, offset + 54);
            BitConverterHelper.WriteBytes(m_FSampleInterval, buffer, offset + 58);
            BitConverterHelper.WriteBytes(m_I32DelayPoints, buffer, offset + 62);
            BitConverterHelper.WriteBytes(m_ZoomIndex, buffer, offset + 66);
            BitConverterHelper.WriteBytes(m_I32SensorType, buffer, offset + 70);

            BitConverterHelper.WriteBytes(m_FSenCoefficient, buffer, offset + 74);
            BitConverterHelper.WriteBytes(I32IntegralOrNot, buffer, offset + 78);
            BitConverterHelper.WriteBytes(m_I32MaoGanType,  buffer, offset + 82);


            BitConverterHelper.WriteBytes(m_STRMaoGanLocation.PadRight(9, TrimChar), buffer, offset + 86, 9);

            BitConverterHelper.WriteBytes(m_FExposedLength, buffer, offset + 95);
            BitConverterHelper.WriteBytes(m_I32HighPassFilter, buffer, offset + 99);
            // Integer division reverses the read scaling: 102400 writes 100, while a value such as
            // 5000 writes 4, which reads back as 4096.
            BitConverterHelper.WriteBytes(m_I32LowPassFilter/1024, buffer, offset + 103);
            BitConverterHelper.WriteBytes(m_I32TransferMode, buffer, offset + 107);
            BitConverterHelper.WriteBytes(m_I32SampleMode, buffer, offset + 111);
            BitConverterHelper.WriteBytes(m_Int32GroutDate, buffer, offset + 115);

            BitConverterHelper.WriteBytes(m_STRMEMO.PadRight(9, TrimChar), buffer, offset + 119,9);
            BitConverterHelper.WriteBytes(m_I32HoleDiameter, buffer, offset + 128);
            BitConverterHelper.WriteBytes(m_I32GroutingMaterial, buffer, offset + 132);
            BitConverterHelper.WriteBytes(m_I32MortarMarking, buffer, offset + 136);
            BitConverterHelper.WriteBytes(m_I32SampleIntervalCalMd, buffer, offset + 140);
            BitConverterHelper.WriteBytes(m_I32SurRockGrade, buffer, offset + 144);

            // WaveData must hold at least SampleNumber arrays, each with at least SampleLength
            // floats; otherwise the indexing here throws.
            for (int i = 0; i < m_I32SampleNumber; i++)
            {
                float[] data = m_WaveData[i];
                for (int j = 0; j < m_I32SampleLength; j++)
                {
                    BitConverterHelper.WriteBytes(data[j], buffer, offset + 148 + 4 * j + m_I32SampleLength * i * 4);
                }
            }
            return ret;
        }



        /// <summary>
        /// 将旧版本MGD数据参数设置到文档结构中
        /// </summary>
        /// <param name="mGDWaveParaMsg"></param>
        public void SetAnalyseDataToOldSource(MGDWavePara mGDWaveParaMsg)
        {
            // The version is forced to 3. The project name and memo are replaced only when the
            // source strings are non-empty, so a blank value keeps what the last read loaded;
            // every other field below is overwritten unconditionally.
            _Int32FileVersion = 3;
            if (!string.IsNullOrEmpty(mGDWaveParaMsg.CProjectMessagePara.EngineName))
            {
                m_STRProjectName = mGDWaveParaMsg.CProjectMessagePara.EngineName;
            }
            if (!string.IsNullOrEmpty(mGDWaveParaMsg.CProjectMessagePara.STRMemo))
            {
                m_STRMEMO = mGDWaveParaMsg.CProjectMessagePara.STRMemo;
            }
            m_FPresetLength = mGDWaveParaMsg.CProjectMessagePara.FMeasureLength;
            m_FExposedLength = mGDWaveParaMsg.CProjectMessagePara.FExposedLength;
            m_I32GanTiWaveSpeed = mGDWaveParaMsg.CProjectMessagePara.I32GanTiWaveSpeed;
            m_I32GanXiWaveSpeed = mGDWaveParaMsg.CProjectMessagePara.I32GanXiWaveSpeed;
            m_I32MaoGanDiameter = mGDWaveParaMsg.CProjectMessagePara.I32MaoGanDiameter;

            // The grout date is converted by ShareElement.GetMilliSeconds and kept as an int, the
            // form that WriteOldMaoGan writes at bytes 115 to 118.
            m_Int32GroutDate = ShareElement.GetMilliSeconds(mGDWaveParaMsg.CProjectMessagePara.GroutingDate);

            m_STRMaoGanLocation = mGDWaveParaMsg.CProjectMessagePara.MaoGanLocation;
            m_Int32TestDate = ShareElement.GetMilliSeconds(mGDWaveParaMsg.CProjectMessagePara.TestDate);
            m_I32HighPassFilter = mGDWaveParaMsg.CProjectMessagePara.I32HighPassFilter;
            // Copied as is, with no division by 1024; WriteOldMaoGan applies that scaling when it
            // writes the value.
            m_I32LowPassFilter = mGDWaveParaMsg.CProjectMessagePara.I32LowPassFilter;
            
            m_I32SensorType = mGDWaveParaMsg.CProjectMessagePara.Int32SensorType;
            m_I32IntegralOrNot = mGDWaveParaMsg.CProjectMessagePara.Int32IntegralOrNot;
            // The sensor coefficient comes from the MGDWavePara itself, not from its project
            // parameters.
            m_FSenCoefficient = mGDWaveParaMsg.FSenCoefficient;
            m_I32MaoGanType = mGDWaveParaMsg.CProjectMessagePara.I32MaoGanType;

            m_I32SurRockGrade = mGDWaveParaMsg.CProjectMessagePara.I32SurRockGrade;
            m_I32GroutingMaterial = mGDWaveParaMsg.CProjectMessagePara.I32GroutingMaterial;
            m_I32MortarMarking = mGDWaveParaMsg.CProjectMessagePara.I32MortarMarking;

            // Samples are copied into the existing arrays, which are not reallocated. Waveform i
            // takes row i + 1 of LFMGDDrawData, so row 0 is skipped; with SampleNumber 2, rows 1
            // and 2 are used. SampleNumber and SampleLength themselves are left unchanged.
            for (int i = 0; i < m_I32SampleNumber; i++)
            {
                for (int j = 0; j < m_I32SampleLength; j++)
                {
                    m_WaveData[i][j] = mGDWaveParaMsg.LFMGDDrawData[i + 1][j];
                }
            }
        }
    }
}
