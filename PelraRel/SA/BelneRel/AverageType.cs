/*
 * Flags enum: values 0 to 6 share the low three bits, while 16, 32, 64 and 128 are separate bits.
 */
using System;

namespace PelraRel.SA.BelneRel
{
    [Flags]
    public enum AverageType
    {
        None = 0,
        Linear = 1,
        Peak = 2,
        PeakMin = 3,
        Harmonic = 4,
        Geometric = 5,
        TypeN = 6,
        Exponential = 16,
        MagSquared = 32,
        Magnitude = 64,
        Log = 128
    }
}
