namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams7.
    /// </summary>
    public interface IHardwareFFTRequest7 : IHardwareFFTRequest6, IHardwareFFTParams7
    {
    }
}
