namespace OBROVIA
{
    /// <summary>
    /// Horizontal axis of a wave: time or length along the bolt.
    /// </summary>
    public enum LookMode
    {
        Time,
        Length,
    }

    /// <summary>
    /// Fill of the wave area: none, above the axis, below the axis, or both.
    /// </summary>
    public enum FillMode
    {
        Nofill,
        Forwardfill,
        Backfill,
        TwoWayfill,
    }

    public enum AnalyseWaveType
    {
        Spectrum,
        Phase,
        ReflectionExtraction,
        NumericalSimulation,
        EnergyMap,
        TimeFrequencyAnalysis,
    }

    public enum DisplayView
    {
        Main,
        SingleWave,
        Analyse,
    }

    /// <summary>
    /// Wave processing that CurveStaff runs when BWaveDeal is set.
    /// </summary>
    public enum WaveDeal
    {
        DigitalFiltering,
        ExponentialAmplification,
        Integral,
        Differential,
        WaveMoveLeft,
        WaveMoveRight,
        WaveMoveUp,
        WaveMoveDown,
        WaveMoveReverse,
        AutoReverse,
        WaveRotationUp,
        WaveRotationDown,
        WavePaste,
        RecoverChn,
        RecoverAllChn,
        AverageWave,
    }

    public enum EReportType
    {
        NoReprot,
        SingleReprot,
        ProjectReport,
        UnitStaticReport,
        WaveStaticReport,
    }

    public enum EWindowDefine
    {
        Main,
        Export,
        Template,
    }

    /// <summary>
    /// ProjectMessagePara compares App.MGDCurrentEWindowDefine with eUDynamicTest, the main
    /// (dynamic test) window.
    /// </summary>
    public static class EWindowSelection
    {
        public const EWindowDefine eUDynamicTest = EWindowDefine.Main;
    }

    public enum FileSortType
    {
        BaseProName,
        BaseFileName,
        BaseTeseDate,
    }

    /// <summary>
    /// Index order of ProjectMessagePara.I32StandradSelect.
    /// </summary>
    public enum ReportStandrad
    {
        JGJ_T182_2009,
        DL_T5424_2009,
        JGJ_476_2019,
        DL_T5820_2021,
    }

    public enum OpenFileType
    {
        Error,
        NewMGD,
        NewMGDAnalyseBasicNew,
        NewMGDAnalyseBasicOld,
        NewMGDAnalyseBasieOldAddWave,
        OldMGDAnalyseBasicOld,
    }

    /// <summary>
    /// Order of the DefectDialog choices.
    /// </summary>
    public enum DefectType
    {
        NotDense,
        EmpytPule,
        Seam,
    }

    public enum DefectSeverity
    {
        Slight,
        MoreSerious,
        Serious,
        VerySeious,
    }

    public enum ETitleLocation
    {
        Left,
        Center,
        Right,
    }

    /// <summary>
    /// Ruler length of the report wave images: the 1 m, 2 m, 5 m and 10 m items of MGDPrintSet.
    /// </summary>
    public enum RuleLength
    {
        Length,
        Length2,
        Length5,
        Length10,
    }
}
