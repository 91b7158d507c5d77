namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the IQPairs results of version 4 to ICompleteEventArgs3.
    /// </summary>
    public interface ICompleteEventArgs4 : ICompleteEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4
    {
    }
}
