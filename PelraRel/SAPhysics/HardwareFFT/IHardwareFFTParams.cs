namespace PelraRel.SAPhysics.HardwareFFT
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Hardware FFT parameters: the IQ pair settings. The hardware FFT adds no setting of its own in any version; each version only marks a step of the IQ pair settings it was built with, and the parameters read no key for it.
    /// </summary>
    public interface IHardwareFFTParams : IIQPairsParams
    {
    }
}
