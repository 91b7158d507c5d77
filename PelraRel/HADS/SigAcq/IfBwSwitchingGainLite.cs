using System;
using System.Collections;
using HADS.TrackingGeneratorEnums;

namespace HADS.SigAcq
{
/// <summary>
/// IfBw Switching The ifbw switching solution for the Challenger Lite front end is now modeled.
/// The algorithm collects gain differences for each IFBW alignments.  As such the alignment pass
/// faster because it only process IFBW that is not already collected.  If the IFBW is already collected under a calibration
/// validation time(wrapper around the internal algorithm, it simply returns the value collected.  This calibratin validation time is 
/// of 10 minutes.
/// </summary>
   public class IfBwSwitchingGainLite:IfBwSwitchingGain
   {
      /// <summary>
      /// Fields below hold the hardware handles set by Bind; any of them is null if the named item
      /// is missing or of another type.
      /// </summary>
      private SacqIQGenerator				m_IQGenerator;
      private SAAifSignalRoute				m_AifSignalRoute;
      private AlignmentSequenceGenerator	m_SequenceGenerator;
      private GainCompensator				m_GainCompensator;
      private IFFreqRespCompensator			m_IFFreqRespCompensator;
      private RFCalInputSwitch				m_RFCalInputSwitch;
      private SAFrontEndLite				m_FrontEnd;
      private CalSignalsLite				m_CalSignal;
      private SynergyVCOSynthesizer			m_synthSynergyVCO;
      private DoubleVCOLiteSynthesizer		m_synthDoubleVCO;
      private Gain							m_MechAtt;
      private Gain							m_ElecAtt;
      private ToronadoDigitalIf				m_Dif;
      private SecondLO						m_SecondLO;
      /// <summary>
      /// Measured deltas keyed by bandwidth, route, dither and attenuation; each entry expires
      /// after sm_AlignInterval.
      /// </summary>
      private System.Collections.Hashtable	m_SavedGains;
      private TrackingGeneratorLite			m_TrackingGeneratorLite;
      /// <summary>
      /// Ten minutes: a cached delta younger than this is returned without measuring.
      /// </summary>
      private readonly TimeSpan				sm_AlignInterval = new TimeSpan(0,10,0);


      public IfBwSwitchingGainLite()
      {
         m_SavedGains		= new System.Collections.Hashtable();
         m_AmplitudeDelta	= 0.1;
      }

		/// <summary>
		/// All the necessary data structures are obtained from the passed hardware manager instance.
		/// </summary>
		/// <param name="hwMgr">the hardware manager where the hardware lists is obtained</param>
		public override void Bind(HardwareManager hwMgr)
		{
			m_AifSignalRoute		 = hwMgr.GetHardware("AifSignalRoute")     as SAAifSignalRoute;
			m_IQGenerator		 = hwMgr.GetHardware("SacqIQGenerator")				  as SacqIQGenerator;
			m_SequenceGenerator = hwMgr.GetHardware("SequenceGenerator")			  as AlignmentSequenceGenerator;
         m_GainCompensator	 = hwMgr.GetHardware("GainCompensator")				  as GainCompensator;
			m_IFFreqRespCompensator = hwMgr.GetHardware("IFFreqRespCompensator")      as IFFreqRespCompensator;
         m_RFCalInputSwitch	 = hwMgr.GetHardware("RFCalInputSwitch")				  as RFCalInputSwitch;
         m_FrontEnd			 = hwMgr.GetHardware("FrontEnd")							  as SAFrontEndLite;
         m_CalSignal			 = hwMgr.GetHardware("CalSignals")						  as CalSignalsLite;
         // Both synthesizer fields query the same name; at most one cast succeeds, and the code
         // assumes the DoubleVCO one is set when the SynergyVCO one is null.
         m_synthSynergyVCO	 = hwMgr.GetHardware("Synthesizer")						  as SynergyVCOSynthesizer;
         m_synthDoubleVCO	 = hwMgr.GetHardware("Synthesizer")						  as DoubleVCOLiteSynthesizer;
         m_MechAtt			 = hwMgr.GetHardware("MechAttenuator")					  as Gain;
         m_ElecAtt			 = hwMgr.GetHardware("ElecAttenuator")					  as Gain;
         m_Dif				 = hwMgr.GetHardware("ToronadoDigitalIf")					  as ToronadoDigitalIf;
			m_SecondLO			 = hwMgr.GetHardware("SecondLO")							  as SecondLO;
			m_TrackingGeneratorLite = hwMgr.GetHardware("TrackingGenerator") as TrackingGeneratorLite;

			base.Bind(hwMgr);
		}

		/// <summary>
		/// Clearing the table that hold the alignment value.
		/// </summary>
		public override void Clear()
		{
			// The cache is emptied so every configuration is measured again on next use.
			m_SavedGains.Clear();
			base.Clear();
		}

		/// <summary>
		/// Determine the gain error to be used for IFBW switching for the current 
		/// configuration.  
		/// </summary>
		/// <param name="abortHandler">abort handler which can cancel the alignment</param>
		/// <returns>the gain error delta</returns>
		public override double getGainError(PelraRel.Physics.AbortHandler abortHandler)
		{
			// Retrieve the current configuration 
			SacqIQConfig m_CurConfig = m_IQGenerator.CurrentConfig as SacqIQConfig;
			SacqIQResult m_CurResult = m_IQGenerator.CurrentResult as SacqIQResult;

			// build the table key for ease of retrieving the item
			PelraRel.Physics.ADCDitherMode m_AifDither	        = m_AifSignalRoute.AifDitherMode;
			HADS.AifSignalRouteEnums.AifSignalRouteSelectEnum m_AifRouteSelection	  = m_AifSignalRoute.AifSignalRoute;
			// Attenuation is truncated to whole dB for the key, so 10.7 dB and 10.2 dB share the
			// entry for 10.
			int m_AttenValue											             = (int)m_AifSignalRoute.AifVarAttenInDB;
			// The key uses the bandwidth the generator would actually apply, so requested widths
			// that map to the same real width share one cache entry.
			double adjustedBandwidth		             = m_IQGenerator.PreviewIfBandwidth(m_CurConfig.IfBw, m_CurConfig.SampleTime, m_CurConfig.IfBwType, m_CurConfig.IfWideMax, m_CurConfig.IFType, m_CurConfig.ArbitrarySampleRate);
			IfBwSwitchingGain.HashtableKey m_AlignKey	 = new IfBwSwitchingGain.HashtableKey(adjustedBandwidth, m_AifRouteSelection, m_AifDither, m_AttenValue);
 
			// retrieve the gainbw info based on the key constructed above.
			SnapshotAlignment.BandwidthInfo m_GainBw;
			// A missing key yields null from the Hashtable; a fresh entry is then made, which
			// counts as expired and triggers a measurement.
			if ((m_GainBw = ((SnapshotAlignment.BandwidthInfo)(this.m_SavedGains[m_AlignKey]))) == null)
			{
				m_GainBw    = new SnapshotAlignment.BandwidthInfo(sm_AlignInterval);
			}

			if (m_GainBw.Expired)
			{
				// on expiration, re-align
				// Save current State..
				AlignmentSequenceGenerator.AlignmentSequenceTypes m_BackSequence = m_SequenceGenerator.AlignmentSequence;
				bool m_backSequenceState = m_SequenceGenerator.EnableAlignmentSequence;

				BasicSwitch.PositionEnum m_backRFCalInput = m_RFCalInputSwitch.SwitchPosition;
				SAFrontEndLite.FETGCalSelectEnum m_backRouteFrontEnd = m_FrontEnd.CalInputRoute;
				MixFreqBandRouteSelectEnum m_backMixBand = m_FrontEnd.MixFreqBandRoute;
				FESignalRoute.PreampRouteSelectEnum m_backPreamp = m_FrontEnd.PreampRoute;
				FESignalRoute.ElecAttenRouteSelectEnum m_backFEElecAttenSel = m_FrontEnd.ElecAttenRoute;
				double m_backElecAtten = m_ElecAtt.CurrentValueInDB;
				CalSignals.CalSignalTypes m_backCalSignal	= m_CalSignal.CalSignalSelection;
				uint m_backInvQ = m_Dif.InvQ;
				if (m_synthSynergyVCO != null)
				   m_synthSynergyVCO.SaveSynthesizerState();
				else
				   m_synthDoubleVCO.SaveSynthesizerState();
				bool m_backCalGenState = m_CalSignal.CalSignalState;
				double m_backMechAtt = m_MechAtt.CurrentValueInDB;
            uint m_backInternalTGAttenuation = 0;
            FrequencyBandEnum m_backInternalTGFrequencyBand = FrequencyBandEnum.RFBand0;
            if (m_TrackingGeneratorLite != null)
            {
               // TG settings are saved only when the internal TG is on with RF on; the same
               // condition gates the change and the restore.
               if (m_TrackingGeneratorLite.InternalTGState && m_TrackingGeneratorLite.InternalTGRFOn)
               {
                  m_backInternalTGFrequencyBand = m_TrackingGeneratorLite.FrequencyBand;
                  m_backInternalTGAttenuation = (uint)m_TrackingGeneratorLite.AttenuatorValue;
               }
            }
				try
				{
					m_RFCalInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed; 
					m_FrontEnd.CalInputRoute = SAFrontEndLite.FETGCalSelectEnum.CalInput;

					// set a couple more BP twords the front so DC shift become insignificant
					m_FrontEnd.PreampRoute		= FESignalRoute.PreampRouteSelectEnum.PreampBypass;	  
					m_FrontEnd.MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;

					// Fixed 10 dB mechanical attenuation with the electronic attenuator bypassed
					// at 0 dB gives a known cal level.
					m_MechAtt.CurrentValueInDB = 10;
					m_FrontEnd.ElecAttenRoute = FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass;
					m_ElecAtt.CurrentValueInDB = 0;

					// The 22.5 MHz comb is selected and the LO tuned to 22.5 MHz to match it.
					m_CalSignal.CalSignalSelection = CalSignals.CalSignalTypes.Cal22pt5MHzComb;
					m_CalSignal.CalSignalState		= true;
					if (m_synthSynergyVCO != null)
				   {
					   m_synthSynergyVCO.BandLock   = -1;	   
					   m_synthSynergyVCO.LOBandLock = -1;	   
					   m_synthSynergyVCO.TGState    = false;
					   m_synthSynergyVCO.Tune(22500000);
				   }
				   else
				   {
					   m_synthDoubleVCO.BandLock   = -1;	   
					   m_synthDoubleVCO.LOBandLock = -1;	   
					   m_synthDoubleVCO.TGState    = false;
					   m_synthDoubleVCO.Tune(22500000);
				   }
					if (m_SecondLO != null)
					{
						// Fixed 3.625 GHz second LO for the measurement; the normal value is taken
						// back from segment 0 in finally.
						double secondLOfreq = 3625000000;
						m_SecondLO.SetupSecondLOFreq(secondLOfreq);
					}

               if (m_TrackingGeneratorLite != null)
               {
                  if (m_TrackingGeneratorLite.InternalTGState && m_TrackingGeneratorLite.InternalTGRFOn)
                  {
                     m_TrackingGeneratorLite.FrequencyBand = FrequencyBandEnum.RFBand0;
                     // TG attenuation of 50 keeps the internal TG from disturbing the cal
                     // measurement.
                     m_TrackingGeneratorLite.AttenuatorValue = 50;
                  }
               }
					m_GainBw.Delta = base.getGainError(abortHandler);
					// The entry is stored before stamping; the stored object is the same instance,
					// so the stamp applies to the cached entry.
					m_SavedGains[m_AlignKey] = m_GainBw;
					m_GainBw.StampTime();
				}
				catch(Exception)
				{
					// On failure a zero delta is cached with its time reset, so it stays expired
					// and the next call measures again; the exception is still raised.
					m_GainBw.Delta = 0;
					m_SavedGains[m_AlignKey] = m_GainBw;
					m_GainBw.ResetTime();
					throw;
				}
				finally
				{
					m_SequenceGenerator.AlignmentSequence = m_BackSequence;
					m_SequenceGenerator.EnableAlignmentSequence = m_backSequenceState;
					m_RFCalInputSwitch.SwitchPosition = m_backRFCalInput;
					m_FrontEnd.CalInputRoute = m_backRouteFrontEnd;
					m_FrontEnd.PreampRoute		= m_backPreamp;	  
					m_FrontEnd.MixFreqBandRoute = m_backMixBand;	  

					m_MechAtt.CurrentValueInDB = m_backMechAtt;
					m_FrontEnd.ElecAttenRoute = m_backFEElecAttenSel;
					m_ElecAtt.CurrentValueInDB = m_backElecAtten;

					// Cal state is restored before its selection, the reverse of the set order.
					m_CalSignal.CalSignalState		= m_backCalGenState;
					m_CalSignal.CalSignalSelection = m_backCalSignal;
					if (m_synthSynergyVCO != null)
               {
                  m_synthSynergyVCO.RecallSynthesizerState();
               }
				   else
               {
                  m_synthDoubleVCO.RecallSynthesizerState();
               }
					if (m_SecondLO != null)
					{
                  double secondLOfreq = 0;
                  if (m_synthSynergyVCO != null)
                     secondLOfreq =  m_synthSynergyVCO.m_SegmentsInfo[0].VariableSecondLOFreq;
                  else
                     secondLOfreq =  m_synthDoubleVCO.m_SegmentsInfo[0].VariableSecondLOFreq;
						m_SecondLO.SetupSecondLOFreq(secondLOfreq);
					}
					m_Dif.InvQ = m_backInvQ;
               if (m_TrackingGeneratorLite != null)
               {
                  if (m_TrackingGeneratorLite.InternalTGState && m_TrackingGeneratorLite.InternalTGRFOn)
                  {
                     m_TrackingGeneratorLite.FrequencyBand = m_backInternalTGFrequencyBand;
                     m_TrackingGeneratorLite.AttenuatorValue = (int)m_backInternalTGAttenuation;
                  }
               }
				}
			}

			// return the previously collected delta
			return m_GainBw.Delta;
		}

		/// <summary>
		/// Specialize the SconfigisitionQu Config to switch out the setling time from the Trigger configuration
		/// Since this is handled in the FrontEnd Object
		/// </summary>
		/// <param name="alignConfig">The AlignConfig to be modifed in the algorithm</param>
		public override void AdjustSettingInAcq(SacqIQConfig alignConfig)
		{
         alignConfig.TriggerConfig.UseSettled = false;
		}
   }
}
