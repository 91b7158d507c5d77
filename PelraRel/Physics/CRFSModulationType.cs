namespace PelraRel.Physics
{
    /// <summary>
    /// The modulation the signal generator applies to its waveform.
    /// </summary>
    public enum CRFSModulationType
    {
        QAM
    }
}
