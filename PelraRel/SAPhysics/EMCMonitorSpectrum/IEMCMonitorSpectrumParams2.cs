namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.EMCTimeDomain;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Follows IEMCTimeDomainParams2 (IF gain no longer a setting of its own). It adds no setting of its own.
    /// </summary>
    public interface IEMCMonitorSpectrumParams2 : IEMCTimeDomainParams2, IEMCMonitorSpectrumParams1
    {
    }
}
