/*
 * Drives the Cube's IF bandwidth switching gain alignment by rerouting the signal path around a 50
 * MHz CW calibration signal and putting it back afterward. Bind looks up the hardware objects by
 * name before the base binding runs. saveCurrentState snapshots the settings into fields,
 * EnableCalibaratorForFastAlingment overwrites the live settings with the calibration setup, and
 * RecallCurrentState writes the snapshot back. saveCurrentState must run before the enable call,
 * or the recall restores the fields' default values.
 */
using System;

using PelraRel.Physics;
using PelraRel.SAPhysics.DSPSignal;
using PelraRel.SAPhysics.AlignData;

namespace HADS.SigAcq
{
    /// <summary>
    /// This is the driver of gain alignment for the Cube
    /// </summary>  
    public class IfBwSwitchingGainCube : IfBwSwitchingGain
    {
        /// <summary>
        /// Hardware handles filled by Bind; because the lookups use as, each is null if that name
        /// is missing or has another type.
        /// </summary>
        private SAAifSignalRoute m_AifSignalRoute;
        private FESignalRoute m_Rf;
        private Multiplier m_Multiplier;
        private AlignmentSequenceGenerator m_SequenceGenerator;
        private CalSignalsLite m_CalSignal;
        private DoubleVCOSynthesizer m_synthDoubleVCO;
        private Gain m_MechAtt;
        private ToronadoDigitalIf m_Dif;

        /// <summary>
        /// Snapshot fields written by saveCurrentState and read only by RecallCurrentState.
        /// </summary>
        private UInt32 Current_Invq;

        private double currentMachAtt;
        private double currentMulCenterFreq;

        private Boolean currentSequenceState;
        private Boolean currentCalSignalState;
        private MixFreqBandRouteSelectEnum currentMixFreqBand;
        private CalSignals.CalSignalTypes currentCalSignalType;
        private AifSignalRouteEnums.IFInputRouteSelectEnum currentInputRoute;
        private AlignmentSequenceGenerator.AlignmentSequenceTypes currentSequence;

        public IfBwSwitchingGainCube()
            : base()
        {
            //Allow for variations in cal signal amplitude when analyzing data.
            m_AmplitudeDelta = .1;
        }

        public override void Bind(HardwareManager hwMgr)
        {
            m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRoute;
            m_Rf = hwMgr.GetHardware("FESignalRoute") as FESignalRoute;
            m_Multiplier = hwMgr.GetHardware("Multiplier") as Multiplier;
            m_SequenceGenerator = hwMgr.GetHardware("SequenceGenerator") as AlignmentSequenceGenerator;
            m_CalSignal = hwMgr.GetHardware("CalSignals") as CalSignalsLite;
            m_synthDoubleVCO = hwMgr.GetHardware("Synthesizer") as DoubleVCOSynthesizer;
            m_MechAtt = hwMgr.GetHardware("MechAttenuator") as Gain;
            m_Dif = hwMgr.GetHardware("ToronadoDigitalIf") as ToronadoDigitalIf;
            base.Bind(hwMgr);
        }

        /// <summary>
        /// The IQ configuration used for the alignment acquisition does not wait for the settled
        /// trigger condition.
        /// </summary>
        public override void AdjustSettingInAcq(SacqIQConfig alignConfig)
        {
            alignConfig.TriggerConfig.UseSettled = false;
        }

        public override void saveCurrentState()
        {
            currentSequence = m_SequenceGenerator.AlignmentSequence;
            currentSequenceState = m_SequenceGenerator.EnableAlignmentSequence;
            currentMixFreqBand = m_Rf.MixFreqBandRoute;
            currentCalSignalType = m_CalSignal.CalSignalSelection;
            currentInputRoute = m_AifSignalRoute.IFInputRoute;

            // InvQ is saved so RecallCurrentState can restore it.
            Current_Invq = m_Dif.InvQ;
            // The synthesizer keeps its own snapshot, which RecallSynthesizerState restores.
            m_synthDoubleVCO.SaveSynthesizerState();

            currentCalSignalState = m_CalSignal.CalSignalState;
            currentMachAtt = m_MechAtt.CurrentValueInDB;
            currentMulCenterFreq = m_Multiplier.CurrentFreq;
        }

        public override void EnableCalibaratorForFastAlingment()
        {
            //Tune Multiplier to have 50MHz IF
            m_Multiplier.SetupCenterFrequency(50000000);
            m_Rf.MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
            //Set the cal signal to the right path feeding USB.
            //must select the CW before use it.  The engine is not right
            //treate the AIF path as what FE path is.
            m_AifSignalRoute.CalSignalSelection = CalSignals.CalSignalTypes.Cal50MHzCw;
            m_AifSignalRoute.CalSignalState = true;
            m_synthDoubleVCO.BandLock = -1;
            m_synthDoubleVCO.LOBandLock = -1;
            m_synthDoubleVCO.TGState = false;
            // The synthesizer is tuned to the same 50 MHz as the multiplier center set above.
            m_synthDoubleVCO.Tune(50000000);
            //In dc coupling mode this is the USB case.
            //need to shop the mixer.
            m_Multiplier.SetupSecondLOFreq(4000000000);
            m_AifSignalRoute.IFInputRoute = AifSignalRouteEnums.IFInputRouteSelectEnum.IF50MHzCWCal;
            //Disable alignment path.
            m_SequenceGenerator.EnableAlignmentSequence = false;
            m_AifSignalRoute.IFCalSignalLevel = AifSignalRouteEnums.IFCalSignalLevelSelectEnum.IFCalSignalHigh;
            //Set the attenuator to 10dB instead of 0dB to get rid of the ripples in the attenuator.
            m_MechAtt.CurrentValueInDB = 10.0;
        }

        public override void RecallCurrentState()
        {
            m_SequenceGenerator.AlignmentSequence = currentSequence;
            m_SequenceGenerator.EnableAlignmentSequence = currentSequenceState;            
            //Recover the Mach Attenuation
            m_MechAtt.CurrentValueInDB = currentMachAtt;

            // The cal signal state and type read from CalSignals are written back to both
            // CalSignals and the AIF route, because the enable step changed them through the AIF
            // route.
            m_CalSignal.CalSignalState = currentCalSignalState;
            m_CalSignal.CalSignalSelection = currentCalSignalType;
            m_AifSignalRoute.IFInputRoute = currentInputRoute;
            m_AifSignalRoute.CalSignalState = currentCalSignalState;
            m_AifSignalRoute.CalSignalSelection = currentCalSignalType;

            m_synthDoubleVCO.RecallSynthesizerState();

            // The saved multiplier frequency restores both the multiplier and the RF front end
            // center.
            m_Multiplier.SetupCenterFrequency(currentMulCenterFreq);
            m_Rf.SetCenterFreq(currentMulCenterFreq);
            m_Rf.MixFreqBandRoute = currentMixFreqBand;
            // The second LO comes from segment 0 of the just-recalled synthesizer state, not from
            // a saved value, so this must follow RecallSynthesizerState.
            m_Multiplier.SetupSecondLOFreq(m_synthDoubleVCO.m_SegmentsInfo[0].VariableSecondLOFreq);
            m_Dif.InvQ = Current_Invq;
        }
    }
}
