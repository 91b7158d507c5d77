namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams12; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams13 : IHardwareFFTParams12
    {
    }
}
