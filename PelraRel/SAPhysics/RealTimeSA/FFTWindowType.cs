namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Window applied to each Real Time FFT. None (zero) is the value of an unset field.
    /// </summary>
    public enum FFTWindowType
    {
        None,
        Hanning,
        FlatTop,
        Kaiser,
        HANN = Hanning, // l_AifSignalRoute
    }
}
