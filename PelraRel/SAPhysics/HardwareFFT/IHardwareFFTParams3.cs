namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams2; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams3 : IHardwareFFTParams2
    {
    }
}
