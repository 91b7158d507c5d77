namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the IQPairs results of version 6 to ICompleteEventArgs5.
    /// </summary>
    public interface ICompleteEventArgs6 : ICompleteEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6
    {
    }
}
