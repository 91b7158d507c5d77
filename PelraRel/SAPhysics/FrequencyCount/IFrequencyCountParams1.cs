using PelraRel.Physics;

namespace PelraRel.SAPhysics.FrequencyCount
{
    #region interface IFrequencyCountParams1 Declaration
    /// <summary>Defines the interface for Frequency count.</summary>
    public interface IFrequencyCountParams1 : IFrequencyCountParams
    {
        /// <summary>
        /// Gets / Sets Frame Trigger sync glitch mask high.
        /// </summary>
        [RequestInitString("0")]
        double FrameTrigSyncGlitchMaskHigh
        {
            // FrameTrigSyncGlitchMaskHigh and FrameTrigSyncGlitchMaskLow both default to 0.
            get;
            set;
        }

        /// <summary>
        /// Gets / Sets Frame Trigger sync glitch mask low.
        /// </summary>
        [RequestInitString("0")]
        double FrameTrigSyncGlitchMaskLow
        {
            get;
            set;
        }

    } // interface IFrequencyCountParams1 Declaration
    #endregion  // interface IFrequencyCountParams1 Declaration
}
