namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the IQPairs results of version 10 to ICompleteEventArgs9.
    /// </summary>
    public interface ICompleteEventArgs10 : ICompleteEventArgs9, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10
    {
    }
}
