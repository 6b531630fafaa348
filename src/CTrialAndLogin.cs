using System;
using Microsoft.Win32;

namespace OBROVIA
{
    /// <summary>
    /// Trial check: counts the program's starts under the BaseSetting key.
    /// </summary>
    public class CTrialAndLogin
    {
        /// <summary>
        /// Starts allowed in the trial.
        /// </summary>
        public const int TrialTimes = 30;

        /// <summary>
        /// Counts this start and tells whether the starts so far are within the trial.
        /// </summary>
        public bool IsInTrial()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CRegeditOpt.AppRegistryKey + @"\BaseSetting"))
            {
                int times = Convert.ToInt32(key.GetValue("TrialTimes", 0)) + 1;
                key.SetValue("TrialTimes", times);
                return times <= TrialTimes;
            }
        }
    }
}
