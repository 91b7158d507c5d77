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
        PostDistUP = VoltageAverage, // demodulated (post-detection) output averaged linearly (024 ToronadoAnalogDemodControl)
        Video = LogPowerAverage, // video (log) averaging (024 SigAcqBaseConfigs)
        VideoAverage_Log = LogPowerAverage, LOG = LogPowerAverage, LOG10 = PowerAverage, VOLTAGE = VoltageAverage, // 024 noise correction names
        LinearVoltageAverage = VoltageAverage, RMSVoltageAverage = PowerAverage, VideoVoltageAverage = LogPowerAverage, ZERO = LogPowerAverage, FIVE = VoltageAverage, // names 026 SweptBucketsPolicy/SignalPathRole use
    }
}
