namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the IQPairs results of version 3 to ICompleteEventArgs2.
    /// </summary>
    public interface ICompleteEventArgs3 : ICompleteEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3
    {
    }
}
