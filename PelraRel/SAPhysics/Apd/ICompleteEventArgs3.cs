namespace PelraRel.SAPhysics.Apd
{
    /// <summary>
    /// Adds the IQPairs results of versions 10 and 11 to ICompleteEventArgs2; the Apd values stay those of ICompleteEventArgs2.
    /// </summary>
    public interface ICompleteEventArgs3 : ICompleteEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11
    {
    }
}
