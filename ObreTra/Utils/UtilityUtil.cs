/*
 * Lists the display names of installed applications by walking the Uninstall registry key under
 * both the native and the WOW6432Node CurrentVersion paths of HKEY_LOCAL_MACHINE.
 * RecursionGetRegistryValue opens a child key and adds every value whose name matches one of the
 * wanted names. It repeats this for each subkey, so entries at any depth are gathered into one
 * shared list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObreTra.Utils
{
    /// <summary>
    /// Utility.exe
    /// </summary>
    public class UtilityUtil
    {
        /// <summary>
        /// 查看系统安装的应用
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> GetApplicationInstall()
        {
            var res = new List<string>();
            // Both registry views are read because 32-bit programs on 64-bit Windows register
            // under WOW6432Node. The list keeps duplicates, so an application listed in both views
            // appears twice.
            using (var machineKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion", false))
            {
                // A missing path is skipped rather than treated as an error.
                if (machineKey != null)
                {
                    RecursionGetRegistryValue(machineKey, keyName: "Uninstall", new[] { "displayname" }, result: res);
                }
            }
            using (var machineKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion", false))
            {
                if (machineKey != null)
                {
                    RecursionGetRegistryValue(machineKey, keyName: "Uninstall", new[] { "displayname" }, result: res);
                }
            }
            return res;
        }
        public static void RecursionGetRegistryValue(Microsoft.Win32.RegistryKey parent, string keyName, string[] valueName, List<string> result)
        {
            // A missing subkey yields null and is skipped. Each opened key is disposed after its
            // whole subtree has been walked.
            using (var key = parent.OpenSubKey(keyName, false))
            {
                if (key != null)
                {
                    string[] valueNames = key.GetValueNames();
                    foreach (var subvalueName in valueNames)
                    {
                        // Value names are compared case-insensitively, so "displayname" matches
                        // DisplayName.
                        if (valueName.Any(item => item.Equals(subvalueName, StringComparison.CurrentCultureIgnoreCase)))
                        {
                            // A null value is added as an empty string, so every matching name
                            // adds exactly one entry.
                            result.Add(key.GetValue(subvalueName) == null ? string.Empty : key.GetValue(subvalueName).ToString());
                        }
                    }
                    string[] subKeyNames = key.GetSubKeyNames();
                    foreach (var subitemKeyName in subKeyNames)
                    {
                        RecursionGetRegistryValue(key, subitemKeyName, valueName, result);
                    }
                }
            }
        }
    }
}
