/*
 * Writes objects to XML files and reads them back with XmlSerializer. Both methods print any
 * exception to the console and rethrow it, so callers see failures.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace OBROVIA
{
    public class XMLHelper
    {
        public static bool SaveObjAsXml<T>(T obj, string fileName)
        {
            try
            {
                // FileMode.Create replaces any existing file with the new content.
                FileStream fs = new FileStream(fileName, FileMode.Create);
                XmlSerializer xs = new XmlSerializer(typeof(T));
                xs.Serialize(fs, obj);
                fs.Close();
                // Never returns false; every failure is rethrown.
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        public static T DecodeXML<T>(string fileName)
        {
            try
            {
                // A missing file gives default(T), which is null for reference types such as
                // List<Record>.
                if (!File.Exists(fileName))
                {
                    return default(T);
                }
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(T));
                    return (T)xs.Deserialize(fs);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }
        }
    }
}
