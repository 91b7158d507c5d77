/*
 * Static wrapper that sends messages at five levels to one HslCommunication LogNetDateTime logger.
 * The logger is created once in the static constructor, under the application base directory in
 * Basicsconfig\HistoryFile\Cypress_USB_LIB_Logs, with ByEveryMinute file generation.
 */
using HslCommunication.LogNet;

namespace Cypress_USB_LIB
{
    public static class LogHelper
    {
        private static readonly LogNetDateTime log;

        static LogHelper()
        {
            log = new LogNetDateTime(System.AppDomain.CurrentDomain.BaseDirectory + "\\Basicsconfig\\HistoryFile\\Cypress_USB_LIB_Logs", GenerateMode.ByEveryMinute);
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
        public static void WriteError(string message)
        {
            log.WriteError(message);
        }

        public static void WriteFatal(string message)
        {
            log.WriteFatal(message);
        }
    }
}
