/*
 * Flags enum where Forward and Compatible both equal 0, so they cannot be told apart.
 */
using System;

namespace PelraRel.SA.BelneRel
{
    [Flags]
    public enum DctType
    {
        Forward = 0,
        Inverse = 1,
        Compatible = 0,
        Traditional = 2
    }
}
