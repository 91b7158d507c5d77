using System;

using System.Linq;

using PelraRel.SAPhysics.DSPSignal;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

using PelraRel.Physics;




namespace HADS.SigAcq
{
    public class ToronadoWideBandIQCreator : SacqIQGenerator 
    {
        private const int sm_DefaultBufferSize = 8004096;
        private const double sm_WideBandIFBWThresholdInHz = 8e6;
        private const double sm_MediumBandIFBWThresholdInHz = 10e6;
        private const double sm_WideBandIFBWInHz = 25e6;
        private const double sm_WidebandTriggerDelay = 1.4e-6;

        protected SacqIQResult m_IQResult;
        protected SacqIQConfig m_IQConfig;
        private SacqADCConfig m_AdcConfig;
        private SacqADCResult m_FreshResult;
        private SacqADCResult m_AdcResult;

        private SacqAdcGenerator m_adcGenerator;
        private IFFreqRespCompensator m_flatnessCompensator;
        private SystemDelayCompensator m_SystemDelayCompensator;
        private ToronadoTrigger m_ToronadoTrigger;
        private HWCapabilitiesContainer m_HWCapabilitiesContainer;
        private ToronadoDmaDriver m_ToronadoDmaDriver;
        private ToronadoMemoryController m_ToronadoMemoryController;

       //Interpolated trigger delay calibration values
        private double m_DifMediumBandwidthDelay;
        private double m_DifMediumBandwidthVideoTriggerDelayAnalog;
        private double m_DifMediumBandwidthVideoTriggerDelayDigital;
        private double m_DifWideBandwidthDelay;
        private double m_DifWideBandwidthVideoTriggerDelayAnalog;
        private double m_DifWideBandwidthVideoTriggerDelayDigital;

        //Shift frequency
        private double m_ShiftFrequencyInHz;

        private double m_adcAcqSamplePeriod;

        private double m_AmpErrorsIfbwGain;

        private ADCSignal m_CachedAdcSignal;
        private IQSignal m_CachedIqSignal;



        public ToronadoWideBandIQCreator()
        {
            m_AdcConfig = null;
            m_IQConfig = null;
            m_FreshResult = null;
            m_AdcResult = null;
            m_IQResult = null;

            m_ShiftFrequencyInHz = 22.5e6;

            m_adcAcqSamplePeriod = 1 / ToronadoDigitalIf.UndecimatedSampleClockRate;

            m_CachedAdcSignal = null;
            m_CachedIqSignal = null;

            m_AdcConfig = new SacqADCConfig();
            m_FreshResult = new SacqADCResult();
            m_AdcResult = new SacqADCResult();
        }

        public virtual double ShiftFrequencyInHz
        {
            get 
            {
                return m_ShiftFrequencyInHz;
            }
            set
            {
                this.m_ShiftFrequencyInHz = value;
            }
        }

        public virtual double AmpErrorsIfbwGain
        {
            get
            {
                return m_AmpErrorsIfbwGain;
            }
            set
            {
                this.m_AmpErrorsIfbwGain = value;
            }
        }
        
        /// <summary>
        /// Gets the trigger delay applied to the ADC acquisition.
        /// </summary>
        public virtual double ActualTriggerDelayInSecs
        {
            get
            {
                double delay = 0.0;
                if (m_AdcConfig != null)
                {
                    delay = m_AdcConfig.TriggerDelaySec;
                }
                return delay;
            }
        }
        
        public static double ToronadoIFBWThresholdInHz
        {
            get
            {
                return sm_WideBandIFBWThresholdInHz;
            }
        }

        public static double MediumBandIFBWThresholdInHz
        {
            get
            {
                return sm_MediumBandIFBWThresholdInHz;
            }
        }

        #region GENERATOR_SPECIFIC_PUBLIC_METHODS
        /// <summary>
        /// Binds to private members of hardware.
        /// </summary>
        /// <param name="hwMgr">hardware manager</param>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            m_adcGenerator = hwMgr.GetHardware("SacqAdcGenerator") as SacqAdcGenerator;
            m_flatnessCompensator = hwMgr.GetHardware("IFFreqRespCompensator") as IFFreqRespCompensator;
            m_SystemDelayCompensator = hwMgr.GetHardware("SystemDelayCompensator") as SystemDelayCompensator;
            m_ToronadoTrigger = hwMgr.GetHardware("ToronadoTrigger") as ToronadoTrigger;
            m_HWCapabilitiesContainer = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
            m_ToronadoDmaDriver = hwMgr.GetHardware("ToronadoDmaDriver") as ToronadoDmaDriver;
            m_ToronadoMemoryController = hwMgr.GetHardware("ToronadoMemoryController") as ToronadoMemoryController;

            BasicCalFile cf = AlignDataFactory.Instance.GetCalFile ("DigitalIfPathDelays") as BasicCalFile;
            if (cf != null)
                cf.ItemChanged += new BasicCalFile.ItemChangedEventHandler(DigitalIfPathDelaysRowChanged);

            cf = AlignDataFactory.Instance.GetCalFile ("DigitalIfPathVideoTriggerDelaysAnalog") as BasicCalFile;
            if (cf != null)
                cf.ItemChanged += new BasicCalFile.ItemChangedEventHandler(DigitalIfPathVideoTriggerDelaysAnalogRowChanged);

            cf = AlignDataFactory.Instance.GetCalFile ("DigitalIfPathVideoTriggerDelaysDigital") as BasicCalFile;
            if (cf != null)
              cf.ItemChanged += new BasicCalFile.ItemChangedEventHandler(DigitalIfPathVideoTriggerDelaysDigitalRowChanged);
        }
        #endregion

        #region ISigAcqGenerator interface methods
        /// <summary>
        /// Toronado specific.  Adds capability containers for the Toronado wideband mode.
        /// </summary>
        public override void Init()
        {
            PathModelOptions modelOptions = PathModelOptions.Instance;

            // Wideband capabilities are registered only when one of these model options is
            // present.
            if ((modelOptions != null) && (modelOptions.IsOption("B25") || modelOptions.IsOption("S40")))
            {
                DifCapabilitiesContainer capability = m_HWCapabilitiesContainer.GetNewDifCapabilityContainer();
                string[] requests = { "IQPairs" };
                string[] shapes = { "Flattop" };

                int fastCaptureSize = 0;

                capability.Name = "ToronadoWidebandIQ";
                capability.MaxIFBw = sm_WideBandIFBWInHz;
                capability.MaxIQPoints = ToronadoDigitalIf.MaxSamples;
                capability.MaxCaptureSamples = m_ToronadoMemoryController.MaxCaptureSamples;

                // With this product family and a zero memory controller limit, a fixed capture
                // size of 32 MiB samples is used.
                if (modelOptions.ProductFamily.Equals("CXA_m") && m_ToronadoMemoryController.MaxCaptureSamples == 0)
                {
                    //No memory controller present: use a fixed capture size.
                    capability.MaxCaptureSamples = 32 * 1024 * 1024;
                }

                capability.MaxSampleRate = ToronadoDigitalIf.MaxWidebandSampleRate;
                // Wideband mode runs at a single rate and a single IF bandwidth, so the minimum
                // equals the maximum.
                capability.MinSampleRate = capability.MaxSampleRate;
                capability.MinIFBw = capability.MaxIFBw;
                capability.OverSampleRatio = ToronadoDigitalIf.OverSampleRatio;
                capability.IFType = "NarrowBandIF"; 
                capability.IFWideMax = true;
                capability.DigitalIQOutputBus = "LVDS";
                capability.SupportedAcquisitionRequests = requests;
                capability.SupportedFilterShapes = shapes;
                capability.FastCaptureSize = fastCaptureSize;
                capability.ADCScaleBits = 14;

                //Same capability registered for the DIF25MHz IF type.
                DifCapabilitiesContainer cap = m_HWCapabilitiesContainer.GetNewDifCapabilityContainer ();
                cap.Name = "ToronadoWidebandIQ";
                cap.MaxIFBw = sm_WideBandIFBWInHz;
                cap.MaxIQPoints = ToronadoDigitalIf.MaxSamples;
                cap.MaxCaptureSamples = m_ToronadoMemoryController.MaxCaptureSamples;

                if (modelOptions.ProductFamily.Equals ("CXA_m") && m_ToronadoMemoryController.MaxCaptureSamples == 0) {
                  cap.MaxCaptureSamples = 32 * 1024 * 1024;
                }

                cap.MaxSampleRate = ToronadoDigitalIf.MaxWidebandSampleRate;
                cap.MinSampleRate = cap.MaxSampleRate;
                cap.MinIFBw = cap.MaxIFBw;
                cap.OverSampleRatio = ToronadoDigitalIf.OverSampleRatio;
                cap.IFType = "DIF25MHz"; 
                cap.IFWideMax = true;
                cap.DigitalIQOutputBus = "LVDS";
                cap.SupportedAcquisitionRequests = requests;
                cap.SupportedFilterShapes = shapes;
                cap.FastCaptureSize = fastCaptureSize;
                cap.ADCScaleBits = 14;
            }
        }

        /// <summary>
        /// Returns true if acquisition is supported.
        /// </summary>
        /// <param name="config">Configuration request.</param>
        /// <returns>true if acquisition is supported</returns>
        public override bool SupportedAcquisition(SacqBaseConfig config)
        {
            // Always false, so this class never accepts an acquisition by itself; subclasses
            // decide.
            return false;   //This base class is not intended to be used as a full concrete instance
        }

        /// <summary>
        /// Configures the ADC acquisition to match the IQ request.
        /// ADC acquisition points are scaled up by the video decimation.
        /// </summary>
        /// <param name="iqConfig">configuration of signal to be acquired</param>
        /// <param name="iqResult">storage for acquired results</param>
        /// <returns>true if configuration is accepted</returns>
        public override bool EarlyConfigure(SacqBaseConfig iqConfig, SacqBaseResult iqResult)
        {
            // The base result is kept, and the IQ generator is configured only if it and the casts
            // succeeded.
            bool configOk = base.EarlyConfigure(iqConfig, iqResult);

            try
            {
                m_IQConfig = iqConfig as SacqIQConfig;
                m_IQResult = iqResult as SacqIQResult;
            }
            catch (System.InvalidCastException)
            {
                configOk = false;
            }

            //Set the ADC acquisition config to match that of the IQ acquisition
            m_AdcConfig.copyFrom(iqConfig);

            //Correct any parameters which might change
            m_AdcConfig.UseRamp = false;
            m_AdcConfig.ADCFormat = SacqADCConfig.ADCFormatType.ADCVolts;

            //Predict ADC decimation
            m_AdcConfig.DecimationRatio = PreviewDecRate(iqConfig.IfBw, iqConfig.IfWideMax);

            
            //scale number of acquired points by the video decimation
            m_AdcConfig.AcquisitionPoints *= m_IQConfig.VideoDecimation * PreviewVideoDecRate(m_IQConfig.IfBw, m_IQConfig.IfWideMax);

            //Add the extra samples required by the flatness compensation filter
            if (m_flatnessCompensator.CompensationState || m_flatnessCompensator.FilterSignal)
            {
                // Extra pairs are requested so the compensation filter has enough samples at the
                // ends of the record.
                m_AdcConfig.AcquisitionPoints += IFFreqRespCompensator.CalculateExtraPairsRequired(PreviewIfBandwidth(m_IQConfig.IfBw, m_IQConfig.IFType));
            }


            //Reset the ADC result to be acquired rather than assuming it is empty
            //This will be decimated down to the desired IQ points before being copied to the IQresult.
            m_AdcResult.copyFrom(m_FreshResult, SacqCopyType.ShallowNoSignal);

            if (m_CachedAdcSignal == null)
            {
                m_CachedAdcSignal = new ADCSignal(sm_DefaultBufferSize);
            }

            // The cached buffers only grow; they are reused between acquisitions to avoid
            // reallocating.
            if (m_CachedAdcSignal.Data.Length < m_AdcConfig.AcquisitionPoints)
            {
                m_CachedAdcSignal.Resize(m_AdcConfig.AcquisitionPoints);
            }

            if (m_CachedIqSignal == null)
            {
                m_CachedIqSignal = new IQSignal(sm_DefaultBufferSize);
            }

            // The IQ buffer holds two doubles per ADC point, so its length is compared with twice
            // the point count.
            if (m_CachedIqSignal.Data.Length < m_AdcConfig.AcquisitionPoints * 2)
            {
                m_CachedIqSignal.Resize(m_AdcConfig.AcquisitionPoints);
            }

            m_AdcResult.Signal = m_CachedAdcSignal;
            m_AdcResult.Signal.NumberOfPoints = m_AdcConfig.AcquisitionPoints;
            m_CachedIqSignal.NumberOfPoints = m_AdcConfig.AcquisitionPoints;

            m_IQResult.DecimationRatio = PreviewIQDecRate(m_IQConfig.IfBw, m_IQConfig.IfWideMax, PreviewVideoDecRate(m_IQConfig.IfBw, m_IQConfig.IfWideMax));
            m_AdcResult.DecimationRatio = m_AdcConfig.DecimationRatio;

            if (configOk)
            {
                // The ADC generator is configured only after its result has been pointed at the
                // cached buffer.
                return m_adcGenerator.EarlyConfigure(m_AdcConfig, m_AdcResult);
            }
            return configOk;
        }

        /// <summary>
        /// Apply remaining configuration, isolated from Fastframe update, if any, and arm the trigger.
        /// </summary>
        /// <returns>true if acquisition is running</returns>
        public override bool LateConfigure(AbortHandler abortHandler)
        {
            // A zero ratio would make the sample rate below divide by zero, so it is forced to 1.
            if (m_AdcConfig.DecimationRatio == 0) m_AdcConfig.DecimationRatio = 1;
            double sampleRate = ToronadoDigitalIf.UndecimatedSampleClockRate / m_AdcConfig.DecimationRatio;

            // The extra delay depends on the decimated sample rate, so the rate is computed first.
            double extraDelay = CalculateExtraTriggerDelay(m_IQConfig, sampleRate);
            
            // Without the aux trigger delay, any positive delay is increased by the master/slave
            // post-trigger delay.
            if (m_IQConfig.TriggerConfig.EnableAuxTriggerDelay)
            {
              m_AdcConfig.TriggerDelaySec += extraDelay;
            }
            else if (m_AdcConfig.TriggerDelaySec > 0)
            {
              m_AdcConfig.TriggerDelaySec += m_ToronadoTrigger.GetMasterSlavePostTriggerDelay (m_IQConfig.TriggerConfig.TriggerType);
            }

            // The reported aux delay excludes the wideband master/slave trigger delay.
            m_IQResult.AuxTriggerDelayInSecs = extraDelay - m_ToronadoTrigger.GetMasterSlaveTriggerDelayWide (m_IQConfig.TriggerConfig.TriggerType);

            //Adjust throughput/output time according to actual sample rate.
            m_adcAcqSamplePeriod = 1 / sampleRate;

            //Reset the Gain adjustment for frequency response.
            m_AmpErrorsIfbwGain = 0.0;


            m_IQResult.ActualIFBW = PreviewIfBandwidth(m_IQConfig.IfBw, m_IQConfig.IFType);
            m_IQResult.ActualIFType = IFTypes.WB;
            m_IQResult.ActualVideoDecimation = m_IQConfig.VideoDecimation* PreviewVideoDecRate(m_IQConfig.IfBw, m_IQConfig.IfWideMax);
            bool configOk = m_adcGenerator.LateConfigure(abortHandler);

            m_IQResult.SweepLength = m_AdcResult.SweepLength;
            return configOk;
        }

        /// <summary>
        /// Called from Downloadhandler for autoret.
        /// </summary>
        /// <returns>true if conversion was successful</returns>
        public override bool AutoRetrieval(AbortHandler abortHandler)
        {
            bool autoRetrievalOk = m_adcGenerator.AutoRetrieval(abortHandler);

            //copy results from m_AdcResult to m_IQResult for
            //parameters which are modified in the decimation process
            m_IQResult.ADCOverRange = m_AdcResult.ADCOverRange;
            m_IQResult.TriggerInterpTimeInSecs = m_AdcResult.TriggerInterpTimeInSecs;
            m_IQResult.TriggerDelayRemainderInSecs = m_AdcResult.TriggerDelayRemainderInSecs;

            //Validate if correct sample rate was used before converting to IQ.
            if (autoRetrievalOk && m_AdcResult != null && m_AdcResult.Signal.Data != null &&
                m_adcAcqSamplePeriod == m_AdcResult.ActualSamplePeriod)
            {
                // AcquiredPoints counts ADC samples; the IQ buffer holds two doubles per sample.
                int totalPts = m_AdcResult.AcquiredPoints * 2; //multiply by 2 for IQ Pair

                // Gain in dB is converted to a linear amplitude factor; for example a gain of 6 dB
                // gives 10^(-6/20), about 0.5.
                double ampErrorsRatio = Math.Pow(10.0, -m_AmpErrorsIfbwGain / 20.0);

                
                if (m_ShiftFrequencyInHz != 0)
                {
                    //Scale the ADC samples and mix them with the shift frequency into I/Q pairs.

                    Int32[] fromBuffer = (Int32[])(m_AdcResult.Signal.Data.Buffer);
                    int frmOffset = m_AdcResult.Signal.Data.Offset;

                    double[] toBuffer = (double[])(m_CachedIqSignal.Data.Buffer);
                    int toOffset = m_CachedIqSignal.Data.Offset;
                    double scalingValue = m_AdcResult.Signal.ScaleValue;


                    double PI = System.Math.PI;

                    // The loop index i walks the interleaved IQ output two slots at a time while d
                    // walks the real ADC input one sample at a time, so each ADC sample yields one
                    // I/Q pair.
                    for (int i = 0, d = 0; i < totalPts; i = i + 2, d++)
                    {

                        // Raw integer counts are scaled to volts first, then the IF-bandwidth gain
                        // correction is applied as a linear ratio.
                        double tmp = fromBuffer[frmOffset + d] * scalingValue;

                        double incoming_Value = tmp * ampErrorsRatio;
                        // Phase advances by 2*pi*shift*period per ADC sample; with the default
                        // 22.5e6 Hz shift the tone is moved down by that amount.
                        double CosSinTheta_I = System.Math.Cos(2 * PI * m_ShiftFrequencyInHz * m_adcAcqSamplePeriod * (i / 2)); //i/2 because the time is the same for I and Q
                        double CosSinTheta_Q = System.Math.Sin(2 * PI * m_ShiftFrequencyInHz * m_adcAcqSamplePeriod * (i / 2)); //i/2 because the time is the same for I and Q

                        toBuffer[toOffset + i] = incoming_Value * CosSinTheta_I;
                        toBuffer[toOffset + i + 1] = incoming_Value * CosSinTheta_Q;

                    }
                }
                else
                {
                    //Direct copy ADC signal to IQ raw signal
                    m_CachedIqSignal.CopyFrom(m_AdcResult.Signal);
                }

                //Apply flatness compensation, or lowpass filtering only if compensation was not applied.
                if (!m_flatnessCompensator.Compensate(m_CachedIqSignal, totalPts))
                {
                  m_flatnessCompensator.LowpassFilterOnly(m_CachedIqSignal, totalPts);
                }
                
                //decimate down to the results configuration
                if (m_AdcResult.AcquiredPoints >= m_IQConfig.AcquisitionPoints * m_IQResult.ActualVideoDecimation)
                {
                    double[] toBuffer = (double[])m_IQResult.Signal.Data.Buffer;
                    int toOffset = m_IQResult.Signal.Data.Offset;

                    double[] fromBuffer = (double[])m_CachedIqSignal.Data.Buffer;
                    int frmOffset = m_CachedIqSignal.Data.Offset;

                    int VideoDecimationRate = m_IQResult.ActualVideoDecimation;

                    if (m_IQConfig.SpectralInversion)
                    {
                        for (int i = 0; i < m_IQConfig.AcquisitionPoints * 2; i = i + 2)
                        {
                            int j = i * VideoDecimationRate;

                            toBuffer[toOffset + i] = fromBuffer[frmOffset + j];
                            toBuffer[toOffset + i + 1] = fromBuffer[frmOffset + j + 1];

                        }
                    }
                    else
                    {
                      //Negate Q while subsampling
                      for (int i = 0; i < m_IQConfig.AcquisitionPoints * 2; i = i + 2)
                      {
                        int j = i * VideoDecimationRate;
                          
                        toBuffer[toOffset + i] = fromBuffer[frmOffset + j];
                        // Negating Q conjugates the signal, which mirrors the spectrum; the
                        // SpectralInversion branch copies Q unchanged.
                        toBuffer[toOffset + i + 1] = -fromBuffer[frmOffset + j + 1];

                      }
                    }

                    m_IQResult.AcquiredPoints = m_IQConfig.AcquisitionPoints;

                }

                // The IQ sample period grows by the video decimation; a period of 1/f at
                // decimation 2 becomes 2/f.
                m_IQResult.ActualSamplePeriod = m_AdcResult.ActualSamplePeriod * m_IQResult.ActualVideoDecimation;
                m_IQResult.Signal.SamplePeriod = m_IQResult.ActualSamplePeriod;

                //Scaled volts are known only after signal is captured.
                double scale = m_adcGenerator.DeriveScaling(m_AdcConfig.FeGain + m_AmpErrorsIfbwGain);
                SetCalFileDatum(scale);

                // RF flatness at centre is removed from the total gain before deriving the
                // receiver gain compensation.
                double totalGain = m_AdcConfig.FeGain + m_AmpErrorsIfbwGain - m_IQConfig.RfFlatnessAtCenter;
                m_IQResult.ReceiverGainCompensation = m_adcGenerator.DeriveADCScaling(totalGain);
            }
            else
            {
                autoRetrievalOk = false;
            }

            return autoRetrievalOk;

        }

        /// <summary>
        /// Provide specifications for the data which would be produced if the config 
        /// parameters were applied.  The implementor must fill in as many fields to the result 
        /// as possible in order to provide sufficient data for 
        /// all downstream consumers.  Should be called BEFORE EarlyConfigure.
        /// </summary>
        /// <param name="iqConfig">Configuration request.</param>
        /// <param name="iqResult">Result specification container.</param>
        /// <returns>true if configuration is supported</returns>
        public override bool PreviewSetupData(SacqBaseConfig iqConfig, SacqBaseResult iqResult)
        {
            //Set the ADC acquisition config to match that of the IQ acquisition
            SacqADCConfig adcCfg = new SacqADCConfig ();
            adcCfg.copyFrom(iqConfig);

            //Make sure that any last minute configuration changes don't affect the predicted results
            adcCfg.ADCFormat = SacqADCConfig.ADCFormatType.ADCVolts;

            //Detach from the physical hardware and only attempt to predict what the ADC does
            SacqIQResult adcResult = new SacqIQResult();

            //Determine the ADC decimation
            adcCfg.DecimationRatio = PreviewDecRate(adcCfg.IfBw, adcCfg.IfWideMax);

            // The ADC generator predicts against a fresh result, so no hardware state is touched.
            bool configOk = m_adcGenerator.PreviewSetupData(adcCfg, adcResult);

            //Establish digital and video IF bandwidths based
            //on the desired IF bandwidth.
            adcResult.ActualIFBW = PreviewIfBandwidth(adcCfg.IfBw, iqConfig.IFType);
            adcResult.ActualIFType = iqConfig.IFType;
            
            adcResult.ActualVideoDecimation = PreviewVideoDecRate(adcCfg.IfBw, adcCfg.IfWideMax);

            //Apply all of the additional decimations included in the IQConfig
            adcResult.ActualVideoDecimation *= iqConfig.VideoDecimation;


            // Sample period and decimation ratio are both multiplied by the combined video
            // decimation.
            adcResult.ActualSamplePeriod *= adcResult.ActualVideoDecimation;
            adcResult.DecimationRatio *= adcResult.ActualVideoDecimation;

            SacqBaseResult actualResult = iqResult;
            actualResult.copyFrom(adcResult, SacqCopyType.ShallowNoSignal);

            return configOk;

        }
        #endregion

        #region SIGACQ_SUPPORT_PRIVATE_METHODS


        /// <summary>
        /// Examine the demanded bandwidth and determine which path to use.
        /// Used to predict which IF bandwith wil be used
        /// for a given IFBW request.
        /// </summary>
        /// <param name="requestBw">Requested IF bandwidth.</param>
        /// <param name="ifType">Requested IF type.</param>
        /// <returns>The hardware IF bandwidth</returns>
        public double PreviewIfBandwidth(double requestBw, IFTypes ifType)
        {
          // Requests at or below the wideband threshold also use the medium bandwidth.
          double toroIfBw = sm_MediumBandIFBWThresholdInHz;


          //Limit to the capability's maximum IF bandwidth
          DifCapabilitiesContainer cap = m_HWCapabilitiesContainer.GetDifCapabilitiesContainer(new DifCapabilitiesSpecifier(ifType), true);

          // Ranges: up to 8 MHz and 8 to 10 MHz give 10 MHz; above 10 MHz gives the capability
          // maximum.
          if (requestBw > sm_WideBandIFBWThresholdInHz && requestBw <= sm_MediumBandIFBWThresholdInHz)
          {
              toroIfBw = sm_MediumBandIFBWThresholdInHz;
          }
          else if (requestBw > sm_MediumBandIFBWThresholdInHz)
          {
              toroIfBw = cap.MaxIFBw;
          }

          return toroIfBw;
        }

        /// <summary>
        /// Examine the requested IF bandwidth and return true if in wideband IFBW mode
        /// </summary>
        /// <param name="IFBW">The requested ifbw</param>
        /// <param name="ifWideMax">should always be true for this class</param>
        /// <returns>true if in wideband mode</returns>
        public virtual bool GoIntoWideBandMode(double IFBW, bool ifWideMax)
        {
            return ifWideMax || IFBW > sm_WideBandIFBWThresholdInHz;
        }

        /// <summary>
        /// Gets the decimation ratio for any request ifbw
        /// </summary>
        /// <param name="ifbw">Requested IF bandwidth.</param>
        /// <param name="ifWideMax">True if ifWideMax specified.</param>
        /// <returns>The digital decimation ratio of ADC</returns>
        private int PreviewDecRate(double ifbw, bool ifWideMax)
        {
            int toroDecRatio = 3;

            // ADC decimation is 3 unless wide-max is set or the request exceeds 10 MHz.
            if (ifWideMax || ifbw > sm_MediumBandIFBWThresholdInHz)
            {
                toroDecRatio = 1;
            }
            return toroDecRatio;
        }

        /// <summary>
        /// Calculate the overall decimation rate for all of the enabled downsampling paths.
        /// </summary>
        /// <param name="ifbw">Requested IF bandwidth.</param>
        /// <param name="ifWideMax">True if ifWideMax specified.</param>
        /// <param name="vDec">Video decimation ratio</param>
        /// <returns>The digital decimation ratio of IQ</returns>
        private int PreviewIQDecRate(double ifbw, bool ifWideMax, int vDec)
        {
            return PreviewDecRate(ifbw, ifWideMax) * vDec;
        }

        /// <summary>
        /// Extract the video decimation ratio from the request.
        /// </summary>
        /// <param name="ifbw">Requested IF bandwidth.</param>
        /// <param name="ifWideMax">True if ifWideMax specified.</param>
        /// <returns>The digital decimation ratio of video filters</returns>
        private int PreviewVideoDecRate(double ifbw, bool ifWideMax)
        {
            int vidDecRatio = 1;
            // Video decimation is 2 above the 8 MHz threshold or with wide-max; for example 9 MHz
            // gives ADC ratio 3 and video ratio 2, for an IQ ratio of 6.
            if (ifWideMax || ifbw > sm_WideBandIFBWThresholdInHz)
            {
                vidDecRatio = 2;
            }
            return vidDecRatio;
        }

        /// <summary>
        /// Calculates the extra delay to add to the system.  Checks the request trigger per delay type to determine how much
        /// delay to apply to the post-trigger delay.  Also accounts for the flatness compensation filter delay
        /// </summary>
        /// <returns>extra trigger delay in seconds</returns>
        private double CalculateExtraTriggerDelay(SacqBaseConfig iqConfig, double adcSampleRate)
        {
            double extraDelay = 0.0;
            //Need to compare against local trigger type in case it is interpreted.
            TriggerSource tType = iqConfig.TriggerConfig.TriggerType;

            // Periodic and GSM triggers are synchronised to another source, so the delay for that
            // source is used instead.
            if (tType == TriggerSource.PERIODIC || tType == TriggerSource.GSM)
            {
                switch(iqConfig.TriggerConfig.FrameSyncMode)
                {
                    case PeriodTrigSyncSource.IF: tType = TriggerSource.IF; break;
                    case PeriodTrigSyncSource.VIDEO: tType = TriggerSource.VIDEO; break;
                    case PeriodTrigSyncSource.ANALOGVIDEO: tType = TriggerSource.ANALOGVIDEO; break;
                    case PeriodTrigSyncSource.RFBURST: tType = TriggerSource.RFBURST; break;
                }
            
            }

            // Apply the flatness compensator delay count found in the IF path.
            extraDelay = extraDelay - m_flatnessCompensator.IfFlatnessDelayCount / adcSampleRate;


            if (ToronadoTrigger.SystemPathDelayCompRequired(tType))
            {
                extraDelay += m_SystemDelayCompensator.GetSystemDelay(tType);
            }

            // Medium-band calibration delays apply up to 10 MHz and wideband ones above; the
            // digital video delay is in samples and is divided by the rate.
            if (iqConfig.IfBw <= sm_MediumBandIFBWThresholdInHz)
            {
                if (tType == TriggerSource.ANALOGVIDEO)
                {
                    extraDelay += m_DifMediumBandwidthVideoTriggerDelayAnalog;
                    extraDelay += m_DifMediumBandwidthVideoTriggerDelayDigital / adcSampleRate;
                }
                else
                {
                    extraDelay += m_DifMediumBandwidthDelay;
                }
            }
            else
            {
                if (tType == TriggerSource.ANALOGVIDEO)
                {
                    extraDelay += m_DifWideBandwidthVideoTriggerDelayAnalog;
                    extraDelay += m_DifWideBandwidthVideoTriggerDelayDigital / adcSampleRate;
                }
                else
                {
                    extraDelay += m_DifWideBandwidthDelay;
                }
            }

            return extraDelay;
        }

        private void DigitalIfPathDelaysRowChanged (object sender, CalFileChangedEventArgs e)
        {
            int i = e.Index;
            // Only calibration rows 2 and 4 are used; index zero or below is ignored.
            if (i <= 0){ /*received update for no channel*/; return;}
            // The value must be a boxed Double or the cast throws.
            Double val = (Double)e.Value;


            switch (i)
            {
                case 2: this.m_DifMediumBandwidthDelay = val; break;
                case 4: this.m_DifWideBandwidthDelay = val; break;
                default: break;
            }

        }
        private void DigitalIfPathVideoTriggerDelaysAnalogRowChanged (object sender, CalFileChangedEventArgs e)
        {
            int i = e.Index;
            if (i <= 0){ /*received update for no channel*/ return;}
            Double val = (Double)e.Value;


            switch (i)
            {
                case 2: this.m_DifMediumBandwidthVideoTriggerDelayAnalog = val; break;
                case 4: this.m_DifWideBandwidthVideoTriggerDelayAnalog = val; break;
                default: break;
            }
        }
        private void DigitalIfPathVideoTriggerDelaysDigitalRowChanged (object sender, CalFileChangedEventArgs e)
        {
            int i = e.Index;
            if (i <= 0){ /*received update for no channel*/ return;}
            Double val = (Double)e.Value;


            switch (i)
            {
                case 2: this.m_DifMediumBandwidthVideoTriggerDelayDigital = val; break;
                case 4: this.m_DifWideBandwidthVideoTriggerDelayDigital = val; break;
                default: break;
            }

        }
        #endregion
    }
}
