namespace PelraRel.Physics
{
    /// <summary>
    /// How often the signal generator plays its waveform or list: continuously, or without end until stopped.
    /// </summary>
    public enum CRFSPlaybackMode
    {
        Continuous,
        CRFSPlaybackInfinite
    }
}
