namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams15.
    /// </summary>
    public interface IHardwareFFTRequest15 : IHardwareFFTRequest14, IHardwareFFTParams15
    {
    }
}
