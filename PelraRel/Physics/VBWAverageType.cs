namespace PelraRel.Physics
{
    /// <summary>
    /// The zero value LogPowerAverage is what an unset field holds.
    /// </summary>
    public enum VBWAverageType
    {
        LogPowerAverage,
        PowerAverage,
        VoltageAverage,
        PostDistUP = VoltageAverage, // demodulated (post-detection) output averaged linearly (ToronadoAnalogDemodControl)
        Video = LogPowerAverage, // video (log) averaging (SigAcqBaseConfigs)
        VideoAverage_Log = LogPowerAverage, LOG = LogPowerAverage, LOG10 = PowerAverage, VOLTAGE = VoltageAverage, // noise correction names
        LinearVoltageAverage = VoltageAverage, RMSVoltageAverage = PowerAverage, VideoVoltageAverage = LogPowerAverage, ZERO = LogPowerAverage, FIVE = VoltageAverage, // names SweptBucketsPolicy/SignalPathRole use
    }
}
