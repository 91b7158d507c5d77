namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams8.
    /// </summary>
    public interface IHardwareFFTRequest8 : IHardwareFFTRequest7, IHardwareFFTParams8
    {
    }
}
