using System;

namespace OBROVIA
{
    /// <summary>
    /// The defects marked on one wave (Int32Chn): up to DefectMax ranges of sample points, each
    /// with a type and a severity. Entry i is valid for i &lt; DefectNumber.
    /// </summary>
    public class DefectDefine
    {
        public int DefectMax = 4;                   // 缺陷最多为4个
        public int DefectNumber = 0;
        public int Int32Chn = 0;
        public int[] Int32StartPoint;
        public int[] Int32EndPoint;
        public DefectType[] defectType;
        public DefectSeverity[] defectSeverity;

        public DefectDefine(int chn)
        {
            Int32Chn = chn;
            Int32StartPoint = new int[DefectMax];
            Int32EndPoint = new int[DefectMax];
            defectType = new DefectType[DefectMax];
            defectSeverity = new DefectSeverity[DefectMax];
        }

        public void ClearDefect()
        {
            DefectNumber = 0;
            Array.Clear(Int32StartPoint, 0, DefectMax);
            Array.Clear(Int32EndPoint, 0, DefectMax);
            Array.Clear(defectType, 0, DefectMax);
            Array.Clear(defectSeverity, 0, DefectMax);
        }

        public bool isHaveDefect()
        {
            return DefectNumber > 0;
        }
    }
}
