/*
 * Checks that the integer golden-section minimizer finds the exact minimum over the narrow range 0
 * to 3.
 */
using PelraRel.Physics.AdvancedMath;
using Xunit;

namespace Tests.Physics
{
    public class MathFindTests
    {
        [Fact]
        public void GoldenSectionSearchOverANarrowRangeEvaluatesItsPoints()
        {
            var minimizer = new IntegerGoldenSectionMinimizer(false, 8);
            // The values at 0, 1, 2 and 3 are 5, 2, 1 and 2, so only position 2 gives 1.
            Assert.True(minimizer.Minimize(i => (i - 2) * (i - 2) + 1, 0, 3));
            Assert.Equal(2, minimizer.MinPosition);
            Assert.Equal(1.0, minimizer.MinValue);
        }
    }
}
