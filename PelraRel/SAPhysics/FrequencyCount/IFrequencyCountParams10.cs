using PelraRel.Physics;
using PelraRel.Physics.DataSource;
using PelraRel.SAPhysics.ExternalMixing;

namespace PelraRel.SAPhysics.FrequencyCount
{
    #region interface IFrequencyCountParams10 Declaration
    /// <summary>Defines the interface for frequency count. Adds UseRFPreselector to this measurement.</summary>
    public interface IFrequencyCountParams10 : IFrequencyCountParams9, IFrequencyCountParams5
    {
        /// <summary>Gets / Sets the use rf preselector.</summary>
        [RequestInitString("false")]
        [RequestCategory("RF Preselector")]
        bool UseRFPreselector
        {
            // This is separate from UsePreselector, which IFrequencyCountParams10 also inherits
            // through IFrequencyCountParams5. UsePreselector defaults to true, while this defaults
            // to false.
            get;
            set;
        }
    } // interface IFrequencyCountParams10 Declaration
    #endregion // interface IFrequencyCountParams10 Declaration
}
