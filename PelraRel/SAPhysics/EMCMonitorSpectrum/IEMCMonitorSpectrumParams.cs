namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.EMCTimeDomain;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// First step of the EMC monitor spectrum parameters: the IQ pair settings of IIQPairsParams.
    /// </summary>
    public interface IEMCMonitorSpectrumParams : IIQPairsParams
    {
    }
}
