namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the IQPairs results of versions 11 to 18 to ICompleteEventArgs10.
    /// </summary>
    public interface ICompleteEventArgs11 : ICompleteEventArgs10, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18
    {
    }
}
