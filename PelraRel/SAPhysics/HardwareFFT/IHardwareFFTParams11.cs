namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams10; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams11 : IHardwareFFTParams10
    {
    }
}
