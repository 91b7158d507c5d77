/*
 * Flags enum with one bit per option from 1 to 128, where Forward is 0, meaning the Inverse bit is
 * clear.
 */
using System;

namespace PelraRel.SA.BelneRel
{
    [Flags]
    public enum DftControlType
    {
        Forward = 0,
        Inverse = 1,
        Zoom = 2,
        Xfer = 4,
        WndApplied = 8,
        TimeCentered = 16,
        TimeComplex = 32,
        TimeLengthOdd = 64,
        Plain = 128
    }
}
