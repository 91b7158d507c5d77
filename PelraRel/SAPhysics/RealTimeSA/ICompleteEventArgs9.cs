namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Adds the IQPairs results of versions 13 and 14 to ICompleteEventArgs8; no key of its own.
    /// </summary>
    public interface ICompleteEventArgs9 : ICompleteEventArgs8, IQPairs.ICompleteEventArgs13, IQPairs.ICompleteEventArgs14
    {
    }
}
