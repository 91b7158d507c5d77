using System;
using HADS.TrackingGeneratorEnums;

namespace HADS.SigAcq
{
/// <summary>
/// IfBw Switching The ifbw switching solution for the Economy Ultra Wide SA front end is now modeled.
/// </summary>
   public class IfBwSwitchingGainEconUW:IfBwSwitchingGain
   {
      /// <summary>
      /// Fields below hold the hardware handles set by Bind; each is null if the manager has no
      /// item of that name or of that type.
      /// </summary>
      private RFCalInputSwitch				m_RFCalInputSwitch;
      private EconomyUWaveSAFrontEndRev1	m_FrontEnd;
      private CalSignalsLite					m_CalSignal;
      private DoubleVCOSynthesizer			m_synth;
      private Gain							m_MechAtt;
      private ToronadoDigitalIf				m_Dif;
      private SecondLO						m_SecondLO;
      private LOFilterOnFrontEnd				m_LOFilterOnFrontEnd;
      private int								currentSegIndex;
      private Gain							m_AifVarAttenuator;
      private double							currentMachAtt;
      private uint							Current_Invq;
      private double							currentAifVarAtt;
      private BasicSwitch.PositionEnum		currentRfinput = BasicSwitch.PositionEnum.Opened;
      private MixFreqBandRouteSelectEnum	currentMixFreqBand = MixFreqBandRouteSelectEnum.RFBand0;
      private FESignalRoute.PreampRouteSelectEnum currentPreampRount = FESignalRoute.PreampRouteSelectEnum.RFPreampOnly;

      /// <summary>
      /// Both variants set the same amplitude tolerance of 0.1 for the base algorithm.
      /// </summary>
      public IfBwSwitchingGainEconUW()
      {
         this.m_AmplitudeDelta		= 0.1;
      }

		/// <summary>
		/// Bind the classes and structures used in the this algorithm.
		/// </summary>
		/// <param name="hwMgr">a hardware manager that provides list of hardware</param>
      public override void Bind(HardwareManager hwMgr)
		{
         // Binding by name with "as" yields null on a type mismatch rather than throwing, so a
         // wrong hardware type only shows up on first use.
         m_RFCalInputSwitch = hwMgr.GetHardware("RFCalInputSwitch") as RFCalInputSwitch;
         m_FrontEnd       = hwMgr.GetHardware("FrontEnd") as EconomyUWaveSAFrontEndRev1;
         m_CalSignal      = hwMgr.GetHardware("CalSignals") as CalSignalsLite;
         m_synth          = hwMgr.GetHardware("Synthesizer") as DoubleVCOSynthesizer;
         m_MechAtt        = hwMgr.GetHardware("MechAttenuator") as Gain;
         m_Dif            = hwMgr.GetHardware("ToronadoDigitalIf") as ToronadoDigitalIf;
			m_SecondLO		  = hwMgr.GetHardware("SecondLO") as SecondLO;
			m_LOFilterOnFrontEnd				= hwMgr.GetHardware("LOFilterOnFrontEnd") as LOFilterOnFrontEnd;
			m_AifVarAttenuator = hwMgr.GetHardware("AifVarAttenuator") as Gain;

         // Base binding runs last, after this class has taken its own handles.
         base.Bind(hwMgr);
      }

      /// <summary>
      /// Setup instruments to be ready for nnormalization measurement.
      /// This includes:
      /// - turning on cal signal
      /// - setting the IF variable attenuation to 0dB
      /// - tune LO to 50 MHz
      /// IMPORTANT: This is not really related to input sweep itself.
      /// It may be moved out of this class into the "sweep + fastalign"
      /// algorithm
      /// </summary>
      public override void EnableCalibaratorForFastAlingment()
      {
         // connect cal signal
         m_FrontEnd.MixFreqBandRoute  = MixFreqBandRouteSelectEnum.RFBand0;
         // The band route is set first so the calibrator is enabled on RFBand0.
         m_FrontEnd.EnableCalibratorForFastAlign();

		 // Route the second narrow preselector
		 m_LOFilterOnFrontEnd.RouteLOFilter(0);
		 // IF variable attenuation at 0 dB keeps the cal signal level known for normalization.
		 m_AifVarAttenuator.CurrentValueInDB = 0;

         // tunes LO to 50 MHz
         m_synth.BandLock   = -1;
         // Band locks of -1 and TG off are set before tuning so the 50 MHz tune uses unlocked
         // bands.
         m_synth.LOBandLock = -1;
         m_synth.TGState    = false;
         m_synth.Tune(50000000);
         // The second LO is optional hardware; its 4 GHz setting is skipped when it is absent.
         if (m_SecondLO != null)
         {
            double secondLOfreq = 4000000000;
            m_SecondLO.SetupSecondLOFreq(secondLOfreq);
         }
         // Short 2 ms wait lets the routed hardware settle before measurement starts.
         PelraRel.Physics.Timing.SystemTimer.Tarry(0.002);
      }
      /// <summary>
      /// stores all necessary hardware parameters so that they can be restored after the algorithm is done.
      /// </summary>
      public override void saveCurrentState()
      {
         // Every field captured here must be written back in RecallCurrentState; a setting changed
         // by the alignment but not saved here stays changed afterwards.
         currentRfinput					 = m_RFCalInputSwitch.SwitchPosition;
         currentMixFreqBand			 = m_FrontEnd.MixFreqBandRoute;
			currentSegIndex              = m_LOFilterOnFrontEnd.CurrentSegIndex;
         currentPreampRount			 = m_FrontEnd.PreampRoute;
         currentMachAtt					 = m_MechAtt.CurrentValueInDB;
			currentAifVarAtt             = m_AifVarAttenuator.CurrentValueInDB;
			Current_Invq					 = m_Dif.InvQ;
         m_synth.SaveSynthesizerState();
      }

      /// <summary>
      /// Recalls the current parameter state
      /// </summary>
      public override void RecallCurrentState()
      {
         // The calibrator is disabled before the routes are restored, so the saved input route
         // does not carry the cal signal.
         m_FrontEnd.DisableCalibratorForFastAlign();
         m_RFCalInputSwitch.SwitchPosition	= currentRfinput;
         m_FrontEnd.MixFreqBandRoute			= currentMixFreqBand;
			m_LOFilterOnFrontEnd.RouteLOFilter(currentSegIndex);
         m_FrontEnd.PreampRoute					= currentPreampRount;
         m_MechAtt.CurrentValueInDB				= currentMachAtt;
			m_AifVarAttenuator.CurrentValueInDB	= currentAifVarAtt;
         // The synthesizer is recalled before the second LO, because the second LO frequency is
         // read from the recalled segment 0 info.
         m_synth.RecallSynthesizerState();
			if (m_SecondLO != null)
         {
            m_SecondLO.SetupSecondLOFreq(m_synth.m_SegmentsInfo[0].VariableSecondLOFreq);
         }
         PelraRel.Physics.Timing.SystemTimer.Tarry(0.002);
			// InvQ is restored only after the settling wait, as the last step.
			m_Dif.InvQ								= Current_Invq;
      }


      /// <summary>
      /// Specialize the SconfigisitionQu Config to switch out the setling time from the Trigger configuration
      /// Since this is handled in the FrontEnd Object
      /// </summary>
      /// <param name="alignConfig">The AlignConfig to be modifed in the algorithm</param>
      public override void AdjustSettingInAcq(SacqIQConfig alignConfig)
      {
         // Settling is turned off in the trigger setup because the front end object handles
         // settling itself.
         alignConfig.TriggerConfig.UseSettled = false;
      }
   }
}
