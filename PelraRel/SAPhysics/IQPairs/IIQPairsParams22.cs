namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams22 : IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region Flood Set 16
        /// <summary>
        /// Enables Custom Image Shifting. This Parameter will define the Image Shifting Frequency
        /// </summary>
        [RequestCategoryAttribute("ImageProtection")]
        [RequestInitString("0")]
        double ImageShiftCustom { get; set; }
        #endregion

        #region Flood Set 17
        /// <summary>
        /// Timeout for segmented capture.
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("-1.0")]
        double SegmentTimeout { get; set; }
        #endregion
    }
}
