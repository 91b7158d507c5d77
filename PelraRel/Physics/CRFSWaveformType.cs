namespace PelraRel.Physics
{
    /// <summary>
    /// The kind of waveform the signal generator plays: a plain carrier (CW).
    /// </summary>
    public enum CRFSWaveformType
    {
        CW
    }
}
