namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.EMCTimeDomain;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Newest version: IEMCMonitorSpectrumParams4 over IEMCTimeDomainParams9, which brings the IQ pair settings up to IIQPairsParams27 (external comb calibration corrections). It adds no setting of its own.
    /// </summary>
    public interface IEMCMonitorSpectrumParams10 : IEMCTimeDomainParams9, IEMCMonitorSpectrumParams4
    {
    }
}
