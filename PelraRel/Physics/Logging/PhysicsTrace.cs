using System;
using System.Diagnostics;
using System.Text;

namespace PelraRel.Physics.Logging
{
    /// <summary>
    /// Trace output of the physics libraries. Messages go through one TraceSource named
    /// "PhysicsTrace"; its level and listeners come from the system.diagnostics section of the
    /// program's config file when present, else the level is Warning. Further listeners are
    /// added with AddTraceListener.
    /// </summary>
    public static class PhysicsTrace
    {
        /// <summary>
        /// Called with the new level whenever TraceLevel is set.
        /// </summary>
        public delegate void TraceLevelMonitor(SourceLevels level);

        /// <summary>
        /// Raised when TraceLevel changes.
        /// </summary>
        public static event TraceLevelMonitor TraceLevelChanged;

        private static readonly TraceSource m_Source = new TraceSource("PhysicsTrace", SourceLevels.Warning);

        /// <summary>
        /// The levels the trace source lets through. Setting it raises TraceLevelChanged.
        /// </summary>
        public static SourceLevels TraceLevel
        {
            get { return m_Source.Switch.Level; }
            set
            {
                m_Source.Switch.Level = value;
                TraceLevelMonitor handler = TraceLevelChanged;
                if (handler != null)
                    handler(value);
            }
        }

        /// <summary>
        /// Adds a listener to the trace source.
        /// </summary>
        public static void AddTraceListener(TraceListener listener)
        {
            m_Source.Listeners.Add(listener);
        }

        /// <summary>
        /// Converts a trace level to the number of System.Diagnostics.TraceLevel:
        /// 0 off, 1 errors, 2 warnings, 3 information, 4 verbose.
        /// </summary>
        public static int ConvertTraceLevelToInt(SourceLevels level)
        {
            if ((level & SourceLevels.Verbose) == SourceLevels.Verbose)
                return (int)System.Diagnostics.TraceLevel.Verbose;
            if ((level & SourceLevels.Information) == SourceLevels.Information)
                return (int)System.Diagnostics.TraceLevel.Info;
            if ((level & SourceLevels.Warning) == SourceLevels.Warning)
                return (int)System.Diagnostics.TraceLevel.Warning;
            if ((level & (SourceLevels.Critical | SourceLevels.Error)) != 0)
                return (int)System.Diagnostics.TraceLevel.Error;
            return (int)System.Diagnostics.TraceLevel.Off;
        }

        /// <summary>
        /// Writes a message of the given type.
        /// </summary>
        public static void Trace(TraceEventType eventType, string message)
        {
            m_Source.TraceEvent(eventType, 0, message);
            m_Source.Flush();
        }

        /// <summary>
        /// Writes a message of the given type, formatted with the arguments.
        /// </summary>
        public static void Trace(TraceEventType eventType, string format, params object[] args)
        {
            Trace(eventType, Format(format, args));
        }

        /// <summary>
        /// Writes an error message followed by the exception.
        /// </summary>
        public static void TraceException(string message, Exception ex)
        {
            Trace(TraceEventType.Error, message + Environment.NewLine + ex);
        }

        /// <summary>
        /// Writes an entry meant for the event log, with the event log's entry type mapped to
        /// the trace event type.
        /// </summary>
        public static void PostToLog(EventLogEntryType entryType, string format, params object[] args)
        {
            TraceEventType eventType;
            switch (entryType)
            {
                case EventLogEntryType.Error:
                case EventLogEntryType.FailureAudit:
                    eventType = TraceEventType.Error;
                    break;
                case EventLogEntryType.Warning:
                    eventType = TraceEventType.Warning;
                    break;
                default:
                    eventType = TraceEventType.Information;
                    break;
            }
            Trace(eventType, Format(format, args));
        }

        // Formats the message; exceptions among the arguments that the format does not show are
        // written after it.
        private static string Format(string format, object[] args)
        {
            if (args == null || args.Length == 0)
                return format;
            StringBuilder text = new StringBuilder(string.Format(format, args));
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] is Exception && !format.Contains("{" + i))
                    text.Append(Environment.NewLine).Append(args[i]);
            }
            return text.ToString();
        }
    }
}
