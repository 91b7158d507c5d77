namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Adds the IQPairs results of version 18 to ICompleteEventArgs12; no key of its own.
    /// </summary>
    public interface ICompleteEventArgs13 : ICompleteEventArgs12, IQPairs.ICompleteEventArgs18
    {
    }
}
