/*
 * A single process-wide trace listener that passes Debug, Trace and PhysicsTrace output on to one
 * DebugWrapper. Init picks which listener collections it joins. Write drops any text containing
 * "PhysicsTrace" and treats the rest as WriteLine. WriteLine cuts the text into lines and forwards
 * each non-blank one.
 */
using System;
using System.Diagnostics;
using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace ObreTra.Device.CPAAnalyzer
{
    public sealed class DebugShow : TraceListener
    {
        /// <summary>
        /// Set once by the static constructor, so Instance is non-null before any caller can read
        /// it.
        /// </summary>
        private static DebugShow m_instance;
        private DebugWrapper DebugForm;

        public static DebugShow Instance { get { return m_instance; } }

        static DebugShow()
        {
            m_instance = new DebugShow();
        }

        private bool UseCrWl = true;

        private DebugShow()
        {
            DebugForm = new DebugWrapper();
        }

        public DebugWrapper innerForm()
        {
            return DebugForm;
        }

        // Registers this listener either with Debug and PhysicsTrace or with Trace
        public void Init(bool UseDebugOutput, bool UseCrForWriteLine)
        {
            if (UseDebugOutput)
            {
                System.Diagnostics.Debug.Listeners.Add(this);
                PhysicsTrace.AddTraceListener(this);
            }
            else
            {
                Trace.Listeners.Add(this);
            }

            UseCrWl = UseCrForWriteLine;
        }

        // Stop output written via Debug/Trace
        public void Shutdown()
        {
            // Clears every listener in both collections, including ones other code added, not only
            // this one.
            System.Diagnostics.Debug.Listeners.Clear();
            Trace.Listeners.Clear();
        }

        public override void Write(string message)
        {
            if (!message.Contains("PhysicsTrace"))
            {
                WriteLine(message);
            }
        }

        public override void WriteLine(string message)
        {
            // Splits on '\r' and '\n' separately, so "a\r\nb" yields "a", "", "b"; the blank piece
            // is skipped below.
            string[] lines = message.Split(Environment.NewLine.ToCharArray());

            foreach (var line in lines)
            {
                if (line.Trim() != "")
                {
                    DebugForm.WriteLine(line);
                }
            }
        }
    }
}
