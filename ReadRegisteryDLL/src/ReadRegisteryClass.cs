/*
 * Decides from registry values whether a trial period has lapsed. An install date under HKEY_USERS
 * and two markers under HKEY_LOCAL_MACHINE must all be present and nonzero, or ReadValues returns
 * true at once. Otherwise it returns true only when more than NoOfDaysValid days have passed since
 * the install date.
 */
using System;

using Microsoft.Win32;

namespace ReadRegisteryDLL
{
    public class ReadRegisteryClass
    {
        private RegistryKey baseRegistryKey = Registry.LocalMachine;
        private RegistryKey userRegistryKey = Registry.Users;
        /// <summary>
        /// Starts at -1 and changes only when all three values are present; being static, it keeps
        /// the last value across instances and calls.
        /// </summary>
        public static int daysRemaining = -1;
        public ReadRegisteryClass()
        {
        }
        public bool ReadValues(string installationDatePath, string uniqueKeyPath,string softwareNamePath, string dateKeyName, string uniqueKeyName, string softwareKeyName, int NoOfDaysValid)
        {
            bool returnValue = false;
            RegistryKey regKey = baseRegistryKey;
            RegistryKey configRegKey = userRegistryKey;
            RegistryKey subKey = configRegKey.OpenSubKey(installationDatePath);
            // A missing value gives null, which Convert.ToInt64 turns into 0, so missing and zero
            // are treated alike.
            if ((subKey == null) || (Convert.ToInt64(subKey.GetValue(dateKeyName)) == 0))
            {
                returnValue = true;
            }
            else
            {
                RegistryKey uniqueKey = regKey.OpenSubKey(uniqueKeyPath);
                if ((uniqueKey == null) || (Convert.ToInt64(uniqueKey.GetValue(uniqueKeyName)) == 0))
                {
                    returnValue = true;
                }
                else
                {
                    RegistryKey softwareKey = regKey.OpenSubKey(softwareNamePath);
                    if ((softwareKey == null) || (Convert.ToInt64(softwareKey.GetValue(softwareKeyName)) == 0))
                    {
                        returnValue = true;
                    }
                    else
                    {
                        Int64 intInstallDate = Convert.ToInt64(subKey.GetValue(dateKeyName));
                        // Day 1 maps to 1 Jan 1900; 59 and 60 both map to 28 Feb 1900, and 61 maps
                        // to 1 Mar.
                        if (intInstallDate > 59)
                            intInstallDate--;
                        DateTime installDate = new DateTime(1899, 12,31).AddDays(intInstallDate);
                        TimeSpan timeSpan = DateTime.Now.Subtract(installDate);
                        // Days drops partial days, so exactly NoOfDaysValid elapsed days still
                        // returns false.
                        if (timeSpan.Days > NoOfDaysValid)
                        {
                            returnValue = true;
                            daysRemaining = 0;
                        }
                        else
                        {
                            returnValue = false;
                            // Holds elapsed days: installed 10 days ago gives 10.
                            daysRemaining = timeSpan.Days;
                        }
                    }
                }
            }
            return returnValue;
        }
    }
}
