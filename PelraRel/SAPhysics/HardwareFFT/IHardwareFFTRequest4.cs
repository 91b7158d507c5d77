namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams4.
    /// </summary>
    public interface IHardwareFFTRequest4 : IHardwareFFTRequest3, IHardwareFFTParams4
    {
    }
}
