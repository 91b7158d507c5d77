/*
 * Extends the burst carrier trigger with three switch latches that route the signal to the
 * detector. It computes the front-end gain from the mechanical plus electronic attenuation and the
 * preamp that the front-end route selects. Bind repeats the base cal-file subscriptions instead of
 * calling the base method, then binds the switch latches and looks up the extra hardware. Init and
 * ResetBurstCarrierTriggerDac drive all three switches to 0, while SetBurstCarrierTriggerDac sets
 * them to 1, 1 and 0 before writing the gain DAC.
 */
namespace HADS
{
    using System;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.SAPhysics.AlignData.CalFiles;
    #region Using directives

    using System.Diagnostics;

    using PelraRel.Physics.Logging;

    #endregion

    public class SABurstCarrierTriggerLite : SABurstCarrierTrigger
    {
        #region Public Data Members

        /// <summary>
        /// Switch latches bound in Bind; Init and Reset set all of them to 0, and the set path sets
        /// them to 1, 1 and 0.
        /// </summary>
        public Latch BCTSwitchLatch;
        public Latch BCTSelect1SwitchLatch;
        public Latch BCTSelect2SwitchLatch;

        /// <summary>
        /// Looked up by name in Bind; the set path reads these whenever the gain compensator and
        /// the AIF attenuator are present, so they must resolve in that case.
        /// </summary>
        protected Gain m_MechAttenuator;
        protected Gain m_ElecAttenuator;
        protected Gain m_RFPreampGain;
        protected Gain m_UWPreampGain;
        protected FESignalRoute m_FESignalRoute;
        #endregion

        #region Private Data Members

        private SAAifSignalRouteLite m_AifSignalRoute;
        #endregion

        #region Public Constructors

        public SABurstCarrierTriggerLite()
        {
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing SABurstCarrierTrigger object");
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The base Bind is not called; its subscriptions and lookups are repeated here, so each
        /// handler is attached once per Bind.
        /// </summary>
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

            // The switch latches are bound here, and Init writes them, so Bind must precede Init.
            BCTSwitchLatch.Bind(hwMgr);
            BCTSelect1SwitchLatch.Bind(hwMgr);
            BCTSelect2SwitchLatch.Bind(hwMgr);

            m_BctGainDac = hwMgr.GetHardware("BctGainDac") as Dac8Bit;
            m_BctTriggerDac = hwMgr.GetHardware("BctTriggerDac") as Dac8Bit;

            m_AifVarAttenuator = hwMgr.GetHardware("AifVarAttenuator") as Gain;
            m_GainCompensator = hwMgr.GetHardware("GainCompensator") as GainCompensator;
            m_MechAttenuator = hwMgr.GetHardware("MechAttenuator") as Gain;
            m_ElecAttenuator = hwMgr.GetHardware("ElecAttenuator") as Gain;
            m_RFPreampGain = hwMgr.GetHardware("RFPreampGain") as Gain;
            m_UWPreampGain = hwMgr.GetHardware("UWPreampGain") as Gain;
            m_FESignalRoute = hwMgr.GetHardware("FESignalRoute") as FESignalRoute;

            m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRouteLite;
        }

        /// <summary>
        /// All three switches start at 0, the same state that Reset leaves them in.
        /// </summary>
        public override void Init()
        {
            // Should not set gain curve dac yet since attenuator value is unkown at init time.
            m_sync = true;
            BCTSwitchLatch.Set(0, false);

            BCTSelect1SwitchLatch.Set(0, false);
            BCTSelect2SwitchLatch.Set(0, false);
            m_sync = false;

        }

        public override void SetBurstCarrierTriggerDac(double level)
        {
            // Convert level(dbm) to dac & set it
            if (m_BctGainDac != null)
            {
                // Connect to the Burst Carrier Trigger attenuator and select the Aif output to diode detector mode
                BCTSwitchLatch.Set(1, false);

                //To calculate BCT signal level correctly, we must take gain of either RFPreamp or UWPreamp 
                //Whichever FE path is active.
                BCTSelect1SwitchLatch.Set(1, false);
                // The switches are driven only when the gain DAC exists, and always before the DAC
                // value is written below.
                BCTSelect2SwitchLatch.Set(0, false);
            }

            if (m_BctGainDac != null)
            {
                double dBm = 0.0;  // wouldn't want to opt in a random default
                if ((m_GainCompensator != null) && (m_AifVarAttenuator != null))
                {
                    double feGain;
                    // Only RFBand0 uses the RF preamp gain; every other route takes the UW preamp
                    // gain.
                    if (m_FESignalRoute.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
                    {
                        // Mechanical and electronic attenuation are summed and truncated to whole
                        // dB before the measured lookup, so 10 dB plus 0.5 dB looks up 10.
                        feGain = m_GainCompensator.ReferenceMechAttenValueInDB
                            - m_GainCompensator.GetMeasuredMechAttenValueInDB((int)(m_MechAttenuator.CurrentValueInDB + m_ElecAttenuator.CurrentValueInDB))
                            + m_RFPreampGain.CurrentValueInDB;
                    }
                    else
                    {
                        feGain = m_GainCompensator.ReferenceMechAttenValueInDB
                            - m_GainCompensator.GetMeasuredMechAttenValueInDB((int)(m_MechAttenuator.CurrentValueInDB + m_ElecAttenuator.CurrentValueInDB))
                            + m_UWPreampGain.CurrentValueInDB;
                    }
                    feGain -= m_GainCompensator.ExternalAttenInDB; // should be zeroed anyway, but recal, may not be...just reverses the measurement, in either case.
                    double attenuation = m_GainCompensator.GetMeasuredAifAttenValueInDB((int)m_AifVarAttenuator.CurrentValueInDB);
                    // The AIF term is the measured attenuation less 7 dB. Example: level -20,
                    // feGain 0, factor 0, flatness 0 and attenuation 10 give -23, then -23.8 after
                    // the compensation below.
                    dBm = level + feGain - m_gainCurveFactor - m_GainCompensator.CurrentFlatnessLossInDB
                                - (attenuation - 7.0) + 0;
                    double bctCompensation = 0.8; // Match offsets between software and FPGA triggerlevel to assure order by trigger level
                    dBm -= bctCompensation;
                }
                // Without both the compensator and the AIF attenuator, dBm stays 0 and the DAC
                // gets round(Kg1).
                m_BctGainDac.CurrentDacValue = (int)Math.Round(m_gainCurveKg1 + m_gainCurveKg2 * dBm + m_gainCurveKg3 * dBm * dBm);
            }
        }

        public override void ResetBurstCarrierTriggerDac()
        {
            if (m_BctGainDac != null)
            {
                // The DAC is parked at its minimum before the switches are set back to 0, the
                // reverse of the order used in the set path.
                m_BctGainDac.CurrentDacValue = m_BctGainDac.MinDacValue;
                BCTSwitchLatch.Set(0, false);
                BCTSelect1SwitchLatch.Set(0, false);
                BCTSelect2SwitchLatch.Set(0, false);
            }
        }

        #endregion
    }

}
