using System;
using System.Collections.Generic;

namespace PelraRel.Physics
{
    /// <summary>
    /// Collects the errors, warnings and information that the hardware layer and the physics
    /// algorithms report, so that the next Complete event can hand them to the client
    /// (PhysicsInformation). Construction reports are kept apart, for the server construction to
    /// read. One instance serves the process; all members are thread safe.
    /// </summary>
    public sealed class HadsErrorBuilder
    {
        private static readonly HadsErrorBuilder sm_Instance = new HadsErrorBuilder();

        private readonly object m_Lock = new object();
        private readonly List<PhysicsInformation> m_Information = new List<PhysicsInformation>();
        private readonly List<PhysicsInformation> m_Construction = new List<PhysicsInformation>();

        private HadsErrorBuilder()
        {
        }

        public static HadsErrorBuilder Instance
        {
            get { return sm_Instance; }
        }

        /// <summary>Everything reported since the last Clear, oldest first.</summary>
        public PhysicsInformation[] PhysicsInformation
        {
            get { lock (m_Lock) return m_Information.ToArray(); }
        }

        /// <summary>Everything reported while constructing the hardware, oldest first.</summary>
        public PhysicsInformation[] ConstructionInformation
        {
            get { lock (m_Lock) return m_Construction.ToArray(); }
        }

        /// <summary>Empties the reports list (construction reports stay).</summary>
        public void Clear()
        {
            lock (m_Lock) m_Information.Clear();
        }

        public void ClearConstruction()
        {
            lock (m_Lock) m_Construction.Clear();
        }

        public void insertError(int eId, string type, string text, string optionalText)
        {
            Add(m_Information, new PhysicsInformation(eId, type, text, optionalText, InformationType.Error));
        }

        public void insertWarning(int eId, string type, string text, string optionalText)
        {
            Add(m_Information, new PhysicsInformation(eId, type, text, optionalText, InformationType.Warning));
        }

        public void insertError(ReportEnumType whichReport, string optionalText)
        {
            Add(m_Information, Build(whichReport, optionalText, InformationType.Error));
        }

        public void insertWarning(ReportEnumType whichReport, string optionalText)
        {
            Add(m_Information, Build(whichReport, optionalText, InformationType.Warning));
        }

        public void insertInformation(ReportEnumType whichReport, string optionalText)
        {
            Add(m_Information, Build(whichReport, optionalText, InformationType.Information));
        }

        /// <summary>Adds a report with the severity its type names (see SeverityOf).</summary>
        public void insertReport(ReportEnumType whichReport, string optionalText)
        {
            Add(m_Information, Build(whichReport, optionalText, SeverityOf(whichReport)));
        }

        public void insertConstructionReport(ReportEnumType whichReport, string optionalText)
        {
            Add(m_Construction, Build(whichReport, optionalText, SeverityOf(whichReport)));
        }

        public void insertConstructionError(int eId, string type, string text, string optionalText)
        {
            Add(m_Construction, new PhysicsInformation(eId, type, text, optionalText, InformationType.Error));
        }

        /// <summary>A construction report of the given severity that carries no error id (id 0).</summary>
        public void insertConstructionWarning(InformationType severity, string type, string text, string optionalText)
        {
            Add(m_Construction, new PhysicsInformation(0, type, text, optionalText, severity));
        }

        /// <summary>
        /// Severity from the report name: fatal/critical names are Fatal, warning names
        /// (Warning, Warn, WNG) Warning, information names (Info, DEBUG, STATUS, REPT, None,
        /// ReportFile) Information, every other report an Error.
        /// </summary>
        public static InformationType SeverityOf(ReportEnumType report)
        {
            string name = report.ToString();
            string upper = name.ToUpperInvariant();
            if (upper.Contains("FATAL") || upper.Contains("CRITICAL"))
                return InformationType.Fatal;
            if (upper.Contains("WARN") || upper.Contains("WNG"))
                return InformationType.Warning;
            if (upper.Contains("INFO") || upper.StartsWith("DEBUG") || upper.StartsWith("STATUS") ||
                upper.StartsWith("REPT") || name == "None" || name == "ReportFile")
                return InformationType.Information;
            return InformationType.Error;
        }

        private static PhysicsInformation Build(ReportEnumType report, string optionalText, InformationType severity)
        {
            string type = severity == InformationType.Fatal ? "Fatal" : severity == InformationType.Error ? "Error"
                : severity == InformationType.Warning ? "Warning" : "Information";
            return new PhysicsInformation((int)report, type, report.ToString(), optionalText ?? "", severity);
        }

        private void Add(List<PhysicsInformation> list, PhysicsInformation info)
        {
            lock (m_Lock) list.Add(info);
        }
    }
}
