/*
 * Holds the acquisition settings for EMC time-domain measurements as plain get/set properties,
 * each stored in a single m_ field, so one object can serve as each of the IIQPairsParams and
 * IEMCTimeDomainParams versions its class declaration lists. As written here, a setter stores its
 * incoming value unchanged: it does no range check, raises no notification and does not copy
 * arrays. Because no setter touches another field, the order of assignments does not matter and
 * the last write to a property wins. Read-only properties named after interface versions return
 * the matching m_ fields, so callers can hold a settings view typed as one interface version. The
 * == and != operators go through a static Equals that settles null operands before it calls the
 * instance Equals.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.EMCTimeDomain;
using System.IO.IsolatedStorage;
using System.Security;

namespace PelraRel.SAPhysics.EMCTimeDomain
{
    public partial class EMCTimeDomainParameters : PhysicsParameters, 
            IEMCTimeDomainParams9,
            IIQPairsParams27,
            IIQPairsParams26,
            IIQPairsParams25,
            IIQPairsParams24,
            IIQPairsParams23,
            IIQPairsParams22,
            IIQPairsParams21,
            IIQPairsParams20,
            IIQPairsParams19,
            IIQPairsParams18,
            IIQPairsParams17,
            IIQPairsParams16,
            IIQPairsParams15,
            IIQPairsParams14,
            IIQPairsParams13,
            IIQPairsParams12,
            IIQPairsParams11,
            IIQPairsParams10,
            IIQPairsParams9,
            IIQPairsParams8,
            IIQPairsParams7,
            IIQPairsParams6,
            IIQPairsParams5,
            IIQPairsParams4,
            IIQPairsParams3,
            IIQPairsParams2,
            IIQPairsParams1,
            IIQPairsParams,
            IEMCTimeDomainParams4,
            IEMCTimeDomainParams1,
            System.Runtime.Serialization.ISerializable
    {
       

        #region field List
        #endregion
        #region Field Access
        #region IEMCTimeDomainParams Implementation
        /// <summary>
        /// The getter and setter pass the array reference straight through. The caller's array is
        /// kept, not copied, so changing its elements after assignment, or changing the array the
        /// getter returns, changes the stored taps. Null and zero-length arrays are stored as
        /// given. The property is virtual, so a derived class may replace both accessors.
        /// </summary>
        public virtual double[] ChannelFilterTaps
        {
            get
            {
                // Returns the same array instance on every call, so two readers share one buffer.
                return m_ChannelFilterTaps;
            }
            set
            {
                // No null or length check, so ChannelFilterMode and the tap count can disagree.
                // Any such rule has to live in code that reads m_ChannelFilterTaps.
                m_ChannelFilterTaps = value;
            }

        }
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams4 Implementation

        /// <summary>
        /// Plain flag with no side effects. Setting it changes only m_ForceFrameTrigSync, and it
        /// has an effect only where other code reads that field.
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
        #endregion
        #endregion
        #region field List
        #endregion
        #region Field Access
        #region IIQPairsParams4 Implementation

        /// <summary>
        /// Read-only, with no setter, so only code inside the class can change m_IQPairsParams4.
        /// The getter returns whatever the field holds, null included, without building a new
        /// object.
        /// </summary>
        public IIQPairsParams4 IQPairsParams4
        {
            get
            {
                return m_IQPairsParams4;
            }
        }
       
        #endregion
        #region IIQPairsParams4 Implementation

        /// <summary>
        /// Guid is a value type, so the getter returns a copy and callers cannot change the stored
        /// handle through it. Guid.Empty is accepted like any other value.
        /// </summary>
        public virtual System.Guid ResourceHandle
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams3 Implementation

        /// <summary>
        /// The Category attribute only groups this property under Aux IF Out in property-grid style
        /// editors and changes no behaviour. The setter does no range check, so an integer cast to
        /// the enum that matches no named member is stored as is.
        /// </summary>
        [System.ComponentModel.Category("Aux IF Out")]
        public virtual PelraRel.Physics.AuxIFOutType AuxIFOutType
        {
            get
            {
                return m_AuxIFOutType;
            }
            set
            {
                m_AuxIFOutType = value;
            }

        }
        #endregion
        #region IIQPairsParams3 Implementation

        /// <summary>
        /// Stored as a raw double with no check, so negative, zero, NaN or infinite values are
        /// kept. Any frequency limit must be applied by code that reads m_ArbIFOutFreq. It shares
        /// the Aux IF Out category with AuxIFOutType, but neither setter looks at the other.
        /// </summary>
        [System.ComponentModel.Category("Aux IF Out")]
        public virtual double ArbIFOutFreq
        {
            get
            {
                return m_ArbIFOutFreq;
            }
            set
            {
                m_ArbIFOutFreq = value;
            }

        }
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams3 Implementation

        /// <summary>
        /// Boolean stored without side effects. Setting it does not start or stop anything here; it
        /// only records the choice for later readers.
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams3 Implementation

        /// <summary>
        /// Flag stored on its own. No delay value is kept beside it in this class, so enabling it
        /// changes only m_EnableAuxTriggerDelay.
        /// </summary>
        public virtual bool EnableAuxTriggerDelay
        {
            get
            {
                return m_EnableAuxTriggerDelay;
            }
            set
            {
                m_EnableAuxTriggerDelay = value;
            }

        }
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams5 Implementation


        /// <summary>
        /// Get-only view typed as IIQPairsParams5. It returns the m_IQPairsParams5 reference
        /// unchanged, and outside code cannot replace it because there is no setter.
        /// </summary>
        public IIQPairsParams5 IQPairsParams5
        {
            get
            {
                return m_IQPairsParams5;
            }
        }
       #endregion
        #region IIQPairsParams5 Implementation

        /// <summary>
        /// Enum value stored without validation. As with other enum setters in this class, an
        /// out-of-range cast value is kept and returned unchanged.
        /// </summary>
        public virtual PelraRel.Physics.ExternalReferenceLockBWType ExternalReferenceLockBWType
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams6 Implementation

        /// <summary>
        /// Independent bool. Nothing here links it to MechanicalAttenuatorBypass, so both can be
        /// true at once.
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
        #endregion
        #region IIQPairsParams6 Implementation

        /// <summary>
        /// Stored on its own. Its getter and setter are virtual, so a derived class could add
        /// behaviour that this base does not have.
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
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams7 Implementation

        /// <summary>
        /// Three properties share the DeepCapture category, so an editor lists CaptureID,
        /// CaptureName and DeepCapture together. Nothing here ties their values to each other:
        /// setting DeepCapture neither clears nor fills the ID or the name.
        /// </summary>
        [System.ComponentModel.Category("DeepCapture")]
        public virtual System.Guid CaptureID
        {
            get
            {
                // Guid is returned by value, so a caller's copy can't drift from m_CaptureID.
                return m_CaptureID;
            }
            set
            {
                m_CaptureID = value;
            }

        }
        #endregion
        #region IIQPairsParams7 Implementation

        /// <summary>
        /// Null and empty strings are both accepted. Because .NET strings are immutable, the stored
        /// reference cannot be altered through the caller's variable after assignment.
        /// </summary>
        [System.ComponentModel.Category("DeepCapture")]
        public virtual string CaptureName
        {
            get
            {
                return m_CaptureName;
            }
            set
            {
                m_CaptureName = value;
            }

        }

        #endregion
        #region IIQPairsParams7 Implementation

        /// <summary>
        /// Setting this flag does not check that CaptureID or CaptureName has been given a value.
        /// For example, DeepCapture true with Guid.Empty and a null name is stored as is.
        /// </summary>
        [System.ComponentModel.Category("DeepCapture")]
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
        #endregion
        #endregion
        #region field List


        #endregion
        #region Field Access
        #region IIQPairsParams8 Implementation

        /// <summary>
        /// Flag stored alone. No sample-rate value is checked or adjusted when it changes.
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
        #region IIQPairsParams8 Implementation

        /// <summary>
        /// Stored independently of RelativeWBBurstTriggerPeakHoldTime. Turning the flag off keeps
        /// the hold time that was last set.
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
        #endregion
        #region IIQPairsParams8 Implementation

        /// <summary>
        /// A hold time set while RelativeWBBurstTrigger is false is kept and read back unchanged.
        /// Negative or NaN values are stored too, since the setter has no check.
        /// </summary>
        public virtual double RelativeWBBurstTriggerPeakHoldTime
        {
            get
            {
                return m_RelativeWBBurstTriggerPeakHoldTime;
            }
            set
            {
                m_RelativeWBBurstTriggerPeakHoldTime = value;
            }

        }
        #endregion
        #region IIQPairsParams8 Implementation

        /// <summary>
        /// Plain bool with no side effects.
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
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams9 Implementation

        /// <summary>
        /// Enum stored without range check. It does not reset AccumulationCount or
        /// AccumulationPeriod when it changes.
        /// </summary>
        public virtual PelraRel.Physics.AccumulationModeEnum AccumulationMode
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
        #endregion
        #region IIQPairsParams9 Implementation

        /// <summary>
        /// There is no check against zero or negative values. For example, setting -1 stores -1 and
        /// the getter returns -1. A reader that divides by or loops on this count must guard
        /// against those values itself.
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
        #endregion
        #region IIQPairsParams9 Implementation

        /// <summary>
        /// Int stored as given. Nothing here relates it to AccumulationCount, so a period of 0 with
        /// a count of 10 is kept as is.
        /// </summary>
        public virtual int AccumulationPeriod
        {
            get
            {
                return m_AccumulationPeriod;
            }
            set
            {
                m_AccumulationPeriod = value;
            }

        }
        #endregion
        #region IIQPairsParams11 Implementation

        /// <summary>
        /// Enum setter with no validation. The choice is only recorded here and has effect wherever
        /// m_CaptureBitPacking is read.
        /// </summary>
        public virtual PelraRel.Physics.CaptureBitPackingEnum CaptureBitPacking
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
        #endregion
        #endregion
        #region field List


        #endregion
        #region Field Access
        #region IIQPairsParams6 Implementation

        /// <summary>
        /// Read-only accessor for m_IQPairsParams6. It returns the stored reference itself, so
        /// callers see later changes the class makes to that object.
        /// </summary>
        public IIQPairsParams6 IQPairsParams6
        {
            get
            {
                return m_IQPairsParams6;
            }
        }
        #endregion
        #region IIQPairsParams6 Implementation

        /// <summary>
        /// Reference-typed value shared with the caller. Changes made through the caller's
        /// reference after assignment show up through this property. Null is accepted.
        /// </summary>
        public virtual DataMarshallingObject DataMarshallingObject
        {
            get
            {
                return m_DataMarshallingObject;
            }
            set
            {
                m_DataMarshallingObject = value;
            }

        }
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams7 Implementation

        /// <summary>
        /// Get-only view typed as IIQPairsParams7, returning m_IQPairsParams7 unchanged.
        /// </summary>
        public IIQPairsParams7 IQPairsParams7
        {
            get
            {
                return m_IQPairsParams7;
            }
        }
       #endregion
        #region IIQPairsParams7 Implementation
        /// <summary>
        /// Grouped under the Hardbop category in editors. The setter stores the value exactly as
        /// passed, with no check.
        /// </summary>
        [System.ComponentModel.Category("Hardbop")]
        public virtual PelraRel.SAPhysics.IQPairs.FeldsparHardbopControl HardbopControl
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams8 Implementation

        /// <summary>
        /// Paired with GateGlitchMaskLow, but no check keeps High at or above Low. For example,
        /// High 1.0 and Low 2.0 are both accepted and stored.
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams8 Implementation

        /// <summary>
        /// Stored without comparison to GateGlitchMaskHigh. Code that uses the pair must handle a
        /// reversed or equal range itself.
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams8 Implementation

        /// <summary>
        /// Read-only, so the m_IQPairsParams8 reference can be replaced only from inside the class.
        /// </summary>
        public IIQPairsParams8 IQPairsParams8
        {
            get
            {
                return m_IQPairsParams8;
            }
        }
       #endregion
        #region IIQPairsParams9 Implementation

        /// <summary>
        /// First of the RF Preselector category group. Clearing this flag leaves the band lock,
        /// calibration path and frequency settings below untouched, so they return to their old
        /// values if it is set again.
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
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
        #endregion
        #region IIQPairsParams9 Implementation

        /// <summary>
        /// Enum stored with no range check, independent of UseRFPreselector.
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public virtual PelraRel.Physics.RFPresel_BandLockEnum RFPresel_BandLock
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
        #endregion
        #region IIQPairsParams9 Implementation

        /// <summary>
        /// Calibration path enum, stored as given. An undefined cast value is not rejected.
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public virtual PelraRel.Physics.RFPresel_CalPathEnum RFPresel_CalPath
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
        #endregion
        #region IIQPairsParams9 Implementation

        /// <summary>
        /// Raw double with no limit check, so NaN, infinity or negative values are kept. It is not
        /// derived from or synchronised with RFPresel_DDSFrequency.
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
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
        #endregion
        #region IIQPairsParams9 Implementation

        /// <summary>
        /// Stored on its own. Setting it does not recompute RFPresel_FilterTuningFrequency, so the
        /// two frequencies can be inconsistent unless callers keep them aligned.
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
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
        #endregion
        #endregion
        #region field List


        #endregion
        #region Field Access
        #region IIQPairsParams9 Implementation

        /// <summary>
        /// Get-only view returning m_IQPairsParams9.
        /// </summary>
        public IIQPairsParams9 IQPairsParams9
        {
            get
            {
                return m_IQPairsParams9;
            }
        }
       #endregion
        #region IIQPairsParams9 Implementation
        /// <summary>
        /// MixerSetup reference is stored, not copied. Under the ExternalMixing category, editing
        /// the assigned object afterwards changes what this property returns.
        /// </summary>
        [System.ComponentModel.Category("ExternalMixing")]
        public virtual MixerSetup MixerSetup
        {
            get
            {
                return m_MixerSetup;
            }
            set
            {
                m_MixerSetup = value;
            }

        }
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams10 Implementation

        /// <summary>
        /// Read-only accessor for m_IQPairsParams10.
        /// </summary>
        public IIQPairsParams10 IQPairsParams10
        {
            get
            {
                return m_IQPairsParams10;
            }
        }
       #endregion
        #region IIQPairsParams10 Implementation

        /// <summary>
        /// Switch-box enable flag. Clearing it keeps ExternalRxInSwitch, ExternalRxPreampOn and
        /// ExternalRxPreampLevel as they were.
        /// </summary>
        [System.ComponentModel.Category("ExternalSwitchBox")]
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
        #endregion
        #region IIQPairsParams10 Implementation

        /// <summary>
        /// Input selection stored without validation, in the ExternalSwitchBox category with the
        /// enable flag.
        /// </summary>
        [System.ComponentModel.Category("ExternalSwitchBox")]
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
        #endregion
        #region IIQPairsParams10 Implementation

        /// <summary>
        /// Preamp on/off is stored separately from ExternalRxPreampLevel. Turning it off does not
        /// reset the level.
        /// </summary>
        [System.ComponentModel.Category("ExternalSwitchBox")]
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams11 Implementation

        /// <summary>
        /// Get-only view returning m_IQPairsParams11.
        /// </summary>
        public IIQPairsParams11 IQPairsParams11
        {
            get
            {
                return m_IQPairsParams11;
            }
        }
       #endregion
        #region IIQPairsParams11 Implementation
        /// <summary>
        /// The caller's array is kept by reference, so editing its entries after assignment changes
        /// the stored IDs. Null arrays, null elements and duplicate IDs are all accepted.
        /// </summary>
        [System.ComponentModel.Category("ExternalAmpCor")]
        public virtual string[] ExtAmpCorIDs
        {
            get
            {
                return m_ExtAmpCorIDs;
            }
            set
            {
                m_ExtAmpCorIDs = value;
            }

        }
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams12 Implementation

        /// <summary>
        /// Plain flag stored without side effects.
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
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams12 Implementation

        /// <summary>
        /// Read-only accessor for m_IQPairsParams12.
        /// </summary>
        public IIQPairsParams12 IQPairsParams12
        {
            get
            {
                return m_IQPairsParams12;
            }
        }
       #endregion
        #region IIQPairsParams12 Implementation

        /// <summary>
        /// SyncConfig value stored as given. It is not checked against SyncRouteGroup or
        /// SyncRouteConnectedModules.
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams13 Implementation

        /// <summary>
        /// Get-only view returning m_IQPairsParams13.
        /// </summary>
        public IIQPairsParams13 IQPairsParams13
        {
            get
            {
                return m_IQPairsParams13;
            }
        }
       #endregion
        #region IIQPairsParams13 Implementation

        /// <summary>
        /// The setup object is shared with the caller rather than copied, and null is accepted.
        /// </summary>
        public virtual FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
            get
            {
                return m_FrequencyMaskTriggerSetup;
            }
            set
            {
                m_FrequencyMaskTriggerSetup = value;
            }
        }
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams14 Implementation

        /// <summary>
        /// Read-only accessor for m_IQPairsParams14.
        /// </summary>
        public IIQPairsParams14 IQPairsParams14
        {
            get
            {
                return m_IQPairsParams14;
            }
        }
       #endregion
        #region IIQPairsParams14 Implementation

        /// <summary>
        /// Gain stored as a raw double with no range check. It is independent of FeElectAttenuation
        /// and of the auto-gain settings.
        /// </summary>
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
        #endregion
        #region IIQPairsParams14 Implementation

        /// <summary>
        /// Attenuation accepts any double, including negative values or NaN.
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
        #endregion
        #region IIQPairsParams14 Implementation

        /// <summary>
        /// Mode flag only. Switching it on does not overwrite VarPreampGain or FeElectAttenuation
        /// here.
        /// </summary>
        public virtual bool AutoFeGainMode
        {
            get
            {
                return m_AutoFeGainMode;
            }
            set
            {
                m_AutoFeGainMode = value;
            }

        }
        #endregion
        #region IIQPairsParams14 Implementation

        /// <summary>
        /// Stored regardless of AutoFeGainMode. A value set while the mode is off is kept and read
        /// back unchanged.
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams15 Implementation

        /// <summary>
        /// Get-only view returning m_IQPairsParams15.
        /// </summary>
        public IIQPairsParams15 IQPairsParams15
        {
            get
            {
                return m_IQPairsParams15;
            }
        }
       #endregion
        #region IIQPairsParams15 Implementation

        /// <summary>
        /// Level enum in the ExternalSwitchBox category, stored without checking
        /// ExternalRxPreampOn.
        /// </summary>
        [System.ComponentModel.Category("ExternalSwitchBox")]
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams16 Implementation
        /// <summary>
        /// First of the RF Presel IOB category group. Each property in the group stores one field
        /// and none of them reads another, so combinations are not checked.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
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
        #endregion
        #region IIQPairsParams16 Implementation
        /// <summary>
        /// Int output value with no range check. For example, 0, -5 or int.MaxValue are all stored
        /// as is. It is kept even when CustomUserPortEnabled is false.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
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
        #endregion
        #region IIQPairsParams16 Implementation

        /// <summary>
        /// Plain flag in the RF Presel IOB category.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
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
        #endregion
        #region IIQPairsParams16 Implementation

        /// <summary>
        /// Mode for the first transceiver. The second has its own field, so setting one never
        /// changes the other.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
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
        #endregion
        #region IIQPairsParams16 Implementation

        /// <summary>
        /// Same type as Transceiver1Mode but a separate field. Both may hold the same value.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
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
        #endregion
        #region IIQPairsParams16 Implementation

        /// <summary>
        /// Direction for user port 1, independent of UserPort2Direction.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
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
        #endregion
        #region IIQPairsParams16 Implementation

        /// <summary>
        /// Direction for user port 2, stored with no check against port 1.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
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
        #endregion
        #region IIQPairsParams16 Implementation
 
        /// <summary>
        /// The property shares its name with its type, which C# allows. Inside the class, the name
        /// resolves by context to either the property or the type.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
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
        #endregion
        #region IIQPairsParams16 Implementation

        /// <summary>
        /// Value stored without range check, as with the other enum-like settings here.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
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
        #endregion
        #region IIQPairsParams16 Implementation

        /// <summary>
        /// Stored on its own. No earth mode is derived from LISNType.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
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
        #endregion
        #region IIQPairsParams16 Implementation

        /// <summary>
        /// Plain flag with no side effects.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams17 Implementation
        /// <summary>
        /// Typed as the IFrontEndSetup interface, so any implementation may be assigned. The
        /// reference is shared with the caller, and null is accepted.
        /// </summary>
        [System.ComponentModel.Category("Front End Ranging")]
        public virtual IFrontEndSetup FrontEndSetup
        {
            get
            {
                return m_FrontEndSetup;
            }
            set
            {
                m_FrontEndSetup = value;
            }

        }
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams17 Implementation

        /// <summary>
        /// Enum stored as given, with no validation or side effects.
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams18 Implementation

        /// <summary>
        /// Read-only accessor that returns m_IQPairsParams16.
        /// </summary>
        public IIQPairsParams16 IQPairsParams16
        {
            get
            {
                return m_IQPairsParams16;
            }
        }
       #endregion
        #region IIQPairsParams18 Implementation

        /// <summary>
        /// Output selection for trigger 3. Its polarity lives in a separate property, so changing
        /// the output type leaves the polarity as it was.
        /// </summary>
        public virtual PelraRel.Physics.TriggerOutType Trigger3Output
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
        #endregion
        #region IIQPairsParams18 Implementation

        /// <summary>
        /// Polarity stored on its own, even when Trigger3Output is set to a value that may not use
        /// it.
        /// </summary>
        public virtual PelraRel.Physics.TriggerOutPolarity Trigger3OutputPolarity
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
        #endregion
        #region IIQPairsParams18 Implementation

        /// <summary>
        /// Trigger 4 counterpart of Trigger3Output, with an independent field.
        /// </summary>
        public virtual PelraRel.Physics.TriggerOutType Trigger4Output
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
        #endregion
        #region IIQPairsParams18 Implementation

        /// <summary>
        /// Polarity for trigger 4, independent of Trigger3OutputPolarity.
        /// </summary>
        public virtual PelraRel.Physics.TriggerOutPolarity Trigger4OutputPolarity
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
        #endregion
        #region IIQPairsParams18 Implementation

        /// <summary>
        /// The int array is kept by reference, so later edits to the caller's array change the
        /// stored module list. Empty, null or duplicate entries are not rejected.
        /// </summary>
        public virtual int[] SyncRouteConnectedModules
        {
            get
            {
                return m_SyncRouteConnectedModules;
            }
            set
            {
                m_SyncRouteConnectedModules = value;
            }

        }
        #endregion
        #region IIQPairsParams18 Implementation

        /// <summary>
        /// Criterion enum stored without checking that the two durations below suit it.
        /// </summary>
        public virtual PelraRel.Physics.TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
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
        #endregion
        #region IIQPairsParams18 Implementation

        /// <summary>
        /// Raw double with no check. Zero, negative and NaN values are kept.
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

        #endregion
        #region IIQPairsParams18 Implementation

        /// <summary>
        /// Stored independently of TriggerTimeQualifyDuration1. No ordering between the two is
        /// enforced, so Duration2 may be smaller than Duration1.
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
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams19 Implementation

        /// <summary>
        /// Mode is stored separately from ChannelFilterTaps. Choosing a mode does not fill, clear
        /// or validate the tap array.
        /// </summary>
        public virtual PelraRel.Physics.ChannelFilterTapMode ChannelFilterMode
        {
            get
            {
                return m_ChannelFilterMode;
            }
            set
            {
                m_ChannelFilterMode = value;
            }

        }
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams20 Implementation

        /// <summary>
        /// Get-only view returning m_IQPairsParams17.
        /// </summary>
        public IIQPairsParams17 IQPairsParams17
        {
            get
            {
                return m_IQPairsParams17;
            }
        }
       #endregion
        #region IIQPairsParams20 Implementation

        /// <summary>
        /// Signed int offset stored without limits, so both negative and positive values are kept.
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
        #endregion
        #region IIQPairsParams20 Implementation

        /// <summary>
        /// Index stored as given. There is no bounds check, so -1 or a large value is accepted and
        /// must be validated where it is used.
        /// </summary>
        public virtual int PxiTriggerOutputIndex
        {
            get
            {
                return m_PxiTriggerOutputIndex;
            }
            set
            {
                m_PxiTriggerOutputIndex = value;
            }

        }
        #endregion
        #region IIQPairsParams20 Implementation

        /// <summary>
        /// Output type for the PXI trigger selected by PxiTriggerOutputIndex. The two are stored
        /// separately.
        /// </summary>
        public virtual PelraRel.Physics.TriggerOutType PxiTriggerOutput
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
        #endregion
        #region IIQPairsParams20 Implementation

        /// <summary>
        /// Polarity stored on its own, independent of the other trigger outputs.
        /// </summary>
        public virtual PelraRel.Physics.TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get
            {
                return m_PxiTriggerOutputPolarity;
            }
            set
            {
                m_PxiTriggerOutputPolarity = value;
            }

        }
        #endregion
        #endregion
        #region field List


        #endregion
        #region Field Access
        #region IIQPairsParams18 Implementation

        /// <summary>
        /// Read-only accessor returning m_IQPairsParams18.
        /// </summary>
        public IIQPairsParams18 IQPairsParams18
        {
            get
            {
                return m_IQPairsParams18;
            }
        }
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// Master flag for the Segmented Capture category. Clearing it leaves every segment setting
        /// below unchanged.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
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
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// Int count with no check, so zero or negative counts are stored as is.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual int SegmentCount
        {
            get
            {
                return m_SegmentCount;
            }
            set
            {
                m_SegmentCount = value;
            }

        }
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// The time form of the pre-trigger. Nothing here converts between it and
        /// SegmentPreTriggerPoints, so setting one leaves the other unchanged and the two can
        /// disagree.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentPreTrigger
        {
            get
            {
                return m_SegmentPreTrigger;
            }
            set
            {
                m_SegmentPreTrigger = value;
            }

        }
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// The point form of the pre-trigger, stored separately from SegmentPreTrigger. For
        /// example, 0.001 here and 500 points there are both kept as given.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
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
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// Time form of the post-trigger, independent of SegmentPostTriggerPoints.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentPostTrigger
        {
            get
            {
                return m_SegmentPostTrigger;
            }
            set
            {
                m_SegmentPostTrigger = value;
            }

        }
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// Point form of the post-trigger, with no link to SegmentPostTrigger and no range check.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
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
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// Plain flag. Setting it does not recompute SegmentLength or SegmentLengthPoints.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual bool FixedSegmentLength
        {
            get
            {
                return m_FixedSegmentLength;
            }
            set
            {
                m_FixedSegmentLength = value;
            }

        }
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// Plain flag stored without side effects.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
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
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// Trigger source for segments, separate from any other trigger setting in this class.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual PelraRel.Physics.TriggerSource SegmentTrigger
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
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// Level stored as a raw double. It is not checked against SegmentTriggerHysteresis.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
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
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// Slope enum stored with no validation.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual PelraRel.Physics.TriggerSlope SegmentTriggerSlope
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
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// Time form of the segment length, independent of SegmentLengthPoints. For example, 0.01
        /// here and 10 points there are both kept even if they describe different lengths.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentLength
        {
            get
            {
                return m_SegmentLength;
            }
            set
            {
                m_SegmentLength = value;
            }

        }
        #endregion
        #region ISegmentedCaptureParams Implementation
        /// <summary>
        /// Point count stored as given, with no tie to SegmentLength or to AcquisitionPoints64.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region ISSBParams2 Implementation

        /// <summary>
        /// Enum stored without range check. It is not linked to ImageShiftType or ImageShiftCustom.
        /// </summary>
        public virtual PelraRel.Physics.ImageProtectMode ImageProtect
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
        #endregion
        #region IPowerSensorParams3 Implementation

        /// <summary>
        /// Attenuation double accepted as is, including negative values or NaN.
        /// </summary>
        public virtual double SecondInputAttenuation
        {
            get
            {
                return m_SecondInputAttenuation;
            }
            set
            {
                m_SecondInputAttenuation = value;
            }

        }
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams19 Implementation

        /// <summary>
        /// Get-only view returning m_IQPairsParams19.
        /// </summary>
        public IIQPairsParams19 IQPairsParams19
        {
            get
            {
                return m_IQPairsParams19;
            }
        }
       #endregion
        #region IIQPairsParams19 Implementation

        /// <summary>
        /// Group value stored with no check against SyncRoute.
        /// </summary>
        public virtual PelraRel.Physics.SyncRouteGroup SyncRouteGroup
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams21 Implementation

        /// <summary>
        /// Read-only accessor returning m_IQPairsParams20.
        /// </summary>
        public IIQPairsParams20 IQPairsParams20
        {
            get
            {
                return m_IQPairsParams20;
            }
        }
       #endregion
        #region IIQPairsParams21 Implementation

        /// <summary>
        /// Plain flag with no side effects.
        /// </summary>
        public virtual bool LoDithering
        {
            get
            {
                return m_LoDithering;
            }
            set
            {
                m_LoDithering = value;
            }

        }
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams22 Implementation

        /// <summary>
        /// Get-only view returning m_IQPairsParams21.
        /// </summary>
        public IIQPairsParams21 IQPairsParams21
        {
            get
            {
                return m_IQPairsParams21;
            }
        }
       #endregion
        #region IIQPairsParams22 Implementation
        /// <summary>
        /// Shift type in the ImageProtection category. Selecting a type does not set
        /// ImageShiftCustom, which keeps its last value.
        /// </summary>
        [System.ComponentModel.Category("ImageProtection")]
        public virtual PelraRel.Physics.ImageShiftFrequency ImageShiftType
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
        #endregion
        #endregion
        #region field List


        #endregion
        #region Field Access
        #region IIQPairsParams22 Implementation


        /// <summary>
        /// Read-only accessor returning m_IQPairsParams22.
        /// </summary>
        public IIQPairsParams22 IQPairsParams22
        {
            get
            {
                return m_IQPairsParams22;
            }
        }

       #endregion
        #region ImageShiftCustom IIQPairsParams22 Implementation

        /// <summary>
        /// Custom shift stored regardless of ImageShiftType. The setter accepts any double,
        /// including zero or negative values.
        /// </summary>
        [System.ComponentModel.Category("ImageProtection")]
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
        #region ISegmentedCaptureParams Implementation
        #region IIQPairsParams22 Implementation
        /// <summary>
        /// Timeout double in the Segmented Capture category. Zero or negative values are not
        /// rejected.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentTimeout
        {
            get
            {
                return m_SegmentTimeout;
            }
            set
            {
                m_SegmentTimeout = value;
            }

        }
        #endregion
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams23 Implementation

        /// <summary>
        /// Get-only view returning m_IQPairsParams23.
        /// </summary>
        public IIQPairsParams23 IQPairsParams23
        {
            get
            {
                return m_IQPairsParams23;
            }
        }
       #endregion
        #region IIQPairsParams23 Implementation

        /// <summary>
        /// Filter selection enum stored as given.
        /// </summary>
        public virtual PelraRel.Physics.SoftwareFirFilterType SoftwareFilterSelect
        {
            get
            {
                return m_SoftwareFilterSelect;
            }
            set
            {
                m_SoftwareFilterSelect = value;
            }

        }
        #endregion
        #region IIQPairsParams23 Implementation
 
        /// <summary>
        /// Path selection enum, with no validation on set.
        /// </summary>
        public virtual PelraRel.Physics.TRPortPathSelection TRPortPathSelect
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
        #region IIQPairsParams23 Implementation

        /// <summary>
        /// Plain flag stored without side effects.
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
        #endregion
        #region IIQPairsParams23 Implementation
        /// <summary>
        /// Hysteresis stored independently of SegmentTriggerLevel. A value larger than the level is
        /// accepted.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams24 Implementation

        /// <summary>
        /// Read-only accessor returning m_IQPairsParams24.
        /// </summary>
        public IIQPairsParams24 IQPairsParams24
        {
            get
            {
                return m_IQPairsParams24;
            }
        }
       #endregion
        #region IIQPairsParams24 Implementation
        /// <summary>
        /// Filter selection in the RF Preselector category, stored without checking
        /// UseRFPreselector.
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public virtual PelraRel.Physics.RFPresel_Filter_Selection RFPresel_Filter_Selection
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams25 Implementation

        /// <summary>
        /// Get-only view returning m_IQPairsParams25.
        /// </summary>
        public IIQPairsParams25 IQPairsParams25
        {
            get
            {
                return m_IQPairsParams25;
            }
        }
       #endregion
        #region IIQPairsParams25 Implementation

        /// <summary>
        /// A long allows counts above int.MaxValue (2,147,483,647), for example 3,000,000,000
        /// points. Negative values are also accepted because the setter does no check.
        /// </summary>
        public virtual long AcquisitionPoints64
        {
            get
            {
                return m_AcquisitionPoints64;
            }
            set
            {
                m_AcquisitionPoints64 = value;
            }

        }
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams26 Implementation

        /// <summary>
        /// Read-only accessor returning m_IQPairsParams26.
        /// </summary>
        public IIQPairsParams26 IQPairsParams26
        {
            get
            {
                return m_IQPairsParams26;
            }
        }
       #endregion
        #region IIQPairsParams26 Implementation

        /// <summary>
        /// Plain flag stored without side effects.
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
        #endregion
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IIQPairsParams27 Implementation

        /// <summary>
        /// Get-only view returning m_IQPairsParams27.
        /// </summary>
        public IIQPairsParams27 IQPairsParams27
        {
            get
            {
                return m_IQPairsParams27;
            }
        }
       #endregion
        #region IIQPairsParams27 Implementation
        
        /// <summary>
        /// PhysicsTestEditor is attached with the name ExternalCombCalibratorGuidSetupEditor and
        /// false. Category groups the property under ExternalCombCalibration. The Guid array is
        /// kept by reference, so later edits to the caller's array show through, and null, empty or
        /// duplicate entries are stored as given.
        /// </summary>
        [PhysicsTestEditor("ExternalCombCalibratorGuidSetupEditor", false)]
        [System.ComponentModel.Category("ExternalCombCalibration")]
        public virtual System.Guid[] ExternalCombCalibrationCorrections
        {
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
        #endregion
        #region field List

        #endregion
        #region Field Access
        #region IEMCTimeDomainParams4 Implementation

        /// <summary>
        /// Read-only accessor returning m_EMCTimeDomainParams4.
        /// </summary>
        public IEMCTimeDomainParams4 EMCTimeDomainParams4
        {
            get
            {
                return m_EMCTimeDomainParams4;
            }
        }
        #endregion
        #region IEMCTimeDomainParams9 Implementation

        /// <summary>
        /// Int stored without a lower bound, so 0 or a negative iteration count is kept and read
        /// back unchanged.
        /// </summary>
        [System.ComponentModel.Category("TimeDomain")]
        public virtual int NumIterations
        {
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
        #endregion
        #region field List


        #endregion
        #region Field Access
        #region IEMCTimeDomainParams9 Implementation

        /// <summary>
        /// Get-only view returning m_EMCTimeDomainParams9. It can be replaced only from inside the
        /// class.
        /// </summary>
        public IEMCTimeDomainParams9 EMCTimeDomainParams9
        {
            get
            {
                return m_EMCTimeDomainParams9;
            }
        }
       #endregion
        #endregion
        #region Operators
        /// <summary>
        /// Handles == compares
        /// </summary>
        public static bool operator == (EMCTimeDomainParameters obj1,
             EMCTimeDomainParameters obj2)
        {
			// Name lookup inside the class finds the static Equals(object, object) declared below,
			// so this comparison goes through its null handling. Calling obj1.Equals directly
			// would throw when obj1 is null.
			return Equals(obj1, obj2);
        }
        /// <summary>
        /// Handles != compares
        /// </summary>
        public static bool operator != (EMCTimeDomainParameters obj1,
            EMCTimeDomainParameters obj2)
        {
            // Defined as the negation of ==, so the two operators cannot disagree: a != b is true
            // exactly when Equals(a, b) is false.
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Public and static, so it takes any two objects, not only instances of this class. It
        /// decides null cases itself and sends everything else to an instance Equals on the first
        /// operand.
        /// </summary>
        public static bool Equals(object o, object o2)
		{
            // Here o and o2 are typed object, so == null is a reference check and does not
            // re-enter the overloaded operator. Worked cases: (null, null) gives true; (null, x)
            // gives false; (x, null) skips the middle branch, because null is not an
            // EMCTimeDomainParameters, and returns x.Equals(null); two instances are both cast and
            // compared by the instance Equals; any other pair returns o.Equals(o2).
            if(o == null)
                return o2 == null;
            else if((o is EMCTimeDomainParameters) && (o2 is EMCTimeDomainParameters))
                return (((EMCTimeDomainParameters)o).Equals((EMCTimeDomainParameters)o2));
            else
			    return o.Equals(o2);
		}
        #endregion
    }
}
