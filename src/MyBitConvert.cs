/*
 * Writes an int or a float into a byte array at an offset through BitConverterHelper. It also
 * scores a byte range as UTF-8 by giving a copy of that range to
 * MGDAnalyseSaveData.utf8_probability.
 */
using System;

namespace OBROVIA
{
    public static class MyBitConvert
    {
        public static void Int32InBytes(int value, byte[] buffer, int offset)
        {
            BitConverterHelper.WriteBytes(value, buffer, offset);
        }

        public static void SingleInBytes(float value, byte[] buffer, int offset)
        {
            BitConverterHelper.WriteBytes(value, buffer, offset);
        }

        /// <summary>UTF-8 score of buffer[offset .. offset+length) (0 = not UTF-8).</summary>
        public static int UTF8_probability(byte[] buffer, int offset, int length)
        {
            // The scorer takes a whole array, so the range is copied out first. A range that runs
            // past the end of the buffer makes Array.Copy throw.
            byte[] text = new byte[length];
            Array.Copy(buffer, offset, text, 0, length);
            return MGDAnalyseSaveData.utf8_probability(text);
        }
    }
}
