namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams21 : IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region Flood Set 16
        /// <summary>
        /// Selects the image shifting frequency type used for image protection.
        /// </summary>
        [RequestCategoryAttribute("ImageProtection")]
        [RequestInitString("ImageShiftFrequency.None")]
        ImageShiftFrequency ImageShiftType { get; set; }
        #endregion
    }
}
