/*
 * Checks that FftSweepProcessor.Execute returns false, and does not throw, when processing fails
 * while its private trace switch is at Error level.
 */
using System.Diagnostics;
using System.Reflection;
using Antic;
using Xunit;

namespace Tests.Antic
{
    public class AnticFindTests
    {
        [Fact]
        public void FailedProcessingAtErrorTraceLevelReturnsFalse()
        {
            // Executing before Setup fails inside the processing.
            var processor = new FftSweepProcessor();
            // Reflection reaches the private _debug switch so that its level can be set directly.
            var debug = (TraceSwitch)typeof(FftSweepProcessor).GetField("_debug", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(processor);
            debug.Level = TraceLevel.Error;
            Assert.False(processor.Execute(new float[32], 1, 1, double.MinValue));
        }
    }
}
