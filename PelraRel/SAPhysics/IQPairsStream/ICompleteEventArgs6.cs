namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Adds the IQPairs results of versions 11 and 12 to ICompleteEventArgs5.
    /// </summary>
    public interface ICompleteEventArgs6 : ICompleteEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12
    {
    }
}
