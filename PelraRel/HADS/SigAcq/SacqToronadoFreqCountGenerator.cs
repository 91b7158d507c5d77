using System;

using PelraRel.Physics;
using PelraRel.Physics.Timing;



namespace HADS.SigAcq
{
    /// <summary>
    /// SigAcq object that acquires a frequency count using the Toronado.
    /// </summary>
    public class SacqToronadoFreqCountGenerator : SacqFreqCountGenerator
    {
        /// <summary>
        /// Equals 2^31. Dividing a value shifted to the top of a 32-bit int by this scales it to a
        /// signed fraction in [-1, 1).
        /// </summary>
        public const double CONST_2_31 = 2147483648.0;

        /// <summary>
        /// Upper limit, in seconds, on the gate duration that LateConfigure writes back into the
        /// gate configuration.
        /// </summary>
        public const double MAX_GATE_LENGTH = 559e-3;

        /// <summary>
        /// Interface for the Digital IF.
        /// </summary>
        protected ToronadoDigitalIf m_ToronadoDigitalIf;

        /// <summary>
        /// Interface for the ADC system.
        /// </summary>
        protected ToronadoAdcSystem m_ToronadoAdcSystem;

        /// <summary>
        /// Interface for the trigger module.
        /// </summary>
        protected ToronadoTrigger m_ToronadoTrigger;

        /// <summary>
        /// Interface for the Gate module.
        /// </summary>
        protected ToronadoGate m_ToronadoGate;

        /// <summary>
        /// Object that contains data about the signal route.
        /// </summary>
        protected SAAifSignalRoute m_AifSignalRoute;

        /// <summary>
        /// Signal route monitor.
        /// </summary>
        protected OverloadDetector m_OverloadDetector;


        /// <summary>
        /// Configuration.
        /// </summary>
        protected SacqFreqCountConfig m_Config;

        /// <summary>
        /// Results.
        /// </summary>
        protected SacqFreqCountResult m_Result;

        protected ChirpSweepConfig m_chirpConfig;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>
        /// Clears the hardware interface, configuration and result references.
        /// </remarks>
        /// <returns>None</returns>
        public SacqToronadoFreqCountGenerator()
        {
            m_ToronadoDigitalIf = null;
            m_ToronadoAdcSystem = null;
            m_ToronadoTrigger = null;
            m_ToronadoGate = null;
            m_Config = null;
            m_Result = null;
        }



        /// <summary>
        /// True if all of the hardware needed for the capture is valid, false if not.
        /// </summary>
        /// <remarks>
        /// This method returns the logical AND of the ValidHardware property for
        /// all of the submodules used in performing the capture. If any of them returns
        /// false, the SigAcqDirector will not perform the capture.
        /// </remarks>
        public override bool ValidHardware
        {
            get
            {
                // Neither the digital IF nor the ADC system is checked here, even though the
                // capture uses the digital IF.
                return m_ToronadoTrigger.ValidHardware && m_ToronadoGate.ValidHardware && m_AifSignalRoute!=null; 
            }
        }

  

        /// <summary>
        /// Returns the current configuration for this SigAcq class.
        /// </summary>
        /// <remarks>
        /// Must be overridden for derived classes in order to make the
        /// CCM user interface work with the proper data type.
        /// </remarks>
        /// <returns>Current configuration.</returns>
        public override SacqBaseConfig CurrentConfig
        {
            get { return m_Config; } 
        }

        /// <summary>
        /// Discover and store interface references.
        /// </summary>
        /// <param name="hwMgr">Hardware Manager containing hardware objects.</param>
        /// <remarks>This method identifies the appropriate hardware implementations
        /// and acquires references to their instances. This method should be called 
        /// before the hardware is actually used.
        /// </remarks>
        /// <returns>None</returns>
        public override void Bind(HardwareManager hwMgr)
        {
            // Let the base class deal with the attributions and the bus controller up front
            // because we wither don;t know the hardware details of the components.
            base.Bind(hwMgr);

            // Get all of the submodule interfaces.
            m_ToronadoDigitalIf = (ToronadoDigitalIf)hwMgr.GetHardware("ToronadoDigitalIf");
            m_ToronadoAdcSystem = (ToronadoAdcSystem)hwMgr.GetHardware("ToronadoAdcSystem");
            m_ToronadoTrigger = (ToronadoTrigger)hwMgr.GetHardware("ToronadoTrigger");
            m_ToronadoGate = (ToronadoGate)hwMgr.GetHardware("ToronadoGate");
            m_AifSignalRoute = (SAAifSignalRoute)hwMgr.GetHardware("AifSignalRoute");
            m_OverloadDetector = (OverloadDetector)hwMgr.GetHardware("OverloadDetector");
            m_BusCtrl = (ILBControl)hwMgr.GetHardware("ILBControl");

            // The "as" cast leaves m_chirpConfig null when no ChirpSweepConfig is registered, and
            // LateConfigure then skips the chirp delay. The casts above throw instead when the
            // hardware object has the wrong type.
            m_chirpConfig = hwMgr.GetHardware("ChirpSweepConfig") as ChirpSweepConfig;  
        }


        /// <summary>
        /// Applies configurations stored in the config class.
        /// </summary>
        /// <param name="config">Reference to an instance of SacqFreqCountConfig.</param>
        /// <param name="result">Reference to an instance of SacqFreqCountResult.</param>
        /// <remarks>This method applies all of the configurations that must be made
        /// before the various sub modules can be properly tuned. This includes items
        /// like SSB mixer settings, ADC sample rate, etc. Post-tuning things will be
        /// handled by PostContigure.
        /// </remarks>
        /// <returns>True if successful, false otherwise.</returns>
        public override bool EarlyConfigure(SacqBaseConfig config, SacqBaseResult result)
        {
            bool success = true;

            // Store a local reference to the Specaq.
            try
            {
                m_Config = (SacqFreqCountConfig)config;
                m_Result = (SacqFreqCountResult)result;
            }
            catch (System.InvalidCastException)
            {
                success = false;
            }

            // The trigger from any earlier capture is shut down before the new configuration is
            // used. If the cast above failed, m_Config may still hold the previous configuration
            // or null, and that value is what gets passed in here.
            if (m_ToronadoTrigger != null)
            {
                m_ToronadoTrigger.ShutdownTrigger(m_Config.TriggerConfig);
            }
            if (m_BusCtrl != null)
            {
                // Pushes the queued shutdown writes out to the hardware before the tuning steps
                // that follow.
                m_BusCtrl.SyncIo();
            }
            return success;
        }



        /// <summary>
        /// Performs configuration after final tuning is done.
        /// </summary>
        /// <remarks>
        /// This method programs everything that can be set up after final tuning
        /// is done, but before the trigger is armed.
        /// </remarks>
        /// <returns>True if successful, false otherwise.</returns>
        public override bool LateConfigure(AbortHandler abortHandler)
        {
            bool success = true;

            //--------------------------------------------------
            // First, set prefilter compensation in the DIF.
            //--------------------------------------------------
            if (m_ToronadoDigitalIf != null && m_AifSignalRoute != null && m_Config.UsePrefilterCompensation)
            {

                m_ToronadoDigitalIf.SetPrefilterCompensation(m_Config.IfBw, m_Config.IfBwType,
                m_AifSignalRoute.PrefilterBandWidthInHz,
                m_AifSignalRoute.Prefilter);
            }


            // The value 2 is treated as "leave InvQ unchanged". Any other value is written to the
            // digital IF.
            if (m_Config.DIFInvQ != 2)
                m_ToronadoDigitalIf.InvQ = m_Config.DIFInvQ;

            m_ToronadoDigitalIf.VideoDecimation = (uint)m_Config.VideoDecimation;


            //---------------------------------------------------
            // Time gated sweep IF BW setting
            //---------------------------------------------------
            m_Result.ActualIFBW = m_ToronadoDigitalIf.SetIfBandwidth(m_Config.IfBw, m_Config.IfBwType, m_Config.SacqReqType);

            //--------------------------------------------------
            // Next, set the timing. This needs to be set before trigger because since it applies
            // to both trigger and gate. Note that sample clock must be set before setting other hardware
            // because it affects the DDC filter stuff.
            //--------------------------------------------------
            ToronadoTrigger.TimingConfig timingConfig = new ToronadoTrigger.TimingConfig();
            // Every timing field not set explicitly below comes from Reset. The fields set here
            // give one sweep with no bucket and no compensation delays.
            timingConfig.Reset();

            timingConfig.SweepLength = 1;
            timingConfig.BucketLength = 0;
            timingConfig.CompLagDelay = 0;
            timingConfig.CompLeadDelay = 0;
            // The mixer mode is cleared before SetupTiming and is not restored anywhere in this
            // class.
            m_ToronadoDigitalIf.MixMod = 0; //Reset mixer before setting timing again..
            if (!m_ToronadoTrigger.SetupTiming(timingConfig))
            {
                return false;
            }

            //---------------------------------------------------
            // Next, set the trigger
            //----------------------------------------------------
            if (!m_ToronadoTrigger.SetupTrigger(m_Config.TriggerConfig, abortHandler))
            {
                return false;
            }

            // Gate configuration requires that the TimeLengthPerSample be kown, but this is related to the IF BW setting.


            // Set up the gate. First, determine the gate length we need to use based on the
            // measurement bandwidth.
            double minimumGateTime = 0.15 / (double)m_Config.IfBw;
            double capturedLength = m_Config.GateConfig.GateDuration;
            double chirpDelay = 0.0;
            // With the chirp filter enabled, the gate is stretched by the trigger delay the chirp
            // filter adds, so the counted interval still covers the requested duration.
            if (m_chirpConfig != null && m_chirpConfig.UseChirpFilter)
                chirpDelay = m_ToronadoDigitalIf.PreviewTriggerDelayDueToChirpInSec(m_Config.IfBw, m_Config.IfBwType, SacqCaptureSELECT.sacqFreqCountcapture, 0.0);
            capturedLength += chirpDelay;
            if (capturedLength < minimumGateTime)
                capturedLength = minimumGateTime;
            if (capturedLength > MAX_GATE_LENGTH)
                capturedLength = MAX_GATE_LENGTH;
            // The clamped value, less the chirp delay, overwrites the caller's configuration, so
            // each later call starts from the adjusted duration rather than the originally
            // requested one.
            m_Config.GateConfig.GateDuration = capturedLength;

            bool gateOk = m_ToronadoGate.SetupGate(m_Config.GateConfig);
            m_Config.GateConfig.GateDuration = capturedLength - chirpDelay;
            if (!gateOk)
            {
                return false;
            }
            // With the count method, we have to wait longer to get accrurate count since we only sample 127 cycles.
            if (m_Config.AccuracyMode == FrequencyCountAccuracy.FreqCountAccuracyHigh)
            {
                SystemTimer.Tarry(0.5);
            }


            return success;
        }

        public override bool PreAlign(AbortHandler abortHandler)
        {
            bool success = true;

            // Return pass.
            return success;
        }

        /// <summary>
        /// Enables freqncy counter and clear accumulator.
        /// </summary>
        /// <param name="abortHandler">Abort handle for aborting setup.</param>
        /// <remarks>
        /// This method enables freqency counter and clear accumulator
        /// right before the final FFT is performed. 
        /// </remarks>
        /// <returns> Pass or Fail.</returns>
        public override SacqReturnCODE SetupTrigger(AbortHandler abortHandler)
        {
            // This order matters. The counter is stopped first, then the clear line is pulsed high
            // and low so the accumulators are zeroed while counting is off, and only then is
            // counting restarted. This way the count holds nothing from an earlier measurement.
            m_ToronadoDigitalIf.set_FreqCountEnable(false);
            m_ToronadoDigitalIf.set_FreqCountClear(true);
            m_ToronadoDigitalIf.set_FreqCountClear(false);
            m_ToronadoDigitalIf.set_FreqCountEnable(true);

            // Reenable the overload detector.
            m_OverloadDetector.Arm();

            return SacqReturnCODE.sacqReturnOK;
        }


        /// <summary>
        /// Arms the trigger hardware.
        /// </summary>
        /// <param name="abortHandler">Abort handle for aborting setup.</param>
        /// <remarks>
        /// This method gets armed right before the final FFT is performed.
        /// Trigger functionality is also implicitly enabled in the DDC.
        /// 
        /// Currently, this method does not track the old trigger mode and compare it
        /// against ToronadaTrigger's internal mode. It simply sets up the trigger. If 
        /// it begins having problems (as it did on the Specaq) model on what was done
        /// there.
        /// </remarks>
        /// <returns> pass or fail.</returns>
        public override SacqReturnCODE ArmTrigger(AbortHandler abortHandler)
        {
            // Arm trigger
            if (!m_ToronadoTrigger.ArmTrigger(m_Config.TriggerConfig, abortHandler))
            {
                return SacqReturnCODE.sacqReturnTRIGGER_FAILURE;
            }

            // Return pass.
            return SacqReturnCODE.sacqReturnOK;
        }




        /// <summary>
        /// Verifies that all trigger hardware has been correctly enabled.
        /// </summary>
        /// <param name="abortHandler">Abort handle for aborting the verification.</param>
        /// <remarks>
        /// This method verifies that all of the trigger hardware has been enabled
        /// through a series of status bit checks. Primarily used in providing valid status
        /// in SpecAq interconnectivity.
        /// </remarks>
        /// <returns>pass or fail.</returns>
        public override SacqReturnCODE VerifyTrigger(AbortHandler abortHandler)
        {
            SacqReturnCODE retVal;

            retVal = m_ToronadoTrigger.VerifyTrigger(m_Config.TriggerConfig, abortHandler);
            if (retVal == SacqReturnCODE.sacqReturnOK)
            {
                // audit gate state value: valid or not
                if (m_Config.GateConfig.GateMethod == GateMethod.GateMethodPulse
                    && GateSource.GateSourceTrigger == m_Config.GateConfig.GateSource)
                {
                    // enable gate
                    m_ToronadoGate.EnableGate(m_Config.GateConfig, abortHandler);
                }
                else
                {
                    return SacqReturnCODE.sacqReturnSPEC_INVALID;
                }
            }
            else
            {
                return retVal;
            }

            //! Verify the Gate end.
            if ((!m_ToronadoGate.VerifyGateEnd(abortHandler)) || (!m_ToronadoDigitalIf.VerifyCountDone(abortHandler)))
            {
                return SacqReturnCODE.sacqReturnTRIGGER_FAILURE;
            }


            return SacqReturnCODE.sacqReturnOK;
        }

        /// <summary>
        /// Reads captured frequncy count from  Toronado.
        /// </summary>
        /// <param name="abortHandler">Abort handle for aborting setup.</param>
        /// <remarks>This method provide calculation of data captured.
        /// 
        /// </remarks>
        /// <returns>true if capture is sucessful, else false.</returns>
        public override bool AutoRetrieval(AbortHandler abortHandler)
        {
            bool success = false;
            double measurementSec = 0;

            // make sure configuration and result are valid.
            if ((m_Config != null) && (m_Result != null))
            {
                int zeroCrossCount = m_ToronadoDigitalIf.get_ZeroCrossCount();
                int deltaPhase = m_ToronadoDigitalIf.get_DeltaPhase();
                uint countPeriod = m_ToronadoDigitalIf.get_CountPeriod();

                double clock = ToronadoDigitalIf.SampleClockRate;
                // Shifting left by 3 and then dividing by 8.0 keeps the low 29 bits of the count
                // as a signed value, so bits 29 to 31 of the register never reach the result.
                double PeriodCountLeft = (zeroCrossCount << 3) / 8.0;
                // Shifting left by 15 places the low 17 bits of DeltaPhase in the top of a 32-bit
                // int, and dividing by 2^31 turns them into a signed fraction of one period in the
                // range [-1, 1). For example, a raw value of 0x8000 gives 0x40000000 / 2^31 = 0.5.
                double PeriodCountRight = (deltaPhase << 15) / CONST_2_31;
                // CountPeriod is a uint, so unlike the two signed counts above, the
                // shift-then-divide keeps its low 29 bits as a non-negative value. If it is zero,
                // the division below yields infinity or NaN rather than throwing.
                double PeriodCountBase = (countPeriod << 3) / 8.0;

                // IF frequency = sample clock * (whole zero crossings + fractional phase) /
                // counted sample periods. For example, clock = 100e6, left = 1000, right = 0.5 and
                // base = 200000 gives 100e6 * 1000.5 / 200000 = 500.25 kHz. Despite its name,
                // measurementSec holds this frequency.
                measurementSec = clock * ((PeriodCountLeft + PeriodCountRight) / PeriodCountBase);
                m_Result.IFFreqCount = measurementSec;
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Performs post processing after data has been acquired.
        /// </summary>
        /// <remarks>
        /// This method performs any required post processing after the data has been
        /// acquired.
        /// </remarks>
        /// <returns>True if successful, false otherwise.</returns>
        public override bool PostAcquire()
        {
            bool success = true;

            // Must be called before Overloaded is read, so the flag reflects the capture that
            // SetupTrigger armed the detector for.
            m_OverloadDetector.ReportStatus();
            m_Result.ADCOverRange = m_OverloadDetector.Overloaded;

            return success;
        }

        /// <summary>
        /// Final result processing after data has been converted into the physical measurement.
        /// In this method, it simply return true.
        /// </summary>
        /// <remarks>
        /// This method is virtual in the base class.This method is not called for 
        /// performing Frequency count captures. One call directly to KeyaksSigAcqDirector.Acquire.
        /// </remarks>
        /// <returns>True if successful, false otherwise.</returns>
        public override bool FinalPostProcess()
        {
            return true;
        }

        /// <summary>
        /// Shuts down all hardware.
        /// </summary>
        /// <remarks>
        /// This method resets all hardware to its pre-tuning conditions. For this capture,
        /// only trigger, and gate are reset. 
        /// 
        /// This method shuts down and re-sets the indivicual interface settings so that other modes can run without troubles
        /// </remarks>
        /// <returns>True if successful, false otherwise.</returns>
        public override bool DoneWithHw()
        {
            bool success = true;

            if (m_ToronadoTrigger != null)
            {
                // This dereferences m_Config, so EarlyConfigure must have stored a configuration
                // before this method runs.
                m_ToronadoTrigger.ShutdownTrigger(m_Config.TriggerConfig);
            }
            if (m_ToronadoGate != null)
            {
                m_ToronadoGate.ShutdownGate();
            }
            if (m_ToronadoDigitalIf != null)
            {
                // Counting is disabled and the accumulators are cleared but counting is not
                // re-enabled, so other modes start with the counter idle.
                m_ToronadoDigitalIf.set_FreqCountEnable(false);
                m_ToronadoDigitalIf.set_FreqCountClear(true);
                m_ToronadoDigitalIf.set_FreqCountClear(false);
            }

            return success;
        }


        /// <summary>
        /// Results after analyzing configuration data.
        /// </summary>
        /// <param name="config">SacqBaseConfig object with all configuration to this SigAcq.</param>
        /// <param name="result">SacqBaseResult object with all the output.</param>
        /// <remarks>
        /// This method performs any required post processing after the data has been
        /// analyzed.
        /// </remarks>
        /// <returns>True if successful, false otherwise.</returns>
        public override bool PreviewSetupData(SacqBaseConfig config, SacqBaseResult result)
        {
            bool success = true;

            try
            {
                SacqFreqCountResult frqCntResults = (SacqFreqCountResult)result;

                // Preview only asks the digital IF for the values it would use and does not change
                // any hardware or the stored configuration. Any exception here, including a failed
                // cast to SacqFreqCountResult, becomes a false return.
                result.ActualIFBW = m_ToronadoDigitalIf.PreviewIfBandwidth(
                    config.IfBw,
                    config.IfBwType);

                result.DecimationRatio = m_ToronadoDigitalIf.PreviewIQDecRate(
                    config.IfBw,
                    config.IfBwType,
                    config.VideoDecimation);

                result.IfBwDelay = m_ToronadoDigitalIf.PreviewIfBwDelay(config.IfBw, config.IfBwType, SacqCaptureSELECT.sacqFreqCountcapture);
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }
    }
}
