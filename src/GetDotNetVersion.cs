/*
 * Reports the installed .NET Framework 4.5-or-later version as text. It reads the Release value
 * under the NDP v4 Full key in HKEY_LOCAL_MACHINE and maps it through descending thresholds.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Windows.Forms;

namespace DiadocSender
{
    public class GetDotNetVersion
    {
        public static string Get45PlusFromRegistry()
        {
            const string subkey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\";
            string version = string.Empty;

            // The 32-bit registry view is requested explicitly, so the same view is read whatever
            // the bitness of the process.
            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(subkey))
            {
                if (ndpKey != null && ndpKey.GetValue("Release") != null)
                {
                    // A missing key or Release value skips the mapping and returns the fixed
                    // not-installed text instead of a version.
                    version = CheckFor45PlusVersion((int)ndpKey.GetValue("Release")) ?? "";
                }
                else
                    version = "не установлена";
            }
            
            return version;

            // Checking the version using >= enables forward compatibility.
            // By using this decimal method, it will be forward compatible with future versions.
            // ТАБЛИЦА РЕЛИЗОВ НА https://docs.microsoft.com/ru-ru/dotnet/framework/migration-guide/how-to-determine-which-versions-are-installed

            string CheckFor45PlusVersion(int releaseKey)
            {
                // The checks run from highest to lowest, so the first threshold met decides the
                // result; for example 461814 fails the 528040 test and passes 461808, giving
                // 4.7.2.
                if (releaseKey >= 528040)
                    return "4.8 or later";
                if (releaseKey >= 461808)
                    return "4.7.2";
                if (releaseKey >= 461308)
                    return "4.7.1";
                if (releaseKey >= 460798)
                    return "4.7";
                if (releaseKey >= 394802)
                    return "4.6.2";
                if (releaseKey >= 394254)
                    return "4.6.1";
                if (releaseKey >= 393295)
                    return "4.6";
                if (releaseKey >= 379893)
                    return "4.5.2";
                if (releaseKey >= 378675)
                    return "4.5.1";
                if (releaseKey >= 378389)
                    return "4.5";
                // This code should never execute. A non-null release key should mean
                // that 4.5 or later is installed.
                return "No 4.5 or later version detected";
            }

        }
    }
}
