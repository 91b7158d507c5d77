/*
 * Gathers hardware and system descriptions through WMI queries on Win32 classes. Each list method
 * runs a select-all query, formats every returned object as "Name,Description" and returns the
 * lines as a list. GetUSBController appends USB hubs after USB controllers in the same list.
 * GetOperatingSystem returns only the first object's Caption.
 */
using System.Collections.Generic;
using System.Management;

namespace ObreTra.Utils
{
    /// <summary>
    /// Utility.exe
    /// </summary>
    public class Win32Util
    {
        /// <summary>
        /// 磁盘驱动器
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> GetDiskDrive()
        {
            var res = new List<string>();
            // A null Name or Description becomes an empty field in the interpolated string, so the
            // comma is always present.
            ObjectQuery oQuery = new SelectQuery("select * from Win32_DiskDrive");
            // The searcher is disposed once the loop finishes, which releases the WMI query.
            using (var wQuery = new ManagementObjectSearcher(oQuery))
            {
                foreach (ManagementObject item in wQuery.Get())
                {
                    res.Add($"{item["Name"]},{item["Description"]}");
                }
            }
            return res;
        }

        /// <summary>
        /// 系统驱动程序包（服务）
        /// </summary>
        public static IEnumerable<string> GetSystemDriver()
        {
            var res = new List<string>();
            ObjectQuery oQuery = new SelectQuery("select * from Win32_SystemDriver");
            using (var wQuery = new ManagementObjectSearcher(oQuery))
            {
                foreach (ManagementObject item in wQuery.Get())
                {
                    res.Add($"{item["Name"]},{item["Description"]}");
                }
            }
            return res;
        }

        /// <summary>
        /// USB 控制器设备、集线器设备
        /// </summary>
        public static IEnumerable<string> GetUSBController()
        {
            var res = new List<string>();
            // Controllers come first and hubs second, with no marker between them, so callers must
            // tell them apart by content.
            ObjectQuery oQueryUSBController = new SelectQuery("select * from Win32_USBController");
            using (var wQueryUSBController = new ManagementObjectSearcher(oQueryUSBController))
            {
                foreach (ManagementObject item in wQueryUSBController.Get())
                {
                    res.Add($"{item["Name"]},{item["Description"]}");
                }
            }
            ObjectQuery oQueryUSBHub = new SelectQuery("select * from Win32_USBHub");
            using (var wQueryUSBHub = new ManagementObjectSearcher(oQueryUSBHub))
            {
                foreach (ManagementObject item in wQueryUSBHub.Get())
                {
                    res.Add($"{item["Name"]},{item["Description"]}");
                }
            }
            return res;
        }

        /// <summary>
        /// OS
        /// </summary>
        /// <returns></returns>
        public static string GetOperatingSystem()
        {
            ObjectQuery oQuery = new SelectQuery("select * from Win32_OperatingSystem");
            using (var wQuery = new ManagementObjectSearcher(oQuery))
            {
                foreach (ManagementObject item in wQuery.Get())
                {
                    // Returns the Caption of the first object the query yields;
                    // Win32_OperatingSystem normally has one instance for the running system.
                    return item["Caption"].ToString();
                }
            }
            // An empty string means the query returned no objects.
            return string.Empty;
        }
    }
}
