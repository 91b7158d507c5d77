using System;

namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// The results a RealTimeSA measurement produces; any combination may be active. None (zero)
    /// cannot be tested with HasFlag; compare it for equality.
    /// </summary>
    [Flags]
    public enum ActiveResults
    {
        None = 0,
        Persistence = 1 << 0,
        Spectrum = 1 << 1,
        Spectrogram = 1 << 2,
        PowerVsTime = 1 << 3,
        Powergram = 1 << 4,
        FFT = 1 << 5
    }
}
