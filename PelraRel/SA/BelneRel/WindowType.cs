/*
 * Enum of window codes where many names alias one value. Despite [Flags], the values are
 * sequential numbers 0 to 31 plus 100 to 103, so OR-ing two members lands on another member:
 * Bartlett | Hann is 3, which is Hamming.
 */
using System;

namespace PelraRel.SA.BelneRel
{
    [Flags]
    public enum WindowType
    {
        /// <summary>
        /// Uniform, Rectangular, None and P000 are all 0 and cannot be told apart at runtime.
        /// </summary>
        Uniform = 0,
        Rectangular = 0,
        None = 0,
        P000 = 0,
        Bartlett = 1,
        Triangular = 1,
        Hann = 2,
        P110 = 2,
        Hamming = 3,
        P100 = 3,
        Blackman = 4,
        BlackmanHarris3 = 5,
        P200 = 5,
        BlackmanHarris4 = 6,
        P310 = 6,
        /// <summary>
        /// BlackmanHarris4, P310 and LowLeak share 6.
        /// </summary>
        LowLeak = 6,
        GaussTop = 7,
        P400 = 7,
        Cheby5 = 7,
        Flat4 = 8,
        P301 = 8,
        Flat5 = 9,
        FlatTop = 9,
        P401 = 9,
        Flat6 = 10,
        P511 = 10,
        Flat7 = 11,
        P611 = 11,
        P501 = 12,
        P601 = 13,
        Kaiser70 = 14,
        Kaiser80 = 15,
        Kaiser90 = 16,
        Kaiser100 = 17,
        Kaiser110 = 18,
        Kaiser120 = 19,
        Gauss60 = 20,
        Gauss70 = 21,
        Gauss80 = 22,
        Riemann = 23,
        SincLobe = 23,
        Tukey25 = 24,
        /// <summary>
        /// CosLobe, RRC and SqrtHann share 25.
        /// </summary>
        CosLobe = 25,
        RRC = 25,
        SqrtHann = 25,
        Cheby6 = 26,
        Cheby7 = 27,
        /// <summary>
        /// Cheby4, Nuttall and BlackmanNuttall share 28.
        /// </summary>
        Cheby4 = 28,
        Nuttall = 28,
        BlackmanNuttall = 28,
        OriginalBlackmanHarris4 = 29,
        Kaiser89 = 30,
        Gauss73 = 31,
        /// <summary>
        /// The Fir members start at 100, leaving a gap after 31.
        /// </summary>
        FirGauss = 100,
        FirKaiser = 101,
        FirSpline = 102,
        FirSpline2 = 103
    }
}
