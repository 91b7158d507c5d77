namespace PelraRel.SAPhysics.Apd
{
    /// <summary>
    /// Adds the IQPairs results of version 17 to INewPersistenceDataEventArgs5.
    /// </summary>
    public interface INewPersistenceDataEventArgs6 : INewPersistenceDataEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17
    {
    }
}
