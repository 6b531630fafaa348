namespace OBROVIA
{
    /// <summary>One channel block of an old-format analysis record (OldMGDFileAnalyseFormat).</summary>
    public class WaveData
    {
        public int m_INum;
        public int m_IHightPass;
        public int m_ILowPass;
        public int m_IIndexEnalarge;
        public int m_IJiWei;
        public int m_IStickHead;
        public int m_IStickEnd;
        public int m_IStickFree;
        public int m_IVFree;
        public int m_IVInside;
        public float m_fLenFree;
        public float m_fLenTotal;
        public float m_fInterval;
        public string m_strWaveletFilter = string.Empty;
        public float[] data;
    }

    /// <summary>One defect of an old-format analysis record.</summary>
    public class stDefect
    {
        public int nPosFrom;
        public int nPosTo;
        public int nType;
        public int nDegree;
        public int nNum;
    }

    /// <summary>Numerical-simulation parameters of an old-format analysis record (a struct: the field is never constructed).</summary>
    public struct stDigitalPara
    {
        public float m_Amp;
        public float m_Fre;
        public float m_Js;
        public float m_Qk;
        public float m_Ru;
        public float m_Z;
        public float m_Len;
        public float m_Interval;
        public int w_DelayPoint;
    }
}
