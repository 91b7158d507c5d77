namespace HADS
{
    /// <summary>
    /// How the auto leveler picks the front-end state for a signal: narrowband or wideband
    /// ranging, best signal-to-noise with headroom (SNHP), or lowest noise.
    /// </summary>
    public enum RangingMode
    {
        Narrowband,
        Wideband,
        SNHP,
        MinimizeNoise
    }
}
