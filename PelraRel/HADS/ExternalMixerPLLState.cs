namespace HADS
{
    /// <summary>
    /// State of the USB external mixer's PLL as reported by the device (its integer code is
    /// cast to this type). Unknown is the value used when the mixer has no PLL or has not
    /// answered.
    /// </summary>
    public enum ExternalMixerPLLState
    {
        Unknown = -1
    }
}
