namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Adds the IQPairs results of version 10 to ICompleteEventArgs4.
    /// </summary>
    public interface ICompleteEventArgs5 : ICompleteEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10
    {
    }
}
