namespace HADS
{
    /// <summary>
    /// Wideband path attenuator of the Scarlet IF board ("ScarletWideBandAttenuator"), read by the
    /// gain compensator when no WideBandAifVarAttenuator is fitted.
    /// </summary>
    public class ScarletWidebandAttenuator : ScarletAttenuator
    {
    }
}
