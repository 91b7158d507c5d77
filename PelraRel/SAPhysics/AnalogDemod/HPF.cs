namespace PelraRel.SAPhysics.AnalogDemod
{
    /// <summary>
    /// OFF is 0 and the other values are 1 to 4, which are indexes, not frequencies.
    /// </summary>
    public enum HPF
    {
        OFF,
        HPF20HZ = 1,
        HPF50HZ = 2,
        HPF300HZ = 3,
        CCITT = 4,
        None = OFF, // ToronadoAnalogDemodControl names
        _20 = HPF20HZ,
        _50 = HPF50HZ,
        _300 = HPF300HZ,
        _3000 = 5, // 3 kHz high-pass: nothing else means it
        Bypassed = OFF, // names SweptBucketsPolicy/SignalPathRole use
    }
}
