namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Adds the IQPairs results of version 9 to ICompleteEventArgs3.
    /// </summary>
    public interface ICompleteEventArgs4 : ICompleteEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9
    {
    }
}
