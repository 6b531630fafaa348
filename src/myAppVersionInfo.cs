/*
 * Static version strings: AppVersion and AppVersionDate form the header FileVersion writes, while
 * AppVersionString and AppName are kept separately.
 */
namespace OBROVIA
{
    public class myAppVersionInfo
    {
        
        public static string AppVersion = "1.0.0";
        public static string AppVersionDate = "20230816";

        public static string AppVersionString = "1.3.230816";
        public static string AppName = "RSM锚杆分析软件 1.3.230816";

        public myAppVersionInfo()
        {            
        }
    }//myAppVersionInfo
}
