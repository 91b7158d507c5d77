namespace PelraRel.Physics
{
    /// <summary>
    /// Which trigger output line the signal generator drives; None drives none.
    /// </summary>
    public enum CRFSTriggerOutput
    {
        None
    }
}
