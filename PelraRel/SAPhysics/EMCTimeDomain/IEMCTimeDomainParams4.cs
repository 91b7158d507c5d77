using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCTimeDomain 
{
    #region interface IEMCTimeDomainParams4 Declaration
    
    /// <summary>Defines the interface for EMC time domain parameters.</summary>
    public interface IEMCTimeDomainParams4 : IIQPairsParams18, IEMCTimeDomainParams1
    {
        #region Public Properties
        /// <summary>Number of IQ pairs to be aquired internally.</summary>
        [RequestCategory("TimeDomain")]
        [RequestInitString("1")]
        int NumIterations 
        {
            // This combines with the IQ pair parameters inherited from IIQPairsParams18. The
            // default of 1 acquires a single pair.
            get; 
            set;
        }
        #endregion
    }
    #endregion  // interface IEMCTimeDomainParams4 declaration
}
