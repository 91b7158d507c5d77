// Small working replacement for the HslCommunication logging library: a log that writes
// each line to a file named after the time period it falls in, under the given folder.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace HslCommunication.LogNet
{
    public class LogNetDateTime
    {
        private readonly object m_lock = new object();
        private readonly string m_folder;
        private readonly GenerateMode m_mode;

        /// <param name="filePath">Folder of the log files; Windows '\' separators are taken as folder separators.</param>
        public LogNetDateTime(string filePath, GenerateMode generateMode)
        {
            m_folder = filePath.Replace('\\', Path.DirectorySeparatorChar);
            m_mode = generateMode;
        }

        public void WriteDebug(string text)
        {
            Write("DEBUG", text);
        }

        public void WriteInfo(string text)
        {
            Write("INFO", text);
        }

        public void WriteWarn(string text)
        {
            Write("WARN", text);
        }

        public void WriteError(string text)
        {
            Write("ERROR", text);
        }

        public void WriteFatal(string text)
        {
            Write("FATAL", text);
        }

        /// <summary>
        /// File the log writes to at the given time, one per period of the generate mode,
        /// e.g. Logs_20261213_1307.txt for the minute 13:07 (ByEveryMinute, the only mode).
        /// </summary>
        private string FileNameAt(DateTime time)
        {
            return Path.Combine(m_folder, "Logs_" + time.ToString("yyyyMMdd_HHmm") + ".txt");
        }

        private void Write(string level, string text)
        {
            DateTime now = DateTime.Now;
            string line = "[" + level + "] " + now.ToString("yyyy-MM-dd HH:mm:ss.fff")
                          + " Thread:[" + Thread.CurrentThread.ManagedThreadId.ToString("D3") + "] " + text
                          + Environment.NewLine;
            lock (m_lock)
            {
                Directory.CreateDirectory(m_folder);
                File.AppendAllText(FileNameAt(now), line, Encoding.UTF8);
            }
        }
    }
}
