using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCTimeDomain 
{
    /// <summary>
    /// Second version of the EMC time domain parameters: IEMCTimeDomainParams1 over the IQ pair
    /// settings up to IIQPairsParams19. It adds no setting of its own, so the parameters read no
    /// key for it.
    /// </summary>
    public interface IEMCTimeDomainParams2 : IIQPairsParams19, IEMCTimeDomainParams1
    {
    }
}
