namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams11; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams12 : IHardwareFFTParams11
    {
    }
}
