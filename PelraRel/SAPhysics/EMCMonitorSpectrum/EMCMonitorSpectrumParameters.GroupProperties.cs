#pragma warning disable 1591
namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using PelraRel.Physics;
    using PelraRel.SAPhysics;
    using PelraRel.SAPhysics.DataMarshalling;
    using PelraRel.SAPhysics.EMCTimeDomain;
    using PelraRel.SAPhysics.ExternalMixing;
    using PelraRel.SAPhysics.FrequencyMaskTrigger;
    using PelraRel.SAPhysics.IQPairs;
    using PelraRel.SAPhysics.PowerRanging;

    public partial class EMCMonitorSpectrumParameters : PhysicsParameters,
                                       IEMCMonitorSpectrumParams10, // Added ExternalCombCalibrationCorrections
                                       IEMCTimeDomainParams9,       // DemodEnabled, MeterMeasCount added
                                       IIQPairsParams27,            // UsePortInSharedMemoryMap added
                                       IIQPairsParams26,            // AcquisitionPoints64 added
                                       IIQPairsParams25,            // RFPresel_Filter_Selection added
                                       IIQPairsParams24,            // SegmentTimeout added
                                       IEMCTimeDomainParams4,       // MeterBinIndex,Set/GetMCUController, StopBeforeMeasurements added
                                       IEMCTimeDomainParams3,       // IEMCTimeDomainParameters2,IEMCMonitorSpectrumParams3
                                       IIQPairsParams23,            // SegmentTriggerHysteresis, SoftwareFirFilterType added
                                       IEMCMonitorSpectrumParams4,  // DodgeSpurs added
                                       IEMCMonitorSpectrumParams3,  // Added reference to IEMCTimeDomainParams2 and IQPairsParams19
                                       IIQPairsParams22,            // ImageShiftCustom added
                                       IIQPairsParams21,            // ImageShiftType added
                                       IIQPairsParams20,            // LoDithering added
                                       IEMCTimeDomainParams2,       // NumIterations added
                                       IEMCMonitorSpectrumParams2,  // EMC Timedomain Revisions-IF Gain removed
                                       IEMCMonitorSpectrumParams1,
                                       IIQPairsParams19,            // SyncRouteGroup deprecated
                                       IIQPairsParams18,            // SecondInputAttenuation
                                       IIQPairsParams17,            // AlternateSwitchSideInput added
                                       IIQPairsParams16,            // Deep Capture is added
                                       IIQPairsParams15,            // PxiTriggerXxx added
                                       IIQPairsParams14,            // SegmentedCapture added
                                       IIQPairsParams13,
                                       IIQPairsParams12,            // ImageProtect added
                                       IIQPairsParams11,            // MissedSweepRetry added
                                       IIQPairsParams10,            // Add Jumper Wire Calibration, commenting iqIFFilter
                                       IIQPairsParams9,             // ExternalMixing
                                       IIQPairsParams8,             // Works with new FE and HPF3, else use IQPairsParams2.
                                       IIQPairsParams7,             // Add DataMarshalling
                                       IIQPairsParams6,             // Add Deep Capture
                                       IIQPairsParams5,             // Add Phase Lock to External Reference
                                       IIQPairsParams4,             // Add Decimation to FIR Filter
                                       IIQPairsParams3,             // Add Phase Lock to External Reference
                                       IIQPairsParams2,             // Add atten table to iql1
                                       IIQPairsParams1,             // Add addition parameters
                                       IIQPairsParams,
                                       IEMCTimeDomainParams1,       // Usr resampling
                                       ISerializable
    {
        #region IEMCMonitorSpectrumParams10 Members

        /// <summary>
        /// This refers to the gate level parameter.
        /// </summary>
        public virtual double GateLevel
        {
            get
            {
                // The gate settings are separate fields. No setter cross-checks GateLevel against
                // GateSource, GateType, GateMethod or GateSlope.
                return m_GateLevel;
            }
            set
            {
                m_GateLevel = value;
            }
        }

        /// <summary>
        /// This refers to the gate method parameter.
        /// </summary>
        public virtual GateMethod GateMethod
        {
            get
            {
                return m_GateMethod;
            }
            set
            {
                m_GateMethod = value;
            }
        }

        /// <summary>
        /// This refers to the gate slope parameter.
        /// </summary>
        public virtual GateSlope GateSlope
        {
            get
            {
                return m_GateSlope;
            }
            set
            {
                m_GateSlope = value;
            }
        }

        /// <summary>
        /// This refers to the gate source parameter.
        /// </summary>
        public virtual GateSource GateSource
        {
            get
            {
                return m_GateSource;
            }
            set
            {
                m_GateSource = value;
            }
        }

        /// <summary>
        /// This refers to the gate type parameter.
        /// </summary>
        public virtual GateType GateType
        {
            get
            {
                return m_GateType;
            }
            set
            {
                m_GateType = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams3 object that was used to retrieve
        /// the member values of <see cref="ChannelFilterAlpha"/>,
        /// <see cref="ChannelFilterBandwidth"/>, <see cref="ChannelFilterDelay"/>,
        /// <see cref="ChannelFilterTapCount"/>, and <see cref="ChannelFilterTaps"/>.
        /// </summary>
        public IIQPairsParams3 IQPairsParams3
        {
            get
            {
                // Like the other IQPairsParams and EMC params accessors in this class, this one
                // has no setter and returns the stored field directly.
                return m_IQPairsParams3;
            }
        }

        /// <summary>
        /// The target 0.99 bandwidth of a raised cosine filter as a percentage
        /// of the final sample rate.
        ///
        /// For non-raised cosine filters, target bandwidth is not affected.
        ///
        /// The default value is an environment- and platform-dependent number from
        /// the filter generation code. Normally, this value is ~0.85.
        /// </summary>
        public virtual double ChannelFilterAlpha
        {
            // This is a fraction of the final sample rate, not a number out of 100. At a 40 MS/s
            // final rate, 0.85 puts the 0.99 bandwidth at 0.85 * 40e6 = 34 MHz.
            get
            {
                return m_ChannelFilterAlpha;
            }
            set
            {
                m_ChannelFilterAlpha = value;
            }
        }

        /// <summary>
        /// The bandwidth of the streaming ifIQ filter, in Hz.
        ///
        /// If 0 is set, the filter bandwidth will be set to the final sample rate.
        ///
        /// The default value is 0.0 Hz.
        ///
        /// The filter defined by <see cref="ChannelFilterShape"/>,
        /// <see cref="ChannelFilterAlpha"/>, <see cref="ChannelFilterBandwidth"/>,
        /// <see cref="ChannelFilterDelay"/>, and <see cref="ChannelFilterTapCount"/>
        /// is used for <see cref="PelraRel.Physics.SampleRateMode.MaximumRange"/>,
        /// <see cref="PelraRel.Physics.SampleRateMode.MaximumTime"/> and
        /// <see cref="PelraRel.Physics.SampleRateMode.User"/> sample rate modes.
        ///
        /// Value ranges from 0.0 to sampleRate
        /// </summary>
        public virtual double ChannelFilterBandwidth
        {
            // 0 is a sentinel for the final sample rate, so at a 40 MS/s final rate a stored 0 and
            // a stored 40e6 describe the same bandwidth. The setter stores negative values and
            // values above the sample rate unchanged.
            get
            {
                return m_ChannelFilterBandwidth;
            }
            set
            {
                m_ChannelFilterBandwidth = value;
            }
        }

        /// <summary>
        /// The group delay for streaming IF IQ of FIR filter.
        ///
        /// A value of -1 will cause the filter to be centered on the capture. A value of -2
        /// will create a linear phase filter (constant group delay at all frequencies).
        ///
        /// If the filter shape is raised cosine, then the delay defaults to the
        /// filter's 3rd sidelobe, and can't be changed.
        ///
        /// Filter tap values can be obtained from the object that implements
        /// <see cref="IIQPairsParams3"/> interface by calling the
        /// <see cref="IIQPairsParams3.IFPlusChannelFilterTaps"/> property. The filter
        /// tap values returned correspond to the filter configured by the properties
        /// <see cref="ChannelFilterShape"/>, <see cref="ChannelFilterAlpha"/>,
        /// <see cref="ChannelFilterBandwidth"/>, <see cref="ChannelFilterDelay"/>,
        /// and <see cref="ChannelFilterTapCount"/>.
        ///
        /// </summary>
        public virtual double ChannelFilterDelay
        {
            // The sentinels -1 and -2 are exactly representable as doubles, so equality tests
            // against them stay reliable after the value is stored and read back.
            get
            {
                return m_ChannelFilterDelay;
            }
            set
            {
                m_ChannelFilterDelay = value;
            }
        }

        /// <summary>
        /// The number of taps to use for the streaming ifIQ filter.
        ///
        /// A value of -1 will cause the sum of all tap counts required to meet
        /// the IFPlusChannel filter shape to be used.
        ///
        /// A value of -2 will cause the maximum number of tap counts required
        /// to meet the IFPlusChannel filter shape to be used.
        ///
        /// The number of taps must be odd for proper phase response. Maximum supported is 385.
        ///
        /// </summary>
        public virtual int ChannelFilterTapCount
        {
            // A positive count should be odd so the filter has a center tap. For a symmetric
            // filter, 385 taps leave 192 on each side of the center and give a delay of (385 - 1)
            // / 2 = 192 samples; 384 has no center tap. -1 and -2 are sentinels for the sum and
            // the maximum of the stage tap counts. The setter stores even counts and counts above
            // 385 without a check.
            get
            {
                return m_ChannelFilterTapCount;
            }
            set
            {
                m_ChannelFilterTapCount = value;
            }
        }

        /// <summary>
        /// The shape of the digital filter used by <see cref="PelraRel.Physics.SampleRateMode.MaximumRange"/>, .
        /// <see cref="PelraRel.Physics.SampleRateMode.MaximumTime"/> and
        /// <see cref="PelraRel.Physics.SampleRateMode.User"/> sample rate modes.
        /// </summary>
        public virtual ChannelFilterShapeEnum ChannelFilterShape
        {
            get
            {
                return m_ChannelFilterShape;
            }
            set
            {
                m_ChannelFilterShape = value;
            }
        }

        /// <summary>
        /// This gets the actual taps used for the streamer FIR.
        /// </summary>
        public virtual double[] ChannelFilterTaps
        {
            // Returns the stored array itself, so a caller that writes into it changes the taps
            // held by this parameter set. The setter keeps the reference it is given, including
            // null. It touches no other field, so ChannelFilterShape, ChannelFilterTapCount and
            // the other filter settings stay as they were when taps are assigned.
            get
            {
                return m_ChannelFilterTaps;
            }
            set
            {
                m_ChannelFilterTaps = value;
            }
        }

        /// <summary>
        /// This parameter forces the RX trigger for IQS streaming to be synchronized to the Frame sync.
        ///
        /// The default value is true
        /// </summary>
        public virtual bool ForceFrameTrigSync
        {
            get
            {
                return m_ForceFrameTrigSync;
            }
            set
            {
                m_ForceFrameTrigSync = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams4 object that was used to retrieve
        /// the member values of <see cref="CaptureDecimation"/>.
        /// </summary>
        public IIQPairsParams4 IQPairsParams4
        {
            get
            {
                return m_IQPairsParams4;
            }
        }

        /// <summary>
        /// Id of the resource from resource manager
        /// </summary>
        public virtual Guid ResourceHandle
        {
            get
            {
                return m_ResourceHandle;
            }
            set
            {
                m_ResourceHandle = value;
            }
        }

        /// <summary>
        /// The output type of the Aux IF, and the setting for AuxIFOutIQ_0.
        /// </summary>
        [Category("Aux IF Out")]
        public virtual AuxIFOutType AuxIFOutType
        {
            // The Category attribute only controls how a PropertyGrid groups this property under
            // "Aux IF Out". It has no effect on the stored value.
            get
            {
                return m_AuxIFOutType;
            }
            set
            {
                m_AuxIFOutType = value;
            }
        }


        /// <summary>
        /// This sets the arbitrary IF output frequency. (Valid when AuxIFOutType is arbitrary)
        /// </summary>
        [Category("Aux IF Out")]
        public virtual double ArbIFOutFreq
        {
            get
            {
                // Stored whatever AuxIFOutType holds, and setting it does not change AuxIFOutType.
                // The value matters only when the output type is arbitrary.
                return m_ArbIFOutFreq;
            }
            set
            {
                m_ArbIFOutFreq = value;
            }
        }


        /// <summary>
        /// This parameter will setup the RxIQ Pairs but will not start streaming.
        ///
        /// The default value is false
        /// </summary>
        public virtual bool SetupOnly
        {
            get
            {
                return m_SetupOnly;
            }
            set
            {
                m_SetupOnly = value;
            }
        }

        /// <summary>
        /// This enables an extra 128ns delay on retrigger of the receiver block
        /// by an aux_if_trigger. (default = true).
        /// </summary>
        public virtual bool EnableAuxTriggerDelay
        {
            // The 128 ns delay is fixed. At a 40 MS/s sample rate it spans 128 / 25 = 5.12 sample
            // periods.
            get
            {
                return m_EnableAuxTriggerDelay;
            }
            set
            {
                m_EnableAuxTriggerDelay = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams5 object that was used to retrieve
        /// the member values of <see cref="CaptureDecimation"/>.
        /// </summary>
        public IIQPairsParams5 IQPairsParams5
        {
            get
            {
                return m_IQPairsParams5;
            }
        }

        /// <summary>
        /// This sets the attenuator mode.
        /// </summary>
        public virtual ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get
            {
                return m_ExternalReferenceLockBWType;
            }
            set
            {
                m_ExternalReferenceLockBWType = value;
            }
        }

        /// <summary>
        /// This parameter causes a low band operation to go over to the wideband
        /// in the range that low band operation would normally yield a less noisy result.
        /// </summary>
        public virtual bool LowBandSwitchBypass
        {
            get
            {
                return m_LowBandSwitchBypass;
            }
            set
            {
                m_LowBandSwitchBypass = value;
            }
        }

        /// <summary>
        /// Mechanical attenuation is used for attenuation levels greater than or equal to 20 dB.
        /// Setting this parameter to true will use all electronic attenuation.
        /// </summary>
        public virtual bool MechanicalAttenuatorBypass
        {
            get
            {
                return m_MechanicalAttenuatorBypass;
            }
            set
            {
                m_MechanicalAttenuatorBypass = value;
            }
        }
        #endregion

        #region IIQPairsParams16 Members

        /// <summary>
        /// Used to specify the user's Unique Capture GUID
        /// </summary>
        [Category("DeepCapture")]
        public virtual Guid CaptureID
        {
            get
            {
                // Nothing here generates the Guid or makes it unique. Uniqueness across captures
                // depends on the value the caller assigns.
                return m_CaptureID;
            }
            set
            {
                m_CaptureID = value;
            }
        }

        /// <summary>
        /// Used to specify the human readable Capture Name
        /// </summary>
        [Category("DeepCapture")]
        public virtual string CaptureName
        {
            // Stored as given. Null is not replaced, and the name is not tied to CaptureID, so two
            // captures can share it.
            get
            {
                return m_CaptureName;
            }
            set
            {
                m_CaptureName = value;
            }
        }

        /// <summary>
        /// Used to specify if we want Deep Capture
        /// </summary>
        [Category("DeepCapture")]
        public virtual bool DeepCapture
        {
            get
            {
                return m_DeepCapture;
            }
            set
            {
                m_DeepCapture = value;
            }
        }

        /// <summary>
        /// Flag used to enable arbitrary sample rate (True) or auto (false)
        /// </summary>
        public virtual bool ArbitrarySampleRate
        {
            get
            {
                return m_ArbitrarySampleRate;
            }
            set
            {
                m_ArbitrarySampleRate = value;
            }
        }
        #endregion

        #region IIQPairsParams15 Members

        /// <summary>
        /// Gets or sets the Relative WBBurstTrigger flag
        ///
        /// Note: This must be set to true if external IF inputs are used.
        /// </summary>
        public virtual bool RelativeWBBurstTrigger
        {
            get
            {
                return m_RelativeWBBurstTrigger;
            }
            set
            {
                m_RelativeWBBurstTrigger = value;
            }
        }

        /// <summary>
        /// Gets or sets the Relative WBBurstTriggerPeakHoldTime in seconds
        /// default is 10ms
        /// </summary>
        public virtual double RelativeWBBurstTriggerPeakHoldTime
        {
            // Seconds, so the 10 ms default is 0.01. A stored 10 would mean ten seconds.
            get
            {
                return m_RelativeWBBurstTriggerPeakHoldTime;
            }
            set
            {
                m_RelativeWBBurstTriggerPeakHoldTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the low noise YIG feature flag
        /// </summary>
        public virtual bool YtfLowNoise
        {
            get
            {
                return m_YtfLowNoise;
            }
            set
            {
                m_YtfLowNoise = value;
            }
        }
        #endregion

        #region IIQPairsParams14 Members

        /// <summary>
        /// Gets/Sets the accumulation mode
        /// </summary>
        public virtual AccumulationModeEnum AccumulationMode
        {
            get
            {
                return m_AccumulationMode;
            }
            set
            {
                m_AccumulationMode = value;
            }
        }

        /// <summary>
        /// Gets/Sets the accumulatio count
        /// </summary>
        public virtual int AccumulationCount
        {
            get
            {
                return m_AccumulationCount;
            }
            set
            {
                m_AccumulationCount = value;
            }
        }

        /// <summary>
        /// Gets/Sets the accumulatio period. Any value <= 0 results in
        /// the use of the minimum accumulatio period.
        /// </summary>
        public virtual int AccumulationPeriod
        {
            // All values of 0 or below mean the minimum period, so -1 and 0 behave the same. The
            // raw value is stored, so a reader sees the sentinel and not the resolved period.
            get
            {
                return m_AccumulationPeriod;
            }
            set
            {
                m_AccumulationPeriod = value;
            }
        }

        /// <summary>
        /// How samples are bit packed in the binary file. The default
        /// is the largest sample size grown and shrunk by 2 bits.
        /// </summary>
        public virtual CaptureBitPackingEnum CaptureBitPacking
        {
            get
            {
                return m_CaptureBitPacking;
            }
            set
            {
                m_CaptureBitPacking = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams6 object that was used to retrieve
        /// the member values of the Segmented Capture API properties
        /// </summary>
        public IIQPairsParams6 IQPairsParams6
        {
            get
            {
                return m_IQPairsParams6;
            }
        }

        #endregion

        #region IIQPairsParams13 Members

        /// <summary>
        /// This parameter is a DataMarshallingObject, which contains all the capture metadata that
        /// will be marshalled into the RFIQ-See File Header block.  This parameter can be used to
        /// specify any or all of those data fields to be placed in the header block.  If the
        /// property is set to null, the defaults will be used.
        /// </summary>
        public virtual DataMarshallingObject DataMarshallingObject
        {
            // Held by reference, so later changes to the assigned object are visible through this
            // parameter set. Null is accepted and stands for the default metadata.
            get
            {
                return m_DataMarshallingObject;
            }
            set
            {
                m_DataMarshallingObject = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams7 object that was used to retrieve
        /// the member values of <see cref="HardbopControl"/>.
        /// </summary>
        public IIQPairsParams7 IQPairsParams7
        {
            get
            {
                return m_IQPairsParams7;
            }
        }

        #endregion

        #region IIQPairsParams12 Members

        /// <summary>
        /// Gets/Sets the Hardbop Control parameter.
        ///
        /// The default value is <see cref="FeldsparHardbopControl.None"/>
        /// </summary>
        [Category("Hardbop")]
        public virtual FeldsparHardbopControl HardbopControl
        {
            get
            {
                return m_HardbopControl;
            }
            set
            {
                m_HardbopControl = value;
            }
        }

        /// <summary>
        /// Enable gates Glitch Mask functionality for High Threshold.
        /// </summary>
        public virtual double GateGlitchMaskHigh
        {
            get
            {
                return m_GateGlitchMaskHigh;
            }
            set
            {
                m_GateGlitchMaskHigh = value;
            }
        }

        /// <summary>
        /// Enable gates Glitch Mask functionality for Low Threshold.
        /// </summary>
        public virtual double GateGlitchMaskLow
        {
            get
            {
                return m_GateGlitchMaskLow;
            }
            set
            {
                m_GateGlitchMaskLow = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams8 object that was used to retrieve
        /// the member values of <see cref="UseRFPreselector"/>,
        /// <see cref="RFPresel_BandLock"/>, <see cref="RFPresel_CalPath"/>,
        /// <see cref="RFPresel_FilterTuningFrequency"/>, and
        /// <see cref="RFPresel_DDSFrequency"/>.
        /// </summary>
        public IIQPairsParams8 IQPairsParams8
        {
            get
            {
                return m_IQPairsParams8;
            }
        }

        /// <summary>
        /// Determines whether we want to use the RF preselector
        ///
        /// The default value is 'false'
        /// </summary>
        [Category("RF Preselector")]
        public virtual bool UseRFPreselector
        {
            get
            {
                return m_UseRFPreselector;
            }
            set
            {
                m_UseRFPreselector = value;
            }
        }

        /// <summary>
        /// Determines the presel band lock
        ///
        /// The default value is <see cref="RFPresel_BandLockEnum.Off"/>
        /// </summary>
        [Category("RF Preselector")]
        public virtual RFPresel_BandLockEnum RFPresel_BandLock
        {
            get
            {
                return m_RFPresel_BandLock;
            }
            set
            {
                m_RFPresel_BandLock = value;
            }
        }

        /// <summary>
        /// Determines the presel calibration path
        ///
        /// The default value is <see cref="RFPresel_CalPathEnum.Off"/>
        /// </summary>
        [Category("RF Preselector")]
        public virtual RFPresel_CalPathEnum RFPresel_CalPath
        {
            get
            {
                return m_RFPresel_CalPath;
            }
            set
            {
                m_RFPresel_CalPath = value;
            }
        }

        /// <summary>
        /// Determines the presel RF filter frequency
        ///
        /// The default value is '0.0'
        /// </summary>
        [Category("RF Preselector")]
        public virtual double RFPresel_FilterTuningFrequency
        {
            get
            {
                return m_RFPresel_FilterTuningFrequency;
            }
            set
            {
                m_RFPresel_FilterTuningFrequency = value;
            }
        }

        /// <summary>
        /// Determines the presel RF filter frequency
        ///
        /// The default value is '0.0'
        /// </summary>
        [Category("RF Preselector")]
        public virtual double RFPresel_DDSFrequency
        {
            get
            {
                return m_RFPresel_DDSFrequency;
            }
            set
            {
                m_RFPresel_DDSFrequency = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams9 object that was used to retrieve
        /// the member values of <see cref="MixerSetup"/>.
        /// </summary>
        public IIQPairsParams9 IQPairsParams9
        {
            get
            {
                return m_IQPairsParams9;
            }
        }

        #endregion

        #region IIQPairsParams10 Members

        /// <summary>
        /// Gets or sets the MixerSetup object.
        /// </summary>
        [Category("ExternalMixing")]
        public virtual MixerSetup MixerSetup
        {
            get
            {
                // Held by reference; null is stored as given and later changes to the object show
                // through here.
                return m_MixerSetup;
            }
            set
            {
                m_MixerSetup = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams10 object that was used to retrieve
        /// the member values of <see cref="UseExternalSwitchBox"/>.
        /// </summary>
        public IIQPairsParams10 IQPairsParams10
        {
            get
            {
                return m_IQPairsParams10;
            }
        }

        /// <summary>
        /// Determines whether we want to use the external switch box
        ///
        /// Default value is 'false'
        /// </summary>
        [Category("ExternalSwitchBox")]
        public virtual bool UseExternalSwitchBox
        {
            get
            {
                return m_UseExternalSwitchBox;
            }
            set
            {
                m_UseExternalSwitchBox = value;
            }
        }

        /// <summary>
        /// Determines the external switch box input
        ///
        /// The default value is <see cref="ExternalSignalInput.CoaxIn"/>
        /// </summary>
        [Category("ExternalSwitchBox")]
        public virtual ExternalSignalInput ExternalRxInSwitch
        {
            get
            {
                return m_ExternalRxInSwitch;
            }
            set
            {
                m_ExternalRxInSwitch = value;
            }
        }

        /// <summary>
        /// Determines the external switch box pre amp
        ///
        /// The default value is 'false'
        /// </summary>
        [Category("ExternalSwitchBox")]
        public virtual bool ExternalRxPreampOn
        {
            get
            {
                return m_ExternalRxPreampOn;
            }
            set
            {
                m_ExternalRxPreampOn = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams11 object that was used to retrieve
        /// the member values of <see cref="ExtAmpCorIDs"/>,
        /// <see cref="EnableFlatnessCorrection" />,
        /// <see cref="EnableIFFlatnessCorrection" />, and
        /// <see cref="EnableIFPhaseCorrection" />.
        /// </summary>
        public IIQPairsParams11 IQPairsParams11
        {
            get
            {
                return m_IQPairsParams11;
            }
        }

        /// <summary>
        /// Flatness Correction sorted in ascending ExtAmp_S21
        /// </summary>
        [Category("ExternalAmpCor")]
        public virtual string[] ExtAmpCorIDs
        {
            // Returned and stored by reference. The ascending order named in the summary is not
            // imposed here, so the array must be sorted before it is assigned.
            get
            {
                return m_ExtAmpCorIDs;
            }
            set
            {
                m_ExtAmpCorIDs = value;
            }
        }

        /// <summary>
        /// Extends the flatness correction beyond the end of the IF BW
        /// </summary>
        public virtual bool ExtendIfFlatness
        {
            get
            {
                return m_ExtendIfFlatness;
            }
            set
            {
                m_ExtendIfFlatness = value;
            }
        }
        #endregion

        /// <summary>
        /// Specifies the IIQPairsParams12 object that was used to retrieve
        /// the ImageProtect
        /// </summary>
        public IIQPairsParams12 IQPairsParams12
        {
            get
            {
                return m_IQPairsParams12;
            }
        }

        #region IIQPairsParams13 Members
        /// <summary>
        /// Specifies whether and where the sync signal is coming from
        /// </summary>
        public virtual SyncConfig SyncRoute
        {
            get
            {
                return m_SyncRoute;
            }
            set
            {
                m_SyncRoute = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams13 object that was used to retrieve
        /// the member values of
        /// </summary>
        public IIQPairsParams13 IQPairsParams13
        {
            get
            {
                return m_IQPairsParams13;
            }
        }


        /// <summary>
        /// Specifies the setup for the frequency mask trigger
        /// </summary>
        public virtual FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
            get
            {
                // Held by reference; null is stored as given.
                return m_FrequencyMaskTriggerSetup;
            }
            set
            {
                m_FrequencyMaskTriggerSetup = value;
            }
        }
        #endregion // IIQPairsParams13

        #region IIQPairsParams14 Members

        /// <summary>
        /// Specifies the IIQPairsParams14 object that was used to retrieve
        /// the member values of
        /// </summary>
        public IIQPairsParams14 IQPairsParams14
        {
            get
            {
                return m_IQPairsParams14;
            }
        }


        // Stored as given, with no range check.
        public virtual double VarPreampGain
        {
            get
            {
                return m_VarPreampGain;
            }
            set
            {
                m_VarPreampGain = value;
            }
        }

        /// <summary>
        /// Sets the front end variable attenuator.
        /// </summary>
        public virtual double FeElectAttenuation
        {
            get
            {
                return m_FeElectAttenuation;
            }
            set
            {
                m_FeElectAttenuation = value;
            }
        }

        /// <summary>
        /// Auto FE Gain. This forces FE gain calibration to be turned on.
        /// </summary>
        public virtual bool AutoFeGainMode
        {
            // Independent of AutoFeGain. Turning the mode off leaves the stored gain in place, and
            // setting the gain does not turn the mode on.
            get
            {
                return m_AutoFeGainMode;
            }
            set
            {
                m_AutoFeGainMode = value;
            }
        }

        /// <summary>
        /// Sets the gain level of AutoFeGainMode.
        /// </summary>
        public virtual double AutoFeGain
        {
            get
            {
                return m_AutoFeGain;
            }
            set
            {
                m_AutoFeGain = value;
            }
        }

        #endregion //IIQPairsParams14

        #region IIQPairsParams15 Members

        /// <summary>
        /// Specifies the IIQPairsParams15 object that was used to retrieve
        /// the member values of <see cref="ExternalRxPreampLevel"/>.
        /// </summary>
        public IIQPairsParams15 IQPairsParams15
        {
            get
            {
                return m_IQPairsParams15;
            }
        }

        /// <summary>
        /// Determines the external switch box preamp level
        ///
        /// The default value is <see cref="PelraRel.Physics.ExternalSwitchBoxPreampLevel.Low"/>.
        /// </summary>
        [Category("ExternalSwitchBox")]
        public virtual ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
        {
            get
            {
                return m_ExternalRxPreampLevel;
            }
            set
            {
                m_ExternalRxPreampLevel = value;
            }
        }

        #endregion  // IIQPairsParams15

        #region Additions for i9300 Module

        #region LISNTransceiver
        /// <summary>
        /// This enables/disables the custom user port
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual bool CustomUserPortEnabled
        {
            get
            {
                return m_CustomUserPortEnabled;
            }
            set
            {
                m_CustomUserPortEnabled = value;
            }
        }

        /// <summary>
        /// This sets the IOB custom user port direction
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual int IOBCustomOutput
        {
            get
            {
                return m_IOBCustomOutput;
            }
            set
            {
                m_IOBCustomOutput = value;
            }
        }

        /// <summary>
        /// This specifies the diagnostic mode to use
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual bool DiagnosticMode
        {
            get
            {
                return m_DiagnosticMode;
            }
            set
            {
                m_DiagnosticMode = value;
            }
        }

        /// <summary>
        /// This specifies the action of the transceiver 1
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual LISNTransceiverMode Transceiver1Mode
        {
            get
            {
                return m_Transceiver1Mode;
            }
            set
            {
                m_Transceiver1Mode = value;
            }
        }

        /// <summary>
        /// This specifies the action of the transceiver 2
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual LISNTransceiverMode Transceiver2Mode
        {
            get
            {
                return m_Transceiver2Mode;
            }
            set
            {
                m_Transceiver2Mode = value;
            }
        }

        /// <summary>
        /// This specifies the direction of user port 1
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual LISNUserPortDirection UserPort1Direction
        {
            get
            {
                return m_UserPort1Direction;
            }
            set
            {
                m_UserPort1Direction = value;
            }
        }

        /// <summary>
        /// This specifies the direction of user port 2
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual LISNUserPortDirection UserPort2Direction
        {
            get
            {
                return m_UserPort2Direction;
            }
            set
            {
                m_UserPort2Direction = value;
            }
        }

        /// <summary>
        /// This enables the LISN multi-feed transceiver
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual LISNType LISNType
        {
            get
            {
                return m_LISNType;
            }
            set
            {
                m_LISNType = value;
            }
        }

        /// <summary>
        /// This allows you to control the LISN line
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual UserPortLine UserPortLine
        {
            get
            {
                return m_UserPortLine;
            }
            set
            {
                m_UserPortLine = value;
            }
        }

        /// <summary>
        /// This allows you to connect/disconnect the protective earth on the LISN
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual LISNPEarth ProtectiveEarthMode
        {
            get
            {
                return m_ProtectiveEarthMode;
            }
            set
            {
                m_ProtectiveEarthMode = value;
            }
        }

        /// <summary>
        /// This enables the LISN high pass filter inline
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual bool HighPassFilterMode
        {
            get
            {
                return m_HighPassFilterMode;
            }
            set
            {
                m_HighPassFilterMode = value;
            }
        }
        #endregion //LISNTransceiver
        /// <summary>
        /// Contains the setup data for using the front end for ranging measurements.
        /// </summary>
        [Category("Front End Ranging")]
        public virtual IFrontEndSetup FrontEndSetup
        {
            get
            {
                // Held by reference, typed as the interface, so any implementation, or null, is
                // accepted.
                return m_FrontEndSetup;
            }
            set
            {
                m_FrontEndSetup = value;
            }
        }

        /// <summary>
        /// Determines whether to optimize the signal path for best speed or noise.
        /// </summary>
        public virtual SignalPathOptimizationMode SignalPathOptimization
        {
            get
            {
                return m_SignalPathOptimization;
            }
            set
            {
                m_SignalPathOptimization = value;
            }
        }
        #endregion // Additions for i9300 Module

        #region IIQPairsParams16 Members

        /// <summary>
        /// Specifies the IIQPairsParams16 object that was used to retrieve
        /// the member values of the trigger output properties.
        /// </summary>
        public IIQPairsParams16 IQPairsParams16
        {
            get
            {
                return m_IQPairsParams16;
            }
        }

        /// <summary>
        /// This is the output configuration for trigger-out
        ///
        /// The default value is <see cref="TriggerOutType.System"/>.
        /// </summary>
        public virtual TriggerOutType Trigger3Output
        {
            get
            {
                return m_Trigger3Output;
            }
            set
            {
                m_Trigger3Output = value;
            }
        }

        /// <summary>
        /// This is the output polarity for trigger-out
        ///
        /// The default value is <see cref="TriggerOutPolarity.ActivePositive"/>.
        /// </summary>
        public virtual TriggerOutPolarity Trigger3OutputPolarity
        {
            get
            {
                return m_Trigger3OutputPolarity;
            }
            set
            {
                m_Trigger3OutputPolarity = value;
            }
        }

        /// <summary>
        /// This is the output configuration for trigger-out
        ///
        /// The default value is <see cref="TriggerOutType.System"/>.
        /// </summary>
        public virtual TriggerOutType Trigger4Output
        {
            get
            {
                return m_Trigger4Output;
            }
            set
            {
                m_Trigger4Output = value;
            }
        }

        /// <summary>
        /// This is the output polarity for trigger-out
        ///
        /// The default value is <see cref="TriggerOutPolarity.ActivePositive"/>.
        /// </summary>
        public virtual TriggerOutPolarity Trigger4OutputPolarity
        {
            get
            {
                return m_Trigger4OutputPolarity;
            }
            set
            {
                m_Trigger4OutputPolarity = value;
            }
        }

        /// <summary>
        /// Connected Modules for the sync route.  It is filled in with the module dwIDs,
        /// so defaults filled with zeros and any modules found by this method are
        /// places in the array at position of the module order.
        /// </summary>
        public virtual int[] SyncRouteConnectedModules
        {
            // Slot i holds the ID of the module at position i in module order, and 0 marks a slot
            // with no module. For example, [0, id, 0] means only the second position was filled.
            // The array is returned and stored by reference, with no check on its length.
            get
            {
                return m_SyncRouteConnectedModules;
            }
            set
            {
                m_SyncRouteConnectedModules = value;
            }
        }

        /// <summary>
        /// This is how to qualify the trigger first and second pulse in a dual trigger.
        /// </summary>
        public virtual TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
        {
            get
            {
                return m_TriggerTimeQualificationCriterion;
            }
            set
            {
                m_TriggerTimeQualificationCriterion = value;
            }
        }

        /// <summary>
        /// This is the time the signal has to be above level1 before the state machine will enter the armed state.
        ///
        /// Also, for dual triggering, this is the minimum amount of time the signal has to be above level1
        /// before qualifying level2 looking for the second full trigger.
        /// </summary>
        public virtual double TriggerTimeQualifyDuration1
        {
            get
            {
                return m_TriggerTimeQualifyDuration1;
            }
            set
            {
                m_TriggerTimeQualifyDuration1 = value;
            }
        }

        /// <summary>
        /// This is the time the signal has to be above level2 before the state machine will arm for a dual trigger.
        /// </summary>
        public virtual double TriggerTimeQualifyDuration2
        {
            get
            {
                return m_TriggerTimeQualifyDuration2;
            }
            set
            {
                m_TriggerTimeQualifyDuration2 = value;
            }
        }

        #endregion

        #region IIQPairsParams17 Members

        /// <summary>
        /// This is used to control the tap mode for IFPlusChannel filter taps.
        ///
        /// The default value is <see cref="ChannelFilterTapMode"/>.
        /// </summary>
        public virtual ChannelFilterTapMode ChannelFilterMode
        {
            get
            {
                return m_ChannelFilterMode;
            }
            set
            {
                m_ChannelFilterMode =
                    value;
            }
        }


        /// <summary>
        /// Specifies the IIQPairsParams17 object that was used to retrieve
        /// the member values of alternate switch side input.
        /// </summary>
        public IIQPairsParams17 IQPairsParams17
        {
            get
            {
                return m_IQPairsParams17;
            }
        }

        #endregion

        #region IIQPairsParams18 Members

        /// <summary>
        /// Fine gain adjustment for IQS fixed point data.
        ///
        /// Gain is limited by the IQS fixed point data range.
        /// </summary>
        public virtual int IFGainOffset
        {
            get
            {
                return m_IFGainOffset;
            }
            set
            {
                m_IFGainOffset = value;
            }
        }

        /// <summary>
        /// This sets the signal to drive 1 of the 8 trigger output lines in the PXI trigger bus.
        ///
        /// The allowed values are 0 to 7.
        /// </summary>
        public virtual int PxiTriggerOutputIndex
        {
            // Zero-based: 0 drives the first of the eight PXI trigger lines and 7 drives the last.
            // The setter stores 8 or a negative index without a check.
            get
            {
                return m_PxiTriggerOutputIndex;
            }
            set
            {
                m_PxiTriggerOutputIndex = value;
            }
        }

        /// <summary>
        /// This is the output configuration for the selected PXI trigger line.
        ///
        /// The default is system
        /// </summary>
        public virtual TriggerOutType PxiTriggerOutput
        {
            get
            {
                return m_PxiTriggerOutput;
            }
            set
            {
                m_PxiTriggerOutput = value;
            }
        }

        /// <summary>
        /// This is the output polarity for the selected PXI trigger line.
        ///
        /// The default is active positive. A logical true will cause the signal to be high, and a logical false will cause it to be low.
        /// </summary>
        public virtual TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get
            {
                return m_PxiTriggerOutputPolarity;
            }
            set
            {
                m_PxiTriggerOutputPolarity =
                    value;
            }
        }


        /// <summary>
        /// Specifies the IIQPairsParams18 object that was used to retrieve
        /// the member values of
        /// </summary>
        public IIQPairsParams18 IQPairsParams18
        {
            get
            {
                return m_IQPairsParams18;
            }
        }

        #endregion

        #region IIQPairsParams17 Members

        /// <summary>
        /// Segmented Capture
        /// When true, SA-API will store each trigger in its own segment.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual bool SegmentedCapture
        {
            get
            {
                return m_SegmentedCapture;
            }
            set
            {
                m_SegmentedCapture = value;
            }
        }

        /// <summary>
        /// The number of segments to capture from the trigger.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual int SegmentCount
        {
            // Stored as given; a zero or negative count is not rejected here.
            get
            {
                return m_SegmentCount;
            }
            set
            {
                m_SegmentCount = value;
            }
        }

        /// <summary>
        /// The amount of presegment to capture time in seconds.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentPreTrigger
        {
            // The time and point forms of the pre-segment are separate fields. Setting seconds
            // here does not update SegmentPreTriggerPoints, and setting the points does not update
            // this value.
            get
            {
                return m_SegmentPreTrigger;
            }
            set
            {
                m_SegmentPreTrigger = value;
            }
        }

        /// <summary>
        /// The number of presegment sample points.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual int SegmentPreTriggerPoints
        {
            get
            {
                return m_SegmentPreTriggerPoints;
            }
            set
            {
                m_SegmentPreTriggerPoints = value;
            }
        }

        /// <summary>
        /// The amount of postsegment to capture time in seconds.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentPostTrigger
        {
            // Like the pre-segment, the seconds stored here and SegmentPostTriggerPoints are
            // independent fields, and neither setter updates the other.
            get
            {
                return m_SegmentPostTrigger;
            }
            set
            {
                m_SegmentPostTrigger = value;
            }
        }

        /// <summary>
        /// The number of postsegment sample points.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual int SegmentPostTriggerPoints
        {
            get
            {
                return m_SegmentPostTriggerPoints;
            }
            set
            {
                m_SegmentPostTriggerPoints = value;
            }
        }

        /// <summary>
        /// Each segment's sample size will be set to SegmentLength.
        /// If any post-segment is specified, SegmentLength must be larger
        /// that that and the additional samples are discarded.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual bool FixedSegmentLength
        {
            // A flag only. The setter does not compare SegmentLength with the post-segment length,
            // which the summary requires to be smaller.
            get
            {
                return m_FixedSegmentLength;
            }
            set
            {
                m_FixedSegmentLength = value;
            }
        }

        /// <summary>
        /// Enables the capture block to rearm (total dead time of 15 MRef clocks) immediately
        /// after each active trigger.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual bool FastSegmentRearm
        {
            get
            {
                return m_FastSegmentRearm;
            }
            set
            {
                m_FastSegmentRearm = value;
            }
        }

        /// <summary>
        /// The per segment trigger mechanism.
        /// </summary>
        /// <see cref="TriggerSource"/>
        [Category("Segmented Capture")]
        public virtual TriggerSource SegmentTrigger
        {
            get
            {
                return m_SegmentTrigger;
            }
            set
            {
                m_SegmentTrigger = value;
            }
        }

        /// <summary>
        /// Level at which the external trigger will fire.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentTriggerLevel
        {
            get
            {
                return m_SegmentTriggerLevel;
            }
            set
            {
                m_SegmentTriggerLevel = value;
            }
        }

        /// <summary>
        /// Edge sensitivity of the external trigger.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual TriggerSlope SegmentTriggerSlope
        {
            get
            {
                return m_SegmentTriggerSlope;
            }
            set
            {
                m_SegmentTriggerSlope = value;
            }
        }

        /// <summary>
        /// The fixed length each segment will be set to if
        /// FixedSegmentLength is true, else the length that each
        /// segment will be set to.
        ///
        /// This is rounded down to the nearest integral number of samples.
        /// If 0.0, and FixedSegmentLength is false, the trigger width time
        /// or end-of-packet detection time is used.
        /// The capture hardware has limits on minimum max lengths based on
        /// capture mode and maximum bandwidth.
        ///
        /// i39XX min length is 100us max length is 500ms for 40MHz.
        /// i9300 length is 23us max length is 2.3s for 40MHz.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentLength
        {
            // Seconds, rounded down to whole samples. At 40 MS/s (25 ns per sample), 100.01e-6 s
            // is 4000.4 periods and becomes 4000 samples. The setter stores the value without
            // checking the per-model minimum and maximum lengths. SegmentLengthPoints is a
            // separate field that this setter does not update.
            get
            {
                return m_SegmentLength;
            }
            set
            {
                m_SegmentLength = value;
            }
        }

        /// <summary>
        /// The fixed number of points each segment will be set to if
        /// FixedSegmentLength is true, else the length that each
        /// segment will be set to.
        ///
        /// If 0, and FixedSegmentLength is false, the trigger width time
        /// or end-of-packet detection time is used.
        /// The capture hardware has limits on minimum max lengths based on
        /// capture mode and maximum bandwidth.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual int SegmentLengthPoints
        {
            get
            {
                return m_SegmentLengthPoints;
            }
            set
            {
                m_SegmentLengthPoints = value;
            }
        }
        #endregion //IIQPairsParams17

        #region IIQPairsParams18 Members

        /// <summary>
        /// Either protects the IF gain (imagePower) or redirects the higher power
        /// image to a configurable location for a configurable amount of time.
        ///
        /// The default value is <see cref="ImageProtectMode.Off"/> which is no IF image
        /// protection.
        /// </summary>
        public virtual ImageProtectMode ImageProtect
        {
            get
            {
                return m_ImageProtect;
            }
            set
            {
                m_ImageProtect = value;
            }
        }


        /// <summary>
        /// This value is added to the IF input attenuation by specifying an
        /// IF input attenuation level that is higher than the front-end attenuation level
        /// setting.
        ///
        /// Allowable range: 0.0 to 30.0
        /// </summary>
        public virtual double SecondInputAttenuation
        {
            // The setter does not clamp the value. Values outside 0.0 to 30.0 are stored as given.
            get
            {
                return m_SecondInputAttenuation;
            }
            set
            {
                m_SecondInputAttenuation = value;
            }
        }


        /// <summary>
        /// Specifies the IIQPairsParams19 object that was used to retrieve
        /// the member values of
        /// </summary>
        public IIQPairsParams19 IQPairsParams19
        {
            get
            {
                return m_IQPairsParams19;
            }
        }

        #endregion

        #region IIQPairsParams19 Members

        /// <summary>
        /// This specifies how we will use the sync route.
        ///
        /// Obsolete in IIQPairsParams26.
        /// </summary>
        public virtual SyncRouteGroup SyncRouteGroup
        {
            get
            {
                return m_SyncRouteGroup;
            }
            set
            {
                m_SyncRouteGroup = value;
            }
        }
        #endregion //IIQPairsParams19

        #region IEMCTimeDomainParams Members

        /// <summary>
        /// Only defining a get here as return the IEMCTimeDomainParams2 that was
        /// used to retrieve the member values
        /// </summary>
        public IEMCTimeDomainParams2 EMCTimeDomainParams2
        {
            get
            {
                return m_EMCTimeDomainParams2;
            }
        }
        #endregion

        #region IEMCTimeDomainParams2 Members

        /// <summary>
        /// Only defining a get here as/ return the IEMCTimeDomainParams2 that was
        /// used to retrieve the member values
        /// </summary>
        public IEMCMonitorSpectrumParams2 EMCMonitorSpectrumParams2
        {
            get
            {
                return m_EMCMonitorSpectrumParams2;
            }
        }


        #endregion

        #region IIQPairsParams20 Members

        /// <summary>
        /// Specifies the IIQPairsParams20 object that was used to retrieve
        /// the member values of <see cref="LoDithering"/>.
        /// </summary>
        public IIQPairsParams20 IQPairsParams20
        {
            get
            {
                return m_IQPairsParams20;
            }
        }

        /// <summary>
        /// Each time a new sample rate is programmed exciter 10MHz clocked LO is used.
        /// This is done primarily for tuning speed.
        ///
        /// When doing 40MHz sample collections using the internal LO or when doing
        /// persistent collections this property will be ignored.
        ///
        /// The default value is <see cref="true"/>.
        /// </summary>
        public virtual bool LoDithering
        {
            // The value is still stored when it is ignored, as in 40 MHz collections on the
            // internal LO or persistent collections. Reading true therefore does not show that
            // dithering took place.
            get
            {
                return m_LoDithering;
            }
            set
            {
                m_LoDithering = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams21 object that was used to retrieve
        /// the member values of <see cref="ImageShiftType"/>.
        /// </summary>
        public IIQPairsParams21 IQPairsParams21
        {
            get
            {
                return m_IQPairsParams21;
            }
        }

        #endregion

        #region IIQPairsParams21 Members

        /// <summary>
        /// This specifies the frequency that will cause the RF path to be attenuated.
        /// </summary>
        [Category("ImageProtection")]
        public virtual ImageShiftFrequency ImageShiftType
        {
            get
            {
                return m_ImageShiftType;
            }
            set
            {
                m_ImageShiftType = value;
            }
        }

        // Read-only accessor for the stored IIQPairsParams22 field that goes with
        // ImageShiftCustom.
        public IIQPairsParams22 IQPairsParams22
        {
            get
            {
                return m_IQPairsParams22;
            }
        }
        #endregion

        #region IIQPairsParams22 Members

        /// <summary>
        /// This is the custom image shift frequency. It can be any valid frequency within
        /// the instrument tuning range that will be attenuated. If this frequency happens to
        /// fall within the instantaneous bandwidth of the IF path then this will cause the
        /// expected amplitude accuracy in the IF path to be affected.
        /// </summary>
        [Category("ImageProtection")]
        public virtual double ImageShiftCustom
        {
            get
            {
                return m_ImageShiftCustom;
            }
            set
            {
                m_ImageShiftCustom = value;
            }
        }
        #endregion

        #region IIQPairsParams23 Members

        /// <summary>
        /// This is specified in seconds. This specifies how long a capture block will wait for a trigger before giving
        /// up and placing fill data into the capture.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentTimeout
        {
            // Seconds. Running out of time yields fill data in the segment instead of a failed
            // capture. A timeout that is too short therefore shows up as fill in the data, not as
            // an error.
            get
            {
                return m_SegmentTimeout;
            }
            set
            {
                m_SegmentTimeout = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams23 object that was used to retrieve
        /// the member values of SegmentTimeout
        /// </summary>
        public IIQPairsParams23 IQPairsParams23
        {
            get
            {
                return m_IQPairsParams23;
            }
        }
        #endregion

        #region IIQPairsParams24 Members

        /// <summary>
        /// This specifies the filter used for the streaming path. Only one filter works at a time.
        /// Switching between IFPlusChannel and Core is as simple as changing the value here. Like
        /// the IFPlusChannel filter you can change the shape using ChannelFilterShape, the taps
        /// using ChannelFilterCount the alpha using ChannelFilterAlpha and so forth.
        ///
        /// The default is firCore. If you are not comfortable using setting ups FIR filters
        /// then don't change this value from its defaults.
        /// </summary>
        public virtual SoftwareFirFilterType SoftwareFilterSelect
        {
            // Only one streaming filter runs at a time. Changing the selection here leaves every
            // ChannelFilter value untouched, so switching back finds them as they were.
            get
            {
                return m_SoftwareFilterSelect;
            }
            set
            {
                m_SoftwareFilterSelect = value;
            }
        }

        // Stored as given, with no check against the other port or path settings.
        public virtual TRPortPathSelection TRPortPathSelect
        {
            get
            {
                return m_TRPortPathSelect;
            }
            set
            {
                m_TRPortPathSelect = value;
            }
        }
        #endregion

        #region IIQPairsParams25 Members

        /// <summary>
        /// This controls whether or not the signal analyzer captures
        /// use codes to protect the signal analyzer from known spurs.
        /// </summary>
        public virtual bool DodgeSpurs
        {
            get
            {
                return m_DodgeSpurs;
            }
            set
            {
                m_DodgeSpurs = value;
            }
        }

        /// <summary>
        /// The hysteresis applied to the per segment trigger level.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentTriggerHysteresis
        {
            get
            {
                return m_SegmentTriggerHysteresis;
            }
            set
            {
                m_SegmentTriggerHysteresis = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams24 object that was used to retrieve
        /// the member values of <see cref="SoftwareFilterSelect"/>, <see cref="DodgeSpurs"/>
        /// and <see cref="SegmentTriggerHysteresis"/>.
        /// </summary>
        public IIQPairsParams24 IQPairsParams24
        {
            get
            {
                return m_IQPairsParams24;
            }
        }
        #endregion

        #region IEMCMonitorSpectrumParams3 Members

        /// <summary>
        /// Parameters for EMC TimeDomain Measurement
        /// </summary>
        public IEMCMonitorSpectrumParams3 EMCMonitorSpectrumParams3
        {
            get
            {
                return m_EMCMonitorSpectrumParams3;
            }
        }
        #endregion

        #region IIQPairsParams26 Members

        /// <summary>
        /// This specifies what to use as the measurement start time inside a segment.
        ///
        /// The index of 0 means use the start of the segmentm, and other values means that the
        /// measurement starts from after BinPoints inside each segment.this is a physical
        /// limitation on how far into each segment the streaming can fetch data. Values less than 0
        /// are invalid but the function will not complain. Furthermore values that exceed the max
        /// number of sample points for this measurement/bw/prepost samples will result in an exception.
        /// </summary>
        [Category("TimeDomain")]
        public virtual bool UseMeterBinIndex
        {
            // A flag only. The index itself lives in MeterBinIndex, which this setter neither sets
            // nor checks.
            get
            {
                return m_UseMeterBinIndex;
            }
            set
            {
                m_UseMeterBinIndex = value;
            }
        }

        // Stored as given. Negative values are not rejected, and an index past the segment's
        // sample points is not checked here. For example, 0 starts at the segment start and 100
        // starts after the first 100 bin points.
        [Category("TimeDomain")]
        public virtual int MeterBinIndex
        {
            get
            {
                return m_MeterBinIndex;
            }
            set
            {
                m_MeterBinIndex = value;
            }
        }
        #endregion

        #region IEMCTimeDomainParams4 Members

        /// <summary>
        /// Parameters for EMC TimeDomain Measurement
        /// </summary>
        public IEMCTimeDomainParams4 EMCTimeDomainParams4
        {
            get
            {
                return m_EMCTimeDomainParams4;
            }
        }
        #endregion

        #region IEMCTimeDomainParams2 Members

        /// <summary>
        /// The number of iterations to use. 1 means default only. (Range: 1-10)
        /// </summary>
        [Category("TimeDomain")]
        public virtual int NumIterations
        {
            // The range 1 to 10 is not enforced here. A value of 0 or below is stored unchanged.
            get
            {
                return m_NumIterations;
            }
            set
            {
                m_NumIterations = value;
            }
        }

        #endregion

        #region IEMCMonitorSpectrumParams4 Members

        /// <summary>
        /// Parameters for EMC TimeDomain Measurement
        /// </summary>
        public IEMCMonitorSpectrumParams4 EMCMonitorSpectrumParams4
        {
            get
            {
                return m_EMCMonitorSpectrumParams4;
            }
        }
        #endregion

        #region IIQPairsParams25 Members

        /// <summary>
        /// This looks at which filter is being used and implements the SwitchFilterBank call.
        /// </summary>
        [Category("RF Preselector")]
        public virtual RFPresel_Filter_Selection RFPresel_Filter_Selection
        {
            get
            {
                return m_RFPresel_Filter_Selection;
            }
            set
            {
                m_RFPresel_Filter_Selection = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams25 object that was used to retrieve
        /// the member values of <see cref="RFPresel_Filter_Selection"/>.
        /// </summary>
        public IIQPairsParams25 IQPairsParams25
        {
            get
            {
                return m_IQPairsParams25;
            }
        }
        #endregion

        #region IEMCTimeDomainParameters2 Members

        /// <summary>
        /// Additional parameters for EMC TimeDomain Measurement
        /// </summary>
        [Category("TimeDomain")]
        public virtual bool DemodEnabled
        {
            get
            {
                return m_DemodEnabled;
            }
            set
            {
                m_DemodEnabled = value;
            }
        }

        // A count stored as given; zero and negative values are not rejected here.
        [Category("TimeDomain")]
        public virtual int MeterMeasCount
        {
            get
            {
                return m_MeterMeasCount;
            }
            set
            {
                m_MeterMeasCount = value;
            }
        }
        #endregion

        #region IIQPairsParams26 Members

        /// <summary>
        /// This sets the acquisition points for i93XX HW.
        /// </summary>
        public virtual long AcquisitionPoints64
        {
            // A long, so point counts above int.MaxValue (2,147,483,647), such as 4e9 points, fit.
            // It is separate from the int point counts used by the segment properties.
            get
            {
                return m_AcquisitionPoints64;
            }
            set
            {
                m_AcquisitionPoints64 = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams26 object that was used to retrieve
        /// the member values of <see cref="AcquisitionPoints64"/>.
        /// </summary>
        public IIQPairsParams26 IQPairsParams26
        {
            get
            {
                return m_IQPairsParams26;
            }
        }
        #endregion

        #region IIQPairsParams27 Members

        /// <summary>
        /// This controls whether or not the TX port response can be corrected for in the
        /// SharedMemory spectrum map. The sa-api core normally does the total amplitude
        /// correction calculation based on the Analyzer settings even when using SMS as a
        /// uses memory map. This correction can be very slow. Setting these to false
        /// ignores EXT_S21, INT_S21 and flatness.
        /// </summary>
        public virtual bool UsePortInSharedMemoryMap
        {
            get
            {
                return m_UsePortInSharedMemoryMap;
            }
            set
            {
                m_UsePortInSharedMemoryMap = value;
            }
        }

        /// <summary>
        /// Specifies the IIQPairsParams27 object that was used to retrieve
        /// the member values of <see cref="UsePortInSharedMemoryMap"/>.
        /// </summary>
        public IIQPairsParams27 IQPairsParams27
        {
            get
            {
                return m_IQPairsParams27;
            }
        }
        #endregion

        #region IEMCMonitorSpectrumParams10 Members

        /// <summary>
        /// Additional parameters for EMC TimeDomain Measurement
        /// </summary>
        [Category("ExternalCombCalibration")]
        [PhysicsTestEditorAttribute("ExternalCombCalibratorGuidSetupEditor", false)]
        public virtual Guid[] ExternalCombCalibrationCorrections
        {
            // Returned and stored by reference. Null and duplicate Guids are kept exactly as
            // given.
            get
            {
                return m_ExternalCombCalibrationCorrections;
            }
            set
            {
                m_ExternalCombCalibrationCorrections = value;
            }
        }
        #endregion
        #region IEMCTimeDomainParams3 Members

        /// <summary>
        /// Parameters for EMC TimeDomain Measurement
        /// </summary>
        public IEMCTimeDomainParams3 EMCTimeDomainParams3
        {
            get
            {
                return m_EMCTimeDomainParams3;
            }
        }

        #endregion

        #region IEMCTimeDomainParams9 Members

        /// <summary>
        /// Specifies the IEMCTimeDomainParams9 object that was used to retrieve
        /// the member values of <see cref="UseMeterBinIndex"/>, <see cref="SegmentTimeout"/>, <see cref="MeterBinIndex "/>,
        /// and <see cref="DemodEnabled"/>.
        /// </summary>
        public IEMCTimeDomainParams9 EMCTimeDomainParams9
        {
            get
            {
                return m_EMCTimeDomainParams9;
            }
        }
        #endregion

        #region IEMCMonitorSpectrumParams10 Members
        /// <summary>
        /// <para>
        ///  Specifies the IEMCMonitorSpectrumParams10 object that was used to retrieve
        ///  the member values
        /// </para>
        /// </summary>
        public IEMCMonitorSpectrumParams10 EMCMonitorSpectrumParams10
        {
            get
            {
                return m_EMCMonitorSpectrumParams10;
            }
        }
        #endregion

        #region Operators

        /// <summary>
        /// <para>
        /// Overloaded equal to operator
        /// </para>
        /// </summary>
        /// <param name="obj1">
        /// <para>
        /// An <see cref="EMCMonitorSpectrumParameters"/>.
        /// </para>
        /// </param>
        /// <param name="obj2">
        /// <para>
        /// An <see cref="EMCMonitorSpectrumParameters"/>.
        /// </para>
        /// </param>
        /// <returns>
        /// <para>
        /// 'true' if equal, else 'false'
        /// </para>
        /// </returns>
        public static bool operator ==(EMCMonitorSpectrumParameters obj1, EMCMonitorSpectrumParameters obj2)
        {
            // Calls the two-argument Equals rather than comparing with == here, because == on
            // these operand types would bind back to this operator and recurse. Operators bind on
            // the static type. Two instances held as PhysicsParameters, or as one of the
            // implemented interfaces, therefore never reach this operator.
            return Equals(obj1, obj2);
        }
        #endregion
    }
}
#pragma warning restore 1591
