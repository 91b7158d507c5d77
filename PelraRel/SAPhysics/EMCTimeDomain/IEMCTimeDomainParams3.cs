using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCTimeDomain 
{
    /// <summary>
    /// Third version of the EMC time domain parameters: IEMCTimeDomainParams2 over the IQ pair
    /// settings up to IIQPairsParams27. Like IEMCTimeDomainParams2 it adds no setting of its own.
    /// </summary>
    public interface IEMCTimeDomainParams3 : IIQPairsParams27, IEMCTimeDomainParams2
    {
    }
}
