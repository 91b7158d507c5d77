namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Adds the IQPairs results of version 11 to ICompleteEventArgs6; no key of its own.
    /// </summary>
    public interface ICompleteEventArgs7 : ICompleteEventArgs6, IQPairs.ICompleteEventArgs11
    {
    }
}
