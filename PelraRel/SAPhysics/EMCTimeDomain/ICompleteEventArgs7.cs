namespace PelraRel.SAPhysics.EMCTimeDomain
{
    /// <summary>
    /// Adds the IQPairs results of versions 15 and 16 (spur free bandwidths, mixer state) to ICompleteEventArgs6.
    /// </summary>
    public interface ICompleteEventArgs7 : ICompleteEventArgs6, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16
    {
    }
}
