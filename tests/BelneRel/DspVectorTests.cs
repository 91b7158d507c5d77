/*
 * Checks that DspVector, holding complex data as a real half then an imaginary half, zero-pads
 * each half when MaxPoints grows and truncates each when it shrinks, while Points follows. For
 * example, [1,2,3 | 10,20,30] at 5 becomes [1,2,3,0,0 | 10,20,30,0,0].
 */
using PelraRel.SA.BelneRel;
using Xunit;

namespace Tests.BelneRel
{
    public class DspVectorTests
    {
        [Fact]
        public void ResizingComplexVectorKeepsRealAndImaginaryHalves()
        {
            var vector = new DspVector();
            vector.SetData(new double[] { 1, 2, 3, 10, 20, 30 }, true);

            vector.MaxPoints = 5;
            Assert.Equal(new double[] { 1, 2, 3, 0, 0, 10, 20, 30, 0, 0 }, (double[])vector.Data);
            Assert.Equal(3, vector.Points);

            vector.MaxPoints = 2;
            Assert.Equal(new double[] { 1, 2, 10, 20 }, (double[])vector.Data);
            Assert.Equal(2, vector.Points);
        }
    }
}
