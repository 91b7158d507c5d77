/*
 * Sets the burst carrier trigger gain DAC from a requested trigger level using a quadratic curve.
 * The curve coefficients, an offset factor and a default trigger DAC value arrive through change
 * events from three cal files. Bind subscribes to those files and looks up the DACs, the AIF
 * attenuator and the gain compensator by name. The handlers only store values, so new coefficients
 * take effect on the next SetBurstCarrierTriggerDac call; the exception is the trigger default,
 * which is written straight to its DAC. Init writes no hardware.
 */
using System;

namespace HADS
{
    using System;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.SAPhysics.AlignData.CalFiles;
    #region Using directives

    using System.Diagnostics;

    using PelraRel.Physics.Logging;

    #endregion

    public class SABurstCarrierTrigger : LogicalMeasHW
    {
        #region Public Data Members

        /// <summary>
        /// Filled by as-casts in Bind, so each is null when the looked-up object is not of the cast
        /// type; the set and handler methods check for null before use.
        /// </summary>
        public Dac8Bit m_BctGainDac;
        public Dac8Bit m_BctTriggerDac;
        public Gain m_AifVarAttenuator;
        public GainCompensator m_GainCompensator;
        /// <summary>
        /// Coefficients of the level-to-DAC curve Kg1 + Kg2·dBm + Kg3·dBm²; all stay zero until the
        /// curve cal file reports them.
        /// </summary>
        public double m_gainCurveKg1 = 0.0;
        public double m_gainCurveKg2 = 0.0;
        public double m_gainCurveKg3 = 0.0;
        /// <summary>
        /// Offset subtracted from the level, taken from item 4 of the gain-offset cal file.
        /// </summary>
        public double m_gainCurveFactor = 0.0;

        #endregion

        #region Public Constructors

        public SABurstCarrierTrigger()
        {
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing SABurstCarrierTrigger object");
        }
        #endregion

        #region Public Methods

        public override void Bind(HardwareManager hwMgr)
        {
            BasicCalFile cf_BurstCarrierTriggerManualGainOffset = AlignDataFactory.Instance.GetCalFile("BurstCarrierTriggerManualGainOffset") as BasicCalFile;
            if (cf_BurstCarrierTriggerManualGainOffset != null)
            {
                cf_BurstCarrierTriggerManualGainOffset.ItemChanged += this.BurstCarrierTriggerManualGainOffsetRowChanged;
            }

            BasicCalFile cf_BurstCarrierTriggerManualGainCurve = AlignDataFactory.Instance.GetCalFile("BurstCarrierTriggerManualGainCurve") as BasicCalFile;
            if (cf_BurstCarrierTriggerManualGainCurve != null)
            {
                cf_BurstCarrierTriggerManualGainCurve.ItemChanged += this.BurstCarrierTriggerManualGainCurveRowChanged;
            }

            BasicCalFile cf_BurstCarrierTriggerDefaults = AlignDataFactory.Instance.GetCalFile("BurstCarrierTriggerDefaults") as BasicCalFile;
            if (cf_BurstCarrierTriggerDefaults != null)
            {
                cf_BurstCarrierTriggerDefaults.ItemChanged += this.BurstCarrierTriggerDefaultsRowChanged;
            }



            m_BctGainDac = hwMgr.GetHardware("BctGainDac") as Dac8Bit;
            m_BctTriggerDac = hwMgr.GetHardware("BctTriggerDac") as Dac8Bit;

            m_AifVarAttenuator = hwMgr.GetHardware("AifVarAttenuator") as Gain;
            m_GainCompensator = hwMgr.GetHardware("GainCompensator") as GainCompensator;

        }

        public override void Init()
        {
            // Should not set gain curve dac yet since attenuator value is unkown at init time.
            m_sync = true;
            m_sync = false;

        }

        public virtual void SetBurstCarrierTriggerDac(double level)
        {
            // Convert level(dbm) to dac & set it
            if (m_BctGainDac  != null)
            {
                double dBm = 0;
                // Without both the compensator and the attenuator, dBm stays 0 and the DAC gets
                // round(Kg1).
                if ((m_GainCompensator != null) && (m_AifVarAttenuator != null))
                {
                    double gain = m_GainCompensator.CurrentSystemGainInDB;
                    double feGain =  m_GainCompensator.GetFEGainInDB();
                    feGain += m_GainCompensator.GetNominalInputPortGainInDB();
                    // The attenuator reading is truncated to whole dB before the
                    // measured-attenuation lookup, so 10.5 dB looks up 10.
                    double attenuation = m_GainCompensator.GetMeasuredAifAttenValueInDB((int)m_AifVarAttenuator.CurrentValueInDB);
                    dBm = level + feGain + gain - m_gainCurveFactor - m_GainCompensator.CurrentFlatnessLossInDB
                                - attenuation + m_GainCompensator.ReferenceAifAttenValueInDB;
                    dBm -= 3.0;  // Lower burst carrier trigger level declared.
                }
                // Example: Kg1 = 100, Kg2 = 2, Kg3 = 0 and dBm = -10 give round(80) = 80.
                m_BctGainDac.CurrentDacValue = (int)Math.Round(m_gainCurveKg1 + m_gainCurveKg2 * dBm + m_gainCurveKg3 * dBm * dBm);
            }
        }

        public virtual void ResetBurstCarrierTriggerDac()
        {
            if (m_BctGainDac != null)
            {
                // Reset parks the gain DAC at its minimum value.
                m_BctGainDac.CurrentDacValue = m_BctGainDac.MinDacValue;
            }
        }

       public void BurstCarrierTriggerManualGainOffsetRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            switch (index)
            {
                // Only item 4 of this file is used; every other index is ignored.
                case 4:
                    m_gainCurveFactor = e.Value;
                    break;
                default:
                    break;
            }
        }

        public void BurstCarrierTriggerManualGainCurveRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            // Index 0 and negative indices are ignored; indices 1 to 3 set the three coefficients
            // in order, and higher ones are ignored.
            if (index <= 0)
            {
                return;
            }
            else
            {
                double value = e.Value;
                switch (index)
                {
                    case 1:
                        m_gainCurveKg1 = value;
                        break;
                    case 2:
                        m_gainCurveKg2 = value;
                        break;
                    case 3:
                        m_gainCurveKg3 = value;
                        break;
                    default:
                        break;
                }
            }
        }

        public void BurstCarrierTriggerDefaultsRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            switch (index)
            {
                case 1:
                    if (m_BctTriggerDac != null)
                    {
                        // Item 1 is written straight to the trigger DAC, truncated to an integer.
                        m_BctTriggerDac.CurrentDacValue = ((int)e.Value);
                    }
                    break;
                default:
                    break;
            }

        }
        #endregion
    }

}
