/*
 * Flags enum where Rising and Falling are separate bits, so 3 means both.
 */
using System;

namespace PelraRel.SA.BelneRel
{
    [Flags]
    public enum EdgeType
    {
        Rising = 1,
        Falling = 2
    }
}
