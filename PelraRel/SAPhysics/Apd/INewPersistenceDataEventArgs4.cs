namespace PelraRel.SAPhysics.Apd
{
    /// <summary>
    /// Adds the IQPairs results of version 12 to INewPersistenceDataEventArgs3.
    /// </summary>
    public interface INewPersistenceDataEventArgs4 : INewPersistenceDataEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12
    {
    }
}
