/*
 * Static helper routines with no shared mutable state: date-text conversion and epoch arithmetic,
 * a length-prefixed UTF-16 string format for file streams, numeric formatting, Roman numeral
 * conversion, WPF validation and text measurement, font fitting, and a natural-order string
 * comparison. Several helpers build on each other: GetTimeSpan parses both arguments through
 * StrToDateTime, RomanToDec strips numerals with ConvertDigit, and GetSuitableFontSize starts from
 * and steps by the two font constants. WriteString and ReadString share one on-disk layout, so
 * strings must be read back in the order they were written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Media;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Win32;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Data;
using System.Globalization;
using System.Drawing.Imaging;
using System.Printing;
using System.Windows.Controls.Primitives;

namespace OBROVIA
{
    public class ShareElement
    {
        public const float ORIGINAL_FONT_SIZE = 16f;//最原始文字绘制大小
        public const float FONT_SIZE_STEP = 0.5f;//每次文字绘制大小的递进值
        /// <summary>
        /// Clearing the lowest set bit leaves zero only when at most one bit is set, so 8 (1000b
        /// &amp; 0111b) gives true and 6 (110b &amp; 101b = 100b) gives false; 0 also yields true.
        /// </summary>
        public static bool IsPower2(int iValue)
        {
            return ((iValue & (iValue - 1)) == 0);
        }
        /// <summary>
        /// Walks the logical tree depth first and stops at the first node whose validation has an
        /// error, giving that node keyboard focus when it can take input.
        /// </summary>
        public static bool IsValid(DependencyObject node)
        {
            if (node != null && Validation.GetHasError(node))
            {//验证节点合法性
                if (node is IInputElement)
                    Keyboard.Focus((IInputElement)node);
                return false;
            }
            //递归遍历子节点
            foreach (object obj in LogicalTreeHelper.GetChildren(node))
            {
                // Logical children can be plain objects such as string content, which have no
                // validation state and are passed over.
                var depObj = obj as DependencyObject;
                if (depObj != null)
                {
                    if (!IsValid(depObj))
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Writes the low byte of c into each of the first bytessize bytes, whatever the element
        /// size: filling an int[2] with c = 0xFF and bytessize 8 makes both elements -1.
        /// </summary>
        public static void memset(Array buffer, int c, int bytessize)
        {
            for (int i = 0; i < bytessize; i++)
            {
                Buffer.SetByte(buffer, i, (byte)c);
            }
        }
        /// <summary>
        /// Parses with the current culture's rules; unparsable or null text gives DateTime.MinValue
        /// instead of throwing.
        /// </summary>
        public static DateTime StrToDateTime(string sDate)
        {
            CultureInfo[] _usCulture = { new CultureInfo("en-US"), new CultureInfo("zh-CN") };
            DateTime retDate;
            if (DateTime.TryParse(sDate, out retDate))
                return retDate;
            else
                return DateTime.MinValue;
        }
        /// <summary>
        /// iType 0 keeps only the date, 1 adds seconds, and any other value (the default 2) adds
        /// milliseconds.
        /// </summary>
        public static string DateTimeToStr(DateTime _date, int iType = 2)
        {
            CultureInfo[] _usCulture = { new CultureInfo("en-US"), new CultureInfo("zh-CN") };
            if (iType == 0)
                return _date.ToString("yyyy-MM-dd");
            if (iType == 1)
                return _date.ToString("yyyy-MM-dd HH:mm:ss");
            return _date.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
        /// <summary>
        /// Because a failed parse becomes DateTime.MinValue, one bad argument yields a span of
        /// roughly two thousand years rather than an error.
        /// </summary>
        public static TimeSpan GetTimeSpan(string _curTime, string _baseTime)
        {
            DateTime firDate = ShareElement.StrToDateTime(_curTime);
            DateTime SecDate = ShareElement.StrToDateTime(_baseTime);
            return firDate - SecDate;
        }
        /// <summary>
        /// Unparsable text falls back to the current time, and the result is whole seconds from
        /// midnight 1970-01-01 to the parsed local clock time, with no zone shift.
        /// </summary>
        public static long GetSeconds(string strTime)
        {
            DateTime sTime;
            if(!DateTime.TryParse(strTime, out sTime))
                sTime = DateTime.Now;
            // The custom format copies the literal digits, so this parses midnight on 1970-01-01
            // as an unspecified-kind value.
            TimeSpan ts = sTime - DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));//“1970-01-01 00:00:00”为GMT时间
            return (long)ts.TotalSeconds;
        }
        /// <summary>
        /// Embedded NUL characters are removed first so text read from fixed-size buffers still
        /// parses. Eight hours (28800 s) are subtracted before measuring from 1970-01-01, and the
        /// whole seconds are cast to int.
        /// </summary>
        public static int GetMilliSeconds(string strTime)
        {
            DateTime sTime;
            if (!DateTime.TryParse(strTime.Replace("\0", string.Empty), out sTime))
                sTime = DateTime.Now;
            TimeSpan ts = sTime.AddSeconds(-3600*8) - DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));//“1970-01-01 00:00:00”为GMT时间
            return (int)ts.TotalSeconds;
        }
        //将服务器给出的长整型毫秒数 (从1970-01-01 00:00:00到时间戳总的毫秒数)转换成系统时间对象DateTime
        public static DateTime ltime2DateTime(long MilliSecond)
        {
            // A negative count maps to the current time; 0 maps to 1970-01-01 08:00:00, and
            // 86400000 maps to 1970-01-02 08:00:00.
            if (MilliSecond < 0)
                return DateTime.Now;
            // The 8-hour offset is added as its own TimeSpan after the timestamp's milliseconds.
            return DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00")) + TimeSpan.FromMilliseconds(MilliSecond) + TimeSpan.FromHours(8);
        }
        /// <summary>
        /// Reads the layout WriteString produces: a 4-byte length prefix giving the byte count,
        /// then that many bytes decoded as UTF-16 little-endian. The stream position advances past
        /// both parts, and an unreadable or null stream leaves the output empty.
        /// </summary>
        public static void ReadString(ref FileStream fs, out string __str)
        {
            __str = "";
            if (fs == null || !fs.CanRead)
                return;
            int iLen = 0;
            byte[] buffs = new byte[10];
            fs.Read(buffs, 0, sizeof(int));
            iLen = BitConverter.ToInt32(buffs, 0);
            // The buffer is two bytes longer than the prefix asks for, but only iLen bytes are
            // read and decoded.
            byte[] pBuff = new byte[iLen + 2];
            fs.Read(pBuff, 0, iLen);
            __str = Encoding.Unicode.GetString(pBuff, 0, iLen);
            buffs = null;
            pBuff = null;
        }
        /// <summary>
        /// Writes nothing when the stream is null or not writable; otherwise the stream position
        /// advances by 4 plus twice the string length.
        /// </summary>
        public static void WriteString(ref FileStream fs, string __str)
        {
            if (fs == null || !fs.CanWrite)
                return;
            // An empty or null string is stored as two NUL characters, so the prefix is 4 and
            // never 0.
            if (string.IsNullOrEmpty(__str))
                __str = "\0\0";
            int iLen = __str.Length;
            // Sized for the text plus one spare character, with a floor of 4 bytes so the same
            // buffer can hold the length prefix before it is reused for the text bytes.
            int iTotalLen = (iLen + 1) * 2;
            iTotalLen = iTotalLen < 4 ? 4 : iTotalLen;
            byte[] buff = new byte[iTotalLen];
            MyBitConvert.Int32InBytes(iLen * 2, buff, 0);
            fs.Write(buff, 0, sizeof(int));
            Encoding.Unicode.GetBytes(__str, 0, iLen, buff, 0);
            // The prefix holds the byte count of the UTF-16 text, which ReadString reads back in
            // full; "AB" (length 2) stores the prefix 4 and the 4 bytes of 'A' and 'B'.
            fs.Write(buff, 0, iLen * 2);
        }
        /// <summary>
        /// 砼强度等级转成索引，如20->1、25->2
        /// </summary>
        /// <param name="ConcreteGrade"></param>
        /// <returns></returns>
        public static int ConcreteGradeToIndex(int ConcreteGrade)
        {
            // Integer division floors the step, so 20 gives 1, 22 still gives 1, and 15 gives 0.
            return (ConcreteGrade - 15) / 5;
        }
        public static int IndexToConreteGrade(int nIndex)
        {
            // Inverse of ConcreteGradeToIndex for exact multiples: index 1 gives 20, index 3 gives
            // 30.
            return nIndex * 5 + 15;
        }
        /// <summary>
        /// 将WindowMedia Color 转成 System.Drawing Color
        /// </summary>
        /// <param name="_clr"></param>
        /// <returns></returns>
        public static System.Drawing.Color ConvertClr(System.Windows.Media.Color _clr)
        {
            byte bR = _clr.R;
            byte bB = _clr.B;
            byte bG = _clr.G;
            // Channels are passed in alpha, red, green, blue order, so the colour and its
            // transparency carry over unchanged.
            return System.Drawing.Color.FromArgb(_clr.A, bR, bG, bB);
        }
        /// <summary>
        /// 取double类型小数点位数
        /// </summary>
        /// <param name="dvalue"></param>
        /// <returns></returns>
        public static int GetDecimalNum(double dvalue)
        {
            // Values whose fractional part is below float.Epsilon count as whole numbers and
            // return 0 before the decimal conversion.
            double decSrc = dvalue - (int)dvalue;
            if (decSrc < float.Epsilon)
                return 0;
            // The decimal conversion keeps the shortest decimal form of the double, so the count
            // reflects the digits as written, such as 1.25 giving 2.
            decimal decDest = (decimal)dvalue;
            int divNum2 = 0;
            while (decDest != decimal.Truncate(decDest))
            {
                // Shifts the value one decimal place at a time until no fraction remains, so it
                // counts all decimals: 0.05 -> 2, 0.25 -> 2.
                decDest *= 10;
                divNum2++;
            }
            return divNum2;
        }
        /// <summary>
        /// 取float类型小数点位数
        /// </summary>
        /// <param name="fvalue"></param>
        /// <returns></returns>
        public static int GetDecimalNum(float fvalue)
        {
            float decSrc = fvalue - (int)fvalue;
            // Fractions under 1e-7 are treated as whole numbers.
            if (decSrc < 0.0000001)
                return 0;
            // The float-to-decimal conversion rounds to about seven significant digits, so 0.1f
            // becomes 0.1 and gives 1 rather than the long binary expansion.
            decimal decDest = (decimal)fvalue;
            int divNum2 = 0;
            while (decDest != decimal.Truncate(decDest))
            {
                decDest *= 10;
                divNum2++;
            }
            return divNum2;
        }
        /// <summary>
        /// 按照小数点位数格式化成字符串
        /// </summary>
        /// <param name="dValue">需要格式化的double数据</param>
        /// <param name="idecimal">小数点位数</param>
        /// <returns></returns>
        public static string ToString(double dValue, int idecimal)
        {
            // The pattern is "0." followed by idecimal zeros, so 3.14159 with 2 gives "3.14";
            // counts above 15 fall back to the default round-trip text.
            if (idecimal == 0)
                return dValue.ToString("0");
            else if (idecimal > 15)
                return dValue.ToString();
            string decStr = "0.";
            for (int i = 0; i < idecimal; i++)
                decStr += "0";
            return dValue.ToString(decStr);
        }
        /// <summary>
        /// 按照小数点位数格式化成字符串
        /// </summary>
        /// <param name="dValue">需要格式化的float数据</param>
        /// <param name="idecimal">小数点位数</param>
        /// <returns></returns>
        public static string ToString(float fValue, int idecimal)
        {
            // Same pattern as the double overload, but the fallback starts above 6 places, the
            // useful precision of a float.
            if (idecimal == 0)
                return fValue.ToString("0");
            else if (idecimal > 6)
                return fValue.ToString();
            string decStr = "0.";
            for (int i = 0; i < idecimal; i++)
                decStr += "0";
            return fValue.ToString(decStr);
        }
        /// <summary>
        /// 10进制数转换成罗马数
        /// </summary>
        /// <param name="iDecimal"></param>
        /// <returns></returns>
        public static string DecToRoman(int iDecimal)
        {
            // Subtractive pairs such as IV and CM sit in the tables with their plain letters so a
            // greedy pass from the largest value emits them directly.
            string[] iRoman = { "I", "IV", "V", "IX", "X", "XL", "L", "XC", "C", "CD", "D", "CM", "M" };
            int[] iDec = { 1, 4, 5, 9, 10, 40, 50, 90, 100, 400, 500, 900, 1000 };
            string decStr = ""; int idx = iDec.Length - 1;
            do
            {
                // Takes the largest value that still fits as many times as it fits: 1994 gives M,
                // CM, XC, IV, that is "MCMXCIV". Zero or negative input gives an empty string.
                while (iDecimal >= iDec[idx])
                {
                    iDecimal -= iDec[idx];
                    decStr += iRoman[idx];
                }
                idx--;
            } while (idx >= 0);
            return decStr;
        }
        public static int RomanToDec(string iRoman)
        {
            // Each subtractive pair follows its single letter, so walking from index 12 down
            // removes CM before M, CD before D, and so on down to I.
            string[] strList = { "I", "V", "IV", "X", "IX", "L", "XL", "C", "XC", "D", "CD", "M", "CM" };
            int[] iDecList = { 1, 5, 4, 10, 9, 50, 40, 100, 90, 500, 400, 1000, 900 };
            int RetValues = 0;
            // Example "MCMXCIV": CM adds 900 leaving "MXCIV", M adds 1000 leaving "XCIV", XC adds
            // 90 leaving "IV", IV adds 4, total 1994. Characters matching no numeral stay behind
            // and add nothing.
            for (int i = 12; i >= 0; i--)
            {
                if (iRoman.Length == 0) break;
                ConvertDigit(ref iRoman, ref RetValues, strList[i], iDecList[i]);
            }
            return RetValues;
        }
        /// <summary>
        /// Upper-cases the text, then removes every occurrence of Rom wherever it appears and adds
        /// Arab per removal, so "XXX" with "X" adds 30. The trimmed text goes back through AText
        /// for the next numeral.
        /// </summary>
        public static void ConvertDigit(ref string AText, ref int IntRes, string Rom, int Arab)
        {
            AText = AText.ToUpper();
            int z; do
            {
                z = AText.IndexOf(Rom);
                if (z == -1) break;
                IntRes = IntRes + Arab;
                AText = AText.Remove(z, Rom.Length);
            }
            while ((z != -1) & (AText.Length > 0));
        }

        public static void swap<T>(ref T val1, ref T val2)
        {
            T tempVal = val1;
            val1 = val2;
            val2 = tempVal;
        }
        /// <summary>
        /// 计算文本行数
        /// </summary>
        /// <param name="strValue">测评文本对象</param>
        /// <param name="fontsize">U3D字号，以像素为单位</param>
        /// <param name="fontFamily">文本字体</param>
        /// <param name="dw">约束文本宽度</param>
        /// <returns></returns>
        public static int MeasureLineCount(string strValue, double fontsize, string fontFamily, double dw)
        {
            // A zero size short-circuits to one line before any text is laid out.
            if(fontsize == 0)
                    return 1;
            // conver u3d size to pixel
            FormattedText formattedText = new FormattedText(
                strValue,
                CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(fontFamily.ToString()),
                fontsize * 96.0 / 72.0,
                System.Windows.Media.Brushes.Black);
            // Setting MaxTextWidth makes the text wrap at dw, which is what produces more than one
            // line.
            formattedText.MaxTextWidth = dw;
            formattedText.Trimming = TextTrimming.WordEllipsis;
            formattedText.TextAlignment = TextAlignment.Center;
            // The line count is approximated as the total extent divided by the first line's
            // baseline height, rounded to the nearest whole number.
            return (int)Math.Round(formattedText.Extent / formattedText.Baseline);
        }
        /// <summary>
        /// 强制绑定目标对象数据源
        /// </summary>
        /// <param name="target"></param>
        /// <param name="dp"></param>
        /// <param name="bSaveAndValidate">UpdateSource or UpdateTarget</param>
        public static void UpdateTargetData(DependencyObject target, DependencyProperty dp, bool bSaveAndValidate = true)
        {
            // dp must be bound on target; with no binding the expression is null. True pushes the
            // target's value into the source, false pulls the source into the target.
            BindingExpression be = BindingOperations.GetBindingExpression(target, dp);
            if (bSaveAndValidate)
                be.UpdateSource();
            else
                be.UpdateTarget();
        }
        /// <summary>
        /// 计算绘制字符长度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontSize"></param>
        /// <param name="fontFamily"></param>
        /// <returns></returns>
        public static double MeasureTextWidth(string text, double fontSize, string fontFamily)
        {
            // The size is used as given, without the point conversion MeasureLineCount applies.
            System.Windows.Media.FormattedText formattedText = new FormattedText(
                text,
                CultureInfo.InvariantCulture,
                FlowDirection.LeftToRight,
                new Typeface(fontFamily.ToString()),
                fontSize,
                System.Windows.Media.Brushes.Black);
            // Trailing spaces count toward the width, so "a " measures wider than "a".
            return formattedText.WidthIncludingTrailingWhitespace;
        }
        /// <summary>
        /// 求最适合的字体大小
        /// </summary>
        /// <param name="g"></param>
        /// <param name="fontname"></param>
        /// <param name="content"></param>
        /// <param name="rectangle"></param>
        /// <returns></returns>
        public static float GetSuitableFontSize(System.Drawing.Graphics g, string fontname, string content, System.Drawing.Rectangle rectangle)
        {
            // Tries sizes 16, 15.5, 15 and so on, measuring both width and height at each step,
            // and returns the first size whose text fits inside the rectangle in both directions.
            float fontsize = ShareElement.ORIGINAL_FONT_SIZE;
            Font f = new Font(fontname, ShareElement.ORIGINAL_FONT_SIZE);
            float width = g.MeasureString(content, f).Width;
            float height = g.MeasureString(content, f).Height;
            while ((width > rectangle.Width) || (height > rectangle.Height))
            {
                // Each font is disposed before its smaller replacement is created, so the loop
                // holds only one font at a time.
                f.Dispose();
                fontsize -= ShareElement.FONT_SIZE_STEP;
                f = new Font(fontname, fontsize);
                width = g.MeasureString(content, f).Width;
                height = g.MeasureString(content, f).Height;
            }
            return fontsize;
        }
        /// <summary>
        /// 比较2个字符串key的数值大小
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <returns></returns>
        public static bool CarmpareString(string str1, string str2)
        {
            int length1 = str1.Length;
            int length2 = str2.Length;
            int i = 0;
            int j = 0;
            while (i < length1)
            {
                // str2 ran out while str1 still has characters, so the longer string ranks higher.
                if (j >= length2)
                {
                    return true;
                }
                if (Char.IsLetter(str1[i]) == true && Char.IsLetter(str2[j]) == true)
                {
                    if (str1[i] > str2[j])
                    {
                        return true;
                    }
                    else if (str1[i] < str2[j])
                    {
                        return false;
                    }
                }
                else
                {
                    if (Char.IsDigit(str1[i]) && Char.IsLetter(str2[j]))
                    {
                        return false;
                    }
                    if (Char.IsLetter(str1[i]) && Char.IsDigit(str2[j]))
                    {
                        return true;
                    }
                    // Reads each whole digit run so "A10" ranks above "A9" (10 > 9) instead of
                    // comparing '1' with '9'. A run too long for a long makes Int64.Parse throw
                    // OverflowException.
                    if (Char.IsDigit(str1[i]) && Char.IsDigit(str2[j]))
                    {
                        int beginIndex1 = i;
                        int beginIndex2 = j;
                        int endIndex1 = i;
                        int endIndex2 = j;
                        while (endIndex1 < str1.Length && Char.IsDigit(str1[endIndex1]))
                        {
                            endIndex1++;
                        }
                        while (endIndex2 < str2.Length && Char.IsDigit(str2[endIndex2]))
                        {
                            endIndex2++;
                        }
                        long int1 = Int64.Parse(str1.Substring(beginIndex1, endIndex1 - beginIndex1));
                        long int2 = Int64.Parse(str2.Substring(beginIndex2, endIndex2 - beginIndex2));
                        if (int1 > int2)
                        {
                            return true;
                        }
                        else if (int1 < int2)
                        {
                            return false;
                        }
                        else
                        {
                            // Equal numbers resume just past both runs; the continue skips the
                            // single-step advance below so no character after the run is missed.
                            i = endIndex1;
                            j = endIndex2;
                            continue;
                        }
                    }

                }
                // Pairs that mix other characters, such as '-' against '_', are not compared and
                // both positions just move on one place.
                i++;
                j++;
            }
            return false;
        }
    }
}
