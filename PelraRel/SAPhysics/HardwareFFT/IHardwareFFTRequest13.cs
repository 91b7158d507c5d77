namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams13.
    /// </summary>
    public interface IHardwareFFTRequest13 : IHardwareFFTRequest12, IHardwareFFTParams13
    {
    }
}
