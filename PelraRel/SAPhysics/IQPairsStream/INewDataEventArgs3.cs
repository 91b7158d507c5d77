namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Stream data (INewDataEventArgs2) with the results of ICompleteEventArgs8; no key of its own.
    /// </summary>
    public interface INewDataEventArgs3 : INewDataEventArgs2, ICompleteEventArgs8
    {
    }
}
