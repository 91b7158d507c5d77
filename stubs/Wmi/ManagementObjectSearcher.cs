// Stand-in for WMI's System.Management.ManagementObjectSearcher (Mono throws
// NotImplementedException there). It answers the WMI classes ObreTra queries from this Linux
// machine's /sys, /proc and /etc, with the analyzer's stand-in USB device (stubs/CyUSB) counted
// as attached: its cyusb3 driver and the USB 3 controller it sits on.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ObjectQuery query)
        {
            this.query = query;
        }

        /// <summary>
        /// This returns a plain list where the library returns a ManagementObjectCollection, and
        /// each object here carries only Name, Caption and Description.
        /// </summary>
        public IEnumerable<ManagementObject> Get()
        {
            string className = (query as SelectQuery)?.ClassName ?? new SelectQuery(query.QueryString).ClassName;
            switch (className.ToLowerInvariant())
            {
                case "win32_diskdrive":
                    return Entries("/sys/block").Where(d => !d.StartsWith("loop") && !d.StartsWith("ram"))
                        .Select(d => new ManagementObject("/dev/" + d, "Disk drive")).ToList();
                case "win32_systemdriver":
                    var drivers = ReadLines("/proc/modules").Select(l => l.Split(' ')[0])
                        .Select(m => new ManagementObject(m, m)).ToList();
                    // The cyusb3 entry is appended whether or not /proc/modules lists such a
                    // module.
                    drivers.Add(new ManagementObject("cyusb3", "Cypress FX3 USB driver (stand-in device)"));
                    return drivers;
                case "win32_usbcontroller":
                    var controllers = Entries("/sys/bus/pci/devices")
                        .Select(d => ReadFirst(Path.Combine("/sys/bus/pci/devices", d, "class")))
                        .Where(c => c.StartsWith("0x0c03"))
                        .Select(c => new ManagementObject(ControllerName(c), "USB host controller")).ToList();
                    // Like cyusb3, this controller is appended on every query, even when no PCI
                    // device reports a USB class.
                    controllers.Add(new ManagementObject("USB 3.0 eXtensible Host Controller (stand-in device)", "USB xHCI Compliant Host Controller"));
                    return controllers;
                case "win32_usbhub":
                    return Entries("/sys/bus/usb/devices").Where(d => d.StartsWith("usb"))
                        .Select(d => new ManagementObject("USB Root Hub " + d, "USB Root Hub")).ToList();
                case "win32_operatingsystem":
                    string pretty = ReadLines("/etc/os-release").FirstOrDefault(l => l.StartsWith("PRETTY_NAME="));
                    string caption = pretty != null ? pretty.Substring("PRETTY_NAME=".Length).Trim('"') : Environment.OSVersion.ToString();
                    return new[] { new ManagementObject(caption, caption) };
                default:
                    throw new ManagementException("Invalid class " + className);
            }
        }

        private static string ControllerName(string pciClass)
        {
            switch (pciClass.Length >= 8 ? pciClass.Substring(6, 2) : string.Empty)
            {
                case "30": return "USB 3.0 eXtensible Host Controller";
                case "20": return "USB 2.0 Enhanced Host Controller";
                default: return "USB 1.1 Host Controller";
            }
        }

        private static IEnumerable<string> Entries(string directory)
        {
            return Directory.Exists(directory) ? Directory.GetFileSystemEntries(directory).Select(Path.GetFileName) : Enumerable.Empty<string>();
        }

        private static IEnumerable<string> ReadLines(string file)
        {
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        private static string ReadFirst(string file)
        {
            return ReadLines(file).FirstOrDefault() ?? string.Empty;
        }

        public void Dispose()
        {
        }
    }
}
