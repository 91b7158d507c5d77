/*
 * Stores the IQ pairs stream settings as plain properties. Each one reads or writes a single
 * backing field, and they are grouped by the numbered interface they satisfy. Settable properties
 * are virtual, so a subclass can intercept a value. The getter-only properties return the object
 * held for one numbered interface view, and that object cannot be replaced through that member.
 * Category attributes group related settings, such as segmented capture or the RF preselector,
 * when shown in a property grid. Both equality operators pass through one static Equals, which
 * handles null and then leaves the result to the first operand's instance Equals.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using PelraRel.Physics;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics;
using System.ComponentModel;



namespace PelraRel.SAPhysics.IQPairsStream
{
   public partial class IQPairsStreamParameters : PhysicsParameters, IIQPairsStreamParams13, PelraRel.SAPhysics.IQPairs.IIQPairsParams27,
      IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23, IIQPairsParams22, IIQPairsParams21, IIQPairsParams20,
      IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13,
      IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6,
      IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
      IIQPairsStreamParams12, IIQPairsStreamParams11, IIQPairsStreamParams10, IIQPairsStreamParams9, IIQPairsStreamParams8,
      IIQPairsStreamParams7, IIQPairsStreamParams6, IIQPairsStreamParams5, IIQPairsStreamParams4, IIQPairsStreamParams3,
      IIQPairsStreamParams2, IIQPairsStreamParams, IIQPairsStreamParams1, ISerializable
   {
      #region IIQPairsParams4 Members

      /// <summary>
      /// Every setter in this class stores the value exactly as given, with no range check,
      /// clamping or change notification, so any limits on these settings must be enforced by
      /// whatever code reads them.
      /// </summary>
      public virtual bool SetupOnly
      {
         get { return m_SetupOnly; }
         set { m_SetupOnly = value; }
      }

      #endregion

      #region IIQPairsParams5 Members

      /// <summary>
      /// The delay flag is stored on its own, and no other property reads it here, so turning it on
      /// does not set or clear any related timing value.
      /// </summary>
      public virtual bool EnableAuxTriggerDelay
      {
         get { return m_EnableAuxTriggerDelay; }
         set { m_EnableAuxTriggerDelay = value; }
      }
      /// <summary>
      /// The getter-only view properties return the object held in their field for one numbered
      /// interface. They have no setter, so that object cannot be swapped through the property.
      /// </summary>
      public IIQPairsParams5 IQPairsParams5
      {
         get { return m_IQPairsParams5; }
      }

      #endregion

      #region IIQPairs Members

      /// <summary>
      /// The bandwidth type and the two bypass flags below are independent fields, so setting one
      /// leaves the others at their current values.
      /// </summary>
      public virtual ExternalReferenceLockBWType ExternalReferenceLockBWType
      {
         get { return m_ExternalReferenceLockBWType; }
         set { m_ExternalReferenceLockBWType = value; }
      }
      public virtual bool LowBandSwitchBypass
      {
         get { return m_LowBandSwitchBypass; }
         set { m_LowBandSwitchBypass = value; }
      }
      public virtual bool MechanicalAttenuatorBypass
      {
         get { return m_MechanicalAttenuatorBypass; }
         set { m_MechanicalAttenuatorBypass = value; }
      }
     
      /// <summary>
      /// CategoryAttribute only groups CaptureID, CaptureName and DeepCapture under one heading in
      /// a property grid. The three values are still stored separately, and none of them is checked
      /// against the others.
      /// </summary>
      [Category("DeepCapture")]
      public virtual System.Guid CaptureID
      {
         get { return m_CaptureID; }
         set { m_CaptureID = value; }
      }
      [Category("DeepCapture")]
      public virtual string CaptureName
      {
         get { return m_CaptureName; }
         set { m_CaptureName = value; }
      }
      [Category("DeepCapture")]
      public virtual bool DeepCapture
      {
         get { return m_DeepCapture; }
         set { m_DeepCapture = value; }
      }
      /// <summary>
      /// The flag is stored alone, and no sample-rate value in this class is recalculated when it
      /// changes.
      /// </summary>
      public virtual bool ArbitrarySampleRate
      {
         get { return m_ArbitrarySampleRate; }
         set { m_ArbitrarySampleRate = value; }
      }
      public virtual bool RelativeWBBurstTrigger
      {
         get { return m_RelativeWBBurstTrigger; }
         set { m_RelativeWBBurstTrigger = value; }
      }
      /// <summary>
      /// The peak hold time is a double kept apart from the RelativeWBBurstTrigger flag, so it
      /// keeps its last value even while that flag is false.
      /// </summary>
      public virtual double RelativeWBBurstTriggerPeakHoldTime
      {
         get { return m_RelativeWBBurstTriggerPeakHoldTime; }
         set { m_RelativeWBBurstTriggerPeakHoldTime = value; }
      }
      public virtual bool YtfLowNoise
      {
         get { return m_YtfLowNoise; }
         set { m_YtfLowNoise = value; }
      }

      /// <summary>
      /// The mode, the count and the period are three separate fields, so changing the mode does
      /// not reset or derive the count or the period.
      /// </summary>
      public virtual AccumulationModeEnum AccumulationMode
      {
         get { return m_AccumulationMode; }
         set { m_AccumulationMode = value; }
      }
      public virtual int AccumulationCount
      {
         get { return m_AccumulationCount; }
         set { m_AccumulationCount = value; }
      }
      public virtual int AccumulationPeriod
      {
         get { return m_AccumulationPeriod; }
         set { m_AccumulationPeriod = value; }
      }
      /// <summary>
      /// The packing enum is stored as given, and nothing in this class changes any acquisition
      /// length to match a new packing.
      /// </summary>
      public virtual CaptureBitPackingEnum CaptureBitPacking
      {
         get { return m_CaptureBitPacking; }
         set { m_CaptureBitPacking = value; }
      }
      public IIQPairsParams6 IQPairsParams6
      {
         get { return m_IQPairsParams6; }
      }

      /// <summary>
      /// The setter keeps the caller's object reference, so later changes made through that object
      /// show up here, and two parameter objects can share one marshalling object.
      /// </summary>
      public virtual DataMarshallingObject DataMarshallingObject
      {
         get { return m_DataMarshallingObject; }
         set { m_DataMarshallingObject = value; }
      }
      public IIQPairsParams7 IQPairsParams7
      {
         get { return m_IQPairsParams7; }
      }
      /// <summary>
      /// As with the other reference-typed settings, the control object is held by reference and
      /// not copied.
      /// </summary>
      [Category("Hardbop")]
      public virtual FeldsparHardbopControl HardbopControl
      {
         get { return m_HardbopControl; }
         set { m_HardbopControl = value; }
      }
      /// <summary>
      /// The high and low mask values are never compared here, so a low value above the high value
      /// is stored without complaint.
      /// </summary>
      public virtual double GateGlitchMaskHigh
      {
         get { return m_GateGlitchMaskHigh; }
         set { m_GateGlitchMaskHigh = value; }
      }
      public virtual double GateGlitchMaskLow
      {
         get { return m_GateGlitchMaskLow; }
         set { m_GateGlitchMaskLow = value; }
      }
      public IIQPairsParams8 IQPairsParams8
      {
         get { return m_IQPairsParams8; }
      }

      /// <summary>
      /// UseRFPreselector and the RFPresel_ settings below are separate fields, so the band lock,
      /// calibration path and frequencies keep their values while the preselector is switched off.
      /// </summary>
      [Category("RF Preselector")]
      public virtual bool UseRFPreselector
      {
         get { return m_UseRFPreselector; }
         set { m_UseRFPreselector = value; }
      }
      [Category("RF Preselector")]
      public virtual RFPresel_BandLockEnum RFPresel_BandLock
      {
         get { return m_RFPresel_BandLock; }
         set { m_RFPresel_BandLock = value; }
      }
      [Category("RF Preselector")]
      public virtual RFPresel_CalPathEnum RFPresel_CalPath
      {
         get { return m_RFPresel_CalPath; }
         set { m_RFPresel_CalPath = value; }
      }
      /// <summary>
      /// The filter tuning frequency and the DDS frequency are independent doubles, and neither one
      /// is derived from the other in this class.
      /// </summary>
      [Category("RF Preselector")]
      public virtual double RFPresel_FilterTuningFrequency
      {
         get { return m_RFPresel_FilterTuningFrequency; }
         set { m_RFPresel_FilterTuningFrequency = value; }
      }
      [Category("RF Preselector")]
      public virtual double RFPresel_DDSFrequency
      {
         get { return m_RFPresel_DDSFrequency; }
       set { m_RFPresel_DDSFrequency = value; }
      }
      public  IIQPairsParams9 IQPairsParams9
      {
         get { return m_IQPairsParams9; }
      }
      /// <summary>
      /// The mixer setup is held by reference, so changes made to the object after assignment show
      /// up through this property.
      /// </summary>
      [Category("ExternalMixing")]
      public virtual MixerSetup MixerSetup
      {
         get { return m_MixerSetup; }
         set { m_MixerSetup = value; }
      }

      public IIQPairsParams10 IQPairsParams10
      {
         get { return m_IQPairsParams10; }
      }
      /// <summary>
      /// The switch-box flag does not gate the input switch or the preamp settings here, and all
      /// three keep their own values.
      /// </summary>
      [Category("ExternalSwitchBox")]
      public virtual bool UseExternalSwitchBox
      {
         get { return m_UseExternalSwitchBox; }
         set { m_UseExternalSwitchBox = value; }
      }
      [Category("ExternalSwitchBox")]
      public virtual ExternalSignalInput ExternalRxInSwitch
      {
         get { return m_ExternalRxInSwitch; }
         set { m_ExternalRxInSwitch = value; }
      }
      [Category("ExternalSwitchBox")]
      public virtual bool ExternalRxPreampOn
      {
         get { return m_ExternalRxPreampOn; }
         set { m_ExternalRxPreampOn = value; }
      }
      public IIQPairsParams11 IQPairsParams11
      {
         get { return m_IQPairsParams11; }
      }
      /// <summary>
      /// The array is returned and stored by reference with no copy, so editing its elements
      /// through the getter changes the stored setting. A null array is stored as null.
      /// </summary>
      [Category("ExternalAmpCor")]
      public virtual string[] ExtAmpCorIDs
      {
         get { return m_ExtAmpCorIDs; }
         set { m_ExtAmpCorIDs = value; }
      }
      public virtual bool ExtendIfFlatness
      {
         get { return m_ExtendIfFlatness; }
         set { m_ExtendIfFlatness = value; }
      }
      /// <summary>
      /// The stream view sits among the IIQPairs members but, like the other views, it only returns
      /// its stored field.
      /// </summary>
      public IIQPairsStreamParams IQPairsStreamParams
      {
         get { return m_IQPairsStreamParams; }
      }

      public IIQPairsParams12 IQPairsParams12
      {
         get { return m_IQPairsParams12; }
      }
      /// <summary>
      /// The sync configuration object is held by reference, like the other settings objects in
      /// this class.
      /// </summary>
      public virtual SyncConfig SyncRoute
      {
         get { return m_SyncRoute; }
         set { m_SyncRoute = value; }
      }

      #endregion
      #region IIQPairsParams13 Members
      public IIQPairsParams13 IQPairsParams13
      {
         get { return m_IQPairsParams13; }
      }
      /// <summary>
      /// The trigger setup is a reference, so two parameter objects given the same instance share
      /// its state.
      /// </summary>
      public virtual FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
      {
         get { return m_FrequencyMaskTriggerSetup; }
         set { m_FrequencyMaskTriggerSetup = value; }
      }

      #endregion

      #region IIQPairsParams14 Members

      public IIQPairsParams14 IQPairsParams14
      {
         get { return m_IQPairsParams14; }
      }
      /// <summary>
      /// The preamp gain and the electronic attenuation are stored independently, and nothing here
      /// works out a net gain from them.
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
      /// The auto-gain flag and the AutoFeGain value are separate fields, so AutoFeGain keeps
      /// whatever was last written whether or not the mode is on.
      /// </summary>
      public virtual bool AutoFeGainMode
      {
         get { return m_AutoFeGainMode; }
         set { m_AutoFeGainMode = value; }
      }
      public virtual double AutoFeGain
      {
         get { return m_AutoFeGain; }
         set { m_AutoFeGain= value; }
      }

      #endregion

      #region IIQPairsParams15 Members

      public IIQPairsParams15 IQPairsParams15
      {
         get { return m_IQPairsParams15; }
      }
      [Category("ExternalSwitchBox")]
      public virtual ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
      {
         get { return m_ExternalRxPreampLevel; }
         set { m_ExternalRxPreampLevel = value; }
      }
      /// <summary>
      /// The custom user port flag does not gate IOBCustomOutput here, and the output value is an
      /// int stored without range checking.
      /// </summary>
      [Category("RF Presel IOB")]
      public virtual bool CustomUserPortEnabled
      {
         get { return m_CustomUserPortEnabled; }
         set { m_CustomUserPortEnabled = value; }
      }
      [Category("RF Presel IOB")]
      public virtual int IOBCustomOutput
      {
         get { return m_IOBCustomOutput; }
         set { m_IOBCustomOutput = value; }
      }
      [Category("RF Presel IOB")]
      public virtual bool DiagnosticMode
      {
         get { return m_DiagnosticMode; }
         set { m_DiagnosticMode = value; }
      }
      /// <summary>
      /// The two transceiver modes share one enum type but are separate fields, so setting one
      /// never changes the other.
      /// </summary>
      [Category("RF Presel IOB")]
      public virtual LISNTransceiverMode Transceiver1Mode
      {
         get { return m_Transceiver1Mode; }
         set { m_Transceiver1Mode = value; }
      }
      [Category("RF Presel IOB")]
      public virtual LISNTransceiverMode Transceiver2Mode
      {
         get { return m_Transceiver2Mode; }
         set { m_Transceiver2Mode = value; }
      }
      /// <summary>
      /// The user port directions for ports 1 and 2 are independent, in the same way as the
      /// transceiver modes.
      /// </summary>
      [Category("RF Presel IOB")]
      public virtual LISNUserPortDirection UserPort1Direction
      {
         get { return m_UserPort1Direction; }
         set { m_UserPort1Direction = value; }
      }
      [Category("RF Presel IOB")]
      public virtual LISNUserPortDirection UserPort2Direction
      {
         get { return m_UserPort2Direction; }
         set { m_UserPort2Direction = value; }
      }
      [Category("RF Presel IOB")]
      public virtual LISNType LISNType
      {
         get { return m_LISNType; }
         set { m_LISNType = value; }
      }
      [Category("RF Presel IOB")]
      public virtual UserPortLine UserPortLine
      {
         get { return m_UserPortLine; }
         set { m_UserPortLine = value; }
      }
      [Category("RF Presel IOB")]
      public virtual LISNPEarth ProtectiveEarthMode
      {
         get { return m_ProtectiveEarthMode; }
         set { m_ProtectiveEarthMode = value; }
      }
      [Category("RF Presel IOB")]
      public virtual bool HighPassFilterMode
      {
         get { return m_HighPassFilterMode; }
         set { m_HighPassFilterMode = value; }
      }
      /// <summary>
      /// The property is typed as an interface, so any implementation can be assigned, and it is
      /// kept by reference.
      /// </summary>
      [Category("Front End Ranging")]
      public virtual IFrontEndSetup FrontEndSetup
      {
         get { return m_FrontEndSetup; }
         set { m_FrontEndSetup = value; }
      }
      #endregion
      #region IIQPairsParams16 Implementation
      public virtual SignalPathOptimizationMode  SignalPathOptimization
      {
         get { return m_SignalPathOptimization; }
         set { m_SignalPathOptimization = value; }
      }
      public IIQPairsParams16 IQPairsParams16
      {
         get { return m_IQPairsParams16; }
      }
      /// <summary>
      /// Trigger outputs 3 and 4 each have their own type and polarity fields, and all four values
      /// are set independently.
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
       /// <summary>
       /// The module list is an int array passed by reference in both directions, so the caller and
       /// this object share the same elements.
       /// </summary>
       public virtual int[] SyncRouteConnectedModules
       {
           get { return m_SyncRouteConnectedModules; }
           set { m_SyncRouteConnectedModules = value; }
       }
      #endregion

        #region IIQPairsParams17 Members

        public IIQPairsParams17 IQPairsParams17
        {
            get { return m_IQPairsParams17; }
        }

        /// <summary>
        /// The criterion and the two durations are stored separately, and this class does not check
        /// which durations a given criterion uses.
        /// </summary>
        public virtual TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
        {
            get { return m_TriggerTimeQualificationCriterion; }
            set { m_TriggerTimeQualificationCriterion = value; }
        }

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

        #region IIQPairsParams18 Members
        public IIQPairsParams18 IQPairsParams18
        {
            get { return m_IQPairsParams18; }
        }

        public virtual ChannelFilterTapMode ChannelFilterMode
        {
            get { return m_ChannelFilterMode; }
            set { m_ChannelFilterMode = value; }
        }
        /// <summary>
        /// The gain offset is an int, so any fractional offset would have to be rounded by the
        /// caller before it is stored.
        /// </summary>
        public virtual int IFGainOffset
        {
            get { return m_IFGainOffset; }
            set { m_IFGainOffset = value; }
        }
        #endregion

        #region IIQPairsParams19 Members
        /// <summary>
        /// The output index is stored as given, and no range of valid indices is enforced here.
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
        public IIQPairsParams19 IQPairsParams19
        {
            get { return m_IQPairsParams19; }
        }
        #endregion

        #region IIQPairsParams20 Members
        public IIQPairsParams20 IQPairsParams20
        {
            get { return m_IQPairsParams20; }
        }

        /// <summary>
        /// The segmented capture flag does not gate the segment settings below, which keep their
        /// values while the flag is false.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual bool SegmentedCapture
        {
            get { return m_SegmentedCapture; }
            set { m_SegmentedCapture = value; }
        }

        [Category("Segmented Capture")]
        public virtual int SegmentCount
        {
            get { return m_SegmentCount; }
            set { m_SegmentCount = value; }
        }

        /// <summary>
        /// The pre-trigger time and SegmentPreTriggerPoints are separate fields, so setting the
        /// time does not recalculate the point count, and setting the count does not recalculate
        /// the time.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentPreTrigger
        {
            get { return m_SegmentPreTrigger; }
            set { m_SegmentPreTrigger = value; }
        }

        [Category("Segmented Capture")]
        public virtual int SegmentPreTriggerPoints
        {
            get { return m_SegmentPreTriggerPoints; }
            set { m_SegmentPreTriggerPoints = value; }
        }

        [Category("Segmented Capture")]
        public virtual double SegmentPostTrigger
        {
            get { return m_SegmentPostTrigger; }
            set { m_SegmentPostTrigger = value; }
        }

        /// <summary>
        /// The post-trigger point count is independent of SegmentPostTrigger, in the same way as
        /// the pre-trigger pair.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual int SegmentPostTriggerPoints
        {
            get { return m_SegmentPostTriggerPoints; }
            set { m_SegmentPostTriggerPoints = value; }
        }

        [Category("Segmented Capture")]
        public virtual bool FixedSegmentLength
        {
            get { return m_FixedSegmentLength; }
            set { m_FixedSegmentLength = value; }
        }

        [Category("Segmented Capture")]
        public virtual bool FastSegmentRearm
        {
            get { return m_FastSegmentRearm; }
            set { m_FastSegmentRearm = value; }
        }

        /// <summary>
        /// The segment trigger source, level, slope and hysteresis are four separate fields with no
        /// cross-checking in this class.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual TriggerSource SegmentTrigger
        {
            get { return m_SegmentTrigger; }
            set { m_SegmentTrigger = value; }
        }

        [Category("Segmented Capture")]
        public virtual double SegmentTriggerLevel
        {
            get { return m_SegmentTriggerLevel; }
            set { m_SegmentTriggerLevel = value; }
        }

        [Category("Segmented Capture")]
        public virtual TriggerSlope SegmentTriggerSlope
        {
            get { return m_SegmentTriggerSlope; }
            set { m_SegmentTriggerSlope = value; }
        }
        /// <summary>
        /// The SegmentLength time and SegmentLengthPoints are not kept in step here. For example,
        /// setting SegmentLength to 0.001 leaves SegmentLengthPoints at its previous value.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentLength
        {
            get { return m_SegmentLength; }
            set { m_SegmentLength = value; }
        }

        [Category("Segmented Capture")]
        public virtual int SegmentLengthPoints
        {
            get { return m_SegmentLengthPoints; }
            set { m_SegmentLengthPoints = value; }
        }

        #endregion

        #region IIQPairsParams21 Members

      /// <summary>
      /// The second input attenuation is stored as a double with no limits applied.
      /// </summary>
      public virtual double SecondInputAttenuation
      {
         get { return m_SecondInputAttenuation; }
         set { m_SecondInputAttenuation = value; }
      }
        public virtual ImageProtectMode ImageProtect
        {
            get { return m_ImageProtect; }
            set { m_ImageProtect = value; }
        }
        public IIQPairsParams21 IQPairsParams21
        {
            get { return m_IQPairsParams21; }
        }
        /// <summary>
        /// SyncRouteGroup is stored separately from SyncRoute and SyncRouteConnectedModules, so
        /// each one must be set on its own.
        /// </summary>
        public virtual SyncRouteGroup SyncRouteGroup
        {
            get { return m_SyncRouteGroup; }
            set { m_SyncRouteGroup = value; }
        }


        #endregion

        #region IIQPairsParams22 Members

        public IIQPairsStreamParams2 IQPairsStreamParams2
        {
            get { return m_IQPairsStreamParams2; }
        }

        #endregion

        #region IIQPairsParams23 Members

        public IIQPairsParams22 IQPairsParams22
        {
            get { return m_IQPairsParams22; }
        }

        /// <summary>
        /// The image shift type and ImageShiftCustom are separate fields, so choosing a shift type
        /// does not set or clear the custom value.
        /// </summary>
        [Category("ImageProtection")]
        public virtual ImageShiftFrequency ImageShiftType
        {
            get { return m_ImageShiftType; }
            set { m_ImageShiftType = value; }
        }

        public IIQPairsParams23 IQPairsParams23
        {
            get { return m_IQPairsParams23; }
        }

        #endregion

        #region IIQPairsParams24 Members

        public virtual bool LoDithering
        {
            get { return m_LoDithering; }
            set { m_LoDithering = value; }
        }

        #endregion

        #region IIQPairsParams25 Members

        /// <summary>
        /// The custom shift value is kept whatever ImageShiftType holds.
        /// </summary>
        [Category("ImageProtection")]
        public virtual double ImageShiftCustom
        {
            get { return m_ImageShiftCustom; }
            set { m_ImageShiftCustom = value; }
        }

        public IIQPairsParams24 IQPairsParams24
        {
            get { return m_IQPairsParams24; }
        }

        #endregion

        #region IIQPairsParams26 Members

        /// <summary>
        /// The timeout is a double stored as given, and this class places no rule on its relation
        /// to segment length or count.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentTimeout
        {
            get { return m_SegmentTimeout; }
            set { m_SegmentTimeout = value; }
        }

        public IIQPairsParams25 IQPairsParams25
        {
            get { return m_IQPairsParams25; }
        }

        #endregion

        #region IIQPairsParams27 Members

        /// <summary>
        /// The filter selection is an enum stored unchanged, and no filter is built here.
        /// </summary>
        public virtual SoftwareFirFilterType SoftwareFilterSelect
        {
            get { return m_SoftwareFilterSelect; }
            set { m_SoftwareFilterSelect = value; }
        }

        public IIQPairsParams26 IQPairsParams26
        {
            get { return m_IQPairsParams26; }
        }

        #endregion

        #region IIQPairsParams28 Members

        /// <summary>
        /// The path selection is a plain enum field with no side effects on the other input
        /// settings.
        /// </summary>
        public virtual TRPortPathSelection TRPortPathSelect
        {
            get { return m_TRPortPathSelect; }
            set { m_TRPortPathSelect = value; }
        }

        #endregion

        #region IIQPairsParams29 Members

        public virtual bool DodgeSpurs
        {
            get { return m_DodgeSpurs; }
            set { m_DodgeSpurs = value; }
        }

        /// <summary>
        /// The hysteresis is independent of SegmentTriggerLevel and SegmentTriggerSlope, so none of
        /// the three are checked against one another.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentTriggerHysteresis
        {
            get { return m_SegmentTriggerHysteresis; }
            set { m_SegmentTriggerHysteresis = value; }
        }

        #endregion

        #region IIQPairsParams30 Members

        public IIQPairsParams27 IQPairsParams27
        {
            get { return m_IQPairsParams27; }
        }

        /// <summary>
        /// The filter selection is stored apart from UseRFPreselector and RFPresel_BandLock.
        /// </summary>
        [Category("RF Preselector")]
        public virtual RFPresel_Filter_Selection RFPresel_Filter_Selection
        {
            get { return m_RFPresel_Filter_Selection; }
            set { m_RFPresel_Filter_Selection = value; }
        }

        #endregion

        #region IIQPairsParams31 Members
        public IIQPairsStreamParams10 IQPairsStreamParams10
        {
            get { return m_IQPairsStreamParams10; }
        }

        #endregion

        #region IIQPairsParams32 Members
        /// <summary>
        /// A long allows point counts above int.MaxValue (2,147,483,647), which an int point count
        /// could not hold.
        /// </summary>
        public virtual long AcquisitionPoints64
        {
            get { return m_AcquisitionPoints64; }
            set { m_AcquisitionPoints64 = value; }
        }

        #endregion

        #region IIQPairsParams33 Members

        /// <summary>
        /// The shared memory map flag is a plain stored bool.
        /// </summary>
        public virtual bool UsePortInSharedMemoryMap
        {
            get { return m_UsePortInSharedMemoryMap; }
            set { m_UsePortInSharedMemoryMap = value; }
        }

        #endregion

        #region IIQPairsParams34 Members
        /// <summary>
        /// The Guid array is held by reference without copying, so editing its elements through the
        /// getter changes the stored corrections.
        /// </summary>
        [Category("ExternalCombCalibration")]
        [PhysicsTestEditor("ExternalCombCalibratorGuidSetupEditor", false)]
        public virtual Guid[] ExternalCombCalibrationCorrections
        {
            get { return m_ExternalCombCalibrationCorrections; }
            set { m_ExternalCombCalibrationCorrections = value; }
        }

        #endregion
        #region IIQPairsStreamParams4

        /// <summary>
        /// Each of these stream views returns the object held in its field, and none has a setter.
        /// </summary>
        public IIQPairsStreamParams3 IQPairsStreamParams3
        {
            get { return m_IQPairsStreamParams3; }
        }

        #endregion

        #region IIQPairsStreamParams5

        public IIQPairsStreamParams4 IQPairsStreamParams4
        {
            get { return m_IQPairsStreamParams4; }
        }

        #endregion

        #region IIQPairsStreamParams6

        public IIQPairsStreamParams5 IQPairsStreamParams5
        {
            get { return m_IQPairsStreamParams5; }
        }

        #endregion

        #region IIQPairsStreamParams7

        public IIQPairsStreamParams6 IQPairsStreamParams6
        {
            get { return m_IQPairsStreamParams6; }
        }

        #endregion

        #region IIQPairsStreamParams8

        public IIQPairsStreamParams7 IQPairsStreamParams7
        {
            get { return m_IQPairsStreamParams7; }
        }

        #endregion

        #region IIQPairsStreamParams9

        public IIQPairsStreamParams8 IQPairsStreamParams8
        {
            get { return m_IQPairsStreamParams8; }
        }

        #endregion

        #region IIQPairsStreamParams10

        public IIQPairsStreamParams9 IQPairsStreamParams9
        {
            get { return m_IQPairsStreamParams9; }
        }

        #endregion

        #region IIQPairsStreamParams11

        /// <summary>
        /// The view for interface 11 follows the same getter-only pattern as the other views.
        /// </summary>
        public IIQPairsStreamParams11 IQPairsStreamParams11
        {
            get { return m_IQPairsStreamParams11; }
        }

        #endregion

        #region IIQPairsStreamParams12

        public IIQPairsStreamParams12 IQPairsStreamParams12
        {
            get { return m_IQPairsStreamParams12; }
        }

        #endregion

        #region IIQPairsStreamParams13

        public IIQPairsStreamParams13 IQPairsStreamParams13
        {
            get { return m_IQPairsStreamParams13; }
        }

        #endregion

      #region Operator Equals
      /// <summary>
      /// Equals here binds to this class's static Equals(object, object), which hides the inherited
      /// static method with the same signature. For example, a == b with both null ends up in that
      /// method and returns true.
      /// </summary>
      public static bool operator ==(IQPairsStreamParameters obj1, IQPairsStreamParameters obj2)
      {
         return Equals(obj1, obj2);
      }
      /// <summary>
      /// Negating == keeps the two operators consistent for every input, including null operands.
      /// </summary>
      public static bool operator !=(IQPairsStreamParameters obj1, IQPairsStreamParameters obj2)
      {
         return !(obj1 == obj2);
      }
      public static bool Equals(object o, object o2)
      {
         // o is typed object, so this comparison uses reference equality and not the overloaded
         // operator, which prevents a recursive call back into operator ==. With both operands
         // null the result is true, and with only o null it is false.
         if (o == null)
            return o2 == null;
         // The is tests also accept derived types. o2 stays typed object, which selects the Equals(object)
         // overload, so the instance comparison of the two settings objects decides the result.
         if ((o is IQPairsStreamParameters) && (o2 is IQPairsStreamParameters))
            return ((IQPairsStreamParameters)o).Equals(o2);
         // This line is reached when o is not null and at least one operand fails the type test.
         // For example, comparing a parameters object with null fails the is test, so the result
         // is whatever o.Equals(null) returns.
         return o.Equals(o2);
      }
      #endregion
   }
}
