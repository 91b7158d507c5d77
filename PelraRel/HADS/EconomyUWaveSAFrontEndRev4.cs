/*
 * Routes calibrator signals for this front end by overriding two calibrator-enable methods and
 * adding an integer switch property. Each enable path first stores the current preamp gain latch
 * value in EATT_PA_CAL_ChannelValue, then sets a calibrator signal selection and sets the latch
 * for calibration to 7.
 */
namespace HADS
{
	using PelraRel.SAPhysics.AlignData.CalFiles;
	using System.Numerics;

    /// <summary>
    /// Specifies the Economy USB front end signal routing
    /// </summary>
    public class EconomyUWaveSAFrontEndRev4 : EconomyUWaveSAFrontEndRev3
    {
        #region Constructor...
        /// <summary>
        /// Constructor
        /// </summary>
        public EconomyUWaveSAFrontEndRev4()
        {
        }
        #endregion

        #region EconomyUWaveSAFrontEndRev4 specific Properties...

        public virtual int EnableComb22PtMHz
        {
            get { return m_RFPreampGain1.GetLatchValue(); }
            set
            {
                // Only exactly 1 enables the calibrator; any other value, such as 0, 2 or -1,
                // takes the disable path.
                if (value == 1)
                    EnableCalibratorForAifFlatnessPhase();
                else
                    DisableCalibratorForAifFlatnessPhase();
            }
        }

        public override void EnableCalibratorForFastAlign()
        {
            // This must run before the latch is set to 7, or the earlier latch value would be
            // overwritten and lost.
            EATT_PA_CAL_ChannelValue = m_RFPreampGain1.GetLatchValue();
            // Selection 3 is used for fast align and 0 for AIF flatness and phase; the latch step
            // is the same in both.
            m_PSSel50MHzOr22P5MHz.CalSignalSelect50MHz_22P5MHz = 3;
            m_RFPreampGain1.SetLatchValueForEATT_CAL(7);
        }

        public override void EnableCalibratorForAifFlatnessPhase()
        {
            EATT_PA_CAL_ChannelValue = m_RFPreampGain1.GetLatchValue();
            m_PSSel50MHzOr22P5MHz.CalSignalSelect50MHz_22P5MHz = 0;
            m_RFPreampGain1.SetLatchValueForEATT_CAL(7);
        }

        #endregion
	}
}
