namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Stream data with the results of ICompleteEventArgs9; no key of its own.
    /// </summary>
    public interface INewDataEventArgs4 : INewDataEventArgs3, ICompleteEventArgs9
    {
    }
}
