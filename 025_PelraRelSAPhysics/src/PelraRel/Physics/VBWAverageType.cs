namespace PelraRel.Physics
{
    /// <summary>
    /// The zero value LogPowerAverage is what an unset field holds.
    /// </summary>
    public enum VBWAverageType
    {
        LogPowerAverage,
        PowerAverage,
        VoltageAverage
    }
}
