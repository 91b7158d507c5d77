namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams5; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams6 : IHardwareFFTParams5
    {
    }
}
