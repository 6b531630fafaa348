using System;
using Microsoft.Win32;

namespace OBROVIA
{
    /// <summary>
    /// The program's keys under HKEY_CURRENT_USER\Software\&lt;company&gt;\&lt;assembly&gt;.
    /// </summary>
    public static class CRegeditOpt
    {
        /// <summary>
        /// Path of the application key below HKEY_CURRENT_USER, set by CreateAppRegistryKey.
        /// </summary>
        public static string AppRegistryKey { get; private set; }

        /// <summary>
        /// Creates (or opens) Software\registryKey\&lt;assembly name&gt;.
        /// </summary>
        public static void CreateAppRegistryKey(string registryKey)
        {
            AppRegistryKey = @"Software\" + registryKey + @"\" + App.CurrentAssemblyName;
            using (Registry.CurrentUser.CreateSubKey(AppRegistryKey))
            {
            }
        }

        /// <summary>
        /// Creates (or opens) a subkey of the application key; false when it can't be written.
        /// </summary>
        public static bool CreateRegistrySubKey(string subKey)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppRegistryKey + @"\" + subKey))
                {
                    return key != null;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
