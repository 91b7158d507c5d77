namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A hardware FFT request with every parameter up to IHardwareFFTParams3.
    /// </summary>
    public interface IHardwareFFTRequest3 : IHardwareFFTRequest2, IHardwareFFTParams3
    {
    }
}
