namespace Antic
{
    /// <summary>
    /// Domain in which successive acquisitions are averaged together.
    /// </summary>
    public enum AverageType
    {
        LogPower,
        Power,
        Voltage,
        ZERO = LogPower, FIVE = Voltage, TEN = Power, // names AnticPhysicsPlatform maps to
    }
}
