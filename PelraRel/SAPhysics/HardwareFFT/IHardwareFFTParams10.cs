namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams9; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams10 : IHardwareFFTParams9
    {
    }
}
