/*
 * Wraps one ApdParameters object as a request for a physics algorithm, exposing each setting as a
 * property. The constructor creates the parameter object, links it to the algorithm and gives
 * every setting a starting value. Every property then reads or writes the matching field of that
 * single shared object. PreviewSettings has the algorithm work out adjusted settings from a clone
 * of the parameters. The four events hand handler registration to the algorithm under one lock,
 * keyed by the parameter Guid. ToString writes one "Name=value" line per setting and
 * ParsePropertyFromString reads such pairs back, using the same separators and escapes.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Globalization;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.Apd
	{
	/// <summary>
	/// This class provides access to the Apd
	/// parameters and methods.
	/// </summary>
	public class ApdRequest : PelraRel.Physics.PhysicsRequest, IApdRequest9
		{
		/// <summary>
		/// Tells the Apd physics code whether notifyFlag
		/// is set, that it should fire a PersistenceDataReady
		/// event.
        /// obsolete; use NewPersistenceData event
		/// </summary>
		public bool notifyFlag;

		/// <summary>
		/// This returns an ApdParameters object.
		/// It can be used to change properties
		/// programatically that are also represented
		/// on the user interface.
		/// </summary>
		public ApdParameters PhysicsParameters
			{
			get
				{
				// The as-cast gives null rather than throwing if m_Parameters holds any other
				// type. The constructor stores an ApdParameters, and every property and method
				// below dereferences this getter without a null check. Code that replaces
				// m_Parameters must therefore keep it an ApdParameters, or each property access
				// will throw a NullReferenceException.
				return m_Parameters as ApdParameters;
				}
			}

		/// <summary>
		/// This method calls back to the physics code to determine and change sample rate 
		/// or differently set instrument parameters programmatically.
		/// </summary>
		/// <returns>
		/// A CompleteEventArgs object that contains the properties
		/// that are to be changed.</returns>
		public CompleteEventArgs PreviewSettings()
			{
			// The algorithm receives the object returned by m_Parameters.Clone(), not m_Parameters
			// itself, so it can adjust what it is given without going through this request's
			// properties. Both as-casts yield null instead of throwing. If Clone returns something
			// other than a PhysicsParameters, the algorithm is passed null. If the algorithm
			// returns anything other than a CompleteEventArgs, args is null.
			CompleteEventArgs args = m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;

			// Because of the as-cast above, callers can get null back and must check for it before
			// reading any property of the result.
			return args;
			}

		
		/// <summary>
		/// A lock object that allows calls to be made to add or remove 
		/// event handlers in a thread safe manner.
		/// </summary>
		protected object m_eventLock = new object();

		/// <summary>
		/// Initializer for a APD request.  New instances
		/// should use this to initialize the request object.
		/// </summary>
		/// <param name="algorithm">APD
		/// algorithm object that can return results for this
		/// request object
		/// </param>
		public ApdRequest(IPhysicsAlgorithm algorithm) : base(algorithm)
			{
			// This must run before anything touches PhysicsParameters, because that getter only
			// casts m_Parameters. Every default assignment below depends on this object already
			// existing as an ApdParameters.
			m_Parameters = new ApdParameters();
			// Uses the inherited m_algorithm field rather than the constructor argument to link
			// the new parameter object back to the algorithm. PreviewSettings and the event
			// accessors go through that same field.
			m_Parameters.Algorithm = m_algorithm;

			// Initialize the request to default.
			PhysicsParameters.ADCDirect = false;
			// The defaults below are plain assignments through the PhysicsParameters getter. Their
			// order matters only in that they all follow the two lines above. Each one could
			// equally be set later through the matching public property, which writes to the same
			// field.
			PhysicsParameters.ADCDither = ADCDitherMode.Off;
			// The 32-bit point count starts at 0 here. The 64-bit AcquisitionPoints64 is also set
			// to 0 near the end of this list. This class stores the two as independent fields and
			// never copies one into the other, so changing one leaves the other as it was.
			PhysicsParameters.AcquisitionPoints = 0;
			// 0.001 is written by ToString with the current culture. That gives "0.001" under the
			// invariant culture and "0,001" under a culture whose decimal mark is a comma.
			// double.Parse in the reader uses the current culture too, so text must be read back
			// under the culture that wrote it.
			PhysicsParameters.AcquisitionTime = (Double) 0.001;
			PhysicsParameters.AutoAttenuator = false;
			// 1000000000 is 1e9. double.ToString writes it as "1000000000" with no exponent and no
			// group separators, and double.Parse restores the same value.
			PhysicsParameters.CenterFrequency = 1000000000;
			PhysicsParameters.DataFormat = DataFormat.Double;
			// Stored only as text in this class. ToString writes it verbatim, and
			// ParsePropertyFromString turns an empty value into null. After a round trip, a
			// location that was an empty string comes back as null, while this non-empty default
			// comes back unchanged.
			PhysicsParameters.DataSourceLocation = @"IQtestData.txt";
			PhysicsParameters.DataSourceLocationType = DataSource.LocationType.Simulation;
			PhysicsParameters.DataSourceSimulationType = DataSource.SimulationType.Noise;
			PhysicsParameters.DCCoupled = false;
			PhysicsParameters.ElecAttBypass = true;
			PhysicsParameters.ElecAttenuation = 0;
			PhysicsParameters.ExternalAtten = 0;
			PhysicsParameters.FilterShape = RBWType.FlatTop;
			PhysicsParameters.FrameTrigOffsetOnce = 0;
			PhysicsParameters.FrameTriggerPeriod = (Double) 0.001;
			PhysicsParameters.FrameTriggerSync = PeriodTrigSyncSource.None;
			PhysicsParameters.IFBW = 1000000;
			PhysicsParameters.IFMixACPFilter = false;
			PhysicsParameters.IFWideMax = false;
			PhysicsParameters.IFGain = 0;
			PhysicsParameters.IFType = IFTypes.AutoIF;
			PhysicsParameters.LOMode = LOMode.SLN;
			PhysicsParameters.MechAttenuation = 0;
			PhysicsParameters.PreFilterBW = 10000000;
			PhysicsParameters.PreFilterEnable = PreFilterEnable.Off;
			PhysicsParameters.PreAmpMode = PreAmpMode.Off;
			PhysicsParameters.PreSelectorOffset = 0;
			PhysicsParameters.RecycleData = OffLowMedHigh.High;
			PhysicsParameters.RFGain = 0;
			// 0.0000002 is 2e-7. Default double formatting switches to exponent form for numbers
			// this small, so ToString writes "2E-07". double.Parse accepts that form, so the value
			// survives a round trip.
			PhysicsParameters.SampleTime = (Double) 0.0000002;
			PhysicsParameters.SignalInput = SignalInput.FpMainRf;
			PhysicsParameters.TimeCorrections = OnOff.Auto;
			PhysicsParameters.TriggerDelay = 0;
			PhysicsParameters.TriggerDelayPoints = 0;
			PhysicsParameters.TriggerGlitchMaskHigh = 0;
			PhysicsParameters.TriggerGlitchMaskLow = 0;
			PhysicsParameters.TriggerHoldoff = 0;
			// A negative default. It is written with the current culture's negative sign and read
			// back by double.Parse in the same culture.
			PhysicsParameters.TriggerLevel = -6;
			PhysicsParameters.TriggerSlope = TriggerSlope.Positive;
			PhysicsParameters.TriggerSource = TriggerSource.Free;
			PhysicsParameters.TriggerTimeout = 1;
			PhysicsParameters.Trigger1Output = TriggerOutType.Off;
			PhysicsParameters.Trigger1OutputPolarity = TriggerOutPolarity.Positive;
			PhysicsParameters.Trigger2Output = TriggerOutType.Off;
			PhysicsParameters.Trigger2OutputPolarity = TriggerOutPolarity.Positive;
			PhysicsParameters.UsePreSelector = true;
			PhysicsParameters.VideoDecimation = 1;
			PhysicsParameters.VideoDecimationMode = AutoManual.Manual;
			PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
			PhysicsParameters.ExternalReferenceFrequency = 10000000;
			PhysicsParameters.IQAccuracyMode = true;
			PhysicsParameters.SingleCapture = false;
			PhysicsParameters.CenterAmptd = (Double) 0.0;
			PhysicsParameters.AmptdBinRes = (Double) 0.0;
			PhysicsParameters.MeasTime = (Double) 0.0;
			// BlocksPerCapture starts at 1 and the histogram-related doubles below start at 0.0.
			// Nothing in this class derives one from another or checks their ranges, so a zero or
			// negative value is stored exactly as given.
			PhysicsParameters.BlocksPerCapture = 1;
			PhysicsParameters.HistogramUpdateRate = (Double) 0.0;
			PhysicsParameters.SampleRate = (Double) 0.0;
			PhysicsParameters.HistogramSize = (Double) 0.0;
			PhysicsParameters.BlockSize = (Double) 0.0;
			PhysicsParameters.Shift = (Double) 0.0;
			PhysicsParameters.Offset = (Double) 0.0;
			// HistogramOutOfRange and ContinuousCapture both start true, while SingleCapture
			// starts false above. This class treats them as three unrelated flags and does not
			// keep them consistent with each other.
			PhysicsParameters.HistogramOutOfRange = true;
			PhysicsParameters.ContinuousCapture = true;
			PhysicsParameters.FrameTrigSyncGlitchMaskHigh = 0;
			PhysicsParameters.FrameTrigSyncGlitchMaskLow = 0;
			// Starts as an empty array, not null. ToString writes null and empty alike as
			// "HWAccListIQConfig=" with nothing after it, and the parser turns that empty value
			// into null. A default request written and read back therefore ends with null in this
			// field.
			PhysicsParameters.HWAccListIQConfig = (new HWAccListIQInfo[] { });
			PhysicsParameters.GateHoldOffMode = GateHoldOffMode.Auto;
			PhysicsParameters.GateRecoveryMode = GateRecoveryMode.Auto;
			PhysicsParameters.GateRecovery = (Double) 0.0;
			PhysicsParameters.GateDelay = 0;
			PhysicsParameters.GateDuration = 0;
			PhysicsParameters.GateLevel = 5;
			PhysicsParameters.GateMethod = GateMethod.None;
			PhysicsParameters.GateSlope = GateSlope.Positive;
			PhysicsParameters.GateSource = GateSource.ExtRear;
			PhysicsParameters.GateType = GateType.Edge;
			PhysicsParameters.ChannelFilterAlpha = (Double) 0.2;
			PhysicsParameters.ChannelFilterBandwidth = (Double) 0.8;
			PhysicsParameters.ChannelFilterDelay = (Double) 0.0;
			PhysicsParameters.ChannelFilterTapCount = 256;
			PhysicsParameters.ChannelFilterShape = ChannelFilterShapeEnum.None;
			// 256 zero-valued taps, matching ChannelFilterTapCount set just above. ToString writes
			// them as 256 comma-separated "0" entries. On reading, the parser keeps the existing
			// array because its length already equals the 256 parsed values, and overwrites every
			// element.
			PhysicsParameters.ChannelFilterTaps = (new double[256]);
			PhysicsParameters.ForceFrameTrigSync = false;
			PhysicsParameters.ResourceHandle = Guid.Empty;
			PhysicsParameters.AuxIFOutType = PelraRel.Physics.AuxIFOutType.Off;
			PhysicsParameters.ArbIFOutFreq = (double) 70000000.0;
			PhysicsParameters.SetupOnly = false;
			PhysicsParameters.EnableAuxTriggerDelay = true;
			PhysicsParameters.ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
			PhysicsParameters.LowBandSwitchBypass = false;
			PhysicsParameters.MechanicalAttenuatorBypass = false;
			PhysicsParameters.CaptureID = Guid.Empty;
			// An empty string rather than null. ToString writes "CaptureName=" for both, and the
			// parse branch maps an empty value to null. After a round trip this default therefore
			// reads back as null.
			PhysicsParameters.CaptureName = "";
			PhysicsParameters.DeepCapture = false;
			PhysicsParameters.ArbitrarySampleRate = false;
			PhysicsParameters.RelativeWBBurstTrigger = false;
			PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = (double)0.100;
			PhysicsParameters.YtfLowNoise = false;
			PhysicsParameters.AccumulationMode = AccumulationModeEnum.Off;
			PhysicsParameters.AccumulationCount = 1;
			PhysicsParameters.AccumulationPeriod = 1;
			PhysicsParameters.CaptureBitPacking = CaptureBitPackingEnum.None;
			// DataMarshallingObject and HardbopControl have no line in ToString and no branch in
			// ParsePropertyFromString. A text round trip leaves them as they are, and a name sent
			// for them goes to the base class parser.
			PhysicsParameters.DataMarshallingObject = new DataMarshallingObject();
			PhysicsParameters.HardbopControl = null;
			PhysicsParameters.GateGlitchMaskHigh = 0;
			PhysicsParameters.GateGlitchMaskLow = 0;
			PhysicsParameters.UseRFPreselector = false;
			PhysicsParameters.RFPresel_BandLock = RFPresel_BandLockEnum.None;
			PhysicsParameters.RFPresel_CalPath = RFPresel_CalPathEnum.Off;
			PhysicsParameters.RFPresel_FilterTuningFrequency = (double)50e6;
			PhysicsParameters.RFPresel_DDSFrequency = (double)30e6;
			// Non-null by default, so ToString writes it in the escaped nested form described
			// there rather than as an empty value. Reading it back goes through MixerSetup.Parse.
			PhysicsParameters.MixerSetup = new MixerSetup();
			PhysicsParameters.UseExternalSwitchBox = false;
			PhysicsParameters.ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
			PhysicsParameters.ExternalRxPreampOn = false;
			// Null, so ToString writes "ExtAmpCorIDs=", and the parser turns that empty value back
			// into null.
			PhysicsParameters.ExtAmpCorIDs = null;
			PhysicsParameters.ExtendIfFlatness = false;
			PhysicsParameters.SyncRoute = SyncConfig.None;
			// Null here, which ToString writes as an empty value. The parse branch for this name
			// creates a new FrequencyMaskTriggerSetup whatever the value is. Even this null
			// default comes back as a non-null object with none of its properties applied.
			PhysicsParameters.FrequencyMaskTriggerSetup = null;
			PhysicsParameters.VarPreampGain = (double)0.0;
			PhysicsParameters.FeElectAttenuation = (double)0.0;
			PhysicsParameters.AutoFeGainMode = false;
			PhysicsParameters.AutoFeGain = (double)-10.0;
			PhysicsParameters.ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off;
			PhysicsParameters.CustomUserPortEnabled = false;
			// 0xFF is 255, so ToString writes "IOBCustomOutput=255" and int.Parse restores 255.
			// The hexadecimal form is not kept in the text.
			PhysicsParameters.IOBCustomOutput = 0xFF;
			PhysicsParameters.DiagnosticMode = false;
			PhysicsParameters.Transceiver1Mode = LISNTransceiverMode.Normal;
			PhysicsParameters.Transceiver2Mode = LISNTransceiverMode.Normal;
			PhysicsParameters.UserPort1Direction = LISNUserPortDirection.Output;
			PhysicsParameters.UserPort2Direction = LISNUserPortDirection.Output;
			PhysicsParameters.LISNType = LISNType.OFF;
			PhysicsParameters.UserPortLine = UserPortLine.Off;
			PhysicsParameters.ProtectiveEarthMode = LISNPEarth.GRO;
			PhysicsParameters.HighPassFilterMode = false;
			// Null, so ToString writes "FrontEndSetup=". How IFrontEndSetup.Parse treats that
			// empty value decides what this field holds after reading.
			PhysicsParameters.FrontEndSetup = null;
			PhysicsParameters.SignalPathOptimization = SignalPathOptimizationMode.Auto;
			PhysicsParameters.Trigger3Output = TriggerOutType.Off;
			PhysicsParameters.Trigger3OutputPolarity = TriggerOutPolarity.Positive;
			PhysicsParameters.Trigger4Output = TriggerOutType.Off;
			PhysicsParameters.Trigger4OutputPolarity = TriggerOutPolarity.Positive;
			// Null, written as an empty value. The parser maps an empty or all-whitespace value
			// back to null.
			PhysicsParameters.SyncRouteConnectedModules = null;
			PhysicsParameters.TriggerTimeQualificationCriterion = TriggerTimeQualificationCriteria.None;
			PhysicsParameters.TriggerTimeQualifyDuration1 = (double)0.0;
			PhysicsParameters.TriggerTimeQualifyDuration2 = (double)0.0;
			PhysicsParameters.ChannelFilterMode = ChannelFilterTapMode.Real;
			PhysicsParameters.IFGainOffset = 0;
			PhysicsParameters.PxiTriggerOutputIndex = 0;
			PhysicsParameters.PxiTriggerOutput = TriggerOutType.Off;
			PhysicsParameters.PxiTriggerOutputPolarity = TriggerOutPolarity.Positive;
			PhysicsParameters.SegmentedCapture = false;
			PhysicsParameters.SegmentCount = 0;
			PhysicsParameters.SegmentPreTrigger = 0.0;
			PhysicsParameters.SegmentPreTriggerPoints = 0;
			PhysicsParameters.SegmentPostTrigger = 0.0;
			PhysicsParameters.SegmentPostTriggerPoints = 0;
			PhysicsParameters.FixedSegmentLength = false;
			PhysicsParameters.FastSegmentRearm = false;
			PhysicsParameters.SegmentTrigger = TriggerSource.Video;
			PhysicsParameters.SegmentTriggerLevel = -40.0;
			PhysicsParameters.SegmentTriggerSlope = TriggerSlope.Positive;
			PhysicsParameters.SegmentLength = (double)0.0;
			PhysicsParameters.SegmentLengthPoints = 0;
			PhysicsParameters.ImageProtect = ImageProtectMode.Off;
			PhysicsParameters.SecondInputAttenuation = (double)20.0;
			PhysicsParameters.SyncRouteGroup = SyncRouteGroup.None;
			PhysicsParameters.LoDithering = false;
			PhysicsParameters.ImageShiftType = ImageShiftFrequency.None;
			PhysicsParameters.ImageShiftCustom = 0.0;
			PhysicsParameters.SegmentTimeout = (double)-1.0;
			PhysicsParameters.SoftwareFilterSelect = SoftwareFirFilterType.None;
			PhysicsParameters.TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable;
			PhysicsParameters.DodgeSpurs = false;
			PhysicsParameters.SegmentTriggerHysteresis = -1.0;
			PhysicsParameters.RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
			PhysicsParameters.AcquisitionPoints64 = 0;
			// This is the last default. GateHoldOff and UsePortInSharedMemoryMap both have
			// properties and ToString lines but get no value in this list, so their starting
			// values are whatever ApdParameters gives them.
			PhysicsParameters.ExternalCombCalibrationCorrections = null;
				
			// Created after the parameters because it takes their Guid. The event accessors below
			// pass the same PhysicsParameters.Guid to the algorithm, so both use one identifier
			// for this request.
			m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
			}

		/// <summary>
		/// The ADCDirect property.
		/// </summary>
		public bool ADCDirect
			{
			set
				{
				// Like every property in this class, the setter forwards the value to the shared
				// ApdParameters object without any check, and the getter reads it from there. No
				// property keeps a value of its own, so a change made through PhysicsParameters
				// shows up here at once, and the reverse is also true.
				PhysicsParameters.ADCDirect = value;
				}
			get
				{
				return PhysicsParameters.ADCDirect;
				}
			}

		/// <summary>
		/// The ADCDither property.
		/// </summary>
		public ADCDitherMode ADCDither
			{
			set
				{
				PhysicsParameters.ADCDither = value;
				}
			get
				{
				return PhysicsParameters.ADCDither;
				}
			}

		/// <summary>
		/// The AcquisitionPoints property.
		/// </summary>
		public int AcquisitionPoints
			{
			set
				{
				// Setting this 32-bit count does not touch AcquisitionPoints64. A caller that
				// needs more than int.MaxValue points, 2147483647, must use the 64-bit property.
				PhysicsParameters.AcquisitionPoints = value;
				}
			get
				{
				return PhysicsParameters.AcquisitionPoints;
				}
			}

		/// <summary>
		/// The AcquisitionTime property.
		/// </summary>
		public double AcquisitionTime
			{
			set
				{
				PhysicsParameters.AcquisitionTime = value;
				}
			get
				{
				return PhysicsParameters.AcquisitionTime;
				}
			}

		/// <summary>
		/// The AutoAttenuator property.
		/// </summary>
		public bool AutoAttenuator
			{
			set
				{
				PhysicsParameters.AutoAttenuator = value;
				}
			get
				{
				return PhysicsParameters.AutoAttenuator;
				}
			}

		/// <summary>
		/// The CenterFrequency property.
		/// </summary>
		public double CenterFrequency
			{
			set
				{
				PhysicsParameters.CenterFrequency = value;
				}
			get
				{
				return PhysicsParameters.CenterFrequency;
				}
			}

		/// <summary>
		/// The DataFormat property.
		/// </summary>
		public DataFormat DataFormat
			{
			set
				{
				PhysicsParameters.DataFormat = value;
				}
			get
				{
				return PhysicsParameters.DataFormat;
				}
			}

		/// <summary>
		/// The DataSourceLocation property.
		/// </summary>
		[CategoryAttribute("DataSource")]
		public string DataSourceLocation
			{
			set
				{
				// Null is forwarded as given. ToString writes null and an empty string alike as
				// "DataSourceLocation=", and the reader maps that back to null.
				PhysicsParameters.DataSourceLocation = value;
				}
			get
				{
				return PhysicsParameters.DataSourceLocation;
				}
			}

		/// <summary>
		/// The DataSourceLocationType property.
		/// </summary>
		[CategoryAttribute("DataSource")]
		public DataSource.LocationType DataSourceLocationType
			{
			set
				{
				PhysicsParameters.DataSourceLocationType = value;
				}
			get
				{
				return PhysicsParameters.DataSourceLocationType;
				}
			}

		/// <summary>
		/// The DataSourceSimulationType property.
		/// </summary>
		[CategoryAttribute("DataSource")]
		public DataSource.SimulationType DataSourceSimulationType
			{
			set
				{
				PhysicsParameters.DataSourceSimulationType = value;
				}
			get
				{
				return PhysicsParameters.DataSourceSimulationType;
				}
			}

		/// <summary>
		/// The DCCoupled property.
		/// </summary>
		public bool DCCoupled
			{
			set
				{
				PhysicsParameters.DCCoupled = value;
				}
			get
				{
				return PhysicsParameters.DCCoupled;
				}
			}

		/// <summary>
		/// The ElecAttBypass property.
		/// </summary>
		public bool ElecAttBypass
			{
			set
				{
				PhysicsParameters.ElecAttBypass = value;
				}
			get
				{
				return PhysicsParameters.ElecAttBypass;
				}
			}

		/// <summary>
		/// The ElecAttenuation property.
		/// </summary>
		public double ElecAttenuation
			{
			set
				{
				PhysicsParameters.ElecAttenuation = value;
				}
			get
				{
				return PhysicsParameters.ElecAttenuation;
				}
			}

		/// <summary>
		/// The ExternalAtten property.
		/// </summary>
		public double ExternalAtten
			{
			set
				{
				PhysicsParameters.ExternalAtten = value;
				}
			get
				{
				return PhysicsParameters.ExternalAtten;
				}
			}

		/// <summary>
		/// The FilterShape property.
		/// </summary>
		public RBWType FilterShape
			{
			set
				{
				PhysicsParameters.FilterShape = value;
				}
			get
				{
				return PhysicsParameters.FilterShape;
				}
			}

		/// <summary>
		/// The FrameTrigOffsetOnce property.
		/// </summary>
		public double FrameTrigOffsetOnce
			{
			set
				{
				PhysicsParameters.FrameTrigOffsetOnce = value;
				}
			get
				{
				return PhysicsParameters.FrameTrigOffsetOnce;
				}
			}

		/// <summary>
		/// The FrameTriggerPeriod property.
		/// </summary>
		public double FrameTriggerPeriod
			{
			set
				{
				PhysicsParameters.FrameTriggerPeriod = value;
				}
			get
				{
				return PhysicsParameters.FrameTriggerPeriod;
				}
			}

		/// <summary>
		/// The FrameTriggerSync property.
		/// </summary>
		public PeriodTrigSyncSource FrameTriggerSync
			{
			set
				{
				PhysicsParameters.FrameTriggerSync = value;
				}
			get
				{
				return PhysicsParameters.FrameTriggerSync;
				}
			}

		/// <summary>
		/// The IFBW property.
		/// </summary>
		public double IFBW
			{
			set
				{
				PhysicsParameters.IFBW = value;
				}
			get
				{
				return PhysicsParameters.IFBW;
				}
			}

		/// <summary>
		/// The IFMixACPFilter property.
		/// </summary>
		public bool IFMixACPFilter
			{
			set
				{
				PhysicsParameters.IFMixACPFilter = value;
				}
			get
				{
				return PhysicsParameters.IFMixACPFilter;
				}
			}

		/// <summary>
		/// The IFWideMax property.
		/// </summary>
		public bool IFWideMax
			{
			set
				{
				PhysicsParameters.IFWideMax = value;
				}
			get
				{
				return PhysicsParameters.IFWideMax;
				}
			}

		/// <summary>
		/// The IFGain property.
		/// </summary>
		public double IFGain
			{
			set
				{
				PhysicsParameters.IFGain = value;
				}
			get
				{
				return PhysicsParameters.IFGain;
				}
			}

		/// <summary>
		/// The IFType property.
		/// </summary>
		public IFTypes IFType
			{
			set
				{
				PhysicsParameters.IFType = value;
				}
			get
				{
				return PhysicsParameters.IFType;
				}
			}

		/// <summary>
		/// The LOMode property.
		/// </summary>
		public LOMode LOMode
			{
			set
				{
				PhysicsParameters.LOMode = value;
				}
			get
				{
				return PhysicsParameters.LOMode;
				}
			}

		/// <summary>
		/// The MechAttenuation property.
		/// </summary>
		public double MechAttenuation
			{
			set
				{
				PhysicsParameters.MechAttenuation = value;
				}
			get
				{
				return PhysicsParameters.MechAttenuation;
				}
			}

		/// <summary>
		/// The PreFilterBW property.
		/// </summary>
		public double PreFilterBW
			{
			set
				{
				PhysicsParameters.PreFilterBW = value;
				}
			get
				{
				return PhysicsParameters.PreFilterBW;
				}
			}

		/// <summary>
		/// The PreFilterEnable property.
		/// </summary>
		public PreFilterEnable PreFilterEnable
			{
			set
				{
				PhysicsParameters.PreFilterEnable = value;
				}
			get
				{
				return PhysicsParameters.PreFilterEnable;
				}
			}

		/// <summary>
		/// The PreAmpMode property.
		/// </summary>
		public PreAmpMode PreAmpMode
			{
			set
				{
				PhysicsParameters.PreAmpMode = value;
				}
			get
				{
				return PhysicsParameters.PreAmpMode;
				}
			}

		/// <summary>
		/// The PreSelectorOffset property.
		/// </summary>
		public double PreSelectorOffset
			{
			set
				{
				PhysicsParameters.PreSelectorOffset = value;
				}
			get
				{
				return PhysicsParameters.PreSelectorOffset;
				}
			}

		/// <summary>
		/// The RecycleData property.
		/// </summary>
		public OffLowMedHigh RecycleData
			{
			set
				{
				PhysicsParameters.RecycleData = value;
				}
			get
				{
				return PhysicsParameters.RecycleData;
				}
			}

		/// <summary>
		/// The RFGain property.
		/// </summary>
		public double RFGain
			{
			set
				{
				PhysicsParameters.RFGain = value;
				}
			get
				{
				return PhysicsParameters.RFGain;
				}
			}

		/// <summary>
		/// The SampleTime property.
		/// </summary>
		public double SampleTime
			{
			set
				{
				PhysicsParameters.SampleTime = value;
				}
			get
				{
				return PhysicsParameters.SampleTime;
				}
			}

		/// <summary>
		/// The SignalInput property.
		/// </summary>
		public SignalInput SignalInput
			{
			set
				{
				PhysicsParameters.SignalInput = value;
				}
			get
				{
				return PhysicsParameters.SignalInput;
				}
			}

		/// <summary>
		/// The TimeCorrections property.
		/// </summary>
		public OnOff TimeCorrections
			{
			set
				{
				PhysicsParameters.TimeCorrections = value;
				}
			get
				{
				return PhysicsParameters.TimeCorrections;
				}
			}

		/// <summary>
		/// The TriggerDelay property.
		/// </summary>
		public double TriggerDelay
			{
			set
				{
				PhysicsParameters.TriggerDelay = value;
				}
			get
				{
				return PhysicsParameters.TriggerDelay;
				}
			}

		/// <summary>
		/// The TriggerDelayPoints property.
		/// </summary>
		public int TriggerDelayPoints
			{
			set
				{
				PhysicsParameters.TriggerDelayPoints = value;
				}
			get
				{
				return PhysicsParameters.TriggerDelayPoints;
				}
			}

		/// <summary>
		/// The TriggerGlitchMaskHigh property.
		/// </summary>
		public double TriggerGlitchMaskHigh
			{
			set
				{
				PhysicsParameters.TriggerGlitchMaskHigh = value;
				}
			get
				{
				return PhysicsParameters.TriggerGlitchMaskHigh;
				}
			}

		/// <summary>
		/// The TriggerGlitchMaskLow property.
		/// </summary>
		public double TriggerGlitchMaskLow
			{
			set
				{
				PhysicsParameters.TriggerGlitchMaskLow = value;
				}
			get
				{
				return PhysicsParameters.TriggerGlitchMaskLow;
				}
			}

		/// <summary>
		/// The TriggerHoldoff property.
		/// </summary>
		public double TriggerHoldoff
			{
			set
				{
				PhysicsParameters.TriggerHoldoff = value;
				}
			get
				{
				return PhysicsParameters.TriggerHoldoff;
				}
			}

		/// <summary>
		/// The TriggerLevel property.
		/// </summary>
		public double TriggerLevel
			{
			set
				{
				PhysicsParameters.TriggerLevel = value;
				}
			get
				{
				return PhysicsParameters.TriggerLevel;
				}
			}

		/// <summary>
		/// The TriggerSlope property.
		/// </summary>
		public TriggerSlope TriggerSlope
			{
			set
				{
				PhysicsParameters.TriggerSlope = value;
				}
			get
				{
				return PhysicsParameters.TriggerSlope;
				}
			}

		/// <summary>
		/// The TriggerSource property.
		/// </summary>
		public TriggerSource TriggerSource
			{
			set
				{
				PhysicsParameters.TriggerSource = value;
				}
			get
				{
				return PhysicsParameters.TriggerSource;
				}
			}

		/// <summary>
		/// The TriggerTimeout property.
		/// </summary>
		public double TriggerTimeout
			{
			set
				{
				PhysicsParameters.TriggerTimeout = value;
				}
			get
				{
				return PhysicsParameters.TriggerTimeout;
				}
			}


		/// <summary>
		/// The Trigger1Output property.
		/// </summary>
		public TriggerOutType Trigger1Output
			{
			set
				{
				PhysicsParameters.Trigger1Output = value;
				}
			get
				{
				return PhysicsParameters.Trigger1Output;
				}
			}

		/// <summary>
		/// The Trigger1OutputPolarity property.
		/// </summary>
		public TriggerOutPolarity Trigger1OutputPolarity
			{
			set
				{
				PhysicsParameters.Trigger1OutputPolarity = value;
				}
			get
				{
				return PhysicsParameters.Trigger1OutputPolarity;
				}
			}

		/// <summary>
		/// The Trigger2Output property.
		/// </summary>
		public TriggerOutType Trigger2Output
			{
			set
				{
				PhysicsParameters.Trigger2Output = value;
				}
			get
				{
				return PhysicsParameters.Trigger2Output;
				}
			}

		/// <summary>
		/// The Trigger2OutputPolarity property.
		/// </summary>
		public TriggerOutPolarity Trigger2OutputPolarity
			{
			set
				{
				PhysicsParameters.Trigger2OutputPolarity = value;
				}
			get
				{
				return PhysicsParameters.Trigger2OutputPolarity;
				}
			}

		/// <summary>
		/// The UsePreSelector property.
		/// </summary>
		public bool UsePreSelector
			{
			set
				{
				PhysicsParameters.UsePreSelector = value;
				}
			get
				{
				return PhysicsParameters.UsePreSelector;
				}
			}

		/// <summary>
		/// The VideoDecimation property.
		/// </summary>
		public int VideoDecimation
			{
			set
				{
				PhysicsParameters.VideoDecimation = value;
				}
			get
				{
				return PhysicsParameters.VideoDecimation;
				}
			}

		/// <summary>
		/// The VideoDecimationMode property.
		/// </summary>
		public AutoManual VideoDecimationMode
			{
			set
				{
				PhysicsParameters.VideoDecimationMode = value;
				}
			get
				{
				return PhysicsParameters.VideoDecimationMode;
				}
			}

		/// <summary>
		/// The FrequencyReferenceSource property.
		/// </summary>
		public FrequencyReferenceType FrequencyReferenceSource
			{
			set
				{
				PhysicsParameters.FrequencyReferenceSource = value;
				}
			get
				{
				return PhysicsParameters.FrequencyReferenceSource;
				}
			}

		/// <summary>
		/// The ExternalReferenceFrequency property.
		/// </summary>
		public double ExternalReferenceFrequency
			{
			set
				{
				PhysicsParameters.ExternalReferenceFrequency = value;
				}
			get
				{
				return PhysicsParameters.ExternalReferenceFrequency;
				}
			}

		/// <summary>
		/// The IQAccuracyMode property.
		/// </summary>
		public bool IQAccuracyMode
			{
			set
				{
				PhysicsParameters.IQAccuracyMode = value;
				}
			get
				{
				return PhysicsParameters.IQAccuracyMode;
				}
			}

		/// <summary>
		/// The SingleCapture property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public bool SingleCapture
			{
			set
				{
				// SingleCapture and ContinuousCapture are separate stored flags. Setting one here
				// does not change the other.
				PhysicsParameters.SingleCapture = value;
				}
			get
				{
				return PhysicsParameters.SingleCapture;
				}
			}

		/// <summary>
		/// The CenterAmptd property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public double CenterAmptd
			{
			set
				{
				PhysicsParameters.CenterAmptd = value;
				}
			get
				{
				return PhysicsParameters.CenterAmptd;
				}
			}

		/// <summary>
		/// The AmptdBinRes property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public double AmptdBinRes
			{
			set
				{
				PhysicsParameters.AmptdBinRes = value;
				}
			get
				{
				return PhysicsParameters.AmptdBinRes;
				}
			}

		/// <summary>
		/// The MeasTime property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public double MeasTime
			{
			set
				{
				PhysicsParameters.MeasTime = value;
				}
			get
				{
				return PhysicsParameters.MeasTime;
				}
			}

		/// <summary>
		/// The BlocksPerCapture property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public int BlocksPerCapture
			{
			set
				{
				// An int that ToString writes with the current culture and the parser reads with
				// int.Parse. A value such as "1.5" would throw a FormatException on reading.
				PhysicsParameters.BlocksPerCapture = value;
				}
			get
				{
				return PhysicsParameters.BlocksPerCapture;
				}
			}

		/// <summary>
		/// The HistogramUpdateRate property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public double HistogramUpdateRate
			{
			set
				{
				PhysicsParameters.HistogramUpdateRate = value;
				}
			get
				{
				return PhysicsParameters.HistogramUpdateRate;
				}
			}

		/// <summary>
		/// The SampleRate property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public double SampleRate
			{
			set
				{
				PhysicsParameters.SampleRate = value;
				}
			get
				{
				return PhysicsParameters.SampleRate;
				}
			}

		/// <summary>
		/// The HistogramSize property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public double HistogramSize
			{
			set
				{
				PhysicsParameters.HistogramSize = value;
				}
			get
				{
				return PhysicsParameters.HistogramSize;
				}
			}

		/// <summary>
		/// The BlockSize property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public double BlockSize
			{
			set
				{
				PhysicsParameters.BlockSize = value;
				}
			get
				{
				return PhysicsParameters.BlockSize;
				}
			}

		/// <summary>
		/// The Shift property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public double Shift
			{
			set
				{
				PhysicsParameters.Shift = value;
				}
			get
				{
				return PhysicsParameters.Shift;
				}
			}

		/// <summary>
		/// The Offset property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public double Offset
			{
			set
				{
				PhysicsParameters.Offset = value;
				}
			get
				{
				return PhysicsParameters.Offset;
				}
			}

		/// <summary>
		/// The HistogramOutOfRange property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public bool HistogramOutOfRange
			{
			set
				{
				PhysicsParameters.HistogramOutOfRange = value;
				}
			get
				{
				return PhysicsParameters.HistogramOutOfRange;
				}
			}

		/// <summary>
		/// The ContinuousCapture property.
		/// </summary>
		[CategoryAttribute("Apd")]
		public bool ContinuousCapture
			{
			set
				{
				PhysicsParameters.ContinuousCapture = value;
				}
			get
				{
				return PhysicsParameters.ContinuousCapture;
				}
			}

		/// <summary>
		/// The FrameTrigSyncGlitchMaskHigh property.
		/// </summary>
		public double FrameTrigSyncGlitchMaskHigh
			{
			set
				{
				PhysicsParameters.FrameTrigSyncGlitchMaskHigh = value;
				}
			get
				{
				return PhysicsParameters.FrameTrigSyncGlitchMaskHigh;
				}
			}

		/// <summary>
		/// The FrameTrigSyncGlitchMaskLow property.
		/// </summary>
		public double FrameTrigSyncGlitchMaskLow
			{
			set
				{
				PhysicsParameters.FrameTrigSyncGlitchMaskLow = value;
				}
			get
				{
				return PhysicsParameters.FrameTrigSyncGlitchMaskLow;
				}
			}

		/// <summary>
		/// The HWAccListIQConfig property.
		/// </summary>
		public HWAccListIQInfo[] HWAccListIQConfig
			{
			set
				{
				// The array is passed on as given, with no copy made here. ToString writes each
				// element with its own ToString, and the parser rebuilds each element with
				// HWAccListIQInfo.Parse. The two forms must agree and must contain no commas,
				// because commas separate the elements in the written line.
				PhysicsParameters.HWAccListIQConfig = value;
				}
			get
				{
				return PhysicsParameters.HWAccListIQConfig;
				}
			}

		/// <summary>
		/// The GateHoldOffMode property.
		/// </summary>
		public GateHoldOffMode GateHoldOffMode
			{
			set
				{
				PhysicsParameters.GateHoldOffMode = value;
				}
			get
				{
				return PhysicsParameters.GateHoldOffMode;
				}
			}

		/// <summary>
		/// The GateHoldOff property.
		/// </summary>
		public double GateHoldOff
			{
			set
				{
				// GateHoldOff has no default assignment in the constructor, unlike GateHoldOffMode
				// above. Its starting value comes from ApdParameters, and ToString still writes
				// it.
				PhysicsParameters.GateHoldOff = value;
				}
			get
				{
				return PhysicsParameters.GateHoldOff;
				}
			}

		/// <summary>
		/// The GateRecoveryMode property.
		/// </summary>
		public GateRecoveryMode GateRecoveryMode
			{
			set
				{
				PhysicsParameters.GateRecoveryMode = value;
				}
			get
				{
				return PhysicsParameters.GateRecoveryMode;
				}
			}

		/// <summary>
		/// The GateRecovery property.
		/// </summary>
		public double GateRecovery
			{
			set
				{
				PhysicsParameters.GateRecovery = value;
				}
			get
				{
				return PhysicsParameters.GateRecovery;
				}
			}

		/// <summary>
		/// The GateDelay property.
		/// </summary>
		public double GateDelay
			{
			set
				{
				PhysicsParameters.GateDelay = value;
				}
			get
				{
				return PhysicsParameters.GateDelay;
				}
			}

		/// <summary>
		/// The GateDuration property.
		/// </summary>
		public double GateDuration
			{
			set
				{
				PhysicsParameters.GateDuration = value;
				}
			get
				{
				return PhysicsParameters.GateDuration;
				}
			}

		/// <summary>
		/// The GateLevel property.
		/// </summary>
		public double GateLevel
			{
			set
				{
				PhysicsParameters.GateLevel = value;
				}
			get
				{
				return PhysicsParameters.GateLevel;
				}
			}

		/// <summary>
		/// The GateMethod property.
		/// </summary>
		public GateMethod GateMethod
			{
			set
				{
				PhysicsParameters.GateMethod = value;
				}
			get
				{
				return PhysicsParameters.GateMethod;
				}
			}

		/// <summary>
		/// The GateSlope property.
		/// </summary>
		public GateSlope GateSlope
			{
			set
				{
				PhysicsParameters.GateSlope = value;
				}
			get
				{
				return PhysicsParameters.GateSlope;
				}
			}

		/// <summary>
		/// The GateSource property.
		/// </summary>
		public GateSource GateSource
			{
			set
				{
				PhysicsParameters.GateSource = value;
				}
			get
				{
				return PhysicsParameters.GateSource;
				}
			}

		/// <summary>
		/// The GateType property.
		/// </summary>
		public GateType GateType
			{
			set
				{
				PhysicsParameters.GateType = value;
				}
			get
				{
				return PhysicsParameters.GateType;
				}
			}

		/// <summary>
		/// The ChannelFilterAlpha property.
		/// </summary>
		public double ChannelFilterAlpha
			{
			set
				{
				PhysicsParameters.ChannelFilterAlpha = value;
				}
			get
				{
				return PhysicsParameters.ChannelFilterAlpha;
				}
			}

		/// <summary>
		/// The ChannelFilterBandwidth property.
		/// </summary>
		public double ChannelFilterBandwidth
			{
			set
				{
				PhysicsParameters.ChannelFilterBandwidth = value;
				}
			get
				{
				return PhysicsParameters.ChannelFilterBandwidth;
				}
			}

		/// <summary>
		/// The ChannelFilterDelay property.
		/// </summary>
		public double ChannelFilterDelay
			{
			set
				{
				PhysicsParameters.ChannelFilterDelay = value;
				}
			get
				{
				return PhysicsParameters.ChannelFilterDelay;
				}
			}

		/// <summary>
		/// The ChannelFilterTapCount property.
		/// </summary>
		public int ChannelFilterTapCount
			{
			set
				{
				PhysicsParameters.ChannelFilterTapCount = value;
				}
			get
				{
				return PhysicsParameters.ChannelFilterTapCount;
				}
			}

		/// <summary>
		/// The ChannelFilterShape property.
		/// </summary>
		public ChannelFilterShapeEnum ChannelFilterShape
			{
			set
				{
				PhysicsParameters.ChannelFilterShape = value;
				}
			get
				{
				return PhysicsParameters.ChannelFilterShape;
				}
			}

		/// <summary>
		/// The ChannelFilterTaps property.
		/// </summary>
		public double[] ChannelFilterTaps
			{
			set
				{
				// The tap array and ChannelFilterTapCount are set independently, and nothing here
				// compares the array length with the count. When reading, the parser sizes the
				// array to the number of comma-separated values it finds, whatever the count says.
				PhysicsParameters.ChannelFilterTaps = value;
				}
			get
				{
				return PhysicsParameters.ChannelFilterTaps;
				}
			}

		/// <summary>
		/// The ForceFrameTrigSync property.
		/// </summary>
		public bool ForceFrameTrigSync
			{
			set
				{
				PhysicsParameters.ForceFrameTrigSync = value;
				}
			get
				{
				return PhysicsParameters.ForceFrameTrigSync;
				}
			}

		/// <summary>
		/// The ResourceHandle property.
		/// </summary>
		public Guid ResourceHandle
			{
			set
				{
				// A Guid stored as given. ToString writes it in the default hyphenated
				// 36-character form, which new Guid(string) reads back.
				PhysicsParameters.ResourceHandle = value;
				}
			get
				{
				return PhysicsParameters.ResourceHandle;
				}
			}

		/// <summary>
		/// The AuxIFOutType property.
		/// </summary>
		[CategoryAttribute("Aux IF Out")]
		public PelraRel.Physics.AuxIFOutType AuxIFOutType
			{
			set
				{
				PhysicsParameters.AuxIFOutType = value;
				}
			get
				{
				return PhysicsParameters.AuxIFOutType;
				}
			}

		/// <summary>
		/// The ArbIFOutFreq property.
		/// </summary>
		[CategoryAttribute("Aux IF Out")]
		public double ArbIFOutFreq
			{
			set
				{
				PhysicsParameters.ArbIFOutFreq = value;
				}
			get
				{
				return PhysicsParameters.ArbIFOutFreq;
				}
			}

		/// <summary>
		/// The SetupOnly property.
		/// </summary>
		public bool SetupOnly
			{
			set
				{
				PhysicsParameters.SetupOnly = value;
				}
			get
				{
				return PhysicsParameters.SetupOnly;
				}
			}

		/// <summary>
		/// The EnableAuxTriggerDelay property.
		/// </summary>
		public bool EnableAuxTriggerDelay
			{
			set
				{
				PhysicsParameters.EnableAuxTriggerDelay = value;
				}
			get
				{
				return PhysicsParameters.EnableAuxTriggerDelay;
				}
			}

		/// <summary>
		/// The ExternalReferenceLockBWType property.
		/// </summary>
		public ExternalReferenceLockBWType ExternalReferenceLockBWType
			{
			set
				{
				PhysicsParameters.ExternalReferenceLockBWType = value;
				}
			get
				{
				return PhysicsParameters.ExternalReferenceLockBWType;
				}
			}

		/// <summary>
		/// The LowBandSwitchBypass property.
		/// </summary>
		public bool LowBandSwitchBypass
			{
			set
				{
				PhysicsParameters.LowBandSwitchBypass = value;
				}
			get
				{
				return PhysicsParameters.LowBandSwitchBypass;
				}
			}

		/// <summary>
		/// The MechanicalAttenuatorBypass property.
		/// </summary>
		public bool MechanicalAttenuatorBypass
			{
			set
				{
				PhysicsParameters.MechanicalAttenuatorBypass = value;
				}
			get
				{
				return PhysicsParameters.MechanicalAttenuatorBypass;
				}
			}

		/// <summary>
		/// The CaptureID property.
		/// </summary>
		[CategoryAttribute("DeepCapture")]
		public Guid CaptureID
			{
			set
				{
				PhysicsParameters.CaptureID = value;
				}
			get
				{
				return PhysicsParameters.CaptureID;
				}
			}

		/// <summary>
		/// The CaptureName property.
		/// </summary>
		[CategoryAttribute("DeepCapture")]
		public string CaptureName
			{
			set
				{
				// Null and empty are both accepted here. After a text round trip either one
				// becomes null, because ToString writes both as an empty value.
				PhysicsParameters.CaptureName = value;
				}
			get
				{
				return PhysicsParameters.CaptureName;
				}
			}

		/// <summary>
		/// The DeepCapture property.
		/// </summary>
		[CategoryAttribute("DeepCapture")]
		public bool DeepCapture
			{
			set
				{
				PhysicsParameters.DeepCapture = value;
				}
			get
				{
				return PhysicsParameters.DeepCapture;
				}
			}

		/// <summary>
		/// The ArbitrarySampleRate property.
		/// </summary>
		public bool ArbitrarySampleRate
			{
			set
				{
				PhysicsParameters.ArbitrarySampleRate = value;
				}
			get
				{
				return PhysicsParameters.ArbitrarySampleRate;
				}
			}
		/// <summary>
		/// The RelativeWBBurstTrigger property.
		/// </summary>
		public bool RelativeWBBurstTrigger
			{
			set
				{
				PhysicsParameters.RelativeWBBurstTrigger = value;
				}
			get
				{
				return PhysicsParameters.RelativeWBBurstTrigger;
				}
			}
		/// <summary>
		/// The RelativeWBBurstTriggerPeakHoldTime property.
		/// </summary>
		public double RelativeWBBurstTriggerPeakHoldTime
			{
			set
				{
				PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = value;
				}
			get
				{
				return PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime;
				}
			}
		/// <summary>
		/// The YtfLowNoise property.
		/// </summary>
		public bool YtfLowNoise
			{
			set
				{
				PhysicsParameters.YtfLowNoise = value;
				}
			get
				{
				return PhysicsParameters.YtfLowNoise;
				}
			}

		
		/// <summary>
		/// The AccumulationMode property.
		/// </summary>
		public AccumulationModeEnum AccumulationMode
			{
			set
				{
				PhysicsParameters.AccumulationMode = value;
				}
			get
				{
				return PhysicsParameters.AccumulationMode;
				}
			}
		/// <summary>
		/// The AccumulationCount property.
		/// </summary>
		public int AccumulationCount
			{
			set
				{
				PhysicsParameters.AccumulationCount = value;
				}
			get
				{
				return PhysicsParameters.AccumulationCount;
				}
			}
		/// <summary>
		/// The AccumulationPeriod property.
		/// </summary>
		public int AccumulationPeriod
			{
			set
				{
				PhysicsParameters.AccumulationPeriod = value;
				}
			get
				{
				return PhysicsParameters.AccumulationPeriod;
				}
			}

		/// <summary>
		/// The CaptureBitPacking property.
		/// </summary>
		public CaptureBitPackingEnum CaptureBitPacking
			{
			set
				{
				PhysicsParameters.CaptureBitPacking = value;
				}
			get
				{
				return PhysicsParameters.CaptureBitPacking;
				}
			}

		/// <summary>
		/// The DataMarshallingObject property.
		/// </summary>
		public DataMarshallingObject DataMarshallingObject
			{
			set
				{
				PhysicsParameters.DataMarshallingObject = value;
				}
			get
				{
				return PhysicsParameters.DataMarshallingObject;
				}
			}

		/// <summary>
		/// The HardbopControl property.
		/// </summary>
		[CategoryAttribute("Hardbop")]
		public FeldsparHardbopControl HardbopControl
			{
			set
				{
				PhysicsParameters.HardbopControl = value;
				}
			get
				{
				return PhysicsParameters.HardbopControl;
				}
			}

		/// <summary>
		/// The GateGlitchMaskHigh property.
		/// </summary>
		public double GateGlitchMaskHigh
			{
			set
				{
				PhysicsParameters.GateGlitchMaskHigh = value;
				}
			get
				{
				return PhysicsParameters.GateGlitchMaskHigh;
				}
			}

		/// <summary>
		/// The GateGlitchMaskLow property.
		/// </summary>
		public double GateGlitchMaskLow
			{
			set
				{
				PhysicsParameters.GateGlitchMaskLow = value;
				}
			get
				{
				return PhysicsParameters.GateGlitchMaskLow;
				}
			}

		/// <summary>
		/// The UseRFPreselector property.
		/// </summary>
		[CategoryAttribute("RF Preselector")]
		public bool UseRFPreselector
			{
			set
				{
				PhysicsParameters.UseRFPreselector = value;
				}
			get
				{
				return PhysicsParameters.UseRFPreselector;
				}
			}

		/// <summary>
		/// The RFPresel_BandLock property.
		/// </summary>
		[CategoryAttribute("RF Preselector")]
		public RFPresel_BandLockEnum RFPresel_BandLock
			{
			set
				{
				PhysicsParameters.RFPresel_BandLock = value;
				}
			get
				{
				return PhysicsParameters.RFPresel_BandLock;
				}
			}

		/// <summary>
		/// The RFPresel_CalPath property.
		/// </summary>
		[CategoryAttribute("RF Preselector")]
		public RFPresel_CalPathEnum RFPresel_CalPath
			{
			set
				{
				PhysicsParameters.RFPresel_CalPath = value;
				}
			get
				{
				return PhysicsParameters.RFPresel_CalPath;
				}
			}

		/// <summary>
		/// The RFPresel_FilterTuningFrequency property.
		/// </summary>
		[CategoryAttribute("RF Preselector")]
		public double RFPresel_FilterTuningFrequency
			{
			set
				{
				PhysicsParameters.RFPresel_FilterTuningFrequency = value;
				}
			get
				{
				return PhysicsParameters.RFPresel_FilterTuningFrequency;
				}
			}

		/// <summary>
		/// The RFPresel_DDSFrequency property.
		/// </summary>
		[CategoryAttribute("RF Preselector")]
		public double RFPresel_DDSFrequency
			{
			set
				{
				PhysicsParameters.RFPresel_DDSFrequency = value;
				}
			get
				{
				return PhysicsParameters.RFPresel_DDSFrequency;
				}
			}

		/// <summary>
		/// The MixerSetup property.
		/// </summary>
		[CategoryAttribute("ExternalMixing")]
		public MixerSetup MixerSetup
			{
			set
				{
				// Stored as given. When written, its own ToString output is escaped onto one line,
				// and MixerSetup.Parse receives that escaped text back.
				PhysicsParameters.MixerSetup = value;
				}
			get
				{
				return PhysicsParameters.MixerSetup;
				}
			}

		/// <summary>
		/// The UseExternalSwitchBox property.
		/// </summary>
		[CategoryAttribute("ExternalSwitchBox")]
		public bool UseExternalSwitchBox
			{
			set
				{
				PhysicsParameters.UseExternalSwitchBox = value;
				}
			get
				{
				return PhysicsParameters.UseExternalSwitchBox;
				}
			}

		/// <summary>
		/// The ExternalRxInSwitch property.
		/// </summary>
		[CategoryAttribute("ExternalSwitchBox")]
		public ExternalSignalInput ExternalRxInSwitch
			{
			set
				{
				PhysicsParameters.ExternalRxInSwitch = value;
				}
			get
				{
				return PhysicsParameters.ExternalRxInSwitch;
				}
			}

		/// <summary>
		/// The ExternalRxPreampOn property.
		/// </summary>
		[CategoryAttribute("ExternalSwitchBox")]
		public bool ExternalRxPreampOn
			{
			set
				{
				PhysicsParameters.ExternalRxPreampOn = value;
				}
			get
				{
				return PhysicsParameters.ExternalRxPreampOn;
				}
			}

		/// <summary>
		/// The ExtAmpCorIDs property.
		/// </summary>
		[CategoryAttribute("ExternalAmpCor")]
		public string[] ExtAmpCorIDs
			{
			set
				{
				// Each ID is written verbatim between commas. An ID that itself contained a comma
				// would be read back as two IDs. An element written as empty text reads back as
				// null.
				PhysicsParameters.ExtAmpCorIDs = value;
				}
			get
				{
				return PhysicsParameters.ExtAmpCorIDs;
				}
			}

		/// <summary>
		/// The ExtendIfFlatness property.
		/// </summary>
		public bool ExtendIfFlatness
			{
			set
				{
				PhysicsParameters.ExtendIfFlatness = value;
				}
			get
				{
				return PhysicsParameters.ExtendIfFlatness;
				}
			}

		/// <summary>
		/// The SyncRoute property.
		/// </summary>
		public SyncConfig SyncRoute
			{
			set
				{
				PhysicsParameters.SyncRoute = value;
				}
			get
				{
				return PhysicsParameters.SyncRoute;
				}
			}

		/// <summary>
		/// The FrequencyMaskTriggerSetup property.
		/// </summary>
		public FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
			{
			set
				{
				// Stored as given. Its ToString output must be "name=value" lines for the escape
				// and regex split in the reader to recover each property.
				PhysicsParameters.FrequencyMaskTriggerSetup = value;
				}
			get
				{
				return PhysicsParameters.FrequencyMaskTriggerSetup;
				}
			}

		/// <summary>
		/// The VarPreampGain property.
		/// </summary>
		public double VarPreampGain
			{
			set
				{
				PhysicsParameters.VarPreampGain = value;
				}
			get
				{
				return PhysicsParameters.VarPreampGain;
				}
			}

		/// <summary>
		/// The FeElectAttenuation property.
		/// </summary>
		public double FeElectAttenuation
			{
			set
				{
				PhysicsParameters.FeElectAttenuation = value;
				}
			get
				{
				return PhysicsParameters.FeElectAttenuation;
				}
			}

		/// <summary>
		/// The AutoFeGainMode property.
		/// </summary>
		public bool AutoFeGainMode
			{
			set
				{
				PhysicsParameters.AutoFeGainMode = value;
				}
			get
				{
				return PhysicsParameters.AutoFeGainMode;
				}
			}

		/// <summary>
		/// The AutoFeGain property.
		/// </summary>
		public double AutoFeGain
			{
			set
				{
				PhysicsParameters.AutoFeGain = value;
				}
			get
				{
				return PhysicsParameters.AutoFeGain;
				}
			}

		/// <summary>
		/// The ExternalRxPreampLevel property.
		/// </summary>
		[CategoryAttribute("ExternalSwitchBox")]
		public ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
			{
			set
				{
				PhysicsParameters.ExternalRxPreampLevel = value;
				}
			get
				{
				return PhysicsParameters.ExternalRxPreampLevel;
				}
			}

		/// <summary>
		/// The CustomUserPortEnabled property.
		/// </summary>
		[CategoryAttribute("RF Presel IOB")]
		public bool CustomUserPortEnabled
			{
			set
				{
				PhysicsParameters.CustomUserPortEnabled = value;
				}
			get
				{
				return PhysicsParameters.CustomUserPortEnabled;
				}
			}

		/// <summary>
		/// The IOBCustomOutput property.
		/// </summary>
		[CategoryAttribute("RF Presel IOB")]
		public int IOBCustomOutput
			{
			set
				{
				// An int stored as given. The constructor default of 255 fits in one byte, but
				// this setter does not limit the range.
				PhysicsParameters.IOBCustomOutput = value;
				}
			get
				{
				return PhysicsParameters.IOBCustomOutput;
				}
			}

		/// <summary>
		/// The DiagnosticMode property.
		/// </summary>
		[CategoryAttribute("RF Presel IOB")]
		public bool DiagnosticMode
			{
			set
				{
				PhysicsParameters.DiagnosticMode = value;
				}
			get
				{
				return PhysicsParameters.DiagnosticMode;
				}
			}

		/// <summary>
		/// The Transceiver1Mode property.
		/// </summary>
		[CategoryAttribute("RF Presel IOB")]
		public LISNTransceiverMode Transceiver1Mode
			{
			set
				{
				PhysicsParameters.Transceiver1Mode = value;
				}
			get
				{
				return PhysicsParameters.Transceiver1Mode;
				}
			}

		/// <summary>
		/// The Transceiver2Mode property.
		/// </summary>
		[CategoryAttribute("RF Presel IOB")]
		public LISNTransceiverMode Transceiver2Mode
			{
			set
				{
				PhysicsParameters.Transceiver2Mode = value;
				}
			get
				{
				return PhysicsParameters.Transceiver2Mode;
				}
			}

		/// <summary>
		/// The UserPort1Direction property.
		/// </summary>
		[CategoryAttribute("RF Presel IOB")]
		public LISNUserPortDirection UserPort1Direction
			{
			set
				{
				PhysicsParameters.UserPort1Direction = value;
				}
			get
				{
				return PhysicsParameters.UserPort1Direction;
				}
			}

		/// <summary>
		/// The UserPort2Direction property.
		/// </summary>
		[CategoryAttribute("RF Presel IOB")]
		public LISNUserPortDirection UserPort2Direction
			{
			set
				{
				PhysicsParameters.UserPort2Direction = value;
				}
			get
				{
				return PhysicsParameters.UserPort2Direction;
				}
			}

		/// <summary>
		/// The LISNType property.
		/// </summary>
		[CategoryAttribute("RF Presel IOB")]
		public LISNType LISNType
			{
			set
				{
				PhysicsParameters.LISNType = value;
				}
			get
				{
				return PhysicsParameters.LISNType;
				}
			}

		/// <summary>
		/// The UserPortLine property.
		/// </summary>
		[CategoryAttribute("RF Presel IOB")]
		public UserPortLine UserPortLine
			{
			set
				{
				PhysicsParameters.UserPortLine = value;
				}
			get
				{
				return PhysicsParameters.UserPortLine;
				}
			}

		/// <summary>
		/// The ProtectiveEarthMode property.
		/// </summary>
		[CategoryAttribute("RF Presel IOB")]
		public LISNPEarth ProtectiveEarthMode
			{
			set
				{
				PhysicsParameters.ProtectiveEarthMode = value;
				}
			get
				{
				return PhysicsParameters.ProtectiveEarthMode;
				}
			}
		
		/// <summary>
		/// The HighPassFilterMode property.
		/// </summary>
		[CategoryAttribute("RF Presel IOB")]
		public bool HighPassFilterMode
			{
			set
				{
				PhysicsParameters.HighPassFilterMode = value;
				}
			get
				{
				return PhysicsParameters.HighPassFilterMode;
				}
			}

		/// <summary>
		/// The FrontEndSetup property.
		/// </summary>
		[CategoryAttribute("Front End Ranging")]
		public IFrontEndSetup FrontEndSetup
			{
			set
				{
				// An interface-typed value. ToString escapes its text like MixerSetup's, and the
				// parser rebuilds it through the static IFrontEndSetup.Parse.
				PhysicsParameters.FrontEndSetup = value;
				}
			get
				{
				return PhysicsParameters.FrontEndSetup;
				}
			}

		/// <summary>
		/// The SignalPathOptimization property.
		/// </summary>
		public SignalPathOptimizationMode SignalPathOptimization
			{
			set
				{
				PhysicsParameters.SignalPathOptimization = value;
				}
			get
				{
				return PhysicsParameters.SignalPathOptimization;
				}
			}

		/// <summary>
		/// The Trigger3Output property.
		/// </summary>
		public TriggerOutType Trigger3Output
			{
			set
				{
				PhysicsParameters.Trigger3Output = value;
				}
			get
				{
				return PhysicsParameters.Trigger3Output;
				}
			}

		/// <summary>
		/// The Trigger3OutputPolarity property.
		/// </summary>
		public TriggerOutPolarity Trigger3OutputPolarity
			{
			set
				{
				PhysicsParameters.Trigger3OutputPolarity = value;
				}
			get
				{
				return PhysicsParameters.Trigger3OutputPolarity;
				}
			}

		/// <summary>
		/// The Trigger4Output property.
		/// </summary>
		public TriggerOutType Trigger4Output
			{
			set
				{
				PhysicsParameters.Trigger4Output = value;
				}
			get
				{
				return PhysicsParameters.Trigger4Output;
				}
			}

		/// <summary>
		/// The Trigger4OutputPolarity property.
		/// </summary>
		public TriggerOutPolarity Trigger4OutputPolarity
			{
			set
				{
				PhysicsParameters.Trigger4OutputPolarity = value;
				}
			get
				{
				return PhysicsParameters.Trigger4OutputPolarity;
				}
			}
		public int[] SyncRouteConnectedModules
			{
			set
				{
				// Stored as given. ToString joins the ints with commas, for example {1, 3} becomes
				// "1,3", and the parser rebuilds an int array of matching length.
				PhysicsParameters.SyncRouteConnectedModules = value;
				}
			get
				{
				return PhysicsParameters.SyncRouteConnectedModules;
				}
			}

		/// <summary>
		/// The TriggerTimeQualificationCriterion property.
		/// </summary>
		public TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
			{
			set
				{
				PhysicsParameters.TriggerTimeQualificationCriterion = value;
				}
			get
				{
				return PhysicsParameters.TriggerTimeQualificationCriterion;
				}
			}

		/// <summary>
		/// The TriggerTimeQualifyDuration1 property.
		/// </summary>
		public double TriggerTimeQualifyDuration1
			{
			set
				{
				PhysicsParameters.TriggerTimeQualifyDuration1 = value;
				}
			get
				{
				return PhysicsParameters.TriggerTimeQualifyDuration1;
				}
			}

		/// <summary>
		/// The TriggerTimeQualifyDuration2 property.
		/// </summary>
		public double TriggerTimeQualifyDuration2
			{
			set
				{
				PhysicsParameters.TriggerTimeQualifyDuration2 = value;
				}
			get
				{
				return PhysicsParameters.TriggerTimeQualifyDuration2;
				}
			}

		/// <summary>
		/// The ChannelFilterMode property.
		/// </summary>
		public ChannelFilterTapMode ChannelFilterMode
			{
			set
				{
				PhysicsParameters.ChannelFilterMode = value;
				}
			get
				{
				return PhysicsParameters.ChannelFilterMode;
				}
			}

		/// <summary>
		/// The IFGainOffset property.
		/// </summary>
		public int IFGainOffset
			{
			set
				{
				PhysicsParameters.IFGainOffset = value;
				}
			get
				{
				return PhysicsParameters.IFGainOffset;
				}
			}

		/// <summary>
		/// The PxiTriggerOutputIndex property.
		/// </summary>
		public int PxiTriggerOutputIndex
			{
			set
				{
				PhysicsParameters.PxiTriggerOutputIndex = value;
				}
			get
				{
				return PhysicsParameters.PxiTriggerOutputIndex;
				}
			}

		/// <summary>
		/// The PxiTriggerOutput property.
		/// </summary>
		public TriggerOutType PxiTriggerOutput
			{
			set
				{
				PhysicsParameters.PxiTriggerOutput = value;
				}
			get
				{
				return PhysicsParameters.PxiTriggerOutput;
				}
			}

		/// <summary>
		/// The PxiTriggerOutputPolarity property.
		/// </summary>
		public TriggerOutPolarity PxiTriggerOutputPolarity
			{
			set
				{
				PhysicsParameters.PxiTriggerOutputPolarity = value;
				}
			get
				{
				return PhysicsParameters.PxiTriggerOutputPolarity;
				}
			}

		/// <summary>
		/// The SegmentedCapture property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public bool SegmentedCapture
			{
			set
				{
				PhysicsParameters.SegmentedCapture = value;
				}
			get
				{
				return PhysicsParameters.SegmentedCapture;
				}
			}

		/// <summary>
		/// The SegmentCount property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public int SegmentCount
			{
			set
				{
				PhysicsParameters.SegmentCount = value;
				}
			get
				{
				return PhysicsParameters.SegmentCount;
				}
			}

		/// <summary>
		/// The SegmentPreTrigger property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public double SegmentPreTrigger
			{
			set
				{
				PhysicsParameters.SegmentPreTrigger = value;
				}
			get
				{
				return PhysicsParameters.SegmentPreTrigger;
				}
			}

		/// <summary>
		/// The SegmentPreTriggerPoints property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public int SegmentPreTriggerPoints
			{
			set
				{
				PhysicsParameters.SegmentPreTriggerPoints = value;
				}
			get
				{
				return PhysicsParameters.SegmentPreTriggerPoints;
				}
			}

		/// <summary>
		/// The SegmentPostTrigger property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public double SegmentPostTrigger
			{
			set
				{
				PhysicsParameters.SegmentPostTrigger = value;
				}
			get
				{
				return PhysicsParameters.SegmentPostTrigger;
				}
			}

		/// <summary>
		/// The SegmentPostTriggerPoints property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public int SegmentPostTriggerPoints
			{
			set
				{
				PhysicsParameters.SegmentPostTriggerPoints = value;
				}
			get
				{
				return PhysicsParameters.SegmentPostTriggerPoints;
				}
			}

		/// <summary>
		/// The FixedSegmentLength property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public bool FixedSegmentLength
			{
			set
				{
				PhysicsParameters.FixedSegmentLength = value;
				}
			get
				{
				return PhysicsParameters.FixedSegmentLength;
				}
			}

		/// <summary>
		/// The FastSegmentRearm property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public bool FastSegmentRearm
			{
			set
				{
				PhysicsParameters.FastSegmentRearm = value;
				}
			get
				{
				return PhysicsParameters.FastSegmentRearm;
				}
			}

		/// <summary>
		/// The SegmentTrigger property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public TriggerSource SegmentTrigger
			{
			set
				{
				PhysicsParameters.SegmentTrigger = value;
				}
			get
				{
				return PhysicsParameters.SegmentTrigger;
				}
			}

		/// <summary>
		/// The SegmentTriggerLevel property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public double SegmentTriggerLevel
			{
			set
				{
				PhysicsParameters.SegmentTriggerLevel = value;
				}
			get
				{
				return PhysicsParameters.SegmentTriggerLevel;
				}
			}

		/// <summary>
		/// The SegmentTriggerSlope property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public TriggerSlope SegmentTriggerSlope
			{
			set
				{
				PhysicsParameters.SegmentTriggerSlope = value;
				}
			get
				{
				return PhysicsParameters.SegmentTriggerSlope;
				}
			}

		/// <summary>
		/// The SegmentLength property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public double SegmentLength
			{
			set
				{
				PhysicsParameters.SegmentLength = value;
				}
			get
				{
				return PhysicsParameters.SegmentLength;
				}
			}

		/// <summary>
		/// The SegmentLengthPoints property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public int SegmentLengthPoints
			{
			set
				{
				PhysicsParameters.SegmentLengthPoints = value;
				}
			get
				{
				return PhysicsParameters.SegmentLengthPoints;
				}
			}
		/// <summary>
		/// The ImageProtect property.
		/// </summary>
		public ImageProtectMode ImageProtect
			{
			set
				{
				PhysicsParameters.ImageProtect = value;
				}
			get
				{
				return PhysicsParameters.ImageProtect;
				}
			}
		/// <summary>
		/// The SecondInputAttenuation property.
		/// </summary>
		public double SecondInputAttenuation
			{
			set
				{
				PhysicsParameters.SecondInputAttenuation = value;
				}
			get
				{
				return PhysicsParameters.SecondInputAttenuation;
				}
			}

		/// <summary>
		/// The SyncRouteGroup property.
		/// </summary>
		public SyncRouteGroup SyncRouteGroup
			{
			set
				{
				PhysicsParameters.SyncRouteGroup = value;
				}
			get
				{
				return PhysicsParameters.SyncRouteGroup;
				}
			}

		/// <summary>
		/// The LoDithering property.
		/// </summary>
		public bool LoDithering
			{
			set
				{
				PhysicsParameters.LoDithering = value;
				}
			get
				{
				return PhysicsParameters.LoDithering;
				}
			}

		/// <summary>
		/// The ImageShiftType property.
		/// </summary>
		[CategoryAttribute("ImageProtection")]
		public ImageShiftFrequency ImageShiftType
			{
			set
				{
				PhysicsParameters.ImageShiftType = value;
				}
			get
				{
				return PhysicsParameters.ImageShiftType;
				}
			}

		/// <summary>
		/// The ImageShiftCustom property.
		/// </summary>
		[CategoryAttribute("ImageProtection")]
		public double ImageShiftCustom
			{
			set
				{
				PhysicsParameters.ImageShiftCustom = value;
				}
			get
				{
				return PhysicsParameters.ImageShiftCustom;
				}
			}

		/// <summary>
		/// The SegmentTimeout property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public double SegmentTimeout
			{
			set
				{
				PhysicsParameters.SegmentTimeout = value;
				}
			get
				{
				return PhysicsParameters.SegmentTimeout;
				}
			}

		/// <summary>
		/// The SoftwareFilterSelect property.
		/// </summary>
		public SoftwareFirFilterType SoftwareFilterSelect
			{
			set
				{
				PhysicsParameters.SoftwareFilterSelect = value;
				}
			get
				{
				return PhysicsParameters.SoftwareFilterSelect;
				}
			}

		/// <summary>
		/// The TRPortPathSelect property.
		/// </summary>
		public TRPortPathSelection TRPortPathSelect
			{
			set
				{
				PhysicsParameters.TRPortPathSelect = value;
				}
			get
				{
				return PhysicsParameters.TRPortPathSelect;
				}
			}

		/// <summary>
		/// The DodgeSpurs property.
		/// </summary>
		public bool DodgeSpurs
			{
			set
				{
				PhysicsParameters.DodgeSpurs = value;
				}
			get
				{
				return PhysicsParameters.DodgeSpurs;
				}
			}

		/// <summary>
		/// The SegmentTriggerHysteresis property.
		/// </summary>
		[CategoryAttribute("Segmented Capture")]
		public double SegmentTriggerHysteresis
			{
			set
				{
				PhysicsParameters.SegmentTriggerHysteresis = value;
				}
			get
				{
				return PhysicsParameters.SegmentTriggerHysteresis;
				}
			}

		/// <summary>
		/// The RFPresel_Filter_Selection property.
		/// </summary>
		[CategoryAttribute("RF Preselector")]
		public RFPresel_Filter_Selection RFPresel_Filter_Selection
			{
			set
				{
				PhysicsParameters.RFPresel_Filter_Selection = value;
				}
			get
				{
				return PhysicsParameters.RFPresel_Filter_Selection;
				}
			}

		/// <summary>
		/// The AcquisitionPoints64 property.
		/// </summary>
		public long AcquisitionPoints64
			{
			set
				{
				// A long counterpart to AcquisitionPoints. ToString writes it and long.Parse reads
				// it, so values above int.MaxValue, such as 3000000000, survive the round trip.
				PhysicsParameters.AcquisitionPoints64 = value;
				}
			get
				{
				return PhysicsParameters.AcquisitionPoints64;
				}
			}

		/// <summary>
		/// The UsePortInSharedMemoryMap property.
		/// </summary>
		public bool UsePortInSharedMemoryMap
			{
			set
				{
				// Has no constructor default. ToString writes it and the parser reads it as a bool
				// like the other flags.
				PhysicsParameters.UsePortInSharedMemoryMap = value;
				}
			get
				{
				return PhysicsParameters.UsePortInSharedMemoryMap;
				}
			}
		/// <summary>
		/// The ExternalCombCalibrationCorrections property.
		/// </summary>
		[CategoryAttribute("ExternalCombCalibration")]
		[PhysicsTestEditorAttribute("ExternalCombCalibratorGuidSetupEditor", false)]
		public Guid[] ExternalCombCalibrationCorrections
			{
			set
				{
				// Each Guid is written in the default hyphenated form and joined with commas.
				// Guid.Parse reads each piece back in the parser.
				PhysicsParameters.ExternalCombCalibrationCorrections = value;
				}
			get
				{
				return PhysicsParameters.ExternalCombCalibrationCorrections;
				}
			}

		/// <summary>
		/// Event set for listening to the WaitForTrigger event.
		/// </summary>
		public event WaitForTriggerEventHandler WaitForTrigger
			{
			add
				{
				// Enter is called before the try, so the finally only runs Exit once the lock is
				// actually held. The single m_eventLock object is shared by all four events, so
				// adding or removing any handler on this request waits for any other add or remove
				// to finish.
				System.Threading.Monitor.Enter(m_eventLock);
				try
					{
					// If the algorithm does not implement IApdEventsAlgorithm, the as-cast gives
					// null and the handler is dropped without an error. Subscribing then has no
					// effect, and no exception tells the caller.
					IApdEventsAlgorithm algo = m_algorithm as IApdEventsAlgorithm;
					// The handler is registered together with this request's parameter Guid. The
					// remove accessor passes the same Guid, so both calls must see the same
					// PhysicsParameters object for the algorithm to find the handler again.
					if (algo != null)
						algo.AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
					}
				finally
					{
					// Runs even if the algorithm's add call throws, so a failed subscription never
					// leaves m_eventLock held. A held lock would block every later add or remove
					// on this request.
					System.Threading.Monitor.Exit(m_eventLock);
					}
				}
			remove
				{
				// Removal takes the same lock, cast and Guid as add. When the cast fails nothing
				// is removed, which matches an add that registered nothing.
				System.Threading.Monitor.Enter(m_eventLock);
				try
					{
					IApdEventsAlgorithm algo = m_algorithm as IApdEventsAlgorithm;
					if (algo != null)
						algo.RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
					}
				finally
					{
					System.Threading.Monitor.Exit(m_eventLock);
					}
				}
			}

		/// <summary>
		/// Event set for listening to the Triggered event.
		/// </summary>
		public event EventHandler Triggered
			{
			add
				{
				System.Threading.Monitor.Enter(m_eventLock);
				try
					{
					// Triggered uses the plain EventHandler type, while the other three events use
					// their own delegate types. Otherwise it follows the same lock, cast and
					// forward sequence.
					IApdEventsAlgorithm algo = m_algorithm as IApdEventsAlgorithm;
					if (algo != null)
						algo.AddTriggeredEventHandler(value, PhysicsParameters.Guid);
					}
				finally
					{
					System.Threading.Monitor.Exit(m_eventLock);
					}
				}
			remove
				{
				System.Threading.Monitor.Enter(m_eventLock);
				try
					{
					// If the algorithm is swapped for one without the interface between add and
					// remove, this cast fails and the earlier registration stays with the old
					// algorithm.
					IApdEventsAlgorithm algo = m_algorithm as IApdEventsAlgorithm;
					if (algo != null)
						algo.RemoveTriggeredEventHandler(value, PhysicsParameters.Guid);
					}
				finally
					{
					System.Threading.Monitor.Exit(m_eventLock);
					}
				}
			}

		/// <summary>
		/// Event set for listening to the Complete event.
		/// </summary>
		public event CompleteEventHandler Complete
			{
			add
				{
				System.Threading.Monitor.Enter(m_eventLock);
				try
					{
					// Complete handlers are registered with the algorithm in the same way, keyed
					// by the parameter Guid.
					IApdEventsAlgorithm algo = m_algorithm as IApdEventsAlgorithm;
					if (algo != null)
						algo.AddCompleteEventHandler(value, PhysicsParameters.Guid);
					}
				finally
					{
					System.Threading.Monitor.Exit(m_eventLock);
					}
				}
			remove
				{
				System.Threading.Monitor.Enter(m_eventLock);
				try
					{
					IApdEventsAlgorithm algo = m_algorithm as IApdEventsAlgorithm;
					if (algo != null)
						algo.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
					}
				finally
					{
					System.Threading.Monitor.Exit(m_eventLock);
					}
				}
			}

		/// <summary>
		/// Fires when measurements are updated and ready for persistence use.
		/// </summary>
		public event NewPersistenceDataEventHandler NewPersistenceData
			{
			add
				{
				System.Threading.Monitor.Enter(m_eventLock);
				try
					{
					// Persistence handlers go through the same lock, cast and forward sequence as
					// the other events.
					IApdEventsAlgorithm algo = m_algorithm as IApdEventsAlgorithm;
					if (algo != null)
						algo.AddNewPersistenceDataEventHandler(value, PhysicsParameters.Guid);
					}
				finally
					{
					System.Threading.Monitor.Exit(m_eventLock);
					}
				}
			remove
				{
				System.Threading.Monitor.Enter(m_eventLock);
				try
					{
					// Removal mirrors add. A handler that was never added, or was added while the
					// cast failed, is passed to the algorithm's remove method all the same.
					IApdEventsAlgorithm algo = m_algorithm as IApdEventsAlgorithm;
					if (algo != null)
						algo.RemoveNewPersistenceDataEventHandler(value, PhysicsParameters.Guid);
					}
				finally
					{
					System.Threading.Monitor.Exit(m_eventLock);
					}
				}
			}

		/// <summary>
		/// Writes every setting as one "Name=value" line in the format ParsePropertyFromString
		/// reads back. Arrays are comma-joined on one line, a null array or string is written as an
		/// empty value, and nested setup objects are flattened onto one line. Numbers use the
		/// current culture's default formatting, except channel filter taps, which use the
		/// invariant culture.
		/// </summary>
		public override string ToString()
		{
			// Builds one line per setting in a fixed order. Each line ends with
			// Environment.NewLine from AppendLine, including the last. The reader applies one
			// name/value pair per call by exact name, so the line order only affects how the text
			// looks.
			StringBuilder sb = new StringBuilder();
			// bool.ToString writes "True" or "False", and bool.Parse in the reader accepts them
			// without regard to case.
			sb.AppendLine("ADCDirect=" + this.ADCDirect.ToString());
			// Enums are written by member name through Enum.ToString, the form Enum.Parse reads
			// back. A value with no named member is written as its number, which Enum.Parse also
			// accepts.
			sb.AppendLine("ADCDither=" + this.ADCDither.ToString());
			sb.AppendLine("AcquisitionPoints=" + this.AcquisitionPoints.ToString());
			// Doubles here use default current-culture formatting. 0.001 becomes "0.001" or
			// "0,001" depending on the culture's decimal mark, and the reader's double.Parse must
			// run under the same culture.
			sb.AppendLine("AcquisitionTime=" + this.AcquisitionTime.ToString());
			sb.AppendLine("AutoAttenuator=" + this.AutoAttenuator.ToString());
			sb.AppendLine("CenterFrequency=" + this.CenterFrequency.ToString());
			sb.AppendLine("DataFormat=" + this.DataFormat.ToString());
			// Null is written as an empty value, the same text an empty string produces. The
			// reader cannot tell the two apart and chooses null.
			if (this.DataSourceLocation == null)
				{
				sb.AppendLine("DataSourceLocation=");
				}
			else
				{
				sb.AppendLine("DataSourceLocation=" + this.DataSourceLocation);
				}
			sb.AppendLine("DataSourceLocationType=" + this.DataSourceLocationType.ToString());
			sb.AppendLine("DataSourceSimulationType=" + this.DataSourceSimulationType.ToString());
			sb.AppendLine("DCCoupled=" + this.DCCoupled.ToString());
			sb.AppendLine("ElecAttBypass=" + this.ElecAttBypass.ToString());
			sb.AppendLine("ElecAttenuation=" + this.ElecAttenuation.ToString());
			sb.AppendLine("ExternalAtten=" + this.ExternalAtten.ToString());
			sb.AppendLine("FilterShape=" + this.FilterShape.ToString());
			sb.AppendLine("FrameTrigOffsetOnce=" + this.FrameTrigOffsetOnce.ToString());
			sb.AppendLine("FrameTriggerPeriod=" + this.FrameTriggerPeriod.ToString());
			sb.AppendLine("FrameTriggerSync=" + this.FrameTriggerSync.ToString());
			sb.AppendLine("IFBW=" + this.IFBW.ToString());
			sb.AppendLine("IFMixACPFilter=" + this.IFMixACPFilter.ToString());
			sb.AppendLine("IFWideMax=" + this.IFWideMax.ToString());
			sb.AppendLine("IFGain=" + this.IFGain.ToString());
			sb.AppendLine("IFType=" + this.IFType.ToString());
			sb.AppendLine("LOMode=" + this.LOMode.ToString());
			sb.AppendLine("MechAttenuation=" + this.MechAttenuation.ToString());
			sb.AppendLine("PreFilterBW=" + this.PreFilterBW.ToString());
			sb.AppendLine("PreFilterEnable=" + this.PreFilterEnable.ToString());
			sb.AppendLine("PreAmpMode=" + this.PreAmpMode.ToString());
			sb.AppendLine("PreSelectorOffset=" + this.PreSelectorOffset.ToString());
			sb.AppendLine("RecycleData=" + this.RecycleData.ToString());
			sb.AppendLine("RFGain=" + this.RFGain.ToString());
			sb.AppendLine("SampleTime=" + this.SampleTime.ToString());
			sb.AppendLine("SignalInput=" + this.SignalInput.ToString());
			sb.AppendLine("TimeCorrections=" + this.TimeCorrections.ToString());
			sb.AppendLine("TriggerDelay=" + this.TriggerDelay.ToString());
			sb.AppendLine("TriggerDelayPoints=" + this.TriggerDelayPoints.ToString());
			sb.AppendLine("TriggerGlitchMaskHigh=" + this.TriggerGlitchMaskHigh.ToString());
			sb.AppendLine("TriggerGlitchMaskLow=" + this.TriggerGlitchMaskLow.ToString());
			sb.AppendLine("TriggerHoldoff=" + this.TriggerHoldoff.ToString());
			sb.AppendLine("TriggerLevel=" + this.TriggerLevel.ToString());
			sb.AppendLine("TriggerSlope=" + this.TriggerSlope.ToString());
			sb.AppendLine("TriggerSource=" + this.TriggerSource.ToString());
			sb.AppendLine("TriggerTimeout=" + this.TriggerTimeout.ToString());
			sb.AppendLine("Trigger1Output=" + this.Trigger1Output.ToString());
			sb.AppendLine("Trigger1OutputPolarity=" + this.Trigger1OutputPolarity.ToString());
			sb.AppendLine("Trigger2Output=" + this.Trigger2Output.ToString());
			sb.AppendLine("Trigger2OutputPolarity=" + this.Trigger2OutputPolarity.ToString());
			sb.AppendLine("UsePreSelector=" + this.UsePreSelector.ToString());
			sb.AppendLine("VideoDecimation=" + this.VideoDecimation.ToString());
			sb.AppendLine("VideoDecimationMode=" + this.VideoDecimationMode.ToString());
			sb.AppendLine("FrequencyReferenceSource=" + this.FrequencyReferenceSource.ToString());
			sb.AppendLine("ExternalReferenceFrequency=" + this.ExternalReferenceFrequency.ToString());
			sb.AppendLine("IQAccuracyMode=" + this.IQAccuracyMode.ToString());
			sb.AppendLine("SingleCapture=" + this.SingleCapture.ToString());
			sb.AppendLine("CenterAmptd=" + this.CenterAmptd.ToString());
			sb.AppendLine("AmptdBinRes=" + this.AmptdBinRes.ToString());
			sb.AppendLine("MeasTime=" + this.MeasTime.ToString());
			sb.AppendLine("BlocksPerCapture=" + this.BlocksPerCapture.ToString());
			sb.AppendLine("HistogramUpdateRate=" + this.HistogramUpdateRate.ToString());
			sb.AppendLine("SampleRate=" + this.SampleRate.ToString());
			sb.AppendLine("HistogramSize=" + this.HistogramSize.ToString());
			sb.AppendLine("BlockSize=" + this.BlockSize.ToString());
			sb.AppendLine("Shift=" + this.Shift.ToString());
			sb.AppendLine("Offset=" + this.Offset.ToString());
			sb.AppendLine("HistogramOutOfRange=" + this.HistogramOutOfRange.ToString());
			sb.AppendLine("ContinuousCapture=" + this.ContinuousCapture.ToString());
			sb.AppendLine("FrameTrigSyncGlitchMaskHigh=" + this.FrameTrigSyncGlitchMaskHigh.ToString());
			sb.AppendLine("FrameTrigSyncGlitchMaskLow=" + this.FrameTrigSyncGlitchMaskLow.ToString());
			// A null array and an empty array both produce "HWAccListIQConfig=". For zero elements
			// the loop below appends nothing between the name and the line break.
			if (this.HWAccListIQConfig == null)
				{
				sb.AppendLine("HWAccListIQConfig=");
				}
			else
				{
				// Append, not AppendLine, keeps all elements on the name's line. The
				// AppendLine("") after the loop ends that line.
				sb.Append("HWAccListIQConfig=");
				for (int i = 0; i < this.HWAccListIQConfig.Length; i++)
					{
					// Every element but the first is preceded by a comma. For elements A, B and C
					// this writes "A,B,C", and the reader splits on those same commas.
					sb.Append((i > 0 ? "," : "") + this.HWAccListIQConfig[i].ToString());
					}
				sb.AppendLine("");
				}
			sb.AppendLine("GateHoldOffMode=" + this.GateHoldOffMode.ToString());
			sb.AppendLine("GateHoldOff=" + this.GateHoldOff.ToString());
			sb.AppendLine("GateRecoveryMode=" + this.GateRecoveryMode.ToString());
			sb.AppendLine("GateRecovery=" + this.GateRecovery.ToString());
			sb.AppendLine("GateDelay=" + this.GateDelay.ToString());
			sb.AppendLine("GateDuration=" + this.GateDuration.ToString());
			sb.AppendLine("GateLevel=" + this.GateLevel.ToString());
			sb.AppendLine("GateMethod=" + this.GateMethod.ToString());
			sb.AppendLine("GateSlope=" + this.GateSlope.ToString());
			sb.AppendLine("GateSource=" + this.GateSource.ToString());
			sb.AppendLine("GateType=" + this.GateType.ToString());
			sb.AppendLine("ChannelFilterAlpha=" + this.ChannelFilterAlpha.ToString());
			sb.AppendLine("ChannelFilterBandwidth=" + this.ChannelFilterBandwidth.ToString());
			sb.AppendLine("ChannelFilterDelay=" + this.ChannelFilterDelay.ToString());
			sb.AppendLine("ChannelFilterTapCount=" + this.ChannelFilterTapCount.ToString());
			sb.AppendLine("ChannelFilterShape=" + this.ChannelFilterShape.ToString());
			// Same null and empty handling as the array above. A null tap array writes
			// "ChannelFilterTaps=" and reads back as null.
			if (this.ChannelFilterTaps == null)
				{
				sb.AppendLine("ChannelFilterTaps=");
				}
			else
				{
				sb.Append("ChannelFilterTaps=");
				for (int i = 0; i < this.ChannelFilterTaps.Length; i++)
					{
					// Only the taps use the invariant culture, so a tap of 0.5 is always written
					// "0.5". Under a culture with a comma decimal mark, "0,5" would be split into
					// two elements by the reader. The reader parses taps with the invariant
					// culture as well.
					sb.Append((i > 0 ? "," : "") + this.ChannelFilterTaps[i].ToString(CultureInfo.InvariantCulture));
					}
				sb.AppendLine("");
				}
			sb.AppendLine("ForceFrameTrigSync=" + this.ForceFrameTrigSync.ToString());
			// Guid.ToString() gives the hyphenated 36-character form that new Guid(string) in the
			// reader accepts.
			sb.AppendLine("ResourceHandle=" + this.ResourceHandle.ToString());
			sb.AppendLine("AuxIFOutType=" + this.AuxIFOutType.ToString());
			sb.AppendLine("ArbIFOutFreq=" + this.ArbIFOutFreq.ToString());
			sb.AppendLine("SetupOnly=" + this.SetupOnly.ToString());
			sb.AppendLine("EnableAuxTriggerDelay=" + this.EnableAuxTriggerDelay.ToString());
			sb.AppendLine("ExternalReferenceLockBWType=" + this.ExternalReferenceLockBWType.ToString());
			sb.AppendLine("LowBandSwitchBypass=" + this.LowBandSwitchBypass.ToString());
			sb.AppendLine("MechanicalAttenuatorBypass=" + this.MechanicalAttenuatorBypass.ToString());
			sb.AppendLine("CaptureID=" + this.CaptureID.ToString());
			// Null and empty both become "CaptureName=", which reads back as null.
			if (this.CaptureName == null)
				{
				sb.AppendLine("CaptureName=");
				}
			else
				{
				sb.AppendLine("CaptureName=" + this.CaptureName);
				}
			sb.AppendLine("DeepCapture=" + this.DeepCapture.ToString());
			sb.AppendLine("ArbitrarySampleRate=" + this.ArbitrarySampleRate.ToString());
			sb.AppendLine("RelativeWBBurstTrigger=" + this.RelativeWBBurstTrigger.ToString());
			sb.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + this.RelativeWBBurstTriggerPeakHoldTime.ToString());
			sb.AppendLine("YtfLowNoise=" + this.YtfLowNoise.ToString());
			sb.AppendLine("AccumulationMode=" + this.AccumulationMode.ToString());
			sb.AppendLine("AccumulationCount=" + this.AccumulationCount.ToString());
			sb.AppendLine("AccumulationPeriod=" + this.AccumulationPeriod.ToString());
			sb.AppendLine("CaptureBitPacking=" + this.CaptureBitPacking.ToString());
			sb.AppendLine("GateGlitchMaskHigh=" + this.GateGlitchMaskHigh.ToString());
			sb.AppendLine("GateGlitchMaskLow=" + this.GateGlitchMaskLow.ToString());
			sb.AppendLine("UseRFPreselector=" + this.UseRFPreselector.ToString());
			sb.AppendLine("RFPresel_BandLock=" + this.RFPresel_BandLock.ToString());
			sb.AppendLine("RFPresel_CalPath=" + this.RFPresel_CalPath.ToString());
			sb.AppendLine("RFPresel_FilterTuningFrequency=" + this.RFPresel_FilterTuningFrequency.ToString());
			sb.AppendLine("RFPresel_DDSFrequency=" + this.RFPresel_DDSFrequency.ToString());
			// A null setup gives an empty value, and what MixerSetup.Parse makes of that decides
			// the value after reading.
			if (this.MixerSetup == null)
				{
				sb.AppendLine("MixerSetup=");
				}
			else
				{
				// The nested object's multi-line text is flattened: "=" becomes "&", each line
				// break becomes "|", and "," becomes "%". Nested text "A=1", line break, "B=2,3"
				// is written as "MixerSetup=A&1|B&2%3". The whole object then sits on one line
				// with no extra '=' or commas.
				sb.AppendLine("MixerSetup=" + this.MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
				}
			sb.AppendLine("UseExternalSwitchBox=" + this.UseExternalSwitchBox.ToString());
			sb.AppendLine("ExternalRxInSwitch=" + this.ExternalRxInSwitch.ToString());
			sb.AppendLine("ExternalRxPreampOn=" + this.ExternalRxPreampOn.ToString());
			// Null gives an empty value, which the reader turns back into null.
			if (this.ExtAmpCorIDs == null)
				{
				sb.AppendLine("ExtAmpCorIDs=");
				}
			else
				{
				sb.Append("ExtAmpCorIDs=");
				for (int i = 0; i < this.ExtAmpCorIDs.Length; i++)
					{
					// IDs are written verbatim, so the reader's comma split only restores them as
					// long as no ID contains a comma.
					sb.Append((i > 0 ? "," : "") + this.ExtAmpCorIDs[i].ToString());
					}
				sb.AppendLine("");
				}
			sb.AppendLine("ExtendIfFlatness=" + this.ExtendIfFlatness.ToString());
			sb.AppendLine("SyncRoute=" + this.SyncRoute.ToString());
			// A null setup writes an empty value, but the reader's branch for this name always
			// creates a new object, so null does not survive the round trip.
			if (this.FrequencyMaskTriggerSetup == null)
				{
				sb.AppendLine("FrequencyMaskTriggerSetup=");
				}
			else
				{
				// Escaped the same way as MixerSetup. The reader undoes it by splitting on '|',
				// matching each piece at '&' and turning '%' back into ','.
				sb.AppendLine("FrequencyMaskTriggerSetup=" + this.FrequencyMaskTriggerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
				}
			sb.AppendLine("VarPreampGain=" + this.VarPreampGain.ToString());
			sb.AppendLine("FeElectAttenuation=" + this.FeElectAttenuation.ToString());
			sb.AppendLine("AutoFeGainMode=" + this.AutoFeGainMode.ToString());
			sb.AppendLine("AutoFeGain=" + this.AutoFeGain.ToString());
			sb.AppendLine("ExternalRxPreampLevel=" + this.ExternalRxPreampLevel.ToString());
			sb.AppendLine("CustomUserPortEnabled=" + this.CustomUserPortEnabled.ToString());
			sb.AppendLine("IOBCustomOutput=" + this.IOBCustomOutput.ToString());
			sb.AppendLine("DiagnosticMode=" + this.DiagnosticMode.ToString());
			sb.AppendLine("Transceiver1Mode=" + this.Transceiver1Mode.ToString());
			sb.AppendLine("Transceiver2Mode=" + this.Transceiver2Mode.ToString());
			sb.AppendLine("UserPort1Direction=" + this.UserPort1Direction.ToString());
			sb.AppendLine("UserPort2Direction=" + this.UserPort2Direction.ToString());
			sb.AppendLine("LISNType=" + this.LISNType.ToString());
			sb.AppendLine("UserPortLine=" + this.UserPortLine.ToString());
			sb.AppendLine("ProtectiveEarthMode=" + this.ProtectiveEarthMode.ToString());
			sb.AppendLine("HighPassFilterMode=" + this.HighPassFilterMode.ToString());
			if (this.FrontEndSetup == null)
				{
				sb.AppendLine("FrontEndSetup=");
				}
			else
				{
				// Escaped like the two setup objects above. IFrontEndSetup.Parse receives the
				// escaped text unchanged.
				sb.AppendLine("FrontEndSetup=" + this.FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
				}
			sb.AppendLine("SignalPathOptimization=" + this.SignalPathOptimization.ToString());
			sb.AppendLine("Trigger3Output=" + this.Trigger3Output.ToString());
			sb.AppendLine("Trigger3OutputPolarity=" + this.Trigger3OutputPolarity.ToString());
			sb.AppendLine("Trigger4Output=" + this.Trigger4Output.ToString());
			sb.AppendLine("Trigger4OutputPolarity=" + this.Trigger4OutputPolarity.ToString());
			// Null gives an empty value, and the reader restores null.
			if (this.SyncRouteConnectedModules == null)
				{
				sb.AppendLine("SyncRouteConnectedModules=");
				}
			else
				{
				sb.Append("SyncRouteConnectedModules=");
				for (int i = 0; i < this.SyncRouteConnectedModules.Length; i++)
					{
					// Ints are comma-joined, so {2, 5, 7} becomes "2,5,7". int.Parse in the reader
					// rebuilds a three-element array from it.
					sb.Append((i > 0 ? "," : "") + this.SyncRouteConnectedModules[i].ToString());
					}
				sb.AppendLine("");
				}
			sb.AppendLine("TriggerTimeQualificationCriterion=" + this.TriggerTimeQualificationCriterion.ToString());
			sb.AppendLine("TriggerTimeQualifyDuration1=" + this.TriggerTimeQualifyDuration1.ToString());
			sb.AppendLine("TriggerTimeQualifyDuration2=" + this.TriggerTimeQualifyDuration2.ToString());
			sb.AppendLine("ChannelFilterMode=" + this.ChannelFilterMode.ToString());
			sb.AppendLine("IFGainOffset=" + this.IFGainOffset.ToString());
			sb.AppendLine("PxiTriggerOutputIndex=" + this.PxiTriggerOutputIndex.ToString());
			sb.AppendLine("PxiTriggerOutput=" + this.PxiTriggerOutput.ToString());
			sb.AppendLine("PxiTriggerOutputPolarity=" + this.PxiTriggerOutputPolarity.ToString());
			sb.AppendLine("SegmentedCapture=" + this.SegmentedCapture.ToString());
			sb.AppendLine("SegmentCount=" + this.SegmentCount.ToString());
			sb.AppendLine("SegmentPreTrigger=" + this.SegmentPreTrigger.ToString());
			sb.AppendLine("SegmentPreTriggerPoints=" + this.SegmentPreTriggerPoints.ToString());
			sb.AppendLine("SegmentPostTrigger=" + this.SegmentPostTrigger.ToString());
			sb.AppendLine("SegmentPostTriggerPoints=" + this.SegmentPostTriggerPoints.ToString());
			sb.AppendLine("FixedSegmentLength=" + this.FixedSegmentLength.ToString());
			sb.AppendLine("FastSegmentRearm=" + this.FastSegmentRearm.ToString());
			sb.AppendLine("SegmentTrigger=" + this.SegmentTrigger.ToString());
			sb.AppendLine("SegmentTriggerLevel=" + this.SegmentTriggerLevel.ToString());
			sb.AppendLine("SegmentTriggerSlope=" + this.SegmentTriggerSlope.ToString());
			sb.AppendLine("SegmentLength=" + this.SegmentLength.ToString());
			sb.AppendLine("SegmentLengthPoints=" + this.SegmentLengthPoints.ToString());
			sb.AppendLine("ImageProtect=" + this.ImageProtect.ToString());
			sb.AppendLine("SecondInputAttenuation=" + this.SecondInputAttenuation.ToString());
			sb.AppendLine("SyncRouteGroup=" + this.SyncRouteGroup.ToString());
			sb.AppendLine("LoDithering=" + this.LoDithering.ToString());
			sb.AppendLine("ImageShiftType=" + this.ImageShiftType.ToString());
			sb.AppendLine("ImageShiftCustom=" + this.ImageShiftCustom.ToString());
			sb.AppendLine("SegmentTimeout=" + this.SegmentTimeout.ToString());
			sb.AppendLine("SoftwareFilterSelect=" + this.SoftwareFilterSelect.ToString());
			sb.AppendLine("TRPortPathSelect=" + this.TRPortPathSelect.ToString());
			sb.AppendLine("DodgeSpurs=" + this.DodgeSpurs.ToString());
			sb.AppendLine("SegmentTriggerHysteresis=" + this.SegmentTriggerHysteresis.ToString());
			sb.AppendLine("RFPresel_Filter_Selection=" + this.RFPresel_Filter_Selection.ToString());
			sb.AppendLine("AcquisitionPoints64=" + this.AcquisitionPoints64.ToString());
			// Written like the other flags, even though the constructor sets no value for it.
			sb.AppendLine("UsePortInSharedMemoryMap=" + this.UsePortInSharedMemoryMap.ToString());
			// Null gives an empty value, which the reader turns back into null.
			if (this.ExternalCombCalibrationCorrections == null)
				{
				sb.AppendLine("ExternalCombCalibrationCorrections=");
				}
			else
				{
				sb.Append("ExternalCombCalibrationCorrections=");
				for (int i = 0; i < this.ExternalCombCalibrationCorrections.Length; i++)
					{
					// Each Guid is written in hyphenated form, and commas join them. A Guid string
					// contains no comma, so the reader's split restores the same count.
					sb.Append((i > 0 ? "," : "") + this.ExternalCombCalibrationCorrections[i].ToString());
					}
				sb.AppendLine("");
				}
			// Ends with a line break after the last line, because every line was closed with
			// AppendLine.
			return sb.ToString();
		}

		/// <summary>
		/// Applies one name/value pair, converting the text the way ToString wrote it.
		/// String.Compare is case-sensitive, so "adcdirect" does not match and passes to the base
		/// class along with every unlisted name. Conversion failures are not caught: bool.Parse,
		/// int.Parse, long.Parse, double.Parse, Enum.Parse and the Guid parsers throw on text they
		/// cannot read. A scalar property is then left unchanged.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
			// Branches are tested in order, and each compares the full name. "ChannelFilterTaps"
			// and "ChannelFilterTapCount" therefore reach their own branches however they are
			// ordered.
			if (String.Compare(name, "ADCDirect") == 0)
				{
				this.ADCDirect = bool.Parse(val);
				}
			else if (String.Compare(name, "ADCDither") == 0)
				{
				// Enum.Parse accepts a member name, as ToString writes it, or a number. An unknown
				// name throws an ArgumentException.
				this.ADCDither = (ADCDitherMode)Enum.Parse(typeof(ADCDitherMode), val);
				}
			else if (String.Compare(name, "AcquisitionPoints") == 0)
				{
				// int.Parse uses the current culture and throws on an empty value. An int property
				// never receives the empty text that array and string settings use for null.
				this.AcquisitionPoints = int.Parse(val);
				}
			else if (String.Compare(name, "AcquisitionTime") == 0)
				{
				// Reads with the current culture, matching ToString. "0.001" written under the
				// invariant culture reads back as 0.001 only when the current culture also uses
				// '.' as its decimal mark.
				this.AcquisitionTime = double.Parse(val);
				}
			else if (String.Compare(name, "AutoAttenuator") == 0)
				{
				this.AutoAttenuator = bool.Parse(val);
				}
			else if (String.Compare(name, "CenterFrequency") == 0)
				{
				this.CenterFrequency = double.Parse(val);
				}
			else if (String.Compare(name, "DataFormat") == 0)
				{
				this.DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), val);
				}
			else if (String.Compare(name, "DataSourceLocation") == 0)
				{
				// Both null and empty text become null, so the empty string written for a null or
				// empty location always reads back as null.
				if (val == null || val.Length == 0)
					{
					this.DataSourceLocation = null;
					}
				else
					{
					this.DataSourceLocation = val;
					}
				}
			else if (String.Compare(name, "DataSourceLocationType") == 0)
				{
				this.DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val);
				}
			else if (String.Compare(name, "DataSourceSimulationType") == 0)
				{
				this.DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val);
				}
			else if (String.Compare(name, "DCCoupled") == 0)
				{
				this.DCCoupled = bool.Parse(val);
				}
			else if (String.Compare(name, "ElecAttBypass") == 0)
				{
				this.ElecAttBypass = bool.Parse(val);
				}
			else if (String.Compare(name, "ElecAttenuation") == 0)
				{
				this.ElecAttenuation = double.Parse(val);
				}
			else if (String.Compare(name, "ExternalAtten") == 0)
				{
				this.ExternalAtten = double.Parse(val);
				}
			else if (String.Compare(name, "FilterShape") == 0)
				{
				this.FilterShape = (RBWType)Enum.Parse(typeof(RBWType), val);
				}
			else if (String.Compare(name, "FrameTrigOffsetOnce") == 0)
				{
				this.FrameTrigOffsetOnce = double.Parse(val);
				}
			else if (String.Compare(name, "FrameTriggerPeriod") == 0)
				{
				this.FrameTriggerPeriod = double.Parse(val);
				}
			else if (String.Compare(name, "FrameTriggerSync") == 0)
				{
				this.FrameTriggerSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);
				}
			else if (String.Compare(name, "IFBW") == 0)
				{
				this.IFBW = double.Parse(val);
				}
			else if (String.Compare(name, "IFMixACPFilter") == 0)
				{
				this.IFMixACPFilter = bool.Parse(val);
				}
			else if (String.Compare(name, "IFWideMax") == 0)
				{
				this.IFWideMax = bool.Parse(val);
				}
			else if (String.Compare(name, "IFGain") == 0)
				{
				this.IFGain = double.Parse(val);
				}
			else if (String.Compare(name, "IFType") == 0)
				{
				this.IFType = (IFTypes)Enum.Parse(typeof(IFTypes), val);
				}
			else if (String.Compare(name, "LOMode") == 0)
				{
				this.LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
				}
			else if (String.Compare(name, "MechAttenuation") == 0)
				{
				this.MechAttenuation = double.Parse(val);
				}
			else if (String.Compare(name, "PreFilterBW") == 0)
				{
				this.PreFilterBW = double.Parse(val);
				}
			else if (String.Compare(name, "PreFilterEnable") == 0)
				{
				this.PreFilterEnable = (PreFilterEnable)Enum.Parse(typeof(PreFilterEnable), val);
				}
			else if (String.Compare(name, "PreAmpMode") == 0)
				{
				this.PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
				}
			else if (String.Compare(name, "PreSelectorOffset") == 0)
				{
				this.PreSelectorOffset = double.Parse(val);
				}
			else if (String.Compare(name, "RecycleData") == 0)
				{
				this.RecycleData = (OffLowMedHigh)Enum.Parse(typeof(OffLowMedHigh), val);
				}
			else if (String.Compare(name, "RFGain") == 0)
				{
				this.RFGain = double.Parse(val);
				}
			else if (String.Compare(name, "SampleTime") == 0)
				{
				this.SampleTime = double.Parse(val);
				}
			else if (String.Compare(name, "SignalInput") == 0)
				{
				this.SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
				}
			else if (String.Compare(name, "TimeCorrections") == 0)
				{
				this.TimeCorrections = (OnOff)Enum.Parse(typeof(OnOff), val);
				}
			else if (String.Compare(name, "TriggerDelay") == 0)
				{
				this.TriggerDelay = double.Parse(val);
				}
			else if (String.Compare(name, "TriggerDelayPoints") == 0)
				{
				this.TriggerDelayPoints = int.Parse(val);
				}
			else if (String.Compare(name, "TriggerGlitchMaskHigh") == 0)
				{
				this.TriggerGlitchMaskHigh = double.Parse(val);
				}
			else if (String.Compare(name, "TriggerGlitchMaskLow") == 0)
				{
				this.TriggerGlitchMaskLow = double.Parse(val);
				}
			else if (String.Compare(name, "TriggerHoldoff") == 0)
				{
				this.TriggerHoldoff = double.Parse(val);
				}
			else if (String.Compare(name, "TriggerLevel") == 0)
				{
				this.TriggerLevel = double.Parse(val);
				}
			else if (String.Compare(name, "TriggerSlope") == 0)
				{
				this.TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
				}
			else if (String.Compare(name, "TriggerSource") == 0)
				{
				this.TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
				}
			else if (String.Compare(name, "TriggerTimeout") == 0)
				{
				this.TriggerTimeout = double.Parse(val);
				}
			else if (String.Compare(name, "Trigger1Output") == 0)
				{
				this.Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
				}
			else if (String.Compare(name, "Trigger1OutputPolarity") == 0)
				{
				this.Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
				}
			else if (String.Compare(name, "Trigger2Output") == 0)
				{
				this.Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
				}
			else if (String.Compare(name, "Trigger2OutputPolarity") == 0)
				{
				this.Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
				}
			else if (String.Compare(name, "UsePreSelector") == 0)
				{
				this.UsePreSelector = bool.Parse(val);
				}
			else if (String.Compare(name, "VideoDecimation") == 0)
				{
				this.VideoDecimation = int.Parse(val);
				}
			else if (String.Compare(name, "VideoDecimationMode") == 0)
				{
				this.VideoDecimationMode = (AutoManual)Enum.Parse(typeof(AutoManual), val);
				}
			else if (String.Compare(name, "FrequencyReferenceSource") == 0)
				{
				this.FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
				}
			else if (String.Compare(name, "ExternalReferenceFrequency") == 0)
				{
				this.ExternalReferenceFrequency = double.Parse(val);
				}
			else if (String.Compare(name, "IQAccuracyMode") == 0)
				{
				this.IQAccuracyMode = bool.Parse(val);
				}
			else if (String.Compare(name, "SingleCapture") == 0)
				{
				this.SingleCapture = bool.Parse(val);
				}
			else if (String.Compare(name, "CenterAmptd") == 0)
				{
				this.CenterAmptd = double.Parse(val);
				}
			else if (String.Compare(name, "AmptdBinRes") == 0)
				{
				this.AmptdBinRes = double.Parse(val);
				}
			else if (String.Compare(name, "MeasTime") == 0)
				{
				this.MeasTime = double.Parse(val);
				}
			else if (String.Compare(name, "BlocksPerCapture") == 0)
				{
				this.BlocksPerCapture = int.Parse(val);
				}
			else if (String.Compare(name, "HistogramUpdateRate") == 0)
				{
				this.HistogramUpdateRate = double.Parse(val);
				}
			else if (String.Compare(name, "SampleRate") == 0)
				{
				this.SampleRate = double.Parse(val);
				}
			else if (String.Compare(name, "HistogramSize") == 0)
				{
				this.HistogramSize = double.Parse(val);
				}
			else if (String.Compare(name, "BlockSize") == 0)
				{
				this.BlockSize = double.Parse(val);
				}
			else if (String.Compare(name, "Shift") == 0)
				{
				this.Shift = double.Parse(val);
				}
			else if (String.Compare(name, "Offset") == 0)
				{
				this.Offset = double.Parse(val);
				}
			else if (String.Compare(name, "HistogramOutOfRange") == 0)
				{
				this.HistogramOutOfRange = bool.Parse(val);
				}
			else if (String.Compare(name, "ContinuousCapture") == 0)
				{
				this.ContinuousCapture = bool.Parse(val);
				}
			else if (String.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0)
				{
				this.FrameTrigSyncGlitchMaskHigh = double.Parse(val);
				}
			else if (String.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0)
				{
				this.FrameTrigSyncGlitchMaskLow = double.Parse(val);
				}
			else if (String.Compare(name, "HWAccListIQConfig") == 0)
				{
				// val must be non-null here, because Trim is called on it. A value of only spaces
				// counts as empty and gives a null array.
				if (val.Trim() == string.Empty)
					{
					this.HWAccListIQConfig = null;
					}
				else
					{
					// A trailing comma adds an empty last field. "a,b," splits into three fields,
					// and the third becomes a null element below.
					String[] props = val.Split(',');
					// The current array is kept when its length equals the number of fields and is
					// otherwise replaced by a new array of that length. Either way, every element
					// is overwritten by the loop below.
					if (this.HWAccListIQConfig == null || this.HWAccListIQConfig.Length != props.Length)
						{
						this.HWAccListIQConfig = new HWAccListIQInfo[props.Length];
						}
					for (int i = 0; i < this.HWAccListIQConfig.Length; i++)
						{
						// An empty field, such as the middle of "a,,b", becomes a null element
						// instead of a parsed HWAccListIQInfo.
						if (props[i] == null || props[i].Length == 0)
							{
							this.HWAccListIQConfig[i] = null;
							}
						else
							{
							this.HWAccListIQConfig[i] = new HWAccListIQInfo();
							// Each element is created fresh before parsing, so no state carries
							// over from an element that was in the array before.
							this.HWAccListIQConfig[i].Parse(props[i]);
							}
						}
					}
				}
			else if (String.Compare(name, "GateHoldOffMode") == 0)
				{
				this.GateHoldOffMode = (GateHoldOffMode)Enum.Parse(typeof(GateHoldOffMode), val);
				}
			else if (String.Compare(name, "GateHoldOff") == 0)
				{
				this.GateHoldOff = double.Parse(val);
				}
			else if (String.Compare(name, "GateRecoveryMode") == 0)
				{
				this.GateRecoveryMode = (GateRecoveryMode)Enum.Parse(typeof(GateRecoveryMode), val);
				}
			else if (String.Compare(name, "GateRecovery") == 0)
				{
				this.GateRecovery = double.Parse(val);
				}
			else if (String.Compare(name, "GateDelay") == 0)
				{
				this.GateDelay = double.Parse(val);
				}
			else if (String.Compare(name, "GateDuration") == 0)
				{
				this.GateDuration = double.Parse(val);
				}
			else if (String.Compare(name, "GateLevel") == 0)
				{
				this.GateLevel = double.Parse(val);
				}
			else if (String.Compare(name, "GateMethod") == 0)
				{
				this.GateMethod = (GateMethod)Enum.Parse(typeof(GateMethod), val);
				}
			else if (String.Compare(name, "GateSlope") == 0)
				{
				this.GateSlope = (GateSlope)Enum.Parse(typeof(GateSlope), val);
				}
			else if (String.Compare(name, "GateSource") == 0)
				{
				this.GateSource = (GateSource)Enum.Parse(typeof(GateSource), val);
				}
			else if (String.Compare(name, "GateType") == 0)
				{
				this.GateType = (GateType)Enum.Parse(typeof(GateType), val);
				}
			else if (String.Compare(name, "ChannelFilterAlpha") == 0)
				{
				this.ChannelFilterAlpha = double.Parse(val);
				}
			else if (String.Compare(name, "ChannelFilterBandwidth") == 0)
				{
				this.ChannelFilterBandwidth = double.Parse(val);
				}
			else if (String.Compare(name, "ChannelFilterDelay") == 0)
				{
				this.ChannelFilterDelay = double.Parse(val);
				}
			else if (String.Compare(name, "ChannelFilterTapCount") == 0)
				{
				this.ChannelFilterTapCount = int.Parse(val);
				}
			else if (String.Compare(name, "ChannelFilterShape") == 0)
				{
				this.ChannelFilterShape = (ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum), val);
				}
			else if (String.Compare(name, "ChannelFilterTaps") == 0)
				{
				// Same null-on-empty rule as the array above. A value of only spaces clears the
				// taps to null.
				if (val.Trim() == string.Empty)
					{
					this.ChannelFilterTaps = null;
					}
				else
					{
					// "0.5,-0.25,1" gives three fields and hence a three-element tap array,
					// whatever ChannelFilterTapCount holds.
					String[] props = val.Split(',');
					if (this.ChannelFilterTaps == null || this.ChannelFilterTaps.Length != props.Length)
						{
						this.ChannelFilterTaps = new double[props.Length];
						}
					for (int i = 0; i < this.ChannelFilterTaps.Length; i++)
						{
						// Parsed with the invariant culture to match how ToString wrote the taps.
						// If a field fails to parse, the elements before it have already been
						// written.
						this.ChannelFilterTaps[i] = double.Parse(props[i], CultureInfo.InvariantCulture);
						}
					}
				}
			else if (String.Compare(name, "ForceFrameTrigSync") == 0)
				{
				this.ForceFrameTrigSync = bool.Parse(val);
				}
			else if (String.Compare(name, "ResourceHandle") == 0)
				{
				// new Guid(string) throws a FormatException on an empty or malformed value.
				// ResourceHandle has no empty-means-null rule like the string settings have.
				this.ResourceHandle = new Guid(val);
				}
			else if (String.Compare(name, "AuxIFOutType") == 0)
				{
				this.AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);
				}
			else if (String.Compare(name, "ArbIFOutFreq") == 0)
				{
				this.ArbIFOutFreq = double.Parse(val);
				}
			else if (String.Compare(name, "SetupOnly") == 0)
				{
				this.SetupOnly = bool.Parse(val);
				}
			else if (String.Compare(name, "EnableAuxTriggerDelay") == 0)
				{
				this.EnableAuxTriggerDelay = bool.Parse(val);
				}
			else if (String.Compare(name, "ExternalReferenceLockBWType") == 0)
				{
				this.ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val);
				}
			else if (String.Compare(name, "LowBandSwitchBypass") == 0)
				{
				this.LowBandSwitchBypass = bool.Parse(val);
				}
			else if (String.Compare(name, "MechanicalAttenuatorBypass") == 0)
				{
				this.MechanicalAttenuatorBypass = bool.Parse(val);
				}
			else if (String.Compare(name, "CaptureID") == 0)
				{
				// Same parsing as ResourceHandle, so CaptureID also needs a well-formed Guid
				// string.
				this.CaptureID = new Guid(val);
				}
			else if (String.Compare(name, "CaptureName") == 0)
				{
				// Empty text gives null, so the constructor's empty-string default comes back as
				// null after a round trip.
				if (val == null || val.Length == 0)
					{
					this.CaptureName = null;
					}
				else
					{
					this.CaptureName = val;
					}
				}
			else if (String.Compare(name, "DeepCapture") == 0)
				{
				this.DeepCapture = bool.Parse(val);
				}
			else if (String.Compare(name, "ArbitrarySampleRate") == 0)
				{
				this.ArbitrarySampleRate = bool.Parse(val);
				}
			else if (String.Compare(name, "RelativeWBBurstTrigger") == 0)
				{
				this.RelativeWBBurstTrigger = bool.Parse(val);
				}
			else if (String.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0)
				{
				this.RelativeWBBurstTriggerPeakHoldTime = double.Parse(val);
				}
			else if (String.Compare(name, "YtfLowNoise") == 0)
				{
				this.YtfLowNoise = bool.Parse(val);
				}
			else if (String.Compare(name, "AccumulationMode") == 0)
				{
				this.AccumulationMode = (AccumulationModeEnum)Enum.Parse(typeof(AccumulationModeEnum), val);
				}
			else if (String.Compare(name, "AccumulationCount") == 0)
				{
				this.AccumulationCount = int.Parse(val);
				}
			else if (String.Compare(name, "AccumulationPeriod") == 0)
				{
				this.AccumulationPeriod = int.Parse(val);
				}
			else if (String.Compare(name, "CaptureBitPacking") == 0)
				{
				this.CaptureBitPacking = (CaptureBitPackingEnum)Enum.Parse(typeof(CaptureBitPackingEnum), val);
				}
			else if (String.Compare(name, "GateGlitchMaskHigh") == 0)
				{
				this.GateGlitchMaskHigh = double.Parse(val);
				}
			else if (String.Compare(name, "GateGlitchMaskLow") == 0)
				{
				this.GateGlitchMaskLow = double.Parse(val);
				}
			else if (String.Compare(name, "UseRFPreselector") == 0)
				{
				this.UseRFPreselector = bool.Parse(val);
				}
			else if (String.Compare(name, "RFPresel_BandLock") == 0)
				{
				this.RFPresel_BandLock = (RFPresel_BandLockEnum)Enum.Parse(typeof(RFPresel_BandLockEnum), val);
				}
			else if (String.Compare(name, "RFPresel_CalPath") == 0)
				{
				this.RFPresel_CalPath = (RFPresel_CalPathEnum)Enum.Parse(typeof(RFPresel_CalPathEnum), val);
				}
			else if (String.Compare(name, "RFPresel_FilterTuningFrequency") == 0)
				{
				this.RFPresel_FilterTuningFrequency = double.Parse(val);
				}
			else if (String.Compare(name, "RFPresel_DDSFrequency") == 0)
				{
				this.RFPresel_DDSFrequency = double.Parse(val);
				}
			else if (String.Compare(name, "MixerSetup") == 0)
				{
				// The escaped text is passed through as written, with '&', '|' and '%' still in
				// place. Undoing that escape is left to MixerSetup.Parse.
				this.MixerSetup = PelraRel.SAPhysics.ExternalMixing.MixerSetup.Parse(val);
				}
			else if (String.Compare(name, "UseExternalSwitchBox") == 0)
				{
				this.UseExternalSwitchBox = bool.Parse(val);
				}
			else if (String.Compare(name, "ExternalRxInSwitch") == 0)
				{
				this.ExternalRxInSwitch = (ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput), val);
				}
			else if (String.Compare(name, "ExternalRxPreampOn") == 0)
				{
				this.ExternalRxPreampOn = bool.Parse(val);
				}
			else if (String.Compare(name, "ExtAmpCorIDs") == 0)
				{
				// val must be non-null for Trim. Empty or all-space text clears the ID list to
				// null.
				if (val.Trim() == string.Empty)
					{
					this.ExtAmpCorIDs = null;
					}
				else
					{
					String[] props = val.Split(',');
					// Same keep-or-replace rule as HWAccListIQConfig: the array is reused only
					// when its length matches the number of comma-separated fields.
					if (this.ExtAmpCorIDs == null || this.ExtAmpCorIDs.Length != props.Length)
						{
						this.ExtAmpCorIDs = new string[props.Length];
						}
					for (int i = 0; i < this.ExtAmpCorIDs.Length; i++)
						{
						// An empty field becomes a null ID, so "id1,,id2" yields three entries
						// with the middle one null.
						if (props[i] == null || props[i].Length == 0)
							{
							this.ExtAmpCorIDs[i] = null;
							}
						else
							{
							// IDs are kept as raw text, without trimming, so a space after a comma
							// stays part of the next ID.
							this.ExtAmpCorIDs[i] = props[i];
							}
						}
					}
				}
			else if (String.Compare(name, "ExtendIfFlatness") == 0)
				{
				this.ExtendIfFlatness = bool.Parse(val);
				}
			else if (String.Compare(name, "SyncRoute") == 0)
				{
				this.SyncRoute = (SyncConfig)Enum.Parse(typeof(SyncConfig), val);
				}
			else if (String.Compare(name, "FrequencyMaskTriggerSetup") == 0)
				{
				// A new setup object is created for every value, including an empty one. Earlier
				// settings of this field are discarded rather than merged.
				this.FrequencyMaskTriggerSetup = new FrequencyMaskTriggerSetup();
				// Splitting on '|' undoes ToString's line-break escape. The trailing '|' from the
				// nested object's last line break leaves an empty last piece, which the regex
				// below does not match.
				string[] lines = val.Split('|');
				foreach (string line in lines)
					{
					// ".+" is greedy, so the name runs up to the last '&' in the piece.
					// "Level&-10" gives name "Level" and value "-10". A piece with no '&',
					// including the empty trailing piece, fails to match and is skipped.
					Regex r = new Regex(@"(?<name>.+)&(?<value>.*)", RegexOptions.IgnoreCase);
					Match match = r.Match(line);
					if (match.Success)
						{
						// Result expands the named group, so propname is the text before the last
						// '&' in this piece.
						string propname = match.Result(@"${name}");
						// Turns '%' back into ',' so list-valued nested settings see their commas
						// again. "Points&1%2%3" delivers the value "1,2,3".
						string propvalue = match.Result(@"${value}").Replace("%", ",");
						// Each recovered pair is applied to the nested object through its own
						// ParsePropertyFromString, in the order the pieces appear.
						this.FrequencyMaskTriggerSetup.ParsePropertyFromString(propname, propvalue);
						}
					}
				}
			else if (String.Compare(name, "VarPreampGain") == 0)
				{
				this.VarPreampGain = double.Parse(val);
				}
			else if (String.Compare(name, "FeElectAttenuation") == 0)
				{
				this.FeElectAttenuation = double.Parse(val);
				}
			else if (String.Compare(name, "AutoFeGainMode") == 0)
				{
				this.AutoFeGainMode = bool.Parse(val);
				}
			else if (String.Compare(name, "AutoFeGain") == 0)
				{
				this.AutoFeGain = double.Parse(val);
				}
			else if (String.Compare(name, "ExternalRxPreampLevel") == 0)
				{
				this.ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(ExternalSwitchBoxPreampLevel), val);
				}
			else if (String.Compare(name, "CustomUserPortEnabled") == 0)
				{
				this.CustomUserPortEnabled = bool.Parse(val);
				}
			else if (String.Compare(name, "IOBCustomOutput") == 0)
				{
				// Reads the decimal text ToString wrote, such as "255". A hexadecimal form such as
				// "0xFF" would make int.Parse throw.
				this.IOBCustomOutput = int.Parse(val);
				}
			else if (String.Compare(name, "DiagnosticMode") == 0)
				{
				this.DiagnosticMode = bool.Parse(val);
				}
			else if (String.Compare(name, "Transceiver1Mode") == 0)
				{
				this.Transceiver1Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
				}
			else if (String.Compare(name, "Transceiver2Mode") == 0)
				{
				this.Transceiver2Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
				}
			else if (String.Compare(name, "UserPort1Direction") == 0)
				{
				this.UserPort1Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
				}
			else if (String.Compare(name, "UserPort2Direction") == 0)
				{
				this.UserPort2Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
				}
			else if (String.Compare(name, "LISNType") == 0)
				{
				this.LISNType = (LISNType)Enum.Parse(typeof(LISNType), val);
				}
			else if (String.Compare(name, "UserPortLine") == 0)
				{
				this.UserPortLine = (UserPortLine)Enum.Parse(typeof(UserPortLine), val);
				}
			else if (String.Compare(name, "ProtectiveEarthMode") == 0)
				{
				this.ProtectiveEarthMode = (LISNPEarth)Enum.Parse(typeof(LISNPEarth), val);
				}
			else if (String.Compare(name, "HighPassFilterMode") == 0)
				{
				this.HighPassFilterMode = bool.Parse(val);
				}
			else if (String.Compare(name, "FrontEndSetup") == 0)
				{
				// Receives the escaped one-line text from ToString, including the empty value
				// written for null. IFrontEndSetup.Parse alone decides how it is read.
				this.FrontEndSetup = IFrontEndSetup.Parse(val);
				}
			else if (String.Compare(name, "SignalPathOptimization") == 0)
				{
				this.SignalPathOptimization = (SignalPathOptimizationMode)Enum.Parse(typeof(SignalPathOptimizationMode), val);
				}
			else if (String.Compare(name, "Trigger3Output") == 0)
				{
				this.Trigger3Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
				}
			else if (String.Compare(name, "Trigger3OutputPolarity") == 0)
				{
				this.Trigger3OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
				}
			else if (String.Compare(name, "Trigger4Output") == 0)
				{
				this.Trigger4Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
				}
			else if (String.Compare(name, "Trigger4OutputPolarity") == 0)
				{
				this.Trigger4OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
				}
			else if (String.Compare(name, "SyncRouteConnectedModules") == 0)
				{
				// val must be non-null for Trim. Empty text restores the null that ToString wrote
				// for a null array.
				if (val.Trim() == string.Empty)
					{
					this.SyncRouteConnectedModules = null;
					}
				else
					{
					String[] props = val.Split(',');
					// The existing int array is reused only when its length matches the number of
					// fields. Otherwise a new one of that length is allocated.
					if (this.SyncRouteConnectedModules == null || this.SyncRouteConnectedModules.Length != props.Length)
						{
						this.SyncRouteConnectedModules = new int[props.Length];
						}
					for (int i = 0; i < this.SyncRouteConnectedModules.Length; i++)
						{
						// Each field goes through int.Parse. An empty field, as from "1,,3",
						// throws a FormatException, unlike the string and HWAccListIQInfo arrays,
						// which map empty fields to null.
						this.SyncRouteConnectedModules[i] = int.Parse(props[i]);
						}
					}
				}
			else if (String.Compare(name, "TriggerTimeQualificationCriterion") == 0)
				{
				this.TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)Enum.Parse(typeof(TriggerTimeQualificationCriteria), val);
				}
			else if (String.Compare(name, "TriggerTimeQualifyDuration1") == 0)
				{
				this.TriggerTimeQualifyDuration1 = double.Parse(val);
				}
			else if (String.Compare(name, "TriggerTimeQualifyDuration2") == 0)
				{
				this.TriggerTimeQualifyDuration2 = double.Parse(val);
				}
			else if (String.Compare(name, "ChannelFilterMode") == 0)
				{
				this.ChannelFilterMode = (ChannelFilterTapMode)Enum.Parse(typeof(ChannelFilterTapMode), val);
				}
			else if (String.Compare(name, "IFGainOffset") == 0)
				{
				this.IFGainOffset = int.Parse(val);
				}
			else if (String.Compare(name, "PxiTriggerOutputIndex") == 0)
				{
				this.PxiTriggerOutputIndex = int.Parse(val);
				}
			else if (String.Compare(name, "PxiTriggerOutput") == 0)
				{
				this.PxiTriggerOutput = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
				}
			else if (String.Compare(name, "PxiTriggerOutputPolarity") == 0)
				{
				this.PxiTriggerOutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
				}
			else if (String.Compare(name, "SegmentedCapture") == 0)
				{
				this.SegmentedCapture = bool.Parse(val);
				}
			else if (String.Compare(name, "SegmentCount") == 0)
				{
				this.SegmentCount = int.Parse(val);
				}
			else if (String.Compare(name, "SegmentPreTrigger") == 0)
				{
				this.SegmentPreTrigger = double.Parse(val);
				}
			else if (String.Compare(name, "SegmentPreTriggerPoints") == 0)
				{
				this.SegmentPreTriggerPoints = int.Parse(val);
				}
			else if (String.Compare(name, "SegmentPostTrigger") == 0)
				{
				this.SegmentPostTrigger = double.Parse(val);
				}
			else if (String.Compare(name, "SegmentPostTriggerPoints") == 0)
				{
				this.SegmentPostTriggerPoints = int.Parse(val);
				}
			else if (String.Compare(name, "FixedSegmentLength") == 0)
				{
				this.FixedSegmentLength = bool.Parse(val);
				}
			else if (String.Compare(name, "FastSegmentRearm") == 0)
				{
				this.FastSegmentRearm = bool.Parse(val);
				}
			else if (String.Compare(name, "SegmentTrigger") == 0)
				{
				this.SegmentTrigger = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
				}
			else if (String.Compare(name, "SegmentTriggerLevel") == 0)
				{
				this.SegmentTriggerLevel = double.Parse(val);
				}
			else if (String.Compare(name, "SegmentTriggerSlope") == 0)
				{
				this.SegmentTriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
				}
			else if (String.Compare(name, "SegmentLength") == 0)
				{
				this.SegmentLength = double.Parse(val);
				}
			else if (String.Compare(name, "SegmentLengthPoints") == 0)
				{
				this.SegmentLengthPoints = int.Parse(val);
				}
			else if (String.Compare(name, "ImageProtect") == 0)
				{
				this.ImageProtect = (ImageProtectMode)Enum.Parse(typeof(ImageProtectMode), val);
				}
			else if (String.Compare(name, "SecondInputAttenuation") == 0)
				{
				this.SecondInputAttenuation = double.Parse(val);
				}
			else if (String.Compare(name, "SyncRouteGroup") == 0)
				{
				this.SyncRouteGroup = (SyncRouteGroup)Enum.Parse(typeof(SyncRouteGroup), val);
				}
			else if (String.Compare(name, "LoDithering") == 0)
				{
				this.LoDithering = bool.Parse(val);
				}
			else if (String.Compare(name, "ImageShiftType") == 0)
				{
				this.ImageShiftType = (ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency), val);
				}
			else if (String.Compare(name, "ImageShiftCustom") == 0)
				{
				this.ImageShiftCustom = double.Parse(val);
				}
			else if (String.Compare(name, "SegmentTimeout") == 0)
				{
				this.SegmentTimeout = double.Parse(val);
				}
			else if (String.Compare(name, "SoftwareFilterSelect") == 0)
				{
				this.SoftwareFilterSelect = (SoftwareFirFilterType)Enum.Parse(typeof(SoftwareFirFilterType), val);
				}
			else if (String.Compare(name, "TRPortPathSelect") == 0)
				{
				this.TRPortPathSelect = (TRPortPathSelection)Enum.Parse(typeof(TRPortPathSelection), val);
				}
			else if (String.Compare(name, "DodgeSpurs") == 0)
				{
				this.DodgeSpurs = bool.Parse(val);
				}
			else if (String.Compare(name, "SegmentTriggerHysteresis") == 0)
				{
				this.SegmentTriggerHysteresis = double.Parse(val);
				}
			else if (String.Compare(name, "RFPresel_Filter_Selection") == 0)
				{
				this.RFPresel_Filter_Selection = (RFPresel_Filter_Selection)Enum.Parse(typeof(RFPresel_Filter_Selection), val);
				}
			else if (String.Compare(name, "AcquisitionPoints64") == 0)
				{
				// long.Parse accepts the full 64-bit range written by ToString, such as
				// "5000000000", which would overflow int.Parse.
				this.AcquisitionPoints64 = long.Parse(val);
				}
			else if (String.Compare(name, "UsePortInSharedMemoryMap") == 0)
				{
				this.UsePortInSharedMemoryMap = bool.Parse(val);
				}
			else if (String.Compare(name, "ExternalCombCalibrationCorrections") == 0)
				{
				// val must be non-null for Trim. Empty text clears the Guid list to null, which is
				// the constructor default.
				if (val.Trim() == string.Empty)
					{
					this.ExternalCombCalibrationCorrections = null;
					}
				else
					{
					String[] props = val.Split(',');
					// Same keep-or-replace rule as the other arrays: the length of the
					// comma-separated list decides whether a new Guid array is allocated.
					if (this.ExternalCombCalibrationCorrections == null || this.ExternalCombCalibrationCorrections.Length != props.Length)
						{
						this.ExternalCombCalibrationCorrections = new Guid[props.Length];
						}
					for (int i = 0; i < this.ExternalCombCalibrationCorrections.Length; i++)
						{
						// Guid.Parse accepts the hyphenated form ToString wrote and throws on an
						// empty or malformed field. Elements before a failing field have already
						// been written, and any name not matched above goes to the base class
						// parser.
						this.ExternalCombCalibrationCorrections[i] = Guid.Parse(props[i]);
						}
					}
				}
			else base.ParsePropertyFromString(name, val);
		}

		}
	}
