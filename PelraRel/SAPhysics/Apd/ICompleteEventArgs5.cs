namespace PelraRel.SAPhysics.Apd
{
    /// <summary>
    /// Adds the IQPairs results of versions 13 to 16 to ICompleteEventArgs4.
    /// </summary>
    public interface ICompleteEventArgs5 : ICompleteEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16
    {
    }
}
