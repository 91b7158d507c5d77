namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams10.
    /// </summary>
    public interface IHardwareFFTRequest10 : IHardwareFFTRequest9, IHardwareFFTParams10
    {
    }
}
