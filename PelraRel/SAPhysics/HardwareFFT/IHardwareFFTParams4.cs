namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams3; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams4 : IHardwareFFTParams3
    {
    }
}
