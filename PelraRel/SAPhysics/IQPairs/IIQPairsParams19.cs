namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams19 : IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region Flood Set 14
        /// <summary>
        /// Trigger Feldspar instrument (A or B or B300) that will be use to route external trigger from front panel into Feldspar.
        /// - For B instrument, this parameter will configure ScTrig7 and ScTrig8. 
        /// - For B300 instrument, this parameter will configure ScTrig7.
        /// - For A200/A201/C200 or A300/A301/C300 instrument, this parameter will have no effect.
        /// </summary>
        [RequestInitString("SyncRouteGroup.None")]
        SyncRouteGroup SyncRouteGroup { get; set; }
        #endregion
    }
}
