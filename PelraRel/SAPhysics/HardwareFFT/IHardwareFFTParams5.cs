namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IHardwareFFTParams4; it adds no setting.
    /// </summary>
    public interface IHardwareFFTParams5 : IHardwareFFTParams4
    {
    }
}
