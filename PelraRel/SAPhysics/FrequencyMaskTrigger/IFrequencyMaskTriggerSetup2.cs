using PelraRel.Physics;
using PelraRel.SAPhysics.RealTimeSA;

namespace PelraRel.SAPhysics.FrequencyMaskTrigger
{
    #region interface IFrequencyMaskTriggerSetup2 Declaration
    /// <summary>
    /// Defines setup for the Frequency Mask Trigger feature.
    /// </summary>
    [PhysicsTestEditor("FrequencyMaskTriggerEditor")]
    [AutoGenerateClassFromInterface("FrequencyMaskTriggerSetup")]
    public interface IFrequencyMaskTriggerSetup2 : IFrequencyMaskTriggerSetup1
    {
        /// <summary>
        /// This gets or sets the type of Real Time FFT window.
        /// </summary>
        [RequestInitString("PelraRel.SAPhysics.RealTimeSA.FFTWindowType.Kaiser")]
        FFTWindowType FFTWindow
        {
            // The default is a Kaiser window.
            get;
            set;
        }

        /// <summary>
        /// This gets or sets the Real Time FFT Window Length.
        /// </summary>
        [RequestInitString("1024")]
        int FFTWindowLength
        {
            // The default is 1024 points.
            get;
            set;
        }
    }
    #endregion
}
