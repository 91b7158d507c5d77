namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the IQPairs results of version 8 to ICompleteEventArgs7.
    /// </summary>
    public interface ICompleteEventArgs8 : ICompleteEventArgs7, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8
    {
    }
}
