namespace PelraRel.SAPhysics.Apd
{
    /// <summary>
    /// Adds the IQPairs results of version 18 to ICompleteEventArgs6.
    /// </summary>
    public interface ICompleteEventArgs7 : ICompleteEventArgs6, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18
    {
    }
}
