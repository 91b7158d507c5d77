namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the IQPairs results of version 9 to ICompleteEventArgs8.
    /// </summary>
    public interface ICompleteEventArgs9 : ICompleteEventArgs8, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9
    {
    }
}
