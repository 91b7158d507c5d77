namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams13; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams14 : IHardwareFFTParams13
    {
    }
}
