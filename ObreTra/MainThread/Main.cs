/*
 * Starts the service process. The constructor prints and logs the assembly version, builds the
 * analyzer from parsed arguments, then parks the calling thread on console input in a loop with no
 * exit. The hardware path comes from a path argument or, failing that, from a registry value with
 * a fallback relative to the current directory. The analyzer is kept in a static field. Two
 * MariaDB launch helpers and a Run-key helper are also here; each works synchronously, and the
 * constructor calls none of them.
 */
using PelraRel.Physics;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using ObreTra.Communication;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.Log;
using ObreTra.Manager;
using CustomServiceBase = ServiceHelper.CustomServiceBase;

namespace ObreTra.MainThread
{
    internal class Main : CustomServiceBase
    {
        static string hadshwpath;
        /// <summary>
        /// Held statically so the analyzer created in LoadAnalyzer stays referenced for as long as
        /// the process runs.
        /// </summary>
        private static CPAAnalyzer cpaAnalyzer;

        public Main()
        {
            ShowVersion();
            LoadAnalyzer();
            // The loop has no exit: each console line is read and discarded, which keeps the
            // service alive until the process ends.
            while (true)
            {
                // At the end of the input (no console) ReadLine returns null at once; wait
                // instead of spinning.
                if (Console.ReadLine() == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }
        }
        private void ShowVersion()
        {
            string message = $@"SignalAnalyzerPhysicsServer Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Console.WriteLine(message);
            LogHelper.Info(message);
        }
        /// <summary>
        /// 启动本地数据库服务,
        /// </summary>
        private void RunningMariaDB()
        {
            LogHelper.Info("Start MariaDB");
            string myDBPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MariaDB");
            if (!Directory.Exists(myDBPath))
            {
                Directory.CreateDirectory(myDBPath);
            }
            // Creating the directory above only guarantees the MariaDB folder. If bin\mysqld.exe
            // is absent, no process is started and an error is logged instead.
            string mysqldPath = myDBPath + "\\bin\\mysqld.exe";
            // This relative path is handed to mysqld and is resolved against the bin working
            // directory set below, which places my.ini in the MariaDB folder.
            string defaultsPath = @"..\my.ini";
            Process process = new Process();
            FileInfo fileInfo = new FileInfo(mysqldPath);
            process.StartInfo.WorkingDirectory = fileInfo.Directory.FullName;
            process.StartInfo.FileName = fileInfo.FullName;
            process.StartInfo.CreateNoWindow = false;
            process.StartInfo.Arguments = "--defaults-file=\"" + defaultsPath + "\"";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // Standard output is redirected, which needs UseShellExecute false, so each line can
            // be relayed below.
            process.StartInfo.RedirectStandardOutput = true;
            if (File.Exists(fileInfo.FullName))
            {
                process.Start();
                // Blocks until mysqld closes its output, echoing every line to the console and
                // broadcasting it to all connected TCP clients as a server message.
                while (!process.StandardOutput.EndOfStream)
                {
                    string line = process.StandardOutput.ReadLine();
                    Console.WriteLine(line);
                    TcpServerManager.GetInstance().SendMessage(line);
                }
            }
            else
            {
                LogHelper.Error("path:" + mysqldPath + " 找不到文件！！！");
            }
            LogHelper.Info("Start MariaDB End");
        }
        private void StartMariaDB()
        {
            LogHelper.Info("Start MariaDB");
            try
            {
                string myDBPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MariaDB");
                if (!Directory.Exists(myDBPath))
                {
                    Directory.CreateDirectory(myDBPath);
                }
                string startBatPath = myDBPath + "\\start.bat";

                Process process = new Process();
                FileInfo fileInfo = new FileInfo(startBatPath);
                process.StartInfo.WorkingDirectory = fileInfo.Directory.FullName;
                process.StartInfo.FileName = fileInfo.FullName;
                process.StartInfo.CreateNoWindow = false;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.RedirectStandardOutput = true;
                if (File.Exists(fileInfo.FullName))
                {
                    process.Start();
                    // Waits one second after the start before draining output; the loop then
                    // blocks until the batch process closes its output stream.
                    Thread.Sleep(1000);
                    while (!process.StandardOutput.EndOfStream)
                    {
                        string line = process.StandardOutput.ReadLine();
                        Console.WriteLine(line);
                        TcpServerManager.GetInstance().SendMessage(line);
                    }
                }
                else
                {
                    LogHelper.Error("path:" + startBatPath + " 找不到文件！！！");
                }
            }
            catch (Exception ex)
            {
                // Logged as fatal and then rethrown, so callers still receive the original
                // exception.
                LogHelper.Fatal($@"启动数据库ex:"+ex.ToString());
                throw;
            }

        }
        /// <summary>
        /// 载入分析仪
        /// </summary>
        private void LoadAnalyzer()
        {

            bool IsTest = false;
            // The array holds one empty string rather than the process's command-line arguments,
            // so every option below depends on how Arguments treats that input.
            string[] args = new string[] { "" };
            Arguments parsedArgs = new Arguments(args);
            if (parsedArgs["path"] != null)
            {
                Console.WriteLine("path " + parsedArgs["path"]);
                hadshwpath = parsedArgs["path"].Trim() + "\\";
            }
            else
            {
                //检查注册表是否有值，否则用下面相对路径
                hadshwpath = GetHadsPath(); 
            }
            string ip;
            bool isLocal;
            if (parsedArgs["remoteHost"] != null)
            {
                isLocal = false;
                // The value prompt maps to a fixed string and any other value is used as the host.
                // Without remoteHost, the connection is local.
                if (parsedArgs["remoteHost"] == "prompt")
                {
                    ip = "123456";
                }
                else
                {
                    ip = parsedArgs["remoteHost"];
                }
            }
            else
            {
                isLocal = true;
                ip = "localHost";
            }
            bool isJSON = false;
            if (parsedArgs["json"] != null)
            {
                isJSON = true;
            }
            // IsTest is false, so this condition always holds and an analyzer is always created;
            // the server option only selects the first constructor argument.
            if (!IsTest || !isLocal)
            {
                LogHelper.Info("Start new SingalAnalyzer");
                if (parsedArgs["server"] != null)
                {
                    cpaAnalyzer = new CPAAnalyzer(true, hadshwpath, ip, isLocal, isJSON);
                }
                else
                {
                    cpaAnalyzer = new CPAAnalyzer(false, hadshwpath, ip, isLocal, isJSON);
                }

            }
        }
        /// <summary>
        ///  料自启动
        /// </summary>
        /// <param name="isAuto"></param>
        private static void AutoStarter(bool isAuto = true, bool showinfo =true)
        {
            try
            {
                // With isAuto false, the current executable's path is written to the current
                // user's Run key under a fixed value name. With isAuto true, that value is
                // deleted, and a missing value is not an error.
                if (!isAuto)
                {
                    Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
                    Microsoft.Win32.RegistryKey run = currentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                    string startpath = Process.GetCurrentProcess().MainModule.FileName;
                    run.SetValue("频谱分析服务.exe", startpath);
                    run.Close();
                    currentUser.Close();
                }
                else
                {
                    Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
                    Microsoft.Win32.RegistryKey run = currentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                    run.DeleteValue("频谱分析服务.exe", false);
                    run.Close();
                    currentUser.Close();
                }
            }
            catch (Exception)
            {
                // Registry failures are reported on the console only when showinfo is set;
                // otherwise they are ignored.
                if (showinfo)
                    Console.WriteLine("您需要管理员权限修改", "提示");
            }
        }
        /// <summary>
        /// 获取Hadware目录
        /// </summary>
        /// <returns></returns>
        public static string GetHadsPath()
        {
            string hadsPath;
            try
            {
                // Any exception while reading the HardwarePath registry value falls back to the
                // relative path below; a value returned without an exception is used as is.
                hadsPath = RegistryAccess.Instance.GetStringSAPhysicsRegistryValue("HardwarePath");
            }
            catch
            {
                hadsPath = GetRelativeHadsPath();
            }
            return hadsPath;
        }
        /// <summary>
        /// 获取相对路径下的 HardwarePath
        /// </summary>
        /// <returns></returns>
        private static string GetRelativeHadsPath()
        {
            // Climbs five levels from the current working directory, not from the executable's
            // location. For example, C:\a\b\c\d\e\f gives C:\a\SAHardwareControl\etc\.
            return System.IO.Path.GetFullPath(Environment.CurrentDirectory+@"\..\..\..\..\..\SAHardwareControl\etc\");
        }
    }
}
