/*
 * Reports whether Word appears installed by reading the local-machine Office registry key.
 * IsInstallOffice walks its subkeys and passes each one named with a number of at least 11 to
 * IsInstallSpecifyVerWord, which checks for a Word\InstallRoot key under it.
 */
namespace OBROVIA
{
    using Microsoft.Win32;
    using System.Runtime.CompilerServices;

    public class LocalMachineOfficeInfo
    {
        public static bool IsInstallOffice()
        {
            // Minimum version; a subkey named "16.0" parses to 16 and qualifies, while non-numeric
            // names fail TryParse and are skipped.
            float num = 11f;
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office");
            if (key == null)
            {
                return false;
            }
            bool flag = false;
            foreach (string str in key.GetSubKeyNames())
            {
                float num2;
                if (float.TryParse(str, out num2) && (num2 >= num))
                {
                    // The loop stops at the first qualifying version that has Word.
                    flag = IsInstallSpecifyVerWord(key, str);
                    if (flag)
                    {
                        break;
                    }
                }
            }
            key.Close();
            return flag;
        }

        private static bool IsInstallSpecifyVerWord(RegistryKey rkOffice, string subKeyName)
        {
            RegistryKey key = rkOffice.OpenSubKey(subKeyName);
            if (key == null)
            {
                return false;
            }
            // Only the key's existence matters, so it is closed unread.
            RegistryKey key2 = key.OpenSubKey(@"Word\InstallRoot");
            if (key2 != null)
            {
                key2.Close();
                key.Close();
                return true;
            }
            key.Close();
            return false;
        }
    }
}
