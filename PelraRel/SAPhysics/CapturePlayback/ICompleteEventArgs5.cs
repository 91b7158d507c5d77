namespace PelraRel.SAPhysics.CapturePlayback
{
    /// <summary>
    /// Version step after ICompleteEventArgs4; it adds no serialized value.
    /// </summary>
    public interface ICompleteEventArgs5 : ICompleteEventArgs4
    {
    }
}
