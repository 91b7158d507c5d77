
using PelraRel.SAPhysics.DSPSignal;
using PelraRel.Physics.Logging;


namespace HADS.SigAcq
{
	/// <summary>
	/// SA specific subclass of SacqGenerator that instantiates
	/// a ADCSignal
    /// Abstract class to interface code blind to actual receivre
    /// Prepares a data generator to be used in acquisition.
	/// </summary>
	public  abstract class SacqAdcGenerator: SacqGenerator
    {
        public SacqAdcGenerator()
        {
        }

        #region Support for actual transport overrides

        /// <summary>
        /// Default does nothing and reports 0; receivers with their own transfer override it.
        /// </summary>
        public virtual int SetupDmaOnly(int offset)
        {
            return 0;
        }

        public virtual bool PerformDma()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Calculate the scaling factor to be used to interpret the signal
        /// in real terms
        /// </summary>
        /// <param name="externalScaling">Gain of the external scale factor</param>
        /// <returns></returns>
        public virtual double DeriveScaling(double externalScaling)
        {
            // Default scaling is 0.0, so subclasses that use scaling must override it.
            return 0.0;
        }

        /// <summary>
        /// Calculates ADC Scaling factor to be used to interprect the signal in real terms
        /// Used by Swept receiver only.
        /// </summary>
        /// <param name="sigPathGain">Gain to be applied due to calibration configuration</param>
        /// <returns></returns>
        public virtual double DeriveADCScaling(double sigPathGain)
        {
            // Default ADC scaling is 1.0, which leaves samples unscaled.
            return 1.0;
        }
    }
}
