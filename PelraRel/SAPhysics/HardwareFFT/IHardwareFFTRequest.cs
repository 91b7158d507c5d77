namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// What a hardware FFT request offers its client: the request itself, the parameters and the hardware FFT events.
    /// </summary>
    public interface IHardwareFFTRequest : IPhysicsRequest, IHardwareFFTParams, IHardwareFFTEvents
    {
    }
}
