using System;
using System.ComponentModel;

namespace PelraRel.SA.BelneRel
{
    /// <summary>
    /// Values start at 100. The obsolete members follow implicitly as 101, 102 and 103, so they
    /// share values with PelraRel89600LowPass (101) and PelraRel89600LowPassUpsample1 (103), and
    /// SinXOverXComp5 is 102.
    /// </summary>
    public enum Fir2FilterType
    {
        SapphirePreComp = 100,
        [Obsolete("Please use Keysight89600LowPass instead"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        Tallalor89600LowPass,
        SinXOverXComp5,
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please use Keysight89600LowPassUpsample1 instead")]
        Tallalor89600LowPassUpsample1,
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please use Keysight89600LowPassUpsample2 instead")]
        Tallalor89600LowPassUpsample2,
        PelraRel89600LowPass = 101,
        PelraRel89600LowPassUpsample1 = 103,
        /// <summary>
        /// These continue implicitly as 104 and 105.
        /// </summary>
        PelraRel89600LowPassUpsample2,
        PelraRel89600LowPassUpsample3
    }
}
