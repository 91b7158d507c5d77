/*
 * Wraps a log4net logger, obtained under the name RollingLogFileAppender, with level methods that
 * prefix each message. It also offers a hand-written text log under the application's LOG folder
 * and console echoes. The text log depends on CheckLogfileExist having set a file name, so
 * WriteLog does nothing until that has run. Info without an exception is the only call gated by
 * configuration; the other level methods always forward to log4net.
 */
using System;
using System.IO;
using ObreTra.Manager;

namespace ObreTra.Log
{
    /// <summary>    
    /// 日志 包括error，warm，info，debug等    
    /// </summary>    
    public class LogHelper
    {
        /// <summary>        
        /// 定义日志事件        
        /// </summary>        
        public static readonly log4net.ILog Log = log4net.LogManager.GetLogger("RollingLogFileAppender");
        #region
        /// <summary>
        /// 当前日志文件名称
        /// </summary>
        static private string LogFileName = "";

        //初始化日志文件
        static public bool CheckLogfileExist()
        {
            // Each call replaces LogFileName with a name made from the current time to the second
            // and creates the LOG folder and an empty file if they are missing. Any IO failure
            // returns false instead of throwing.
            try
            {
                //判断日志文件是否存在
                string date = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
                LogFileName = date + ".TXT";
                if (!System.IO.Directory.Exists(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\LOG"))
                {
                    System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\LOG");
                }
                string FileName = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\LOG\\" + LogFileName;
                if (!System.IO.File.Exists(FileName))
                {
                    // Create returns an open stream; closing it at once leaves an empty file that
                    // later appends can open.
                    System.IO.File.Create(FileName).Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 文件IO操作
        /// </summary>
        /// <param name="str"></param>
        static public void WriteLog(string str)
        {
            // Any exception from opening or writing is swallowed, so a logging failure does not
            // reach the caller.
            try
            {
                // Returns silently until CheckLogfileExist has run once and set a file name.
                if (string.IsNullOrEmpty(LogFileName)) return;
                string FileName = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\LOG\\" + LogFileName;
                if (!CheckLogfileExist()) return;
                // FileMode.Append creates the file if needed and writes at its end; closing the
                // writer below also closes this stream.
                FileStream fs = new FileStream(FileName, System.IO.FileMode.Append);
                // Each line is the millisecond timestamp, four NUL characters, then the message
                // text.
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\0\0\0\0" + str;

                StreamWriter sw = new System.IO.StreamWriter(fs);
                sw.WriteLine(line);
                sw.Close();
                sw.Dispose();
            }
            catch
            {
            }
        }


        /// <summary>
        /// 该方法是为了以显示到客户端追踪显示
        /// </summary>
        /// <param name="msg"></param>
        public static void Show(string msg)
        {
            // Writes only to the console, with a time-of-day prefix; nothing reaches the log
            // files.
            Console.WriteLine(DateTime.Now.ToLongTimeString() + " 【提示】" + msg);
        }

        /// <summary>
        ///  该方法是为了以显示到客户端追踪显示
        /// </summary>
        /// <param name="msg"></param>
        public static void ShowWarn(string msg)
        {
            Console.WriteLine(DateTime.Now.ToLongTimeString() + " 【警告】" + msg);
        }

        #endregion
        #region 日志操作

        /// <summary>
        ///  调试
        /// </summary>
        /// <param name="write"></param>
        public static void Debug(string write) => Log.Debug("日志记录:" + write);

        /// <summary>
        /// 调试
        /// </summary>
        /// <param name="write"></param>
        /// <param name="ex"></param>
        public static void Debug(string write, Exception ex) => Log.Debug("日志记录:" + write + "。错误记载：" + ex.ToString());
        /// <summary>
        /// 消息
        /// </summary>
        /// <param name="write"></param>
        public static void Info(string write)
        {
            // The RecordLog setting is read on every call, and only the value 1 enables info
            // logging. A null value converts to 0 and disables it, while non-numeric text makes
            // Convert.ToInt32 throw out of this method.
            int recordLog = Convert.ToInt32(LocalConfigManager.GetAppSettingValue("RecordLog"));
            if (recordLog == 1)
            {
                Log.Info("日志记录:" + write);
            }
        }

        /// <summary>
        /// 消息
        /// </summary>
        /// <param name="write"></param>
        /// <param name="ex"></param>
        public static void Info(string write, Exception ex) => Log.Info("日志记录:" + write + "。错误记载：" + ex.ToString());
        /// <summary>
        /// 警告
        /// </summary>
        /// <param name="write"></param>
        public static void Warn(string write) => Log.Warn("日志记录:" + write);

        /// <summary>
        /// 警告
        /// </summary>
        /// <param name="write"></param>
        /// <param name="ex"></param>
        public static void Warn(string write, Exception ex) => Log.Warn("日志记录:" + write + "。错误记载：" + ex.ToString());
        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="write"></param>
        public static void Error(string write) => Log.Error("日志记录:" + write);

        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="write"></param>
        /// <param name="ex"></param>
        public static void Error(string write, Exception ex) => Log.Error("日志记录:" + write + "。错误记载：" + ex?.ToString());
        /// <summary>
        /// 最高等级错误
        /// </summary>
        /// <param name="write"></param>
        public static void Fatal(string write) => Log.Fatal("日志记录:" + write);

        /// <summary>
        /// 最高等级错误
        /// </summary>
        /// <param name="write"></param>
        /// <param name="ex"></param>
        public static void Fatal(string write, Exception ex) => Log.Fatal("日志记录:" + write + "。错误记载：" + ex.ToString());
        #endregion
    }
}
