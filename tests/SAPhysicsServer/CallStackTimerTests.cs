/*
 * Checks that CallStackTimer times nested named segments: stopping "Outer" returns at least the 10
 * ms tarry and also closes "Inner", so stopping "Inner" afterwards, or a name that was never
 * started, returns 0.
 */
using PelraRel.Physics.Timing;
using Xunit;

namespace Tests.SAPhysicsServer
{
    public class CallStackTimerTests
    {
        [Fact]
        public void NestedSegmentsAreTimedAndStoppingTheOuterOneClosesTheInner()
        {
            CallStackTimer.StartSegment("Outer");
            CallStackTimer.StartSegment("Inner");
            SystemTimer.Tarry(0.01);

            double outer = CallStackTimer.StopSegment("Outer");

            Assert.InRange(outer, 0.01, 5.0);
            Assert.Equal(0.0, CallStackTimer.StopSegment("Inner"));
            Assert.Equal(0.0, CallStackTimer.StopSegment("NeverStarted"));
        }
    }
}
