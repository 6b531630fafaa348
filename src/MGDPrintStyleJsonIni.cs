/*
 * Saves and restores print settings in MGDPrintStyleJson.ini. Constructing the class loads the
 * file if present and copies its values into App.MGDPrintSetInfo, plus the compaction-calculation
 * setting into App.MGDWaveParaMsg. Writing copies both back from App and saves them.
 */
using System;
using Newtonsoft.Json;
using System.IO;

namespace OBROVIA
{
    public class MGDPrintStyleJsonIni
    {
        public PrintSetInfo printSetInfoJson = null;
        private static string MGDjsoniniFilePath = "./MGDPrintStyleJson.ini";
        public MGDPrintStyleJsonIni() {
            if (this.ReadMGDJsonIni())
            {
                App.MGDPrintSetInfo.SetValue(printSetInfoJson);
                App.MGDWaveParaMsg.Int32DegreeCompactionCal = App.MGDPrintSetInfo.Int32DegreeCompactionCal;
            }
        }

        public bool ReadMGDJsonIni()
        {
            bool breslut = false;
            // Unlike WriteMGDJsonIni there is no try block here, so a read or parse exception
            // reaches the caller, including the constructor.
            if (File.Exists(MGDjsoniniFilePath))
            {
                string readjsoninfo = File.ReadAllText(MGDjsoniniFilePath);
                printSetInfoJson = JsonConvert.DeserializeObject<PrintSetInfo>(readjsoninfo);
                breslut = true;
            }
            return breslut;
        }

        public bool WriteMGDJsonIni()
        {
            bool breslut = false;
            try
            {
                // Both branches copy the same App values; the null branch only creates the object
                // first, as when no file was read.
                if (printSetInfoJson == null)
                {
                    printSetInfoJson = new PrintSetInfo();
                    printSetInfoJson.SetValue(App.MGDPrintSetInfo);
                    printSetInfoJson.Int32DegreeCompactionCal = App.MGDWaveParaMsg.Int32DegreeCompactionCal;
                }
                else
                {
                    printSetInfoJson.SetValue(App.MGDPrintSetInfo);
                    printSetInfoJson.Int32DegreeCompactionCal = App.MGDWaveParaMsg.Int32DegreeCompactionCal;
                }
                string jsonprojectMsg = JsonConvert.SerializeObject(printSetInfoJson);
                StreamWriter sw1 = new StreamWriter(MGDjsoniniFilePath, false);
                sw1.Write(jsonprojectMsg);
                sw1.Close();
                breslut = true;
            }
            catch (Exception)
            {
                breslut = false;
            }
            return breslut;
        }
    }
}
