using System;
using System.Collections.Generic;
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace PelraRel.Physics.Timing
{
    /// <summary>
    /// Times named code segments that nest like the call stack. Each thread keeps its own stack;
    /// StopSegment writes the segment's time to the verbose physics trace, indented by depth.
    /// </summary>
    public static class CallStackTimer
    {
        [ThreadStatic]
        private static Stack<KeyValuePair<string, long>> t_Segments;

        public static void StartSegment(string name)
        {
            if (t_Segments == null)
                t_Segments = new Stack<KeyValuePair<string, long>>();
            t_Segments.Push(new KeyValuePair<string, long>(name, Stopwatch.GetTimestamp()));
        }

        /// <summary>
        /// Ends the named segment (and any segments started inside it and not stopped) and
        /// returns its time in seconds; 0 when no such segment was started on this thread.
        /// </summary>
        public static double StopSegment(string name)
        {
            long now = Stopwatch.GetTimestamp();
            if (t_Segments == null)
                return 0.0;
            bool started = false;
            foreach (KeyValuePair<string, long> segment in t_Segments)
            {
                if (segment.Key == name)
                {
                    started = true;
                    break;
                }
            }
            if (!started)
                return 0.0;
            KeyValuePair<string, long> top;
            do
            {
                top = t_Segments.Pop();
            } while (top.Key != name);
            double seconds = (double)(now - top.Value) / Stopwatch.Frequency;
            PhysicsTrace.Trace(TraceEventType.Verbose, "{0}{1}: {2:F3} ms",
                new string(' ', 2 * t_Segments.Count), name, seconds * 1000.0);
            return seconds;
        }
    }
}
