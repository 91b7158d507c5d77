namespace PelraRel.Physics
{
    /// <summary>
    /// When the signal generator pulses its trigger output: never (Ignore), or at the beginning of each step.
    /// </summary>
    public enum CRFSTriggerOutSelection
    {
        Ignore,
        BeginningOfStep
    }
}
