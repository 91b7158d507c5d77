using System;

namespace PelraRel.SA.BackusDsp
{
    /// <summary>
    /// How a window is scaled and laid out. CC_ONE_P_ZERO (0) keeps the window's peak at 1.0 (coherent
    /// gain left in); FlatPower scales it to a mean power of 1.0. FftShift makes the window DFT-even
    /// (centred on N/2) and swaps the data halves after windowing so the centre lands on index 0;
    /// DisableInplaceSwap leaves that swap out (a later zero pad does it).
    /// </summary>
    [Flags]
    public enum WindowCorrType
    {
        CC_ONE_P_ZERO = 0,
        FlatPower = 1,
        FftShift = 2,
        DisableInplaceSwap = 4
    }
}
