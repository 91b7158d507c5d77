namespace PelraRel.SAPhysics.AlignData.CalFileItem
{
    /// <summary>
    /// One single valued calibration item: the value at one index of a cal file.
    /// </summary>
    public abstract class CalFileItem
    {
        /// <summary>
        /// The current value; NaN when the cal file or the index is missing.
        /// </summary>
        public abstract double Value { get; }
    }
}
