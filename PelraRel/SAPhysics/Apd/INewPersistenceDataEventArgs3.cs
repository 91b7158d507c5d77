namespace PelraRel.SAPhysics.Apd
{
    /// <summary>
    /// Adds the IQPairs results of versions 10 and 11 to INewPersistenceDataEventArgs2.
    /// </summary>
    public interface INewPersistenceDataEventArgs3 : INewPersistenceDataEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11
    {
    }
}
