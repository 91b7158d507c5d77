/*
 * Holds the analyzer's hardware capability picture and answers queries about it. The constructor
 * seeds defaults and product-family flags from PathModelOptions.Instance. Bind then looks up
 * hardware objects from the HardwareManager and subscribes to calibration-file ItemChanged events;
 * their handlers overwrite frequency ranges, attenuator limits, TOI tables and flags as rows
 * arrive. Most properties either return those cached fields or delegate to a bound sub-container,
 * falling back to fixed defaults while that object is null. Callers fill separate collections of
 * DIF, trigger, LO, FFT window, source port and controlled-instrument entries through Add/GetNew
 * methods and read them back through the Get methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PelraRel.Physics;
using PelraRel.SA.BackusDsp;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.RealTimeSA;

namespace HADS
{
	/// <summary>
	/// Values read before Bind, or before the cal files raise their row events, reflect only the
	/// constructor defaults, mostly zero and false. Attenuator descriptions are rebuilt from the
	/// current fields on every request rather than cached once.
	/// </summary>
	public class HWCapabilitiesContainer : LogicalMeasHW
	{
		/// <summary>
		/// Capacity of each of the five parallel TOI arrays. The TOI row handlers ignore cal-file
		/// indices above this value, and GetTOIData never reports more breakpoints than this.
		/// </summary>
		const int MAXTOIFREQBREAKS = 20;
		/// <summary>
		/// Equals 2 to the 28th, that is 268,435,456 samples; the long literal converts implicitly
		/// to ulong.
		/// </summary>
		public const ulong DefaultMaxCaptureSamples = 1L << 28;

		/// <summary>
		/// Bound in Bind. While it is null the IF gain properties report 0 dB minimum, 10 dB
		/// maximum and a 10 dB step.
		/// </summary>
		private Gain m_AifStepGain;
		/// <summary>
		/// Both BBIQ gain objects must be bound, and the cal flag set, before BBIQHWPresent reports
		/// true; each is also read alone by its own Min, Max and Multiplier properties, which give
		/// 0 when it is null.
		/// </summary>
		private GainRatio m_BBIQGainI;
		private GainRatio m_BBIQGainQ;
		/// <summary>
		/// Only its presence and its isT2Hardware flag are read, by AnalogOutPresent and
		/// SVideoOnlyAvailable.
		/// </summary>
		private ToronadoVideoOut m_ToronadoVideoOut;
		private RFIOControl m_RFIOControl;
		/// <summary>
		/// Read for ExternalMixingSupported and for CurrentIFreq, which feeds the band-stop
		/// frequency calculation in BuildAttenuatorList and GetReceiverPorts.
		/// </summary>
		private Synthesizer m_Synthesizer;
		/// <summary>
		/// The six AIF routes below are candidates that GetIFPathSelection chooses between
		/// according to IF type, option and which routes were bound.
		/// </summary>
		private AifSignalRoute m_NarrowBandAifSignalRoute;
		private AifSignalRoute m_MediumBandAifSignalRoute;
		private AifSignalRoute m_WideBandAifSignalRoute;
		private AifSignalRoute m_AuxWideBandAifSignalRoute;
		private AifSignalRoute m_ScarletDirectPathAifSignalRoute;
		private AifSignalRoute m_ScarletWidebandPathAifSignalRoute;
		/// <summary>
		/// While null, ChirpSweepEnabled reads false, its setter does nothing, and
		/// SuspendChirpFiltering returns null.
		/// </summary>
		private HADS.SigAcq.ChirpSweepConfig m_ChirpSweepConfig;
		/// <summary>
		/// Only its non-null presence is tested. It admits SECONDINPUT_50OHM into SignalInputValues
		/// for most families, enables the Scarlet and MoMux image shifts on UXA, and adds the
		/// second input to the attenuator bypass lists.
		/// </summary>
		private BasicSwitch m_VWFrontEndSwitch;
		/// <summary>
		/// When bound, the second-input attenuator entry and the second receiver port are reported,
		/// and the main port's maximum frequency is taken from the synthesizer band stop.
		/// </summary>
		private Gain m_VWMechAtten;
		/// <summary>
		/// Tested only for presence, and only together with the front-end switch, to add the MoMux
		/// image shift.
		/// </summary>
		private MoMuxSignalRoute m_moMuxSignalRoute;
		/// <summary>
		/// The front-end preamp, preselector, auto gain and front-end attenuator properties all
		/// delegate here and fall back to fixed defaults when it is null.
		/// </summary>
		private FECapabilitiesContainer m_FECapabilitiesContainer;
		/// <summary>
		/// The external reference properties delegate here; without it they report 14 bits, false,
		/// 0 Hz or a null type array.
		/// </summary>
		private FrequencyRefCapabilitiesContainer m_FreqRefCapabilitiesContainer;

		//  hardware capabilities 
		private double m_MinFreq;
		/// <summary>
		/// Upper frequency limit copied from the HWCapabilities cal row; it is also the default top
		/// of the mechanical attenuator range and of the receiver ports.
		/// </summary>
		double m_MaxFreq;
		private double m_MinIFBWFlat;
		private double m_MaxIFBWFlat;
		private double m_MaxRFInputLevel;
		/// <summary>
		/// The two coupling flags are set only in the constructor, from the mmWave option and the
		/// product family and options.
		/// </summary>
		private bool m_ACInputCoupling;
		private bool m_DCInputCoupling;
		/// <summary>
		/// The mechanical attenuator limits and step come only from the HWCapabilities cal row and
		/// stay 0 until that row arrives.
		/// </summary>
		private double m_MinMechAtten;
		private double m_MaxMechAtten;
		private double m_MechAttenStep;
		/// <summary>
		/// Set from the cal row; when true, BuildAttenuatorList adds an electronic attenuator
		/// entry.
		/// </summary>
		private bool m_EAtten;
		private double m_MinEAtten;
		private double m_MaxEAtten;
		private double m_EAttenStep;
		private double m_EAttenMaxFreq;
		private bool m_RFPreamp;
		private double m_RFPreampMaxFreq;
		private double m_RFPreampMinFreq;
		private double m_RFPreampRFPreselMinFreq;
		private bool m_UWPreamp;
		private double m_UWPreampMaxFreq;
		private double m_LowNoisePreampMinFreq;
		private bool m_BBIQHwEnabled;
		private double m_MinBBIQ1ChBW;
		private double m_MaxBBIQ1ChBW;
		/// <summary>
		/// Trigger2 and mechanical attenuator presence are decided in the constructor from the
		/// product family; Bind can later clear the attenuator flag but never sets it.
		/// </summary>
		private bool m_Trigger2Present;
		private bool m_MechAttenPresent;
		private bool m_InternalTGState;
		private bool m_InternalTGRFOn;
		private double m_MinInternalTGOutputLevel;
		private double m_MaxInternalTGOutputLevel;
		private int m_MinInternalTGAtten;
		private int m_MaxInternalTGAtten;
		private double m_MinInternalTGFreq;
		private double m_MaxInternalTGFreq;
		private double m_MinInternalTGSweepTime;
		private double m_MaxInternalTGSweepTime;
		private int m_MinInternalTGDACValue;
		private int m_MaxInternalTGDACValue;
		private double m_TGCutOffPoint;
		private double m_LOOverSweptLimitFreq;
		private double m_MaxRfPreselFrequency;
		private bool m_AuxIFOutPresent;
		private bool m_WidebandIFOutPresent;
		private bool m_IF1GHzOutPresent;
		private bool m_TGPresent;
		private bool m_RFPreselectorHWPresent;
		/// <summary>
		/// Starts as an empty array and can be replaced through RFPreselectorFilterFreqRange;
		/// GetRfPreselectorFilterSeries parses these strings.
		/// </summary>
		private string[] m_RFPreselFilterFreqRange;
		/// <summary>
		/// Holds plain and swept DIF containers that callers create through
		/// GetNewDifCapabilityContainer and GetNewSweptDifCapabilityContainer.
		/// </summary>
		private ArrayList m_DIFCapabilities;
		/// <summary>
		/// Filled only through AddTriggerCapabilities; searched by name and cloned for
		/// GetAllTriggerCapabilities.
		/// </summary>
		private ArrayList m_TrigCapabilities;
		private bool m_fastPowerEnabled;
		private bool m_hwAcceleratedFastPowerEnabled;
		/// <summary>
		/// Index i of this array and of the four TOI path arrays below describes the same
		/// breakpoint; the arrays are filled one element at a time by the cal-file handlers.
		/// </summary>
		private double[] m_TOIFrequencies;
		private double[] m_TOIRFPathNormal;
		private double[] m_TOIRFPathEAttenOrPreselectorBypass;
		private double[] m_TOIRFPathPreamp;
		private double[] m_TOIRFPathPreampAndPreselectorBypass;
		/// <summary>
		/// Stays false until row 1 of the cf124 cal file reports exactly 1.
		/// </summary>
		private bool m_NFECalFilesCalibrated;
		/// <summary>
		/// Maps a caller-chosen key to a string array; AddLOCapabilities replaces the value of an
		/// existing key instead of throwing.
		/// </summary>
		private Hashtable m_SynthCapabilities;
		/// <summary>
		/// Fixed in the constructor: IF always, plus LO when AlternateMixingModeAvailable is true.
		/// </summary>
		private ArrayList m_MixingModesAvailable;
		/// <summary>
		/// Both window lists hold one Hashtable per window, built by AddWindowToArrayList.
		/// </summary>
		private ArrayList m_RtsaWindows;
		private ArrayList m_FmtWindows;
		private bool m_InternalSourcePresent;
		private ulong m_SourceArbMemorySizeBytes;
		private double m_SourceArbSampleRateMaximum;
		private bool m_SourceListSequence;
		private bool m_SourcePowerSearch;
		/// <summary>
		/// Keyed by output port; each value is a one-entry Hashtable holding "AmplitudeMax".
		/// </summary>
		private Hashtable m_SourceOutputPorts;
		private bool m_SourceRepeatSupported;
		private bool m_SourceRuntimeScalingSupported;
		private bool m_IsTuneAndListenSupported;
		private bool m_PxiTriggerSuppported;
		/// <summary>
		/// Latches to true once the mixing band breaks extension row reports a positive value; no
		/// handler sets it back to false.
		/// </summary>
		private bool m_LowBandExtendSupported;
		private bool m_SocketDataTransferSupported;

		/// <summary>
		/// Holds instrument id strings without duplicates, as AddControlledInstrument checks
		/// Contains before adding.
		/// </summary>
		private ArrayList m_ControlledInstruments;
		/// <summary>
		/// Replaced with a fresh collection on every BuildAttenuatorList call, so callers of
		/// GetAttenuators hold a snapshot.
		/// </summary>
		private AttenuatorInfoCollection m_Attenuators;

		/// <summary>
		/// Without product options (a null PathModelOptions.Instance) the family-dependent flags
		/// keep their C# defaults: no second trigger, no mechanical attenuator, no DC coupling.
		/// </summary>
		public HWCapabilitiesContainer()
		{
			PathModelOptions pathModelOptions = PathModelOptions.Instance;
			m_MinFreq = 0.0;
			m_MaxFreq = 0.0;
			m_MinIFBWFlat = 0.0;
			m_MaxIFBWFlat = 0.0;
			m_MaxRFInputLevel = 0.0;
			// Preset here because the options block below may be skipped; when options exist it is
			// overwritten by the mmWave test.
			m_ACInputCoupling = true;
			m_EAtten = false;
			m_EAttenMaxFreq = 0.0;
			m_RFPreamp = false;
			m_RFPreampMaxFreq = 0.0;
			m_RFPreampMinFreq = 0.0;
			m_RFPreampRFPreselMinFreq = 0.0;
			m_UWPreamp = false;
			m_UWPreampMaxFreq = 0.0;
			m_LowNoisePreampMinFreq = 0.0;
			m_BBIQHwEnabled = false;
			m_MinBBIQ1ChBW = 0.0;
			m_MaxBBIQ1ChBW = 0.0;
			m_InternalTGState = false;
			m_InternalTGRFOn = false;
			m_MinInternalTGOutputLevel = 0.0;
			m_MaxInternalTGOutputLevel = 0.0;
			m_MinInternalTGAtten = 0;
			m_MaxInternalTGAtten = 0;
			m_MinInternalTGFreq = 0.0;
			m_MaxInternalTGFreq = 0.0;
			m_MinInternalTGSweepTime = 0.0;
			m_MaxInternalTGSweepTime = 0.0;
			m_MinInternalTGDACValue = 0;
			m_MaxInternalTGDACValue = 0;
			m_TGCutOffPoint = 0.0;
			m_LOOverSweptLimitFreq = 0.0;
			m_MaxRfPreselFrequency = 0.0;
			m_RFPreselFilterFreqRange = new string[] { };
			m_AuxIFOutPresent = false;
			m_WidebandIFOutPresent = false;
			m_IF1GHzOutPresent = false;
			m_TGPresent = false;
			m_RFPreselectorHWPresent = false;
			m_fastPowerEnabled = false;
			m_hwAcceleratedFastPowerEnabled = false;
			// Tune-and-listen and socket transfer default to supported; only the cal row can
			// change tune-and-listen, and nothing here changes socket transfer.
			m_IsTuneAndListenSupported = true;
			m_PxiTriggerSuppported = false;
			m_SocketDataTransferSupported = true;

			m_DIFCapabilities = new ArrayList();
			m_TrigCapabilities = new ArrayList();

			if (pathModelOptions != null)
			{
				// The same family string is tested twice, once for trigger and attenuator presence
				// and once further down for DC coupling; CXA depends on options in both.
				if (pathModelOptions.ProductFamily.Equals("CXA"))
				{
					// On CXA, any one of options 513, 514 or 526 marks the mechanical attenuator
					// present; for example a CXA with only 513 gets true, one with none of them
					// gets false.
					if (pathModelOptions.IsOption("513") || pathModelOptions.IsOption("514") || pathModelOptions.IsOption("526"))
					{
						m_MechAttenPresent = true;
					}
					else
					{
						m_MechAttenPresent = false;
					}
					m_Trigger2Present = false;
				}
				else if (pathModelOptions.ProductFamily.Equals("CXA_m"))
				{
					m_Trigger2Present = false;
					m_MechAttenPresent = true;
				}
				else
				{
					m_Trigger2Present = true;
					m_MechAttenPresent = true;
				}

				// The mmWave option turns AC coupling off; otherwise AC coupling is available.
				if (pathModelOptions.HasmmWaveOption())
				{
					m_ACInputCoupling = false;
				}
				else
				{
					m_ACInputCoupling = true;
				}

				// DC coupling follows the same CXA option test as the attenuator, is never
				// available on CPA, and is available on all other families.
				if (pathModelOptions.ProductFamily.Equals("CXA"))
				{
					if (pathModelOptions.IsOption("513") || pathModelOptions.IsOption("514") || pathModelOptions.IsOption("526"))
					{
						m_DCInputCoupling = true;
					}
					else
					{
						m_DCInputCoupling = false;
					}
				}
				else if (pathModelOptions.ProductFamily.Equals("CPA"))
				{
					m_DCInputCoupling = false;
				}
				else
				{
					m_DCInputCoupling = true;
				}

				// FP1 and FP2 are tested independently, so an instrument with both options reports
				// both fast power flags true.
				if (pathModelOptions.IsOption("FP1"))
				{
					m_fastPowerEnabled = true;
				}

				if (pathModelOptions.IsOption("FP2"))
				{
					m_hwAcceleratedFastPowerEnabled = true;
				}
			}

			// IF mixing is always listed first; LO is appended only for the families
			// AlternateMixingModeAvailable accepts.
			m_MixingModesAvailable = new ArrayList();
			m_MixingModesAvailable.Add(ImageShiftFrequency.IF);
			if (AlternateMixingModeAvailable())
			{
				m_MixingModesAvailable.Add(ImageShiftFrequency.LO);
			}

			m_LowBandExtendSupported = false;

			// New double arrays are zero-filled, so until the TOI cal rows arrive GetTOIData sees
			// equal first and second frequencies and reports a single all-zero breakpoint.
			m_TOIFrequencies = new double[MAXTOIFREQBREAKS];
			m_TOIRFPathNormal = new double[MAXTOIFREQBREAKS];
			m_TOIRFPathEAttenOrPreselectorBypass = new double[MAXTOIFREQBREAKS];
			m_TOIRFPathPreamp = new double[MAXTOIFREQBREAKS];
			m_TOIRFPathPreampAndPreselectorBypass = new double[MAXTOIFREQBREAKS];
			// The numbers passed to these Hashtable constructors are initial capacities, not
			// limits.
			m_SynthCapabilities = new Hashtable(2);
			m_RtsaWindows = new ArrayList();
			m_FmtWindows = new ArrayList();
			m_SourceOutputPorts = new Hashtable(8);

			m_ControlledInstruments = new ArrayList();

			// At this point the front-end switch and second-input attenuator are still null and
			// every limit is 0, so only a mechanical attenuator entry spanning 0 to 0 Hz can
			// appear; later calls rebuild it with bound hardware and cal data.
			BuildAttenuatorList();
		}

		#region Public Properties

		/// <summary>
		/// Builds the list on every read by walking all SignalInput enum values and dropping those
		/// this hardware cannot use; the order of the result follows the enum's declaration order.
		/// </summary>
		public virtual SignalInput[] SignalInputValues
		{
			get
			{
				//// first get the list of signal values we could run with from PhysicalConstants
				SignalInput[] originalSignalList = (SignalInput[])Enum.GetValues(typeof(SignalInput));

				//// now refine the list based upon some hardware capabilities
				ArrayList resultList = new ArrayList();
				PathModelOptions pathModelOptions = PathModelOptions.Instance;

				foreach (SignalInput s in originalSignalList)
				{
					// These values are excluded on every model, whatever hardware is bound.
					if (s == SignalInput.LowBandDirectPath) continue;
					if (s == SignalInput.DIGITALIF) continue;
					if (s == SignalInput.REFERENCEPLANE) continue;
					if (s == SignalInput.Tracking_YIG_Filter_Bypassed) continue;
					if (s == SignalInput.MW_PreampHighBand_Attenuator_Nx_To_Ny) continue;
					if (s == SignalInput.MW_PreampHighBand_Attenuator_N26_To_N40) continue;
					if (s == SignalInput.Ny_PreselectorBypassWithBypassSwitches) continue;
					if (s == SignalInput.Ny_PreselectorBypass) continue;
					if (s == SignalInput.AVOIDANCE_MODE) continue;
					// Both range checks rely on the enum's numeric order: any value declared
					// between the named first and last members is skipped too.
					if (s >= SignalInput.VWFrontEndBypass && s <= SignalInput.VWFrontEndAndMechAttenPorchBypass) continue;
					if (s >= SignalInput.FirstExtendedPath && s <= SignalInput.LastExtendedPath) continue;
					// The preamp bypass path is offered only when preselector hardware has been
					// flagged present through RFPreselectorHWPresent.
					if (s == SignalInput.PreamplifierBypass && !m_RFPreselectorHWPresent) continue;
					// Requires preselector hardware and a Y-series filter; for example, with the
					// flag set and a filter range entry starting with COND2 followed by two digits
					// the path is kept, while a COND1 entry yields X and the path is dropped.
					if (s == SignalInput.Mixing3rdHarmonicPreselectorBypass && (!m_RFPreselectorHWPresent || GetRfPreselectorFilterSeries() != RFPreselFilterSeries.Y)) continue;
					// These three paths appear only on the EXT family and are skipped on every
					// other family.
					if ((s == SignalInput.PreampMinus20dBAttenuator) || (s == SignalInput.Tracking_YIG_Filter_Preselector_Bypassed) || (s == SignalInput.PreampMinus10dBAttenuator))
					{
						if (!pathModelOptions.ProductFamily.Equals("EXT")) continue;
					}

					if (s == SignalInput.SECONDINPUT_50OHM)
					{
						// CXA and MXE always report the second input; other models only with the front end switch
						if (pathModelOptions.ProductFamily.Equals("CXA") || pathModelOptions.ProductFamily.Equals("MXE"))
						{
						}
						else
						{
							// On other families the second input appears only when the front-end
							// switch hardware was bound.
							if (m_VWFrontEndSwitch == null) continue;
						}
					}
					resultList.Add(s);
				}

				// ArrayList.ToArray with the element type produces a typed SignalInput array
				// rather than an object array.
				return (SignalInput[])resultList.ToArray(typeof(SignalInput));
			}
		}

		/// <summary>
		/// Builds a new list on each read. Only UXA goes beyond IF: for example, a UXA with the
		/// front-end switch but no MoMux route yields IF, LO and Scarlet, while any non-UXA model
		/// yields IF alone.
		/// </summary>
		public virtual List<ImageShiftFrequency> ImageShiftTypes
		{
			get
			{
				List<ImageShiftFrequency> list = new List<ImageShiftFrequency>();

				// All models have an IF Shift available.
				list.Add(ImageShiftFrequency.IF);

				// Reads the family through m_PathModelOptions, not PathModelOptions.Instance as
				// the constructor does.
				if (m_PathModelOptions.ProductFamily.Equals("UXA"))
				{
					list.Add(ImageShiftFrequency.LO);

					if (m_VWFrontEndSwitch != null)
					{
						list.Add(ImageShiftFrequency.Scarlet);

						if (m_moMuxSignalRoute != null)
						{
							list.Add(ImageShiftFrequency.MoMux);
						}
					}
				}

				return list;
			}
		}

		public virtual double MinFreq
		{
			get { return m_MinFreq; }
		}

		public virtual double MaxFreq
		{
			get { return m_MaxFreq; }
		}

		/// <summary>
		/// Falls back to 14 bits when no frequency reference container was bound.
		/// </summary>
		public virtual int RefTimebaseDACBitness
		{
			get
			{
				int dacBitness = 14;
				if (m_FreqRefCapabilitiesContainer != null)
				{
					dacBitness = m_FreqRefCapabilitiesContainer.RefTimebaseDACBitness;
				}

				return dacBitness;
			}
		}

		public virtual bool IsExtRefLockBWPathWideAvailable
		{
			get
			{
				bool value = false;
				if (m_FreqRefCapabilitiesContainer != null)
				{
					value = m_FreqRefCapabilitiesContainer.IsExtRefLockBWPathWideAvailable;
				}

				return value;
			}
		}

		public virtual double MinExtRefFreq
		{
			get
			{
				if (m_FreqRefCapabilitiesContainer != null) return m_FreqRefCapabilitiesContainer.MinExtRefFreq;
				return 0;
			}
		}

		public virtual double MaxExtRefFreq
		{
			get
			{
				if (m_FreqRefCapabilitiesContainer != null) return m_FreqRefCapabilitiesContainer.MaxExtRefFreq;
				return 0;
			}
		}

		/// <summary>
		/// Returns null, not an empty array, when no frequency reference container was bound, so
		/// callers must test for null.
		/// </summary>
		public virtual FrequencyReferenceType[] FreqRefTypes
		{
			get
			{
				if (m_FreqRefCapabilitiesContainer != null) return m_FreqRefCapabilitiesContainer.RefFreqSource;
				return null;
			}
		}


		public virtual double MinIFBWFlat
		{
			get { return m_MinIFBWFlat; }
		}

		public virtual double MaxIFBWFlat
		{
			get { return m_MaxIFBWFlat; }
		}

		public virtual double MaxRFInputLevel
		{
			get { return m_MaxRFInputLevel; }
		}


		public virtual bool ACInputCoupling
		{
			get { return m_ACInputCoupling; }
		}

		public virtual bool DCInputCoupling
		{
			get { return m_DCInputCoupling; }
		}

		public virtual double MechAttenMinInDB
		{
			get { return m_MinMechAtten; }
		}

		public virtual double MechAttenMaxInDB
		{
			get { return m_MaxMechAtten; }
		}

		public virtual double MechAttenStepInDB
		{
			get { return m_MechAttenStep; }
		}

		public virtual bool ElecAttenPresent
		{
			get { return m_EAtten; }
		}

		public virtual double ElecAttenMinInDB
		{
			get { return m_MinEAtten; }
		}

		public virtual double ElecAttenMaxInDB
		{
			get { return m_MaxEAtten; }
		}

		public virtual double ElecAttenStepInDB
		{
			get { return m_EAttenStep; }
		}

		public virtual double EAttenMaxFreq
		{
			get { return m_EAttenMaxFreq; }
		}


		public virtual bool RFPreampPresent
		{
			get { return m_RFPreamp; }
		}

		public virtual double RFPreampMaxFreq
		{
			get { return m_RFPreampMaxFreq; }
		}

		public virtual double RFPreampMinFreq
		{
			get { return m_RFPreampMinFreq; }
		}

		public virtual double RFPreampRFPreselMinFreq
		{
			get { return m_RFPreampRFPreselMinFreq; }
		}

		/// <summary>
		/// The three RF preamp dB properties report 0 when the front-end container is missing, even
		/// when RFPreampPresent is true from the cal row.
		/// </summary>
		public virtual double RFPreampMinInDB
		{
			get
			{
				double returnvalue = 0;
				if (m_FECapabilitiesContainer != null)
				{
					returnvalue = m_FECapabilitiesContainer.RFPreampMinInDB;
				}

				return returnvalue;
			}
		}

		public virtual double RFPreampMaxInDB
		{
			get
			{
				double returnvalue = 0;
				if (m_FECapabilitiesContainer != null)
				{
					returnvalue = m_FECapabilitiesContainer.RFPreampMaxInDB;
				}

				return returnvalue;
			}
		}

		public virtual double RFPreampStepInDB
		{
			get
			{
				double returnvalue = 0;
				if (m_FECapabilitiesContainer != null)
				{
					returnvalue = m_FECapabilitiesContainer.RFPreampStepInDB;
				}

				return returnvalue;
			}
		}


		public virtual bool UWPreampPresent
		{
			get { return m_UWPreamp; }
		}

		public virtual double UWPreampMaxFreq
		{
			get { return m_UWPreampMaxFreq; }
		}

		public virtual double UWPreampMinInDB
		{
			get
			{
				double returnvalue = 0;
				if (m_FECapabilitiesContainer != null)
				{
					returnvalue = m_FECapabilitiesContainer.UWPreampMinInDB;
				}

				return returnvalue;
			}
		}

		public virtual double UWPreampMaxInDB
		{
			get
			{
				double returnvalue = 0;
				if (m_FECapabilitiesContainer != null)
				{
					returnvalue = m_FECapabilitiesContainer.UWPreampMaxInDB;
				}

				return returnvalue;
			}
		}

		public virtual double UWPreampStepInDB
		{
			get
			{
				double returnvalue = 0;
				if (m_FECapabilitiesContainer != null)
				{
					returnvalue = m_FECapabilitiesContainer.UWPreampStepInDB;
				}

				return returnvalue;
			}
		}

		public virtual double LowNoisePreampMinFreq
		{
			get { return m_LowNoisePreampMinFreq; }
		}

		public virtual double IFGainMinInDB
		{
			get
			{
				double returnvalue = 0;
				if (m_AifStepGain != null)
				{
					returnvalue = m_AifStepGain.MinValueInDB;
				}

				return returnvalue;
			}
		}

		/// <summary>
		/// Without the AIF step gain the maximum and the step both default to 10 dB while the
		/// minimum defaults to 0 dB.
		/// </summary>
		public virtual double IFGainMaxInDB
		{
			get
			{
				double returnvalue = 10;
				if (m_AifStepGain != null)
				{
					returnvalue = m_AifStepGain.MaxValueInDB;
				}

				return returnvalue;
			}
		}

		public virtual double IFGainStepInDB
		{
			get
			{
				double returnvalue = 10; // default value
				if (m_AifStepGain != null)
				{
					returnvalue = m_AifStepGain.StepValueInDB;
				}

				return returnvalue;
			}
		}

		// ********** begin - front end options

		public virtual bool PreselectorBypassPresent
		{
			get // returns true if the Hardware has Preselector Bypass 
			{
				bool returnvalue = false;
				if (SimulatedHardware) // by default, capabilities container returns false if the hardware is sim hardware, because sim hardware sip assumes all front end options present
				{
					// sim hardware sip - query's the pathmodel to determine whether option is enabled or not
					PathModelOptions pathModelOptions = PathModelOptions.Instance;
					returnvalue = pathModelOptions.IsOption("MPB");
				}
				else
				{
					// real hardware sip - query's the capabilies container to determine whether option is enabled or not
					if (m_FECapabilitiesContainer != null)
					{
						returnvalue = m_FECapabilitiesContainer.PreselectorBypassPresent;
					}
				}
				return returnvalue;
			}
		}

		public virtual bool PreselectorPresent
		{
			get // returns true if the hardware has preselector
			{
				bool returnvalue = false;
				if (m_FECapabilitiesContainer != null)
				{
					returnvalue = m_FECapabilitiesContainer.PreselectorPresent;
				}

				return returnvalue;
			}
		}

		public virtual bool LowBandSwitchBypassPresent
		{
			get // returns true if the hardware has low frequency bypass switch option 
			{
				bool returnvalue = false;
				if (SimulatedHardware) // by default, capabilities container returns false if the hardware is sim hardware, because sim hardware sip assumes all front end options present
				{
					// sim hardware sip - query's the pathmodel to determine whether option is enabled or not
					PathModelOptions pathModelOptions = PathModelOptions.Instance;
					returnvalue = pathModelOptions.IsOption("LNP");
				}
				else
				{
					// real hardware sip - query's the capabilies container to determine whether option is enabled or not
					if (m_FECapabilitiesContainer != null)
					{
						returnvalue = m_FECapabilitiesContainer.LowBandSwitchBypassPresent;
					}
				}

				return returnvalue;
			}
		}

		/// <summary>
		/// Always false on this class; BuildAttenuatorList passes this value as the mechanical
		/// attenuator's bypass flag.
		/// </summary>
		public virtual bool MechanicalAttenuatorBypassPresent
		{
			get // returns true if the hardware has mechanical attenuator bypass switch option 
			{
				return false;
			}
		}

		public virtual bool LowNoisePreampInputSwitchPresent
		{
			get // returns true if the hardware has low noise preamp input switch option 
			{
				bool returnvalue = false;
				if (SimulatedHardware) // by default, capabilities container returns false if the hardware is sim hardware, because sim hardware sip assumes all front end options present
				{
					// sim hardware sip - query's the pathmodel to determine whether option is enabled or not
					PathModelOptions pathModelOptions = PathModelOptions.Instance;
					returnvalue = pathModelOptions.IsOption("LNA");
				}
				else
				{
					// real hardware sip - query's the capabilies container to determine whether option is enabled or not
					if (m_FECapabilitiesContainer != null)
					{
						returnvalue = m_FECapabilitiesContainer.LowNoisePreampInputSwitchPresent;
					}
				}

				return returnvalue;
			}
		}

		public virtual bool AutoFeGainPresent
		{
			get
			{
				bool returnValue = false;

				if (m_FECapabilitiesContainer != null)
				{
					returnValue = m_FECapabilitiesContainer.AutoFeGainPresent;
				}

				return returnValue;
			}
		}

		public virtual double AutoFeGainStepInDB
		{
			get
			{
				double dbValue = 0;

				if (m_FECapabilitiesContainer != null)
				{
					dbValue = m_FECapabilitiesContainer.AutoFeGainStepInDB;
				}

				return dbValue;
			}
		}

		/// <summary>
		/// Without the front-end container the auto gain range falls back to 12 dB maximum and -44
		/// dB minimum.
		/// </summary>
		public virtual double AutoFeGainMax
		{
			get
			{
				double dbValue = 12;

				if (m_FECapabilitiesContainer != null)
				{
					dbValue = m_FECapabilitiesContainer.AutoFeGainMax;
				}

				return dbValue;
			}
		}

		public virtual double AutoFeGainMin
		{
			get
			{
				double dbValue = -44;

				if (m_FECapabilitiesContainer != null)
				{
					dbValue = m_FECapabilitiesContainer.AutoFeGainMin;
				}

				return dbValue;
			}
		}

		public virtual bool AutoRfRangePresent
		{
			get
			{
				bool returnValue = false;

				if (m_FECapabilitiesContainer != null)
				{
					returnValue = m_FECapabilitiesContainer.AutoRfRangePresent;
				}

				return returnValue;
			}
		}

		public virtual bool FeElectAttenuatorPresent
		{
			get
			{
				bool returnValue = false;

				if (m_FECapabilitiesContainer != null)
				{
					returnValue = m_FECapabilitiesContainer.FeElectAttenuatorPresent;
				}

				return returnValue;
			}
		}

		public virtual double FeElectAttenuatorStepInDB
		{
			get
			{
				double dbValue = 1;

				if (m_FECapabilitiesContainer != null)
				{
					dbValue = m_FECapabilitiesContainer.FeElectAttenuatorStepInDB;
				}

				return dbValue;
			}
		}

		/// <summary>
		/// Fallback values when the front-end container is missing: step 1, maximum -34 and minimum
		/// -3.
		/// </summary>
		public virtual double FeElectAttenuatorMax
		{
			get
			{
				double dbValue = -34;

				if (m_FECapabilitiesContainer != null)
				{
					dbValue = m_FECapabilitiesContainer.FeElectAttenuatorMax;
				}

				return dbValue;
			}
		}

		public virtual double FeElectAttenuatorMin
		{
			get
			{
				double dbValue = -3;

				if (m_FECapabilitiesContainer != null)
				{
					dbValue = m_FECapabilitiesContainer.FeElectAttenuatorMin;
				}

				return dbValue;
			}
		}

		// ********** end - front end options

		public virtual bool AuxIFOutPresent
		{
			get { return m_AuxIFOutPresent; }
			set { m_AuxIFOutPresent = value; }
		}

		public virtual bool WidebandIFOutPresent
		{
			get { return m_WidebandIFOutPresent; }
			set { m_WidebandIFOutPresent = value; }
		}

		public virtual bool IF1GHzOutPresent
		{
			get { return m_IF1GHzOutPresent; }
			set { m_IF1GHzOutPresent = value; }
		}

		/// <summary>
		/// True exactly when the video-out hardware object was bound; no other check is made.
		/// </summary>
		public virtual bool AnalogOutPresent
		{
			get
			{
				bool returnValue = false;
				if (m_ToronadoVideoOut != null)
				{
					returnValue = true;
				}
				return returnValue;
			}
		}

		/// <summary>
		/// True only for bound video-out hardware whose isT2Hardware flag is false; unbound
		/// hardware reports false.
		/// </summary>
		public virtual bool SVideoOnlyAvailable
		{
			get
			{
				bool returnValue = false;
				if (m_ToronadoVideoOut != null)
				{
					returnValue = !m_ToronadoVideoOut.isT2Hardware;
				}
				return returnValue;
			}
		}

		public virtual bool ExternalMixingSupported
		{
			get
			{
				bool returnValue = false;
				if (m_Synthesizer != null)
				{
					returnValue = m_Synthesizer.ExternalMixingSupported;
				}
				return returnValue;
			}
		}

		public virtual bool FastPowerEnabled
		{
			get { return m_fastPowerEnabled; }
		}

		public virtual bool HwAcceleratedFastPowerEnabled
		{
			get { return m_hwAcceleratedFastPowerEnabled; }
		}

		public virtual bool BBIQHwEnabled
		{
			get { return m_BBIQHwEnabled; }
		}

		/// <summary>
		/// All three conditions must hold: both gain objects were found in Bind and the cal row
		/// enabled BBIQ hardware.
		/// </summary>
		public virtual bool BBIQHWPresent
		{
			get { return m_BBIQGainI != null && m_BBIQGainQ != null && m_BBIQHwEnabled; }
		}

		public virtual double BBIQGainIMin
		{
			get
			{
				double returnvalue = 0;
				if (m_BBIQGainI != null)
				{
					returnvalue = m_BBIQGainI.MinValue;
				}

				return returnvalue;
			}
		}

		public virtual double BBIQGainIMax
		{
			get
			{
				double returnvalue = 0;
				if (m_BBIQGainI != null)
				{
					returnvalue = m_BBIQGainI.MaxValue;
				}

				return returnvalue;
			}
		}

		public virtual double BBIQGainIMultiplier
		{
			get
			{
				double returnvalue = 0;
				if (m_BBIQGainI != null)
				{
					returnvalue = m_BBIQGainI.Multiplier;
				}

				return returnvalue;
			}
		}

		public virtual double BBIQGainQMin
		{
			get
			{
				double returnvalue = 0;
				if (m_BBIQGainQ != null)
				{
					returnvalue = m_BBIQGainQ.MinValue;
				}

				return returnvalue;
			}
		}

		public virtual double BBIQGainQMax
		{
			get
			{
				double returnvalue = 0;
				if (m_BBIQGainQ != null)
				{
					returnvalue = m_BBIQGainQ.MaxValue;
				}

				return returnvalue;
			}
		}

		public virtual double BBIQGainQMultiplier
		{
			get
			{
				double returnvalue = 0;
				if (m_BBIQGainQ != null)
				{
					returnvalue = m_BBIQGainQ.Multiplier;
				}

				return returnvalue;
			}
		}

		public virtual double MinBBIQ1ChBW
		{
			get { return m_MinBBIQ1ChBW; }
		}

		public virtual double MaxBBIQ1ChBW
		{
			get { return m_MaxBBIQ1ChBW; }
		}

		public virtual bool InternalTGState
		{
			get { return m_InternalTGState; }
		}

		public virtual bool InternalTGRFOn
		{
			get { return m_InternalTGRFOn; }
		}

		public virtual double MinInternalTGOutputLevel
		{
			get { return m_MinInternalTGOutputLevel; }
		}

		public virtual double MaxInternalTGOutputLevel
		{
			get { return m_MaxInternalTGOutputLevel; }
		}

		public virtual int MinInternalTGAtten
		{
			get { return m_MinInternalTGAtten; }
		}

		public virtual int MaxInternalTGAtten
		{
			get { return m_MaxInternalTGAtten; }
		}

		public virtual double MinInternalTGFreq
		{
			get { return m_MinInternalTGFreq; }
		}

		public virtual double MaxInternalTGFreq
		{
			get { return m_MaxInternalTGFreq; }
		}

		public virtual double MinInternalTGSweepTime
		{
			get { return m_MinInternalTGSweepTime; }
		}

		public virtual double MaxInternalTGSweepTime
		{
			get { return m_MaxInternalTGSweepTime; }
		}

		public virtual int MinInternalTGDACValue
		{
			get { return m_MinInternalTGDACValue; }
		}

		public virtual int MaxInternalTGDACValue
		{
			get { return m_MaxInternalTGDACValue; }
		}

		public virtual double TGCutOffPoint
		{
			get { return m_TGCutOffPoint; }
		}

		public virtual double LOOverSweptLimitFreq
		{
			get { return m_LOOverSweptLimitFreq; }
		}

		public virtual bool Trigger2Present
		{
			get { return m_Trigger2Present; }
		}

		public virtual bool MechAttenPresent
		{
			get { return m_MechAttenPresent; }
		}

		public virtual bool TGPresent
		{
			get { return m_TGPresent; }
			set { m_TGPresent = value; }
		}

		/// <summary>
		/// True when Bind found an RFIOControl object; the object itself is not otherwise read.
		/// </summary>
		public virtual bool RFIOControlPresent
		{
			get { return m_RFIOControl != null; }
		}

		public virtual bool RFPreselectorHWPresent
		{
			get { return m_RFPreselectorHWPresent; }
			set { m_RFPreselectorHWPresent = value; }
		}

		/// <summary>
		/// Setting this changes the result of GetRfPreselectorFilterSeries and therefore which
		/// signal inputs SignalInputValues reports.
		/// </summary>
		public virtual string[] RFPreselectorFilterFreqRange
		{
			get { return m_RFPreselFilterFreqRange; }
			set { m_RFPreselFilterFreqRange = value; }
		}

		public virtual double MaxRfPreselFrequency
		{
			get { return m_MaxRfPreselFrequency; }
		}

		public virtual bool NFECalFilesCalibrated
		{
			get { return m_NFECalFilesCalibrated; }
		}

		public FrequencyRefCapabilitiesContainer FrequencyRefCapabilities
		{
			get
			{
				return m_FreqRefCapabilitiesContainer;
			}
		}

		/// <summary>
		/// Returns the live list, so additions by a caller change what later readers see.
		/// </summary>
		public ArrayList RTSAWindows
		{
			get
			{
				return m_RtsaWindows;
			}
		}

		public ArrayList FMTWindows
		{
			get
			{
				return m_FmtWindows;
			}
		}

		/// <summary>
		/// The getter reads the config's UseChirpFilter flag and the setter writes it, so every
		/// holder of the same config sees the change.
		/// </summary>
		public virtual bool ChirpSweepEnabled
		{
			get
			{
				bool chirpEnabled = false;
				if (m_ChirpSweepConfig != null)
				{
					chirpEnabled = m_ChirpSweepConfig.UseChirpFilter;
				}

				return chirpEnabled;
			}
			set
			{
				if (m_ChirpSweepConfig != null)
				{
					m_ChirpSweepConfig.UseChirpFilter = value;
				}
			}
		}

		public virtual bool InternalSourcePresent
		{
			get { return m_InternalSourcePresent; }
			set { m_InternalSourcePresent = value; }
		}

		public virtual ulong SourceArbMemorySizeBytes
		{
			get { return m_SourceArbMemorySizeBytes; }
			set { m_SourceArbMemorySizeBytes = value; }
		}

		public virtual double SourceArbSampleRateMaximum
		{
			get { return m_SourceArbSampleRateMaximum; }
			set { m_SourceArbSampleRateMaximum = value; }
		}

		public virtual bool SourceListSequence
		{
			get { return m_SourceListSequence; }
			set { m_SourceListSequence = value; }
		}

		public virtual bool SourcePowerSearch
		{
			get { return m_SourcePowerSearch; }
			set { m_SourcePowerSearch = value; }
		}

		public virtual bool SourceRepeatSupported
		{
			get { return m_SourceRepeatSupported; }
			set { m_SourceRepeatSupported = value; }
		}

		public virtual bool SourceRuntimeScalingSupported
		{
			get { return m_SourceRuntimeScalingSupported; }
			set { m_SourceRuntimeScalingSupported = value; }
		}

		/// <summary>
		/// Always false on this class.
		/// </summary>
		public virtual bool IsIncrementalPowerUpdatesSupported
		{
			get { return false; }
		}

		public virtual bool IsTuneAndListenSupported
		{
			get { return m_IsTuneAndListenSupported; }
		}

		public virtual bool PxiTriggerSuppported
		{
			get { return m_PxiTriggerSuppported; }
		}

		public virtual bool SocketDataTransferSupported
		{
			get { return m_SocketDataTransferSupported; }
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Call after construction and before relying on any hardware-backed property. Each lookup
		/// uses as, so missing or differently typed hardware leaves the field null instead of
		/// throwing.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{
			m_AifStepGain = hwMgr.GetHardware("AifStepGain") as Gain;
			m_BBIQGainI = hwMgr.GetHardware("BBIQGainI") as GainRatio;
			m_BBIQGainQ = hwMgr.GetHardware("BBIQGainQ") as GainRatio;
			m_RFIOControl = hwMgr.GetHardware("RFIOControl") as RFIOControl;
			m_ToronadoVideoOut = hwMgr.GetHardware("ToronadoVideoOut") as ToronadoVideoOut;
			m_FECapabilitiesContainer = hwMgr.GetHardware("FECapabilitiesContainer") as FECapabilitiesContainer;
			m_FreqRefCapabilitiesContainer = hwMgr.GetHardware("FrequencyRefCapabilitiesContainer") as FrequencyRefCapabilitiesContainer;
			m_Synthesizer = hwMgr.GetHardware("Synthesizer") as Synthesizer;
			// The narrow-band route is registered under the plain name "AifSignalRoute"; the other
			// routes use names that state their band.
			m_NarrowBandAifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as AifSignalRoute;
			m_MediumBandAifSignalRoute = hwMgr.GetHardware("MediumBandAifSignalRoute") as AifSignalRoute;
			m_WideBandAifSignalRoute = hwMgr.GetHardware("WideBandAifSignalRoute") as AifSignalRoute;
			m_AuxWideBandAifSignalRoute = hwMgr.GetHardware("AuxWideBandAifSignalRoute") as AifSignalRoute;
			m_ScarletDirectPathAifSignalRoute = hwMgr.GetHardware("ScarletDirectPathSignalRoute") as AifSignalRoute;
			m_ScarletWidebandPathAifSignalRoute = hwMgr.GetHardware("ScarletWidebandPathSignalRoute") as AifSignalRoute;
			m_ChirpSweepConfig = hwMgr.GetHardware("ChirpSweepConfig") as HADS.SigAcq.ChirpSweepConfig;
			m_VWFrontEndSwitch = hwMgr.GetHardware("VWFrontEndSwitch") as BasicSwitch;
			m_VWMechAtten = hwMgr.GetHardware("ShastaMechanicalAttenuator") as Gain;
			m_moMuxSignalRoute = hwMgr.GetHardware("MoMuxSignalRoute") as MoMuxSignalRoute;

			// Need to determin whether the mechanical attenuator is installed in the downconverter
			if (hwMgr.GetHardware("MechAttenuator") == null)
			{
				// Only clears the flag set in the constructor when the downconverter hardware is
				// absent; it never turns the flag on.
				m_MechAttenPresent = false;
			}

			// Each cal file that exists gets its handler attached. The handlers then overwrite the
			// matching fields whenever a row changes, so capability values follow the loaded
			// alignment data.
			HwCapabilitiesCalFile hwCal = AlignDataFactory.Instance.GetCalFile("HWCapabilities") as HwCapabilitiesCalFile;
			if (hwCal != null)
			{
				hwCal.ItemChanged += HWCapabilitiesRowChanged;
			}
			// The variable toiCal is reused for the five TOI files; each file feeds its own
			// parallel array through its own handler.
			BasicCalFile toiCal = AlignDataFactory.Instance.GetCalFile("TOIFrequencies") as BasicCalFile;
			if (toiCal != null)
			{
				toiCal.ItemChanged += TOIFrequenciesRowChanged;
			}

			toiCal = AlignDataFactory.Instance.GetCalFile("TOIRFPathNormal") as BasicCalFile;
			if (toiCal != null)
			{
				toiCal.ItemChanged += TOIRFPathNormalRowChanged;
			}

			toiCal = AlignDataFactory.Instance.GetCalFile("TOIRFPathEAttenOrPreselectorBypass") as BasicCalFile;
			if (toiCal != null)
			{
				toiCal.ItemChanged += TOIRFPathEAttenOrPreselectorBypassRowChanged;
			}

			toiCal = AlignDataFactory.Instance.GetCalFile("TOIRFPathPreamp") as BasicCalFile;
			if (toiCal != null)
			{
				toiCal.ItemChanged += TOIRFPathPreampRowChanged;
			}

			toiCal = AlignDataFactory.Instance.GetCalFile("TOIRFPathPreampAndPreselectorBypass") as BasicCalFile;
			if (toiCal != null)
			{
				toiCal.ItemChanged += TOIRFPathPreampAndPreselectorBypassRowChanged;
			}

			// Feeds m_NFECalFilesCalibrated from row 1 of this file.
			BasicCalFile nfeFileStatus = AlignDataFactory.Instance.GetCalFile("cf124") as BasicCalFile;
			if (nfeFileStatus != null)
			{
				nfeFileStatus.ItemChanged += cf124RowChanged;
			}

			// Feeds m_LowBandExtendSupported from row 1 of this file.
			BasicCalFile breaksCal = AlignDataFactory.Instance.GetCalFile("MixingBandBreakExtension") as BasicCalFile;
			if (breaksCal != null)
			{
				breaksCal.ItemChanged += MixingBandBreaksExtensionRowChanged;
			}
		}

		/// <summary>
		/// Returns one Hashtable per registered trigger, in insertion order. Each is a shallow
		/// Hashtable.Clone, so callers may add or remove keys without touching the stored table,
		/// but mutable values inside are shared.
		/// </summary>
		public Hashtable[] GetAllTriggerCapabilities()
		{
			int index = 0;
			Hashtable[] trigCapabilities = new Hashtable[m_TrigCapabilities.Count];

			IEnumerator e = m_TrigCapabilities.GetEnumerator();
			while (e.MoveNext())
			{
				TriggerCapabilitiesContainer trigInfo = (TriggerCapabilitiesContainer)e.Current;
				// The result array is sized from Count before the loop, so index covers every slot
				// exactly once.
				trigCapabilities[index++] = trigInfo.GetTriggerCapabilitiesHashTable().Clone() as Hashtable;
			}
			return trigCapabilities;
		}

		public TriggerCapabilitiesContainer GetTriggerCapabilitiesByName(string name)
		{
			TriggerCapabilitiesContainer trigInfo = null;

			IEnumerator e = m_TrigCapabilities.GetEnumerator();
			while (e.MoveNext())
			{
				TriggerCapabilitiesContainer candidate = (TriggerCapabilitiesContainer)e.Current;
				// The loop stops at the first trigger whose name equals the argument. If none
				// matches, null is returned.
				if (string.Equals(candidate.GetTriggerName(), name))
				{
					trigInfo = candidate;
					break;
				}
			}
			return trigInfo;
		}

		/// <summary>
		/// Duplicates are not checked, and GetTriggerCapabilitiesByName returns only the earliest
		/// entry with a given name.
		/// </summary>
		public void AddTriggerCapabilities(TriggerCapabilitiesContainer trigCapability)
		{
			m_TrigCapabilities.Add(trigCapability);
		}

		/// <summary>
		/// Gets DifCapabilitiesContainer matching the specifier's criteria from the
		/// <c>m_DIFCapabilities</c> collection that has been loaded with calibration data.
		/// </summary>
		/// <param name="which">Specifies which type of DIF usage to match on.</param>
		/// <param name="throwIfNoMatchFound">Has no effect; null is returned
		/// if the <c>DifCapabilitiesContainer</c> is not found.</param>
		/// <returns>Returns the <c>DifCapabilitiesContainer</c> with data from the
		/// <c>m_DIFCapabilities</c> collection where all specified criteria match.</returns>
		public DifCapabilitiesContainer GetDifCapabilitiesContainer(DifCapabilitiesSpecifier which, bool throwIfNoMatchFound = true)
		{
			// Every entry is tested, including swept containers, because there is no exact-type
			// filter here. A second match raises an Exception, so callers such as
			// GetIFPathSelection receive that exception rather than a container.
			DifCapabilitiesContainer exactMatch = null;
			DifCapabilitiesContainer container = null;

			IEnumerator e = m_DIFCapabilities.GetEnumerator();
			while (e.MoveNext())
			{
				container = (DifCapabilitiesContainer)e.Current;

				if (which.Matches(container))
				{
					if (exactMatch == null)
					{
						exactMatch = container;
					}
					else
					{
						throw new Exception("Ambiguous match for DIF capability");
					}
				}
			}

			return exactMatch;
		}

		// If the ifType is determined to be IFTypes.None (external mixing)
		// then IFTypes.External321MHzRef is used to retrieve the desired DifCapabilities.
		public DifCapabilitiesContainer[] GetAllDifsByType(IFTypes ifType)
		{
			// The None to External321MHzRef substitution happens here and in
			// GetAllDifsByTypeAndName, but not in RemoveDifCapabilityContainer.
			IFTypes ifTypeUsed = ifType;
			ArrayList resultList = new ArrayList();

			// This dif requires special access rules > not to be treated like normal external or IFTypes.None usage
			if (ifTypeUsed == IFTypes.None)
			{
				ifTypeUsed = IFTypes.External321MHzRef;
			}

			IEnumerator e = m_DIFCapabilities.GetEnumerator();
			while (e.MoveNext())
			{
				DifCapabilitiesContainer c = (DifCapabilitiesContainer)e.Current;
				// The exact runtime type comparison skips any derived type, such as swept
				// containers, so only plain DIF entries are returned.
				if (c.GetType() == typeof(DifCapabilitiesContainer))
				{
					// IFType is stored as a string and compared ordinally with the enum member
					// name, so the stored text must match the enum spelling exactly.
					if (string.Equals(c.IFType, ifTypeUsed.ToString()))
					{
						resultList.Add(c);
					}
				}
			}

			return resultList.ToArray(typeof(DifCapabilitiesContainer)) as DifCapabilitiesContainer[];
		}

		// If the ifType is determined to be IFTypes.None (external mixing)
		// then IFTypes.External321MHzRef is used to retrieve the desired DifCapabilities.
		// If name is null then all of the dif capabilities for the specified ifType are returned
		public DifCapabilitiesContainer[] GetAllDifsByTypeAndName(IFTypes ifType, string name)
		{
			IFTypes ifTypeUsed = ifType;
			ArrayList resultList = new ArrayList();

			// This dif requires special access rules > not to be treated like normal external or IFTypes.None usage
			if (ifTypeUsed == IFTypes.None)
			{
				ifTypeUsed = IFTypes.External321MHzRef;
			}

			IEnumerator e = m_DIFCapabilities.GetEnumerator();
			while (e.MoveNext())
			{
				DifCapabilitiesContainer c = (DifCapabilitiesContainer)e.Current;
				if (c.GetType() == typeof(DifCapabilitiesContainer))
				{
					if (string.Equals(c.IFType, ifTypeUsed.ToString()))
					{
						// A null name returns every plain entry of the type; a non-null name
						// matches only entries whose Name equals it exactly.
						if (name == null)
						{
							resultList.Add(c);
						}
						else if (c.Name != null && string.Equals(name, c.Name))
						{
							resultList.Add(c);
						}
					}
				}
			}

			return resultList.ToArray(typeof(DifCapabilitiesContainer)) as DifCapabilitiesContainer[];
		}

		/// <summary>
		/// The new container is registered before it is returned, so the caller fills it in place
		/// and later lookups see the filled values.
		/// </summary>
		public DifCapabilitiesContainer GetNewDifCapabilityContainer()
		{
			DifCapabilitiesContainer dif = new DifCapabilitiesContainer(this);
			m_DIFCapabilities.Add(dif);
			return dif;
		}

		// Removes Normal Dif Capabilities for the specified IF Type from the collection
		public DifCapabilitiesContainer RemoveDifCapabilityContainer(IFTypes ifType)
		{
			// The returned object is a freshly constructed container and not one of the removed
			// entries.
			DifCapabilitiesContainer result = new DifCapabilitiesContainer(this);

			// Matches are gathered first and removed afterwards, because changing an ArrayList
			// while its enumerator is in use makes the next MoveNext throw.
			IEnumerator e = m_DIFCapabilities.GetEnumerator();
			ArrayList matchingObjects = new ArrayList();
			while (e.MoveNext())
			{
				DifCapabilitiesContainer container = (DifCapabilitiesContainer)e.Current;
				if (container.GetType() == typeof(DifCapabilitiesContainer))
				{
					// Unlike the lookup methods, IFTypes.None is compared as "None" and is not
					// mapped to External321MHzRef.
					if (string.Equals(container.IFType, ifType.ToString()))
					{
						matchingObjects.Add(container);
					}
				}
			}

			foreach (DifCapabilitiesContainer container in matchingObjects)
			{
				m_DIFCapabilities.Remove(container);
			}

			return result;
		}

		// Removes Normal Dif Capabilities by the dif name from the collection
		public DifCapabilitiesContainer RemoveDifCapabilityContainer(string name)
		{
			// Like the IF-type overload, this removes only plain entries and returns a new empty
			// container.
			DifCapabilitiesContainer result = new DifCapabilitiesContainer(this);

			IEnumerator e = m_DIFCapabilities.GetEnumerator();
			ArrayList matchingObjects = new ArrayList();
			while (e.MoveNext())
			{
				DifCapabilitiesContainer container = (DifCapabilitiesContainer)e.Current;
				if (container.GetType() == typeof(DifCapabilitiesContainer))
				{
					// A null name removes every plain entry whose Name is null.
					if (string.Equals(container.Name, name))
					{
						matchingObjects.Add(container);
					}
				}
			}

			foreach (DifCapabilitiesContainer container in matchingObjects)
			{
				m_DIFCapabilities.Remove(container);
			}

			return result;
		}

		public SweptDifCapabilitiesContainer GetNewSweptDifCapabilityContainer()
		{
			SweptDifCapabilitiesContainer dif = new SweptDifCapabilitiesContainer(this);
			m_DIFCapabilities.Add(dif);
			return dif;
		}

		/// <summary>
		/// Each element is a shallow clone of the container's hashTable, in collection order; both
		/// plain and swept entries are included.
		/// </summary>
		public Hashtable[] GetDifCapabilities()
		{
			int index = 0;
			Hashtable[] retVal = new Hashtable[m_DIFCapabilities.Count];

			IEnumerator e = m_DIFCapabilities.GetEnumerator();
			while (e.MoveNext())
			{
				DifCapabilitiesContainer difInfo = (DifCapabilitiesContainer)e.Current;
				retVal[index++] = difInfo.hashTable.Clone() as Hashtable;
			}
			return retVal;
		}

		/// <summary>
		/// Returns the live container objects, not copies, in collection order.
		/// </summary>
		public DifCapabilitiesContainer[] GetDifCapabilitiesContainers()
		{
			DifCapabilitiesContainer[] retVal = new DifCapabilitiesContainer[m_DIFCapabilities.Count];

			int index = 0;
			IEnumerator e = m_DIFCapabilities.GetEnumerator();
			while (e.MoveNext())
			{
				retVal[index++] = (DifCapabilitiesContainer)e.Current;
			}
			return retVal;
		}

		/// <summary>
		/// Returns the first swept container in the collection, or null when none was created; the
		/// loop leaves null behind when no entry converts.
		/// </summary>
		public SweptDifCapabilitiesContainer GetSweptDifCapabilityContainer()
		{
			SweptDifCapabilitiesContainer sweptDif = null;

			IEnumerator e = m_DIFCapabilities.GetEnumerator();
			while (e.MoveNext())
			{
				sweptDif = e.Current as SweptDifCapabilitiesContainer;

				if (sweptDif != null) break;
			}

			return sweptDif;
		}

		/// <summary>
		/// Both shorter overloads pass a center frequency of 0.0, which takes the below-50 GHz
		/// branch when a default DIF has to be chosen.
		/// </summary>
		public IFPathSelection GetIFPathSelection(IFTypes ifType)
		{
			return GetIFPathSelection(ifType, null, 0.0);
		}

		public IFPathSelection GetIFPathSelection(IFTypes ifType, DifCapabilitiesContainer difCapability)
		{
			return GetIFPathSelection(ifType, difCapability, 0.0);
		}

		/// <summary>
		/// First picks the AIF route from the IF type and options, then a DIF container if the
		/// caller gave none, then wraps both. Returns null when either the route or the DIF is
		/// missing.
		/// </summary>
		public IFPathSelection GetIFPathSelection(IFTypes ifType, DifCapabilitiesContainer difCapability, double centerFreq)
		{
			IFPathSelection ifPathSelection = null;
			AifSignalRoute aifPath = null;
			// Narrow filtering is the default; only the 24-bit IF type switches the list to
			// Bypass.
			List<IFPathSelection.SwitchedIFFilterPaths> aifFilterOptions = new List<IFPathSelection.SwitchedIFFilterPaths>() { IFPathSelection.SwitchedIFFilterPaths.Narrow };

			switch (ifType)
			{
				case IFTypes.FOURHUNDRED_AND_TWENTYONEMHZ_IF:
					// With option B1X or B1Y the wideband route is preferred and the Scarlet
					// wideband route is the fallback; without them the narrow-band route is used.
					if (PathModelOptions.Instance.IsOption("B1X") || PathModelOptions.Instance.IsOption("B1Y"))
					{
						if (m_WideBandAifSignalRoute != null)
						{
							aifPath = m_WideBandAifSignalRoute;
						}
						else
						{
							aifPath = m_ScarletWidebandPathAifSignalRoute;
						}
					}
					else
					{
						aifPath = m_NarrowBandAifSignalRoute;
					}
					break;
				case IFTypes.FOURHUNDRED_AND_TWENTYONEMHZ24BIT_IF:
					// The aux wideband route is preferred; when it is null the wideband route is
					// used, which may also be null.
					if (m_AuxWideBandAifSignalRoute != null)
					{
						aifPath = m_AuxWideBandAifSignalRoute;
					}
					else
					{
						aifPath = m_WideBandAifSignalRoute;
					}
					aifFilterOptions = new List<IFPathSelection.SwitchedIFFilterPaths>() { IFPathSelection.SwitchedIFFilterPaths.Bypass };
					break;
				default:
					aifPath = m_NarrowBandAifSignalRoute;
					break;
			}

			// Default value
			if (difCapability == null)
			{
				if (ifType == IFTypes.FOURHUNDRED_AND_TWENTYONEMHZ_IF)
				{
					// Picks the default by center frequency: for example 26.5e9 selects the
					// "ExternalSecondIF" entry and 60e9 selects "ExternalWBDIF". The threshold is
					// compared with a strict less-than, so exactly 50e9 takes the wideband entry.
					if (centerFreq < 50e9)
					{
						// Standard second IF frequency
						difCapability = GetDifCapabilitiesContainer(new DifCapabilitiesSpecifier(ifType, false, "ExternalSecondIF"), true);
					}
					else
					{
						// Standard Wideband IF frequency
						difCapability = GetDifCapabilitiesContainer(new DifCapabilitiesSpecifier(ifType, false, "ExternalWBDIF"), true);
					}
				}
				else
				{
					difCapability = GetDifCapabilitiesContainer(new DifCapabilitiesSpecifier(ifType), true);
				}
			}

			if (aifPath != null && difCapability != null)
			{
				// Special handling for direct path IF
				if (difCapability.IFFreq != 0.0)
				{
					// A nonzero IF frequency yields a standard selection carrying the frequency,
					// its list and the filter options; an IF frequency of exactly 0.0 yields a
					// direct-path selection that gets only the route.
					ifPathSelection = new IFPathSelection(aifPath, difCapability.IFFreq, difCapability.IFFreqList, aifFilterOptions);
				}
				else
				{
					ifPathSelection = new DirectIFPathSelection(aifPath);
				}
			}

			return ifPathSelection;
		}

		/// <summary>
		/// Flattens the TOI tables into five doubles per breakpoint: frequency, normal path, EAtten
		/// or preselector bypass, preamp, and preamp with preselector bypass.
		/// </summary>
		public double[] GetTOIData()
		{
			int i;
			// The count ends at the first frequency equal to its predecessor. For example,
			// frequencies 1e9, 3e9, 6e9, 0, 0 stop at index 4, giving 4 breakpoints (20 values)
			// that include the first 0 entry; with no repeats all 20 breakpoints are kept.
			for (i = 1; i < MAXTOIFREQBREAKS; i++)
			{
				if (m_TOIFrequencies[i] == m_TOIFrequencies[i - 1]) break;
			}

			int actualNumberOfBreaks = i;
			int j;
			// The loop writes j five times per breakpoint, so j ends at exactly
			// actualNumberOfBreaks times 5, the array length.
			double[] data = new double[actualNumberOfBreaks * 5];
			for (i = 0, j = 0; i < actualNumberOfBreaks; ++i)
			{
				data[j++] = m_TOIFrequencies[i];
				data[j++] = m_TOIRFPathNormal[i];
				data[j++] = m_TOIRFPathEAttenOrPreselectorBypass[i];
				data[j++] = m_TOIRFPathPreamp[i];
				data[j++] = m_TOIRFPathPreampAndPreselectorBypass[i];
			}

			return data;
		}

		/// <summary>
		/// Scans the entries in order, and the first entry matching any pattern decides; entries
		/// matching none are skipped, and None is returned when no entry matches or the array is
		/// empty.
		/// </summary>
		public RFPreselFilterSeries GetRfPreselectorFilterSeries()
		{
			string pattern1 = "^COND2\\d{2}";
			string pattern2 = "^COND1\\d{2}";
			// The patterns are tried from most to least specific, because pattern3 also matches
			// every string that pattern1 or pattern2 matches: "COND205" would match all three but
			// yields Y.
			string pattern3 = "^COND\\d{1,2}";
			RFPreselFilterSeries filterSeries = RFPreselFilterSeries.None;
			if (RFPreselectorFilterFreqRange != null)
			{
				foreach (string entry in RFPreselectorFilterFreqRange)
				{

					// Check for X series filters (CONDnXX -> example: CONDX25P3GHZ),
					// and assume COND2XX or higher for DSA's & COND1XX or higher for X-Series.
					if (Regex.IsMatch(entry, pattern1))
					{
						filterSeries = RFPreselFilterSeries.Y;
						break;
					}
					else if (Regex.IsMatch(entry, pattern2))
					{
						filterSeries = RFPreselFilterSeries.X;
						break;
					}
					else if (Regex.IsMatch(entry, pattern3))
					{
						filterSeries = RFPreselFilterSeries.UEP_Old;
						break;
					}
				}
			}
			return (filterSeries);
		}

		#region LO API Methods

		/// <summary>
		/// Stores the caller's array reference without copying it.
		/// </summary>
		public void AddLOCapabilities(string key, string[] loInfo)
		{
			if (m_SynthCapabilities.ContainsKey(key))
			{
				m_SynthCapabilities[key] = loInfo;
			}
			else
			{
				m_SynthCapabilities.Add(key, loInfo);
			}
		}

		/// <summary>
		/// Returns the live table, so callers see later AddLOCapabilities calls and can modify the
		/// stored entries.
		/// </summary>
		public Hashtable GetLOCapabilities()
		{
			return m_SynthCapabilities;
		}

		#endregion

		#region USB Monitor API Methods

		public Hashtable[] GetUSBDevicesInfo()
		{
			return UsbDevicesContainer.Instance.GetUsbDevicesInfo();
		}

		#endregion

		/// <summary>
		/// Rebuilds all entries from the current presence flags, cal-row limits and bound hardware.
		/// The three conditions here must stay identical to those in GetAttenuatorList, which
		/// indexes the collection by the same types.
		/// </summary>
		private void BuildAttenuatorList()
		{
			m_Attenuators = new AttenuatorInfoCollection();

			if (m_MechAttenPresent)
			{
				double maxFreq = m_MaxFreq;
				List<SignalInput> bypassInfo = new List<SignalInput> { SignalInput.NormalRFInput_50ohm };
				if (m_VWFrontEndSwitch != null)
				{
					bypassInfo.Add(SignalInput.SECONDINPUT_50OHM);
					// With the front-end switch, the upper limit comes from the synthesizer's
					// UWBand6 stop frequency at the current IF, capped below: for example a 52e9
					// band stop becomes 50e9, while 44e9 stays as is.
					maxFreq = Synthesizer.RFBandStopFreq(Synthesizer.MapBandEnumToBandNumber(MixFreqBandRouteSelectEnum.UWBand6), m_Synthesizer.CurrentIFreq);
					if (maxFreq > 50e9) maxFreq = 50e9;
				}
				// The bypass flag comes from MechanicalAttenuatorBypassPresent, which is false on
				// this class.
				m_Attenuators[AttenuatorInfoCollection.AttenuatorType.MechanicalAtten] = new AttenuatorInfo("MechAttenuation", m_MinMechAtten,
					m_MaxMechAtten, m_MechAttenStep, MechanicalAttenuatorBypassPresent, m_MinFreq, maxFreq, bypassInfo);
			}

			if (m_EAtten)
			{
				// Provides for fast checks to see which bypass pathways require enaging the switch.
				List<SignalInput> bypassInfo = new List<SignalInput> { SignalInput.NormalRFInput_50ohm };
				if (m_VWFrontEndSwitch != null)
				{
					bypassInfo.Add(SignalInput.SECONDINPUT_50OHM);
				}

				// The electronic attenuator is always described as bypassable and always starts at
				// 0 Hz, topping out at the cal row's EAttenMaxFreq.
				m_Attenuators[AttenuatorInfoCollection.AttenuatorType.ElectricalAtten] = new AttenuatorInfo("ElecAttenuation", m_MinEAtten,
					m_MaxEAtten, m_EAttenStep, true, 0.0, m_EAttenMaxFreq, bypassInfo);

			}

			if (m_VWMechAtten != null)
			{
				// The second-input attenuator has discrete 0, 6, 14 and 20 dB settings instead of
				// a step, spans 0 to 20 dB, is not bypassable, and applies only to the second
				// input.
				List<double> options = new List<double> { 0.0, 6.0, 14.0, 20.0 };
				List<SignalInput> bypassInfo = new List<SignalInput> { SignalInput.SECONDINPUT_50OHM };

				m_Attenuators[AttenuatorInfoCollection.AttenuatorType.SecondInputAtten] = new AttenuatorInfo("SecondInputAttenuation", 0.0, 20.0,
					options, false, m_MinFreq, m_MaxFreq, bypassInfo);
			}
		}

		/// <summary>
		/// Rebuilds before returning, so the result reflects hardware bound since construction and
		/// the latest cal values; the previous collection object is discarded.
		/// </summary>
		public AttenuatorInfoCollection GetAttenuators()
		{
			BuildAttenuatorList();

			return m_Attenuators;
		}

		/// <summary>
		/// Returns the attenuator hashtables in a fixed order: mechanical, electronic, then second
		/// input, each included only when present.
		/// </summary>
		public Hashtable[] GetAttenuatorList()
		{
			List<Hashtable> attenuatorList = new List<Hashtable>();

			// Rebuilding first ensures each indexer lookup below finds the entry created under the
			// same condition.
			BuildAttenuatorList();
			if (m_MechAttenPresent)
			{
				attenuatorList.Add(m_Attenuators[AttenuatorInfoCollection.AttenuatorType.MechanicalAtten].HashTable);
			}
			if (m_EAtten)
			{
				attenuatorList.Add(m_Attenuators[AttenuatorInfoCollection.AttenuatorType.ElectricalAtten].HashTable);
			}
			if (m_VWMechAtten != null)
			{
				attenuatorList.Add(m_Attenuators[AttenuatorInfoCollection.AttenuatorType.SecondInputAtten].HashTable);
			}

			return attenuatorList.ToArray();
		}

		public List<Hashtable> GetReceiverPorts()
		{
			List<Hashtable> receiversList = new List<Hashtable>();

			// For the output of this method, assume that Shasta's receiver path maximum frequency
			// is the same as Synths...unless it's below it, in which case assume what's built in is what is exposed.
			double maxFreq = m_MaxFreq;
			if (m_VWMechAtten != null)
			{
				// Unlike BuildAttenuatorList, this band-stop value is not capped at 50e9 and is
				// chosen by the second-input attenuator rather than the front-end switch.
				maxFreq = Synthesizer.RFBandStopFreq(Synthesizer.MapBandEnumToBandNumber(MixFreqBandRouteSelectEnum.UWBand6), m_Synthesizer.CurrentIFreq);
			}

			// We always have at least one receiver port
			Hashtable mainRFPortInfo = new Hashtable();
			mainRFPortInfo.Add("InputPath", SignalInput.NormalRFInput_50ohm);
			mainRFPortInfo.Add("MinFreq", m_MinFreq);
			mainRFPortInfo.Add("MaxFreq", maxFreq);
			mainRFPortInfo.Add("UIDescription", "RF Input");
			mainRFPortInfo.Add("DetailedDescription", "Main RF Input Port");
			mainRFPortInfo.Add("MaxRFInputLevel", MaxRFInputLevel);
			receiversList.Add(mainRFPortInfo);

			// Only shasta has a second RF input path that is configured optionally.
			if (m_VWMechAtten != null)
			{
				Hashtable secondaryRFPortInfo = new Hashtable();
				secondaryRFPortInfo.Add("InputPath", SignalInput.SECONDINPUT_50OHM);
				secondaryRFPortInfo.Add("MinFreq", m_MinFreq);
				secondaryRFPortInfo.Add("MaxFreq", m_MaxFreq);
				secondaryRFPortInfo.Add("UIDescription", "RF Input 2");
				secondaryRFPortInfo.Add("DetailedDescription", "Secondary RF Input Port");

				// The second port reports a fixed 25.0 input level and m_MaxFreq, rather than the
				// cal value and band-stop frequency used for the main port.
				secondaryRFPortInfo.Add("MaxRFInputLevel", 25.0);

				receiversList.Add(secondaryRFPortInfo);
			}

			return receiversList;
		}

		/// <summary>
		/// Returns null when no chirp config was bound; a C# using statement accepts null and skips
		/// disposal, so callers can wrap it either way.
		/// </summary>
		public IDisposable SuspendChirpFiltering()
		{
			if (m_ChirpSweepConfig != null)
			{
				return m_ChirpSweepConfig.SuspendChirpFiltering();
			}
			else
			{
				return null;
			}
		}

		// Hashtable entries are as follow:
		// "Name" - may be null
		// "Enum" - always present
		// "Length - always present
		// "RBWRatio" - optional - may not be included if NaN
		// "MaxIFBW" or "MaxSampleRate" - always present -- only one is expected
		public void AddRtsaWindow(string Name, FFTWindowType TheType, int windowLength, double rbwRatio, double maxIFBW)
		{
			// The RTSA window gets the "MaxIFBW" key only when Name is non-null, because
			// AddWindowToArrayList chooses the key from Name, not from the list.
			AddWindowToArrayList(m_RtsaWindows, Name, TheType, windowLength, rbwRatio, maxIFBW);
		}

		public void AddFmtWindow(FFTWindowType TheType, int windowLength, double maxSampleRate)
		{
			// Passing a null name and double.MinValue gives an entry with no Name and no RBWRatio,
			// and stores the rate under "MaxSampleRate".
			AddWindowToArrayList(m_FmtWindows, null, TheType, windowLength, double.MinValue, maxSampleRate);
		}

		// mechanism is in place to extend the information available with each item
		public void AddSourceOutputPort(QUAVIRIXSourceRFIO outputPort, double maxAmplitude)
		{
			// Hashtable.Add throws ArgumentException if the same output port is added twice.
			Hashtable hashTable = new Hashtable(1);
			hashTable.Add("AmplitudeMax", maxAmplitude);
			m_SourceOutputPorts.Add(outputPort, hashTable);
		}

		public Hashtable GetSourceOutputPorts()
		{
			return m_SourceOutputPorts;
		}

		#endregion

		#region Protected Methods

		// Hashtable entries are as follow:
		// "Name" - may be null
		// "Enum" - always present
		// "Length - always present
		// "MaxIFBW" or "MaxSampleRate" - always present -- only one is expected
		protected void AddWindowToArrayList(ArrayList list, string Name, FFTWindowType TheType, int windowLength, double rbwRatio, double maxValue)
		{
			// double.MinValue is the sentinel for leaving out the ratio. For example, an FMT
			// window with length 1024 produces Enum, Length and MaxSampleRate, while a named RTSA
			// window with ratio 1.5 also gets Name, RBWRatio and MaxIFBW.
			Hashtable hashTable = new Hashtable();
			if (Name != null)
			{
				hashTable.Add("Name", Name);
			}
			hashTable.Add("Enum", TheType);
			hashTable.Add("Length", windowLength);
			if (rbwRatio != double.MinValue)
			{
				hashTable.Add("RBWRatio", rbwRatio);
			}
			if (Name != null)
			{
				hashTable.Add("MaxIFBW", maxValue);
			}
			else
			{
				hashTable.Add("MaxSampleRate", maxValue);
			}
			list.Add(hashTable);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Reports the latched flag from the mixing band breaks extension cal row; false until that
		/// row arrives with a positive value.
		/// </summary>
		public bool LowBandExtendSupported()
		{
			return m_LowBandExtendSupported;
		}

		public ArrayList MixingModesAvailable
		{
			get { return m_MixingModesAvailable; }
		}

		/// <summary>
		/// Checked once by the constructor to fill the mixing mode list; the four families here
		/// differ from ImageShiftTypes, which adds LO only for UXA.
		/// </summary>
		public bool AlternateMixingModeAvailable()
		{
			return (m_PathModelOptions.ProductFamily.Equals("MXA") ||
				m_PathModelOptions.ProductFamily.Equals("EXA") ||
				m_PathModelOptions.ProductFamily.Equals("PXA") ||
				m_PathModelOptions.ProductFamily.Equals("UXA"));
		}

		/// <summary>
		/// Returns a new string array copied from the list on each call; the list is created in the
		/// constructor, so the null branch returns null only if that changes.
		/// </summary>
		public string[] GetControlledInstruments()
		{
			string[] retVal = null;
			if (m_ControlledInstruments != null)
			{
				retVal = (string[])m_ControlledInstruments.ToArray(typeof(string));
			}
			return retVal;
		}

		public void AddControlledInstrument(string instrumentId)
		{
			if (m_ControlledInstruments != null && !m_ControlledInstruments.Contains(instrumentId))
			{
				m_ControlledInstruments.Add(instrumentId);
			}
		}

		/// <summary>
		/// Removes only the first matching id, which is enough because AddControlledInstrument
		/// keeps ids unique.
		/// </summary>
		public void RemoveControlledInstrument(string instrumentId)
		{
			if (m_ControlledInstruments != null && m_ControlledInstruments.Contains(instrumentId))
			{
				m_ControlledInstruments.Remove(instrumentId);
			}
		}
		#endregion

		#region Private Event Handlers

		/// <summary>
		/// Copies every value of the HWCapabilities row into the cached fields in one pass;
		/// presence flags set in the constructor or in Bind, such as mechanical attenuator and
		/// coupling, are left untouched. GetAttenuators picks up new limits on its next call.
		/// </summary>
		private void HWCapabilitiesRowChanged(object sender, HwCapabilitiesChangedEventArgs e)
		{
			if (e != null)
			{
				m_MinFreq = e.Row.MinFreq;
				m_MaxFreq = e.Row.MaxFreq;
				m_MinIFBWFlat = e.Row.MinIFBW;
				m_MaxIFBWFlat = e.Row.MaxIFBW;
				m_MaxRFInputLevel = e.Row.MaxRFInputLevel;
				m_MinMechAtten = e.Row.MinMechAtten;
				m_MaxMechAtten = e.Row.MaxMechAtten;
				m_MechAttenStep = e.Row.MechAttenStep;
				m_MinEAtten = e.Row.MinEAtten;
				m_MaxEAtten = e.Row.MaxEAtten;
				m_EAtten = e.Row.EAtten;
				m_EAttenMaxFreq = e.Row.EAttenMaxFreq;
				m_EAttenStep = e.Row.EAttenStep;
				m_RFPreamp = e.Row.RFPreamp;
				m_RFPreampMaxFreq = e.Row.RFPreampMaxFreq;
				m_UWPreamp = e.Row.UWPreamp;
				m_UWPreampMaxFreq = e.Row.UWPreampMaxFreq;
				m_BBIQHwEnabled = e.Row.BBIQHwEnabled;
				m_MinBBIQ1ChBW = e.Row.MinBBIQ1ChBW;
				m_MaxBBIQ1ChBW = e.Row.MaxBBIQ1ChBW;
				m_InternalTGState = e.Row.InternalTGState;
				m_InternalTGRFOn = e.Row.InternalTGRFOn;
				m_MinInternalTGOutputLevel = e.Row.MinInternalTGOutputLevel;
				m_MaxInternalTGOutputLevel = e.Row.MaxInternalTGOutputLevel;
				m_MinInternalTGAtten = e.Row.MinInternalTGAtten;
				m_MaxInternalTGAtten = e.Row.MaxInternalTGAtten;
				m_MinInternalTGFreq = e.Row.MinInternalTGFreq;
				m_MaxInternalTGFreq = e.Row.MaxInternalTGFreq;
				m_MinInternalTGSweepTime = e.Row.MinInternalTGSweepTime;
				m_MaxInternalTGSweepTime = e.Row.MaxInternalTGSweepTime;
				m_MinInternalTGDACValue = e.Row.MinInternalTGDACValue;
				m_MaxInternalTGDACValue = e.Row.MaxInternalTGDACValue;
				m_TGCutOffPoint = e.Row.TGCutOffPoint;
				m_LOOverSweptLimitFreq = e.Row.LOOverSweptLimitFreq;
				m_RFPreampMinFreq = e.Row.RFPreampMinFreq;
				m_RFPreampRFPreselMinFreq = e.Row.RFPreampRFPreselMinFreq;
				m_LowNoisePreampMinFreq = e.Row.LowNoisePreampMinFreq;
				m_MaxRfPreselFrequency = e.Row.MaxRFPreselFreq;
				m_IsTuneAndListenSupported = e.Row.IsTuneAndListenSupported;
				m_PxiTriggerSuppported = e.Row.PxiTriggerSuppported;
			}
		}


		private void TOIFrequenciesRowChanged(object sender, CalFileChangedEventArgs e)
		{
			// Cal-file rows are 1-based: index 1 through 20 maps to array slot 0 through 19, and
			// index 0, negative indices, or indices above the capacity are ignored. The four TOI
			// path handlers below apply the same mapping to their own arrays.
			int index = e.Index;
			if (index <= 0) return;
			if ((index) > MAXTOIFREQBREAKS) return;
			index--;
			double value = e.Value;
			m_TOIFrequencies[index] = value;
		} 

		private void TOIRFPathNormalRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index <= 0) return;
			if ((index) > MAXTOIFREQBREAKS) return;
			index--;
			double value = e.Value;
			m_TOIRFPathNormal[index] = value;
		}

		private void TOIRFPathEAttenOrPreselectorBypassRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index <= 0) return;
			if ((index) > MAXTOIFREQBREAKS) return;
			index--;
			double value = e.Value;
			m_TOIRFPathEAttenOrPreselectorBypass[index] = value;
		}

		private void TOIRFPathPreampRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index <= 0) return;
			if ((index) > MAXTOIFREQBREAKS) return;
			index--;
			double value = e.Value;
			m_TOIRFPathPreamp[index] = value;
		}

		private void TOIRFPathPreampAndPreselectorBypassRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index <= 0) return;
			if ((index) > MAXTOIFREQBREAKS) return;
			index--;
			double value = e.Value;
			m_TOIRFPathPreampAndPreselectorBypass[index] = value;
		}

		/// <summary>Rows of the two-line NFE cal file flag table (row 0 holds no flag).</summary>
		private enum NFECalFiles
		{
			NFECalFileCalibrated = 1
		}

		/// <summary>Rows of the mixing band breaks extension table (row 0 holds no flag).</summary>
		private enum MixingBandBreaksFields
		{
			AdjustedBreaksEnabled = 1
		}

		private void cf124RowChanged(object sender, CalFileChangedEventArgs e)
		{
			// Table is statically two lines, with a value of 1 entered if NFE cal file has been calibrated.
			int index = e.Index;
			// Only row 1 is acted on; row changes at any other index leave the flag as it was.
			if (index == (int)NFECalFiles.NFECalFileCalibrated)
			{
				double value = e.Value;

				// If value is one (NFECalFileCal should have a value of 1), the file has been cal'ed, 
				// else, the file is not up to date (e.g. PEM or a NFE Cal Adjustment) and should not be used by 
				// applications.
				if (value == 1)
				{
					m_NFECalFilesCalibrated = true;
				}
				else
				{
					m_NFECalFilesCalibrated = false;
				}
			}
		}

		private void MixingBandBreaksExtensionRowChanged(object sender, CalFileChangedEventArgs e)
		{
			// Provides whether the mixing band breaks bands F,G,H,I,J have been extended
			int index = e.Index;
			// Only row 1 is read, and only a positive value acts; zero or negative values leave an
			// earlier true in place.
			if (index == (int)MixingBandBreaksFields.AdjustedBreaksEnabled)
			{
				if (e.Value > 0)
				{
					m_LowBandExtendSupported = true;
				}
			}
		}

		#endregion
	}

}
