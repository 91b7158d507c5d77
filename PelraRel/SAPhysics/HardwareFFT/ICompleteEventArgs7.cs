namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the IQPairs results of version 7 to ICompleteEventArgs6.
    /// </summary>
    public interface ICompleteEventArgs7 : ICompleteEventArgs6, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7
    {
    }
}
