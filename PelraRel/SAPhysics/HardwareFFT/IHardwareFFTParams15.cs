namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Newest version of the hardware FFT parameters: every IQ pair setting up to IIQPairsParams27.
    /// </summary>
    public interface IHardwareFFTParams15 : IHardwareFFTParams14, IIQPairsParams27
    {
    }
}
