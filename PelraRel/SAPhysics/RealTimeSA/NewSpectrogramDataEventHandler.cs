namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// The handler called when a RealTimeSA request reports new spectrogram data (passed by reference so a shim can fill the caller's buffers).
    /// </summary>
    public delegate void NewSpectrogramDataEventHandler(object sender, ref object outputs);
}
