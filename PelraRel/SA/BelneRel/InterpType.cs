/*
 * Flags enum: low values pick a type, and ExtConst (16) is a separate bit.
 */
using System;

namespace PelraRel.SA.BelneRel
{
    [Flags]
    public enum InterpType
    {
        TypeZOH = 0,
        TypeLin = 1,
        TypeQuadHpE1432 = 3,
        TypeCSpline = 5,
        ExtInterp = 0,
        ExtConst = 16
    }
}
