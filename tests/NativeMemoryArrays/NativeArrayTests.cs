/*
 * Checks NativeArray and DoubleArray: slices that share their parent's memory and then lose it,
 * resizing, clearing, overlapping copies within one array, read-only views, slice range checks,
 * and two numeric routines traced on small inputs. ToArray copies an array out through its indexer
 * so that whole contents can be compared.
 */
using System;
using PelraRel.NativeMemory.Arrays;
using Xunit;

#pragma warning disable 618 // slices are marked obsolete

namespace Tests.NativeMemoryArrays
{
    public class NativeArrayTests
    {
        [Fact]
        public void SliceSharesMemoryAndGrowingKeepsDataZeroesTheRestAndInvalidatesSlices()
        {
            using (var array = new DoubleArray(new double[] { 1, 2, 3, 4, 5 }))
            {
                // Slice(1, 3) views elements 1..3 of the same memory, so writing slice[0] changes
                // array[1].
                var slice = array.Slice(1, 3);
                slice[0] = 20;
                Assert.Equal(20.0, array[1]);
                Assert.Equal(3, slice.Count);

                array.Resize(8);
                Assert.False(slice.IsValid);
                Assert.Equal(new double[] { 1, 20, 3, 4, 5, 0, 0, 0 }, ToArray(array));

                array.Clear();
                Assert.Equal(new double[8], ToArray(array));
            }
        }

        [Fact]
        public void CopyWithinOneArrayHandlesOverlap()
        {
            using (var array = new NativeArray<float>(6))
            {
                for (int i = 0; i < 6; i++) array[i] = i;
                // Copying four elements from index 0 to index 2 overlaps; the expected 0,1,0,1,2,3
                // comes from reading the source before overwriting it, where a naive forward copy
                // would give 0,1,0,1,0,1.
                NativeArray.CopyFrom(array, array, 0, 2, 4);
                Assert.Equal(new float[] { 0, 1, 0, 1, 2, 3 }, ToArray(array));
            }
        }

        [Fact]
        public void ReadOnlySliceRefusesWritesAndSlicesCheckTheirRange()
        {
            using (var array = new NativeArray<int>(4))
            {
                array[2] = 7;
                var view = array.ReadOnlySlice(2);
                Assert.Equal(7, view[0]);
                Assert.Throws<NotSupportedException>(() => view[0] = 1);
                // A start equal to Count, or a start of 1 with length 4 in a four-element array,
                // runs past the end and throws.
                Assert.Throws<ArgumentOutOfRangeException>(() => array.Slice(4));
                Assert.Throws<ArgumentOutOfRangeException>(() => array.Slice(1, 4));
            }
        }

        [Fact]
        public void SDevMagGivesStandardDeviationInTheUnitsOfTheData()
        {
            using (var data = new NativeArray<double>(2))
            {
                data[0] = 1;
                data[1] = 5;
                // Values 1 and 5 have mean 3 and deviations of 2 each; dividing by n = 2 gives 2,
                // where dividing by n - 1 would give about 2.83.
                Assert.Equal(2.0, data.SDevMag(false, 0, 2), 9);
            }
        }

        [Fact]
        public void UnwrapVecFollowsASmallBackwardStepAfterAFullTurn()
        {
            double[] truePhase = { 0, 2, 4, 6, 8, 7.5 };
            using (var signal = new NativeArray<double>(2 * truePhase.Length))
            {
                for (int i = 0; i < truePhase.Length; i++)
                {
                    signal[2 * i] = Math.Cos(truePhase[i]);
                    signal[2 * i + 1] = Math.Sin(truePhase[i]);
                }
                // Phases 4, 6 and 8 come back wrapped from the cos/sin pairs, and unwrapping must
                // restore them; the last step, from 8 to 7.5, is half a radian backward and too
                // small to count as another turn.
                NativeArray<double> phase = signal.CreatePhaseVec(0, truePhase.Length);
                try
                {
                    // UnwrapVec takes phase by ref, so the finally disposes whatever array phase
                    // refers to afterwards.
                    NativeArray.UnwrapVec(ref phase);
                    for (int i = 0; i < truePhase.Length; i++)
                        Assert.Equal(truePhase[i], phase[i], 9);
                }
                finally
                {
                    phase.Dispose();
                }
            }
        }

        private static T[] ToArray<T>(NativeArray<T> array)
        {
            var result = new T[array.Count];
            for (int i = 0; i < result.Length; i++) result[i] = array[i];
            return result;
        }
    }
}
