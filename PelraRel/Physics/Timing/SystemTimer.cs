using System;
using System.Diagnostics;
using System.Threading;

namespace PelraRel.Physics.Timing
{
    /// <summary>
    /// Waits used to let hardware settle.
    /// </summary>
    public static class SystemTimer
    {
        /// <summary>
        /// Waits at least the given number of seconds. Longer waits sleep, the last
        /// millisecond and short waits spin on the high resolution clock.
        /// </summary>
        public static void Tarry(double seconds)
        {
            if (seconds <= 0)
                return;
            Stopwatch watch = Stopwatch.StartNew();
            if (seconds > 0.002)
                Thread.Sleep(TimeSpan.FromSeconds(seconds - 0.001));
            while (watch.Elapsed.TotalSeconds < seconds)
                Thread.SpinWait(20);
        }
    }
}
