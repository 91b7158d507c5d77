namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams26 : IIQPairsParams25, IIQPairsParams24, IIQPairsParams23, IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region RT Workspace Port Querying
        /// <summary>
        /// If true, use the portNameString input port for shared memory map stream naming.
        /// If false, use the portIndex input port. Default is false since the portNameString input port did not exist for production releases.
        /// </summary>
        bool UsePortInSharedMemoryMap { get; set; }
        #endregion
    }
}
