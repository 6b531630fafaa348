using System;
using System.Text;

namespace OBROVIA
{
    /// <summary>
    /// Writes values into a byte buffer at an offset, in the same form BitConverter and the
    /// GB2312 readers take them back.
    /// </summary>
    public static class BitConverterHelper
    {
        public static void WriteBytes(int value, byte[] buffer, int offset)
        {
            Array.Copy(BitConverter.GetBytes(value), 0, buffer, offset, 4);
        }

        public static void WriteBytes(float value, byte[] buffer, int offset)
        {
            Array.Copy(BitConverter.GetBytes(value), 0, buffer, offset, 4);
        }

        public static void WriteBytes(byte value, byte[] buffer, int offset)
        {
            buffer[offset] = value;
        }

        /// <summary>GB2312 text, cut to at most length bytes.</summary>
        public static void WriteBytes(string value, byte[] buffer, int offset, int length)
        {
            byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(value);
            Array.Copy(bytes, 0, buffer, offset, Math.Min(bytes.Length, length));
        }
    }
}
