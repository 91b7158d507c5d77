namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams24 : IIQPairsParams23, IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region Goslings
        /// <summary>
        /// Selects between the preselector notch Filter or the bypass Filter
        /// </summary>
        [RequestCategoryAttribute("RF Preselector"), RequestInitString("RFPresel_Filter_Selection.Normal")]
        RFPresel_Filter_Selection RFPresel_Filter_Selection { get; set; }
        #endregion
    }
}
