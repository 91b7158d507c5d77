/*
 * The trace test adds a listener over a StringWriter to the static PhysicsTrace and raises its
 * level to Warning. It then checks which messages reach the writer and that TraceLevelChanged
 * reports the change; the finally block restores the earlier level. The timer test checks
 * DelayTimer, CodeTimer and SystemTimer.Tarry against real elapsed time, in seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;
using Xunit;

namespace Tests.HADSObjects
{
    public class PhysicsLoggingTimingTests
    {
        [Fact]
        public void PhysicsTraceWritesWhatItsLevelLetsThroughToAddedListeners()
        {
            var text = new StringWriter();
            var listener = new TextWriterTraceListener(text);
            PhysicsTrace.AddTraceListener(listener);
            SourceLevels before = PhysicsTrace.TraceLevel;
            // Off is the starting value, so finding Warning later proves the handler ran.
            SourceLevels announced = SourceLevels.Off;
            PhysicsTrace.TraceLevelMonitor monitor = level => announced = level;
            PhysicsTrace.TraceLevelChanged += monitor;
            try
            {
                PhysicsTrace.TraceLevel = SourceLevels.Warning;
                // Information ranks below Warning, so this message is filtered out.
                PhysicsTrace.Trace(TraceEventType.Information, "hidden note");
                PhysicsTrace.Trace(TraceEventType.Critical, "Error deleting table entries: {0}", "disk full");
                PhysicsTrace.PostToLog(EventLogEntryType.Error, "Error updating table T", new InvalidOperationException("locked"));

                Assert.Equal(SourceLevels.Warning, announced);
                // Warning converts to 2.
                Assert.Equal(2, PhysicsTrace.ConvertTraceLevelToInt(PhysicsTrace.TraceLevel));
                string written = text.ToString();
                Assert.DoesNotContain("hidden note", written);
                Assert.Contains("Error deleting table entries: disk full", written);
                Assert.Contains("Error updating table T", written);
                Assert.Contains("locked", written);
            }
            finally
            {
                PhysicsTrace.TraceLevelChanged -= monitor;
                PhysicsTrace.TraceLevel = before;
            }
        }

        [Fact]
        public void TimersMeasureRealTime()
        {
            var delay = new DelayTimer(0.05);
            var code = new CodeTimer();
            // A DelayTimer made without a delay is done at once.
            Assert.True(new DelayTimer().DelayDone());
            Assert.False(delay.DelayDone());

            code.Start();
            SystemTimer.Tarry(0.06);

            Assert.True(delay.DelayDone());
            // The upper bound leaves room for a slow scheduler; the lower bound shows Tarry waited
            // at least 0.06 s.
            Assert.InRange(code.Stop(), 0.06, 5.0);
            // SetDelay starts a new 10 s wait, so the timer is busy again.
            delay.SetDelay(10);
            Assert.False(delay.DelayDone());
        }
    }
}
