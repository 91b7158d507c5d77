/*
 * Flags enum: Narrow is 0, and Wide through NoSwap are distinct bits from 1 to 32.
 */
using System;
using System.CodeDom.Compiler;

namespace PelraRel.SA.BelneRel
{
    [Flags]
    public enum WindowCorrType
    {
        Narrow = 0,
        Wide = 1,
        Fixed = 2,
        FIR = 4,
        Arb = 8,
        Swap = 16,
        NoSwap = 32
    }
}
