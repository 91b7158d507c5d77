using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCTimeDomain 
{
    /// <summary>
    /// Newest version of the EMC time domain parameters: IEMCTimeDomainParams4 over the IQ pair
    /// settings up to IIQPairsParams27. It adds no setting of its own, so the parameters read no
    /// key for it.
    /// </summary>
    public interface IEMCTimeDomainParams9 : IIQPairsParams27, IEMCTimeDomainParams4
    {
    }
}
