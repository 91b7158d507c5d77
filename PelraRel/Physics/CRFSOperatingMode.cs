namespace PelraRel.Physics
{
    /// <summary>
    /// The signal generator's operating mode: continuous output, or stepping through a list sequence.
    /// </summary>
    public enum CRFSOperatingMode
    {
        cont,
        ListSequence
    }
}
