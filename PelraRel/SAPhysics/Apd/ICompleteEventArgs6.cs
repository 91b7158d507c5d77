namespace PelraRel.SAPhysics.Apd
{
    /// <summary>
    /// Adds the IQPairs results of version 17 (the 64-bit point count) to ICompleteEventArgs5.
    /// </summary>
    public interface ICompleteEventArgs6 : ICompleteEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17
    {
    }
}
