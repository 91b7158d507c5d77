/*
 * Measures the switching gain only on the start segment and adds front-end steps around the base
 * measurement. Its calibrator setup puts the front end in RFBand0 with the fast-align calibrator,
 * routes LO filter 0, zeroes the AIF attenuator, and tunes the synthesizer to 50 MHz and the
 * second LO to 4 GHz. saveCurrentState and RecallCurrentState capture and restore the switch,
 * band, preamp, attenuator, LO filter and synthesizer settings around that. Its acquisitions do
 * not wait for the settled trigger condition.
 */
using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.DSPSignal;
using HADS.AifSignalRouteEnums;

namespace HADS.SigAcq
{
    public class ResBwSwitchingGainEconUW : ResBwSwitchingGain
    {
        private RFCalInputSwitch m_RFCalInputSwitch;
        private EconomyUWaveSAFrontEndRev1 m_FrontEnd;
        private CalSignalsLite m_CalSignal;
        private DoubleVCOSynthesizer m_synth;
        private Gain m_MechAtt;
        private double currentMachAtt;
        private LOFilterOnFrontEnd m_LOFilterOnFrontEnd;
        private SecondLO m_SecondLO;
        private Gain m_AifVarAttenuator;

        private int currentSegIndex;
        private double currentAifVarAtt;

        /// <summary>
        /// Placeholders until saveCurrentState reads the hardware.
        /// </summary>
        private BasicSwitch.PositionEnum currentRfinput =BasicSwitch.PositionEnum.Opened;
        private MixFreqBandRouteSelectEnum currentMixFreqBand = MixFreqBandRouteSelectEnum.RFBand0;
        private FESignalRoute.PreampRouteSelectEnum currentPreampRount = FESignalRoute.PreampRouteSelectEnum.RFPreampOnly;
        public ResBwSwitchingGainEconUW():base()
        {
            // Only the start segment measures; other segments get the cached delta.
            nedFirSegCheck = true;
        }

        /// <summary>
        /// Resolves the extra parts by name before the base binds its own; an absent part becomes
        /// null, and only m_SecondLO is checked for null later.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            m_RFCalInputSwitch = (hwMgr.GetHardware("RFCalInputSwitch")as RFCalInputSwitch);
            m_FrontEnd = (hwMgr.GetHardware("FrontEnd")as EconomyUWaveSAFrontEndRev1);
            m_CalSignal = (hwMgr.GetHardware("CalSignals")as CalSignalsLite);
            m_synth = (hwMgr.GetHardware("Synthesizer") as DoubleVCOSynthesizer);
            m_MechAtt = (hwMgr.GetHardware("MechAttenuator") as Gain);
            m_LOFilterOnFrontEnd = (hwMgr.GetHardware("LOFilterOnFrontEnd") as LOFilterOnFrontEnd);
            m_SecondLO = (hwMgr.GetHardware("SecondLO") as SecondLO);
            m_AifVarAttenuator = (hwMgr.GetHardware("AifVarAttenuator") as Gain);
            base.Bind(hwMgr);
        }

        /// <summary>
        /// Behaves the same as the base overload, so the internal sweep is disabled during
        /// measurement.
        /// </summary>
        public override double getGainError(AbortHandler abortHandler)
        {
            return base.getGainError(abortHandler);
        }

        public override void EnableCalibaratorForFastAlingment()
        {
            m_FrontEnd.MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
            m_FrontEnd.EnableCalibratorForFastAlign();
            m_LOFilterOnFrontEnd.RouteLOFilter(0);
            m_AifVarAttenuator.CurrentValueInDB = 0.0;
            m_synth.BandLock = -1;
            m_synth.LOBandLock = -1;
            m_synth.TGState = false;
            // Tunes to 50 MHz and, when present, sets the second LO to 4 GHz, then waits 2 ms
            // before returning.
            m_synth.Tune(50e6);
            if (m_SecondLO != null)
            {
                double freq = 4e9;
                m_SecondLO.SetupSecondLOFreq(freq);
            }
            SystemTimer.Tarry(2e-3);
        }
        /// <summary>
        /// Called before any routing change, so these are the user values.
        /// </summary>
        public override void saveCurrentState()
        {
            //saving front end state
            currentRfinput = m_RFCalInputSwitch.SwitchPosition;
            currentMixFreqBand = m_FrontEnd.MixFreqBandRoute;
            currentSegIndex = m_LOFilterOnFrontEnd.CurrentSegIndex;
            currentPreampRount = m_FrontEnd.PreampRoute;
            currentMachAtt = m_MechAtt.CurrentValueInDB;
            currentAifVarAtt = m_AifVarAttenuator.CurrentValueInDB;

            //saving synthersizer state
            m_synth.SaveSynthesizerState();
        }

        public override void RecallCurrentState()
        {
            // The calibrator is disabled before the input switch and the routes are restored.
            m_FrontEnd.DisableCalibratorForFastAlign();
            m_RFCalInputSwitch.SwitchPosition = currentRfinput;
            m_FrontEnd.MixFreqBandRoute = currentMixFreqBand;
            m_LOFilterOnFrontEnd.RouteLOFilter(currentSegIndex);
            m_FrontEnd.PreampRoute = currentPreampRount;
            m_MechAtt.CurrentValueInDB = currentMachAtt;
            m_AifVarAttenuator.CurrentValueInDB = currentAifVarAtt;
            //Recall synthersizer state
            m_synth.RecallSynthesizerState();
            if (m_SecondLO != null)
            {
                 // The second LO takes the variable frequency of synthesizer segment 0 once the
                 // synthesizer state has been recalled.
                 m_SecondLO.SetupSecondLOFreq(m_synth.m_SegmentsInfo[0].VariableSecondLOFreq);
            }
            SystemTimer.Tarry(2e-3);
            
        }

        /// <summary>
        /// Applied on top of the base config, so this variant's acquisitions do not wait for the
        /// settled condition.
        /// </summary>
        public override void AdjustSettingInAcq(SacqBucketConfig alignConfig)
        {
            alignConfig.TriggerConfig.UseSettled = false;
        }
    }
}
