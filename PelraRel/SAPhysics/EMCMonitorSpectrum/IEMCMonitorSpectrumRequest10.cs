namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.EMCTimeDomain;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// What an EMC monitor spectrum request offers its client: the request itself, every parameter up to IEMCMonitorSpectrumParams10 and the monitor spectrum events.
    /// </summary>
    public interface IEMCMonitorSpectrumRequest10 : IPhysicsRequest, IEMCMonitorSpectrumParams10, IEMCMonitorSpectrumEvents
    {
    }
}
