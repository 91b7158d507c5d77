namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams9.
    /// </summary>
    public interface IHardwareFFTRequest9 : IHardwareFFTRequest8, IHardwareFFTParams9
    {
    }
}
