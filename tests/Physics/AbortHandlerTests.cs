/*
 * Checks that AbortHandler acts on an abort only for the Guid set as executing, and that
 * TimedAbortHandler raises its own abort once its time runs out.
 */
using System;
using System.Threading;
using PelraRel.Physics;
using Xunit;

namespace Tests.Physics
{
    public class AbortHandlerTests
    {
        [Fact]
        public void AbortIsTakenOnlyForTheRunningRequestAndStaysPendingUntilCleared()
        {
            var handler = new AbortHandler();
            var running = Guid.NewGuid();
            // No Guid is executing yet, so doAbort is expected to return false. After
            // setExecutingGuid, only the matching Guid is taken. setExecutingGuid then returns
            // true until Guid.Empty clears the pending abort.
            Assert.False(handler.doAbort(running));
            handler.setExecutingGuid(running);
            Assert.False(handler.doAbort(Guid.NewGuid()));
            Assert.True(handler.doAbort(running));
            Assert.True(handler.setExecutingGuid(running));
            handler.setExecutingGuid(Guid.Empty);
            Assert.False(handler.setExecutingGuid(running));
        }

        [Fact]
        public void TimedHandlerAbortsOnItsOwnTimeout()
        {
            var parent = new AbortHandler();
            parent.setExecutingGuid(Guid.NewGuid());
            using (var timed = new TimedAbortHandler(parent, TimeSpan.FromMilliseconds(50)))
            {
                Assert.False(timed.TimedOut);
                // Polls at most 200 times at 50 ms, about ten seconds, so a slow timer still
                // passes.
                for (int i = 0; i < 200 && !timed.TimedOut; i++) Thread.Sleep(50);
                Assert.True(timed.TimedOut);
                Assert.True(timed.abortRequested());
            }
        }
    }
}
