/*
 * Drives one swept bucket acquisition on the Toronado digital IF. Bind looks up each hardware
 * object by name and subscribes to three calibration files whose rows supply capture path delays,
 * and Init publishes the swept capabilities and hooks the DMA driver's incremental update event.
 * For each acquisition, EarlyConfigure stores the config and result objects. LateConfigure (or
 * LateConfigureForAnalogDemod) then works out sweep compensation, trigger delay in samples and the
 * pre- and post-trigger bucket counts, and programs timing, capture, trigger and gate.
 * SetupTrigger, ArmTrigger and VerifyTrigger start and confirm the trigger, AutoRetrieval or
 * IncrementalUpdate scale raw buckets into the result signals, and PostAcquire and DoneWithHw
 * report overloads and shut the trigger and gate down. The shared state is m_Config, m_Result and
 * m_CaptureConfig, so every config-dependent method relies on EarlyConfigure having stored a
 * config first.
 */
using System;
using System.Numerics;
using PelraRel.Common;
using PelraRel.Common.MemoryManager;
using PelraRel.Physics;
using PelraRel.Physics.BasicMath;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics;

namespace HADS.SigAcq
{
    /// <summary>
    /// Bucket generator for the Toronado hardware path; m_BusCtrl, assigned in Bind and used in
    /// EarlyConfigure, is not declared in this class and so comes from SacqBucketGenerator.
    /// </summary>
    public class SacqToronadoBucketGenerator : SacqBucketGenerator
    {
        private AdcDither m_AdcDither;
        private SAAifSignalRoute m_AifSignalRoute;
        /// <summary>
        /// Over-sweep amplitude compensation in dB, subtracted during scaling; computed in the
        /// LateConfigure methods, capped at 2.5 and left at zero whenever the Gaussian sweeping
        /// conditions are not met.
        /// </summary>
        private double m_AmpErrorsOverSweepComp;
        /// <summary>
        /// RBW switching gain error added to FeGain in both scaling and the video log factors;
        /// zeroed at the start of each LateConfigure method and set by PreAlign when corrections
        /// are requested.
        /// </summary>
        private double m_AmpErrorsRbwGain;
        /// <summary>
        /// Created once in the constructor and Reset at the start of each LateConfigure method;
        /// AutoRetrieval, ScaleAndCopy and VerifyTrigger read the counts it holds, and
        /// AutoRetrieval may adjust them.
        /// </summary>
        private ToronadoDmaDriver.CaptureConfig m_CaptureConfig;
        private SacqBucketConfig m_Config;
        /// <summary>
        /// Path delays in seconds taken from calibration file rows; they change only inside the
        /// ItemChanged handlers and stay zero until a matching row is reported.
        /// </summary>
        private double m_DifNarrowBandwidthDelay;
        private double m_DifNarrowBandwidthTVTriggerDelay;
        private double m_DifNarrowBandwidthVideoTriggerDelayAnalog;
        private double m_DifNarrowBandwidthVideoTriggerDelayDigital;
        /// <summary>
        /// Holds the delegate for SetupNextGate so that the same instance is passed to the DMA
        /// driver on every configure.
        /// </summary>
        private GateControlDelegate m_GateControlCallback;
        private HWCapabilitiesContainer m_HWCapabilitiesContainer;
        /// <summary>
        /// Reused buffer for interpolated data; AutoRetrieval allocates a new one only when it is
        /// absent or smaller than needed, otherwise it resizes this one.
        /// </summary>
        private ArraySegmentEx<double> m_InterpolatedData;
        private Interpolator m_Interpolator;
        private ToronadoOverloadDetector m_OverloadDetector;
        private Preselector m_Preselector;
        /// <summary>
        /// Reused buffer for raw interleaved DMA data, sized to the capture's total points in
        /// AutoRetrieval.
        /// </summary>
        private ArraySegmentEx<int> m_RawData;
        private ResBwSwitchingGain m_RbwAlignment;
        private PAASwitchingGain m_PAAAlignment;
        private SacqBucketResult m_Result;
        private RFPreselector m_rfPreselector;
        private RFPreselInputControl m_rfpreselInputControl;
        /// <summary>
        /// True when not interpolating and any of the first three detector slots uses RosenFell; it
        /// sets FirstBucketOdd, feeds FirstSampleIndex and shifts one bucket from post-trigger to
        /// stale in AutoRetrieval.
        /// </summary>
        private bool m_RosenFell_Active;
        private Synthesizer m_Synth;
        private ToronadoBucketCompensator m_ToronadoBucketCompensator;
        private ToronadoDigitalIf m_ToronadoDigitalIf;
        private ToronadoDmaDriver m_ToronadoDmaDriver;
        private ToronadoFractionalTrigger m_ToronadoFractionalTrigger;
        private ToronadoGate m_ToronadoGate;
        private ToronadoTrigger m_ToronadoTrigger;
        private ToronadoTriggerOutRouter m_ToronadoTriggerOutRouter;
        private ToronadoVideoOut m_ToronadoVideoOut;
        /// <summary>
        /// Running sum of preselector step frequency across software gates; SetupNextGate writes it
        /// to the preselector once it reaches its threshold, then zeroes it.
        /// </summary>
        private double m_YTFMinStepSize;

        // constructor
        public SacqToronadoBucketGenerator()
        {
            m_ToronadoDigitalIf= null;
            m_ToronadoTrigger = null;
            m_ToronadoGate = null;
            m_ToronadoDmaDriver = null;
            m_ToronadoBucketCompensator = null;
            m_ToronadoFractionalTrigger = null;
            m_AdcDither = null;
            m_Config = null;
            m_Result = null;
            // The capture config is built once here and reused across acquisitions, which is why
            // LateConfigure resets it instead of replacing it.
            m_CaptureConfig = new ToronadoDmaDriver.CaptureConfig();
            m_Interpolator = new Interpolator();
            // A method group conversion builds one delegate that lives as long as the generator.
            m_GateControlCallback = SetupNextGate;
        }

        // accessor overrides
        public override SacqBaseConfig CurrentConfig
        {
            get { return m_Config; }
        }

        public override SacqBaseResult CurrentResult
        {
            get { return m_Result; }
        }


        public override bool ValidHardware
        {
            get
            {
                // Every "as" lookup in Bind yields null for a missing name or wrong type, so
                // hardware counts as valid only when all three objects exist and each reports
                // valid hardware; before Bind the answer is false.
                if (m_ToronadoDmaDriver != null && m_ToronadoTrigger != null && m_ToronadoGate != null)
                    return m_ToronadoDmaDriver.ValidHardware && m_ToronadoTrigger.ValidHardware && m_ToronadoGate.ValidHardware; 
                else
                     return false; 
            }
        }


        // bind to the hardware objects
        public override void Bind(HardwareManager hwMgr)
        {
            // Base binding runs first; the lookups below only fill fields of this class.
            base.Bind(hwMgr);

            // Each lookup uses "as", so a missing registration leaves the field null rather than
            // throwing. LateConfigure and ValidHardware check the trigger, gate, digital IF and
            // DMA driver for null, and the preselector pair and trigger-out router are
            // null-checked where they are used.
            m_ToronadoDigitalIf = hwMgr.GetHardware("ToronadoDigitalIf") as ToronadoDigitalIf;
            m_ToronadoTrigger = hwMgr.GetHardware("ToronadoTrigger") as ToronadoTrigger;
            m_ToronadoGate = hwMgr.GetHardware("ToronadoGate") as ToronadoGate;
            m_ToronadoDmaDriver = hwMgr.GetHardware("ToronadoDmaDriver") as ToronadoDmaDriver;
            m_ToronadoBucketCompensator = hwMgr.GetHardware("ToronadoBucketCompensator") as ToronadoBucketCompensator;
            m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRoute;
            m_RbwAlignment = hwMgr.GetHardware("ResBwSwitchingGain") as ResBwSwitchingGain;
            m_PAAAlignment = hwMgr.GetHardware("PAASwitchingGain") as PAASwitchingGain;
            m_OverloadDetector = hwMgr.GetHardware("OverloadDetector") as ToronadoOverloadDetector;
            m_ToronadoFractionalTrigger = hwMgr.GetHardware("ToronadoFractionalTrigger") as ToronadoFractionalTrigger;
            m_BusCtrl = hwMgr.GetHardware("ILBControl") as ILBControl;
            m_Synth = hwMgr.GetHardware("Synthesizer") as Synthesizer;
            m_ToronadoTriggerOutRouter = hwMgr.GetHardware("ToronadoTriggerOutRouter") as ToronadoTriggerOutRouter;
            m_HWCapabilitiesContainer = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
            m_Preselector = hwMgr.GetHardware("Preselector") as Preselector;
            m_ToronadoVideoOut = hwMgr.GetHardware("ToronadoVideoOut") as ToronadoVideoOut;
            m_AdcDither = hwMgr.GetHardware("AdcDither") as AdcDither;
            m_rfpreselInputControl = hwMgr.GetHardware("InputControl") as RFPreselInputControl;
            m_rfPreselector = hwMgr.GetHardware("RFPreselector") as RFPreselector;

            // register for cal file changes
            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("DigitalIfPathDelays") as BasicCalFile;
            // Each handler keeps only particular row indexes of its file; a file that is not found
            // leaves its delay fields at zero.
            if (calFile != null)
                calFile.ItemChanged += DigitalIfPathDelaysRowChanged;

            calFile = AlignDataFactory.Instance.GetCalFile("DigitalIfPathVideoTriggerDelaysAnalog") as BasicCalFile;
            if (calFile != null)
                calFile.ItemChanged += DigitalIfPathVideoTriggerDelaysAnalogRowChanged;

            calFile = AlignDataFactory.Instance.GetCalFile("DigitalIfPathVideoTriggerDelaysDigital") as BasicCalFile;
            if (calFile != null)
                calFile.ItemChanged += DigitalIfPathVideoTriggerDelaysDigitalRowChanged;
        }


        // init method
        public override void Init()
        {
            // Dereferences m_HWCapabilitiesContainer and m_AdcDither directly, so Bind must have
            // found both before Init is called.
            SweptDifCapabilitiesContainer myCapabilityContainer = m_HWCapabilitiesContainer.GetNewSweptDifCapabilityContainer();
            string[] sweptRequestTypes = { "SweptBuckets" };
            string[] sweptFilterShapeTypes = { "Gaussian", "Flattop", "Custom" };

            // The container advertises only swept bucket requests with Gaussian, Flattop or Custom
            // filter shapes and no hardware corrections.
            myCapabilityContainer.Name = "SweptToronado";
            
            myCapabilityContainer.ADCDitherHighAvailable = m_AdcDither.HighAvailable;
            myCapabilityContainer.IFType = "NarrowBandIF";

            myCapabilityContainer.HardwareCorrectionsSupported = false;

            myCapabilityContainer.SupportedAcquisitionRequests = sweptRequestTypes;
            myCapabilityContainer.SupportedFilterShapes= sweptFilterShapeTypes; 

            myCapabilityContainer.ToronadoDif = m_ToronadoDigitalIf;

            // Each call adds another subscription, so calling Init more than once would make every
            // DMA update reach IncrementalUpdate more than once.
            if( m_ToronadoDmaDriver != null )
                m_ToronadoDmaDriver.OnIncrementalUpdate += IncrementalUpdate;
        }


        // cleanup
        public override bool DoneWithHw()
        {
            // success is never changed, so this method always returns true.
            bool success = true;

            if( m_ToronadoTrigger != null)
            {
                // Reads m_Config.TriggerConfig, so a config must have been stored by
                // EarlyConfigure before cleanup.
                m_ToronadoTrigger.ShutdownTrigger(m_Config.TriggerConfig);

                // The holdoff is re-loaded only after the final segment of a multi-segment sweep
                // and only when it is positive; a zero or negative holdoff is left as shutdown set
                // it.
                double TriggerHoldoffToRestore = m_Config.TriggerConfig.TriggerHoldoff;

                if(m_Config.MultiSegmentSweep && m_Config.EndSegment && TriggerHoldoffToRestore > 0.0)
                    m_ToronadoTrigger.ReloadTriggerHoldoff(TriggerHoldoffToRestore);

            }

            if (m_ToronadoGate != null)
            {
                m_ToronadoGate.ShutdownGate();
            }

            // Clears the mask delay that LateConfigure programmed into the overload detector.
            if (this.m_OverloadDetector != null)
                this.m_OverloadDetector.OverloadMaskDelay = 0;
            return success; 
        }


        public override bool EarlyConfigure(SacqBaseConfig config, SacqBaseResult result)
        {

            bool success = true;


            // A wrong config or result type throws InvalidCastException here, which turns into a
            // false return rather than an exception.
            try
            {
                m_Config = (SacqBucketConfig)config;
                m_Result = (SacqBucketResult)result;

                // Keeps the user's delay before LateConfigure adds path and IF delays to
                // TriggerDelaySec, so the unmodified value stays available.
                m_Config.UserTriggerDelay = m_Config.TriggerDelaySec;
            }
            catch (InvalidCastException)
            {
                success = false;
            }

            // When the first cast fails, m_Config still holds whatever it held before, and the
            // shutdown uses that value if it is not null.
            if( m_ToronadoTrigger != null && m_Config != null)
                m_ToronadoTrigger.ShutdownTrigger(m_Config.TriggerConfig);
            // Bus I/O is synced on every call, even when a cast failed.
            if (m_BusCtrl != null)
                m_BusCtrl.SyncIo();

            return success;

        }


        // Arm trigger state machine
        public override SacqReturnCODE ArmTrigger(AbortHandler abortHandler)
        {
            bool success;

            // A failed arm is reported as a trigger configuration failure; no other hardware is
            // touched here.
            success = m_ToronadoTrigger.ArmTrigger(m_Config.TriggerConfig, abortHandler);

            if (!success)
                return SacqReturnCODE.sacqReturnTRIGCONFIG_FAILURE;

            return SacqReturnCODE.sacqReturnOK;
        }


        // setup hardware required after sweep begins
        public override SacqReturnCODE SetupTrigger(AbortHandler abortHandler)
        {
            // Both factors start at zero and are passed by reference; DeriveSlopeAndOffset fills
            // them only for the three IQ analog outputs, and LogMag_dBm_Factors below then works
            // on the same pair.
            double vscale = 0, voffset = 0;

            if (m_Config.AnalogOutType == AnalogOutType.outputSweptFastspan || m_Config.AnalogOutType == AnalogOutType.outputSweptZeroSpan
                || m_Config.AnalogOutType == AnalogOutType.outputRealtimeFastspan)
            {
                // The gain passed here is FeGain plus the start-frequency RF flat gain plus the
                // RBW gain error from PreAlign, the same sum used for the log factors below.
                m_ToronadoBucketCompensator.DeriveSlopeAndOffset(ref vscale, ref voffset, m_Config.FeGain + m_Config.StartFreqRfFlatGain + m_AmpErrorsRbwGain);
                bool cleanVideoOut;
                // chopZero cleans the video output and marks it clean, chopBlank only marks it
                // clean, and chopNone or any other state leaves it unmarked.
                switch (m_Config.AnalogOutZeroSpanState)
                {
                    case AnalogOutZeroSpanState.chopZero:
                        m_ToronadoVideoOut.CleanVideoOut();
                        cleanVideoOut = true;
                        break;
                    case AnalogOutZeroSpanState.chopBlank: cleanVideoOut = true; break;
                    case AnalogOutZeroSpanState.chopNone: // fall through
                    default: cleanVideoOut = false; break;
                }

                m_ToronadoVideoOut.SetVideoOut(
                    m_Config.AnalogOutType,
                    m_Config.ScaleType,
                    m_Config.ScalePerDiv,
                    m_Config.RefLevel,
                    voffset,
                    
                    m_Config.AttenuationValue,
                    cleanVideoOut);
            }

            // Hold video is suppressed (1) unless time gating is on, in which case it is allowed
            // (0).
            if (m_Config.GateConfig.TGState)
            {
                m_ToronadoDigitalIf.SuppressHoldVideo = 0;
            }
            else
            {
                m_ToronadoDigitalIf.SuppressHoldVideo = 1;
            }

            // Normally swept analog output gets a cleaned video output instead of the IQ setup
            // above.
            if (m_Config.AnalogOutType == AnalogOutType.outputNormallySwept)
            {
                m_ToronadoVideoOut.CleanVideoOut();
            }

            // convert gain to dac height for log display
            if (!m_ToronadoBucketCompensator.LogMag_dBm_Factors(ref vscale, ref voffset, m_Config.FeGain + m_Config.StartFreqRfFlatGain + m_AmpErrorsRbwGain))
            {
                // Without the log factors the trigger and gate cannot turn video levels into DAC
                // heights, so setup stops here before arming anything.
                return SacqReturnCODE.sacqReturnRESOURCE_MISSING;
            }
            // Trigger and gate receive the same scale and offset, so their level thresholds share
            // one conversion.
            m_Config.TriggerConfig.VideoScale = vscale;
            m_Config.GateConfig.VideoScale = vscale;
            m_Config.TriggerConfig.VideoOffset = voffset;
            m_Config.GateConfig.VideoOffset = voffset;

            // The overload detector is armed before the sweep; CheckOverloadStatus later reads
            // what it caught.
            m_OverloadDetector.Arm();

            // The preselector overload latch is reset only when the signal is routed through the
            // preselector, the same condition CheckOverloadStatus uses before reading it.
            if (m_rfpreselInputControl != null && m_rfPreselector != null)
            {
                if (m_rfPreselector.RFPreselectorRoute == RFPreselector.RFPreselectorRouteSelectEnum.Preselected)
                {
                    m_rfpreselInputControl.ResetHardwareOverload();
                }
            }

            // The gate is enabled here only when the exact number of gates mode is off; in that
            // mode VerifyTrigger can supply gate triggers through
            // FillUpDiscardedBucketsWithCPUGateTrigger instead.
            if (m_Config.GateConfig.ExactNumberOfGates == false)
            {
                if (!m_ToronadoGate.EnableGate(m_Config.GateConfig, abortHandler))
                {
                    return SacqReturnCODE.sacqReturnTRIGCONFIG_FAILURE;
                }
                else
                {
                    return SacqReturnCODE.sacqReturnOK;
                }
            }
            else
            {
                return SacqReturnCODE.sacqReturnOK;
            }
        }

        /// <summary>
        /// This callback was designed for the DMA driver, but when the driver is buffered the 
        /// SWEEP LENGTH option is not used. 
        /// </summary>
        /// <param name="sender">ToronadoDmaDriver object</param>
        /// <param name="eventArgs">contains arguments from the DMA driver</param>
        public override void IncrementalUpdate(Object sender, IncrementalUpdateEventArgs eventArgs)
        {
            // Handler for the DMA driver's OnIncrementalUpdate event, subscribed in Init; it reads
            // m_Config, so updates must arrive only after a config is stored.
            bool success = false;
            SacqReturnCODE errorCode = SacqReturnCODE.sacqReturnOK;
            int segmentStart = eventArgs.IncDataSegment;
            int sweepBuckets = eventArgs.NewIncrementalBuckets;
            ArraySegmentEx<int> buffer = eventArgs.Buffer;

            // When Interpolating is set nothing is scaled here and success stays false, so a
            // registered UpdateIntervalMethod receives sacqReturnDATA_BUFF_FAILURE for that block.
            if (m_Config.Interpolating == false)
            {
                success = ScaleAndCopy(buffer);
                if (success)
                {
                    // the incremental buffer is reused
                    // setting Xincrement defines the length of a segment (2^15 buckets)
                    for (int i = 0; i < m_Result.Signals.Length; i++)
                    {
                        if (m_Result.Signals[i] != null)
                            m_Result.Signals[i].Xincrement = ((double)m_Config.SegSweeptime / m_Config.AcquisitionPoints);
                    }
                }

                // Overload flags are copied into the result after each incremental block, not only
                // in PostAcquire.
                CheckOverloadStatus();
            }

            // The callback receives the segment start and the new bucket count from the event
            // arguments, along with the scaling outcome.
            if (m_Config.UpdateIntervalMethod != null)
            {
                errorCode = (success) ? SacqReturnCODE.sacqReturnOK : SacqReturnCODE.sacqReturnDATA_BUFF_FAILURE;
                m_Config.UpdateIntervalMethod(segmentStart, sweepBuckets, errorCode);
            }
        }

        /// <summary>
        /// May be called after an acquisition instead of AutoRetrieval if segment size
        /// was set too large
        /// </summary>
        /// <returns></returns>
        public override bool FinalPostProcess()
        {
            // Performs no work and always reports success.
            return true;
        }

        /// <summary>
        /// Tells the FPGA all the configuration parameters to be used for the acquisition.
        /// Sample rates should already be set when this method is called.
        /// </summary>
        public override bool LateConfigure(AbortHandler abortHandler)
        {
            bool success = true;
            bool triggerDone = true;
            // Returns false before changing any state if any of the four core hardware objects is
            // missing.
            if ((m_ToronadoTrigger == null) || (m_ToronadoGate == null) || (m_ToronadoDigitalIf == null) || (m_ToronadoDmaDriver == null))
            {
                return false;
            }

            // All three terms are cleared on each call; the block below only sets the over-sweep
            // term when its conditions hold, and PreAlign supplies the RBW gain.
            m_AmpErrorsRbwGain = 0;
            m_AmpErrorsOverSweepComp = 0;
            m_YTFMinStepSize = 0;

            // Sweep compensation applies only to the Gaussian RBW while sweeping (rate above zero)
            // with Normal, Sample or Peak detection, and never with time gating or preselector
            // stepping. Any other case leaves the compensation at zero.
            if (m_Config.IfBwType == IfBwTypeSELECT.ifbwGAUSSIAN && m_Config.SweepRate > 0.0
                && (m_Config.DetectionMode == DetectorMode.Normal || m_Config.DetectionMode == DetectorMode.Sample || m_Config.DetectionMode == DetectorMode.Peak)
                && !m_Config.GateConfig.TGState && !m_Config.GateConfig.RFPreselStepMode)
            {
                // Worked example: with an effective IF bandwidth and IfBw both 1000,
                // VideoBandwidth 1000 and SweepRate 1e6, the offset is 0.4413 and ScaledVbw is 1.
                // nomDenomSum is then 1.1947, Term1 is about 0.386 and Term2 about 0.254, giving
                // roughly 0.64 dB of compensation.
                double effectiveIfBw = m_ToronadoDigitalIf.PreviewSweepCompFactor(m_Config.IfBw, m_Config.IfBwType) * m_Config.IfBw;
                double offsetFromIFCenter = 0.4413 * m_Config.SweepRate / (effectiveIfBw * effectiveIfBw);
                double ScaledVbw = m_Config.SweepRate / (m_Config.IfBw * m_Config.VideoBandwidth);
                double nomDenomSum = 1.0 + offsetFromIFCenter * offsetFromIFCenter;
                double ScaledVbwSquared = ScaledVbw * ScaledVbw;
                double Term1 = 5.0 * Math.Log10(nomDenomSum);
                double Term2 = 0.304 * ScaledVbwSquared / nomDenomSum;
                m_AmpErrorsOverSweepComp = Term1 + Term2;

                /* If compensation is greater than about 2.5 dB, the distortion starts to be apparant (non-linear behavior) */
                if (m_AmpErrorsOverSweepComp > 2.5)
                    m_AmpErrorsOverSweepComp = 2.5;
            }

            // Prefilter compensation is applied only when the signal route object exists and the
            // config asks for it.
            if (m_AifSignalRoute != null && m_Config.UsePrefilterCompensation == true)
            {
                m_ToronadoDigitalIf.SetPrefilterCompensation(m_Config.IfBw, m_Config.IfBwType, m_AifSignalRoute.PrefilterBandWidthInHz, m_AifSignalRoute.Prefilter);
            }

            // configure the decimation ratio, noise bandwidth
            m_Result.RBWNoiseBandwidth = m_ToronadoDigitalIf.PreviewIfBwNoiseFactor(m_Config.IfBw, m_Config.IfBwType);
            // Noise bandwidth and video decimation are set on every call, unlike the IF bandwidth
            // below.
            m_ToronadoDigitalIf.VideoDecimation = (uint)m_Config.VideoDecimation;
            
            // The IF bandwidth is programmed and reported only on the first acquisition; later
            // acquisitions keep the filter and leave ActualIFBW as it was.
            if (m_Config.IsFirstAcquisition)
            {
                m_Result.ActualIFBW = m_ToronadoDigitalIf.SetIfBandwidth(m_Config.IfBw, m_Config.IfBwType, m_Config.SacqReqType);
                m_Result.ActualIFType = IFTypes.NarrowBandIF;
            }

            // configure the demodulator
            m_ToronadoDigitalIf.MixMod = (uint)AcqDataModes.RAW;

            // verify this is called before setting up the detectors
            m_ToronadoDigitalIf.SetEMIBand(m_Config.emiBand);

            if (m_Config.IsFirstAcquisition)
            {
                // These are the same three analog output types for which SetupTrigger derives the
                // IQ slope and offset.
                bool iqToAnyOut = false;
                if( (m_Config.AnalogOutType == AnalogOutType.outputRealtimeFastspan) 
                    || (m_Config.AnalogOutType == AnalogOutType.outputSweptZeroSpan) || (m_Config.AnalogOutType == AnalogOutType.outputSweptFastspan) )
                {
                    iqToAnyOut = true;
                }
                m_ToronadoDigitalIf.SetVideoProcessing(
                            m_Config.VideoBandwidths,
                            m_Config.DetectionModes,
                            m_Config.AverageTypes,
                            m_Config.NumDetectors,
                            m_Config.Interpolating,
                            iqToAnyOut);
            }
            else
            {
                // must always use video filter when digital IF IF FFT filter is programmed 
                // with full pass filter (m_resolutionFilters = 0). Use VBW, DET, TRC if they exist,
                // else use RBW with a VBW setting of 5KHz
                m_ToronadoDigitalIf.SetVBWSettling();
            }

            // setup trigger parameters
            m_Config.TriggerConfig.VbwActive = true;

            // setup timing
            var setupTimingParms = new ToronadoTrigger.TimingConfig();
            // Timing parameters are built fresh each call, while the capture config is reused and
            // reset.
            setupTimingParms.Reset();

            // setup the capture count
            m_CaptureConfig.Reset();
            // Continuous capture and first-acquisition flags are copied into the capture, gate and
            // trigger configs so all three agree.
            m_CaptureConfig.ContinuousCapture = m_Config.ContinuousCapture;
            m_CaptureConfig.IsFirstAcquisition = m_Config.IsFirstAcquisition;

            // shared between gates and triggers
            m_Config.GateConfig.ContinuousCapture = m_Config.ContinuousCapture;
            m_Config.TriggerConfig.ContinuousCapture = m_Config.ContinuousCapture;
            m_Config.TriggerConfig.IsFirstAcquisition = m_Config.IsFirstAcquisition;

            // Because && binds tighter than ||, each clause pairs a detector count guard with its
            // slot check, so only configured detectors among the first three are examined.
            m_RosenFell_Active = !m_Config.Interpolating && (m_Config.NumDetectors >= 1 && m_Config.DetectionModes[0] == DetectorMode.RosenFell
                || m_Config.NumDetectors >= 2 && m_Config.DetectionModes[1] == DetectorMode.RosenFell
                || m_Config.NumDetectors >= 3 && m_Config.DetectionModes[2] == DetectorMode.RosenFell);

            //Set the length of the FIFO to be equal to a segment
            setupTimingParms.SweepLength = m_Config.SweepLength;
            // SweepLength and BucketLength are in samples; the trigger delay added below extends
            // SweepLength further.
            setupTimingParms.BucketLength = m_Config.BucketLengthCount;

            setupTimingParms.CompLagDelay = (uint)m_Config.CompLagDelay;
            setupTimingParms.CompLeadDelay = (uint)m_Config.CompLeadDelay;
            setupTimingParms.PostSweepCapture = (uint)m_Config.PostSweepCapture;
            setupTimingParms.VariableFirstBucketLength = m_Config.VariableFirstBucketLengthCount;

            // With a variable first bucket, the trigger config still receives the regular bucket
            // length.
            if (m_Config.VariableFirstBucketLengthCount > 0)
            {
                m_Config.TriggerConfig.BucketLength = m_Config.BucketLengthCount;
            }

            // ScaleAndCopy and AutoRetrieval later divide the DMA trigger offset by this channel
            // count.
            m_CaptureConfig.Channels = (uint)m_ToronadoDigitalIf.ChannelsUsed;
            // configure the digital detectors
            // only pass the max value of the detector or pass 2 channels of data (2 because where IQ).
            m_CaptureConfig.AcqType = ToronadoDmaDriver.AcqSource.BktAcq;

            m_CaptureConfig.UpdateInterval = m_Config.UpdateInterval;


            m_CaptureConfig.SoftwareGateCtrl = m_Config.GateConfig.SoftwareGateControl;
            m_CaptureConfig.TGState = m_Config.GateConfig.TGState;
            m_CaptureConfig.TGTriggerType = m_Config.GateConfig.TGTriggerType;
            m_CaptureConfig.RFPreselStepMode = m_Config.GateConfig.RFPreselStepMode;

            // The software gate callback is registered for software gate control, for time gating
            // with either a preselector step frequency or an internal source trigger, or for RF
            // preselector stepping.
            if (m_CaptureConfig.SoftwareGateCtrl ||
                (m_Config.GateConfig.TGState
                    && (m_Config.PreselectorStepFreq > 0.0
                        || m_Config.GateConfig.TGTriggerType == SourceTriggerSource.InternalSourceTrigger))
                || m_Config.GateConfig.RFPreselStepMode)
            {
                m_ToronadoDmaDriver.SetGateControlMethod(m_GateControlCallback);
            }

            // Capture and timing share one bucket length, which is what the pre-trigger division
            // below relies on.
            m_CaptureConfig.BucketLength = setupTimingParms.BucketLength;

            if (m_Config.Interpolating)
            {
                // Interpolating capture counts whole buckets in the sweep minus 10 samples; for
                // example, SweepLength 10010 with BucketLength 100 gives 100, and integer division
                // drops any partial bucket.
                m_CaptureConfig.PostTriggerCount = (uint)((setupTimingParms.SweepLength - 10) / setupTimingParms.BucketLength);
            }
            else
            {
                m_CaptureConfig.PostTriggerCount = (uint)m_Config.AcquisitionPoints;
            }
            // Auto-discarded buckets are passed through unchanged; ordinary discarded buckets are
            // set in the trigger delay branches below.
            m_CaptureConfig.AutoDiscardedCount = (uint)m_Config.AutoDiscardBuckets;
           
            // Cleared here and then set by whichever trigger delay branch runs below.
            m_Result.TriggerDelayRemainderInSecs = 0.0;

            // This compensates for the capture system delay, which is always in effect
            double addOnDelay = 0;

            // External video triggers add the analog delay plus the digital delay counted in
            // buckets; a digital value of 2 with BucketLength 64 adds the time of 128 samples.
            if (m_Config.TriggerConfig.TriggerType == TriggerSource.ExternalVideoTrigger)
            {
                addOnDelay += m_DifNarrowBandwidthVideoTriggerDelayAnalog;
                addOnDelay += m_DifNarrowBandwidthVideoTriggerDelayDigital * m_CaptureConfig.BucketLength / ToronadoDigitalIf.SampleClockRate;
            }
            else
            {
                addOnDelay += m_DifNarrowBandwidthDelay;
            }

            // must add the IF BW delay to the trigger delay for fast span and zero span
            if (m_Config.SweepRate == 0)
            {
                // IF bandwidth delay is added only in zero span, only when compensation is
                // requested, and never for free-running or external video triggers.
                if (m_Config.CompensateZeroSpanTriggerDelay)
                {
                    if (m_Config.TriggerConfig.TriggerType != TriggerSource.InternalFreeRunningTrigger && m_Config.TriggerConfig.TriggerType != TriggerSource.ExternalVideoTrigger)
                    {
                        addOnDelay += m_ToronadoDigitalIf.PreviewIfBwDelayInSec(m_Config.IfBw, m_Config.IfBwType, SacqCaptureSELECT.sacqBUCKETcapture);
                    }
                }
            }
            
            // TV line triggers fall into the else branch above, so they receive the narrow
            // bandwidth delay and this TV delay together.
            if (m_Config.TriggerConfig.TriggerType == TriggerSource.ExternalLMTrigger)
            {
                addOnDelay += m_DifNarrowBandwidthTVTriggerDelay;
            }

            // TriggerDelaySec now includes every path delay, while UserTriggerDelay still holds
            // the value saved in EarlyConfigure.
            m_Config.TriggerDelaySec += addOnDelay;

            // Rounds to the nearest whole sample, so a delay of 2.6 samples adds 3.
            int addSamples = (int)(addOnDelay * ToronadoDigitalIf.SampleClockRate + 0.5);
            
            // The capture sweep length includes the added samples.
            setupTimingParms.SweepLength += (ulong)addSamples;

            m_CaptureConfig.SweepLength = setupTimingParms.SweepLength;

            // Worked example: a delay of minus 1050 samples with BucketLength 100 gives
            // PreTriggerCount round(10.5) = 11. With 1000 points the post count becomes 989 + 1 =
            // 990, PreTriggerDelay is 1050, and the remainder is the time of +50 samples.
            if (m_Config.TriggerDelaySec < 0.0)
            {
                m_CaptureConfig.PreTriggerCount = (uint)(-1.0 * m_Config.TriggerDelaySec * ToronadoDigitalIf.SampleClockRate / setupTimingParms.BucketLength + 0.5);

                // Keeps the unsigned subtraction from wrapping; when the pre-trigger buckets cover
                // every point, only the added bucket is left.
                if (m_CaptureConfig.PostTriggerCount > m_CaptureConfig.PreTriggerCount)
                {
                    m_CaptureConfig.PostTriggerCount -= m_CaptureConfig.PreTriggerCount;
                }
                else
                {
                    m_CaptureConfig.PostTriggerCount = 0;
                }
                m_CaptureConfig.PostTriggerCount += 1; // One extra for some reason

                setupTimingParms.PreTriggerDelay = (uint)Math.Ceiling(-m_Config.TriggerDelaySec * ToronadoDigitalIf.SampleClockRate);

                m_Result.TriggerDelayRemainderInSecs = m_Config.TriggerDelaySec +
                    m_CaptureConfig.PreTriggerCount * setupTimingParms.BucketLength / ToronadoDigitalIf.SampleClockRate;


                m_CaptureConfig.DiscardedCount = (uint)m_Config.DiscardBuckets;
            }
            else
            {
                // A positive delay truncates to whole samples, and the fraction goes to the
                // result; 10.7 samples gives PostTriggerDelay 10 and a remainder of 0.7 sample
                // period.
                setupTimingParms.PostTriggerDelay = (uint)(m_Config.TriggerDelaySec * ToronadoDigitalIf.SampleClockRate);

                m_Result.TriggerDelayRemainderInSecs = m_Config.TriggerDelaySec - setupTimingParms.PostTriggerDelay / ToronadoDigitalIf.SampleClockRate;

                m_CaptureConfig.DiscardedCount = (uint)m_Config.DiscardBuckets;
            }

            // With an average detector in use, triggering and gating run on log magnitude;
            // otherwise they run on video data.
            if (m_ToronadoDigitalIf.AverageDetectorInUse != 0)
            {
                m_Config.TriggerConfig.TrigData = SacqTriggerConfig.TrigDataType.LogMag;
                m_Config.GateConfig.TrigData = SacqTriggerConfig.TrigDataType.LogMag;
            }
            else
            {
                m_Config.TriggerConfig.TrigData = SacqTriggerConfig.TrigDataType.Video;
                m_Config.GateConfig.TrigData = SacqTriggerConfig.TrigDataType.Video;
            }

            // The ATC gate method passes triggerDone false to SetupCapture, and AutoRetrieval also
            // skips VerifySweepEnd for it.
            if (GateMethod.gateControlATC == m_Config.GateConfig.GateMethod)
            {
                triggerDone = false; 
            }

            // FirstBucketOdd is set only when RosenFell detection is active and the config asks
            // for it.
            if (m_RosenFell_Active && m_Config.FirstBucketOdd)
            {
                setupTimingParms.FirstBucketOdd = 1;
            }

            // send setup capture to the trigger FPGA
            if (!m_ToronadoTrigger.SetupTiming(setupTimingParms))
            {
                // Timing goes to the trigger FPGA before the capture, and both are set up before
                // the trigger and the gate; any failure returns false and leaves the later steps
                // unprogrammed.
                return false;
            }

            if (!m_ToronadoDmaDriver.SetupCapture(m_CaptureConfig, triggerDone))
            {
                return false;
            }

            // configure the gates
            m_Config.GateConfig.AvgDetectorChannels = m_ToronadoDigitalIf.AverageDetectorInUse;
            // Detectors keep their contents across gates in this path.
            m_Config.GateConfig.ClearDetectorsBetweenGates = false;

            // Each gate duration is converted from seconds to rounded samples, and only the first
            // gate is adjusted by a negative trigger delay in samples.
            if (m_Config.GateConfig.GateDurationsSec != null && m_Config.GateConfig.GateDurationsSec.Length > 0)
            {
                m_Config.GateConfig.GateDurationsCount = new uint[m_Config.GateConfig.GateDurationsSec.Length];
                for (int iIndex = 0; iIndex < m_Config.GateConfig.GateDurationsSec.Length; iIndex++)
                {
                    uint numSamples = (uint)Math.Round(m_Config.GateConfig.GateDurationsSec[iIndex] * ToronadoDigitalIf.SampleClockRate);
                    if (iIndex == 0 && m_Config.TriggerDelaySec < 0)
                    {
                        numSamples += (uint)Math.Round(m_Config.TriggerDelaySec * ToronadoDigitalIf.SampleClockRate);
                    }
                    m_Config.GateConfig.GateDurationsCount[iIndex] = numSamples;
                }
            }

            // The QPD detector is cleared only on the first acquisition of a QPD measurement.
            if (m_Config.DetectionMode == DetectorMode.Qpd && m_Config.IsFirstAcquisition)
            {
                m_ToronadoDigitalIf.ClearAndSetQPD(false);
            }

            if (!m_ToronadoTrigger.SetupTrigger(m_Config.TriggerConfig, abortHandler))
            {
                return false;
            }

            if (!m_ToronadoGate.SetupGate(m_Config.GateConfig))
            {
                return false;
            }

            // configure the overload detector
            m_OverloadDetector.OverloadMaskDelay = (int)((m_Config.BucketLengthCount * m_Config.DiscardBuckets + m_Config.CompLeadDelay) * 3 - 2);
            // Mask delay is (BucketLengthCount × DiscardBuckets + CompLeadDelay) × 3 − 2; for
            // example, bucket 100, discard 2 and lead 10 give 628. The remask delay is the bucket
            // length times the discard count at end of sweep.
            m_OverloadDetector.OverloadRemaskDelay = (ulong)(double)(m_Config.BucketLengthCount * (int)m_Config.DiscardBucketsAtEndOfSweepCount);


            // success is never cleared, so reaching this line means every step succeeded.
            return success;
        }

        public override bool LateConfigureForAnalogDemod(AbortHandler abortHandler)
        {
            // This variant applies sweep compensation even with gating and always programs the IF
            // bandwidth. It uses stream channel 1 for video processing, adds delays straight to
            // TriggerDelaySec without extending the capture sweep length, and adds no TV delay. It
            // sets no gate durations and no remask delay.
            bool success = true;
            bool triggerDone = true;

            if ((m_ToronadoTrigger == null) || (m_ToronadoGate == null) || (m_ToronadoDigitalIf == null) || (m_ToronadoDmaDriver == null))
            {
                return false;
            }

            m_AmpErrorsRbwGain = 0; // no calibration capability yet
            m_AmpErrorsOverSweepComp = 0;

            // Same compensation formula and 2.5 dB cap as LateConfigure, without the time gating
            // and preselector stepping exclusions.
            if (m_Config.IfBwType == IfBwTypeSELECT.ifbwGAUSSIAN && m_Config.SweepRate > 0.0
                && (m_Config.DetectionMode == DetectorMode.Normal || m_Config.DetectionMode == DetectorMode.Sample || m_Config.DetectionMode == DetectorMode.Peak))
            {
                double effectiveIfBw = m_ToronadoDigitalIf.PreviewSweepCompFactor(m_Config.IfBw, m_Config.IfBwType) * m_Config.IfBw;
                double offsetFromIFCenter = 0.4413 * m_Config.SweepRate / (effectiveIfBw * effectiveIfBw);
                double ScaledVbw = m_Config.SweepRate / (m_Config.IfBw * m_Config.VideoBandwidth);
                double nomDenomSum = 1.0 + offsetFromIFCenter * offsetFromIFCenter;
                double ScaledVbwSquared = ScaledVbw * ScaledVbw;
                double Term1 = 5.0 * Math.Log10(nomDenomSum);
                double Term2 = 0.304 * ScaledVbwSquared / nomDenomSum;
                m_AmpErrorsOverSweepComp = Term1 + Term2;

                /* If compensation is greater than about 2.5 dB, the distortion starts to be apparant (non-linear behavior) */
                if (m_AmpErrorsOverSweepComp > 2.5)
                    m_AmpErrorsOverSweepComp = 2.5;
            }

            if (m_AifSignalRoute != null && m_Config.UsePrefilterCompensation == true)
            {
                m_ToronadoDigitalIf.SetPrefilterCompensation(m_Config.IfBw, m_Config.IfBwType, m_AifSignalRoute.PrefilterBandWidthInHz, m_AifSignalRoute.Prefilter);
            }

            // configure the decimation ratio
            m_ToronadoDigitalIf.VideoDecimation = (uint)m_Config.VideoDecimation;

                // The IF bandwidth is programmed on every call here, with a fourth argument of
                // false.
                m_Result.ActualIFBW = m_ToronadoDigitalIf.SetIfBandwidth(m_Config.IfBw, m_Config.IfBwType, m_Config.SacqReqType, false);
                m_Result.ActualIFType = IFTypes.NarrowBandIF;

            // configure the demodulator
            m_ToronadoDigitalIf.MixMod = (uint)AcqDataModes.RAW;

                // Video processing goes to stream channel 1 and takes no IQ-to-output flag.
                m_ToronadoDigitalIf.SetVideoProcessingStreamCh1(
                            m_Config.VideoBandwidths,
                            m_Config.DetectionModes,
                            m_Config.AverageTypes,
                            m_Config.NumDetectors,
                            m_Config.Interpolating);

            // setup trigger parameters
            m_Config.TriggerConfig.VbwActive = true;

            // setup timing
            var setupTimingParms = new ToronadoTrigger.TimingConfig();
            setupTimingParms.Reset();

            // setup the capture count
            m_CaptureConfig.Reset();

            // Same RosenFell detection as LateConfigure, with explicit parentheses.
            m_RosenFell_Active = !m_Config.Interpolating && (
                   (m_Config.NumDetectors >= 1 && m_Config.DetectionModes[0] == DetectorMode.RosenFell)
                || (m_Config.NumDetectors >= 2 && m_Config.DetectionModes[1] == DetectorMode.RosenFell)
                || (m_Config.NumDetectors >= 3 && m_Config.DetectionModes[2] == DetectorMode.RosenFell));

            //Set the length of the FIFO to be equal to a segment
            setupTimingParms.SweepLength = m_Config.SweepLength;
            setupTimingParms.BucketLength = m_Config.BucketLengthCount;

            setupTimingParms.CompLagDelay = (uint)m_Config.CompLagDelay;
            setupTimingParms.CompLeadDelay = (uint)m_Config.CompLeadDelay;
            setupTimingParms.PostSweepCapture = (uint)m_Config.PostSweepCapture;
            setupTimingParms.VariableFirstBucketLength = m_Config.VariableFirstBucketLengthCount;

            if (m_Config.VariableFirstBucketLengthCount > 0)
            {
                m_Config.TriggerConfig.BucketLength = m_Config.BucketLengthCount;
            }

            m_CaptureConfig.Channels = (uint)m_ToronadoDigitalIf.ChannelsUsed;
                // only pass the max value of the detector or pass 2 channels of data (2 because where IQ).
                m_CaptureConfig.AcqType = ToronadoDmaDriver.AcqSource.BktAcq;

            m_CaptureConfig.UpdateInterval = m_Config.UpdateInterval;


            m_CaptureConfig.SoftwareGateCtrl = m_Config.GateConfig.SoftwareGateControl;
            m_CaptureConfig.TGState = m_Config.GateConfig.TGState;
            m_CaptureConfig.TGTriggerType = m_Config.GateConfig.TGTriggerType;
            m_CaptureConfig.RFPreselStepMode = m_Config.GateConfig.RFPreselStepMode;

            // The callback is registered without the preselector step frequency clause used in
            // LateConfigure.
            if (m_CaptureConfig.SoftwareGateCtrl ||
                (m_Config.GateConfig.TGState
                    && m_Config.GateConfig.TGTriggerType == SourceTriggerSource.InternalSourceTrigger)
                || m_CaptureConfig.RFPreselStepMode)
            {
                m_ToronadoDmaDriver.SetGateControlMethod(m_GateControlCallback);
            }

            m_CaptureConfig.BucketLength = setupTimingParms.BucketLength;

            if (m_Config.Interpolating)
            {
                m_CaptureConfig.PostTriggerCount = (uint)((setupTimingParms.SweepLength - 10) / setupTimingParms.BucketLength);
            }
            else
            {
                m_CaptureConfig.PostTriggerCount = (uint)m_Config.AcquisitionPoints;
            }
            m_CaptureConfig.AutoDiscardedCount = (uint)m_Config.AutoDiscardBuckets;

            m_Result.TriggerDelayRemainderInSecs = 0.0;

            // must add the IF BW delay to the trigger delay for fast span and zero span
            if (m_Config.SweepRate == 0)
            {
                if (m_Config.CompensateZeroSpanTriggerDelay)
                {
                    // The zero span IF bandwidth delay is added to TriggerDelaySec first, and the
                    // system path delay below is added on top of it.
                    if (m_Config.TriggerConfig.TriggerType != TriggerSource.InternalFreeRunningTrigger && m_Config.TriggerConfig.TriggerType != TriggerSource.ExternalVideoTrigger)
                    {
                        m_Config.TriggerDelaySec += m_ToronadoDigitalIf.PreviewIfBwDelayInSec(m_Config.IfBw, m_Config.IfBwType, SacqCaptureSELECT.sacqBUCKETcapture);
                    }
                }
            }

            // The path delay is added only for trigger types that SystemPathDelayCompRequired
            // accepts, while LateConfigure adds it for every type.
            if (ToronadoTrigger.SystemPathDelayCompRequired(m_Config.TriggerConfig.TriggerType))
            {
                // This compensates for the capture system delay
                if (m_Config.TriggerConfig.TriggerType == TriggerSource.ExternalVideoTrigger)
                {
                    m_Config.TriggerDelaySec += m_DifNarrowBandwidthVideoTriggerDelayAnalog;
                    m_Config.TriggerDelaySec += m_DifNarrowBandwidthVideoTriggerDelayDigital * m_CaptureConfig.BucketLength / ToronadoDigitalIf.SampleClockRate;
                }
                else
                {
                    m_Config.TriggerDelaySec += m_DifNarrowBandwidthDelay;
                }
            }

            // Same pre- and post-trigger arithmetic as LateConfigure, so the worked example there
            // applies unchanged.
            if (m_Config.TriggerDelaySec < 0.0)
            {
                m_CaptureConfig.PreTriggerCount = (uint)(-1.0 * m_Config.TriggerDelaySec * ToronadoDigitalIf.SampleClockRate / setupTimingParms.BucketLength + 0.5);

                if (m_CaptureConfig.PostTriggerCount > m_CaptureConfig.PreTriggerCount)
                {
                    m_CaptureConfig.PostTriggerCount -= m_CaptureConfig.PreTriggerCount;
                }
                else
                {
                    m_CaptureConfig.PostTriggerCount = 0;
                }
                m_CaptureConfig.PostTriggerCount += 1; // One extra for some reason

                setupTimingParms.PreTriggerDelay = (uint)Math.Ceiling(-m_Config.TriggerDelaySec * ToronadoDigitalIf.SampleClockRate);

                m_Result.TriggerDelayRemainderInSecs = m_Config.TriggerDelaySec +
                    m_CaptureConfig.PreTriggerCount * setupTimingParms.BucketLength / ToronadoDigitalIf.SampleClockRate;


                m_CaptureConfig.DiscardedCount = (uint)m_Config.DiscardBuckets;
            }
            else
            {
                setupTimingParms.PostTriggerDelay = (uint)(m_Config.TriggerDelaySec * ToronadoDigitalIf.SampleClockRate);

                m_Result.TriggerDelayRemainderInSecs = m_Config.TriggerDelaySec - setupTimingParms.PostTriggerDelay / ToronadoDigitalIf.SampleClockRate;

                m_CaptureConfig.DiscardedCount = (uint)m_Config.DiscardBuckets;
            }

            if (m_ToronadoDigitalIf.AverageDetectorInUse != 0)
            {
                m_Config.TriggerConfig.TrigData = SacqTriggerConfig.TrigDataType.LogMag;
                m_Config.GateConfig.TrigData = SacqTriggerConfig.TrigDataType.LogMag;
            }
            else
            {
                m_Config.TriggerConfig.TrigData = SacqTriggerConfig.TrigDataType.Video;
                m_Config.GateConfig.TrigData = SacqTriggerConfig.TrigDataType.Video;
            }

            if (GateMethod.gateControlATC == m_Config.GateConfig.GateMethod)
            {
                triggerDone = false;
            }

            if (m_RosenFell_Active && m_Config.FirstBucketOdd)
            {
                setupTimingParms.FirstBucketOdd = 1;
            }

            // The capture sweep length is the configured value, because no delay samples are added
            // in this path.
            m_CaptureConfig.SweepLength = m_Config.SweepLength;

            // send setup capture to the trigger FPGA
            if (!m_ToronadoTrigger.SetupTiming(setupTimingParms))
            {
                return false;
            }

            if (!m_ToronadoDmaDriver.SetupCapture(m_CaptureConfig, triggerDone))
            {
                return false;
            }

            // configure the gates
            m_Config.GateConfig.AvgDetectorChannels = m_ToronadoDigitalIf.AverageDetectorInUse;

            if (!m_ToronadoTrigger.SetupTrigger(m_Config.TriggerConfig, abortHandler))
            {
                return false;
            }

            if (!m_ToronadoGate.SetupGate(m_Config.GateConfig))
            {
                return false;
            }

            // configure the overload detector
            m_OverloadDetector.OverloadMaskDelay = (int)((m_Config.BucketLengthCount * m_Config.DiscardBuckets + m_Config.CompLeadDelay) * 3 - 2);


            // Returns true only if all setup calls above succeeded.
            return success;
        }

        public override bool PreAlign(AbortHandler abortHandler)
        {
            // Both alignments are attempted independently, and either failure makes the result
            // false.
            bool success = true;

            if (m_RbwAlignment != null && m_Config.UseCorrections)
            {
                try
                {
                    // If this throws, the message is logged and m_AmpErrorsRbwGain keeps its
                    // previous value.
                    m_AmpErrorsRbwGain = m_RbwAlignment.getGainError(abortHandler);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine("SacqToronadoBucketGenerator::PreAlign: Error during snapshot acquisition   "  +  e.Message);
                    success = false;
                }
            }
            // PAA alignment in VXA
            PathModelOptions pathOptions = PathModelOptions.Instance;
            // PAA alignment runs only when the path model has the PAA option; its return value is
            // not used here.
            if (pathOptions.IsOption("PAA"))
            {
                if (m_PAAAlignment != null && m_Config.UsePAACorrections)
                {
                    try
                    {
                        m_PAAAlignment.getGainError(abortHandler);
                    }
                    catch (Exception)
                    {
                        System.Diagnostics.Debug.WriteLine("SacqToronadoBucketGenerator::PreAlign: Error during snapshot acquisition - PAA");
                        success = false;
                    }
                }
            }
            return success;
        }

        public override bool AutoRetrieval(AbortHandler abortHandler)
        {
            // Returns false without touching hardware when no config or result is stored.
            bool success = false;

            if (m_Config != null && m_Result != null)
            {
                // The raw buffer is reused when it can hold TotalPoints; otherwise a new segment
                // comes from MemoryManager.
                if (m_RawData == null || m_RawData.MaxLength < (int)m_CaptureConfig.TotalPoints)
                    m_RawData = MemoryManager.GetSegmentInt((int)m_CaptureConfig.TotalPoints);
                else
                    m_RawData.Resize((int)m_CaptureConfig.TotalPoints);

                // Reads all capture points into the interleaved raw buffer, waiting as needed.
                success = m_ToronadoDmaDriver.GetData(m_RawData,
                                                        m_CaptureConfig.TotalPoints,
                                                        true,
                                                        abortHandler);

                // After good data, the sweep end is verified unless the gate method is ATC or the
                // trigger is in strip chart mode, and that check's result replaces success.
                if (success && m_Config.GateConfig.GateMethod != GateMethod.gateControlATC)
                {
                    if (!m_Config.TriggerConfig.StripChartMode)
                        success = m_ToronadoTrigger.VerifySweepEnd(abortHandler);
                }

                // Measuring-stopped is signalled on the end segment whether or not the retrieval
                // succeeded.
                if (m_ToronadoTriggerOutRouter != null && m_Config.EndSegment)
                {
                    m_ToronadoTriggerOutRouter.MeasuringStopped();
                }

                // A result signal shorter than the requested points makes the retrieval fail
                // before scaling.
                if (m_Result.Signal.Data.Length < m_Config.AcquisitionPoints)
                    success = false;

                if (success)
                {
                    // With a negative delay and RosenFell, one post-trigger bucket is counted as
                    // stale; the change stays in m_CaptureConfig until the next LateConfigure
                    // resets it.
                    if (m_Config.TriggerDelaySec < 0.0 && m_RosenFell_Active)
                    {
                        m_CaptureConfig.PostTriggerCount -= 1;
                        m_CaptureConfig.StaleDataCount += 1;
                    }
                    if (m_Config.Interpolating)
                    {
                        ToronadoDmaDriver.CaptureConfig IntConfig = new ToronadoDmaDriver.CaptureConfig();

                        // Buckets per display point is the total buckets in the sweep divided by
                        // (points − 1); for example, 10000 buckets over 1001 points gives 10.
                        double IncDpsInSamples = m_Config.SweepTime * (ToronadoDigitalIf.SampleClockRate / m_Config.BucketLengthCount);
                        if (m_Config.AcquisitionPoints > 1)
                            IncDpsInSamples = IncDpsInSamples / (m_Config.AcquisitionPoints - 1);

                        // Converts the pre-trigger buckets into points, rounding; 11 buckets at 10
                        // per point gives 1.
                        IntConfig.PreTriggerCount = (uint)(m_CaptureConfig.PreTriggerCount / IncDpsInSamples + 0.5);

                        // This comparison keeps the unsigned subtraction from wrapping; the post
                        // count is zero when the pre-trigger count reaches the point count.
                        if (m_CaptureConfig.PreTriggerCount < (uint)m_Config.AcquisitionPoints)
                            IntConfig.PostTriggerCount = (uint)(m_Config.AcquisitionPoints - m_CaptureConfig.PreTriggerCount);
                        else
                            IntConfig.PostTriggerCount = 0;

                        // Discarded buckets become points rounded up, so 25 buckets at 10 per
                        // point gives 3.
                        IntConfig.DiscardedCount = (uint)Math.Ceiling(m_CaptureConfig.DiscardedCount / IncDpsInSamples);

                        // Stale points are whatever of the rounded-up total is not pre-trigger,
                        // post-trigger or discarded.
                        IntConfig.StaleDataCount = (uint)Math.Ceiling(m_CaptureConfig.TotalCount / IncDpsInSamples)
                            - m_CaptureConfig.PreTriggerCount
                            - IntConfig.PostTriggerCount
                            - IntConfig.DiscardedCount;

                        IntConfig.Channels = m_CaptureConfig.Channels;

                        uint CompInDb_AtBw = m_ToronadoBucketCompensator.RawFromDecibel(2);
                        // The first valid sample comes from the trigger in bucket units and is
                        // converted to points, rounding up.
                        int firstIntSample = (int)m_ToronadoTrigger.FirstSampleIndex(m_CaptureConfig, m_ToronadoDmaDriver.TriggerOffset / m_CaptureConfig.Channels, m_RosenFell_Active);

                        firstIntSample = (int)Math.Ceiling(firstIntSample / IncDpsInSamples);

                        DetectorInfo[] outMap = m_ToronadoDigitalIf.DetectorInfo;
                        int outChannelsUsed = m_ToronadoDigitalIf.ChannelsUsed;
                        double triggerTime = -1.0 * m_Config.TriggerDelaySec;

                        // The interpolator's trigger time is the larger of the pre-trigger time
                        // and the segment sweep time.
                        if (m_Config.SegSweeptime > triggerTime)
                            triggerTime = m_Config.SegSweeptime;

                        // One interpolated buffer holds a single channel's points and is reused
                        // for every detector.
                        if (m_InterpolatedData == null || m_InterpolatedData.MaxLength < (int)IntConfig.TotalPoints / outChannelsUsed)
                            m_InterpolatedData = MemoryManager.GetSegmentDouble((int)IntConfig.TotalPoints / outChannelsUsed);
                        else
                            m_InterpolatedData.Resize((int)IntConfig.TotalPoints / outChannelsUsed);

                        // Each mapped detector is interpolated into the shared buffer and then
                        // copied out before the next detector overwrites it; unmapped channels
                        // (index −1) are skipped.
                        for (int iDetector = 0; iDetector < outChannelsUsed; iDetector++)
                        {
                            int mapIndex = outMap[iDetector].index;
                            int dataCount = Math.Min((int)IntConfig.TotalCount - firstIntSample, (int)(m_CaptureConfig.PreTriggerCount + IntConfig.PostTriggerCount));

                            if (mapIndex != -1)
                            {
                                m_Interpolator.Interpolate(m_RawData, iDetector, (int)m_CaptureConfig.TotalCount, outChannelsUsed, m_InterpolatedData,
                                    (int)(m_CaptureConfig.PreTriggerCount + IntConfig.PostTriggerCount),
                                    triggerTime, ToronadoDigitalIf.SampleClockRate, (int)(IntConfig.DiscardedCount + IntConfig.StaleDataCount),
                                    m_Config.DetectionModes[mapIndex], m_Config.AverageTypes[mapIndex], CompInDb_AtBw);
                                    
                                // The copy is limited to the length of the target signal.
                                dataCount = Math.Min(m_Result.Signals[mapIndex].Data.Length, dataCount);

                                // Main data starts at the first valid point and lands at the start
                                // of the signal, with FeGain plus the RBW error minus the
                                // over-sweep term applied.
                                success = m_ToronadoBucketCompensator.ScaleAndCopy(m_InterpolatedData,
                                    firstIntSample, dataCount,
                                    m_Result.Signals[mapIndex], 0, m_Config.FeGain + m_AmpErrorsRbwGain - m_AmpErrorsOverSweepComp);

                                // copy the stale data

                                int dataRemainder = Math.Max(0, (int)IntConfig.TotalCount - dataCount - (int)IntConfig.DiscardedCount - (int)IntConfig.StaleDataCount);

                                // The points before the first valid sample, taken from index 0,
                                // fill the signal after the main block, limited to the space left.
                                dataRemainder = Math.Min(m_Result.Signals[mapIndex].Data.Length - dataCount, dataRemainder);

                                success = m_ToronadoBucketCompensator.ScaleAndCopy(m_InterpolatedData,
                                    0, dataRemainder,
                                    m_Result.Signals[mapIndex], dataCount, m_Config.FeGain + m_AmpErrorsRbwGain - m_AmpErrorsOverSweepComp);
                            }
                        }
                    }
                    else
                    {
                        // Without interpolation the raw buckets are scaled directly by the shared
                        // ScaleAndCopy.
                        success = ScaleAndCopy(m_RawData);
                    }

                    // Xincrement is set only after a successful copy, with the same per-point time
                    // as IncrementalUpdate.
                    if (success)
                    {
                        // setting Xincrement defines the length of a segment (2^15 buckets)
                        for (int i = 0; i < m_Result.Signals.Length; i++)
                        {
                            if (m_Result.Signals[i] != null)
                                m_Result.Signals[i].Xincrement = ((double)m_Config.SegSweeptime / m_Config.AcquisitionPoints);
                        }
                    }

                    // calculate actual sweep time
                    m_Result.TriggerInterpTimeInSecs =
                        m_ToronadoFractionalTrigger.TriggerInterpolatorRatioForDecimatedClocks / ToronadoDigitalIf.SampleClockRate;
                }

            }
            // False if any stage above failed or no config was stored.
            return success;
        }

        public override SacqReturnCODE VerifyTrigger(AbortHandler abortHandler)
        {
            // Force normally active pulse to be delayed if using exact number of gates method
            m_Config.TriggerConfig.DelayTriggerEvents = m_Config.GateConfig.ExactNumberOfGates || m_Config.ContinuousCapture;

            // The trigger is verified while delayed trigger events are held for exact gate or
            // continuous modes.
            SacqReturnCODE returnValue = m_ToronadoTrigger.VerifyTrigger(m_Config.TriggerConfig, abortHandler);

            // When the capture adjusted its pre-trigger, the start address is set before the late
            // DMA setup; otherwise the 64-byte boundary alignment is cleared.
            if (m_CaptureConfig.PreTriggerAdjusted)
            {
                m_ToronadoTrigger.SetCaptureStartAddress();
                m_ToronadoDmaDriver.LateDMASetup();
            }
            else
            {
                m_ToronadoTrigger.SixtFourByteBoundaryAlignment = 0;
            }
                
            // Every exit path releases the delayed trigger events and clears the delay flag before
            // returning.
            if (returnValue != SacqReturnCODE.sacqReturnOK)
            {
                m_Config.TriggerConfig.SignalDelayedTriggerEvents();
                m_Config.TriggerConfig.DelayTriggerEvents = false;
                return returnValue;
            }

            // Continuous capture also requires a valid trigger before it can continue.
            if (m_Config.ContinuousCapture)
            {
                returnValue = m_ToronadoTrigger.VerifyTrigValid(abortHandler);
                if (returnValue != SacqReturnCODE.sacqReturnOK)
                {
                    m_Config.TriggerConfig.SignalDelayedTriggerEvents();
                    m_Config.TriggerConfig.DelayTriggerEvents = false;
                    return returnValue;
                }
            }

            // For internal source time gating or preselector stepping, the CPU sets the arm-ready
            // and trigger-enable bits, then pulses the CPU gate trigger 0, 1, 0.
            if ((m_CaptureConfig.TGState && m_Config.GateConfig.TGTriggerType == SourceTriggerSource.InternalSourceTrigger)
                || m_CaptureConfig.RFPreselStepMode)
            {
                m_ToronadoGate.ml_GateArmCpuRdy.Set(1, false);
                m_ToronadoGate.ml_GateTrigEnable.Set(1, false);
                m_ToronadoGate.ml_GateCpuTrig.Set(0, false);
                m_ToronadoGate.ml_GateCpuTrig.Set(1, false);
                m_ToronadoGate.ml_GateCpuTrig.Set(0, false);
            }
            else if (m_Config.GateConfig.ExactNumberOfGates)
            {
                // don't allow triggers to come out of External ports.
                bool trigOut1 = false;
                // The external trigger outputs are saved and disabled while the CPU fills
                // discarded buckets with gate triggers, then restored to their saved state.
                bool trigOut2 = false;
                if (m_ToronadoTriggerOutRouter != null)
                {
                    trigOut1 = m_ToronadoTriggerOutRouter.EnableTrigger1Out;
                    trigOut2 = m_ToronadoTriggerOutRouter.EnableTrigger2Out;
                    m_ToronadoTriggerOutRouter.EnableTrigger1Out = false;
                    m_ToronadoTriggerOutRouter.EnableTrigger2Out = false;
                }
                m_ToronadoGate.FillUpDiscardedBucketsWithCPUGateTrigger(m_Config, abortHandler);

                if (m_ToronadoTriggerOutRouter != null)
                {
                    m_ToronadoTriggerOutRouter.EnableTrigger1Out = trigOut1;
                    m_ToronadoTriggerOutRouter.EnableTrigger2Out = trigOut2;
                }
            }

            // cleanup
            m_Config.TriggerConfig.SignalDelayedTriggerEvents();
            // Cleanup releases the events held by DelayTriggerEvents before the measurement start
            // is signalled.
            m_Config.TriggerConfig.DelayTriggerEvents = false;

            // Measuring-started is signalled only for the start segment and only after a
            // successful verification.
            if (m_ToronadoTriggerOutRouter != null && m_Config.StartSegment)
            {
                m_ToronadoTriggerOutRouter.MeasuringStarted();
            }

            return SacqReturnCODE.sacqReturnOK;
        }

        /// <summary>
        /// Checks the overload status after the acquisition
        /// </summary>
        /// <returns></returns>
        public override bool PostAcquire()
        {
            // Always returns true; overload state goes into the result instead of the return
            // value.
            bool success = true;

            CheckOverloadStatus();

            return success;
        }

        public override bool PreviewSetupData(SacqBaseConfig config, SacqBaseResult result)
        {
            // Computes preview values from the digital IF without programming it, and any
            // exception becomes a false return.
            bool success = true;

            try
            {
                // The cast is the first statement, so a wrong result type throws before any field
                // is written.
                SacqBucketResult sacqResult = (SacqBucketResult)result;
                //Preview the hardware that configures base on the video bw parameter
                result.ActualIFBW = m_ToronadoDigitalIf.PreviewIfBandwidth(config.IfBw, config.IfBwType);
                result.ActualIFType = IFTypes.NarrowBandIF;
                result.DecimationRatio = m_ToronadoDigitalIf.PreviewIQDecRate(config.IfBw, config.IfBwType, config.VideoDecimation);
                result.IfBwDelay = m_ToronadoDigitalIf.PreviewIfBwDelay(config.IfBw, config.IfBwType, SacqCaptureSELECT.sacqBUCKETcapture);
                // A null result makes the cast yield null, but the preceding dereference of result
                // throws first and is caught.
                if (sacqResult != null)
                {
                    sacqResult.RBWNoiseBandwidth = m_ToronadoDigitalIf.PreviewIfBwNoiseFactor(config.IfBw, config.IfBwType);
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        public override void ClearAlignments()
        {
            // Only the RBW alignment is cleared; the PAA alignment is left as it is.
            if (m_RbwAlignment != null)
                m_RbwAlignment.Clear();
        }

        #region Private Methods and Event call backs
        /// <summary>
        /// This method is called when the StartGate FPGA needs to go through a software path. 
        /// If the gate FPGA can handle any of the triggering it should.
        /// </summary>
        /// <param name="abortHandler"></param>
        protected void SetupNextGate(AbortHandler abortHandler)
        {
            // Step frequency accumulates across gates and is written once it reaches 2.7e10 /
            // 2^18, about 1.03e5; for example, steps of 40000 are written on the third gate as
            // 120000, and the sum is then reset.
            if (m_Config.GateConfig.RFPreselStepMode && m_Config.PreselectorStepFreq > 0)
            {
                m_YTFMinStepSize += m_Config.PreselectorStepFreq;
                if (m_YTFMinStepSize >= 2.7e10 / MathFunctions.FastPow(2.0, 18))
                {
                    m_Preselector.RFPreselFreqStep = m_YTFMinStepSize;
                    m_YTFMinStepSize = 0;
                }
            }

            // The same gating conditions that register this callback; without one of them the
            // method only does the step accumulation.
            if (m_Config.GateConfig.SoftwareGateControl
                || (m_Config.GateConfig.TGState && m_Config.GateConfig.TGTriggerType == SourceTriggerSource.InternalSourceTrigger)
                || m_Config.GateConfig.RFPreselStepMode)
            {
                // The synthesizer backup step happens only for software gate control, never for
                // internal source time gating.
                if (!(m_Config.GateConfig.TGState && m_Config.GateConfig.TGTriggerType == SourceTriggerSource.InternalSourceTrigger)
                    && m_Config.GateConfig.SoftwareGateControl)
                {
                    // needed only if hold glitch is too large. This could happen if scope is being used when counter is enabled or
                    // when an abort happens
                    m_Synth.SoftwareGateControlBackupStep();
                }

                // give time for for trigger synth PLL to settle time required to be above/below threshold
                // only motor control boards require non zero settling times.
                double gateHoldoff;

                // Preselector stepping waits for the gate holdoff left after delay and duration,
                // floored at zero; for example, 5e-3 − 1e-3 − 2e-3 gives 2e-3, or 2.2e-3 when IfBw
                // is under 1000.
                if (m_Config.GateConfig.RFPreselStepMode)
                {
                    gateHoldoff = m_Config.GateConfig.GateHoldoff - m_Config.GateConfig.GateDelay - m_Config.GateConfig.GateDuration;
                    if (gateHoldoff < 0)
                    {
                        gateHoldoff = 0;
                    }
                    if (m_Config.IfBw < 1000)
                    {
                        gateHoldoff *= 1.1;
                    }
                }
                else
                {
                    // IfBw 1000 gives a wait of 0.00768.
                    gateHoldoff = 7.68 / m_Config.IfBw; // six flattop sample periods, determined experimentally
                }
                // The wait happens before the gate arm signal is asserted.
                SystemTimer.Tarry(gateHoldoff);

                // now activate the counter
                m_ToronadoGate.AssertGateArmSignal(abortHandler);
            }
        }

        /// <summary>
        /// Checks overload flags. Called in post aquire
        /// </summary>
        private void CheckOverloadStatus()
        {
            // The status is reported before Overloaded is read, so the result reflects the latest
            // check.
            m_OverloadDetector.ReportStatus();
            m_Result.ADCOverRange = m_OverloadDetector.Overloaded;

            // If we are in preselected mode then check for Preselector overload
            // Currently this is telling us the serector is just overloaded period.
            // This will be changed to be just while the selector is selected.
            if (m_rfpreselInputControl != null && m_rfPreselector != null)
            {
                // The query comes before the report, and both come before the flag is copied to
                // the result.
                if (m_rfPreselector.RFPreselectorRoute == RFPreselector.RFPreselectorRouteSelectEnum.Preselected)
                {
                    m_rfpreselInputControl.QueryRFPreselOverloadStatus();
                    m_rfpreselInputControl.ReportRFPreselOverloadStatus();
                    m_Result.RFPreselOverloaded = m_rfpreselInputControl.RFPreselectorOverloaded;
                }
            }
        }

        private void DigitalIfPathDelaysRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;

            // Only row 3 (narrow bandwidth delay) and row 5 (TV trigger delay) are kept; other
            // rows are ignored, so the default case is never reached.
            if (index != 3 && index != 5)
            {
                return;
            }

            double value = e.Value;
            switch (index)
            {
                case 3:
                    m_DifNarrowBandwidthDelay = value;
                    break;
                case 5:
                    m_DifNarrowBandwidthTVTriggerDelay = value;
                    break;
                default:
                    return;

            }
        }

        private void DigitalIfPathVideoTriggerDelaysAnalogRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;

            // The cal file is broken out by avpath, will need to change if it becomes a range type
            if (index != 3)
            {
                return;
            }

            // Only row 3 updates the analog video trigger delay that LateConfigure adds for
            // external video triggers.
            m_DifNarrowBandwidthVideoTriggerDelayAnalog = e.Value;
        }

        private void DigitalIfPathVideoTriggerDelaysDigitalRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            // The cal file is broken out by avpath, will need to change if it becomes a range type
            if (index != 3)
            {
                return;
            }

            // Only row 3 updates the digital video trigger delay, which LateConfigure multiplies
            // by the bucket length.
            m_DifNarrowBandwidthVideoTriggerDelayDigital = e.Value;
        }

        /// <summary>
        /// Scales and copies bucket information supplied in the input buffer to individual
        /// sweep buffers in the pResult.
        /// </summary>
        /// <param name="input">buffer containing all detectors</param>
        /// <returns></returns>
        private bool ScaleAndCopy(ArraySegmentEx<int> input)
        {
            // Returns false when no config or result is stored, or when no mapped detector gets
            // copied.
            bool success = false;

            if (m_Config != null && m_Result != null)
            {
                int firstValidSample;
                int mixerSamplesPerPoint;

                // Continuous capture reads from the start of the buffer, while other captures skip
                // to the trigger's first valid sample.
                if (m_Config.ContinuousCapture)
                {
                    mixerSamplesPerPoint = firstValidSample = 0;
                }
                else
                {
                    firstValidSample = (int)m_ToronadoTrigger.FirstSampleIndex(m_CaptureConfig, m_ToronadoDmaDriver.TriggerOffset / m_CaptureConfig.Channels, m_RosenFell_Active);
                    // Interleaved offset: a first sample of 12 with 3 channels starts at 36, and
                    // detector 1 then reads from 37 with a stride of 3.
                    mixerSamplesPerPoint = firstValidSample * (int)m_CaptureConfig.Channels;
                }

                //offset by the leading discarded buckets
                DetectorInfo[] outMap = m_ToronadoDigitalIf.DetectorInfo;
                int outChannelsUsed = m_ToronadoDigitalIf.ChannelsUsed;
                for (int iDetector = 0; iDetector < outChannelsUsed; iDetector++)
                {
                    // Example: TotalCount 1000, first sample 12 and pre plus post 990 give 988
                    // points to copy.
                    int dataCount = Math.Min((int)m_CaptureConfig.TotalCount- firstValidSample, (int)(m_CaptureConfig.PreTriggerCount + m_CaptureConfig.PostTriggerCount));
                    int offset = outMap[iDetector].avgCntOffset;
                    int signalIndex = outMap[iDetector].index;

                    // Unmapped channels and the two IQ pass-through bitfields are not scaled into
                    // signals.
                    if (signalIndex != -1 && outMap[iDetector].bitfield != (uint)ToronadoDigitalIf.IqToAnyCtrl.IQ_AND_144
                        && outMap[iDetector].bitfield != (uint)ToronadoDigitalIf.IqToAnyCtrl.I_AND_REF_AND_Q_AND_144)
                    {
                        double compensation = m_Config.FeGain + m_AmpErrorsRbwGain - m_AmpErrorsOverSweepComp; // common for all detectors and IQs

                        // The copy is limited to the target signal's length.
                        dataCount = Math.Min(m_Result.Signals[signalIndex].Data.Length, dataCount);

                        success = m_ToronadoBucketCompensator.ScaleAndCopy(input, mixerSamplesPerPoint + iDetector, dataCount,
                             outChannelsUsed, m_Result.Signals[signalIndex], 0, compensation, m_Config.DetectionModes[signalIndex], m_Config.AverageTypes[signalIndex], offset);

                        // copy the stale data
                        int dataRemainder = Math.Max(0, (int)m_CaptureConfig.TotalCount - dataCount - (int)m_CaptureConfig.DiscardedCount - (int)m_CaptureConfig.StaleDataCount);
                        // Remainder is TotalCount − dataCount − discarded − stale, never negative,
                        // and limited to space left; for example, 1000 − 988 − 4 − 2 = 6 points
                        // taken from the buffer start.
                        dataRemainder = Math.Min(m_Result.Signals[signalIndex].Data.Length - dataCount, dataRemainder);

                        // The remainder starts at the detector's raw position without the mixer
                        // offset and lands after the main block; &= makes both copies count toward
                        // this detector's success.
                        success &= m_ToronadoBucketCompensator.ScaleAndCopy(input, iDetector, dataRemainder, outChannelsUsed, m_Result.Signals[signalIndex],
                          dataCount, compensation, m_Config.DetectionModes[signalIndex], m_Config.AverageTypes[signalIndex], offset);
                   }
                }
            }

            return success;
        }
        #endregion Private methods
    }
}
