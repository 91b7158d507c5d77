namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams2 : IHardwareFFTParams
    {
    }
}
