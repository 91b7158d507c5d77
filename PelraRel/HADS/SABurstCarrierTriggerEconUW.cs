namespace HADS
{
    using System;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.SAPhysics.AlignData.CalFiles;
    #region Using directives

    using System.Diagnostics;

    using PelraRel.Physics.Logging;

    #endregion

    /// <summary>
    /// Variant that also drives the BCTStepGain latch and subtracts a further offset error term.
    /// Bind leaves the other latches and hardware to the base Bind.
    /// </summary>
    public class SABurstCarrierTriggerEconUW : SABurstCarrierTriggerLite
    {
        #region Public Data Members

        public Latch BCTStepGain;
        public double m_GainOffsetErr;
        #endregion

        #region Public Constructors

        public SABurstCarrierTriggerEconUW()
        {
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing SABurstCarrierTrigger object");
        }
        #endregion

        #region Public Methods

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            BCTStepGain.Bind(hwMgr);
        }

        public override void Init()
        {
            // Should not set gain curve dac yet since attenuator value is unkown at init time.
            m_sync = true;
            BCTSwitchLatch.Set(0, false);
            BCTSelect1SwitchLatch.Set(0, false);
            BCTSelect2SwitchLatch.Set(0, false);
            // The step gain latch is cleared along with the switch latches, so every BCT latch
            // starts at 0.
            BCTStepGain.Set(0, false);
            m_sync = false;

        }

        public override void SetBurstCarrierTriggerDac(double level)
        {
            double dBm = 0.0;  // wouldn't want to opt in a random default
            // Convert level(dbm) to dac & set it
            if (m_BctGainDac != null)
            {
                // Connect to the Burst Carrier Trigger attenuator and select the IF Gain setting to diode detector mode
                BCTSwitchLatch.Set(1, false);
                BCTSelect1SwitchLatch.Set(1, false);
                BCTSelect2SwitchLatch.Set(0, false);
                // The switch latches are set before this check, so the route changes even when the
                // DAC falls back to Kg1 alone.
                if ((m_GainCompensator != null) && (m_AifVarAttenuator != null))
                {
                    double myFEAmpGain;
                    // Unlike the Lite class, UWBand1 uses the RF preamp gain here. Only the
                    // remaining routes use the UW preamp.
                    if ((m_FESignalRoute.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0) ||
                        (m_FESignalRoute.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand1))
                        myFEAmpGain = m_RFPreampGain.CurrentValueInDB;
                    else // or UWMinusBand1 or UWBand2 or UWMinusBand2
                        myFEAmpGain = m_UWPreampGain.CurrentValueInDB;
                    // Only the mechanical attenuator setting is looked up here, without the
                    // electronic attenuator added.
                    double feGain = 
                        m_GainCompensator.ReferenceMechAttenValueInDB - 
                        m_GainCompensator.GetMeasuredMechAttenValueInDB((int)m_MechAttenuator.CurrentValueInDB) +
                        myFEAmpGain;
                        feGain -= m_GainCompensator.ExternalAttenInDB; // should be zeroed anyway, but recal, may not be...just reverses the measurement, in either case.

                    double attenuation = m_GainCompensator.GetMeasuredAifAttenValueInDB((int)m_AifVarAttenuator.CurrentValueInDB);
                    dBm = level + feGain - m_gainCurveFactor - m_GainCompensator.CurrentFlatnessLossInDB
                                - (attenuation - 7.0) + 0;
                    double bctCompensation = 0.8; // Match offsets between software and FPGA triggerlevel to assure order by trigger level
                    dBm -= bctCompensation;
                    // Applied after the 0.8 dB compensation. Both lower the gain-curve input, so a
                    // 1 dB offset error lowers it by a further 1 dB.
                    dBm -= m_GainOffsetErr; // calibrate discrepancy between model and measured BCT level accuracy in BUrstCarrierTrigger Offset cal file
                }
                m_BctGainDac.CurrentDacValue = (int)Math.Round(m_gainCurveKg1 + m_gainCurveKg2 * dBm + m_gainCurveKg3 * dBm * dBm);
            }
        }

        public override void ResetBurstCarrierTriggerDac()
        {
            if (m_BctGainDac != null)
            {
                m_BctGainDac.CurrentDacValue = m_BctGainDac.MinDacValue;
                // BCTStepGain is left as it is; only Init clears it.
                BCTSwitchLatch.Set(0, false);
                BCTSelect1SwitchLatch.Set(0, false);
                BCTSelect2SwitchLatch.Set(0, false);
            }
        }

        #endregion
    }

}
