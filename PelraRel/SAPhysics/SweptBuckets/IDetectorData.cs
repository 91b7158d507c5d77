namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// One detector trace of a swept acquisition; the policy hands each active one a decimator.
    /// </summary>
    public interface IDetectorData
    {
        /// <summary>True when the trace is acquired.</summary>
        bool Active { get; }

        Decimator Decimator { get; set; }
    }
}
