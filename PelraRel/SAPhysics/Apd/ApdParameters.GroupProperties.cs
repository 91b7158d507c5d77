using System;
using System.ComponentModel;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.DataMarshalling;

namespace PelraRel.SAPhysics.Apd
{
    public partial class ApdParameters : PelraRel.Physics.PhysicsParameters, IApdParams9
    {

        /// <summary>
        /// Every setter in this class stores the value exactly as given, with no validation, range
        /// check or change notification, so callers must keep values within the ranges the hardware
        /// expects.
        /// </summary>
        public virtual System.Guid ResourceHandle
        {
            get { return m_ResourceHandle; }
            set { m_ResourceHandle = value; }
        }

        /// <summary>
        /// External aux IF out type
        /// </summary>

        [System.ComponentModel.Category("Aux IF Out")]
        public virtual PelraRel.Physics.AuxIFOutType AuxIFOutType
        {
            get { return m_AuxIFOutType; }
            set { m_AuxIFOutType = value; }
        }

        /// <summary>
        /// Arbitrary aux IF out frequency
        /// </summary>

        [System.ComponentModel.Category("Aux IF Out")]
        public virtual double ArbIFOutFreq
        {
            get { return m_ArbIFOutFreq; }
            set { m_ArbIFOutFreq = value; }
        }

        /// <summary>
        ///  This function avoids a time-consuming full time-frequency configuration of the signal analyzer, in which case it is only configured
        ///  for acquisition but not changed to a new time-frequency tuning setting. It can be used to bypass time consuming hardware blocks within
        ///  the signal analyzer for example, i.e. when doing calibration of signal path or to use this as a homogeneous  building block within a
        ///  larger data acquisition logic.
        /// </summary>

        public virtual bool SetupOnly
        {
            get { return m_SetupOnly; }
            set { m_SetupOnly = value; }
        }

        public virtual bool EnableAuxTriggerDelay
        {
            get { return m_EnableAuxTriggerDelay; }
            set { m_EnableAuxTriggerDelay = value; }
        }

        /// <summary>
        /// This is a read-only view of this object as the IIQPairsParams5 parameter group. It
        /// returns the stored field and has no setter, so callers can read through it but cannot
        /// replace the view. The other IQPairsParamsN and ApdParamsN properties below follow the
        /// same pattern.
        /// </summary>
        public IIQPairsParams5 IQPairsParams5
        {
            get { return this.m_IQPairsParams5; }
        }

        #region Begin IQPairsParams5 Group

        /// <summary>
        /// Defines the reference lock loop bandwidth type if using external reference.
        /// </summary> 
        public virtual PelraRel.Physics.ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get { return this.m_ExternalReferenceLockBWType; }
            set { this.m_ExternalReferenceLockBWType = value; }
        }

        /// <summary>
        /// If true the RX switch at the input of the LISN will be permanently closed.
        /// </summary>
        public virtual bool LowBandSwitchBypass
        {
            get { return this.m_LowBandSwitchBypass; }
            set { this.m_LowBandSwitchBypass = value; }
        }

        /// <summary>
        /// If true the mechanical attenuator at the input of the LISN will be closed.
        /// </summary>
        public virtual bool MechanicalAttenuatorBypass
        {
            get { return this.m_MechanicalAttenuatorBypass; }
            set { this.m_MechanicalAttenuatorBypass = value; }
        }

        #endregion Begin IQPairsParams5 Group

        #region Begin DeepCapture Group

        /// <summary>
        /// Deep capture user assigned capture ID GUID.
        /// </summary>
        [System.ComponentModel.Category("DeepCapture")]
        public virtual System.Guid CaptureID
        {
            get { return this.m_CaptureID; }
            set { this.m_CaptureID = value; }
        }

        /// <summary>
        /// Deep capture user assigned string name.
        /// </summary>
        [System.ComponentModel.Category("DeepCapture")]
        public virtual string CaptureName
        {
            get { return this.m_CaptureName; }
            // A null or empty name is stored as given.
            set { this.m_CaptureName = value; }
        }

        /// <summary>
        /// Enables or disables a ‘deep capture’ mode, in which data is acquired into
        /// both deep memory and short memory.
        /// </summary>
        [System.ComponentModel.Category("DeepCapture")]
        public virtual bool DeepCapture
        {
            get { return this.m_DeepCapture; }
            set { this.m_DeepCapture = value; }
        }

        /// <summary>
        /// Enables or disables the arbitrary sample rate IF data path.
        /// True enables the broadcast only arbitrary sample rate data path.
        /// False enables the standard data path.
        /// </summary>
        public virtual bool ArbitrarySampleRate
        {
            get { return this.m_ArbitrarySampleRate; }
            set { this.m_ArbitrarySampleRate = value; }
        }

        #endregion Begin DeepCapture Group

        #region Begin IQPairsParams6 Group

        /// <summary>
        /// Turns on and off the relative wide burst trigger.
        /// </summary> 
        public virtual bool RelativeWBBurstTrigger
        {
            get { return this.m_RelativeWBBurstTrigger; }
            set { this.m_RelativeWBBurstTrigger = value; }
        }

        /// <summary>
        /// The length of time in sec of the peak hold tracking which is ANDed with the
        /// normal trigger conditions if the relative wide burst trigger is used.
        /// </summary> 
        public virtual double RelativeWBBurstTriggerPeakHoldTime
        {
            get { return this.m_RelativeWBBurstTriggerPeakHoldTime; }
            set { this.m_RelativeWBBurstTriggerPeakHoldTime = value; }
        }

        /// <summary>
        /// Activates the Low Noise mode for YTF tuned hardware.
        /// </summary>
        public virtual bool YtfLowNoise
        {
            get { return this.m_YtfLowNoise; }
            set { this.m_YtfLowNoise = value; }
        }

        /// <summary>
        /// Select the mode of IQ pair capture data accumulation.
        /// 0 accumHoldMax -> Writes the maximum value for each time position over the accumulation period and repeats the value if accumulation count is exceeded.
        /// 1 accumHoldMin -> Writes the minimum value for each time position over the accumulation period and repeats the value if accumulation count is exceeded.
        /// 2 accumOverwrite -> Writes the data for each time position repeatedly over the accumulation period and overwrites the same time position of the accumulation buffer.
        /// 3 accumAverage -> Averages the data for each time position over the accumulation period and once accumCount is exceeded normal FIFO behavior occurs.
        /// 4 accumVectorAverage -> Vector averages I and Q separately for each time position over the accumulation period.
        /// </summary>
        public virtual PelraRel.Physics.AccumulationModeEnum AccumulationMode
        {
            get { return this.m_AccumulationMode; }
            set { this.m_AccumulationMode = value; }
        }

        /// <summary>
        /// The accumulation count is the time which the trace class will devote to each time position
        /// before storing the value in memory. A value of 22 would mean that while IQ pair capture is
        /// running the trace class would make 22 measurements at each increment of the time axis and
        /// use the mode described by accumMode.
        /// </summary>
        public virtual int AccumulationCount
        {
            get { return this.m_AccumulationCount; }
            set { this.m_AccumulationCount = value; }
        }

        /// <summary>
        /// Defines the size of the time window. To make the window 10 points enter 10.
        /// If you wish to think of time, then divide the dwell time by the value you enter here.
        /// For example if you wish to have a 10 second trace on a 90 second dwell enter in 9
        /// which will make the window wide enough to display a 10 second length trace.
        /// </summary>
        public virtual int AccumulationPeriod
        {
            get { return this.m_AccumulationPeriod; }
            set { this.m_AccumulationPeriod = value; }
        }

        /// <summary>
        /// Sets or reads the packing format for captured IQ Pairs.
        /// </summary>
        public virtual PelraRel.Physics.CaptureBitPackingEnum CaptureBitPacking
        {
            get { return this.m_CaptureBitPacking; }
            set { this.m_CaptureBitPacking = value; }
        }

        public IIQPairsParams6 IQPairsParams6
        {
            get { return this.m_IQPairsParams6; }
        }
        #endregion Begin IQPairsParams6 Group

        #region Begin IQPairsParams7 Group

        public virtual PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject
        {
            get { return this.m_DataMarshallingObject; }
            set { this.m_DataMarshallingObject = value; }
        }

        public IIQPairsParams7 IQPairsParams7
        {
            get { return this.m_IQPairsParams7; }
        }

        #endregion Begin IQPairsParams7 Group

        #region Begin HardbopControl Group

        /// <summary>
        /// Feldspar hardbop control
        /// </summary>
        [System.ComponentModel.Category("Hardbop")]
        public virtual PelraRel.SAPhysics.IQPairs.FeldsparHardbopControl HardbopControl
        {
            get { return this.m_HardbopControl; }
            set
            {
                this.m_HardbopControl = value;
            }
        }

        /// <summary>
        /// Length in μsec to pass high level samples after the ranging gate closes to avoid overshot and ringing in the ADC
        /// </summary>
        public virtual double GateGlitchMaskHigh
        {
            get { return this.m_GateGlitchMaskHigh; }
            set { this.m_GateGlitchMaskHigh = value; }
        }

        /// <summary>
        /// Length in μsec to pass low level samples after the ranging gate closes to avoid overshot and ringing in the ADC
        /// </summary>
        public virtual double GateGlitchMaskLow
        {
            get { return this.m_GateGlitchMaskLow; }
            set { this.m_GateGlitchMaskLow = value; }
        }
        #endregion Begin HardbopControl Group

        #region Begin IQPairsParams8 Group

        public IIQPairsParams8 IQPairsParams8
        {
            get { return this.m_IQPairsParams8; }
        }

        /// <summary>
        /// Set option for RF Preselector On.
        /// </summary> 
        [System.ComponentModel.Category("RF Preselector")]
        public virtual bool UseRFPreselector
        {
            get { return this.m_UseRFPreselector; }
            set { this.m_UseRFPreselector = value; }
        }

        /// <summary>
        ///Customer specified RF preselector band lock filter.
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public virtual PelraRel.Physics.RFPresel_BandLockEnum RFPresel_BandLock
        {
            get { return this.m_RFPresel_BandLock; }
            set { this.m_RFPresel_BandLock = value; }
        }

        /// <summary>
        ///RF Presel Calibrate Path.  Should be defaulted to Signal Path. For system bypass cal only.
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public virtual PelraRel.Physics.RFPresel_CalPathEnum RFPresel_CalPath
        {
            get { return this.m_RFPresel_CalPath; }
            set { this.m_RFPresel_CalPath = value; }
        }

        /// <summary>
        ///Fq at which to set the Tuneable Filter.  No effect if Preselector Filter is BYPASS, or BndLock
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public virtual double RFPresel_FilterTuningFrequency
        {
            get { return this.m_RFPresel_FilterTuningFrequency; }
            // The value is stored whatever the preselector filter mode is. Setting it while the
            // filter is BYPASS or band-locked is not rejected here.
            set { this.m_RFPresel_FilterTuningFrequency = value; }
        }

        /// <summary>
        ///Fq at which to Set DDS for:
        ///For non extension modules:
        /// 1) Internal Switch Box Filter
        /// 2) Band-Lock/Bypass mode (DDS used with Manual Filter Set to reduce measured mixing products)
        /// Value ignored for Extension Mode
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public virtual double RFPresel_DDSFrequency
        {
            get { return this.m_RFPresel_DDSFrequency; }
            set { this.m_RFPresel_DDSFrequency = value; }
        }

        #endregion Begin IQPairsParams8 Group

        #region Begin IQPairsParams9 Group

        public IIQPairsParams9 IQPairsParams9
        {
            get { return this.m_IQPairsParams9; }
        }

        #endregion Begin IQPairsParams9 Group

        #region Begin ExternalMixing Group

        /// <summary>
        /// Parameters of external mixer.
        /// </summary>
        [System.ComponentModel.Category("ExternalMixing")]
        public virtual PelraRel.SAPhysics.ExternalMixing.MixerSetup MixerSetup
        {
            get { return this.m_MixerSetup; }
            set { this.m_MixerSetup = value; }
        }

        #endregion Begin ExternalMixing Group

        #region Begin IQPairsParams10 Group

        public IIQPairsParams10 IQPairsParams10
        {
            get { return this.m_IQPairsParams10; }
        }

        #endregion Begin IQPairsParams10 Group

        #region Begin ExternalSwitchBox Group

        /// <summary>
        /// If true a switch box will be used as RF input source
        /// </summary>
        [System.ComponentModel.Category("ExternalSwitchBox")]
        public virtual bool UseExternalSwitchBox
        {
            get { return this.m_UseExternalSwitchBox; }
            set { this.m_UseExternalSwitchBox = value; }
        }

        /// <summary>
        /// Input sources (switch box, base-band, mixer)
        /// </summary>
        [System.ComponentModel.Category("ExternalSwitchBox")]
        public virtual PelraRel.Physics.ExternalSignalInput ExternalRxInSwitch
        {
            get { return this.m_ExternalRxInSwitch; }
            set { this.m_ExternalRxInSwitch = value; }
        }

        /// <summary>
        /// Enables / disables Preamp.
        /// </summary>
        [System.ComponentModel.Category("ExternalSwitchBox")]
        public virtual bool ExternalRxPreampOn
        {
            get { return this.m_ExternalRxPreampOn; }
            set { this.m_ExternalRxPreampOn = value; }
        }

        #endregion Begin ExternalSwitchBox Group

        #region Begin IQPairsParams11 Group

        public IIQPairsParams11 IQPairsParams11
        {
            get { return this.m_IQPairsParams11; }
        }

        #endregion Begin IQPairsParams11 Group

        #region Begin ExternalAmpCor Group

        /// <summary>
        /// External amplitude correction collection.
        /// </summary>
        [System.ComponentModel.Category("ExternalAmpCor")]
        public virtual String[] ExtAmpCorIDs
        {
            // The getter returns the stored array reference and the setter keeps the reference it
            // is handed, not a copy. Changing an element through either reference changes this
            // object's setting and therefore what Equals compares. A null array is stored as
            // given.
            get { return this.m_ExtAmpCorIDs; }
            set { this.m_ExtAmpCorIDs = value; }
        }

        public virtual bool ExtendIfFlatness
        {
            get { return this.m_ExtendIfFlatness; }
            set { this.m_ExtendIfFlatness = value; }
        }
        #endregion Begin ExternalAmpCor Group

        #region Begin IQPairsParams12 Group

        public IIQPairsParams12 IQPairsParams12
        {
            get { return this.m_IQPairsParams12; } 
        }

        #endregion Begin IQPairsParams12 Group

        #region Begin SyncRoute Group

        /// <summary>
        /// The Feldspar sync route setup.
        /// </summary>
        public virtual PelraRel.Physics.SyncConfig SyncRoute
        {
            get { return this.m_SyncRoute; }
            set { this.m_SyncRoute = value; }
        }

        #endregion Begin SyncRoute Group

        #region Begin IQPairsParams13 Group

        public IIQPairsParams13 IQPairsParams13
        {
            get { return this.m_IQPairsParams13; }
        }

        #endregion Begin IQPairsParams13 Group

        #region Begin FrequencyMaskTriggerSetup Group

        /// <summary>
        /// Configure the frequency mask trigger limits.
        /// </summary>
        public virtual PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
            get { return this.m_FrequencyMaskTriggerSetup; }
            set { this.m_FrequencyMaskTriggerSetup = value; }
        }

        #endregion Begin FrequencyMaskTriggerSetup Group

        #region Begin IQPairsParams14 Group

        public IIQPairsParams14 IQPairsParams14
        {
            get { return this.m_IQPairsParams14; }
        }

        /// <summary>
        /// Used to change the actively set gain of the preamp.
        /// </summary>
        public virtual double VarPreampGain
        {
            get { return this.m_VarPreampGain; }
            set { this.m_VarPreampGain = value; }
        }

        /// <summary>
        /// Defines the amount of gain to be used by front-end electronics in AutoHighNoise mode where the
        /// AutoFeGainMode is Manual. In high-noise mode a 20 dB floor and 5 dB AGC is temporarily raised in order to
        /// detect weak signals if using the feSmartRanging mode. Otherwise this function defines a constant gain which
        /// will be used under all conditions (similar to the Precorrection AMPTD:CALC:FEED command.
        /// </summary> 
        public virtual double FeElectAttenuation
        {
            get { return this.m_FeElectAttenuation; }
            set { this.m_FeElectAttenuation = value; }
        }

        /// <summary>
        /// Defines the gain mode of the front-end electronics.
        /// true = auto
        /// false = manual
        /// </summary> 
        public virtual bool AutoFeGainMode
        {
            get { return this.m_AutoFeGainMode; }
            set { this.m_AutoFeGainMode = value; }
        }

        /// <summary>
        /// Sets or reads the AutoFeGain. Operates only if 'feSmartRanging' or 'feGainAGC' are true
        /// </summary>
        public virtual double AutoFeGain
        {
            get { return this.m_AutoFeGain; }
            set { this.m_AutoFeGain = value; }
        }

        #endregion Begin IQPairsParams14 Group

        #region Begin IQPairsParams15 Group

        public IIQPairsParams15 IQPairsParams15
        {
            get { return this.m_IQPairsParams15; }
        }

        #endregion Begin IQPairsParams15 Group

        [System.ComponentModel.Category("ExternalSwitchBox")]
        public virtual PelraRel.Physics.ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
        {
            get { return this.m_ExternalRxPreampLevel; }
            set { this.m_ExternalRxPreampLevel = value; }
        }

        #region Begin RFPresel IOB Group

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual bool CustomUserPortEnabled
        {
            get { return this.m_CustomUserPortEnabled; }
            set { this.m_CustomUserPortEnabled = value; }
        }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual int IOBCustomOutput
        {
            get { return this.m_IOBCustomOutput; }
            set { this.m_IOBCustomOutput = value; }
        }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual bool DiagnosticMode
        {
            get { return this.m_DiagnosticMode; }
            set { this.m_DiagnosticMode = value; }
        }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual PelraRel.Physics.LISNTransceiverMode Transceiver1Mode
        {
            get { return this.m_Transceiver1Mode; }
            set { this.m_Transceiver1Mode = value; }
        }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual PelraRel.Physics.LISNTransceiverMode Transceiver2Mode
        {
            get { return this.m_Transceiver2Mode; }
            set { this.m_Transceiver2Mode = value; }
        }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual PelraRel.Physics.LISNUserPortDirection UserPort1Direction
        {
            get { return this.m_UserPort1Direction; }
            set { this.m_UserPort1Direction = value; }
        }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual PelraRel.Physics.LISNUserPortDirection UserPort2Direction
        {
            get { return this.m_UserPort2Direction; }
            set { this.m_UserPort2Direction = value; }
        }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual PelraRel.Physics.LISNType LISNType
        {
            get { return this.m_LISNType; }
            set { this.m_LISNType = value; }
        }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual PelraRel.Physics.UserPortLine UserPortLine
        {
            get { return this.m_UserPortLine; }
            set { this.m_UserPortLine = value; }
        }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual PelraRel.Physics.LISNPEarth ProtectiveEarthMode
        {
            get { return this.m_ProtectiveEarthMode; }
            set { this.m_ProtectiveEarthMode = value; }
        }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual bool HighPassFilterMode
        {
            get { return this.m_HighPassFilterMode; }
            set { this.m_HighPassFilterMode = value; }
        }
        #endregion Begin RFPresel IOB Group

        #region Begin Front End Ranging Group

        [System.ComponentModel.Category("Front End Ranging")]
        public virtual PelraRel.SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup
        {
            get { return this.m_FrontEndSetup; }
            set { this.m_FrontEndSetup = value; }
        }

        #endregion Begin Front End Ranging Group
        
        public virtual PelraRel.Physics.SignalPathOptimizationMode SignalPathOptimization
        {
            get { return this.m_SignalPathOptimization; }
            set { this.m_SignalPathOptimization = value; }
        }

        public IIQPairsParams16 IQPairsParams16
        {
            get { return this.m_IQPairsParams16; }
        }

        public virtual PelraRel.Physics.TriggerOutType Trigger3Output
        {
            get { return this.m_Trigger3Output; }
            set { this.m_Trigger3Output = value; }
        }

        public virtual PelraRel.Physics.TriggerOutPolarity Trigger3OutputPolarity
        {
            get { return this.m_Trigger3OutputPolarity; }
            set { this.m_Trigger3OutputPolarity = value; }
        }

        public virtual PelraRel.Physics.TriggerOutType Trigger4Output
        {
            get { return this.m_Trigger4Output; }
            set { this.m_Trigger4Output = value; }
        }

        public virtual PelraRel.Physics.TriggerOutPolarity Trigger4OutputPolarity
        {
            get { return this.m_Trigger4OutputPolarity; }
            set { this.m_Trigger4OutputPolarity = value; }
        }

        public virtual int[] SyncRouteConnectedModules
        {
            // As with ExtAmpCorIDs, the array reference is shared with the caller rather than
            // copied. Editing the returned array edits this object's connected-module list.
            get { return this.m_SyncRouteConnectedModules; }
            set { this.m_SyncRouteConnectedModules = value; }
        }

        public virtual PelraRel.Physics.TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
        {
            get { return this.m_TriggerTimeQualificationCriterion; }
            set { this.m_TriggerTimeQualificationCriterion = value; }
        }

        public virtual double TriggerTimeQualifyDuration1
        {
            get { return this.m_TriggerTimeQualifyDuration1; }
            set { this.m_TriggerTimeQualifyDuration1 = value; }
        }

        public virtual double TriggerTimeQualifyDuration2
        {
            get { return this.m_TriggerTimeQualifyDuration2; }
            set { this.m_TriggerTimeQualifyDuration2 = value; }
        }

        public virtual PelraRel.Physics.ChannelFilterTapMode ChannelFilterMode
        {
            get { return this.m_ChannelFilterMode; }
            set { this.m_ChannelFilterMode = value; }
        }

        public IIQPairsParams17 IQPairsParams17
        {
            get { return this.m_IQPairsParams17; }
        }

        public virtual int IFGainOffset
        {
            get { return this.m_IFGainOffset; }
            set { this.m_IFGainOffset = value; }
        }

        public virtual int PxiTriggerOutputIndex
        {
            get { return this.m_PxiTriggerOutputIndex; }
            set { this.m_PxiTriggerOutputIndex = value; }
        }

        public virtual PelraRel.Physics.TriggerOutType PxiTriggerOutput
        {
            get { return this.m_PxiTriggerOutput; }
            set { this.m_PxiTriggerOutput = value; }
        }

        public virtual PelraRel.Physics.TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get { return this.m_PxiTriggerOutputPolarity; }
            set { this.m_PxiTriggerOutputPolarity = value; }
        }

        public IIQPairsParams18 IQPairsParams18
        {
            get { return this.m_IQPairsParams18; }
        }

        #region Segmented Capture Group
        /// <summary>
        /// True enables the segmented capture system.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual bool SegmentedCapture
        {
            get { return this.m_SegmentedCapture; }
            set { this.m_SegmentedCapture = value; }
        }

        /// <summary>
        /// Sets the number of segments to be captured.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual int SegmentCount
        {
            // A zero or negative count is stored as given, since the setter performs no check.
            get { return this.m_SegmentCount; }
            set { this.m_SegmentCount = value; }
        }

        /// <summary>
        /// Sets the pretrigger period in seconds for segmented capture for resource.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentPreTrigger
        {
            get { return this.m_SegmentPreTrigger; }
            set { this.m_SegmentPreTrigger = value; }
        }

        /// <summary>
        /// Sets the number of pretrigger points for segmented capture.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual int SegmentPreTriggerPoints
        {
            // This value is stored independently of SegmentPreTrigger. Neither setter converts
            // between seconds and points or updates the other, so a caller that changes one must
            // keep the two consistent itself.
            get { return this.m_SegmentPreTriggerPoints; }
            set { this.m_SegmentPreTriggerPoints = value; }
        }

        /// <summary>
        /// Sets the post trigger period in seconds for segmented capture.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentPostTrigger
        {
            get { return this.m_SegmentPostTrigger; }
            set { this.m_SegmentPostTrigger = value; }
        }

        /// <summary>
        /// Sets the number of post trigger points for segmented capture
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual int SegmentPostTriggerPoints
        {
            // This value is stored independently of SegmentPostTrigger, with no conversion between
            // seconds and points in either setter.
            get { return this.m_SegmentPostTriggerPoints; }
            set { this.m_SegmentPostTriggerPoints = value; }
        }

        /// <summary>
        /// True selects fixed segment length.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual bool FixedSegmentLength
        {
            get { return this.m_FixedSegmentLength; }
            set { this.m_FixedSegmentLength = value; }
        }

        /// <summary>
        /// True enables segment quick rearm mode.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual bool FastSegmentRearm
        {
            get { return this.m_FastSegmentRearm; }
            set { this.m_FastSegmentRearm = value; }
        }

        /// <summary>
        /// Sets the segmented capture trigger type.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual PelraRel.Physics.TriggerSource SegmentTrigger
        {
            get { return this.m_SegmentTrigger; }
            set { this.m_SegmentTrigger = value; }
        }

        /// <summary>
        /// Sets the trigger level for segmented capture in dBm.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentTriggerLevel
        {
            get { return this.m_SegmentTriggerLevel; }
            set { this.m_SegmentTriggerLevel = value; }
        }

        /// <summary>
        /// Sets the segmented capture trigger slope.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual PelraRel.Physics.TriggerSlope SegmentTriggerSlope
        {
            get { return this.m_SegmentTriggerSlope; }
            set { this.m_SegmentTriggerSlope = value; }
        }

        /// <summary>
        /// Sets the segment length in seconds.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentLength
        {
            get { return this.m_SegmentLength; }
            set { this.m_SegmentLength = value; }
        }

        /// <summary>
        /// Sets the number of points in the segment for segmented capture.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual int SegmentLengthPoints
        {
            // This value is stored independently of SegmentLength. Setting the length in seconds
            // does not recompute the point count, and setting the point count does not recompute
            // the length.
            get { return this.m_SegmentLengthPoints; }
            set { this.m_SegmentLengthPoints = value; }
        }

        #endregion
        
        public virtual PelraRel.Physics.ImageProtectMode ImageProtect
        {
            get { return this.m_ImageProtect; }
            set { this.m_ImageProtect = value; }
        }

        public virtual double SecondInputAttenuation
        {
            get { return this.m_SecondInputAttenuation; }
            set { this.m_SecondInputAttenuation = value; }
        }

        public IIQPairsParams19 IQPairsParams19
        {
            get { return this.m_IQPairsParams19; }
        }

        public virtual PelraRel.Physics.SyncRouteGroup SyncRouteGroup
        {
            get { return this.m_SyncRouteGroup; }
            set { this.m_SyncRouteGroup = value; }
        }

        /// <summary>
        /// APD params 2
        /// </summary>
        public IApdParams2 ApdParams2
        {
            get { return this.m_ApdParams2; }
        }

        public IIQPairsParams20 IQPairsParams20
        {
            get { return this.m_IQPairsParams20; }
        }

        public virtual bool LoDithering
        {
            get { return this.m_LoDithering; }
            set { this.m_LoDithering = value; }
        }

        public IIQPairsParams21 IQPairsParams21
        {
            get { return this.m_IQPairsParams21; }
        }

        /// <summary>
        /// Image protect frequency shift type. Use in conjunction with the X placemend. This will shift the frequency to a location inside the 3db range of the channel
        /// filters and out of the likely range of narrow band transient spurs.
        /// Options: Auto, Shift Negative, Shift Poisitive, Custom
        /// </summary>
        [System.ComponentModel.Category("ImageProtection")]
        public virtual PelraRel.Physics.ImageShiftFrequency ImageShiftType
        {
            get { return this.m_ImageShiftType; }
            set { this.m_ImageShiftType = value; }
        }

        public IIQPairsParams22 IQPairsParams22
        {
            get { return this.m_IQPairsParams22; }
        }

        /// <summary>
        /// Image protect custom x placements. This value specifies an offset of center DC in Hz to shift the center frequency. This will place the actual fq at which the 
        /// IF is utilized and sampled to be placed on the dc spur of the second down-conversion mixer that would otherwise suppress the signal. 
        /// </summary>
        [System.ComponentModel.Category("ImageProtection")]
        public virtual double ImageShiftCustom
        {
            get { return this.m_ImageShiftCustom; }
            set { this.m_ImageShiftCustom = value; }
        }

        #region Segmented Capture Group
        /// <summary>
        /// Sets the segmented capture timeout in seconds.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentTimeout
        {
            get { return this.m_SegmentTimeout; }
            set { this.m_SegmentTimeout = value; }
        }
        #endregion

        public IIQPairsParams23 IQPairsParams23
        {
            get { return this.m_IQPairsParams23; }
        }

        /// <summary>
        /// Sets or reads which software filter to use with a hardware filter
        /// </summary> 
        public virtual PelraRel.Physics.SoftwareFirFilterType SoftwareFilterSelect
        {
            get { return this.m_SoftwareFilterSelect; }
            set { this.m_SoftwareFilterSelect = value; }
        }

        public virtual PelraRel.Physics.TRPortPathSelection TRPortPathSelect
        { 
            get { return this.m_TRPortPathSelect; }
            set { this.m_TRPortPathSelect = value; }
        }

        public virtual bool DodgeSpurs
        {
            get { return this.m_DodgeSpurs; }
            set { this.m_DodgeSpurs = value; }
        }

        #region SegmentedCaptureGroup

        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentTriggerHysteresis
        {
            get { return this.m_SegmentTriggerHysteresis; }
            set { this.m_SegmentTriggerHysteresis = value; }
        }

        #endregion Segmented Capture Group

        public IIQPairsParams24 IQPairsParams24
        {
            get { return this.m_IQPairsParams24; }
        }

        /// <summary>
        /// Band-Lock Filter Control for RF preselector.  Must be 1 through 5 because 0 (NO_FILTER) and 15 (BYPASS) cannot be handled by BAND-LOCK.
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public virtual PelraRel.Physics.RFPresel_Filter_Selection RFPresel_Filter_Selection
        {
            get { return this.m_RFPresel_Filter_Selection; }
            // The setter does not enforce the 1 through 5 range stated above. Any enum value,
            // including NO_FILTER or BYPASS, is kept as given, so callers must stay inside that
            // range themselves.
            set { this.m_RFPresel_Filter_Selection = value; }
        }

        public IIQPairsParams25 IQPairsParams25
        {
            get { return this.m_IQPairsParams25; }
        }

        public virtual long AcquisitionPoints64
        {
            get { return this.m_AcquisitionPoints64; }
            // A long holds point counts above int.MaxValue (2,147,483,647), which an int-typed
            // property could not represent.
            set { this.m_AcquisitionPoints64 = value; }
        }

        public IIQPairsParams26 IQPairsParams26
        {
            get { return this.m_IQPairsParams26; }
        }

        public virtual bool UsePortInSharedMemoryMap
        {
            get { return this.m_UsePortInSharedMemoryMap; }
            set { this.m_UsePortInSharedMemoryMap = value; }
        }

        public IIQPairsParams27 IQPairsParams27
        {
            get { return this.m_IQPairsParams27; }
        }

        /// <summary>
        /// Used for retrieving external correction tables associated with the output of an external comb generator
        /// Type Guid
        /// </summary>

        [System.ComponentModel.Category("ExternalCombCalibration")]
        [PelraRel.Physics.PhysicsTestEditorAttribute("ExternalCombCalibratorGuidSetupEditor", false)]
        public virtual Guid[] ExternalCombCalibrationCorrections
        {
            // The Guid array is shared with the caller in both directions, not copied. A null or
            // empty array is stored as given.
            get { return this.m_ExternalCombCalibrationCorrections; }
            set { this.m_ExternalCombCalibrationCorrections = value; }
        }

        public IApdParams9 ApdParams9
        {
            get { return m_ApdParams9;}
        }

        #region Equals/Operator Implementations

        /// <summary>
        /// This is overloaded so that == on two ApdParameters compares their contents rather than
        /// their references. A null left operand is settled inside Equals before any member is
        /// touched, so "p == null" is still a valid null test.
        /// </summary>
        public static bool operator ==(ApdParameters obj1, ApdParameters obj2)
        {
            return Equals(obj1, obj2);
        }

        public static bool operator !=(ApdParameters obj1, ApdParameters obj2)
        {
            // This is defined as the negation of == so the two operators can never give
            // contradictory answers for the same pair.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// This hides the static object.Equals(object, object) for this class, so the unqualified
        /// Equals(obj1, obj2) call in operator == binds here. Two nulls are equal. When the left
        /// side is null and the right is not, the result is false without calling any instance
        /// method. Two ApdParameters instances go to the virtual instance Equals(object) for the
        /// content comparison, and every other pairing is left to o.Equals(o2).
        /// </summary>
        public static bool Equals(object o, object o2)
        {
            // Both tests compare through variables typed object, so they are plain reference null
            // checks and do not re-enter operator ==. Making the same test through an
            // ApdParameters-typed variable would call the overloaded operator again and recurse
            // until the stack overflows.
            if (o == null)
                return o2 == null;
            else if (o is ApdParameters && o2 is ApdParameters)
                return  ((ApdParameters)o).Equals((ApdParameters)o2);
            else
                return o.Equals(o2);
        }

        #endregion        
    }
}
