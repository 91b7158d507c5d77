namespace PelraRel.Physics
{
    /// <summary>
    /// Off is the zero value, so an uninitialized line setting reads as Off.
    /// </summary>
    public enum UserPortLine
    {
        Off,
        Neutral,
        L1,
        L2,
        L3
    }
}
