/*
 * Overrides the switching-gain hooks for a hardware set built around a double-VCO synthesizer and
 * a separate multiplier. Bind looks up each device by name, and the remaining overrides act on
 * those cached references. EnableCalibaratorForFastAlingment retunes the synthesizer, multiplier
 * and AIF route to a 50 MHz CW calibration signal. saveCurrentState and RecallCurrentState
 * snapshot and restore the settings it changes. Recall writes back whatever the last save
 * captured, or the field initializers if no save has happened yet.
 */
using PelraRel.Physics;

namespace HADS.SigAcq
{
	public class ResBwSwitchingGainCube : ResBwSwitchingGain
    {
        SAAifSignalRoute m_AifSignalRoute;
		DoubleVCOSynthesizer m_synthDoubleVCO;
        FESignalRoute m_Rf;
        Multiplier m_Multiplier;
        GenovaFrequencyReference m_FrequencyReference;
		AlignmentSequenceGenerator m_SequenceGenerator;
        Gain m_MechAttenuator;
        public Latch ml_DdcEnableLatch;
        private bool currentSequenceState;
        private AlignmentSequenceGenerator.AlignmentSequenceTypes currentSequence;
     
		public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
			// Each lookup uses "as", so a device registered under this name with a different type
			// leaves the field null, and the first later use throws NullReferenceException.
			m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRoute;
            m_Rf = hwMgr.GetHardware("FESignalRoute") as FESignalRoute;
            m_Multiplier = hwMgr.GetHardware("Multiplier") as Multiplier;
            m_synthDoubleVCO = hwMgr.GetHardware("Synthesizer") as DoubleVCOSynthesizer;
            m_FrequencyReference = hwMgr.GetHardware("FrequencyReference") as GenovaFrequencyReference;
            m_MechAttenuator = hwMgr.GetHardware("MechAttenuator") as Gain;
			m_SequenceGenerator = hwMgr.GetHardware("SequenceGenerator") as AlignmentSequenceGenerator;
            // The latch is a public field that is not created here, so it must be assigned before
            // Bind runs.
            ml_DdcEnableLatch.Bind(hwMgr);
        }
		public override void SetDdcEnableLatch()
        {
            ml_DdcEnableLatch.Set((byte)0, false);
        }

		public override void SetAifSignalRoute()
        {
			m_AifSignalRoute.AifDitherMode = ADCDitherMode.Off;
			m_AifSignalRoute.AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandDemod;
			m_AifSignalRoute.StepGain = AifSignalRouteEnums.StepGainSelectEnum.StepGainDisabled;
			m_AifSignalRoute.AifVarAttenInDB = 17.0;
            System.Threading.Thread.Sleep(5);
            m_MechAttenuator.CurrentValueInDB = 10.0;
        }

		public override int GetCompLeadDelay()
        {
            return 3276;
        }

		public override void EnableCalibaratorForFastAlingment()
        {
            m_Multiplier.SetupCenterFrequency(50.0E+6);
			m_Rf.MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;

            m_AifSignalRoute.CalSignalSelection = CalSignals.CalSignalTypes.Cal50MHzCw;
            m_AifSignalRoute.CalSignalState = true;

            // This is the same band-lock override and retune that the Lite variant uses for its
            // 22.5 MHz comb, aimed here at 50 MHz.
            m_synthDoubleVCO.BandLock = -1;
            m_synthDoubleVCO.LOBandLock = -1;
            m_synthDoubleVCO.TGState = false;
            m_synthDoubleVCO.Tune(50.0E+6);

            m_FrequencyReference.Set225MCal(false);

            // The second LO frequency is not captured by saveCurrentState, so RecallCurrentState
            // rebuilds it from the synthesizer's segment data instead of a saved value.
            m_Multiplier.SetupSecondLOFreq(4.0E+9);
			m_AifSignalRoute.IFInputRoute = AifSignalRouteEnums.IFInputRouteSelectEnum.IF50MHzCWCal;
			m_SequenceGenerator.EnableAlignmentSequence = false;
			m_AifSignalRoute.IFCalSignalLevel = AifSignalRouteEnums.IFCalSignalLevelSelectEnum.IFCalSignalHigh;
        }


        /// <summary>
        /// These fields hold the snapshot taken by saveCurrentState, and only RecallCurrentState
        /// reads them.
        /// </summary>
        private double currentMechAtt = 0.0;
        private double currentMulCenterFreq = 0.0;
        private MixFreqBandRouteSelectEnum currentRFBand = MixFreqBandRouteSelectEnum.RFBand0;
        private double currentAifVarAttenInDB = 0.0;
        private bool calState = false;
        private CalSignals.CalSignalTypes calType = CalSignals.CalSignalTypes.CalNoSignal;


		public override void saveCurrentState()
        {
            m_synthDoubleVCO.SaveSynthesizerState();
            currentMechAtt = m_MechAttenuator.CurrentValueInDB;
            currentAifVarAttenInDB = m_AifSignalRoute.AifVarAttenInDB;
            currentMulCenterFreq = m_Multiplier.CurrentFreq;
            currentRFBand = m_Rf.MixFreqBandRoute;
            calType = m_AifSignalRoute.CalSignalSelection;
            calState = m_AifSignalRoute.CalSignalState;
            currentSequence = m_SequenceGenerator.AlignmentSequence;
            currentSequenceState = m_SequenceGenerator.EnableAlignmentSequence;
        }

		public override void RecallCurrentState()
        {
            // Takes the second LO from segment 0 of the synthesizer's segment table. The Lite
            // variant restores its second LO the same way.
            m_Multiplier.SetupSecondLOFreq(m_synthDoubleVCO.m_SegmentsInfo[0].VariableSecondLOFreq);
            m_synthDoubleVCO.RecallSynthesizerState();
            m_AifSignalRoute.AifVarAttenInDB = currentAifVarAttenInDB;
            m_MechAttenuator.CurrentValueInDB = currentMechAtt;
            m_Multiplier.SetupCenterFrequency(currentMulCenterFreq);
            m_Rf.MixFreqBandRoute = currentRFBand;
            m_AifSignalRoute.CalSignalSelection = calType;
            m_AifSignalRoute.CalSignalState = calState;
            m_SequenceGenerator.AlignmentSequence = currentSequence;
            m_SequenceGenerator.EnableAlignmentSequence = currentSequenceState;
        }

		public override bool ExpiredCheck(SnapshotAlignment.BandwidthInfo info, SacqBucketConfig currentConfig) 
		{
			// An expired entry only triggers a new measurement when the current bucket starts a
			// segment, so a realignment never lands in the middle of a segment.
			return info.Expired && currentConfig.StartSegment;
		}

		public override void AdjustSettingInAcq(SacqBucketConfig alignConfig)
		{
			// Clears UseSettled on the acquisition config it is given, the same as the Lite
			// variant does.
			alignConfig.TriggerConfig.UseSettled = false;
		}

	}
}
