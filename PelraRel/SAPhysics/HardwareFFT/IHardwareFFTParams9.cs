namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams8; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams9 : IHardwareFFTParams8
    {
    }
}
