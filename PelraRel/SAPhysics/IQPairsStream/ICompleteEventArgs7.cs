namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Adds the IQPairs results of versions 13 and 14 to ICompleteEventArgs6.
    /// </summary>
    public interface ICompleteEventArgs7 : ICompleteEventArgs6, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14
    {
    }
}
