/*
 * Sends debug, info, warn, error and fatal messages to one shared HslCommunication date-time log
 * under the application's base directory.
 */
using System;
using HslCommunication.LogNet;
namespace SAHardwareControl
{
    /// <summary>
    /// 日志帮助类
    /// </summary>
    public static  class LogHelper
    {
        private static readonly LogNetDateTime log;
        static LogHelper()
        {
            // Created once by the static constructor. GenerateMode.ByEveryMinute starts a new log
            // file each minute.
            log = new LogNetDateTime(AppDomain.CurrentDomain.BaseDirectory + "\\Basicsconfig\\HistoryFile\\SAHardwareControl_Logs", GenerateMode.ByEveryMinute);
        }
        public static void WriteDebug(string message)
        {
            log.WriteDebug(message);
        }
        public static void WriteInfo(string message)
        {
            log.WriteInfo(message);
        }
        public static void WriteWarn(string message)
        {
            log.WriteWarn(message);
        }
        public static void WriteError (string message)
        {
            log.WriteError(message);
        }
        public static void WriteFatal(string message)
        {
            log.WriteFatal(message);
        }
    }
}
