/*
 * Holds the real-time spectrum analysis settings as public properties, each reading and writing
 * one backing field named after the property with an m_ prefix. Setters do no validation, raise no
 * notification and never touch another property's field, so properties can be written in any order
 * and related values stay consistent only if the caller keeps them so. Every double property whose
 * setter casts to float rounds the written value to single precision, so a read may not return
 * exactly what was written. The get-only numbered interface properties expose their fields
 * read-only, and Category attributes from System.ComponentModel group related properties in
 * property-grid style browsers.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.Physics;


namespace PelraRel.SAPhysics.RealTimeSA
{
    public partial class RealTimeSAParameters : PhysicsParameters, IRealTimeSAParams13
    {
        #region Public Properties

        
        /// <summary>
        ///  Gate methode
        /// </summary>
        public virtual GateMethod GateMethod
        {
            // Virtual, like most properties here, so a derived parameters class can override
            // either accessor; this base getter returns the stored enum value as is.
            get
            {
                return m_GateMethod;
            }

            // Any value of the enum type is stored, including an integer cast to GateMethod that
            // matches no named member, since C# enums allow that and nothing here checks it.
            set
            {
                m_GateMethod = value;
            }

        }

        
        /// <summary>
        ///  Gate slope
        /// </summary>
        public virtual GateSlope GateSlope
        {
            get
            {
                return m_GateSlope;
            }

            // Independent of GateMethod, GateSource and GateType: writing one gate setting leaves
            // the other three unchanged, so a gate configuration is only as consistent as the four
            // values the caller writes.
            set
            {
                m_GateSlope = value;
            }

        }

        
        /// <summary>
        /// The current gate trigger source for flexible gate capture
        /// </summary>
        public virtual GateSource GateSource
        {
            get
            {
                return m_GateSource;
            }

            // Stores the source without checking it against GateType or GateMethod; a source can
            // be selected while the other gate settings describe a different setup.
            set
            {
                m_GateSource = value;
            }

        }

        
        /// <summary>
        ///  Gate type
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
        /// static IQ pairs parameters
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams3 IQPairsParams3
        {
            // Get-only and non-virtual: callers cannot replace this object through the property or
            // override the accessor, and they receive the same reference the backing field holds.
            get
            {
                return m_IQPairsParams3;
            }
        }

        
        /// <summary>
        /// Exposed as double but stored through a float cast, so writing 0.1 reads back as
        /// 0.10000000149011612 rather than 0.1; compare read-back values with a tolerance, not for
        /// exact equality.
        /// </summary>
        public virtual double ChannelFilterAlpha
        {
            get
            {
                return m_ChannelFilterAlpha;
            }

            set
            {
                m_ChannelFilterAlpha = (float)value;
            }

        }

        
        /// <summary>
        /// Single precision keeps about seven significant digits: between 2^31 and 2^32 adjacent
        /// floats are 256 apart, so writing 2400000001 reads back as 2400000000.
        /// </summary>
        public virtual double ChannelFilterBandwidth
        {
            get
            {
                return m_ChannelFilterBandwidth;
            }

            set
            {
                m_ChannelFilterBandwidth = (float)value;
            }

        }

        
        /// <summary>
        /// Rounded to float on write like the other channel filter doubles; a double above float's
        /// maximum of about 3.4e38 becomes positive infinity under C#'s unchecked conversion
        /// instead of throwing.
        /// </summary>
        public virtual double ChannelFilterDelay
        {
            get
            {
                return m_ChannelFilterDelay;
            }

            set
            {
                m_ChannelFilterDelay = (float)value;
            }

        }

        
        /// <summary>
        /// Stored apart from ChannelFilterTaps: assigning a tap array does not update this count
        /// and setting the count does not resize the array, so the two can disagree. Zero and
        /// negative counts are accepted.
        /// </summary>
        public virtual int ChannelFilterTapCount
        {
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
        /// Kept separately from ChannelFilterMode and SoftwareFilterSelect; none of these three
        /// setters reads or changes the others, so choosing a shape does not switch the tap mode.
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
        /// The setter keeps the caller's array reference, not a copy, and the getter returns that
        /// same array, so editing elements later, or through the getter, changes the stored taps.
        /// Null is accepted and returned unchanged.
        /// </summary>
        public virtual double[] ChannelFilterTaps
        {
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
        /// A plain stored flag; writing it does not alter any gate, trigger or sync route setting.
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
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams4 IQPairsParams4
        {
            // Each numbered IQPairsParams property reads only its own field and none of their
            // getters touches another, so whether any of them return the same object depends only
            // on how those fields were assigned.
            get
            {
                return m_IQPairsParams4;
            }
        }

        
        /// <summary>
        /// the Guid Handle for the External Resource
        /// </summary>
        public virtual System.Guid ResourceHandle
        {
            get
            {
                return m_ResourceHandle;
            }

            // The Guid is stored as given; the setter performs no lookup of the resource it names
            // and does not compare it with CaptureID.
            set
            {
                m_ResourceHandle = value;
            }

        }

        
        /// <summary>
        /// Auxiliary Output Type
        /// </summary>
        [Category("Aux IF Out")]
        public virtual AuxIFOutType AuxIFOutType
        {
            get
            {
                return m_AuxIFOutType;
            }

            // The Category attribute only groups this with ArbIFOutFreq in property browsers; it
            // has no effect on storage, and writing the type leaves the frequency unchanged.
            set
            {
                m_AuxIFOutType = value;
            }

        }

        
        /// <summary>
        /// Frequency for the arbitrary IF out frequency.  Must be between 1MHz and 53 Mhz  (Kodiak and higher hardware required).
        /// </summary>
        [Category("Aux IF Out")]
        public virtual double ArbIFOutFreq
        {
            get
            {
                return m_ArbIFOutFreq;
            }

            // The range in the summary is not checked here: any double is accepted and rounded to
            // float, so 53e6 is held exactly (floats near it are 4 apart) while 1000000.1 reads
            // back as 1000000.125.
            set
            {
                m_ArbIFOutFreq = (float)value;
            }

        }

        
        /// <summary>
        /// Return acquisition system in setup mode
        /// </summary>
        public virtual bool SetupOnly
        {
            get
            {
                return m_SetupOnly;
            }

            // Only records the flag; no acquisition state changes when it is written.
            set
            {
                m_SetupOnly = value;
            }

        }

        
        /// <summary>
        /// Enable the Aux Trigger Delay and set controls for Fast     Frequency Hopping
        /// </summary>
        public virtual bool EnableAuxTriggerDelay
        {
            get
            {
                return m_EnableAuxTriggerDelay;
            }

            // The flag is stored alone; writing it changes no trigger delay value or other setting
            // held by this class.
            set
            {
                m_EnableAuxTriggerDelay = value;
            }

        }

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams5 IQPairsParams5
        {
            get
            {
                return m_IQPairsParams5;
            }
        }

        
        /// <summary>
        /// Enum value stored unchecked; independent of every other reference or sweep setting here.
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
        /// Bypass the Low-Band Switch for sweep speed
        /// </summary>
        public virtual bool LowBandSwitchBypass
        {
            // Stored separately from MechanicalAttenuatorBypass and the front end gain settings;
            // no setter here couples them.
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
        /// Applies the calibration for the mech attenuator bypass
        /// </summary>
        public virtual bool MechanicalAttenuatorBypass
        {
            get
            {
                return m_MechanicalAttenuatorBypass;
            }

            // Writing this flag does not itself change any attenuation value stored here, such as
            // FeElectAttenuation or SecondInputAttenuation.
            set
            {
                m_MechanicalAttenuatorBypass = value;
            }

        }

        
        /// <summary>
        /// Set the ID of the   DataMarshalling Object to hold the Capture Data
        /// </summary>
        [Category("DeepCapture")]
        public virtual System.Guid CaptureID
        {
            get
            {
                return m_CaptureID;
            }

            // CaptureID and CaptureName are separate fields and neither setter resolves them
            // against DataMarshallingObject, so the ID and the name can refer to different
            // objects.
            set
            {
                m_CaptureID = value;
            }

        }

        
        /// <summary>
        /// Set the name of the  DataMarshalling Object to hold the Capture Data
        /// </summary>
        [Category("DeepCapture")]
        public virtual string CaptureName
        {
            get
            {
                return m_CaptureName;
            }

            // Any string, including null, is stored as given, with no trimming or uniqueness
            // check.
            set
            {
                m_CaptureName = value;
            }

        }

        
        /// <summary>
        /// Setting this flag does not assign CaptureID, CaptureName, CaptureBitPacking or
        /// DataMarshallingObject; each of those is written only through its own setter.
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
        /// A stored flag only; it does not recompute any point count or time value held by this
        /// class.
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
        /// Stored independently of RelativeWBBurstTrigger, so a hold time written while that flag
        /// is false is kept and returned unchanged apart from float rounding.
        /// </summary>
        public virtual double RelativeWBBurstTriggerPeakHoldTime
        {
            get
            {
                return m_RelativeWBBurstTriggerPeakHoldTime;
            }

            set
            {
                m_RelativeWBBurstTriggerPeakHoldTime = (float)value;
            }

        }

        
        /// <summary>
        /// Enables low noise mode in the YTF filter
        /// </summary>
        public virtual bool YtfLowNoise
        {
            get
            {
                return m_YtfLowNoise;
            }

            set
            {
                // Stored flag with no link to any preselector or filter setting in this class.
                m_YtfLowNoise = value;
            }

        }

        
        /// <summary>
        /// Mode, count and period are three separate fields; choosing a mode does not reset the
        /// count or period.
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
        /// Plain int with no lower bound: zero and negative counts are stored as given.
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
        /// Held as an int, so unlike the float-backed double properties the written value is stored
        /// exactly.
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

        
        /// <summary>
        /// The packing choice is stored without reference to DeepCapture or SegmentedCapture, so it
        /// is kept whichever capture mode is enabled.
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
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams6 IQPairsParams6
        {
            get
            {
                return m_IQPairsParams6;
            }
        }

        
        /// <summary>
        /// Holds the DataMarshallingObject Object
        /// </summary>
        public virtual DataMarshallingObject DataMarshallingObject
        {
            get
            {
                return m_DataMarshallingObject;
            }

            // Stored as given with no check against CaptureID or CaptureName.
            set
            {
                m_DataMarshallingObject = value;
            }

        }

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams7 IQPairsParams7
        {
            get
            {
                return m_IQPairsParams7;
            }
        }

        
        /// <summary>
        /// provides access to the settings object for the Feldspar Hardbop implementation
        /// </summary>
        [Category("Hardbop")]
        public virtual PelraRel.SAPhysics.IQPairs.FeldsparHardbopControl HardbopControl
        {
            get
            {
                return m_HardbopControl;
            }

            // Stored as given; writing it does not affect any IQPairsParams accessor or other
            // setting.
            set
            {
                m_HardbopControl = value;
            }

        }

        
        /// <summary>
        /// Time in seconds used to mask off gate output glitches
        /// </summary>
        public virtual double GateGlitchMaskHigh
        {
            get
            {
                return m_GateGlitchMaskHigh;
            }

            // A time in seconds passes through single precision, whose relative rounding error is
            // at most about 6e-8, so a 1 microsecond mask is held to within roughly 6e-14 s.
            set
            {
                m_GateGlitchMaskHigh = (float)value;
            }
        }

        
        /// <summary>
        /// Counterpart of GateGlitchMaskHigh with its own field; neither setter checks or adjusts
        /// the other, so any combination of high and low masks is accepted.
        /// </summary>
        public virtual double GateGlitchMaskLow
        {
            get
            {
                return m_GateGlitchMaskLow;
            }

            set
            {
                m_GateGlitchMaskLow = (float)value;
            }
        }

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams8 IQPairsParams8
        {
            get
            {
                return m_IQPairsParams8;
            }
        }

        
        /// <summary>
        /// Enabling this flag changes no other RF Preselector value; band lock, cal path, filter
        /// selection, tuning frequency and DDS frequency keep whatever they last held.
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
        /// Held in single precision: near 6e9 adjacent floats are 512 apart, so a tuning value of
        /// 6000000100 reads back as 6000000000.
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
                m_RFPresel_FilterTuningFrequency = (float)value;
            }

        }

        
        /// <summary>
        /// Written independently of RFPresel_FilterTuningFrequency; neither setter derives one
        /// frequency from the other.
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
                m_RFPresel_DDSFrequency = (float)value;
            }

        }

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams9 IQPairsParams9
        {
            get
            {
                return m_IQPairsParams9;
            }
        }

        
        /// <summary>
        /// Hold the Mixer Setup
        /// </summary>
        [Category("ExternalMixing")]
        public virtual MixerSetup MixerSetup
        {
            get
            {
                return m_MixerSetup;
            }

            // Stored as given; the setter does not check it against UseExternalSwitchBox or any
            // other external path setting.
            set
            {
                m_MixerSetup = value;
            }
        }

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams10 IQPairsParams10
        {
            get
            {
                return m_IQPairsParams10;
            }
        }

        
        /// <summary>
        /// Turning the switch box off leaves ExternalRxInSwitch, ExternalRxPreampOn and
        /// ExternalRxPreampLevel at their stored values, since no setter here clears another.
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
        /// Stored apart from ExternalRxPreampLevel, so a preamp level can be held while this flag
        /// is false and is still returned by its own getter.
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
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams11 IQPairsParams11
        {
            get
            {
                return m_IQPairsParams11;
            }
        }

        
        /// <summary>
        /// Hold the External Amp Cor IDs
        /// </summary>
        [Category("ExternalAmpCor")]
        public virtual string[] ExtAmpCorIDs
        {
            get
            {
                return m_ExtAmpCorIDs;
            }

            // Keeps the caller's array reference, so element changes made afterwards are visible
            // through the getter; null and empty arrays are stored as given, and duplicate IDs are
            // not removed.
            set
            {
                m_ExtAmpCorIDs = value;
            }
        }
        /// <summary>
        /// Stored flag only; it has no link to ExtAmpCorIDs or any filter setting.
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

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams12 IQPairsParams12
        {
            get
            {
                return m_IQPairsParams12;
            }
        }

        
        /// <summary>
        /// Independent of SyncRouteConnectedModules and SyncRouteGroup; setting the route does not
        /// alter the module list or the group.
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
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams13 IQPairsParams13
        {
            get
            {
                return m_IQPairsParams13;
            }
        }

        
        /// <summary>
        /// Frequency Mask Trigger
        /// </summary>
        public virtual FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
            get
            {
                return m_FrequencyMaskTriggerSetup;
            }

            // Stored without any check against ForceFrameTrigSync or the gate settings.
            set
            {
                m_FrequencyMaskTriggerSetup = value;
            }

        }

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams14 IQPairsParams14
        {
            get
            {
                return m_IQPairsParams14;
            }
        }

        
        /// <summary>
        /// Stored in single precision, so writing 12.3 reads back as 12.300000190734863.
        /// </summary>
        public virtual double VarPreampGain
        {
            get
            {
                return m_VarPreampGain;
            }

            set
            {
                m_VarPreampGain = (float)value;
            }

        }

        
        /// <summary>
        /// Kept separately from AutoFeGainMode and AutoFeGain; nothing in this class chooses
        /// between the manual and automatic values.
        /// </summary>
        public virtual double FeElectAttenuation
        {
            get
            {
                return m_FeElectAttenuation;
            }

            set
            {
                m_FeElectAttenuation = (float)value;
            }

        }

        
        /// <summary>
        /// Setting this flag does not clear VarPreampGain or FeElectAttenuation, so any manual
        /// values written earlier stay stored.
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

        
        /// <summary>
        /// Rounded to float on write and stored whether or not AutoFeGainMode is set.
        /// </summary>
        public virtual double AutoFeGain
        {
            get
            {
                return m_AutoFeGain;
            }

            set
            {
                m_AutoFeGain = (float)value;
            }

        }

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams15 IQPairsParams15
        {
            get
            {
                return m_IQPairsParams15;
            }
        }

        
        /// <summary>
        ///  Enable the Low Noise Input Mode
        /// </summary>
        [Category("ExternalSwitchBox")]
        public virtual ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
        {
            get
            {
                return m_ExternalRxPreampLevel;
            }

            // Stores the level unchecked; writing it does not turn ExternalRxPreampOn on or off.
            set
            {
                m_ExternalRxPreampLevel = value;
            }
        }

        
        /// <summary>
        /// Enable/Disable IOB Custom User Port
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
        /// Value to set the IOB IO Module.
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual int IOBCustomOutput
        {
            get
            {
                return m_IOBCustomOutput;
            }

            // Any int, including a negative one, is stored with no masking to a port width, and it
            // is kept even while CustomUserPortEnabled is false.
            set
            {
                m_IOBCustomOutput = value;
            }
        }

        
        /// <summary>
        /// Dianostic Mode uses Hi-Pass filter to trap impulses Value to set     the Filter mode of the IOB Module.
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual bool DiagnosticMode
        {
            get
            {
                return m_DiagnosticMode;
            }

            // Although the summary ties this mode to a high-pass filter, the setter writes only
            // its own flag and does not change HighPassFilterMode; the two bools are separate
            // fields.
            set
            {
                m_DiagnosticMode = value;
            }
        }

        
        /// <summary>
        /// The numbered transceiver and user port properties each have their own field, so port 1
        /// and port 2 settings never mirror each other.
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
        /// Stored unchecked; choosing a LISN type does not set any transceiver, user port or
        /// protective earth value.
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

        
        /// <summary>
        /// Internal Front End Ranging Setup
        /// </summary>
        [Category("Front End Ranging")]
        public virtual PelraRel.SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup
        {
            get
            {
                return m_FrontEndSetup;
            }

            // Typed as the IFrontEndSetup interface, so any implementation can be assigned; the
            // setter stores it without checking its type or contents.
            set
            {
                m_FrontEndSetup = value;
            }
        }
        /// <summary>
        /// Enum value stored unchecked and independent of the front end gain and attenuation
        /// properties.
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

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams16 IQPairsParams16
        {
            get
            {
                return m_IQPairsParams16;
            }
        }

        
        /// <summary>
        /// Each trigger output type has a matching polarity property with its own field; changing
        /// the type leaves the polarity as it was, so Trigger3, Trigger4 and the PXI output each
        /// take two separate writes.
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
        /// Keeps the caller's int array by reference, so later element edits show through the
        /// getter; neither null nor duplicate module numbers are rejected.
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

        
        /// <summary>
        /// The criterion and the two qualify durations are three separate fields, and none of these
        /// setters reads the others.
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
        /// Rounded to float on write: writing 0.001 reads back as 0.0010000000474974513.
        /// </summary>
        public virtual double TriggerTimeQualifyDuration1
        {
            get
            {
                return m_TriggerTimeQualifyDuration1;
            }

            set
            {
                m_TriggerTimeQualifyDuration1 = (float)value;
            }
        }

        
        public virtual double TriggerTimeQualifyDuration2
        {
            get
            {
                return m_TriggerTimeQualifyDuration2;
            }

            set
            {
                m_TriggerTimeQualifyDuration2 = (float)value;
            }
        }

        
        public virtual ChannelFilterTapMode ChannelFilterMode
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

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams17 IQPairsParams17
        {
            get
            {
                return m_IQPairsParams17;
            }
        }

        
        /// <summary>
        /// An int with no bounds, stored exactly.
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
        /// Not checked against any number of trigger lines; any int, including a negative one, is
        /// stored.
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

        
        public virtual TriggerOutPolarity PxiTriggerOutputPolarity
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

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams18 IQPairsParams18
        {
            get
            {
                return m_IQPairsParams18;
            }
        }

        
        /// <summary>
        /// Enables Segmented Capture Mode.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual bool SegmentedCapture
        {
            get
            {
                return m_SegmentedCapture;
            }

            // Turning segmented capture on or off does not reset SegmentCount or any segment
            // timing value; they keep their last written values.
            set
            {
                m_SegmentedCapture = value;
            }
        }

        
        /// <summary>
        /// Gets or Sets the Number of Segments when Segmented Capture is Enabled.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual int SegmentCount
        {
            get
            {
                return m_SegmentCount;
            }

            // Zero and negative counts are accepted unchanged.
            set
            {
                m_SegmentCount = value;
            }
        }

        
        /// <summary>
        /// This time value and SegmentPreTriggerPoints are separate fields: writing one does not
        /// recompute the other, so after writing 1e-6 here the point count still holds its previous
        /// value.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentPreTrigger
        {
            get
            {
                return m_SegmentPreTrigger;
            }

            set
            {
                m_SegmentPreTrigger = (float)value;
            }
        }

        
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
        /// Same independence from SegmentPostTriggerPoints as the pre-trigger pair; the time is
        /// rounded to float, the point count is stored exactly.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentPostTrigger
        {
            get
            {
                return m_SegmentPostTrigger;
            }

            set
            {
                m_SegmentPostTrigger = (float)value;
            }
        }

        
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
        /// Only a stored flag; it does not lock SegmentLength or SegmentLengthPoints, which stay
        /// writable.
        /// </summary>
        [Category("Segmented Capture")]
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

        
        /// <summary>
        /// Fast Segment Rearm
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
        /// Negative and positive levels are stored alike with float rounding; there is no clamping
        /// and no link to SegmentTriggerSlope.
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
                m_SegmentTriggerLevel = (float)value;
            }
        }

        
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
        /// Pairs with SegmentLengthPoints the same way the pre- and post-trigger times pair with
        /// their point counts; neither setter updates the other.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentLength
        {
            get
            {
                return m_SegmentLength;
            }

            set
            {
                m_SegmentLength = (float)value;
            }
        }

        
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

        
        /// <summary>
        /// Stored apart from ImageShiftType and ImageShiftCustom; selecting a protect mode writes
        /// neither of them.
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

        
        public virtual double SecondInputAttenuation
        {
            get
            {
                return m_SecondInputAttenuation;
            }

            set
            {
                m_SecondInputAttenuation = (float)value;
            }
        }

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams19 IQPairsParams19
        {
            get
            {
                return m_IQPairsParams19;
            }
        }

        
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

        /// <summary>
        /// Get-only and non-virtual like the other numbered RealTimeSAParams accessors; each
        /// returns its own field, and there is no setter to change it.
        /// </summary>
        public IRealTimeSAParams2 RealTimeSAParams2
        {
            get
            {
                return m_RealTimeSAParams2;
            }
        }

        /// <summary>
        /// Enables Linear Magnitude Mode for the histograms in RTSA.
        /// </summary>
        [Category("RTSA")]
        public virtual bool HistogramLinearMagnitudeMode
        {
            get
            {
                return m_HistogramLinearMagnitudeMode;
            }

            set
            {
                m_HistogramLinearMagnitudeMode = value;
            }
        }

        
        /// <summary>
        /// Whole numbers below 2^24, such as 50, survive the float cast exactly; values with long
        /// decimal fractions are rounded.
        /// </summary>
        [Category("RTSA")]
        public virtual double InputImpendance
        {
            get
            {
                return m_InputImpendance;
            }

            set
            {
                m_InputImpendance = (float)value;
            }
        }

        
        [Category("RTSA")]
        public virtual DetectorMode DetectorMode
        {
            get
            {
                return m_DetectorMode;
            }

            set
            {
                m_DetectorMode = value;
            }

        }

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams20 IQPairsParams20
        {
            get
            {
                return m_IQPairsParams20;
            }
        }

        
        /// <summary>
        /// sets LO Dithering Enabled/Disabled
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

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams21 IQPairsParams21
        {
            get
            {
                return m_IQPairsParams21;
            }
        }

        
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

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams22 IQPairsParams22
        {
            get
            {
                return m_IQPairsParams22;
            }
        }

        
        /// <summary>
        /// The setter does not consult ImageShiftType, so a custom shift is stored whatever shift
        /// type is selected.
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
                m_ImageShiftCustom = (float)value;
            }

        }

        
        /// <summary>
        /// Gets or Sets the Segmented Capture Timeout.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentTimeout
        {
            get
            {
                return m_SegmentTimeout;
            }

            // Zero and negative timeouts are stored as given, rounded to float like the other
            // segment times.
            set
            {
                m_SegmentTimeout = (float)value;
            }
        }

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams23 IQPairsParams23
        {
            get
            {
                return m_IQPairsParams23;
            }
        }

        
        public virtual SoftwareFirFilterType SoftwareFilterSelect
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
        /// Gets or Sets the External Trigger Hysteresis.
        /// </summary>
        [Category("Segmented Capture")]
        public virtual double SegmentTriggerHysteresis
        {
            get
            {
                return m_SegmentTriggerHysteresis;
            }

            // The setter changes neither SegmentTriggerLevel nor SegmentTriggerSlope and does not
            // compare the hysteresis with the level.
            set
            {
                m_SegmentTriggerHysteresis = (float)value;
            }
        }

        
        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams24 IQPairsParams24
        {
            get
            {
                return m_IQPairsParams24;
            }
        }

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

        public IRealTimeSAParams10 RealTimeSAParams10
        {
            get
            {
                return m_RealTimeSAParams10;
            }
        }

        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams25 IQPairsParams25
        {
            get
            {
                return m_IQPairsParams25;
            }
        }
        
        /// <summary>
        /// Held as a 64-bit long with no float cast, so point counts above int's 2147483647, for
        /// example 3000000000, are stored exactly.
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

        public IRealTimeSAParams11 RealTimeSAParams11
        {
            get
            {
                return m_RealTimeSAParams11;
            }
        }

        /// <summary>
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams26 IQPairsParams26
        {
            get
            {
                return m_IQPairsParams26;
            }
        }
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
        /// static IQ Pair Parameters for the Data Marshalling Object
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IIQPairsParams27 IQPairsParams27
        {
            get
            {
                return m_IQPairsParams27;
            }
        }

        /// <summary>
        /// The Guid array is kept by reference, so changing its elements after assignment changes
        /// the stored corrections; null and empty arrays are accepted.
        /// </summary>
        [Category("ExternalCombCalibration"), PhysicsTestEditorAttribute("ExternalCombCalibratorGuidSetupEditor", false)]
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

        public IRealTimeSAParams3 RealTimeSAParams3
        {
            get
            {
                return m_RealTimeSAParams3;
            }
        }

        public IRealTimeSAParams4 RealTimeSAParams4
        {
            get
            {
                return m_RealTimeSAParams4;
            }
        }

        /// <summary>
        /// A uint, so negative offsets cannot be represented; an int of -1 cast in an unchecked
        /// context arrives as 4294967295.
        /// </summary>
        [Category("RTSA")]
        public virtual uint SpectrogramOffset
        {
            get
            {
                return m_SpectrogramOffset;
            }
            set
            {
                m_SpectrogramOffset = value;
            }
        }

        /// <summary>
        /// Shares the DetectorMode enum type with the DetectorMode property but has its own field,
        /// so the two detectors can be set differently.
        /// </summary>
        [Category("RTSA")]
        public virtual DetectorMode PowerTraceDetectorMode
        {
            get
            {
                return m_PowerTraceDetectorMode;
            }
            set
            {
                m_PowerTraceDetectorMode = value;
            }
        }

        [Category("RTSA")]
        public virtual uint PowerVsTimeOffset
        {
            get
            {
                return m_PowerVsTimeOffset;
            }
            set
            {
                m_PowerVsTimeOffset = value;
            }
        }

        /// <summary>
        /// Zero is a representable value and is stored without check.
        /// </summary>
        [Category("RTSA")]
        public virtual uint UpdatesPerTrigger
        {
            get
            {
                return m_UpdatesPerTrigger;
            }
            set
            {
                m_UpdatesPerTrigger = value;
            }
        }

        public IRealTimeSAParams5 RealTimeSAParams5
        {
            get
            {
                return m_RealTimeSAParams5;
            }
        }

        public IRealTimeSAParams6 RealTimeSAParams6
        {
            get
            {
                return m_RealTimeSAParams6;
            }
        }

        public virtual IQStreamingState IQStreaming
        {
            get
            {
                return m_IQStreaming;
            }
            set
            {
                m_IQStreaming = value;
            }
        }

        public IRealTimeSAParams7 RealTimeSAParams7
        {
            get
            {
                return m_RealTimeSAParams7;
            }
        }

        public IRealTimeSAParams8 RealTimeSAParams8
        {
            get
            {
                return m_RealTimeSAParams8;
            }
        }

        #endregion

    }
}
