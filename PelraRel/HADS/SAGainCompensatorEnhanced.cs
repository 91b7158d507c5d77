/*
 * Extends the gain compensator so the IF gain includes an ADC dither level term chosen by the
 * route's dither mode. Bind subscribes to the DitherLevel cal file, and each changed row 2 or 3 is
 * converted to dB and stored. GetIFGainInDB then adds the stored value for Normal or High dither.
 */
using System;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics;

namespace HADS
{
    public class SAGainCompensatorEnhanced : SAGainCompensator
    {
        #region Fields

        /// <summary>
        /// Both dither levels stay at 0 dB until their cal rows raise ItemChanged.
        /// </summary>
        private double m_DitherLevelFullScaleFractionInDB;
        private double m_DitherLevelHighFullScaleFractionInDB;

        #endregion

        #region Constructor

        public SAGainCompensatorEnhanced()
        {

        }

        #endregion

        #region Properties

        public virtual double DitherLevelFullScaleFractionInDB
        {
            get { return m_DitherLevelFullScaleFractionInDB; }
        }

        public virtual double DitherLevelHighFullScaleFractionInDB
        {
            get { return m_DitherLevelHighFullScaleFractionInDB; }
        }

        #endregion

        #region Methods

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("DitherLevel") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(DitherLevelRowChanged);
            }
        }

        public override double GetIFGainInDB()
        {
            // Without compensation only the reference AIF attenuation is removed. With
            // compensation the current system gain is added and the measured attenuation for the
            // route's setting, truncated to int, is subtracted. Dither modes other than Normal and
            // High add nothing.
            double ifGain = 0;

            if (m_AifSignalRoute == null)
            {
                return ifGain;
            }

            if (m_AifSignalRoute.StepGain == AifSignalRouteEnums.StepGainSelectEnum.StepGainEnabled)
            {
                ifGain += MeasuredAifStepGainValueInDB;
            }

            if (!CompensationState)
            {
                ifGain -= ReferenceAifAttenValueInDB;
            }
            else
            {
                ifGain += CurrentSystemGainInDB;
                ifGain -= GetMeasuredAifAttenValueInDB((int)m_AifSignalRoute.AifVarAttenInDB);
            }

            if (m_AifSignalRoute.AifDitherMode == ADCDitherMode.Normal)
            {
                ifGain += DitherLevelFullScaleFractionInDB;
            }
            else if (m_AifSignalRoute.AifDitherMode == ADCDitherMode.High)
            {
                ifGain += DitherLevelHighFullScaleFractionInDB;
            }

            return ifGain;
        }

        private void DitherLevelRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;

            if (index > 1)  // we only care about row 2 & 3
            {
                // Dither level is saved as ratio to LSB [0, 1]. We need to convert it to dB.
                double val = e.Value;
                // Example: 0.5 gives 20 * log10(0.5) ≈ -6.02 dB and 0 gives 0 dB; 1 gives negative
                // infinity, and values above 1 give NaN.
                val = 20 * Math.Log10(1 - val);

                switch (index)
                {
                    case 2:
                        m_DitherLevelFullScaleFractionInDB = val;
                        break;
                    case 3:
                        m_DitherLevelHighFullScaleFractionInDB = val;
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion
    }
}
