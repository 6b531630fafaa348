/*
 * Fixed field widths in bytes for each section of the new data-file format. CAppFile adds them up
 * to place the sections, both when it checks a file's location area and when it lays the sections
 * out on save. Changing one width therefore shifts every later section of newly written files and
 * changes which files are recognised.
 */
namespace OBROVIA
{
    /// <summary>
    /// Byte widths of the .MGD fields. No sample file exists, so these are the widths that the
    /// section readers and writers share: 4 for numbers read with BitConverter, 1 for bytes and a
    /// fixed width for each space-padded text field.
    /// </summary>
    public static class ConstDefine
    {
        // 文件头 ("公司-机型-版本-日期", the version at bytes 8..12 as MGDAnalyseSaveData reads it)
        public const int MGDFHI32HeaderLen = 40;

        // 帐参几区定位信息
        public const int MGDALI32ProjectMessageIndexLen = 4;
        /// <summary>
        /// The location area after the header holds section offsets as 4-byte Int32 values, and
        /// CAppFile sizes it as five of them, 20 bytes in all.
        /// </summary>
        public const int MGDALI32TestArgsIndexLen = 4;
        public const int MGDALI32ChnArgsIndexLen = 4;
        public const int MGDALI32TestDataIndexLen = 4;

        // 工程信息
        public const int MGDPMI32MGDPMFixIdLen = 4;
        /// <summary>
        /// Fixed-width text fields; the project message sums to 544 bytes. BitConverterHelper
        /// writes text cut to at most these widths.
        /// </summary>
        public const int MGDPMSTRProjectNameLen = 100;
        public const int MGDPMSTRItemNameLen = 100;
        public const int MGDPMSTRMGIDLen = 100;
        public const int MGDPMSTRMGLocationLen = 100;
        public const int MGDPMSTRTestDateLen = 11;
        public const int MGDPMSTRTestTimeLen = 9;
        public const int MGDPMSTRMEMOLen = 100;
        public const int MGDPMSTREQNUMLen = 20;

        // 测试参数
        public const int MGDTAI32MGDTAFixIdLen = 4;
        /// <summary>
        /// The test arguments listed here sum to 93 bytes, and CAppFile adds one byte to make 94.
        /// </summary>
        public const int MGDTAFPresetLengthLen = 4;
        public const int MGDTAFExposedLengthLen = 4;
        public const int MGDTAI32GanTiWaveSpeedLen = 4;
        public const int MGDTAI32GanXiWaveSpeedLen = 4;
        public const int MGDTAI32TriggerLevelLen = 4;
        public const int MGDTAI32HighPassFilterLen = 4;
        public const int MGDTAI32LowPassFilterLen = 4;
        public const int MGDTAI32SampleNumberlen = 4;
        public const int MGDTAI32SampleIntervalCalMdLen = 4;
        public const int MGDTAI32SampleLengthLen = 4;
        public const int MGDTAFSampleIntervalLen = 4;
        public const int MGDTAI32DelayPointsLen = 4;
        /// <summary>
        /// One-byte fields, each read and written as a single byte.
        /// </summary>
        public const int MGDTATestModeLen = 1;
        public const int MGDTATransferModeLen = 1;
        public const int MGDTAI32SampleModeLen = 4;
        public const int MGDTAI32MaoGanTypeLen = 4;
        public const int MGDTAI32MaoGanDiameterLen = 4;
        public const int MGDTAI32HoleDiameterLen = 4;
        /// <summary>
        /// An 11-byte text field, the same width as the test date.
        /// </summary>
        public const int MGDTASTRGroutDateLen = 11;
        public const int MGDTAI32GroutingMaterialLen = 4;
        public const int MGDTAI32MortarMarkingLen = 4;
        public const int MGDTAI32SurRockGradeLen = 4;

        // 通道参数
        public const int MGDCHAI32MGDCHAFixIdLen = 4;
        /// <summary>
        /// The channel arguments listed here come to 10 bytes, or 11 with the extra byte CAppFile
        /// adds.
        /// </summary>
        public const int MGDCHABChnFlagLen = 1;
        public const int MGDCHABSensorTypeLen = 1;
        public const int MGDCHAFSenCoefficientLen = 4;

        // 测试数据
        public const int MGDTDI32MGDTDFixIdLen = 4;
        public const int MGDTDSTRHammerNumLen = 4;
        /// <summary>
        /// The width of one sample, so each wave takes sample length × 4 bytes.
        /// </summary>
        public const int MGDTDFAData = 4;

        // 分析结果
        public const int MGDARI32MGDARFixIdLen = 4;
        /// <summary>
        /// The analysis result: eleven 4-byte fields, 44 bytes, to which CAppFile adds 8.
        /// </summary>
        public const int MGDARI32AnalyseHammerNLen = 4;
        public const int MGDARI32PreSentTypeLen = 4;
        public const int MGDARI32SpeedLengthLen = 4;
        public const int MGDARFBottomPositionLen = 4;
        public const int MGDARFHeadPositionLen = 4;
        public const int MGDARFDefectLocationLen = 4;
        public const int MGDARI32WaveSpeedLen = 4;
        public const int MGDARI32LowPassFilterLen = 4;
        public const int MGDARI32HighPassFilterLen = 4;
        public const int MGDARI32RefinementIndexLen = 4;
    }
}
