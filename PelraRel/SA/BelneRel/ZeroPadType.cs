/*
 * Flags enum: Corr values use the low bits and Zero values use bits 8 and 9; ZeroRight is 0.
 */
using System;

namespace PelraRel.SA.BelneRel
{
    [Flags]
    public enum ZeroPadType
    {
        CorrNarrow = 0,
        CorrWide = 1,
        CorrFixed = 2,
        ZeroEnds = 256,
        ZeroLeft = 512,
        ZeroMid = 768,
        ZeroRight = 0
    }
}
