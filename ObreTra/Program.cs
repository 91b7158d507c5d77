/*
 * Starts a console program: it registers process-wide exception and exit logging, prunes the Log
 * folder, then runs Init before constructing Main and waiting on a key press. Init keeps a fixed
 * order: a single-instance check, the TCP server start, stopping and waiting on other tools,
 * opening shared memory, environment checks that can throw, turning off console Quick Edit, and
 * running UpdateCalibrationData.exe to completion. StartProcess forwards that child's output
 * through the TCP server, so the server is started before it. Main is constructed only after Init
 * returns.
 */
using ObreTra.Common;
using ObreTra.Log;
using ObreTra.Manager;
using ObreTra.ExtensionMethod;
using ObreTra.Utils;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using ObreTra.MainThread;
using System;

namespace ObreTra
{
    class Program
    {
        /// <summary>
        /// Win32 console-control hook. Registering HandlerRoutine through it makes Ctrl+C, close,
        /// logoff and shutdown events call that method.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern bool SetConsoleCtrlHandler(ConsoleCtrlDelegate HandlerRoutine, bool Add);

        static void Main(string[] args)
        {
            // The handlers are attached before CleanUpLogs and Init. An exception thrown there,
            // such as the environment errors from CheckRunningEnvironment, therefore still reaches
            // the fatal log.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;

            CleanUpLogs();
            Init();

            new Main();

            // Main returns only after a key press.
            Console.ReadKey();
        }

        /// <summary>
        /// The values match the Win32 console control codes, so HandlerRoutine can cast the raw
        /// code straight to a name. Codes 3 and 4 are not defined here, and casting them yields
        /// just the number.
        /// </summary>
        enum CtrlType
        {
            CTRL_C_EVENT = 0,
            CTRL_BREAK_EVENT = 1,
            CTRL_CLOSE_EVENT = 2,
            CTRL_LOGOFF_EVENT = 5,
            CTRL_SHUTDOWN_EVENT = 6
        }

        private delegate bool ConsoleCtrlDelegate(int dwCtrlType);

        /// <summary>
        /// Logs which control event arrived, disposes the TCP server singleton and returns true to
        /// report the event as handled.
        /// </summary>
        private static bool HandlerRoutine(int dwCtrlType)
        {
            LogHelper.Info(((CtrlType)dwCtrlType).ToString());
            TcpServerManager.GetInstance().Dispose();
            return true;
        }
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var err = (Exception)e.ExceptionObject;
            LogHelper.Fatal(err.Message);
            LogHelper.Fatal(e.ToString());
        }

        private static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            LogHelper.Info("CurrentDomain_ProcessExit");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private static void Init()
        {
            // Single-instance guard. If a process with the name from GetAssemblyName already
            // exists, the message stays visible for five seconds, then the process exits with code
            // 0.
            if (ProcessUtil.ProcessIsExist(GetAssemblyName()))
            {
                string message = $"This software is already running!!! \r\nCheck Your Environment!!!";
                Console.WriteLine(message);
                LogHelper.Error(message);
                Thread.Sleep(5000);
                Environment.Exit(0);
            }

            // Started before UpdateCalibrationData.exe runs, because StartProcess sends each
            // output line through TcpServerManager.
            StartTCP();

            // Kills every process whose name contains "PelraRel". It then blocks with no timeout
            // until processes matching the two tool names have exited, and only then opens shared
            // memory.
            ProcessUtil.KillContainsNameProcess("PelraRel");

            ProcessUtil.WaitProcessExisted("utsx_utility.exe");
            ProcessUtil.WaitProcessExisted("WriteUpdateImage.exe");
            OpenSharedMemory();

            CheckRunningEnvironment();

            // With Quick Edit off, a mouse click in the console window cannot select text and
            // pause the program's console output.
            QuickEditUtil.DisableQuickEditMode();


            var updateCalibrationDataFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateCalibrationData.exe");
            // Blocks until the child process exits. The callback receives the exit code as text;
            // if parsing fails, ExitCode stays 0 and 0 is printed.
            ProcessUtil.StartProcess(updateCalibrationDataFilePath, msg =>
             {
                 if (!String.IsNullOrEmpty(msg))
                 {
                     int ExitCode;
                     int.TryParse(msg, out ExitCode);
                     Console.WriteLine($"UpdateCalibrationData result:{ExitCode}");
                     LogHelper.Info($"UpdateCalibrationData result:{ExitCode}");
                 }
             });
        }

        private static void StartTCP()
        {
            TcpServerManager.GetInstance().Start();
        }

        private static void OpenSharedMemory()
        {
            SharedMemoryManager.GetInstance().Init();
        }

        private static void CheckRunningEnvironment()
        {
            #region USB
            // A true result from CheckUSB3 is treated as the failure case and stops startup with
            // an exception.
            bool checkusb = CheckEnvironment.CheckUSB3();

            if (checkusb)
            {
                var err = new Exception("USB 3.0 and above controllers could not be found");
                LogHelper.Error("CheckUSB3 Error", err);
                throw err;
            }
            #endregion

            #region 驱动
            // |= on bool does not short-circuit, so all three checks always run. Any true result
            // aborts startup with a request to restart.
            var checkdriver = CheckEnvironment.CheckCypressDriver();

            checkdriver |= CheckEnvironment.CheckNet4Driver();

            checkdriver |= CheckEnvironment.CheckCplusplus2019Driver();
            if (checkdriver)
            {
                var err = new Exception("The environment was reconfigured, Please restart your computer before running this program");
                LogHelper.Error("environment Error", err);
                throw err;
            }
            #endregion

            #region 启动提示
            int DelayLaunchMainProgram = 0;
            // A missing or non-numeric setting parses to 0, which skips the progress bar.
            int.TryParse(LocalConfigManager.GetAppSettingValue("DelayLaunchMainProgram"), out DelayLaunchMainProgram);
            if (DelayLaunchMainProgram <= 0) { Console.WriteLine($"Starting the main program..."); }
            else
            {
                // The loop runs DelayLaunchMainProgram + 1 times and sleeps one second each time.
                // A setting of 4 takes about 5 seconds and steps through 0%, 25%, 50%, 75% and
                // 100%.
                double i = 0;
                Random random = new Random();
                while (i <= DelayLaunchMainProgram)
                {
                    var persent = Math.Round((i / DelayLaunchMainProgram) * 100);
                    var sb = new StringBuilder();
                    sb.Append("[");
                    // Fifty marks stand for 2% each. At 50% the test mark * 2 <= 50 holds for
                    // marks 1 to 25, giving 25 '>' characters.
                    for (int mark = 1; mark <= 50; mark++)
                    {
                        if (mark * 2 <= persent)
                        {
                            sb.Append(">");
                        }
                        else
                        {
                            sb.Append(" ");
                        }
                    }
                    sb.Append("]");

                    sb.Append($" {persent}%");

                    // Draws when Next(100) is above 50, or at 0% or 100%. About half of the middle
                    // steps are skipped, while the first and last frames always appear. CursorLeft
                    // = 0 makes each frame overwrite the same line.
                    if (!(random.Next(100) <= 50 && persent != 0) || persent == 100)
                    {
                        Console.CursorLeft = 0;
                        Console.Write($"Starting the main program, Loading：{sb}");
                    }
                    i++;
                    Thread.Sleep(1000);
                }
            }
            #endregion
        }

        /// <summary>
        /// 获取程序集名称
        /// </summary>
        /// <returns></returns>
        private static string GetAssemblyName()
        {
            // Appends .exe to the executing assembly's simple name; ProcessIsExist searches for
            // this result.
            return Assembly.GetExecutingAssembly().GetName().Name + ".exe";
        }

        /// <summary>
        /// 执行服务方法
        /// </summary>
        /// <param name="args"></param>
        private static void ExcuteService(string[] args)
        {
        }

        /// <summary>
        /// 执行
        /// </summary>
        private static void Excute()
        {
            // Hands a Main instance to the Windows service runtime, which requires Main to derive
            // from ServiceBase.
            ServiceBase.Run(new ServiceBase[]
            {
                 new Main()
            });
        }

        #region 清理日志文件
        private static void CleanUpLogs()
        {
            string folderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log\\");
            LogHelper.Info("Start Recursive Search and Clean Up Logs");
            RecursiveSearch(folderPath);
        }
        public static void RecursiveSearch(string folderPath)
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);
                var files = directoryInfo.GetFiles().OrderByDescending(f => f.LastWriteTime).ToList();
                // The cut-off is midnight seven days before today, not seven times 24 hours before
                // now.
                DateTime sevenDaysAgo = DateTime.Today.AddDays(-7);
                foreach (var file in files)
                {
                    // A file older than the cut-off by either its creation or last-write time is
                    // deleted. A newer file survives only if its name matches the pattern, for
                    // example Logs_12345678_123456.log.
                    if (file.CreationTime < sevenDaysAgo || file.LastWriteTime < sevenDaysAgo)
                        file.Delete();
                    else
                    {
                        string pattern = @"^Logs_\d{8}_\d{6}\.log$";
                        if (!System.Text.RegularExpressions.Regex.IsMatch(file.Name, pattern))
                            file.Delete();
                    }
                }
                // Subfolders are handled after the current folder's files. They are emptied of
                // stale files but never removed themselves.
                string[] subfolders = Directory.GetDirectories(folderPath);
                foreach (string subfolder in subfolders)
                {
                    RecursiveSearch(subfolder);
                }
            }
            catch (Exception e)
            {
                // An exception stops the rest of this folder, including its subfolders. Each
                // recursive call catches its own exceptions, so the parent's loop goes on with its
                // next subfolder. Nothing is rethrown.
                Console.WriteLine("发生错误：" + e.Message);
                LogHelper.Fatal("发生错误：" + e.Message);
            }
        }

        #endregion
    }
}
