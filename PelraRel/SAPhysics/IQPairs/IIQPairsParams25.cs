namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams25 : IIQPairsParams24, IIQPairsParams23, IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region Non-Goslings
        /// <summary>
        /// Acquisition iqSampleCount sample count, but set using 64-bit range.
        /// AcquisitionPoints64 must be larger than the upper 32 bit limit.
        /// </summary>
        [RequestInitString("0")]
        long AcquisitionPoints64 { get; set; }
        #endregion
    }
}
