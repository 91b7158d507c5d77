using System;
using System.ComponentModel;

namespace PelraRel.SA.BelneRel
{
    /// <summary>
    /// PelraRel89600 and obsolete Tallalor89600 are both 0, so they cannot be told apart at
    /// runtime.
    /// </summary>
    [Flags]
    public enum ResamplingType
    {
        PelraRel89600,
        PelraRel89600_2 = 256,
        [Obsolete("Please use Keysight89600 instead"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        Tallalor89600 = 0x00
    }
}
