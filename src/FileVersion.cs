/*
 * Reads and writes a 40-byte file header of the form company-machine-version-date, with the
 * version split into three dotted byte numbers. ParseFileVersion checks the first two fields
 * against the stored company and machine strings, then keeps the version and date it found.
 * GetVersionBytes writes a header built from myAppVersionInfo instead. Default restores the
 * initial field values.
 */
using System;
using System.Text;

namespace OBROVIA
{
    public class FileVersion
    {
        private string szCompany = "IXREMEX";
        private string szMachine = "PST";
        private string szVersion = "5.0.0";
        private string szDate = "20160901";
        private byte _fileSourceNum = 5;
        private byte _importantNum = 0;
        private byte _minorNum = 0;


        public string VersionString
        {
           get { return szVersion; }
        }
        public string DateString
        {
            get { return szDate; }
        }
        public byte FileSourceNum
        {
            get { return _fileSourceNum; }
        }
        public byte ImportantNum
        {
            get { return _importantNum; }
        }
        public byte MinorNum
        {
            get { return _minorNum; }
        }


        public FileVersion()
        {
         
        }

        public bool ParseFileVersion(byte[] bytes,int bytelen = 40)
        {
            // Decodes exactly 40 bytes, so the array must be at least that long.
            string str = Encoding.UTF8.GetString(bytes, 0, 40);
            char[] separator = new char[3] { '-', '-', '-' };
            // A limit of 4 keeps any further dashes inside the date part.
            string[] strAry = str.Split(separator, 4);
            // Every false return happens before a field is changed.
            if (strAry == null || strAry.Length < 4)
                return false;
            if (strAry[0].CompareTo(szCompany) != 0)
                return false;
            if (strAry[1].CompareTo(szMachine) != 0)
                return false;
            separator[0] = '.'; separator[1] = '.'; separator[2] = '.';
            string[] strAry2 = strAry[2].Split(separator,3);
            if (strAry2 == null || strAry2.Length < 3)
                return false;
            szVersion = strAry[2];
            // byte.Parse throws when a part is not a whole number from 0 to 255; for example,
            // "5.0.0" gives 5, 0 and 0.
            _fileSourceNum = byte.Parse(strAry2[0]);
            _importantNum = byte.Parse(strAry2[1]);
            _minorNum = byte.Parse(strAry2[2]);
            // Trims the zero padding that GetVersionBytes leaves after a shorter header.
            szDate = strAry[3].TrimEnd('\0');
            return true;
        }
        /// <summary>
        /// Writes nothing when bytelen is under 40. Otherwise it zeroes 40 bytes and writes the
        /// header built from myAppVersionInfo, not from this object's fields.
        /// "IXREMEX-PST-1.0.0-20230816" takes 27 of the 40 bytes.
        /// </summary>
        public void GetVersionBytes(ref byte[] bytes, int bytelen)
        {
            if (bytelen < 40)
                return;
            ShareElement.memset(bytes, 0, 40);
          
            string str = GenerateNewVersion();
            Encoding.UTF8.GetBytes(str,0,str.Length,bytes,0);
            
        }
        public string GenerateNewVersion()
        {
            // Fields are joined with dashes, which ParseFileVersion splits on.
            return "IXREMEX-PST-" + myAppVersionInfo.AppVersion + "-" + myAppVersionInfo.AppVersionDate;
        }
        public void Default()
        {
            szCompany = "IXREMEX";
            szMachine = "PST";
            szVersion = "5.0.0";
            szDate = "20160901";
            _fileSourceNum = 5;
            _importantNum = 0;
            _minorNum = 0;
        }
    }
}
