/*
 * Reads and writes a fixed-length text header and derives a version string from it.
 */
namespace OBROVIA
{
    using System.Text;
    using System;

    // 作用：    文件头格式定义
    public class MGDFileHeader
    {
        #region 文件头格式定义

        private string fileheader = string.Empty;
        public string HeaderData
        {
            get { return fileheader; }
            set
            {
                fileheader = value;
            }
        }

        //文件版本--*//
        private string fileversion = string.Empty;
        public string FileVersion
        {
            get { return fileversion; }
        }

        #endregion

        #region 读写
        public bool ReadFileHeader(byte[] buffer, int offset)
        {
            bool blRet = true;
            char charPadding = ' ';

            HeaderData = Encoding.GetEncoding("GB2312").GetString(buffer, offset, ConstDefine.MGDFHI32HeaderLen).TrimEnd(charPadding);
            string temp = HeaderData;

            // The dash index k is found in the full header but applied after four characters were
            // removed, so the result is the k + 2 characters starting at index k + 5. For
            // "ABC-1234V1.00", k is 3 and FileVersion is "V1.00". A header too short for this
            // throws ArgumentOutOfRangeException.
            fileversion = temp.Remove(0, 4).Remove(0, temp.IndexOf('-', 0) + 1).Substring(0, temp.IndexOf('-', 0) + 2);
            return blRet;
        }


        public bool WriteFile(ref byte[] buffer, int offset)
        {
            bool blRet = true;
            char charPadding = ' ';

            BitConverterHelper.WriteBytes(HeaderData.PadRight(ConstDefine.MGDFHI32HeaderLen, charPadding), buffer, offset, ConstDefine.MGDFHI32HeaderLen);
            return blRet;
           
        }
        #endregion
    }
}
