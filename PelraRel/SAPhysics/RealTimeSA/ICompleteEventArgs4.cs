namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Version step after ICompleteEventArgs3; the results read no key for it.
    /// </summary>
    public interface ICompleteEventArgs4 : ICompleteEventArgs3
    {
    }
}
