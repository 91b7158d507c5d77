namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams2.
    /// </summary>
    public interface IHardwareFFTRequest2 : IHardwareFFTRequest, IHardwareFFTParams2
    {
    }
}
