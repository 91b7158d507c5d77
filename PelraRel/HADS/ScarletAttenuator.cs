namespace HADS
{
    /// <summary>
    /// Variable attenuator of the Scarlet IF board, e.g. the limiter prefilter baseband attenuator
    /// ("LimiterPrefilterBaseBandAttenuator"). Its dB range and step come from configuration as
    /// for the other AIF variable attenuators.
    /// </summary>
    public class ScarletAttenuator : AifVarAttenuator
    {
    }
}
