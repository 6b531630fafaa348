using System;

namespace OBROVIA
{
    /// <summary>
    /// Small numeric helpers shared by the wave drawers.
    /// </summary>
    public static class myAlgorithm
    {
        /// <summary>
        /// Largest absolute value of the first count samples.
        /// </summary>
        public static float GetAbsMaxValue(float[] data, int count)
        {
            float max = 0;
            for (int i = 0; i < count && i < data.Length; i++)
            {
                max = Math.Max(max, Math.Abs(data[i]));
            }
            return max;
        }
    }
}
