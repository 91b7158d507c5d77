namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams12.
    /// </summary>
    public interface IHardwareFFTRequest12 : IHardwareFFTRequest11, IHardwareFFTParams12
    {
    }
}
