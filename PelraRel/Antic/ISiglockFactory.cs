/*
 * Contract for producing float pairs from a bin array and sweep spec into a caller-supplied list;
 * the second overload also takes an offset into the bins.
 */
using System;
using System.Collections.Generic;

namespace Antic
{
    public interface ISiglockFactory
    {
        void GenerateSiglocks(PelraRel.NativeMemory.Arrays.SingleArray bins, FftSweepSpec spec, List<Tuple<float, float>> dest);

        void GenerateSiglocks(PelraRel.NativeMemory.Arrays.SingleArray bins, int offset, FftSweepSpec spec, List<Tuple<float, float>> dest);
    }
}
