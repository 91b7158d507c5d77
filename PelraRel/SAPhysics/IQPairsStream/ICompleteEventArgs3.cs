namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Adds the IQPairs results of version 8 to ICompleteEventArgs2.
    /// </summary>
    public interface ICompleteEventArgs3 : ICompleteEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8
    {
    }
}
