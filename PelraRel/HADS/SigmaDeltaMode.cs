namespace HADS
{
    /// <summary>
    /// Pre-VBW source selections of the digital IF's second video channel
    /// (ToronadoDigitalIf.PreVbw1) used for analog demodulation; 0 is the plain video. Codes
    /// chosen as nothing in the tree gives them, in the order of the pre-VBW trigger modes
    /// (phase 1, frequency 2, video/voltage 3).
    /// </summary>
    public enum SigmaDeltaMode
    {
        ProcessPhase = 1,
        ProcessFrequency = 2,
        ConditionVoltage = 3,
    }
}
