namespace PelraRel.Physics
{
    /// <summary>
    /// Sweep/mixing mode of a flatness path. -1 (None, Undefined) means "no mixing mode": flatness
    /// queries then match rows whose SMixingMode is null. The mixer modes 0..3 are the path bits
    /// BandPathHashKey uses for the mm-wave bands.
    /// </summary>
    public enum UserSweepTypeEnum
    {
        None = -1,
        Undefined = -1,

        Default_Sweep = 0,
        LockedCW = 1,
        VariableExcitation = 2,
        BiasTee = 3,

        // plain sweep of a segment without image shift
        Default = 0,
        Normal = 0,
        SWEEP_NORMAL = 0,

        // image shift segments
        Three_Two_Two_Five = 4,
        Nine_Nine_Two_Two_Five = 5,
        Four_Eight_Two_Five_Zero = 6,
        Set322MHz = 4,
        Set25MHz = 7,
        SetSweep0 = 8,

        NON_SWEEPING = 9,
        HIGH_SIDE = 10,

        // secondary mixing offsets of the flatness cal files (4x0000 numbers)
        PositiveHalfOffset = 11,
        NegativeHalfOffset = 12,
        NegativeFullOffset = 13,
        PositiveFullOffset = 14,
    }
}
