namespace HADS
{
    /// <summary>
    /// How the auto leveler picks the front-end state for a signal: narrowband or wideband
    /// ranging. The signal path asks for the lowest noise (narrowband ranging, the signal up to
    /// the compression limit) or for the best signal-to-noise with headroom (SNHP, wideband
    /// ranging); AutoLeveler.Level takes only the two ranging values.
    /// </summary>
    public enum RangingMode
    {
        Narrowband,
        Wideband,
        SNHP = Wideband,
        MinimizeNoise = Narrowband
    }
}
