namespace PelraRel.SAPhysics.EMCTimeDomain
{
    /// <summary>
    /// Adds the IQPairs results of versions 13 and 14 to ICompleteEventArgs4.
    /// </summary>
    public interface ICompleteEventArgs5 : ICompleteEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14
    {
    }
}
