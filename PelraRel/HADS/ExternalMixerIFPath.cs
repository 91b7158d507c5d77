namespace HADS
{
    /// <summary>
    /// IF paths of the USB external mixer. The device codes them as 1 (IF input),
    /// 0 (inverter) and 2 (dual-conversion path); ExternalMixerUSB maps between the two.
    /// </summary>
    public enum ExternalMixerIFPath
    {
        IFInput,
        Inverter,
        DualConvPath,
        AuxIF = Inverter, // the aux IF path, which inverts the sweep direction (the name ExternalMixLo uses)
        IF_3_9GHZ = 3, // used by SignalPathRole; nothing above means it
    }
}
