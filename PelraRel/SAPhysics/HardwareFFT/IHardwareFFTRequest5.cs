namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams5.
    /// </summary>
    public interface IHardwareFFTRequest5 : IHardwareFFTRequest4, IHardwareFFTParams5
    {
    }
}
