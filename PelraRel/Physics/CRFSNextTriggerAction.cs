namespace PelraRel.Physics
{
    /// <summary>
    /// What the signal generator's list/waveform player does on the next trigger: ignore it, step to the next entry, or hand over to the ARB.
    /// </summary>
    public enum CRFSNextTriggerAction
    {
        Ignore,
        Next,
        ARB
    }
}
