namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams7; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams8 : IHardwareFFTParams7
    {
    }
}
