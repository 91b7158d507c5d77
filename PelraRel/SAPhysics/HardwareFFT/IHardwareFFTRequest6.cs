namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams6.
    /// </summary>
    public interface IHardwareFFTRequest6 : IHardwareFFTRequest5, IHardwareFFTParams6
    {
    }
}
