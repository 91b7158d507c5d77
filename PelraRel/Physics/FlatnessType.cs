namespace PelraRel.Physics
{
    /// <summary>
    /// Kind of flatness correction a FlatnessParameters entry holds (its int FlatnessType field).
    /// 0 is left for "not set", the value FlatnessParameters starts with; the others are chosen.
    /// </summary>
    public enum FlatnessType
    {
        REFERENCE = 1,
        RELATIVE,
        COUPLING,
        PORT,
        IFPATH,
    }
}
