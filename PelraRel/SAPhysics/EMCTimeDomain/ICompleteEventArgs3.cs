namespace PelraRel.SAPhysics.EMCTimeDomain
{
    /// <summary>
    /// Adds the IQPairs results of version 11 to ICompleteEventArgs2.
    /// </summary>
    public interface ICompleteEventArgs3 : ICompleteEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11
    {
    }
}
