/*
 * Flags enum: Type values step by 256, and UseLoc and Min are separate bits; Max and TypeBin are
 * 0.
 */
using System;

namespace PelraRel.SA.BelneRel
{
    [Flags]
    public enum PeakType
    {
        UseLoc = 4096,
        Max = 0,
        Min = 8192,
        TypeBin = 0,
        TypeQuad = 256,
        TypeGaussTop = 512,
        TypeGaussTopCubic = 768
    }
}
