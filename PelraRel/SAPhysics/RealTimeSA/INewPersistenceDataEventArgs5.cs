namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Version step after INewPersistenceDataEventArgs4; no key of its own.
    /// </summary>
    public interface INewPersistenceDataEventArgs5 : INewPersistenceDataEventArgs4
    {
    }
}
