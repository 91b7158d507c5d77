namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.EMCTimeDomain;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the EMC time domain settings (IEMCTimeDomainParams1) to the monitor spectrum parameters. It adds no setting of its own, so the parameters read no key for it.
    /// </summary>
    public interface IEMCMonitorSpectrumParams1 : IIQPairsParams17, IEMCTimeDomainParams1, IEMCMonitorSpectrumParams
    {
    }
}
