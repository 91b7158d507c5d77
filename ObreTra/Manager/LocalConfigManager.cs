/*
 * Reads and writes appSettings entries of the application's configuration file through
 * System.Configuration.
 */
using System;
using System.Configuration;
using System.Linq;

namespace ObreTra.Manager
{
    /// <summary>
    /// 操作配置文件
    /// </summary>
    public class LocalConfigManager
    {
        public static string GetAppSettingValue(string key)
        {
            // A key that is absent returns null rather than throwing.
            if(ConfigurationManager.AppSettings.AllKeys.Contains(key)) return ConfigurationManager.AppSettings[key];
            else return null;
        }

        public static void SetAppSettingValue(string key, string data)
        {
            // Saves to the executable's config file, then refreshes the cached section so that
            // later reads see the new value.
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings[key].Value = data;
            config.Save();
            ConfigurationManager.RefreshSection("appSettings");
        }

    }
}
