namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams14.
    /// </summary>
    public interface IHardwareFFTRequest14 : IHardwareFFTRequest13, IHardwareFFTParams14
    {
    }
}
