namespace PelraRel.SAPhysics.EMCTimeDomain
{
    /// <summary>
    /// Adds the IQPairs results of version 17 (the 64-bit point count) to ICompleteEventArgs7.
    /// </summary>
    public interface ICompleteEventArgs8 : ICompleteEventArgs7, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17
    {
    }
}
