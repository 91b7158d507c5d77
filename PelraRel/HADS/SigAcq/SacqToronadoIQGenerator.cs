/*
 * Runs one IQ-pair acquisition on the Toronado digital IF hardware. It turns a SacqIQConfig
 * request into decimation, trigger, gate and DMA settings, and it returns calibrated IQ data in a
 * SacqIQResult. Bind looks up the hardware objects and subscribes to calibration-file changes, and
 * Init publishes capability containers. Each acquisition then passes through EarlyConfigure,
 * LateConfigure, PreAlign, SetupTrigger, ArmTrigger, VerifyTrigger, AutoRetrieval and PostAcquire.
 * The later stages read the m_Config and m_Result that EarlyConfigure stores, so EarlyConfigure
 * must run first. When the wide-band IQ creator is bound and accepts the requested bandwidth,
 * several stages hand the work to it instead of the narrow path.
 */
using System;
using System.Linq;
using PelraRel.Physics;
using PelraRel.Common.MemoryManager;
using System.Diagnostics;
using PelraRel.SAPhysics.AlignData;
using System.Runtime.CompilerServices;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS.SigAcq
{
    /// <summary>
    /// Toronado family IQ Generator acq, produces calibrated IQ pairs
    /// </summary>
    public class SacqToronadoIQGenerator : SacqIQGenerator
    {
        /// <summary>
        /// LimitVideoDecimation compares against this limit: in auto mode, flat-top IF bandwidths
        /// at or below 3 MHz get a video decimation of 2 instead of 1.
        /// </summary>
        private const double m_videoDecBWLimit = 3.0E+06;

        /// <summary>
        /// Upper bound on pre-trigger samples. LateConfigure multiplies it by the sample period to
        /// get the most negative trigger delay it accepts; for example, with a 1 µs period the
        /// limit is about -4.0 s.
        /// </summary>
        private const int sm_MaxPreTriggerCount = 4001024;
        
        #region Private Data

        /// <summary>
        /// Protected so the economy millimetre-wave subclass can overwrite the InvQ bit after the
        /// base LateConfigure has set it.
        /// </summary>
        protected ToronadoDigitalIf m_ToronadoDigitalIf;
        /// <summary>
        /// Bind fills this field and the hardware references below. The ones fetched with "as" are
        /// null-checked before use in several places, for example m_DigitalBusOut, which decides
        /// the advertised output bus.
        /// </summary>
        private ToronadoIQCompensator m_ToronadoIQCompensator;
        private ToronadoDmaDriver m_ToronadoDmaDriver;
        private ToronadoMemoryController m_ToronadoMemoryController;
        private ToronadoTrigger m_ToronadoTrigger;
        private SAAifSignalRoute m_AifSignalRoute;
        private ToronadoOverloadDetector m_OverloadDetector;
        private ToronadoFractionalTrigger m_ToronadoFractionalTrigger;
        private ToronadoWideBandIQCreator m_ToronadoWideBandIQCreator;
        private IFFreqRespCompensator m_IFFreqRespCompensator;
        private IfBwSwitchingGain m_IfBwAlignment;
        private SystemDelayCompensator m_SystemDelayCompensator;
        private ToronadoAnalogDemodControl m_ToronadoAnalogDemodControl;
        private ToronadoGate m_ToronadoGate;
        private AdcDither m_AdcDither;
        private DigitalBusOut m_DigitalBusOut;
        private ToronadoTriggerOutRouter m_ToronadoTriggerOutRouter;
        private HWCapabilitiesContainer m_HWCapabilitiesContainer;
        /// <summary>
        /// EarlyConfigure sets this and every later stage reads it. It stays null until then, so
        /// CurrentConfig returns null before the first EarlyConfigure.
        /// </summary>
        private SacqIQConfig m_Config = null;
        /// <summary>
        /// EarlyConfigure sets this and later stages fill it. EarlyConfigure may resize its Signal,
        /// and AutoRetrieval writes the scaled IQ data into that Signal.
        /// </summary>
        private SacqIQResult m_Result = null;
        /// <summary>
        /// Allocated once and reused. LateConfigure resets and refills it, and AutoRetrieval reads
        /// its TotalPoints and PreTriggerPoints to unwrap the DMA buffer.
        /// </summary>
        private ToronadoDmaDriver.CaptureConfig m_CaptureConfig;
        RFPreselInputControl m_rfpreselInputControl;
        RFPreselector m_rfPreselector;
        private Synthesizer m_Synthesizer;

        /// <summary>
        /// Gain error from the IF bandwidth switching alignment. LateConfigure clears it to 0 and
        /// PreAlign measures it. SetupTrigger and AutoRetrieval add it to the gain terms they pass
        /// on.
        /// </summary>
        private double m_AmpErrorsIfbwGain;
        /// <summary>
        /// Set only by the calibration event handler for row index 1, and 0 until that event fires.
        /// CalculateExtraTriggerDelay adds it in seconds for every trigger source other than
        /// DIGITAL_IF.
        /// </summary>
        private double m_DifNarrowBandwidthDelay;
        /// <summary>
        /// Row-1 analog video trigger delay. CalculateExtraTriggerDelay adds it directly in seconds
        /// for DIGITAL_IF triggers.
        /// </summary>
        private double m_DifNarrowBandwidthVideoTriggerDelayAnalog;
        /// <summary>
        /// Row-1 digital video trigger delay. It is counted in samples: CalculateExtraTriggerDelay
        /// multiplies it by the sample period before adding it.
        /// </summary>
        private double m_DifNarrowBandwidthVideoTriggerDelayDigital;
        /// <summary>
        /// DMA landing buffer kept between acquisitions. AutoRetrieval fetches a new one only when
        /// the capture is larger than its MaxLength.
        /// </summary>
        private ArraySegmentEx<int> m_RawData;

        #endregion

        #region Public methods

        /// <summary>
        /// Construct IQ Generator acq
        /// </summary>
        public SacqToronadoIQGenerator()
        {
            // Hardware references stay null until Bind runs. ValidHardware dereferences the DMA
            // driver and the trigger, so it needs Bind first.
            m_ToronadoDigitalIf = null;
            m_ToronadoIQCompensator = null;
            m_ToronadoDmaDriver = null;
            m_ToronadoTrigger = null;
            m_ToronadoFractionalTrigger = null;
            m_ToronadoGate = null;
            m_AdcDither = null;
            m_Config = null;
            m_Result = null;
            // The capture descriptor is created here only once; LateConfigure calls Reset on it
            // for each acquisition.
            m_CaptureConfig = new ToronadoDmaDriver.CaptureConfig();
        }

        /// <summary>
        /// True only when both the DMA driver and the trigger report valid hardware.
        /// </summary>
        public override bool ValidHardware
        {
            get { return m_ToronadoDmaDriver.ValidHardware && m_ToronadoTrigger.ValidHardware; }
        }

        public override SacqBaseConfig CurrentConfig
        {
            get { return m_Config; }
        }

        public override SacqBaseResult CurrentResult
        {
            get { return m_Result; }
        }

        /// <summary>
        /// Allow hardware to be bound to this class
        /// </summary>
        /// <param name="hwMgr">Hardware manager</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // The base class binds first. The lookups then resolve each hardware object by its
            // registry name.
            base.Bind(hwMgr);
            m_ToronadoDigitalIf = (ToronadoDigitalIf)hwMgr.GetHardware("ToronadoDigitalIf");
            m_ToronadoIQCompensator = (ToronadoIQCompensator)hwMgr.GetHardware("ToronadoIQCompensator");
            m_ToronadoDmaDriver = (ToronadoDmaDriver)hwMgr.GetHardware("ToronadoDmaDriver");
            m_ToronadoMemoryController = (ToronadoMemoryController)hwMgr.GetHardware("ToronadoMemoryController");
            m_ToronadoTrigger = (ToronadoTrigger)hwMgr.GetHardware("ToronadoTrigger");
            m_ToronadoGate = (ToronadoGate)hwMgr.GetHardware("ToronadoGate");
            m_AifSignalRoute = (SAAifSignalRoute)hwMgr.GetHardware("AifSignalRoute");
            m_OverloadDetector = (ToronadoOverloadDetector)hwMgr.GetHardware("OverloadDetector");
            m_ToronadoWideBandIQCreator = (ToronadoWideBandIQCreator)hwMgr.GetHardware("ToronadoWideBandIQCreator");
            m_ToronadoFractionalTrigger = (ToronadoFractionalTrigger)hwMgr.GetHardware("ToronadoFractionalTrigger");
            m_IFFreqRespCompensator = (IFFreqRespCompensator)hwMgr.GetHardware("IFFreqRespCompensator");
            m_IfBwAlignment = (IfBwSwitchingGain)hwMgr.GetHardware("IfBwSwitchingGain");
            m_BusCtrl = (ILBControl)hwMgr.GetHardware("ILBControl");
            m_SystemDelayCompensator = (SystemDelayCompensator)hwMgr.GetHardware("SystemDelayCompensator");
            m_ToronadoAnalogDemodControl = (ToronadoAnalogDemodControl)hwMgr.GetHardware("ToronadoAnalogDemodControl");
            m_ToronadoTriggerOutRouter = hwMgr.GetHardware("ToronadoTriggerOutRouter") as ToronadoTriggerOutRouter;
            m_HWCapabilitiesContainer = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
            m_AdcDither = hwMgr.GetHardware("AdcDither") as AdcDither;
            m_DigitalBusOut = hwMgr.GetHardware("DigitalBusOut") as DigitalBusOut;
            m_rfpreselInputControl = hwMgr.GetHardware("InputControl") as RFPreselInputControl;
            m_rfPreselector = hwMgr.GetHardware("RFPreselector") as RFPreselector;         
            m_Synthesizer = hwMgr.GetHardware("Synthesizer") as Synthesizer;
            
            // attach values for digital if delays
            var basicCalFileRow = AlignDataFactory.Instance.GetCalFile("DigitalIfPathDelays") as BasicCalFile;
            // Each of the three handlers keeps only row index 1 of its calibration file. If a file
            // is absent, no handler is attached, so the matching delay stays 0 and adds nothing to
            // the trigger delay.
            if (basicCalFileRow != null)
            {
                basicCalFileRow.ItemChanged += DigitalIfPathDelaysRowChanged;
            }           

            // attach values for digital if video trigger delays for analog
            basicCalFileRow = AlignDataFactory.Instance.GetCalFile("DigitalIfPathVideoTriggerDelaysAnalog") as BasicCalFile;
            if (basicCalFileRow != null)
            {
                basicCalFileRow.ItemChanged += DigitalIfPathVideoTriggerDelaysAnalogRowChanged;
            }

            // attach values for digital if video trigger delays for digital
            basicCalFileRow = AlignDataFactory.Instance.GetCalFile("DigitalIfPathVideoTriggerDelaysDigital") as BasicCalFile;
            if (basicCalFileRow != null)
            {
                basicCalFileRow.ItemChanged += DigitalIfPathVideoTriggerDelaysDigitalRowChanged;
            }
        }

        /// <summary>
        /// Publishes capability containers only when PathModelOptions.Instance exists. Without
        /// option B25 or S40, it first fills one container as "NarrowBandIF" and then fetches a
        /// second. The "DIF10MHz" block below always runs, writing into that second container, or
        /// into the only container when either option is present. The two descriptions differ only
        /// in IFType.
        /// </summary>
        public override void Init()
        {
	        //
	        // Initialise object's capabilities container
	        //
	        PathModelOptions pathModelOptions = PathModelOptions.Instance;

            if (pathModelOptions != null)
	        {
                DifCapabilitiesContainer hwCapabilitiesContainer = this.m_HWCapabilitiesContainer.GetNewDifCapabilityContainer();
		        // Supported acquisition requests
		        string[] supportedAcquisitionRequest1 = {"IQPairs"};

		        // Supported filter shapes
		        string[] supportedFilterShapes1 = {"Gaussian", "FlatTop"};
                bool hwAccListIqConfigSupported = false;

                // List-based IQ configuration with hardware acceleration is advertised only when a
                // synthesizer is bound and reports support for it.
                if ((this.m_Synthesizer != null) && (this.m_Synthesizer.HwAccListIqConfigSupported == true))
                {
                    hwAccListIqConfigSupported = true;
                }
                else
                {
                    hwAccListIqConfigSupported = false;
                }

		        if( !pathModelOptions.IsOption("B25") && !pathModelOptions.IsOption("S40") )
		        {
			        //
			        // Set-up capabilities case where there is no option installed for the digital module
			        //
			        hwCapabilitiesContainer.Name = "ToronadoNominalIQ";
			        hwCapabilitiesContainer.ADCDitherHighAvailable	            = m_AdcDither.HighAvailable;
			        hwCapabilitiesContainer.CapturePlaybackSupported	        = false;
			        hwCapabilitiesContainer.IFType	                            = "NarrowBandIF";
			        hwCapabilitiesContainer.IFFreq	                            = 322.5E6;
			        hwCapabilitiesContainer.ADCScaleBits	                    = 14;
			        hwCapabilitiesContainer.MaxCaptureSamples	                = m_ToronadoMemoryController.MaxCaptureSamples;
			        hwCapabilitiesContainer.MaxIQPoints	                        = ToronadoDigitalIf.MaxSamples;
			        hwCapabilitiesContainer.MaxSampleRate	                    = ToronadoDigitalIf.MaxSampleRate;
			        hwCapabilitiesContainer.MinSampleRate	                    = ToronadoDigitalIf.MinSampleRate;
			        hwCapabilitiesContainer.MinIFBw	                            = 10.0;
			        hwCapabilitiesContainer.OverSampleRatio	                    = ToronadoDigitalIf.OverSampleRatio;
			        hwCapabilitiesContainer.SupportedAcquisitionRequests        = supportedAcquisitionRequest1;
			        hwCapabilitiesContainer.SupportedFilterShapes	            = supportedFilterShapes1;				
			        hwCapabilitiesContainer.HwAccListIQConfigSupported          = hwAccListIqConfigSupported;

                    // "LVDS" is advertised only when a DigitalBusOut was bound; otherwise the bus
                    // is "None".
                    if (this.m_DigitalBusOut != null)
                    {
                        hwCapabilitiesContainer.DigitalIQOutputBus = "LVDS";
                    }
                    else
                    {
                        hwCapabilitiesContainer.DigitalIQOutputBus = "None";
                    }

			        // When the wide-band creator exists, the narrow path advertises the
			        // medium-band threshold as its maximum IF bandwidth; otherwise it advertises
			        // the Toronado threshold.
			        if( this.m_ToronadoWideBandIQCreator != null )
			        {
				        hwCapabilitiesContainer.MaxIFBw = ToronadoWideBandIQCreator.MediumBandIFBWThresholdInHz;
			        }
			        else
			        {
				        hwCapabilitiesContainer.MaxIFBw = ToronadoWideBandIQCreator.ToronadoIFBWThresholdInHz;
			        }

			        // A fresh container is fetched here so that the block below does not overwrite
			        // the NarrowBandIF entries just written.
			        hwCapabilitiesContainer = this.m_HWCapabilitiesContainer.GetNewDifCapabilityContainer();
		        }

		        //
		        // Set-up capabilities case where there is option B25 installed for the digital module
		        //
		        hwCapabilitiesContainer.Name = "ToronadoNominalIQ";
		        hwCapabilitiesContainer.ADCDitherHighAvailable      	    = m_AdcDither.HighAvailable;
		        hwCapabilitiesContainer.CapturePlaybackSupported        	= false;
		        hwCapabilitiesContainer.IFType                          	= "DIF10MHz";
		        hwCapabilitiesContainer.IFFreq                          	= 322.5E6;
		        hwCapabilitiesContainer.ADCScaleBits	                    = 14;
		        hwCapabilitiesContainer.MaxCaptureSamples	                = m_ToronadoMemoryController.MaxCaptureSamples;
		        hwCapabilitiesContainer.MaxIQPoints	                        = ToronadoDigitalIf.MaxSamples;
		        hwCapabilitiesContainer.MaxSampleRate	                    = ToronadoDigitalIf.MaxSampleRate;
		        hwCapabilitiesContainer.MinSampleRate	                    = ToronadoDigitalIf.MinSampleRate;
		        hwCapabilitiesContainer.MinIFBw	                            = 10.0;
		        hwCapabilitiesContainer.OverSampleRatio	                    = ToronadoDigitalIf.OverSampleRatio;
		        hwCapabilitiesContainer.SupportedAcquisitionRequests        = supportedAcquisitionRequest1;
		        hwCapabilitiesContainer.SupportedFilterShapes	            = supportedFilterShapes1;
				hwCapabilitiesContainer.HwAccListIQConfigSupported          = hwAccListIqConfigSupported;

			    if (this.m_DigitalBusOut != null)
                {
                    hwCapabilitiesContainer.DigitalIQOutputBus = "LVDS";
                }
                else
                {
                    hwCapabilitiesContainer.DigitalIQOutputBus = "None";
                }
                
			    if( this.m_ToronadoWideBandIQCreator != null )
			    {
				    hwCapabilitiesContainer.MaxIFBw = ToronadoWideBandIQCreator.MediumBandIFBWThresholdInHz;
			    }
			    else
			    {
				    hwCapabilitiesContainer.MaxIFBw = ToronadoWideBandIQCreator.ToronadoIFBWThresholdInHz;
			    }
        }
        

        }

        #region Abstract functions

        /// <summary>
        /// Accepts IQ requests on any IF type except the three HRPSA paths listed. For example,
        /// IQAcq on IF_HRPSA08 returns false, and a non-IQ request always returns false.
        /// </summary>
        public override bool SupportedAcquisition(SacqBaseConfig config)
        {
            if ((config.SacqReqType == SacqReqTypes.IQAcq) && (config.IFType != IFTypes.IF_HRPSA30)
                && (config.IFType != IFTypes.IF_HRPSA08)
                && (config.IFType != IFTypes.IF_HRPSA00))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool EarlyConfigure(SacqBaseConfig config, SacqBaseResult result)
        {
            bool ret = base.EarlyConfigure(config, result);

            try
            {
                // A failed cast sets the return value to false instead of throwing.
                m_Config = (SacqIQConfig)config;
                m_Result = (SacqIQResult)result;
            }
            catch (InvalidCastException)
            {
                ret = false;
            }

            // Wide-band mode is chosen from IfBw and IfWideMax. In that mode the creator's
            // EarlyConfigure result is returned, and ret from the base call is not used.
            if (m_ToronadoWideBandIQCreator != null && m_ToronadoWideBandIQCreator.GoIntoWideBandMode(m_Config.IfBw, m_Config.IfWideMax))
            {
                //
                // Wide band mode
                //
                return m_ToronadoWideBandIQCreator.EarlyConfigure(m_Config, m_Result);
            }
        	else
            {
                //
                // Only acquiring IQ pairs at the moment
                //
                int internalIQPairsAcquired = m_Config.AcquisitionPoints;
                // With IF frequency-response compensation on, extra pairs are added; for example,
                // 1000 requested plus N extra resizes the result signal to 1000+N. The enlarged
                // count is written back into the config, so the post-trigger count and sweep
                // length in LateConfigure include the extra pairs.
                if (m_IFFreqRespCompensator.CompensationState)
                {
                    internalIQPairsAcquired += IFFreqRespCompensator.CalculateExtraPairsRequired(m_ToronadoDigitalIf.PreviewIfBandwidth(config.IfBw, config.IfBwType));
                    m_Result.Signal.Resize(internalIQPairsAcquired);
                }
                m_Config.AcquisitionPoints = internalIQPairsAcquired;
                
                // Order matters: the trigger is shut down first, then the gate is shut down and
                // early-configured, and SyncIo runs after both sets of changes.
                if (m_ToronadoTrigger != null)
                {
                    // kill off trigger to allow proper reconfiguration
                    m_ToronadoTrigger.ShutdownTrigger(m_Config.TriggerConfig);
                }

                if (m_ToronadoGate != null)
                {
                    // kill off old gate behavior to allow new gate configuration
                    m_ToronadoGate.ShutdownGate();

                    // configure with early config which requires a specific setup prior to trigger configuration
                    m_ToronadoGate.EarlyConfigure(m_Config.GateConfig);                    
                }

                if (m_BusCtrl != null)
                {
                    m_BusCtrl.SyncIo();
                }

            	return ret;
			}
            
        }

        /// <summary>
        /// Returns false before touching hardware when the trigger, digital IF or DMA driver is
        /// missing. Prefilter compensation, decimation, IF bandwidth, InvQ and IF type are set in
        /// both modes. Wide-band mode then stops after the gate counts. The narrow path goes on to
        /// derive the sample period, pre- and post-trigger counts, sweep length, gate counts,
        /// timing and capture setup.
        /// </summary>
        public override bool LateConfigure(AbortHandler abortHandler)
        {
            bool bReturn = true;
            // Cleared here so that SetupTrigger and AutoRetrieval use 0 unless a following
            // PreAlign measures a gain error.
            m_AmpErrorsIfbwGain = 0.0;
            bool bSetupFinished = true;
            if ((m_ToronadoTrigger == null) || (m_ToronadoDigitalIf == null) || (m_ToronadoDmaDriver == null))
            {
                return false;
            }

            //
            // configure pre filter corrections in dif and resample
            //
            if ((m_ToronadoDigitalIf != null) && (m_AifSignalRoute != null) && (m_Config.UsePrefilterCompensation))
            {
                // Prefilter compensation is applied only when the signal route is bound and the
                // config asks for it. The route supplies the prefilter bandwidth and selection.
                m_ToronadoDigitalIf.SetPrefilterCompensation(m_Config.IfBw, m_Config.IfBwType, m_AifSignalRoute.PrefilterBandWidthInHz, m_AifSignalRoute.Prefilter);
            }

            // The same rule as PreviewSetupData picks the decimation. It is stored in the result
            // and then written to the hardware as an unsigned value.
            m_Result.ActualVideoDecimation = LimitVideoDecimation(this.m_Config);
            m_ToronadoDigitalIf.VideoDecimation = (uint)m_Result.ActualVideoDecimation;

            // confrol rfom
            bool bEnableDemod = !m_ToronadoAnalogDemodControl.GetDemodStatus();

            // Demodulation is enabled only when analog demod is not already active, the same
            // status that forces a decimation of 1 in LimitVideoDecimation.
            m_Result.ActualIFBW = m_ToronadoDigitalIf.SetIfBandwidth(m_Config.IfBw, m_Config.IfBwType, m_Config.SacqReqType, bEnableDemod); // Resample is configured here if required

            // InvQ follows SpectralInversion. A subclass may overwrite it after this method
            // returns.
            if (m_Config.SpectralInversion)
            {
                m_ToronadoDigitalIf.InvQ = 1;
            }
            else
            {
                m_ToronadoDigitalIf.InvQ = 0;
            }
            m_Result.ActualIFType = IFTypes.IF_HRPSAToronadoIQ;

            // Wide band is checked only after the shared IF settings above are applied. It returns
            // the creator's result after computing the gate counts, and skips the timing and
            // capture setup below.
            if (m_ToronadoWideBandIQCreator != null && m_ToronadoWideBandIQCreator.GoIntoWideBandMode(m_Config.IfBw, m_Config.IfWideMax))
            {
                //
                // Wide band mode
                //
                bSetupFinished = m_ToronadoWideBandIQCreator.LateConfigure(abortHandler);

                ConfigureGate();
                return (bSetupFinished);
            }

            //
            // Nominal bandwidth mode
            //
            if (GateMethod.VideoDemod == m_Config.GateConfig.GateMethod)
            {
                // Disable the firmware gate since the user is enabling a Video demod based gate
                bSetupFinished = false;
            }
            
            // bSetupFinished is already false here when the gate method is VideoDemod. It is later
            // passed to SetupCapture to keep the firmware gate out of the capture.
            m_ToronadoDigitalIf.MixMod = 0; // Digital resample mode for gauss shapes

            // DAL internal code thinks we want to split the IQ. Internal code is configured for this
            // regardless of preview for APLUS.
            // Removal of this split has been ruled out in R12 due to concerns about breaking SCPI.
            m_Result.DecimationRatio = m_ToronadoDigitalIf.IQDecRate;

            // The timing structure is built fresh for each call. Resetting the capture config
            // clears the counts left by the previous acquisition.
            ToronadoTrigger.TimingConfig trigTiming = new ToronadoTrigger.TimingConfig();
            m_CaptureConfig.Reset();

            m_CaptureConfig.AcqType = ToronadoDmaDriver.AcqSource.IQAcq; // has implications for where packed data is split apart (SW vs FW)

            m_CaptureConfig.Channels = 2;

            // Two channels double the decimation: with a ratio of 4, one IQ pair spans 2×4 = 8
            // sample-clock periods. PreviewSetupData uses the same factor of 2.
            m_Result.ActualSamplePeriod = m_CaptureConfig.Channels * m_Result.DecimationRatio / ToronadoDigitalIf.SampleClockRate;

            // Pre/post triggering setup
            m_CaptureConfig.PostTriggerCount = (uint)m_Config.AcquisitionPoints;

            // Microhole code
            double triggerDelaySeconds = m_Config.TriggerDelaySec;
            // The extra delay is always computed but is applied only when the aux delay is
            // enabled. Otherwise only positive user delays get the master/slave post-trigger
            // delay, and zero or negative delays stay as they are.
            double auxTriggerDelay = CalculateExtraTriggerDelay(this.m_Config, this.m_Result.ActualSamplePeriod);

            if (m_Config.TriggerConfig.EnableAuxTriggerDelay)
            {
                triggerDelaySeconds += auxTriggerDelay;
            }
            else
            {
                if (triggerDelaySeconds > 0.0)
                {
                    // Without aux delay, the master/slave post-trigger delay is added to any
                    // positive user delay.
                    triggerDelaySeconds += m_ToronadoTrigger.GetMasterSlavePostTriggerDelay(m_Config.TriggerConfig.TriggerType);
                }
            }

            // Reported even when the aux delay is not enabled, after subtracting the narrow
            // master/slave trigger delay.
            m_Result.AuxTriggerDelayInSecs = auxTriggerDelay - m_ToronadoTrigger.GetMasterSlaveTriggerDelayNarrow(m_Config.TriggerConfig.TriggerType);
            m_Result.TriggerDelayRemainderInSecs = 0.0;

            // A negative delay means pre-trigger capture: some of the requested points come from
            // before the trigger.
            if (triggerDelaySeconds < 0.0)
            {
                double masterSlaveTriggerDelayPretrigLimitSec = -1.0 * (sm_MaxPreTriggerCount * m_Result.ActualSamplePeriod);
                // Delays more negative than the pre-trigger limit are clamped to it, and a warning
                // is raised.
                if (triggerDelaySeconds < masterSlaveTriggerDelayPretrigLimitSec)
                {
                    // pretrigger delay too long for acq
                    insertWarning(ReportEnumType.REPT_DALAcquisitionConstraints, string.Format("SacqToronadoIQGenerator::LateConfigure() - Requested pretrigger delay of {0} sec exceeds acquisition constraints. Reducing delay to {1} sec", triggerDelaySeconds.ToString(), masterSlaveTriggerDelayPretrigLimitSec.ToString()));
                    triggerDelaySeconds = masterSlaveTriggerDelayPretrigLimitSec;
                }

                // The auto-trigger timeout is lengthened by the pre-trigger span; for example, 0.1
                // s with a -0.02 s delay becomes 0.12 s.
                if (m_Config.TriggerConfig.AutoTrigger > 0.0)
                {
                    // pretrigger != autotrigger. Need to adjust autotrigger by delay amount
                    m_Config.TriggerConfig.AutoTrigger += -triggerDelaySeconds;
                }

                // number of pre-trigger points
                m_CaptureConfig.PreTriggerCount = (uint)(-triggerDelaySeconds / m_Result.ActualSamplePeriod + 0.5);
                // The pre-trigger count rounds to the nearest sample: -1.03 µs at a 0.1 µs period
                // gives 10.3+0.5, truncated to 10. A post-trigger count of 1000 then becomes 990,
                // so the total stays at 1000. If the pre-trigger count reaches the requested
                // points, the post-trigger count becomes 0. The timing PreTriggerDelay is counted
                // in sample-clock ticks and rounded up. The remainder is -1.03 + 10×0.1 = -0.03
                // µs.
                if (m_CaptureConfig.PostTriggerCount > m_CaptureConfig.PreTriggerCount)
                {
                    m_CaptureConfig.PostTriggerCount -= m_CaptureConfig.PreTriggerCount;
                }
                else
                {
                    m_CaptureConfig.PostTriggerCount = 0;
                }

                // interface DLL expects PreTriggerDelay to be +ve
                // note that PreTriggerDelay in timing structure treated differently to that passed in capture config
                trigTiming.PreTriggerDelay = (uint)Math.Ceiling(-triggerDelaySeconds * ToronadoDigitalIf.SampleClockRate);

                // DLL function doesn't seem able to cope with pretrigger delays with ^2 precision
                // remainder will be lost
                m_Result.TriggerDelayRemainderInSecs = triggerDelaySeconds + m_CaptureConfig.PreTriggerCount * m_Result.ActualSamplePeriod;
            }
            else
            { 
                // positive trigger delay
                trigTiming.PostTriggerDelay = (uint)Math.Ceiling(triggerDelaySeconds * ToronadoDigitalIf.SampleClockRate);
                // The post-trigger delay is counted in sample-clock ticks and rounded up, so the
                // remainder is zero or negative; for example, 2.5 ticks becomes 3, leaving -0.5
                // tick expressed in seconds.
                m_Result.TriggerDelayRemainderInSecs = triggerDelaySeconds - trigTiming.PostTriggerDelay / ToronadoDigitalIf.SampleClockRate;
            }

            // Triggering sweep length = twice the decimation rate times the number of user requested points
            trigTiming.SweepLength = 2 * (ulong)m_Result.DecimationRatio * (ulong)m_Config.AcquisitionPoints;
            // For example, a decimation ratio of 4 and 1000 points give 8000. The same value goes
            // to the capture config and the result, and ConfigureGate uses it as the total that
            // the gate durations fill.
            m_CaptureConfig.SweepLength = trigTiming.SweepLength;

            m_Result.SweepLength = trigTiming.SweepLength;

            // NOTE:
            // Regardless of current gate setup as part of timing configure we need to setup the gating hardware to match timing and gate config
            ConfigureGate();

            //Turn on the timing hardware
            m_ToronadoTrigger.SetupTiming(trigTiming);

            // The timing is already applied at this point; the method fails only when SetupCapture
            // rejects the capture.
            if (! m_ToronadoDmaDriver.SetupCapture(m_CaptureConfig, bSetupFinished))
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Measures the IF bandwidth gain error only when the alignment is bound and corrections
        /// are requested. An exception is logged and returns false, and the gain stays at 0. In
        /// wide-band mode the creator gets a copy of the value.
        /// </summary>
        public override bool PreAlign(AbortHandler abortHandler)
        {
            bool bRetVal = true;
            if (m_IfBwAlignment != null && m_Config.UseCorrections)
            {
                try
                {
                    m_AmpErrorsIfbwGain = m_IfBwAlignment.getGainError(abortHandler);
                }
                catch (Exception)
                {
                    Debug.WriteLine("SacqToronadoIQGenerator::PreAlign: Error during snapshot acquisition");
                    bRetVal = false;
                }
                if (bRetVal && m_ToronadoWideBandIQCreator != null && m_ToronadoWideBandIQCreator.GoIntoWideBandMode(m_Config.IfBw, m_Config.IfWideMax))
                {
                    m_ToronadoWideBandIQCreator.AmpErrorsIfbwGain = m_AmpErrorsIfbwGain;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// The trigger is set up, then the gate, then the log-magnitude video factors are computed.
        /// Either setup failure returns TRIGCONFIG_FAILURE before anything else is done.
        /// </summary>
        public override SacqReturnCODE SetupTrigger(AbortHandler abortHandler)
        {
            double videoScale = 0.0;
            double videoOffset = 0.0;

            if (!m_ToronadoTrigger.SetupTrigger(m_Config.TriggerConfig, abortHandler)
                || !m_ToronadoGate.SetupGate(this.m_Config.GateConfig))
            {
                return SacqReturnCODE.sacqReturnTRIGCONFIG_FAILURE;
            }

            // The gain passed in is the front-end gain plus the RF flatness gain at the start
            // frequency plus the IF bandwidth gain error. RESOURCE_MISSING is returned when no
            // factors can be derived.
            if (!m_ToronadoIQCompensator.LogMag_dBm_Factors(ref videoScale, ref videoOffset, m_Config.FeGain + m_Config.StartFreqRfFlatGain + m_AmpErrorsIfbwGain))
            {
                return SacqReturnCODE.sacqReturnRESOURCE_MISSING;
            }

            m_Config.TriggerConfig.VideoScale = videoScale;
            m_Config.TriggerConfig.VideoOffset = videoOffset;

            // The overload detector is armed before the gate is enabled; PostAcquire reads its
            // result.
            m_OverloadDetector.Arm();

            if (!m_ToronadoGate.EnableGate(this.m_Config.GateConfig, abortHandler))
            {
                return SacqReturnCODE.sacqReturnTRIGCONFIG_FAILURE;
            }

            return SacqReturnCODE.sacqReturnOK;

        }

        public override SacqReturnCODE ArmTrigger(AbortHandler abortHandler)
        {
            // The trigger's own outcome is not checked here; this method always returns OK.
            m_ToronadoTrigger.ArmTrigger(m_Config.TriggerConfig, abortHandler);
            return SacqReturnCODE.sacqReturnOK;
        }

        public override SacqReturnCODE VerifyTrigger(AbortHandler abortHandler)
        {
            SacqReturnCODE lVal = m_ToronadoTrigger.VerifyTrigger(m_Config.TriggerConfig, abortHandler);

            if (lVal != SacqReturnCODE.sacqReturnOK)
            {
                return lVal;
            }
            // The trigger-out router is told measuring has started only after verification
            // succeeds. AutoRetrieval later tells it measuring has stopped.
            if (m_ToronadoTriggerOutRouter != null)
            {
                m_ToronadoTriggerOutRouter.MeasuringStarted();
            }

            return SacqReturnCODE.sacqReturnOK;
        }

        /// <summary>
        /// Returns false when EarlyConfigure has not stored a config and result. Wide-band mode
        /// hands off to the creator. The narrow path reads the DMA ring, rotates it so the
        /// pre-trigger start comes first, scales it into the result signal and derives the gain
        /// terms.
        /// </summary>
        public override bool AutoRetrieval(AbortHandler abortHandler)
        {
            bool bSuccess = false;

            if ((this.m_Config != null) && (this.m_Result != null))
            {
                if (this.m_ToronadoWideBandIQCreator != null && this.m_ToronadoWideBandIQCreator.GoIntoWideBandMode(this.m_Config.IfBw, this.m_Config.IfWideMax))
                {
                    //
                    // Wide band mode
                    //
                    bSuccess = this.m_ToronadoWideBandIQCreator.AutoRetrieval(abortHandler);
                    return (bSuccess);
                }

                //
                // Nominal bandwidth mode
                //
                if ((this.m_RawData == null) || (this.m_RawData.MaxLength < this.m_CaptureConfig.TotalPoints))
                {
                    // The raw buffer is reused and resized when it is large enough; otherwise a
                    // new segment of TotalPoints ints is fetched.
                    this.m_RawData = MemoryManager.GetSegmentInt((int)this.m_CaptureConfig.TotalPoints);
                }
                else
                {
                    this.m_RawData.Resize((int)this.m_CaptureConfig.TotalPoints);
                }

                // The router is told measuring has stopped whether or not GetData succeeded.
                bSuccess = m_ToronadoDmaDriver.GetData(m_RawData, m_CaptureConfig.TotalPoints, true, abortHandler);
                if (m_ToronadoTriggerOutRouter != null)
                {
                    m_ToronadoTriggerOutRouter.MeasuringStopped();
                }
                // Fails when the result signal is shorter than the requested pair count.
                if (m_Result.Signal.Data.Length < this.m_Config.AcquisitionPoints)
                {
                    bSuccess = false;
                }
            
                if (bSuccess)
                {
                    // ensure that data arranged properly
                    long shiftDown = (((long)(m_ToronadoDmaDriver.TriggerOffset & 0xFFFFFFFFFFFFFFFEUL) - m_CaptureConfig.PreTriggerPoints + m_CaptureConfig.TotalPoints) % m_CaptureConfig.TotalPoints);
                    long raw1Points = m_CaptureConfig.TotalPoints - shiftDown;

                    raw1Points = Math.Min(m_Result.Signal.Data.Length, raw1Points);
                    double termSetValue = this.m_Config.FeGain + this.m_AmpErrorsIfbwGain;
                    // The scaling term is the front-end gain plus the IF bandwidth gain error. The
                    // first copy fills the signal from index 0, limited by the signal length.
                    bSuccess = this.m_ToronadoIQCompensator.ScaleAndCopy(this.m_RawData.InnerArray(), (int)shiftDown + this.m_RawData.InnerLowerBound, (int)raw1Points, this.m_Result.Signal, 0, termSetValue);
                    // .. and next lot if required
                    long raw2Points = m_CaptureConfig.TotalPoints - raw1Points;
                    // The wrapped part is written starting at signal index raw1Points, limited by
                    // the space left in the signal.
                    raw2Points = Math.Min(m_Result.Signal.Data.Length - raw1Points, raw2Points);
                    bSuccess = this.m_ToronadoIQCompensator.ScaleAndCopy(this.m_RawData.InnerArray(), this.m_RawData.InnerLowerBound, (int)raw2Points, this.m_Result.Signal, (int)raw1Points, termSetValue);

                    this.m_Result.AcquiredPoints = m_Config.AcquisitionPoints;

                    this.m_Result.Signal.SamplePeriod = this.m_Result.ActualSamplePeriod;
                    // The fractional-trigger ratio is converted to seconds with the sample period.
                    this.m_Result.TriggerInterpTimeInSecs = this.m_ToronadoFractionalTrigger.TriggerInterpolatorRatioForDecimatedClocks * this.m_Result.ActualSamplePeriod;
                    // Compensation is given twice the pair count.
                    this.m_IFFreqRespCompensator.Compensate(this.m_Result.Signal, this.m_Result.AcquiredPoints * 2);
                           
                    // Note we only care about receiver compensation between center of the span and dc
                    double actualAppliedReceiverGain = this.m_ToronadoIQCompensator.DeriveScaling(termSetValue);

                    // Note 1: we have to update the cal file here since up to, at least, APLUS date code, the calf is aligned with DIF and IF IQ disabled
                    // in other words, alignment data does not properly represent our system so we do this
                    SetCalFileDatum(actualAppliedReceiverGain);

                    // The applied receiver gain is written to the calibration file first.
                    // ReceiverGainCompensation is then derived from the scaling term minus the RF
                    // flatness at centre.
                    double adcScalingRFFRatio = termSetValue - this.m_Config.RfFlatnessAtCenter;
                    this.m_Result.ReceiverGainCompensation = this.m_ToronadoIQCompensator.DeriveADCScaling(adcScalingRFFRatio);
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Always returns true. RF preselector overload is queried and reported only when both
        /// preselector objects are bound and the route is Preselected.
        /// </summary>
        public override bool PostAcquire()
        {
            bool bret = true;

            m_OverloadDetector.ReportStatus();
            m_Result.ADCOverRange = m_OverloadDetector.Overloaded;

            if (m_rfpreselInputControl != null && m_rfPreselector != null)
            {
                // update RF overload only when RFP is in use in preselect path.
                if (m_rfPreselector.RFPreselectorRoute == RFPreselector.RFPreselectorRouteSelectEnum.Preselected)
                {
                    m_rfpreselInputControl.QueryRFPreselOverloadStatus();
                    m_rfpreselInputControl.ReportRFPreselOverloadStatus();
                }
            }

            return bret;
        }


        /// <summary>
        /// Nothing to post-process on this path; always true.
        /// </summary>
        public override bool FinalPostProcess()
        {
            return true;
        }


        /// <summary>
        /// No hardware to release here; always true.
        /// </summary>
        public override bool DoneWithHw()
        {
            return true;
        }


        #region Preview Functions

        /// <summary>
        /// Mirrors the LateConfigure results through the digital IF's Preview methods. The sample
        /// period uses the same factor of 2 as the two capture channels. A failed result cast or
        /// any thrown exception returns false.
        /// </summary>
        public override bool PreviewSetupData(SacqBaseConfig config, SacqBaseResult result)
        {
            bool preview = true;

            try
            {
                if (m_ToronadoWideBandIQCreator != null && m_ToronadoWideBandIQCreator.GoIntoWideBandMode(config.IfBw, config.IfWideMax))
                {
                    return m_ToronadoWideBandIQCreator.PreviewSetupData(config, result);
                }

                SacqIQResult iqResult = (SacqIQResult)result;

                result.ActualVideoDecimation = LimitVideoDecimation(config);
                result.ActualIFBW = m_ToronadoDigitalIf.PreviewIfBandwidth(config.IfBw, config.IfBwType);
                result.ActualIFType = IFTypes.IF_HRPSAToronadoIQ;

                result.DecimationRatio = m_ToronadoDigitalIf.PreviewIQDecRate(config.IfBw,
                    config.IfBwType,
                    result.ActualVideoDecimation);

                iqResult.ActualSamplePeriod = 2 * result.DecimationRatio / ToronadoDigitalIf.SampleClockRate;
                result.IfBwDelay = m_ToronadoDigitalIf.PreviewIfBwDelay(config.IfBw, config.IfBwType, SacqCaptureSELECT.sacqIQcapture);

            }
            catch (Exception)
            {
                preview = false;
            }

            return preview;
        }

        /// <summary>
        /// Routes to the wide-band creator or the digital IF using the same mode test as
        /// acquisition. Any exception yields 0.
        /// </summary>
        public override double PreviewIfBandwidth(double requestedBw, double requestedSampleTime,
                IfBwTypeSELECT ifBwType, bool ifWideMax, IFTypes ifPath, bool arbitrary)
        {
            double ifBw = 0.0;

            try
            {
                if (m_ToronadoWideBandIQCreator != null && m_ToronadoWideBandIQCreator.GoIntoWideBandMode(requestedBw, ifWideMax))
                {
                    ifBw = m_ToronadoWideBandIQCreator.PreviewIfBandwidth(requestedBw, ifPath);
                }
                else
                {
                    ifBw = m_ToronadoDigitalIf.PreviewIfBandwidth(requestedBw, ifBwType);
                }
            }
            catch (Exception)
            {
                ifBw = 0.0;
            }

            return ifBw;
        }

        #endregion


        /// <summary>
        /// Clears the IF bandwidth alignment only when one was bound.
        /// </summary>
        public override void ClearAlignments()
        {
            if (m_IfBwAlignment != null)
            {
                m_IfBwAlignment.Clear();
            }
        }

        #endregion

        #endregion

        #region Event Handler functions

        /// <summary>
        /// Only row index 1 updates the narrowband path delay; other rows are ignored.
        /// </summary>
        private void DigitalIfPathDelaysRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index == 1)  // Narrowband, only use for cal'ed capture
            {
                m_DifNarrowBandwidthDelay = e.Value;
            }           
        }

        /// <summary>
        /// Only row index 1 is kept. The value is later added as seconds for DIGITAL_IF triggers.
        /// </summary>
        private void DigitalIfPathVideoTriggerDelaysAnalogRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;

            if (index == 1) // Narrowband only, limitation with non-cal aquisition
            {
                m_DifNarrowBandwidthVideoTriggerDelayAnalog = e.Value;
            }
        }

        /// <summary>
        /// Only row index 1 is kept. The value is later multiplied by the sample period.
        /// </summary>
        private void DigitalIfPathVideoTriggerDelaysDigitalRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index == 1) // Narrow, limitation with non-cal acquisition
            {
                m_DifNarrowBandwidthVideoTriggerDelayDigital = e.Value;
            }

        }
        #endregion

        #region helpers
        /// <summary>
        /// Manual mode returns the configured decimation unchanged. Auto mode returns 1 when analog
        /// demod is active, 2 for flat-top bandwidths up to 3 MHz (for example flat-top at 1 MHz
        /// gives 2), and 1 otherwise.
        /// </summary>
        int LimitVideoDecimation(SacqBaseConfig config)
        {
            int VideoDecimation = config.VideoDecimation;

            if (config.VideoDecimationMode == AutoManual.Auto)
            {
                if(m_ToronadoAnalogDemodControl.GetDemodStatus())
                {
                    // This is done to prevent decimation of data when we're using analog demodulation. The analog demodulation process requires
                    // undecimated MHz data, otherwise the demodulator will lose information
                    VideoDecimation = 1;
                }
                else if ((config.IfBwType == IfBwTypeSELECT.ifbwFLATTOP) && (config.IfBw <= m_videoDecBWLimit))
                {
                    VideoDecimation = 2;
                }
                else
                {
                    VideoDecimation = 1;
                }
            }
            return VideoDecimation;
        }

        /// <summary>
        /// Sums the path latencies that the trigger time must be shifted by, in seconds, after
        /// mapping period and cyclical triggers to their hardware source.
        /// </summary>
        double CalculateExtraTriggerDelay(SacqBaseConfig config, double samplePeriod)
        {
            double extraTriggerDelay = 0;

            // Used IF 5M is the same as regular.
            // Used IF 10M needs to be ignored, if the path is not the preselected bandwidth path
            TriggerSource trigType = config.TriggerConfig.TriggerType;

            //
            // Change period trigger source to the desired hw source
            //
            if (TriggerSource.PERIOD == trigType || TriggerSource.CYCLICAL == trigType)
            {
                // Sync sources not listed leave PERIOD or CYCLICAL unchanged for the checks below.
                switch (config.TriggerConfig.FrameSyncMode)
                {
                    case PeriodTrigSyncSource.LINE:
                        trigType = TriggerSource.LINEFRAME;
                        break;

                    case PeriodTrigSyncSource.PT1000US:
                        trigType = TriggerSource.XTLFRAME;
                        break;

                    case PeriodTrigSyncSource.MSEC:
                        trigType = TriggerSource.LOCALFRAME;
                        break;

                    case PeriodTrigSyncSource.IFEXTERN:
                        trigType = TriggerSource.DIGITAL_IF;
                        break;
                }
            }

            // The IF flatness filter delay is counted in samples and subtracted as count × sample
            // period.
            extraTriggerDelay -= m_IFFreqRespCompensator.IfFlatnessDelayCount * samplePeriod;

            // When the source needs system path compensation, the IF bandwidth delay is added for
            // every source except DIGITAL_IF, and the system delay is always added. DIGITAL_IF
            // then gets the analog and digital video trigger delays, and other sources get the
            // narrowband path delay.
            if (ToronadoTrigger.SystemPathDelayCompRequired(trigType))
            {
                if (trigType != TriggerSource.DIGITAL_IF)
                {
                    extraTriggerDelay += m_ToronadoDigitalIf.PreviewIfBwDelayInSec(config.IfBw, config.IfBwType, SacqCaptureSELECT.sacqIQcapture);
                }

                extraTriggerDelay += m_SystemDelayCompensator.GetSystemDelay(trigType);
            }

            // Add delays here for 5MHz/10MHz trigger timing... these take into account
            // the latency due to the digital IF processing.
            if (trigType == TriggerSource.DIGITAL_IF)
            {
                // Analog demod
                extraTriggerDelay += m_DifNarrowBandwidthVideoTriggerDelayAnalog;
                // Digital demod
                extraTriggerDelay += m_DifNarrowBandwidthVideoTriggerDelayDigital * samplePeriod;
            }
            else
            {
                // 5 & 10MHz direct IF
                extraTriggerDelay += m_DifNarrowBandwidthDelay;
            }

            return extraTriggerDelay;
        }

        /// <summary>
        /// Converts each gate duration in seconds to sample-clock ticks and stores them in
        /// GateDurationsCount. The counts stretch so that they sum to the sweep length. It does
        /// nothing when there are no durations.
        /// </summary>
        void ConfigureGate()
        {
            if (m_Config.GateConfig.GateDurationsSec != null && m_Config.GateConfig.GateDurationsSec.Length != 0)
            {
                m_Config.GateConfig.GateDurationsCount = new uint[m_Config.GateConfig.GateDurationsSec.Length];

                ulong totalDurationCount = 0;

                for (int iIndex = 0; iIndex < m_Config.GateConfig.GateDurationsSec.Length; iIndex++) // foreach is not broken, vs 2010 generates iterator code
                {
                    // Each duration is rounded up to whole ticks.
                    uint gateDurationCount = (uint)Math.Ceiling(m_Config.GateConfig.GateDurationsSec[iIndex] * ToronadoDigitalIf.SampleClockRate);
                    // in pre-trigger mode the gate is formed AFTER the first pre-trigger IQ and there are no more pre-triggers to follow ('change precedes trigger')
                    // since the first gate time is this pre-trigger, only apply the offset to the second (and following gates)
                    if (iIndex == 0 && m_Config.TriggerDelaySec < 0.0)
                    {
                        // A negative trigger delay shortens the first gate by the pre-trigger
                        // span; for example, 10 ticks with a -3 tick delay becomes 7.
                        gateDurationCount += (uint)Math.Ceiling(m_Config.TriggerDelaySec * ToronadoDigitalIf.SampleClockRate);
                    }
                    totalDurationCount += gateDurationCount;
                    // The last gate absorbs the rest of the sweep: with gates of 10 and 20 ticks
                    // and a sweep of 50, the last becomes 20+20 = 40.
                    if (iIndex == m_Config.GateConfig.GateDurationsCount.Length - 1) // have to include remainder of sweep
                    {
                        uint remainder = (uint)(m_Result.SweepLength - totalDurationCount);
                        if (remainder != 0)
                        {
                            gateDurationCount += remainder;
                        }
                    }
                    m_Config.GateConfig.GateDurationsCount[iIndex] = gateDurationCount;
                }
            }
        }
        #endregion
    }
}
