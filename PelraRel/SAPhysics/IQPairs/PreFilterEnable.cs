namespace PelraRel.SAPhysics.IQPairs
{
    /// <summary>
    /// PreFilterEnable
    /// </summary>
    public enum PreFilterEnable
    {
        /// <summary>Off</summary>
        Off,
        /// <summary>Manual</summary>
        Manual,
        /// <summary>Auto</summary>
        Auto,
        AutoPreFilter = Auto, Disable = Off, Enable = Manual, // AIF signal routes
    }
}
