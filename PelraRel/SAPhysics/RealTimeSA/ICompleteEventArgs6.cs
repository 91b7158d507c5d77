namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Adds the IQPairs results of version 10 to ICompleteEventArgs5; no key of its own.
    /// </summary>
    public interface ICompleteEventArgs6 : ICompleteEventArgs5, IQPairs.ICompleteEventArgs10
    {
    }
}
