namespace PelraRel.SAPhysics.EMCTimeDomain
{
    /// <summary>
    /// Adds the IQPairs results of version 10 to the EMC time domain results; it reads no key of its own.
    /// </summary>
    public interface ICompleteEventArgs2 : ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10
    {
    }
}
