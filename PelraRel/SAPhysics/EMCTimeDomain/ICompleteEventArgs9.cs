namespace PelraRel.SAPhysics.EMCTimeDomain
{
    /// <summary>
    /// Adds the IQPairs results of version 18 to ICompleteEventArgs8.
    /// </summary>
    public interface ICompleteEventArgs9 : ICompleteEventArgs8, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18
    {
    }
}
