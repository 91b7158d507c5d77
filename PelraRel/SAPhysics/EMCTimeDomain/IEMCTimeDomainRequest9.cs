using PelraRel.Physics;

namespace PelraRel.SAPhysics.EMCTimeDomain 
{
    /// <summary>
    /// What an EMC time domain request offers its client: the request itself, every parameter up
    /// to IEMCTimeDomainParams9 and the EMC time domain events.
    /// </summary>
    public interface IEMCTimeDomainRequest9 : IPhysicsRequest, IEMCTimeDomainParams9, IEMCTimeDomainEvents
    {
    }
}
