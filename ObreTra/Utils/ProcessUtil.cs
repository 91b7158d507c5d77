/*
 * Wraps System.Diagnostics.Process to start one child with captured output, and to check for, wait
 * on and kill processes by name. StartProcess runs synchronously: it relays the child's standard
 * output line by line to the console, the TCP server and the log, then reports the exit code
 * through the callback. ProcessIsExist and KillProcess match exact names through
 * GetProcessesByName. WaitProcessExisted and KillContainsNameProcess match any process whose name
 * contains the text.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using ObreTra.ExtensionMethod;

namespace ObreTra.Utils
{
    public static class ProcessUtil
    {
        public static void StartProcess(string processPath, Action<string> onReceive)
        {
            var process = new Process();
            var fileInfo = new FileInfo(processPath);
            process.StartInfo.WorkingDirectory =fileInfo.Directory.FullName;
            process.StartInfo.FileName = fileInfo.FullName; 
            process.StartInfo.CreateNoWindow = false;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.RedirectStandardOutput = true;
            // If the file is missing, nothing is started and onReceive is never called; only an
            // error is logged.
            if (System.IO.File.Exists(fileInfo.FullName))
            {
                process.Start();
                // Standard output is read to its end before WaitForExit, so the child can keep
                // writing without its output pipe filling up.
                while (!process.StandardOutput.EndOfStream)
                {
                    var line = process.StandardOutput.ReadLine();
                    if (line == null) 
                    {
                        continue;
                    }

                    // This text is the Chinese wording of the .NET null-reference exception
                    // message. Seeing it in the child's output marks the start as failed in
                    // DataManager.
                    if (line.Contains("未将对象引用设置到对象的实例"))
                    {
                        ObreTra.Manager.DataManager.GetInstance().IsStartSuccess = false;
                    }
                    Console.WriteLine(line);
                    Manager.TcpServerManager.GetInstance().SendMessage(line);
                    Log.LogHelper.Info("From UpdateCalibrationData: " + line);
                }

                process.WaitForExit();

                onReceive(process.ExitCode.ToString());
                return;
            }

            Log.LogHelper.Error("path:"+processPath+" 找不到文件！！！");
        }

        public static bool ProcessIsExist(string processName)
        {
            return Process.GetProcessesByName(processName).Length > 0;
        }

        public static void WaitProcessExisted(string processName)
        {
            var processList = Process.GetProcesses();
            // Each matching process is waited on in turn with no timeout, so this returns only
            // after all of them have exited.
            processList.ForEach(i =>
            {
                if (i.ProcessName.Contains(processName))
                {
                    i.WaitForExit();
                }
            });
        }

        public static void KillContainsNameProcess(string processName) 
        {
            var processList = Process.GetProcesses();
            processList.ForEach(i =>
            {
                if (i.ProcessName.Contains(processName))
                {
                    i.Kill(); 
                }
            });
        }

        public  static void KillProcess(string processName)
        {
            var processList = Process.GetProcessesByName(processName);
            if (processList != null && processList.Length > 0) 
            {
                foreach (var item in processList)
                {
                    item.Kill();
                }
            }
        }
    }
}
