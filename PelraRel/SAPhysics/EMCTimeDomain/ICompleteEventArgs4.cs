namespace PelraRel.SAPhysics.EMCTimeDomain
{
    /// <summary>
    /// Adds the IQPairs results of version 12 to ICompleteEventArgs3.
    /// </summary>
    public interface ICompleteEventArgs4 : ICompleteEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12
    {
    }
}
