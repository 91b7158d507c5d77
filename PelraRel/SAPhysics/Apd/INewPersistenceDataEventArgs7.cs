namespace PelraRel.SAPhysics.Apd
{
    /// <summary>
    /// Adds the IQPairs results of version 18 to INewPersistenceDataEventArgs6.
    /// </summary>
    public interface INewPersistenceDataEventArgs7 : INewPersistenceDataEventArgs6, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18
    {
    }
}
