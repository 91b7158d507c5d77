namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Adds the IQPairs results of versions 15 and 16 to ICompleteEventArgs9; no key of its own.
    /// </summary>
    public interface ICompleteEventArgs10 : ICompleteEventArgs9, IQPairs.ICompleteEventArgs15, IQPairs.ICompleteEventArgs16
    {
    }
}
