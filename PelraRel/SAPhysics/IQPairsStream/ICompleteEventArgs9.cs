namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Adds the IQPairs results of versions 17 and 18 to ICompleteEventArgs8.
    /// </summary>
    public interface ICompleteEventArgs9 : ICompleteEventArgs8, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18
    {
    }
}
