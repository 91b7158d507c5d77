/*
 * Holds the configuration for a hardware FFT test as one mutable object. Each writable property
 * reads and writes its own backing field directly, with no validation, clamping or side effects,
 * so counts, durations, indices and arrays are stored exactly as given. The numbered IQ-pair
 * getters are read-only here, and they are not virtual, so derived classes cannot override them.
 * Category attributes group the properties when the object is shown in a property grid. Equality
 * is routed through a static Equals that handles null before deferring to the instance comparison,
 * and both == and != go through it.
 */
using System;
using System.ComponentModel;
using PelraRel.Physics;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.HardwareFFT
{
	/// <summary>
	/// Defines the consistent set of parameters for any test that can utilize the hardware FFT process.
	/// </summary>
	public partial class HardwareFFTParameters : PhysicsParameters, IHardwareFFTParams15,
		IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23,
		IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18,
		IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13,
		IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8,
		IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3,
		IIQPairsParams2, IIQPairsParams1, IIQPairsParams, System.Runtime.Serialization.ISerializable
	{
		#region Related to IFFTParams4

		/// <summary>
		/// The accumulation mode, count and period are three independent fields. Setting the mode
		/// does not reset or check the count or the period, so any combination can be stored.
		/// </summary>
		public virtual AccumulationModeEnum AccumulationMode
		{
			get { return m_AccumulationMode; }
			set { m_AccumulationMode = value; }
		}

		/// <summary>
		/// Stored as given, so a zero or negative count is accepted here. Code that uses the count
		/// has to decide what such a value means.
		/// </summary>
		public virtual int AccumulationCount
		{
			get { return m_AccumulationCount; }
			set { m_AccumulationCount = value; }
		}

		/// <summary>
		/// An int with no unit conversion in this class; whatever the caller writes is what later
		/// readers see.
		/// </summary>
		public virtual int AccumulationPeriod
		{
			get { return m_AccumulationPeriod; }
			set { m_AccumulationPeriod = value; }
		}

		#endregion

        #region Related to IHardwareFFTParams7

        /// <summary>
        /// The capture bit-packing choice is held here as an enum value and nothing else in this
        /// part reads it. Any value of the enum type can be assigned, including one cast from an
        /// undefined integer.
        /// </summary>
        public virtual CaptureBitPackingEnum CaptureBitPacking
        {
            get { return m_CaptureBitPacking; }
            set { m_CaptureBitPacking = value; }
        }

        #endregion

        #region Related to IHardwareFFTParams10

        /// <summary>
        /// Read-only view over a field of the interface type, with no setter in this part. The
        /// reference can only be replaced from inside the class, and a null field is returned as
        /// null.
        /// </summary>
        public IIQPairsParams6 IQPairsParams6
        {
            get { return m_IQPairsParams6; }
        }

        #endregion

        #region Related to IHardwareFFTParams11

        /// <summary>
        /// The setter stores the caller's reference, not a copy. Later changes made through that
        /// reference are therefore seen by this object.
        /// </summary>
        public virtual DataMarshallingObject DataMarshallingObject
        {
            get { return m_DataMarshallingObject; }
            set { m_DataMarshallingObject = value; }
        }

        #endregion

        #region Related to IHardwareFFTParams12

        public IIQPairsParams7 IQPairsParams7
        {
            get { return m_IQPairsParams7; }
        }

        #endregion

        #region Related to IHardwareFFTParams13

        /// <summary>
        /// The category string decides which group this property appears under in a property grid.
        /// Renaming the string moves the property to a different group.
        /// </summary>
        [CategoryAttribute("Hardbop")]
        public virtual FeldsparHardbopControl HardbopControl
        {
            get { return m_HardbopControl; }
            set { m_HardbopControl = value; }
        }

        /// <summary>
        /// The high and low glitch-mask bounds are separate doubles. Nothing here enforces that the
        /// high value is at least the low value, and NaN or infinity is stored unchanged.
        /// </summary>
        public virtual double GateGlitchMaskHigh
        {
            get { return m_GateGlitchMaskHigh; }
            set { m_GateGlitchMaskHigh = value; }
        }

        /// <summary>
        /// Pairs with GateGlitchMaskHigh. Callers must keep the two ordered themselves, because
        /// neither setter looks at the other.
        /// </summary>
        public virtual double GateGlitchMaskLow
        {
            get { return m_GateGlitchMaskLow; }
            set { m_GateGlitchMaskLow = value; }
        }

        #endregion

        #region Related to IHardwareFFTParams14

        public IIQPairsParams8 IQPairsParams8
        {
            get { return m_IQPairsParams8; }
        }

        #endregion

        #region Related to IHardwareFFTParams15

        /// <summary>
        /// This flag does not gate the other RF Preselector properties. Band lock, calibration path
        /// and the frequencies are stored and returned whether it is true or false.
        /// </summary>
        [CategoryAttribute("RF Preselector")]
        public virtual bool UseRFPreselector
        {
            get { return m_UseRFPreselector; }
            set { m_UseRFPreselector = value; }
        }

        /// <summary>
        /// Shares the "RF Preselector" category string with the neighbouring properties, so all of
        /// them show under one heading in a property grid.
        /// </summary>
        [CategoryAttribute("RF Preselector")]
        public virtual RFPresel_BandLockEnum RFPresel_BandLock
        {
            get { return m_RFPresel_BandLock; }
            set { m_RFPresel_BandLock = value; }
        }

        [CategoryAttribute("RF Preselector")]
        public virtual RFPresel_CalPathEnum RFPresel_CalPath
        {
            get { return m_RFPresel_CalPath; }
            set { m_RFPresel_CalPath = value; }
        }

        /// <summary>
        /// Filter tuning frequency, a plain double with no range check. Its relation to
        /// RFPresel_DDSFrequency is not computed or enforced here.
        /// </summary>
        [CategoryAttribute("RF Preselector")]
        public virtual double RFPresel_FilterTuningFrequency
        {
            get { return m_RFPresel_FilterTuningFrequency; }
            set { m_RFPresel_FilterTuningFrequency = value; }
        }

        /// <summary>
        /// Independent of RFPresel_FilterTuningFrequency. Writing one frequency never changes the
        /// other.
        /// </summary>
        [CategoryAttribute("RF Preselector")]
        public virtual double RFPresel_DDSFrequency
        {
            get { return m_RFPresel_DDSFrequency; }
            set { m_RFPresel_DDSFrequency = value; }
        }

        #region IQPairsParams9
        public IIQPairsParams9 IQPairsParams9
        {
            get { return m_IQPairsParams9; }
        }
        #endregion

        #region IQPairsParams10
        /// <summary>
        /// Holds the mixer setup by reference. Because the property is virtual, a derived class can
        /// substitute its own storage or validation.
        /// </summary>
        [CategoryAttribute("ExternalMixing")]
        public virtual MixerSetup MixerSetup
        {
            get { return m_MixerSetup; }
            set { m_MixerSetup = value; }
        }

        public IIQPairsParams10 IQPairsParams10
        {
            get { return m_IQPairsParams10; }
        }
        #endregion

        #region IQPairsParams11
        /// <summary>
        /// The switch-box flag and the input and preamp settings beside it are separate fields.
        /// Turning the flag off does not clear them.
        /// </summary>
        [CategoryAttribute("ExternalSwitchBox")]
        public virtual bool UseExternalSwitchBox
        {
            get { return m_UseExternalSwitchBox; }
            set { m_UseExternalSwitchBox = value; }
        }

        [CategoryAttribute("ExternalSwitchBox")]
        public virtual ExternalSignalInput ExternalRxInSwitch
        {
            get { return m_ExternalRxInSwitch; }
            set { m_ExternalRxInSwitch = value; }
        }

        [CategoryAttribute("ExternalSwitchBox")]
        public virtual bool ExternalRxPreampOn
        {
            get { return m_ExternalRxPreampOn; }
            set { m_ExternalRxPreampOn = value; }
        }

        public IIQPairsParams11 IQPairsParams11
        {
            get { return m_IQPairsParams11; }
        }
        #endregion

        #region Related to IHardwareFFTParams16
        /// <summary>
        /// The getter returns the stored array itself, so changing an element through the returned
        /// array changes this object. A null array is stored and returned as null.
        /// </summary>
        [CategoryAttribute("ExternalAmpCor")]
        public virtual string[] ExtAmpCorIDs
        {
            get { return m_ExtAmpCorIDs; }
            set { m_ExtAmpCorIDs = value; }
        }

        /// <summary>
        /// A boolean kept independently of ExtAmpCorIDs. Nothing in this part links the two
        /// properties.
        /// </summary>
        public virtual bool ExtendIfFlatness
        {
            get { return m_ExtendIfFlatness; }
            set { m_ExtendIfFlatness = value; }
        }
        #endregion

        #region IStorageParams10
        public IIQPairsParams12 IQPairsParams12
        {
            get { return m_IQPairsParams12; }
        }
        #endregion

        #region IVXTestGroupParams27
        /// <summary>
        /// The sync route configuration, stored by reference. SyncRouteConnectedModules and
        /// SyncRouteGroup are separate fields and are not derived from this value.
        /// </summary>
        public virtual SyncConfig SyncRoute
        {
            get { return m_SyncRoute; }
            set { m_SyncRoute = value; }
        }
        #endregion

        #region IQPairsParams13
        public IIQPairsParams13 IQPairsParams13
        {
            get { return m_IQPairsParams13; }
        }
        #endregion

        #region IHardwareFFTParams17
        /// <summary>
        /// The setter keeps the caller's FrequencyMaskTriggerSetup instance, so the caller and this
        /// object share one setup object.
        /// </summary>
        public virtual FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
            get { return m_FrequencyMaskTriggerSetup; }
            set { m_FrequencyMaskTriggerSetup = value; }
        }
        #endregion

        #region IQPairsParams14
        public IIQPairsParams14 IQPairsParams14
        {
            get { return m_IQPairsParams14; }
        }
        #endregion

        #region IQPairsParams15

        /// <summary>
        /// The variable preamp gain and the front-end electronic attenuation are independent
        /// doubles. No total gain is computed from them here.
        /// </summary>
        public virtual double VarPreampGain
        {
            get { return m_VarPreampGain; }
            set { m_VarPreampGain = value; }
        }

        public virtual double FeElectAttenuation
        {
            get { return m_FeElectAttenuation; }
            set { m_FeElectAttenuation = value; }
        }

        /// <summary>
        /// The auto gain mode flag and the AutoFeGain value are stored separately. Switching the
        /// mode does not recompute or clear the gain, so a stale gain value can remain after the
        /// mode changes.
        /// </summary>
        public virtual bool AutoFeGainMode
        {
            get { return m_AutoFeGainMode; }
            set { m_AutoFeGainMode = value; }
        }

        /// <summary>
        /// Read and written as given, even while AutoFeGainMode is false.
        /// </summary>
        public virtual double AutoFeGain
        {
            get { return m_AutoFeGain; }
            set { m_AutoFeGain = value; }
        }

        public IIQPairsParams15 IQPairsParams15
        {
            get { return m_IQPairsParams15; }
        }

        #endregion

        #region Related to IHardwareFFTParams19
        [CategoryAttribute("ExternalSwitchBox")]
        public virtual ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
        {
            get { return m_ExternalRxPreampLevel; }
            set { m_ExternalRxPreampLevel = value; }
        }
        #endregion

        #region Related to IHardwareFFTParams20

        /// <summary>
        /// All properties in the "RF Presel IOB" category are plain fields. Enabling the custom
        /// user port does not change the IOBCustomOutput value, the transceiver modes or the port
        /// directions.
        /// </summary>
        [CategoryAttribute("RF Presel IOB")]
        public virtual bool CustomUserPortEnabled
        {
            get { return m_CustomUserPortEnabled; }
            set { m_CustomUserPortEnabled = value; }
        }

        /// <summary>
        /// An int with no range check, so any value, including a negative one, is stored.
        /// </summary>
        [CategoryAttribute("RF Presel IOB")]
        public virtual int IOBCustomOutput
        {
            get { return m_IOBCustomOutput; }
            set { m_IOBCustomOutput = value; }
        }

        [CategoryAttribute("RF Presel IOB")]
        public virtual bool DiagnosticMode
        {
            get { return m_DiagnosticMode; }
            set { m_DiagnosticMode = value; }
        }

        /// <summary>
        /// Transceiver 1 and 2 modes have separate fields of the same enum type, as do the two
        /// user-port directions. Setting one member of a pair never affects the other.
        /// </summary>
        [CategoryAttribute("RF Presel IOB")]
        public virtual LISNTransceiverMode Transceiver1Mode
        {
            get { return m_Transceiver1Mode; }
            set { m_Transceiver1Mode = value; }
        }

        [CategoryAttribute("RF Presel IOB")]
        public virtual LISNTransceiverMode Transceiver2Mode
        {
            get { return m_Transceiver2Mode; }
            set { m_Transceiver2Mode = value; }
        }

        [CategoryAttribute("RF Presel IOB")]
        public virtual LISNUserPortDirection UserPort1Direction
        {
            get { return m_UserPort1Direction; }
            set { m_UserPort1Direction = value; }
        }

        [CategoryAttribute("RF Presel IOB")]
        public virtual LISNUserPortDirection UserPort2Direction
        {
            get { return m_UserPort2Direction; }
            set { m_UserPort2Direction = value; }
        }

        [CategoryAttribute("RF Presel IOB")]
        public virtual LISNType LISNType
        {
            get { return m_LISNType; }
            set { m_LISNType = value; }
        }

        [CategoryAttribute("RF Presel IOB")]
        public virtual UserPortLine UserPortLine
        {
            get { return m_UserPortLine; }
            set { m_UserPortLine = value; }
        }

        [CategoryAttribute("RF Presel IOB")]
        public virtual LISNPEarth ProtectiveEarthMode
        {
            get { return m_ProtectiveEarthMode; }
            set { m_ProtectiveEarthMode = value; }
        }

        [CategoryAttribute("RF Presel IOB")]
        public virtual bool HighPassFilterMode
        {
            get { return m_HighPassFilterMode; }
            set { m_HighPassFilterMode = value; }
        }

        #endregion

        #region Related to IHardwareFFTParams22

        /// <summary>
        /// The front-end setup is typed as an interface, so any implementation can be assigned, and
        /// null is accepted.
        /// </summary>
        [CategoryAttribute("Front End Ranging")]
        public virtual IFrontEndSetup FrontEndSetup
        {
            get { return m_FrontEndSetup; }
            set { m_FrontEndSetup = value; }
        }
        #endregion

        #region Related to IHardwareFFTParams23

        public virtual SignalPathOptimizationMode SignalPathOptimization
        {
            get { return m_SignalPathOptimization; }
            set { m_SignalPathOptimization = value; }
        }

        #endregion

        #region Related to IHardwareFFTParams24
        public IIQPairsParams16 IQPairsParams16
        {
            get { return m_IQPairsParams16; }
        }
        #endregion

        #region Related to IHardwareFFTParams26

        /// <summary>
        /// Triggers 3 and 4 each have their own output type and polarity field. The PXI trigger
        /// output further down uses the same two enum types but keeps separate storage.
        /// </summary>
        public virtual TriggerOutType Trigger3Output
        {
            get { return m_Trigger3Output; }
            set { m_Trigger3Output = value; }
        }

        public virtual TriggerOutPolarity Trigger3OutputPolarity
        {
            get { return m_Trigger3OutputPolarity; }
            set { m_Trigger3OutputPolarity = value; }
        }

        public virtual TriggerOutType Trigger4Output
        {
            get { return m_Trigger4Output; }
            set { m_Trigger4Output = value; }
        }

        public virtual TriggerOutPolarity Trigger4OutputPolarity
        {
            get { return m_Trigger4OutputPolarity; }
            set { m_Trigger4OutputPolarity = value; }
        }

        // SyncParams
        public virtual int[] SyncRouteConnectedModules
        {
            // Returns the stored array reference, so element changes made through the returned
            // array are visible here. No copy is made on set either.
            get { return m_SyncRouteConnectedModules; }
            set { m_SyncRouteConnectedModules = value; }
        }
        #endregion

        #region Related to IHardwareFFTParams27
        /// <summary>
        /// The qualification criterion and the two durations are independent fields. Which duration
        /// applies under which criterion is not decided in this class.
        /// </summary>
        public virtual TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
        {
            get { return m_TriggerTimeQualificationCriterion; }
            set { m_TriggerTimeQualificationCriterion = value; }
        }

        /// <summary>
        /// A double with no sign or range check.
        /// </summary>
        public virtual double TriggerTimeQualifyDuration1
        {
            get { return m_TriggerTimeQualifyDuration1; }
            set { m_TriggerTimeQualifyDuration1 = value; }
        }

        public virtual double TriggerTimeQualifyDuration2
        {
            get { return m_TriggerTimeQualifyDuration2; }
            set { m_TriggerTimeQualifyDuration2 = value; }
        }

        #endregion

        #region Related to IHardwareFFTParams28
        /// <summary>
        /// The channel filter tap mode, an enum value stored unchanged.
        /// </summary>
        public virtual ChannelFilterTapMode ChannelFilterMode
        {
            get { return m_ChannelFilterMode; }
            set { m_ChannelFilterMode = value; }
        }
        #endregion

        #region Related to IHardwareFFTParams29
        public IIQPairsParams17 IQPairsParams17
        {
            get { return m_IQPairsParams17; }
        }
        #endregion

        #region Related to IHardwareFFTParams32
        /// <summary>
        /// The IF gain offset is an int, so fractional offsets cannot be stored in it.
        /// </summary>
        public virtual int IFGainOffset
        {
            get { return m_IFGainOffset; }
            set { m_IFGainOffset = value; }
        }
        #endregion

        #region Related to IHardwareFFTParams33
        /// <summary>
        /// The PXI trigger output index is an int with no bounds check, and a negative index is
        /// accepted. It is stored apart from PxiTriggerOutput and its polarity.
        /// </summary>
        public virtual int PxiTriggerOutputIndex
        {
            get { return m_PxiTriggerOutputIndex; }
            set { m_PxiTriggerOutputIndex = value; }
        }

        public virtual TriggerOutType PxiTriggerOutput
        {
            get { return m_PxiTriggerOutput; }
            set { m_PxiTriggerOutput = value; }
        }

        public virtual TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get { return m_PxiTriggerOutputPolarity; }
            set { m_PxiTriggerOutputPolarity = value; }
        }
        #endregion

        #region Related to IHardwareFFTParams34

        #region IVXDiscoveryAcquisitionParams9

        /// <summary>
        /// Turning segmented capture off does not clear any of the Segment* settings. They keep
        /// their values until they are set again.
        /// </summary>
        [CategoryAttribute("Segmented Capture")]
        public virtual bool SegmentedCapture
        {
            get { return m_SegmentedCapture; }
            set { m_SegmentedCapture = value; }
        }

        /// <summary>
        /// Stored as given, so zero or a negative segment count is not rejected here.
        /// </summary>
        [CategoryAttribute("Segmented Capture")]
        public virtual int SegmentCount
        {
            get { return m_SegmentCount; }
            set { m_SegmentCount = value; }
        }

        /// <summary>
        /// The pre-trigger time and SegmentPreTriggerPoints are separate fields, and neither setter
        /// converts one into the other. A caller that changes one must update the other if both are
        /// read later.
        /// </summary>
        [CategoryAttribute("Segmented Capture")]
        public virtual double SegmentPreTrigger
        {
            get { return m_SegmentPreTrigger; }
            set { m_SegmentPreTrigger = value; }
        }

        /// <summary>
        /// Independent of SegmentPreTrigger, so the two can disagree if only one of them is
        /// written.
        /// </summary>
        [CategoryAttribute("Segmented Capture")]
        public virtual int SegmentPreTriggerPoints
        {
            get { return m_SegmentPreTriggerPoints; }
            set { m_SegmentPreTriggerPoints = value; }
        }

        [CategoryAttribute("Segmented Capture")]
        public virtual double SegmentPostTrigger
        {
            get { return m_SegmentPostTrigger; }
            set { m_SegmentPostTrigger = value; }
        }

        /// <summary>
        /// Like the pre-trigger pair, the post-trigger time and the point count are stored
        /// separately and never synchronised.
        /// </summary>
        [CategoryAttribute("Segmented Capture")]
        public virtual int SegmentPostTriggerPoints
        {
            get { return m_SegmentPostTriggerPoints; }
            set { m_SegmentPostTriggerPoints = value; }
        }

        /// <summary>
        /// This flag does not recompute SegmentLength or SegmentLengthPoints. It is stored
        /// alongside them.
        /// </summary>
        [CategoryAttribute("Segmented Capture")]
        public virtual bool FixedSegmentLength
        {
            get { return m_FixedSegmentLength; }
            set { m_FixedSegmentLength = value; }
        }

        [CategoryAttribute("Segmented Capture")]
        public virtual bool FastSegmentRearm
        {
            get { return m_FastSegmentRearm; }
            set { m_FastSegmentRearm = value; }
        }

        [CategoryAttribute("Segmented Capture")]
        public virtual TriggerSource SegmentTrigger
        {
            get { return m_SegmentTrigger; }
            set { m_SegmentTrigger = value; }
        }

        [CategoryAttribute("Segmented Capture")]
        public virtual double SegmentTriggerLevel
        {
            get { return m_SegmentTriggerLevel; }
            set { m_SegmentTriggerLevel = value; }
        }

        [CategoryAttribute("Segmented Capture")]
        public virtual TriggerSlope SegmentTriggerSlope
        {
            get { return m_SegmentTriggerSlope; }
            set { m_SegmentTriggerSlope = value; }
        }

        /// <summary>
        /// The segment length in time and SegmentLengthPoints are independent fields, with the same
        /// caveat as the trigger pairs: setting one does not update the other.
        /// </summary>
        [CategoryAttribute("Segmented Capture")]
        public virtual double SegmentLength
        {
            get { return m_SegmentLength; }
            set { m_SegmentLength = value; }
        }

        /// <summary>
        /// An int point count, so it is limited to int.MaxValue (2,147,483,647), unlike
        /// AcquisitionPoints64.
        /// </summary>
        [CategoryAttribute("Segmented Capture")]
        public virtual int SegmentLengthPoints
        {
            get { return m_SegmentLengthPoints; }
            set { m_SegmentLengthPoints = value; }
        }

        #endregion

        #region IQPairsParams18

        public IIQPairsParams18 IQPairsParams18
        {
            get { return m_IQPairsParams18; }
        }

        #endregion

        #region ImageProtection
        /// <summary>
        /// The image protect mode and SecondInputAttenuation are stored separately. The attenuation
        /// is kept whatever mode is chosen.
        /// </summary>
        public virtual ImageProtectMode ImageProtect
        {
            get { return m_ImageProtect; }
            set { m_ImageProtect = value; }
        }

        /// <summary>
        /// A double with no range check.
        /// </summary>
        public virtual double SecondInputAttenuation
        {
            get { return m_SecondInputAttenuation; }
            set { m_SecondInputAttenuation = value; }
        }
        #endregion

        #region Miscellaneous

        public IIQPairsParams19 IQPairsParams19
        {
            get { return m_IQPairsParams19; }
        }

        public virtual SyncRouteGroup SyncRouteGroup
        {
            get { return m_SyncRouteGroup; }
            set { m_SyncRouteGroup = value; }
        }

        public IIQPairsParams20 IQPairsParams20
        {
            get { return m_IQPairsParams20; }
        }

        public virtual bool LoDithering
        {
            get { return m_LoDithering; }
            set { m_LoDithering = value; }
        }
        #endregion

        #region ImageProtection
        public IIQPairsParams21 IQPairsParams21
        {
            get { return m_IQPairsParams21; }
        }

        /// <summary>
        /// The image shift type is kept apart from ImageShiftCustom. Nothing here ties reading the
        /// custom value to a particular type.
        /// </summary>
        [CategoryAttribute("ImageProtection")]
        public virtual ImageShiftFrequency ImageShiftType
        {
            get { return m_ImageShiftType; }
            set { m_ImageShiftType = value; }
        }

        #endregion

        #region ImageProtection
        public IIQPairsParams22 IQPairsParams22
        {
            get { return m_IQPairsParams22; }
        }

        /// <summary>
        /// Stored and returned regardless of ImageShiftType.
        /// </summary>
        [CategoryAttribute("ImageProtection")]
        public virtual double ImageShiftCustom
        {
            get { return m_ImageShiftCustom; }
            set { m_ImageShiftCustom = value; }
        }

        #endregion

        #region SegmentedCapture

        /// <summary>
        /// The segment timeout is a double with no check, so zero or a negative timeout is accepted
        /// here.
        /// </summary>
        [CategoryAttribute("Segmented Capture")]
        public virtual double SegmentTimeout
        {
            get { return m_SegmentTimeout; }
            set { m_SegmentTimeout = value; }
        }
        #endregion

        #region Related to IHardwareFFTParams37
        public IIQPairsParams23 IQPairsParams23
        {
            get { return m_IQPairsParams23; }
        }
        #endregion

        #region Related to IHardwareFFTParams38
        /// <summary>
        /// The software filter selection, the TR port path and the spur-dodging flag are three
        /// unrelated fields grouped in one region.
        /// </summary>
        public virtual SoftwareFirFilterType SoftwareFilterSelect
        {
            get { return m_SoftwareFilterSelect; }
            set { m_SoftwareFilterSelect = value; }
        }

        public virtual TRPortPathSelection TRPortPathSelect
        {
            get { return m_TRPortPathSelect; }
            set { m_TRPortPathSelect = value; }
        }

        public virtual bool DodgeSpurs
        {
            get { return m_DodgeSpurs; }
            set { m_DodgeSpurs = value; }
        }
        #endregion

        #region SegmentedCapture

        /// <summary>
        /// The trigger hysteresis is stored independently of SegmentTriggerLevel and
        /// SegmentTriggerSlope.
        /// </summary>
        [CategoryAttribute("Segmented Capture")]
        public virtual double SegmentTriggerHysteresis
        {
            get { return m_SegmentTriggerHysteresis; }
            set { m_SegmentTriggerHysteresis = value; }
        }
        #endregion

        #region Related to IHardwareFFTParams40
        public IIQPairsParams24 IQPairsParams24
        {
            get { return m_IQPairsParams24; }
        }
        #endregion

        #region Related to IHardwareFFTParams41
        [CategoryAttribute("RF Preselector")]
        public virtual RFPresel_Filter_Selection RFPresel_Filter_Selection
        {
            get { return m_RFPresel_Filter_Selection; }
            set { m_RFPresel_Filter_Selection = value; }
        }
        #endregion

        #region Related to IHardwareFFTParams42
        public IIQPairsParams25 IQPairsParams25
        {
            get { return m_IQPairsParams25; }
        }
        #endregion

        #region Related to IHardwareFFTParams43
        /// <summary>
        /// A long, so point counts above int.MaxValue fit. For example, 3,000,000,000 can be stored
        /// here but not in SegmentLengthPoints.
        /// </summary>
        public virtual long AcquisitionPoints64
        {
            get { return m_AcquisitionPoints64; }
            set { m_AcquisitionPoints64 = value; }
        }
        #endregion

        #region Related to IHardwareFFTParams45
        public IIQPairsParams26 IQPairsParams26
        {
            get { return m_IQPairsParams26; }
        }
        #endregion

        #region Related to IHardwareFFTParams51
        /// <summary>
        /// A plain boolean flag with no side effects when set.
        /// </summary>
        public virtual bool UsePortInSharedMemoryMap
        {
            get { return m_UsePortInSharedMemoryMap; }
            set { m_UsePortInSharedMemoryMap = value; }
        }
        #endregion

        #region IQPairsParams27
        public IIQPairsParams27 IQPairsParams27
        {
            get { return m_IQPairsParams27; }
        }
        #endregion
        
        #region Related to IHardwareFFTParams55
        /// <summary>
        /// Returns the stored Guid array by reference, so callers can change entries in place. The
        /// attribute names the editor used for this property by a string.
        /// </summary>
        [CategoryAttribute("ExternalCombCalibration")]
        [PhysicsTestEditor("ExternalCombCalibratorGuidSetupEditor", false)]
        public virtual Guid[] ExternalCombCalibrationCorrections
        {
            get { return m_ExternalCombCalibrationCorrections; }
            set { m_ExternalCombCalibrationCorrections = value; }
        }
        #endregion

        #endregion

        #endregion

		#region Related to IHardwareFFTParams71
		/// <summary>
		/// Read-only and not virtual. It returns the field typed as an interface that this class
		/// itself implements, and a null field is returned as null.
		/// </summary>
		public IHardwareFFTParams15 HardwareFFTParams15 { get { return m_HardwareFFTParams15; } }
		#endregion


        /// <summary>
        /// Delegates to the static Equals declared below. Inside this class, the two-argument call
        /// binds to that method rather than object.Equals.
        /// </summary>
        public static bool operator ==(HardwareFFTParameters obj1, HardwareFFTParameters obj2)
        {
            return Equals(obj1, obj2);
        }

        /// <summary>
        /// Defined as the negation of ==, so both operators always agree, including on null
        /// operands.
        /// </summary>
        public static bool operator !=(HardwareFFTParameters obj1, HardwareFFTParameters obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The new modifier hides object.Equals(object, object) for calls made through this type.
        /// Because both parameters are typed object, the == null tests inside compare references
        /// and do not call the overloaded operator again, so there is no recursion.
        /// </summary>
        new public static bool Equals(object o, object o2)
        {
            // With both arguments null the result is true. With only the second null, the second
            // is not HardwareFFTParameters, so control falls through to o.Equals(null). With two
            // HardwareFFTParameters, the instance Equals is called with the second argument cast
            // to this type. Any other mix, such as a HardwareFFTParameters against a string, ends
            // in o.Equals(o2).
            if(o == null)
                return o2 == null;
            else if(o is HardwareFFTParameters && o2 is HardwareFFTParameters)
                return ((HardwareFFTParameters)o).Equals((HardwareFFTParameters)o2);
            else 
                return o.Equals(o2);
        }
    }
}
