namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams11.
    /// </summary>
    public interface IHardwareFFTRequest11 : IHardwareFFTRequest10, IHardwareFFTParams11
    {
    }
}
