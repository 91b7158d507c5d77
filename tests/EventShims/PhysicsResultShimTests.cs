/*
 * Checks PhysicsResultShim1 in two ways. A test subclass reads doubles back from the shared memory
 * named "PhysicsData:<port>", which the test itself creates and fills. Create is also checked to
 * return a handler that passes its event argument on to the wrapped handler.
 */
using PelraRel.Physics;
using Xunit;

namespace Tests.EventShims
{
    public class PhysicsResultShimTests
    {
        /// <summary>
        /// Subclassing gives the test a call to SharedMemoryPool_Read with offsets 0.
        /// </summary>
        private class ReadingShim : PhysicsResultShim1
        {
            public void Read(double[] buffer, int count, int port)
            {
                SharedMemoryPool_Read(buffer, 0, 0, count, port);
            }
        }

        [Fact]
        public void ShimReadsWhatTheServerWroteUnderItsPortName()
        {
            // The server side writes "PhysicsData:<port>" (PhysicsAlgorithm.SharedMemoryPool_Init).
            using (var writer = new IPCLibrary.MemoryMappedFile(64000000, "PhysicsData:9123"))
            {
                // The read happens inside the using, while the writer still holds the mapping
                // open.
                writer.Write(new[] { 1.5, -2.0, 3.25 }, 0, 0, 3);
                var read = new double[3];
                new ReadingShim().Read(read, 3, 9123);
                Assert.Equal(new[] { 1.5, -2.0, 3.25 }, read);
                // Assert.Throws needs exactly System.Exception here, not a subclass.
                Assert.Throws<System.Exception>(() => new ReadingShim().Read(null, 3, 9123));
            }
        }

        [Fact]
        public void CreatedHandlerForwardsToTheTarget()
        {
            object got = null;
            BaseCompleteEventHandler handler = PhysicsResultShim1.Create((BaseCompleteEventHandler)((s, e) => got = e));
            handler(this, "done");
            Assert.Equal("done", got);
        }
    }
}
