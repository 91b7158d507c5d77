using System;

namespace PelraRel.NativeMemory.Arrays
{
    /// <summary>
    /// allows declaring memory for the entire algorithm, for use with contiguous multi-threaded implementions
    /// </summary>
    public class DoubleBlockMemory : BlockMemory<double>
    {
        public DoubleBlockMemory(long numArrays, int numElementsInEachArray) : base(numArrays, numElementsInEachArray)
        {
        }

        public DoubleArray DoubleArrayAt(long arrayIndex)
        {
            // The cast holds because the override below creates every slot as a DoubleArray.
            return (DoubleArray) ArrayAt(arrayIndex);
        }

        protected override NativeArray<double> CreateAnArray(IntPtr ptr, int numElements)
        {
            // The base constructor calls this for each slot before this constructor's body runs.
            return new DoubleArray(ptr, numElements);
        }
    }
}
