using PelraRel.NativeMemory.Arrays;
using Xunit;

namespace Tests.NativeMemoryArrays
{
    public class NativeArrayFindTests
    {
        [Fact]
        public void AveragePhaseAnchorsTheBaselineAtTheReferencePoint()
        {
            // A straight line of slope 0.1 through 1 at index 2 deviates nowhere from its baseline.
            using (var phase = new DoubleArray(new double[] { 0.8, 0.9, 1.0, 1.1, 1.2, 1.3 }))
            {
                Assert.Equal(0.0, phase.AveragePhase(3, 3, 0.1, 2), 9);
            }
        }
    }
}
