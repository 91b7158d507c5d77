namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the IQPairs results of version 2 to ICompleteEventArgs.
    /// </summary>
    public interface ICompleteEventArgs2 : ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2
    {
    }
}
