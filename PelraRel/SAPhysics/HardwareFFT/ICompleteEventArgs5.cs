namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the IQPairs results of version 5 to ICompleteEventArgs4.
    /// </summary>
    public interface ICompleteEventArgs5 : ICompleteEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5
    {
    }
}
