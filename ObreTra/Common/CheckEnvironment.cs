/*
 * Checks the machine for prerequisites and, where one is missing, runs a bundled installer from
 * folders under the application base directory. Each Check method except CheckUSB3 returns true
 * only after it has started an installer and waited for that process to exit, and false when the
 * prerequisite was found. CheckUSB3 only inspects USB controller names and installs nothing. The
 * methods share no state and need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ObreTra.Utils;
using Microsoft.Win32;
using System.Xml.Linq;
using System.Threading;
using ObreTra.Log;
using System.Text.RegularExpressions;
using ObreTra.ExtensionMethod;

namespace ObreTra.Common
{
    public static class CheckEnvironment
    {
        //检查USB3
        public static bool CheckUSB3()
        {
            var usbControllers = Win32Util.GetUSBController();
            // Returns true when no controller name contains "USB 3" in any letter case, which
            // includes an empty controller list; a single matching name makes it false.
            return usbControllers.All(item => item.IndexOf("USB 3", StringComparison.CurrentCultureIgnoreCase) == -1);
        }

        //检查CypressDriver安装
        public static bool CheckCypressDriver()
        {
            string cypressPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), @"drivers\cyusb3.sys");
            // The driver counts as present if either the file exists under the System drivers
            // folder or any system driver name contains cyusb3; the install runs only when both
            // checks fail.
            if (!File.Exists(cypressPath) && !Win32Util.GetSystemDriver().Any(item => item.ToLower().Contains(@"cyusb3")))
            {
                Console.WriteLine("Install the cypress driver...");

                string cypressDPInstXmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Driver\cypress\DPInst.xml");
                Console.WriteLine("cypressDPInstXmlPath:" + cypressDPInstXmlPath);
                XElement root = XElement.Load(cypressDPInstXmlPath);
                // Points DPInst at the win7 subfolder when the OS name contains "Windows 7" and at
                // win10 for anything else; the XML must have search and subDirectory elements, or
                // the chained Element calls throw.
                root.Element("search").Element("subDirectory").Value = Win32Util.GetOperatingSystem().Contains("Windows 7") ? "win7" : "win10";
                root.Save(cypressDPInstXmlPath);
                LogHelper.Info(Win32Util.GetOperatingSystem());

                Thread.Sleep(1000);
                string cypressDPInstPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Driver\cypress\DPInst.exe");
                Console.WriteLine("cypressDPInstPath:" + cypressDPInstPath);
                Process process = Process.Start(new ProcessStartInfo() { WorkingDirectory = Path.GetDirectoryName(cypressDPInstPath), FileName = cypressDPInstPath });
                process.WaitForExit();
                return true;
            }
            else
                return false;
        }

        //检查NetFrame4安装 
        public static bool CheckNet4Driver()
        {
            //本机上Framework4的版本
            List<string> versionList = new List<string>();
            // Collects the Version values read from the v4 Full key into versionList; if it stays
            // empty, All below is true and the installer runs.
            UtilityUtil.RecursionGetRegistryValue(Registry.LocalMachine, @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\", new string[] { "Version" }, versionList);

            if (versionList.All(item =>
            {
                string[] items = item.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                // Only the first two dot-separated parts matter: "4.8.03761" gives major 4 and
                // minor 8, so it counts as 4.5 or later and blocks the install, while "4.0.30319"
                // has minor 0 and does not. A non-numeric minor part makes short.Parse throw.
                if (items.Length >= 2 && items[0] == "4" && short.Parse(items[1]) >= 5)
                    return false;
                return true;
            }))
            {
                string netFwPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"NetFramwork\NetFramework4.5.2-x86-x64-AllOS-ENU.exe");
                Console.WriteLine("Install the .NetFramework4.5.2...");
                Console.WriteLine("netFwPath:" + netFwPath);
                // Aggregate throws on an empty sequence, so the count check logs an empty string
                // instead; otherwise the versions are joined with CRLF.
                LogHelper.Info(versionList != null && versionList.Count > 0 ? versionList.Aggregate((s1, s2) => s1 + "\r\n" + s2) : string.Empty);
                Process process = Process.Start(new ProcessStartInfo() { WorkingDirectory = Path.GetDirectoryName(netFwPath), FileName = netFwPath });
                process.WaitForExit();

                return true;
            }
            else
                return false;
        }

        //检查C++ 2019运行时环境安装
        public static bool CheckCplusplus2019Driver()
        {
            var applicationInstalls = UtilityUtil.GetApplicationInstall();
            // IsMatch searches anywhere in the name and \d{4} accepts any four-digit end year, so
            // a name such as "Microsoft Visual C++ 2015-2022 Redistributable (x64) - 14.x" counts
            // as installed; x86 entries never match.
            if (applicationInstalls.All(item => !Regex.IsMatch(item, @"Microsoft Visual C\+\+ 2015\-\d{4} Redistributable \(x64\)", RegexOptions.IgnoreCase)))
            {
                Console.WriteLine("Install the Microsoft Visual C++ 2015-2019 Redistributable (x64)...");


                // Count() guards Aggregate against an empty list as above; applicationInstalls is
                // enumerated again here after All.
                LogHelper.Info(applicationInstalls != null && applicationInstalls.Count() > 0 ? applicationInstalls.Aggregate((s1, s2) => s1 + "\r\n" + s2) : string.Empty);

                string vc2019Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"VCRedist\VC2019_redist.x64.exe");
                Console.WriteLine("vc2019Path:" + vc2019Path);
                Process process = Process.Start(new ProcessStartInfo() { WorkingDirectory = Path.GetDirectoryName(vc2019Path), FileName = vc2019Path });
                process.WaitForExit();

                return true;
            }
            else
                return false;
        }
    }
}
