namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams6; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams7 : IHardwareFFTParams6
    {
    }
}
