using PelraRel.Physics;

namespace PelraRel.SAPhysics.FrequencyCount
{
	/// <summary>
	/// Summary description for IFrequencyCountParams3.
	/// </summary>
    public interface IFrequencyCountParams3 : IFrequencyCountParams2
    {
        /// <summary>
        /// Gets/Sets the type of external reference lock bandwidth.
        /// </summary>
        [RequestInitString("ExternalReferenceLockBWType.Narrow")]
        ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            // The default is Narrow.
            get;
            set;
        }
    }
}
