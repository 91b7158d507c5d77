namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Adds the IQPairs results of versions 15 and 16 to ICompleteEventArgs7.
    /// </summary>
    public interface ICompleteEventArgs8 : ICompleteEventArgs7, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16
    {
    }
}
