/*
 * Builds and applies software RF flatness corrections, combining per-band flatness data,
 * temperature drift terms, PAA amplitude deltas and RF IO loopback tables into a CorrectionVector.
 * Bind attaches cal-file change handlers and looks up the gain, calibrator, RF IO, gain-scheduler
 * and PAA hardware. Init then loads slope tables, PAA rows and flatness piece definitions from
 * XML, so Bind must run first. GenerateRFFlatnessCorrection walks the band segments, derives path
 * keys and temperatures, fills the vector through FlatnessPieces and the Configure helpers, and
 * caches single-segment results. GetFlatnessPoint and GetCalFlatnessPoints read the stored vector
 * and add the temperature, PAA and AC coupling terms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
/// <summary>
/// Registered as a software RF compensator. Its state is four enable flags (flatness, temperature,
/// RF IO loopback, PAA), several band-keyed temperature and slope tables that cal-file events keep
/// current, and the CorrectionVector last produced for the active path.
/// </summary>
[CompensatorTypeAttribute(CompensatorAttributeType.CompensatorType.RFCompensator
						, CompensatorAttributeType.CompensatorImplementationType.SoftwareCompensation)]
public class FreqRespCompensator : CompensatorHw
{
	/// <summary>
	/// Set by the owner before Init; when false, Init clears m_UseHighBandCalibrator. It is also
	/// copied into each single-segment cache key, and it marks new temperature compensation entries
	/// as AlignedHighBand.
	/// </summary>
	public bool AlignHighBandPaths;
    //flatness info
	protected bool m_FlatnessCorrections;
	/// <summary>
	/// Read by GetFlatnessPoint, GetCalFlatnessPoints and ValidCorrection, so a
	/// GetRFFlatnessCorrection overload or the Flatness setter must run before any of them.
	/// </summary>
	protected CorrectionVector m_Flatness;  //List that holds flatness correction polynomial terms
	//temperature compensation info
	protected bool m_TemperatureCorrections;
	/// <summary>
	/// Bind turns this on only when it finds an EconomyPAACompensator; the toggles and RecallState
	/// can change it afterwards. It is passed to the vector's temperature compensation lookups.
	/// </summary>
	protected bool m_PAACorrections;
	/// <summary>
	/// Starts at 25.0 and then follows row 1 of the SystemTemperature cal file. The vector's
	/// temperature terms are evaluated against it on each read, not when it changes.
	/// </summary>
	protected double m_CurrentTemperature;
	/// <summary>
	/// Filled from TempAtTimeOfFlatness change events: row 0 goes under the key "DateTime" and
	/// every other row under its band-path hash. Lookups use TryGetValue, so a path that is not
	/// present reads as 0.0.
	/// </summary>
	protected Dictionary<string, double> m_TempAtTimeOfFlatness;		//Index [0] and [4*i+1] i = 0 ~ 10
	//key : "DateTime" and BandPathHashKey.BuildBandPathHashKey(bandpathIndex)
	//value : 0 ~ 10 index  hyrax band : 11 ~ 32 index
	protected Dictionary<string, double> m_FlatnessTempSlope;
	/// <summary>
	/// Loaded in Init only when a PAA compensator is bound. DoConfigureTemperatureCompensation
	/// reads it with the indexer, so a band-path key that is not here raises KeyNotFoundException,
	/// which GenerateRFFlatnessCorrection catches.
	/// </summary>
	protected Dictionary<string, double> m_FlatnessTempSlopePaa; //Index [0] and [4*i+1] i = 0 ~ 10
	/// <summary>
	/// Scratch reference that DeltaPAARowChanged points at the PaaCalDataList row it is updating.
	/// </summary>
	private PAACalibrationDataInformation PAAAlignData = null;
	/// <summary>
	/// Written by TemperatureAtTimeOfFlatnessRowChanged from rows 1, 5, 9 ... 41, and read per
	/// mixing band by ConfigureTemperatureCompensation.
	/// </summary>
	protected RFBandDictionary<double>m_TempAtTimeOfFlantessReferencePathPerBand; //index 0 ~ 10
	/// <summary>
	/// Written from rows 201 upward in steps of four, stored from slot 11 upward.
	/// </summary>
	protected RFBandDictionary<double>m_TempAtTimeOfFlantessReferencePathPerBandForULNP; //index 11 ~ 14
	/// <summary>
	/// Copied into each TemperatureCompensation as HighBandCalibrator and into the cache key. When
	/// it is false, ConfigureRefSystGainTemp takes the UWBand1 reference temperature from
	/// m_TempAtTimeOfFlatness instead of from the gain compensator.
	/// </summary>
	protected bool m_UseHighBandCalibrator;

	/// <summary>
	/// Mixing-mode tables keyed by integer hashes from BuildMixingModePathHashKey.
	/// GenerateRFFlatnessCorrection reads them only on the hyrax path (SAtten set on a hyrax band).
	/// Row 0 of their cal files is never stored.
	/// </summary>
	protected Dictionary<int, double> m_FlatnessTempSlopeMixingMode;
	protected Dictionary<int, double> m_TempAtTimeOfFlatnessMixingMode;

	/// <summary>
	/// Set from row 1 of the ACCouplingCorner cal file and exposed through ACCouplingCorner.
	/// </summary>
	protected double m_ACCouplingCorner;
	/// <summary>
	/// dB offset added to flatness when the path is AC-coupled and the band is neither RFBand0 nor
	/// InvalidBand. It is set from row 1 of the ACCoupling4800MHz cal file.
	/// </summary>
	protected double m_ACCoupling4800MHz;

	/// <summary>
	/// Maps a full single-segment path and temperature description to a finished CorrectionVector.
	/// Temperatures are part of the key, so any temperature change produces a miss. On a hit the
	/// stored instance itself is handed back. RFFlatnessValuesRowChanged empties the cache.
	/// </summary>
	protected LruCache<RFFlatnessCorrectionKey,
						CorrectionVector> m_FlatnessCorrectionsCache;
	 /// <summary>
	 /// Capacity given to the cache constructor.
	 /// </summary>
	 protected const int MAX_NUM_FLATNESS_VECTORS = 100;

	/// <summary>
	/// Taken from row 1 of the LowFreqDataBucket cal file; it stays 0 until that row changes.
	/// </summary>
	protected double m_LowFreqForDataBucket;

	/// <summary>
	/// Hardware objects looked up by name in Bind; each one is null when the hardware manager has
	/// no such object. GenerateRFFlatnessCorrection and ConfigureTemperatureCompensation require
	/// m_GainComp and m_CalSignals to be present.
	/// </summary>
	protected GainCompensator m_GainComp;
	/// <summary>
	/// When this is absent, RF IO loopback correction is off. Bind, the loopback toggles and the
	/// RFIOLoopbackCorrections getter all keep the flag false while it is null.
	/// </summary>
	protected RFIOControl m_RFIOControl;
	protected CalSignals m_CalSignals;
	/// <summary>
	/// Used only in AutoFe gain mode, to turn the AutoFe gain into a band-path index for the hash
	/// keys.
	/// </summary>
	protected GainScheduler m_GainScheduler;
	/// <summary>
	/// When present, temperature compensation uses the PAA overload and PAA delta points are added
	/// to the vector.
	/// </summary>
	protected EconomyPAACompensator m_PAACompensator;
	/// <summary>
	/// ConfigurePAADelta clears its PAAAlignmentFinished flag, so this must be bound whenever the
	/// PAA compensator is.
	/// </summary>
	protected HADS.SigAcq.PAASwitchingGain m_PAASwitchGain;
	/// <summary>
	/// Takes effect only while m_RFIOControl exists and each of the four required loopback tables
	/// has at least one index; otherwise the getter latches it false.
	/// </summary>
	protected bool m_RFIOLoopbackCorrections;
	/// <summary>
	/// Loopback tables wrapped from cal files in Bind; each field stays null when its file is
	/// absent. ConfigureRFIOLoopbackCompensation indexes them as flat arrays: frequency per LO
	/// point, mechanical and electronic attenuation steps, and flatness laid out as
	/// [mech][elec][LO], or as [mech][LO] with preamp.
	/// </summary>
	protected CalFileSmartArray m_RfioLoopbackFlatnessFile;
	protected CalFileSmartArray m_RfioLoopbackFrequencyFile;
	protected CalFileSmartArray m_RfioLoopbackMechAttenFile;
	protected CalFileSmartArray m_RfioLoopbackElecAttenFile;
	/// <summary>
	/// Second electronic attenuation table. The positions where it agrees with the first table
	/// define the electronic steps that are used, and it maps a requested setting to its substitute
	/// value.
	/// </summary>
	protected CalFileSmartArray m_RfioLoopbackElecAttenFile2;
	protected CalFileSmartArray m_RfioLoopbackPreampFlatnessFile;
	/// <summary>
	/// Kept so that Init can fetch the hardware names after Bind.
	/// </summary>
	protected HardwareManager m_hardwareManagerRef;
	/// <summary>
	/// Hardware names searched by IsPathValid; null until Init runs with a bound hardware manager.
	/// </summary>
	protected string[] m_LHWONames;
	/// <summary>
	/// One entry per row of the PAAAlignmentData file, built in Init. DeltaPAARowChanged updates
	/// the rows in place by index.
	/// </summary>
	private List<PAACalibrationDataInformation> PaaCalDataList = new List<PAACalibrationDataInformation>();

	/// <summary>
	/// If this flag is true, upper data buckets (i.e., 4 -12GHz) are be placed on the right
	/// side of the band path's flatness correction and lower data buckets are placed on the
	/// left side. If this is false, the opposite is true and low data buckets are on the right
	/// side of the flatness correction and the high data buckets are on the left side.
	/// This is valid for all Chewy excluding Genova and Macon models
	/// </summary>
	protected DataBucket.LowFreqMeasurePosition m_LowFreqMeasurePosition = DataBucket.LowFreqMeasurePosition.LeftSide;

	/// <summary>
	/// Value last read from row 1 of the LowFreqDataBucket cal file.
	/// </summary>
	public double LowFreqForDataBucket { get { return m_LowFreqForDataBucket; } }

	/// <summary>
	/// flatness correction
	/// </summary>
        public FreqRespCompensator()
		: base()
	{
		// Flatness stays null until a correction is generated or assigned, so the point query
		// methods need a correction first.
		m_Flatness = null;
		// PAA corrections are not set here; they stay false until Bind finds a compensator.
		m_FlatnessCorrections = true;	//Flatness correction always indicate flatness available
		m_TemperatureCorrections = true;
		// Starts on, but Bind and the RFIOLoopbackCorrections getter turn it off when the loopback
		// hardware or tables are not present.
		m_RFIOLoopbackCorrections = true;
		m_UseHighBandCalibrator = true;
		m_TempAtTimeOfFlatness = new Dictionary<string, double>();
		m_FlatnessTempSlope = new Dictionary<string, double>();
		m_FlatnessCorrectionsCache = new LruCache<RFFlatnessCorrectionKey,
												 CorrectionVector>(MAX_NUM_FLATNESS_VECTORS);
		m_FlatnessTempSlopePaa = new Dictionary<string, double>();
		m_FlatnessTempSlopeMixingMode = new Dictionary<int, double>();
		m_TempAtTimeOfFlatnessMixingMode = new Dictionary<int, double>();
		// This runs after the field initializer (LeftSide), so RightSide is the effective default.
		m_LowFreqMeasurePosition = DataBucket.LowFreqMeasurePosition.RightSide;
               m_TempAtTimeOfFlantessReferencePathPerBand = new RFBandDictionary<double>();
               m_TempAtTimeOfFlantessReferencePathPerBandForULNP = new RFBandDictionary<double>();
		// Default used until the SystemTemperature cal file reports a value.
		m_CurrentTemperature = 25.0;
	}

	/// <summary>
	/// Holds the vector produced by the GetRFFlatnessCorrection overloads; assigning it directly
	/// bypasses the cache.
	/// </summary>
	public CorrectionVector Flatness
	{
		get { return m_Flatness; }
		set { m_Flatness = value; }
	}

	/// <summary>
	/// Reads as on when any one of the four correction kinds is on; writing sets all four. RF IO
	/// loopback ignores the write when m_RFIOControl is null, and reading RFIOLoopbackCorrections
	/// can latch that flag off.
	/// </summary>
	public override bool CompensationState
	{
		get { return FlatnessCorrections | TemperatureCorrections |
					 RFIOLoopbackCorrections | PAACorrections; }
		set 
		{
			ToggleFlatnessCorrections(value);
			ToggleTemperatureCompensation(value);
			ToggleRFIOLoopbackCompensation(value);
                       TogglePAACompensation(value);
		}
	}

	public bool FlatnessCorrections
	{
		get { return m_FlatnessCorrections; }
	}

	public bool TemperatureCorrections
	{
		get { return m_TemperatureCorrections; }
	}

	public bool PAACorrections
	{
		get { return m_PAACorrections; }
	}

	/// <summary>
	/// Fixed at true; the video shift toggles below do nothing.
	/// </summary>
	public bool VideoShiftCorrections
	{
		get { return true; }
	}

	/// <summary>
	/// Reading this property has a side effect: it clears m_RFIOLoopbackCorrections when RF IO
	/// control is absent or any required loopback table is empty. A toggle can turn the flag back
	/// on, but the next read clears it again while the condition holds.
	/// </summary>
	public bool RFIOLoopbackCorrections
	{
		get
		{
			if (m_RFIOControl == null)
			{
				m_RFIOLoopbackCorrections = false;
				return m_RFIOLoopbackCorrections;
			}

			// Requires that Bind wrapped all four loopback tables whenever RF IO control exists.
			// The second electronic attenuation table and the preamp flatness table are not
			// checked here.
			Int32 flatnessFileIndexCount =
				m_RfioLoopbackFlatnessFile.indices.Length;
			Int32 loFileIndexCount =
				m_RfioLoopbackFrequencyFile.indices.Length;
			Int32 mechAttenFileIndexCount =
				m_RfioLoopbackMechAttenFile.indices.Length;
			Int32 elecAttenFileIndexCount =
				m_RfioLoopbackElecAttenFile.indices.Length;

			// A table with zero indices makes loopback correction impossible, so the stored flag
			// is cleared, not just reported false.
			if ((flatnessFileIndexCount < 1) ||
				(loFileIndexCount < 1) ||
				(mechAttenFileIndexCount < 1) ||
				(elecAttenFileIndexCount < 1))
			{
				m_RFIOLoopbackCorrections = false;
			}

			return m_RFIOLoopbackCorrections;
		}
	}

	/// <summary>
	/// Read on every GetFlatnessPoint and GetCalFlatnessPoints call to evaluate the temperature
	/// offset and slope of the vector's TemperatureCompensation entries.
	/// </summary>
	public virtual double CurrentTemperature
	{
		get { return m_CurrentTemperature; }
		set
		{
			if (m_CurrentTemperature != value)
			{
				m_CurrentTemperature = value;
				//Updating all corrections everytime the temperature changes takes
				//too long so the corrections are updated when they are used
			}
		}
	}

	/// <summary>
	/// Write-only. Init forces it false when AlignHighBandPaths is false. Later writes affect only
	/// vectors built afterwards, because existing cache keys hold the old value.
	/// </summary>
	public bool UseHighBandTempComp
	{
		set
		{
			m_UseHighBandCalibrator = value;
		}
	}

	public double ACCouplingCorner
	{
		get { return m_ACCouplingCorner; }
 	    // The AC coupling setters only store a changed value; nothing is recomputed.
 	    set
		{
			if (m_ACCouplingCorner != value)
			{
				m_ACCouplingCorner = value;
			}
		}
	}

	public double ACCoupling4800MHz
	{
		get { return m_ACCoupling4800MHz; }
 	    set
		{
			if (value != m_ACCoupling4800MHz)
			{
				m_ACCoupling4800MHz = value;
			}
		}
	}

	public DataBucket.LowFreqMeasurePosition LowFreqMeasurePosition
	{
		get { return m_LowFreqMeasurePosition; }
		set { m_LowFreqMeasurePosition = value; }
	}

	/// <summary>
	/// Connects this compensator to hardware and calibration data. Handlers are attached only for
	/// cal files that exist, and loopback tables are wrapped only when present, leaving their
	/// fields null otherwise. Bind must run before Init, which relies on m_PAACompensator and
	/// m_hardwareManagerRef set here.
	/// </summary>
	public override void Bind(HardwareManager hwMgr)
	{
		m_hardwareManagerRef = hwMgr;
		base.Bind(hwMgr);

		BasicCalFile theFile;

		// Only event handlers are attached here; the values reach the fields when these files
		// raise ItemChanged.
		theFile = AlignDataFactory.Instance.GetCalFile("ACCouplingCorner") as BasicCalFile;
		if (theFile != null)
		{
			theFile.ItemChanged += ACCouplingCornerRowChanged;
		}
		theFile = AlignDataFactory.Instance.GetCalFile("ACCoupling4800MHz") as BasicCalFile;
		if (theFile != null)
		{
			theFile.ItemChanged += ACCoupling4800MHzRowChanged;
		}



		theFile = AlignDataFactory.Instance.GetCalFile("TempAtTimeOfFlatness") as BasicCalFile;
		if (theFile != null)
		{
			theFile.ItemChanged += TemperatureAtTimeOfFlatnessRowChanged;
		}

		theFile = AlignDataFactory.Instance.GetCalFile("SystemTemperature") as BasicCalFile;
		if (theFile != null)
		{
			theFile.ItemChanged += SystemTemperatureRowChanged;
		}

		theFile = AlignDataFactory.Instance.GetCalFile("LowFreqDataBucket") as BasicCalFile;
		if (theFile != null)
		{
			theFile.ItemChanged += LowFreqDataBucketRowChanged;
		}

		theFile = AlignDataFactory.Instance.GetCalFile("TempAtTimeOfFlatnessMixingMode") as BasicCalFile;
		if (theFile != null)
		{
			theFile.ItemChanged += TemperatureAtTimeOfFlatnessMixingModeRowChanged;
		}

		// Any change to the RF flatness data empties both the local correction cache and the
		// shared FlatnessPieces cache.
		FlatnessCalFile theFlatnessFile = AlignDataFactory.Instance.GetCalFile("RFFlatness") as FlatnessCalFile;
		if (theFlatnessFile != null)
		{
			theFlatnessFile.ItemChanged += RFFlatnessValuesRowChanged;
		}


		// Loopback tables are wrapped instead of subscribed to, so their contents are read
		// directly when a correction is built.
		theFile = AlignDataFactory.Instance.GetCalFile("RFIO_Loopback_Flatness") as BasicCalFile;
		if (theFile != null)
		{
			m_RfioLoopbackFlatnessFile = new CalFileSmartArray(theFile);
		}

		theFile = AlignDataFactory.Instance.GetCalFile("RFIO_Loopback_FreqConfig") as BasicCalFile;
		if (theFile != null)
		{
			m_RfioLoopbackFrequencyFile = new CalFileSmartArray(theFile);
		}

		theFile = AlignDataFactory.Instance.GetCalFile("RFIO_Loopback_MechAttenConfig") as BasicCalFile;
		if (theFile != null)
		{
			m_RfioLoopbackMechAttenFile = new CalFileSmartArray(theFile);
		}

		theFile = AlignDataFactory.Instance.GetCalFile("RFIO_Loopback_ElecAttenConfig") as BasicCalFile;
		if (theFile != null)
		{
			m_RfioLoopbackElecAttenFile = new CalFileSmartArray(theFile);
		}

		theFile = AlignDataFactory.Instance.GetCalFile("RFIO_Loopback_ElecAttenConfig2") as BasicCalFile;
		if (theFile != null)
		{
			m_RfioLoopbackElecAttenFile2 = new CalFileSmartArray(theFile);
		}

		theFile = AlignDataFactory.Instance.GetCalFile("RFIO_Loopback_PreampFlatness") as BasicCalFile;
		if (theFile != null)
		{
			m_RfioLoopbackPreampFlatnessFile = new CalFileSmartArray(theFile);
		}

		// Hardware is looked up by fixed names; an object that is absent or of another type leaves
		// the field null because of the 'as' cast.
		m_GainComp = hwMgr.GetHardware("GainCompensator") as GainCompensator;
		m_CalSignals = hwMgr.GetHardware("CalSignals") as CalSignals;
		m_RFIOControl = hwMgr.GetHardware("RFIOControl") as RFIOControl;
		// Without RF IO control the loopback flag is cleared here, and the toggles can no longer
		// set it.
		if (m_RFIOControl == null)
		{
			m_RFIOLoopbackCorrections = false;
		}

		m_GainScheduler = hwMgr.GetHardware("GainScheduler") as GainScheduler;
		m_PAACompensator = hwMgr.GetHardware("EconomyPAACompensator") as EconomyPAACompensator;
		// PAA corrections follow the presence of the PAA compensator. m_PAASwitchGain is looked up
		// separately, but ConfigurePAADelta needs both.
		if (m_PAACompensator != null)
		{
			m_PAACorrections = true;
		}
		else
		{
			m_PAACorrections = false;
		}
		m_PAASwitchGain = hwMgr.GetHardware("PAASwitchingGain") as HADS.SigAcq.PAASwitchingGain;

	}
	/// <summary>
	/// Loads the slope tables and PAA calibration rows, subscribes to their later changes, collects
	/// hardware names and builds flatness pieces from XML. It must run after Bind: without Bind the
	/// PAA block is skipped, and with no hardware names every XML element that has a Requires
	/// attribute is rejected.
	/// </summary>
	public override void Init()
	{
            // Without aligned high band paths, the high band calibrator is not used for
            // temperature compensation.
            if (!AlignHighBandPaths)
                UseHighBandTempComp = false;

            string key;
            List<int> indicesforValue;

            // key - band, value - temperature slope (DB/degC)
            BasicCalFile theFileFTSlope = AlignDataFactory.Instance.GetCalFile("FlatnessTemperatureSlope") as BasicCalFile;
            if (theFileFTSlope != null) {
                theFileFTSlope.ItemChanged += new BasicCalFile.ItemChangedEventHandler(FlatnessTemperatureSlopeRowChanged);
                indicesforValue = theFileFTSlope.Indices;
                // Row 0 goes under "DateTime"; every other row is stored under its band-path hash,
                // the same keys that GenerateRFFlatnessCorrection builds from the path flags.
                for (int index = 0; index < indicesforValue.Count; index++) {
                    if (indicesforValue[index] == 0) {
                        key = "DateTime";
                        m_FlatnessTempSlope[key] = theFileFTSlope[indicesforValue[index]];
                    }
                    else {
                        key = BandPathHashKey.BuildBandPathHashKey(indicesforValue[index]);
                        m_FlatnessTempSlope[key] = theFileFTSlope[indicesforValue[index]];
                    }
                }
            }

            theFileFTSlope = AlignDataFactory.Instance.GetCalFile("FlatnessTemperatureMixingModeSlope") as BasicCalFile;
            if (theFileFTSlope != null) {
                theFileFTSlope.ItemChanged += new BasicCalFile.ItemChangedEventHandler(FlatnessTemperatureSlopeMixingModeRowChanged);
                indicesforValue = theFileFTSlope.Indices;
                // Row 0 is skipped; the other rows are keyed by integer mixing-mode hashes.
                for (int index = 0; index < indicesforValue.Count; index++) {
                    if (indicesforValue[index] != 0) {
                        int keyint = BandPathHashKey.BuildMixingModePathHashKey(indicesforValue[index]);
                        m_FlatnessTempSlopeMixingMode[keyint] = theFileFTSlope[indicesforValue[index]];
                    }
                }
            }

            // key - band, value - PAA correction(dB)
            if (m_PAACompensator != null) {
                // Loaded only when Bind found a PAA compensator, which is the only case in which
                // DoConfigureTemperatureCompensation reads these values.
                theFileFTSlope = AlignDataFactory.Instance.GetCalFile("FlatnessTemperatureSlopePAA") as BasicCalFile;
                if (theFileFTSlope != null) {
                    theFileFTSlope.ItemChanged += new BasicCalFile.ItemChangedEventHandler(FlatnessTemperatureSlopePAARowChanged);
                    indicesforValue = theFileFTSlope.Indices;
                    for (int index = 0; index < indicesforValue.Count; index++) {
                        if (indicesforValue[index] == 0) {
                            key = "DateTime";

                        }
                        else {
                            key = BandPathHashKey.BuildBandPathHashKey(indicesforValue[index]);
                        }
                        m_FlatnessTempSlopePaa[key] = theFileFTSlope[indicesforValue[index]];
                    }
                }

                BasicCalFile theFilePAAAlignData = AlignDataFactory.Instance.GetCalFile("PAAAlignmentData") as BasicCalFile;
                if (theFilePAAAlignData != null) {
                    theFilePAAAlignData.ItemChanged += new BasicCalFile.ItemChangedEventHandler(DeltaPAARowChanged);

                    PAACalibrationDataInformation aPaaRowData;
                    // The values arrive as one flat sequence, and each run of ElementCount (40)
                    // values forms one row. Position i selects both the value and its row and
                    // column. For i = 83, the row is 83 / 40 = 2 and the column is 83 % 40 = 3,
                    // the PreampOn_30dB value of the third row.
                    for (int i = 0; i < theFilePAAAlignData.Indices.Count; i++) {
                        int index = i / (int)(PAACalDataInformationEnum.ElementCount);
                        int elmIdxInDataset = i % (int)(PAACalDataInformationEnum.ElementCount);

                        // Column 0 creates a new row object, so the list grows only at the start
                        // of each row; later columns fill the row just added. The sequence must
                        // therefore start at a column-0 value for the row index to match the list
                        // position.
                        if (elmIdxInDataset == 0) {
                            aPaaRowData = new PAACalibrationDataInformation();
                            PaaCalDataList.Add(aPaaRowData);
                        }
                        else {
                            aPaaRowData = PaaCalDataList[index];
                        }

                        // Columns 0 to 2 hold frequency, band and DAC value. Column 3 holds the
                        // preamp-on delta, and columns 4 to 39 hold the preamp-off deltas from 0
                        // to 70 dB in 2 dB steps.
                        switch (elmIdxInDataset) {
                            case (int)PAACalDataInformationEnum.Frequency:
                                aPaaRowData.Frequency = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.BandValue:
                                aPaaRowData.Band = (Int32)theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.DACValue:
                                aPaaRowData.DACValue = (Int32)theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOn_30dB:
                                aPaaRowData.PreampOn_30dB = theFilePAAAlignData[i];
                                break;

                            case (int)PAACalDataInformationEnum.PreampOff_0dB:
                                aPaaRowData.PreampOff_0dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_2dB:
                                aPaaRowData.PreampOff_2dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_4dB:
                                aPaaRowData.PreampOff_4dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_6dB:
                                aPaaRowData.PreampOff_6dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_8dB:
                                aPaaRowData.PreampOff_8dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_10dB:
                                aPaaRowData.PreampOff_10dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_12dB:
                                aPaaRowData.PreampOff_12dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_14dB:
                                aPaaRowData.PreampOff_14dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_16dB:
                                aPaaRowData.PreampOff_16dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_18dB:
                                aPaaRowData.PreampOff_18dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_20dB:
                                aPaaRowData.PreampOff_20dB = theFilePAAAlignData[i];
                                break;

                            case (int)PAACalDataInformationEnum.PreampOff_22dB:
                                aPaaRowData.PreampOff_22dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_24dB:
                                aPaaRowData.PreampOff_24dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_26dB:
                                aPaaRowData.PreampOff_26dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_28dB:
                                aPaaRowData.PreampOff_28dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_30dB:
                                aPaaRowData.PreampOff_30dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_32dB:
                                aPaaRowData.PreampOff_32dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_34dB:
                                aPaaRowData.PreampOff_34dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_36dB:
                                aPaaRowData.PreampOff_36dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_38dB:
                                aPaaRowData.PreampOff_38dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_40dB:
                                aPaaRowData.PreampOff_40dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_42dB:
                                aPaaRowData.PreampOff_42dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_44dB:
                                aPaaRowData.PreampOff_44dB = theFilePAAAlignData[i];
                                break;

                            case (int)PAACalDataInformationEnum.PreampOff_46dB:
                                aPaaRowData.PreampOff_46dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_48dB:
                                aPaaRowData.PreampOff_48dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_50dB:
                                aPaaRowData.PreampOff_50dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_52dB:
                                aPaaRowData.PreampOff_52dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_54dB:
                                aPaaRowData.PreampOff_54dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_56dB:
                                aPaaRowData.PreampOff_56dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_58dB:
                                aPaaRowData.PreampOff_58dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_60dB:
                                aPaaRowData.PreampOff_60dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_62dB:
                                aPaaRowData.PreampOff_62dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_64dB:
                                aPaaRowData.PreampOff_64dB = theFilePAAAlignData[i];
                                break;

                            case (int)PAACalDataInformationEnum.PreampOff_66dB:
                                aPaaRowData.PreampOff_66dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_68dB:
                                aPaaRowData.PreampOff_68dB = theFilePAAAlignData[i];
                                break;
                            case (int)PAACalDataInformationEnum.PreampOff_70dB:
                                aPaaRowData.PreampOff_70dB = theFilePAAAlignData[i];
                                break;
                        } // end of switch (elmIdxInDataset)
                    } // end of for (int i = 0; i < theFilePAAAlignData.Indices.Count; i++)
                } // end of if
            }



            if (m_hardwareManagerRef != null)
            {
                // The names are collected before BuildFlatnessMajorPaths because IsPathValid
                // matches Requires terms against them.
                m_LHWONames = m_hardwareManagerRef.GetHardwareNames();
            }

            // BuildFlatnessMajorPaths catches nothing, so if the XML file cannot be loaded the
            // exception leaves Init.
            BuildFlatnessMajorPaths();
        }

	/// <summary>
	/// Reports the validity of the stored vector; Flatness must already be set.
	/// </summary>
	public bool ValidCorrection()
	{
		return m_Flatness.ValidCorrectionVector;
	}

	/// <summary>
	/// Internal state is the flatness correction toggle state
	/// </summary>
	/// <param name="stateTable">data structure to write to</param>
	public override void SaveState(System.Collections.Hashtable stateTable)
	{
		// Keys are the compensator Name plus a suffix, built by replacing the previous suffix in
		// place. A Name of "RF" gives "RF_Flatness", "RF_Temperature", "RF_RFIOLoopback" and
		// "RF_PAA". Hashtable.Add throws when a key already exists, so saving twice into one table
		// throws.
		StringBuilder theBuilder = new StringBuilder();
		theBuilder.AppendFormat("{0}_Flatness",Name);
		stateTable.Add(theBuilder.ToString(),
					   FlatnessCorrections);
		theBuilder.Replace("_Flatness", "_Temperature");
		stateTable.Add(theBuilder.ToString(),
					   TemperatureCorrections);
		theBuilder.Replace("_Temperature", "_RFIOLoopback");
		// Reading RFIOLoopbackCorrections here can latch the loopback flag off before it is saved.
		stateTable.Add(theBuilder.ToString(),
					   RFIOLoopbackCorrections);
		theBuilder.Replace("_RFIOLoopback", "_PAA");
		stateTable.Add(theBuilder.ToString(),
					   PAACorrections);
	}

	/// <summary>
	/// Recall internal state for compensator, in this case flatness correction toggle state
	/// </summary>
	/// <param name="stateTable">data structure to read from</param>
	public override void RecallState(System.Collections.Hashtable stateTable)
	{
		// Uses the same key scheme as SaveState. Each flag is restored only when its key exists,
		// and the stored object must be a bool for the cast. Restoring loopback has no effect
		// without RF IO control.
		StringBuilder theBuilder = new StringBuilder();
		theBuilder.AppendFormat("{0}_Flatness", Name);
		if (stateTable.ContainsKey(theBuilder.ToString()))
		{
			ToggleFlatnessCorrections((bool)stateTable[theBuilder.ToString()]);
		}
		theBuilder.Replace("_Flatness", "_Temperature");
		if (stateTable.ContainsKey(theBuilder.ToString()))
		{
			ToggleTemperatureCompensation((bool)stateTable[theBuilder.ToString()]);
		}
		theBuilder.Replace("_Temperature", "_RFIOLoopback");
		if (stateTable.ContainsKey(theBuilder.ToString()))
		{
			ToggleRFIOLoopbackCompensation((bool)stateTable[theBuilder.ToString()]);
		}
		theBuilder.Replace("_RFIOLoopback", "_PAA");
		if (stateTable.ContainsKey(theBuilder.ToString()))
		{
			TogglePAACompensation((bool)stateTable[theBuilder.ToString()]);
		}
	}

	/// <summary>
	/// Toggle flatness correction (off = no correction factors applied)
	/// </summary>
	public void ToggleFlatnessCorrections(bool arg)
	{
		if (m_FlatnessCorrections != arg)
		{
			m_FlatnessCorrections = arg;

		}
	}

	/// <summary>
	/// Toggle flatness correction (off = no correction factors applied)
	/// </summary>
	public void ToggleFlatnessCorrections()
	{
		m_FlatnessCorrections = !m_FlatnessCorrections;
	}

	/// <summary>
	/// Video shift corrections are always applied; this has no effect
	/// </summary>
	public void ToggleVideoShiftCorrections(bool arg)
	{
	}

	/// <summary>
	/// Video shift corrections are always applied; this has no effect
	/// </summary>
	public void ToggleVideoShiftCorrections()
	{
	}

	/// <summary>
	/// Toggle temperature compensation (off = no correction factors applied)
	/// </summary>
	public void ToggleTemperatureCompensation(bool arg)
	{
		if (m_TemperatureCorrections != arg)
		{
			m_TemperatureCorrections = arg;

		}
	}

	/// <summary>
	/// Toggle temperature compensation (off = no correction factors applied)
	/// </summary>
	public void ToggleTemperatureCompensation()
	{
		m_TemperatureCorrections = !m_TemperatureCorrections;
	}

	/// <summary>
	/// Toggle PAA compensation (off = no correction factors applied)
	/// </summary>
	public void TogglePAACompensation(bool arg)
	{
		if (m_PAACorrections != arg)
		{
			m_PAACorrections = arg;
		}
	}

	/// <summary>
	/// Toggle PAA compensation (off = no correction factors applied)
	/// </summary>
	public void TogglePAACompensation()
	{
		m_PAACorrections = !m_PAACorrections;
	}

	/// <summary>
	/// Toggle RFIO loopback correction factors (off = no correction factors applied)
	/// </summary>
	public void ToggleRFIOLoopbackCompensation(bool arg)
	{
		// The call is ignored when there is no RF IO control, so loopback stays off.
		if (m_RFIOControl != null)
		{
			if (m_RFIOLoopbackCorrections != arg)
			{
				m_RFIOLoopbackCorrections = arg;
			}
		}
	}

	/// <summary>
	/// Toggle RFIO loopback correction factors (off = no correction factors applied)
	/// </summary>
	public void ToggleRFIOLoopbackCompensation()
	{
		if (m_RFIOControl != null)
		{
			m_RFIOLoopbackCorrections =
				!m_RFIOLoopbackCorrections;
		}
	}

	/// <summary>
	/// This function maps the image shift frequency indicator to UserSweepTypeEnum
	/// </summary>
	/// <param name="imageShiftFrequency">Defined in PelraRel.Physics. This indicates
	/// what type of sweep is being performed (Normal, 322.4, 25.6, 0.0)</param>
	/// <returns></returns>
	protected UserSweepTypeEnum MapImageShiftTypeToSweepType(
		ImageShiftFrequency imageShiftFrequency)
	{
		// Any value not listed, including None, maps to Normal.
		UserSweepTypeEnum theSweepType = UserSweepTypeEnum.Normal;

		switch (imageShiftFrequency)
		{
			case ImageShiftFrequency.None:
			{
				break;
			}
			case ImageShiftFrequency.Set322MHz:
			{
				theSweepType = UserSweepTypeEnum.Set322MHz;
				break;
			}
			case ImageShiftFrequency.Set25MHz:
			{
				theSweepType = UserSweepTypeEnum.Set25MHz;
				break;
			}
			case ImageShiftFrequency.SetSweep0:
			{
				theSweepType = UserSweepTypeEnum.SetSweep0;
				break;
			}
		}

		return theSweepType;
	}

	/// <summary>
	/// Returns the total dB correction at one frequency from the stored vector. Below 50 MHz it
	/// returns 0 unless the IF path is IF_1_Bypass. Otherwise it adds the interpolated flatness,
	/// the AC coupling offset when it applies, and the temperature offset, temperature slope and
	/// PAA delta terms evaluated at CurrentTemperature. Example: flatness 1.2, AC coupling 0.3,
	/// offset -0.1, slope 0.05 and PAA 0 give 1.45 dB.
	/// </summary>
	public virtual double GetFlatnessPoint(double freq,
										   MixFreqBandRouteSelectEnum band,
										   bool dcCoupled,
										   ImageShiftFrequency imageShiftType = ImageShiftFrequency.None,
										   IFTypes ifType = IFTypes.IF_1_2K)
	{
		FreqRespUtility freqRespUtility = FreqRespUtility.Instance;

		// Example: 30 MHz on IF_1_2K returns 0.0, while the same frequency on IF_1_Bypass is
		// corrected normally.
		if ((freq < 50.0e6) && (ifType != IFTypes.IF_1_Bypass))
		{
			// No cals for this freq
			return 0.0;
		}

		// The image shift selects which sweep type's temperature entries the vector uses.
		UserSweepTypeEnum theSweepType =
			MapImageShiftTypeToSweepType(imageShiftType);


		//Get flatness
		double theResult =
			freqRespUtility.DetermineValue(m_Flatness.CorrectionEntries,
										  new CorrectionCoefficient(freq, (int)band), false);

		//Get compensation
		double temperatureOffsetCompensation =
			m_Flatness.GetTemperatureOffsetCompensation(
			CurrentTemperature,
			band,
                       PAACorrections,
			theSweepType
			);
		//Get compensation
		double temperatureSlopeCompensation =
			m_Flatness.GetTemperatureSlopeCompensation(
			CurrentTemperature,
			freq,
			band,
                       PAACorrections,
			theSweepType
			);


		//Get compensation
		double deltaPAACompensation =
			m_Flatness.GetDeltPAACompensation(
			freq,
			band
			);

		// AC coupling applies only when the path is not DC coupled and the band is a valid band
		// other than RFBand0.
		if (!dcCoupled && (band != MixFreqBandRouteSelectEnum.RFBand0)
			&& (band != MixFreqBandRouteSelectEnum.InvalidBand))
		{
			//Add the AC coupling
			theResult += ACCoupling4800MHz;
		}

		theResult =
			theResult + temperatureOffsetCompensation +
			temperatureSlopeCompensation + deltaPAACompensation;

		return theResult;
	}

	/// <summary>
	/// Returns one corrected value per entry of the stored vector, in entry order. The temperature
	/// offset depends only on band and sweep type, so it is computed once; the slope and PAA terms
	/// are evaluated at each entry's frequency. AC coupling follows the same rule as
	/// GetFlatnessPoint, but there is no 50 MHz cutoff here.
	/// </summary>
	public virtual double[] GetCalFlatnessPoints(
		MixFreqBandRouteSelectEnum band,
		bool dcCoupled,
		ImageShiftFrequency imageShiftType = ImageShiftFrequency.None)
	{

		UserSweepTypeEnum theSweepType =
			MapImageShiftTypeToSweepType(imageShiftType);

		//Get compensation
		double temperatureOffsetCompensation =
			m_Flatness.GetTemperatureOffsetCompensation(
			CurrentTemperature,
			band,
                       PAACorrections,
			theSweepType
			);
		//Get compensation

		double[] result = new double[m_Flatness.Length];
		for (int i = 0; i < result.Length; i++)
		{
			double temperatureSlopeCompensation =
				m_Flatness.GetTemperatureSlopeCompensation(
				CurrentTemperature,
				m_Flatness[i].Frequency,
				band,
                               PAACorrections,
				theSweepType
				);

			double deltaPAACompensation =
				m_Flatness.GetDeltPAACompensation(
				m_Flatness[i].Frequency,
				band
				);

			result[i] = m_Flatness[i].Correction + temperatureOffsetCompensation + temperatureSlopeCompensation +
				    deltaPAACompensation;
		   
		   if (!dcCoupled && (band != MixFreqBandRouteSelectEnum.RFBand0)
			&& (band != MixFreqBandRouteSelectEnum.InvalidBand))
		   {
			   //Add the AC coupling
			   result[i] += m_ACCoupling4800MHz;
		   }
		}
		return result;
	}
	/**
	 * This function gets the RF flatness correction for the supplied RF path
	 * and stores it in Flatness.
	 * It will not include any down converter corrections.
     * Used for test software default.
	 *
	 * @param flatnessSignalPathConfig contains members describing the traces RF path.
	 * 	This includes attenuation values, preselect state, preamp on/off state, dcCoupled
	 * 	state, etc...
	 * @param band the current mixing band
	 * @param preamp true if preamp on, false if preamp off
	 */
	public virtual void GetRFFlatnessCorrection(
		FlatnessSignalRouteConfig flatnessSignalPathConfig,
		MixFreqBandRouteSelectEnum band,
		bool preamp)
	{
		// Wraps the one band in a single segment with sweep type Normal and a one-element preamp
		// array, so the result goes through the single-segment cache path.
		List<FreqRespBand> audits = new List<FreqRespBand>();
		bool[] preamps = new bool[1];
		audits.Add(new FreqRespBand(band, 0.0, 0.0, UserSweepTypeEnum.Normal, 0));
		preamps[0] = preamp;
		Flatness = GenerateRFFlatnessCorrection(
			flatnessSignalPathConfig,
			audits,
			preamps
			);
	}

	/// 
	/// <summary>
	/// This function gets the RF flatness correction for the supplied RF path and band segment list
	/// </summary>
	/// <param name="flatnessSignalPathConfig">path config</param>
	/// <param name="bands">band segments</param>
	/// <param name="preamps">list of preamp state for corresponding band segment</param>
	public virtual void GetRFFlatnessCorrection (FlatnessSignalRouteConfig flatnessSignalPathConfig,
													   IList<FreqRespBand> bands, bool[] preamps)
	{
		// Stores the generated vector in Flatness. preamps needs one entry per segment unless
		// AutoFe gain mode is on.
		Flatness = GenerateRFFlatnessCorrection(
			flatnessSignalPathConfig,
			bands,
			preamps
			);
	}

	/**
     * This function generates the RF flatness correction for the supplied RF path.
	 * It will not include any down converter corrections.
	 *
	 * @param flatnessSignalPathConfig contains members describing the traces RF path.
	 * 	This includes attenuation values, preselect state, preamp on/off state, dcCoupled
	 * 	state, etc...
	 * @param bands the band segments
	 * @param preamps the preamp state for each band segment
	 * @return the flatness correction polynomials (for software compensation).
	 */
	public virtual CorrectionVector GenerateRFFlatnessCorrection(
                                     FlatnessSignalRouteConfig flatnessSignalPathConfig,
                                     IList<FreqRespBand> bands,
									 bool[] preamps)
	{
		// Builds a new vector unless a single-segment request hits the cache. The caller's config
		// object is modified: EAtten is cleared in AutoFe mode, FpSecondaryRf follows the port,
		// and the preselector filter fields are overwritten for each segment.
		CorrectionVector result = new CorrectionVector();

		string atten;
		// lastAudit starts as a copy of the first segment and later tracks the previous segment of
		// the same mixing mode; it is passed to FlatnessPieces along with the current segment.
		FreqRespBand lastAudit = new FreqRespBand();
		if (bands.Count > 0)
		{
			lastAudit.CopyParameters(bands[0]);
		}

		// Determine if attenuation is electronic or mechanical to access the
		// appropriate cal files.
		if (flatnessSignalPathConfig.AutoFeGainMode)
		{
			atten = "mech";
			// autofe does not use electrical atten
			flatnessSignalPathConfig.EAtten = false;
		}
		else if (flatnessSignalPathConfig.EAtten)
		{
			atten = "elec";
		}
		else
		{
			atten = "mech";
		}

		// RF2 marks the secondary RF input, which later makes each mixing mode merge its secondary
		// components into the primary ones.
		if (flatnessSignalPathConfig.Port == SignalInput.RF2)
		{
			flatnessSignalPathConfig.FpSecondaryRf = true;
		}
		else
		{
			flatnessSignalPathConfig.FpSecondaryRf = false;
		}

		FreqRespBand lastUserBand = null;
		RFFlatnessCorrectionKey flatnessParams = null;
		bool aPreselected = flatnessSignalPathConfig.Presel;
		bool aPreselectorAbsent = flatnessSignalPathConfig.PreselectorAbsent;

		for (int bandIndex = 0; bandIndex < bands.Count; bandIndex++)
		{
			// Set per segment because the helpers below key temperature entries by the current
			// mixing mode.
			result.MixingModeType = bands[bandIndex].SMixingMode;
			// From segment 1 on, when the mixing mode matches segment 0, lastAudit takes the
			// previous segment's parameters; for a different mixing mode it keeps its earlier
			// value.
			if (bandIndex > 0 && (lastUserBand != null) &&
				(bands[bandIndex].SMixingMode == bands[0].SMixingMode))
			{
				lastAudit.CopyParameters(lastUserBand);
			}

			lastUserBand = bands[bandIndex];

			// Preselector states are recomputed for each band from the config, not carried over
			// from the previous segment.
			aPreselected = ConfigurePreselectorState(lastUserBand.MixingBand,
				flatnessSignalPathConfig.Presel,
				flatnessSignalPathConfig.PreselectorAbsent);

			aPreselectorAbsent = ConfigurePreselectorAbsentState(lastUserBand.MixingBand,
				flatnessSignalPathConfig.PreselectorAbsent);

			// AutoFe mode ignores preamps and treats the preamp as off.
			bool Preamp = false;
			if (!flatnessSignalPathConfig.AutoFeGainMode)
			{
				Preamp = preamps[bandIndex];
			}
			// An exception in one segment is swallowed and clears flatnessParams, so that request
			// is not cached; later segments still run.
			try
			{
				string thisBandPath;
				//Use hyrax band's temperature calibration instead of 23 for comp denominator
				bool useHyraxTemperature = flatnessSignalPathConfig.SAtten &&
				   SweepSegmentInfo.IsHyraxBand(lastUserBand.MixingBand);
				// AutoFe with a gain scheduler keys the path by the scheduler's band-path index.
				// Otherwise the key comes from the preselector, preamp, electronic attenuator, low
				// band switch and ULNP flags.
				if (flatnessSignalPathConfig.AutoFeGainMode && m_GainScheduler != null)
				{
					thisBandPath = BandPathHashKey.BuildBandPathHashKey(lastUserBand.MixingBand, m_GainScheduler.GetBandPathIndex(flatnessSignalPathConfig.AutoFeGain));
				}
				else
				{
					thisBandPath = BandPathHashKey.BuildBandPathHashKey(
						lastUserBand.MixingBand,
						aPreselected,
						Preamp,
						flatnessSignalPathConfig.EAtten,
						flatnessSignalPathConfig.LowBandSwitchOff,
						flatnessSignalPathConfig.UlnpEnabled
						);
				}

				double systemGainTCSlope = 0.0;
				double refBandTemp = 0.0;
				double curTemp = 0.0;
				double tempAtTimeOfSystemGain = 0.0;
				MixFreqBandRouteSelectEnum refBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
				// The hyrax path is its own reference band; other bands refer to RFBand0 or
				// UWBand1 through ConfigureTemCompRefBandRoute.
				if (useHyraxTemperature)
				{
					refBandRoute = lastUserBand.MixingBand;
				}
				else
				{
					refBandRoute = ConfigureTemCompRefBandRoute(lastUserBand.MixingBand);
				}

				string refbandkey;
				if (flatnessSignalPathConfig.AutoFeGainMode && m_GainScheduler != null)
				{
					refbandkey = BandPathHashKey.BuildBandPathHashKey(refBandRoute, m_GainScheduler.GetBandPathIndex(flatnessSignalPathConfig.AutoFeGain));
				}
				else
				{
					refbandkey = BandPathHashKey.BuildBandPathHashKey(
						refBandRoute,
						aPreselected,
						Preamp,
						flatnessSignalPathConfig.EAtten,
						flatnessSignalPathConfig.LowBandSwitchOff,
						flatnessSignalPathConfig.UlnpEnabled
					);
				}

				// Reference-path gain slope and temperatures. TryGetValue leaves 0.0 when the
				// reference key is not stored.
				systemGainTCSlope = m_GainComp.GetSystemGainTemperatureSlope(refbandkey);

				MixFreqBandRouteSelectEnum curMixingBand = lastUserBand.MixingBand;
				// refBandTemp is the reference route's system gain temperature, chosen by
				// ConfigureRefSystGainTemp.
				refBandTemp = ConfigureRefSystGainTemp(flatnessSignalPathConfig, curMixingBand, thisBandPath, refBandRoute, Preamp, aPreselected, aPreselectorAbsent);
				m_TempAtTimeOfFlatness.TryGetValue(refbandkey, out tempAtTimeOfSystemGain);

				double refSystGainTemp = 0.0;
				double refSystGainSlope = 0.0;

				// On the hyrax path the reference slope and both reference temperatures come from
				// the mixing-mode tables, and refBandTemp and tempAtTimeOfSystemGain receive the
				// same stored value.
				if (useHyraxTemperature)
				{
					int curMixingModeBand = BandPathHashKey.BuildMixingModePathHashKey(refBandRoute, bands[bandIndex].SMixingMode);
					systemGainTCSlope = m_GainComp.GetSystemGainTemperatureMixingModeSlope(curMixingModeBand);
					m_TempAtTimeOfFlatnessMixingMode.TryGetValue(curMixingModeBand, out refBandTemp);
					m_TempAtTimeOfFlatnessMixingMode.TryGetValue(curMixingModeBand, out tempAtTimeOfSystemGain);
					//Temperature Compensation
				}

				// curTemp is the gain compensator's temperature for this band; the hyrax branch
				// below replaces it with the stored temperature at flatness time.
				curTemp = m_GainComp.GetTemperatureOfSystemGain(flatnessSignalPathConfig, lastUserBand.MixingBand, Preamp, aPreselected, aPreselectorAbsent);

				double curSlopeTemp = 0.0;
				refSystGainTemp = 0.0;
				refSystGainSlope = 0.0;

				// Per-band slope, reference temperature and gain slope come from the mixing-mode
				// tables on the hyrax path and from the band-path tables otherwise. Entries that
				// are not stored read as 0.0.
				if (useHyraxTemperature)
				{
					int hyraxMixingModeKey = BandPathHashKey.BuildMixingModePathHashKey(curMixingBand, bands[bandIndex].SMixingMode);
					m_FlatnessTempSlopeMixingMode.TryGetValue(hyraxMixingModeKey, out curSlopeTemp);
					m_TempAtTimeOfFlatnessMixingMode.TryGetValue(hyraxMixingModeKey, out refSystGainTemp);
					refSystGainSlope = m_GainComp.GetSystemGainTemperatureMixingModeSlope(hyraxMixingModeKey);
					m_TempAtTimeOfFlatnessMixingMode.TryGetValue(hyraxMixingModeKey, out curTemp);
				}
				else
				{
					m_FlatnessTempSlope.TryGetValue(thisBandPath, out curSlopeTemp);
					m_TempAtTimeOfFlatness.TryGetValue(thisBandPath, out refSystGainTemp);
					refSystGainSlope = m_GainComp.GetSystemGainTemperatureSlope(thisBandPath);
				}

				// Only single-segment requests use the cache. The key holds the path config, the
				// segment, preamp, both preselector states, the loopback flag, every temperature
				// and slope computed above, and both high band flags.
				if (bands.Count == 1)
				{
					flatnessParams = new RFFlatnessCorrectionKey(flatnessSignalPathConfig, lastUserBand, preamps[0],
						aPreselected, aPreselectorAbsent, RFIOLoopbackCorrections, curSlopeTemp, refSystGainTemp, curTemp,
						refBandTemp, refSystGainSlope, systemGainTCSlope, tempAtTimeOfSystemGain, m_UseHighBandCalibrator,
						AlignHighBandPaths);
					CorrectionVector theVector;
					if (m_FlatnessCorrectionsCache.TryGetValue(flatnessParams, out theVector))
					{
						result = theVector;
						if (m_PAACompensator != null)
						{
							// The cached vector already carries PAA delta points. Clearing them
							// before DoConfigureTemperatureCompensation adds them again prevents
							// duplicates. Temperature entries that already exist for this mixing
							// mode stay unchanged.
							result.DeltaPAACompensation.Clear();
						}
						DoConfigureTemperatureCompensation(result, curSlopeTemp, refSystGainTemp, curTemp,
							refBandTemp, refSystGainSlope, systemGainTCSlope, tempAtTimeOfSystemGain, lastUserBand,
							flatnessSignalPathConfig, Preamp, curMixingBand, thisBandPath);
						return result;
					}
				}

				//save switch path config
				bool origRfPreselected = false;
				// RfPreselected is remembered only when it is true on the IF_1_Bypass path; the
				// three fields below are forced off for the flatness lookup.
				if (flatnessSignalPathConfig.RfPreselected && flatnessSignalPathConfig.IfType == IFTypes.IF_1_Bypass)
				{
					origRfPreselected = flatnessSignalPathConfig.RfPreselected;
				}
				flatnessSignalPathConfig.RfPreselFilterPath = RFPresel_BandLockEnum.Low;
				flatnessSignalPathConfig.RfPreselected = false;
				flatnessSignalPathConfig.RfPreselSecondInputSelected = false;

				// FlatnessPieces receives the per-segment preamp and preselector states, not the
				// raw config values.
				FlatnessParameters flatnessParametersTemp = new FlatnessParameters(
					flatnessSignalPathConfig,
					(int)lastUserBand.MixingBand,
					Preamp,
					aPreselected,
					aPreselectorAbsent,
					lastUserBand.SMixingMode, lastUserBand.SIFFrequency);

				// Fills the vector's reference, relative, secondary, coupling, port and IF path
				// components for this segment.
				FlatnessPieces.ConfigureRFFlatnessCompensation(flatnessParametersTemp,
					result,
					lastAudit,
					lastUserBand,
					result.ReferenceComponent,
					result.RelativeComponent,
					result.SecondaryReferenceComponent,
					result.SecondaryRelativeComponent,
					result.CouplingComponent,
					result.PortCorrectionComponent,
					result.IFPathCorrectionComponent);

				//Down converter correction
				if ((flatnessSignalPathConfig.Port == SignalInput.AmptdRef)
					|| (flatnessSignalPathConfig.Port == SignalInput.LPFIn)
					|| (flatnessSignalPathConfig.Port == SignalInput.SecondaryLPFIn))
				{
					//Configure RFIO Loopback flatness if RFIO is present
					if (RFIOLoopbackCorrections &&
						(Preamp || (atten.CompareTo("elec") == 0)))
					{
						// Loopback applies only on the AmptdRef, LPFIn and SecondaryLPFIn ports,
						// with loopback enabled and either the preamp on or electronic attenuation
						// selected.
						ConfigureRFIOLoopbackCompensation(
							result,
							flatnessSignalPathConfig.MAttenSetting,
							flatnessSignalPathConfig.EAttenSetting,
							Preamp);
					}
				}
				//Configure temperature compensation if it is included
				DoConfigureTemperatureCompensation(result, curSlopeTemp, refSystGainTemp, curTemp,
								   refBandTemp, refSystGainSlope, systemGainTCSlope, tempAtTimeOfSystemGain,
								   lastUserBand, flatnessSignalPathConfig, Preamp, curMixingBand, thisBandPath);

				//restore switch path config
				if (origRfPreselected && (flatnessSignalPathConfig.IfType == IFTypes.IF_1_Bypass))
				{
					// Only RfPreselected is put back; the filter path and second-input flags keep
					// the values set above.
					flatnessSignalPathConfig.RfPreselected = origRfPreselected;
				}
			}
			catch
			{
				flatnessParams = null;
			}
		}

		// Each mixing mode seen in the loop is finished separately: the mode is selected,
		// secondary data is merged for RF2, and then the correction is built over all segments.
		foreach (UserSweepTypeEnum type in result.ActiveMixingModeTypes)
		{
			result.MixingModeType = type;
			if (flatnessSignalPathConfig.FpSecondaryRf)
			{
				result.MergeSecondaryAndPrimary();
			}
			result.CreateFlatnessCorrection(bands);
		}

		// Caching needs exactly one segment and a key from a segment that did not throw. With zero
		// segments no key exists, and the empty vector is returned uncached.
		if (bands.Count == 1)
		{
			if (flatnessParams != null)
			{
				// If the result flatness correction did not exist,
				// add it to flatness corrections cache
				m_FlatnessCorrectionsCache.Add(flatnessParams,
											  result);
			}
		}

		// Return the result in all cases
		return result;
	}

    /// <summary>
    /// Routes to the PAA or the plain temperature overload. Arguments are positional: the caller's
    /// curSlopeTemp, refSystGainTemp, curTemp, refBandTemp, refSystGainSlope, systemGainTCSlope and
    /// tempAtTimeOfSystemGain arrive as slopeCorr, slopeRefTemp, currentSystemGainTemp,
    /// refSystGainTemp, systGainTempSlope, refSystGainSlope and refSlopeRefTemp, and are passed on
    /// in that order. The preselection passed on is the config's Presel, not the per-band state
    /// computed by the caller.
    /// </summary>
    private void DoConfigureTemperatureCompensation (CorrectionVector theFlatness, double slopeCorr,
        double slopeRefTemp, double currentSystemGainTemp, double refSystGainTemp,
        double systGainTempSlope, double refSystGainSlope, double refSlopeRefTemp,
        FreqRespBand currentFlatnessBand, FlatnessSignalRouteConfig flatnessSignalPathConfig,
        bool preamp, MixFreqBandRouteSelectEnum currentBand, string key)
{

    // With a PAA compensator, the PAA slope table is read by indexer (a key that is not present
    // throws), ULNP is passed as false, and PAA delta points are then appended for the band.
    // Without one, ULNP comes from the config and no PAA points are added. Both branches pass
    // LowBandSwitchOff as the low-noise flag.
    if (m_PAACompensator != null)
    {
        ConfigureTemperatureCompensation(theFlatness,
            slopeCorr, slopeRefTemp,
            currentSystemGainTemp, refSystGainTemp,
            systGainTempSlope, refSystGainSlope, refSlopeRefTemp,
            currentFlatnessBand.MixingBand,
            flatnessSignalPathConfig.Presel,
            preamp,
            flatnessSignalPathConfig.LowBandSwitchOff,
            m_FlatnessTempSlopePaa[key],
            m_GainComp.GetSystemGainTemperatureSlopePAA(key),
            false);
        ConfigurePAADelta(theFlatness, flatnessSignalPathConfig.EAttenSetting,
            flatnessSignalPathConfig.MAttenSetting,
            flatnessSignalPathConfig.EAtten,
            !flatnessSignalPathConfig.DCCoupling,
            flatnessSignalPathConfig.LowBandSwitchOff, currentBand, preamp);

    }
    else
    {
        ConfigureTemperatureCompensation(theFlatness,
            slopeCorr, slopeRefTemp,
            currentSystemGainTemp, refSystGainTemp,
            systGainTempSlope, refSystGainSlope, refSlopeRefTemp,
            currentFlatnessBand.MixingBand,
            flatnessSignalPathConfig.Presel,
            preamp,
            flatnessSignalPathConfig.LowBandSwitchOff,
            flatnessSignalPathConfig.UlnpEnabled);
    }
}

        /// <summary>
        /// Chooses the PAA column: 3 (PreampOn_30dB) on the preamp route, 9 (PreampOff_10dB)
        /// otherwise.
        /// </summary>
        private int GetIndex(bool PreampRoute, double AttenuatorValue)
        {
            int index = 3;
            if (!PreampRoute) index = 9;

            return index;
        }
        /**
        * This method extracts all PAA dalta needed for the apath path
        *
        **/
   public bool ConfigurePAADelta(CorrectionVector flatness,
                                    int EAttenSetting,
                                    int MAttenSetting,
                                    bool EAtten,
                                    bool Coupling,
                                    bool LowBandSwitchOff,
                                    MixFreqBandRouteSelectEnum band,
                                    bool preamp )

    {
       //DAC value extraction
        int index = GetIndex(preamp, MAttenSetting);

        // Collects one point for each calibration row whose band matches, carrying its frequency
        // and the delta from the chosen column, and appends the points to the vector in file
        // order. The method returns true in every case.
        List<PAACompensationPointInformation> paaDataPerPath = new List<PAACompensationPointInformation>();
        // Any pending PAAAlignmentFinished flag is cleared here.
        if (m_PAASwitchGain.PAAAlignmentFinished)
        {
            m_PAASwitchGain.PAAAlignmentFinished = false;
        }

        for (int i = 0; i < PaaCalDataList.Count; i++)
        {
            PAACompensationPointInformation tempPaaData = new PAACompensationPointInformation();
            if (PaaCalDataList[i].Band == (int)band)
            {
                tempPaaData.Frequency = PaaCalDataList[i].Frequency;
                tempPaaData.Band = PaaCalDataList[i].Band;

                // GetIndex yields only 3 or 9, so this method reaches only the PreampOn_30dB and
                // PreampOff_10dB cases.
                switch (index)
                {
                    case (int)PAACalDataInformationEnum.PreampOn_30dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOn_30dB;
                        break;

                    case (int)PAACalDataInformationEnum.PreampOff_0dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_0dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_2dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_2dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_4dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_4dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_6dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_6dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_8dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_8dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_10dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_10dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_12dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_12dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_14dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_14dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_16dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_16dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_18dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_18dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_20dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_20dB;
                        break;

                    case (int)PAACalDataInformationEnum.PreampOff_22dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_22dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_24dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_24dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_26dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_26dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_28dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_28dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_30dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_30dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_32dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_32dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_34dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_34dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_36dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_36dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_38dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_38dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_40dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_40dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_42dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_42dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_44dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_44dB;
                        break;

                    case (int)PAACalDataInformationEnum.PreampOff_46dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_46dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_48dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_48dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_50dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_50dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_52dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_52dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_54dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_54dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_56dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_56dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_58dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_58dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_60dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_60dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_62dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_62dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_64dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_64dB;
                        break;

                    case (int)PAACalDataInformationEnum.PreampOff_66dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_66dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_68dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_68dB;
                        break;
                    case (int)PAACalDataInformationEnum.PreampOff_70dB:
                        tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_70dB;
                        break;
                }

                paaDataPerPath.Add(tempPaaData);
            }
        }

        if (paaDataPerPath.Count > 0)
            flatness.DeltaPAACompensation.AddRange(paaDataPerPath);

        return true;
    }


	/// <summary>
	/// RFBand0 never counts as preselector-absent; other bands pass the config value through.
	/// </summary>
	public virtual bool ConfigurePreselectorAbsentState(MixFreqBandRouteSelectEnum MixingBand,
			bool PreselectorAbsent)
	{
		bool presel = false;
		if (MixingBand == MixFreqBandRouteSelectEnum.RFBand0)
			presel = false;
		else
			presel = PreselectorAbsent;

		return presel;
	}

	/// <summary>
	/// Decision order: RFBand0 is always preselected, an absent preselector forces false, band
	/// numbers above 6 are always preselected, and the remaining bands follow Presel. Example: with
	/// Presel false and a preselector present, band 7 gives true and band 3 gives false.
	/// </summary>
	public virtual bool ConfigurePreselectorState(MixFreqBandRouteSelectEnum MixingBand, bool Presel, bool PreselectorAbsent)
	{
		bool presel = false;
		if (MixingBand == MixFreqBandRouteSelectEnum.RFBand0)
			presel = true;
		else if (PreselectorAbsent)
			presel = false;
		else if ((int)MixingBand > 6)
			presel = true;
		else
			presel = Presel;

		return presel;
	}

	/// <summary>
	/// RFBand0 is its own reference; every other band uses UWBand1 as the temperature compensation
	/// reference.
	/// </summary>
	public virtual MixFreqBandRouteSelectEnum ConfigureTemCompRefBandRoute(MixFreqBandRouteSelectEnum MixingBand)
	{
		MixFreqBandRouteSelectEnum refBandRoute = MixFreqBandRouteSelectEnum.RFBand0;

		if (MixingBand == MixFreqBandRouteSelectEnum.RFBand0)
		{
			refBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
		}
		else
		{
			refBandRoute = MixFreqBandRouteSelectEnum.UWBand1;
		}

		return refBandRoute;

	}

	/// <summary>
	/// For UWBand1 without the high band calibrator, returns the stored temperature at flatness
	/// time for this path key (0.0 if not stored). Otherwise returns the gain compensator's system
	/// gain temperature for the reference route.
	/// </summary>
	public virtual double ConfigureRefSystGainTemp(FlatnessSignalRouteConfig flatnessSignalPathConfig,
		MixFreqBandRouteSelectEnum curBand, string key, MixFreqBandRouteSelectEnum refBandRoute, bool Preamp,
		bool preselectorState, bool preselectorAbsentState)
	{
		double refSystGainTemp;

		if (curBand == MixFreqBandRouteSelectEnum.UWBand1 && !m_UseHighBandCalibrator)
		{
			m_TempAtTimeOfFlatness.TryGetValue(key, out refSystGainTemp);
		}
		else
		{
			refSystGainTemp = m_GainComp.GetTemperatureOfSystemGain(flatnessSignalPathConfig, refBandRoute, Preamp,
				preselectorState, preselectorAbsentState);
		}

		return refSystGainTemp;

	}

	public bool ConfigurePAADelta(int index)

        {
            List<PAACompensationPointInformation> paaDataPerPath = new List<PAACompensationPointInformation>();

            int i = index;
            PAACompensationPointInformation tempPaaData = new PAACompensationPointInformation();

            tempPaaData.Frequency = PaaCalDataList[i].Frequency;
            tempPaaData.Band = PaaCalDataList[i].Band;

            switch (index)
            {
                case (int)PAACalDataInformationEnum.PreampOn_30dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOn_30dB;
                    break;

                case (int)PAACalDataInformationEnum.PreampOff_0dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_0dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_2dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_2dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_4dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_4dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_6dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_6dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_8dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_8dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_10dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_10dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_12dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_12dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_14dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_14dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_16dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_16dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_18dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_18dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_20dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_20dB;
                    break;

                case (int)PAACalDataInformationEnum.PreampOff_22dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_22dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_24dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_24dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_26dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_26dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_28dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_28dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_30dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_30dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_32dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_32dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_34dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_34dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_36dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_36dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_38dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_38dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_40dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_40dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_42dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_42dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_44dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_44dB;
                    break;

                case (int)PAACalDataInformationEnum.PreampOff_46dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_46dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_48dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_48dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_50dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_50dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_52dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_52dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_54dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_54dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_56dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_56dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_58dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_58dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_60dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_60dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_62dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_62dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_64dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_64dB;
                    break;

                case (int)PAACalDataInformationEnum.PreampOff_66dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_66dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_68dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_68dB;
                    break;
                case (int)PAACalDataInformationEnum.PreampOff_70dB:
                    tempPaaData.AmplitudeDelta = PaaCalDataList[i].PreampOff_70dB;
                    break;
            }

            paaDataPerPath.Add(tempPaaData);


            if (paaDataPerPath.Count > 0)
            {
                CorrectionVector flatness = new CorrectionVector();
                flatness.DeltaPAACompensation = paaDataPerPath;
            }
            return true;
        }

	/**
 * Determines if the hardware has an AC coupling present.  This function
 * must be overridden if the hardware does not have AC coupling
 *
 * @return true if the hardware has AC coupling, and false if it does not
 */
	public virtual bool AcCouplingExist()
	{
		// GetFlatnessPoint and GetCalFlatnessPoints do not consult this; they decide AC coupling
		// from dcCoupled and the band alone.
		return true;
	}

	#region SignalProcessObserver interface (Events this object watches)
	/// <summary>
	/// Handle ac coupling 4800 MHz cal
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public virtual void ACCoupling4800MHzRowChanged(object sender,
													CalFileChangedEventArgs e)
	{
		int index = e.Index;
		double value = e.Value;

		// Only row 1 carries the value; other rows are ignored.
		if (index == 1)
		{
			ACCoupling4800MHz = value;
		}
	}
	/// <summary>
	/// Handle ac coupling corner frequency cal
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void ACCouplingCornerRowChanged(object sender,
											  CalFileChangedEventArgs e)
	{
		int index = e.Index;
		if (index == 1)
		{
			double value = e.Value;
			ACCouplingCorner = value;
		}
	}

	/// <summary>
	/// Handle temperature at time of flatness event from align data
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void TemperatureAtTimeOfFlatnessRowChanged(object sender,
														 CalFileChangedEventArgs e)
	{
		// Row 0 goes under "DateTime" and other rows under their band-path hash; rows of the form
		// 4k+1 also feed the per-band reference tables.
		int index = e.Index;
		double value = e.Value;

		string key;
		if (index == 0)
		{
			key = "DateTime";
		}
		else
		{
			key = BandPathHashKey.BuildBandPathHashKey(index);
		}

		m_TempAtTimeOfFlatness[key] = value;
		// The C# remainder keeps the sign, so row 0 gives -1 and never reaches the per-band
		// tables. Rows 1 and 5 give 0; row 6 gives 1.
		int remainder = (index - 1) % 4;

		if (remainder == 0)
		{
               // Rows 1 to 41 map to band slots 0 to 10 through (index - 1) / 4; for example, row
               // 41 goes to slot 10. Rows 201 to 249 map from slot 11 upward; row 205 goes to (205
               // - 201) / 4 + 11 = 12. Rows 45 to 200 are kept only in m_TempAtTimeOfFlatness.
               if (index < 44)	// [1] 4 [5] 8  ... [41] 44
                   m_TempAtTimeOfFlantessReferencePathPerBand[(index - 1)/4]= value;
               else if (index > 200 && index < 250)  // [201 ~ 237] part of ULNP
                   m_TempAtTimeOfFlantessReferencePathPerBandForULNP[(index - 201)/4 + 11] = value;

		}
	}

	/// <summary>
	/// Handle temperature slope event from align data
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void FlatnessTemperatureSlopeRowChanged(object sender,
													  CalFileChangedEventArgs e)
	{
		// Same keying as the TempAtTimeOfFlatness handler, without the per-band side tables.
		int index = e.Index;
		double value = e.Value;

		string key;
		if (index == 0)
		{
			key = "DateTime";
		}
		else
		{
			key = BandPathHashKey.BuildBandPathHashKey(index);
		}

		m_FlatnessTempSlope[key] = value;
	}

	/// <summary>
	/// Handle PAA temperature slope event from align data
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void FlatnessTemperatureSlopePAARowChanged(object sender,
													  CalFileChangedEventArgs e)
	{
			int index = e.Index;
			double value = e.Value;

			string key;
			if (index == 0)
			{
				key = "DateTime";
			}
			else
			{
				key = BandPathHashKey.BuildBandPathHashKey(index);
			}

			m_FlatnessTempSlopePaa[key] = value;
	}


	protected void FlatnessTemperatureSlopeMixingModeRowChanged(object sender,
														CalFileChangedEventArgs e)
	{
		// Row 0 has no mixing-mode key and is dropped.
		int index = e.Index;
		if (index != 0)
		{
			double value = e.Value;

			int key = BandPathHashKey.BuildMixingModePathHashKey(index);

			m_FlatnessTempSlopeMixingMode[key] = value;
		}
	}

	/**
	 * Handles changes to the TempAtTimeOfFlatnessMixingModeRow in the flatness
	 * temp table
	 */
	protected void TemperatureAtTimeOfFlatnessMixingModeRowChanged(object sender,
														   CalFileChangedEventArgs e)
	{
		int index = e.Index;
		if (index != 0)
		{
			double value = e.Value;

			int key = BandPathHashKey.BuildMixingModePathHashKey(index);

			m_TempAtTimeOfFlatnessMixingMode[key] = value;
		}
	}

	/// <summary>
	/// Handle PAA Align Data Event
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void DeltaPAARowChanged(object sender, CalFileChangedEventArgs e)
	{
		// Updates one cell of an existing row: row = index / 40 and column = index % 40. For
		// example, index 121 updates column 1 (band) of row 3. PaaCalDataList must already hold
		// that row from Init, or the list indexer throws. Vectors pick up the change the next time
		// ConfigurePAADelta runs for them, including on cache hits, which rebuild the PAA points.
		int index = e.Index;

		int rowIndex = index / (int)(PAACalDataInformationEnum.ElementCount);
		int columnIndex = index % (int)(PAACalDataInformationEnum.ElementCount);
		PAAAlignData = new PAACalibrationDataInformation();
		PAAAlignData = PaaCalDataList[rowIndex];

		switch (columnIndex)
		{
			case (int)PAACalDataInformationEnum.Frequency:
				PAAAlignData.Frequency = e.Value;
				break;
			case (int)PAACalDataInformationEnum.BandValue:
				PAAAlignData.Band = (Int32)e.Value;
				break;
			case (int)PAACalDataInformationEnum.DACValue:
				PAAAlignData.DACValue = (Int32)e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOn_30dB:
				PAAAlignData.PreampOn_30dB = e.Value;
				break;

			case (int)PAACalDataInformationEnum.PreampOff_0dB:
				PAAAlignData.PreampOff_0dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_2dB:
				PAAAlignData.PreampOff_2dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_4dB:
				PAAAlignData.PreampOff_4dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_6dB:
				PAAAlignData.PreampOff_6dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_8dB:
				PAAAlignData.PreampOff_8dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_10dB:
				PAAAlignData.PreampOff_10dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_12dB:
				PAAAlignData.PreampOff_12dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_14dB:
				PAAAlignData.PreampOff_14dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_16dB:
				PAAAlignData.PreampOff_16dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_18dB:
				PAAAlignData.PreampOff_18dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_20dB:
				PAAAlignData.PreampOff_20dB = e.Value;
				break;

			case (int)PAACalDataInformationEnum.PreampOff_22dB:
				PAAAlignData.PreampOff_22dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_24dB:
				PAAAlignData.PreampOff_24dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_26dB:
				PAAAlignData.PreampOff_26dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_28dB:
				PAAAlignData.PreampOff_28dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_30dB:
				PAAAlignData.PreampOff_30dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_32dB:
				PAAAlignData.PreampOff_32dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_34dB:
				PAAAlignData.PreampOff_34dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_36dB:
				PAAAlignData.PreampOff_36dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_38dB:
				PAAAlignData.PreampOff_38dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_40dB:
				PAAAlignData.PreampOff_40dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_42dB:
				PAAAlignData.PreampOff_42dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_44dB:
				PAAAlignData.PreampOff_44dB = e.Value;
				break;

			case (int)PAACalDataInformationEnum.PreampOff_46dB:
				PAAAlignData.PreampOff_46dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_48dB:
				PAAAlignData.PreampOff_48dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_50dB:
				PAAAlignData.PreampOff_50dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_52dB:
				PAAAlignData.PreampOff_52dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_54dB:
				PAAAlignData.PreampOff_54dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_56dB:
				PAAAlignData.PreampOff_56dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_58dB:
				PAAAlignData.PreampOff_58dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_60dB:
				PAAAlignData.PreampOff_60dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_62dB:
				PAAAlignData.PreampOff_62dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_64dB:
				PAAAlignData.PreampOff_64dB = e.Value;
				break;

			case (int)PAACalDataInformationEnum.PreampOff_66dB:
				PAAAlignData.PreampOff_66dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_68dB:
				PAAAlignData.PreampOff_68dB = e.Value;
				break;
			case (int)PAACalDataInformationEnum.PreampOff_70dB:
				PAAAlignData.PreampOff_70dB = e.Value;
				break;
		}
	}

	/// <summary>
	/// Handle system temperature event from align data
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void SystemTemperatureRowChanged(object sender,
											   CalFileChangedEventArgs e)
	{
		int index = e.Index;
		double value = e.Value;

		// Row 1 sets CurrentTemperature; no vector is rebuilt.
		if (index == 1)
		{
			CurrentTemperature = value;
		}
	}

	/// <summary>
	/// Handle low frequency data bucket event from align data
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void LowFreqDataBucketRowChanged(object sender,
											   CalFileChangedEventArgs e)
	{
		int index = e.Index;
		double value = e.Value;

		if (index == 1)
		{
			m_LowFreqForDataBucket = value;
		}
	}

	/// <summary>
	/// Handles changes to the RFFlatness cal data
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void RFFlatnessValuesRowChanged(object sender,
											  FlatnessCalFileChangedEventArgs e)
	{
		// Both caches are emptied so that the next GenerateRFFlatnessCorrection rebuilds from the
		// new data; the vector already held in Flatness is not replaced.
		m_FlatnessCorrectionsCache.Clear();
		FlatnessPieces.ClearFlatnessCache();
	}

	#endregion (Events this object watches)

	/// <summary>
	/// The temperature slope/offset compensation values can be individually useful.
	/// This method makes sure the values that are useful exist in the caches.
	/// </summary>
	protected void ConfigureTemperatureCompensation(
		CorrectionVector flatness,
		double slopeCorr,
		double slopeRefTemp,
		double systGainTemp,
		double refSystGainTemp,
		double systGainTempSlope,
        double refSystGainTempSlope,
		double  refSlopeRefTemp,
		MixFreqBandRouteSelectEnum mixingBand,
		bool preselectedTempComp,
		bool preampTempComp,
		bool lowNoiseTempComp,
		bool ultraLowNoiseTempComp
		)
	{
		// Keeps one TemperatureCompensation per band and mixing mode. If the vector already has an
		// entry for this key, that entry is kept and every new value is ignored. The PAA slope
		// terms are zero in this overload.
		int key = BandPathHashKey.BuildMixingModePathHashKey(mixingBand, flatness.MixingModeType);
		if (!flatness.TempCompensation.ContainsKey(key))
		{
                       //For ULNP removing lowNoiseTempComp, it is not used for flatness compensation
                       //but it has an impact for measuremnet calibration, including that flag will mean
                       //that measurement cal needs to be configured differently for lownoise
		    TemperatureCompensation si = new TemperatureCompensation(
			    slopeCorr,					// this is now slope correction for the band
			    slopeRefTemp,				// this is now refTemp correction for the band
			    systGainTempSlope,			// value from align data
			    systGainTemp,
                refSystGainTempSlope,
			    refSystGainTemp,
			    refSlopeRefTemp,
			    mixingBand,
			    preselectedTempComp,
			    preampTempComp,
			    lowNoiseTempComp,
				0.0, 0.0, ultraLowNoiseTempComp);

			// The high band flags come from this compensator's state, not from the arguments.
			si.HighBandCalibrator = m_UseHighBandCalibrator;

			if(AlignHighBandPaths)
			{
				si.AlignedHighBand=true;
			}

			// RFBand0 uses the 50 MHz calibrator's drift and adjust temperature; every other band
			// uses the 4800 calibrator's.
			if (mixingBand == MixFreqBandRouteSelectEnum.RFBand0)
			{
				si.DriftOfCalibrator = m_CalSignals.Cal50MHzDriftDBperDegC;
				si.TempAtTimeOfCalibratorAdjust = m_CalSignals.Cal50MHzTemperature;
			}
			else
			{
				si.TempAtTimeOfCalibratorAdjust = m_CalSignals.Cal4800Temperature;
				si.DriftOfCalibrator = m_CalSignals.Cal4800DriftDBperDegC;
			}

			// External Mixer LO post = 20 MHz bucket, so for a given frequency, the affect of
			// the gain temperature will be the same; so we don't need a gain delta for these bands.
			if (!ExternalMixLo.IsExtMixBand(mixingBand))
			{
				// Normalization uses this band's flatness-time reference temperature and the gain
				// compensator's offsets for UWBand1 and for this band; external mixing bands get
				// zeros instead.
				si.TempFlatBxNorm = m_TempAtTimeOfFlantessReferencePathPerBand[(int)mixingBand]; // AAAP, BBBP, Gen 205, Mac 196
				si.TempOffsetB1Norm = m_GainComp.GetTcOffsetBxNorm(MixFreqBandRouteSelectEnum.UWBand1);
				si.TempOffsetBxNorm = m_GainComp.GetTcOffsetBxNorm(mixingBand);
			}
			else
			{
				si.TempFlatBxNorm = 0.0;
				si.TempOffsetB1Norm = 0.0;
				si.TempOffsetBxNorm = 0.0;
			}

			flatness.TempCompensation.Add(key, si);
		}

	}

	/// <summary>
	/// The temperature slope/offset compensation values can be individually useful.
	/// This method makes sure the values that are useful exist in the caches.
	/// </summary>
	protected void ConfigureTemperatureCompensation(
		CorrectionVector flatness,
		double slopeCorr,
		double slopeRefTemp,
		double systGainTemp,
		double refSystGainTemp,
		double systGainTempSlope,
        double refSystGainTempSlope,
		double refSlopeRefTemp,
		MixFreqBandRouteSelectEnum mixingBand,
		bool preselectedTempComp,
		bool preampTempComp,
		bool lowNoiseTempComp,
		double slopeCorrPAA,
		double systGainTempSlopePAA,
		bool ultraLowNoiseTempComp
		)
	{
		// Same rules as the overload above. With a PAA compensator, the PAA slope and PAA gain
		// slope are passed and ULNP is forced false; without one, the PAA terms are zero and the
		// ULNP argument is used.
		int key = BandPathHashKey.BuildMixingModePathHashKey(mixingBand, flatness.MixingModeType);
		if (!flatness.TempCompensation.ContainsKey(key))
		{
			//For ULNP removing lowNoiseTempComp, it is not used for flatness compensation
			//but it has an impact for measuremnet calibration, including that flag will mean
			//that measurement cal needs to be configured differently for lownoise

			TemperatureCompensation si;
               if(m_PAACompensator != null)
               {
            	si = new TemperatureCompensation(
				slopeCorr,					// this is now slope correction for the band
				slopeRefTemp,				// this is now refTemp correction for the band
				systGainTempSlope,			// value from align data
				systGainTemp,
                refSystGainTempSlope,
				refSystGainTemp,
				refSlopeRefTemp,
				mixingBand,
				preselectedTempComp,
				preampTempComp,
				lowNoiseTempComp,
				systGainTempSlopePAA,
				slopeCorrPAA,
				 false);
               }
               else
               {
					si = new TemperatureCompensation(
				    slopeCorr,					// this is now slope correction for the band
				    slopeRefTemp,				// this is now refTemp correction for the band
				    systGainTempSlope,			// value from align data
				    systGainTemp,
                     refSystGainTempSlope,
				    refSystGainTemp,
				    refSlopeRefTemp,
				    mixingBand,
				    preselectedTempComp,
				    preampTempComp,
				    lowNoiseTempComp,
					0.0, 0.0, ultraLowNoiseTempComp);
				}

			si.HighBandCalibrator = m_UseHighBandCalibrator;

			if(AlignHighBandPaths)
			{
				si.AlignedHighBand=true;
			}



			if (mixingBand == MixFreqBandRouteSelectEnum.RFBand0)
			{
				si.DriftOfCalibrator = m_CalSignals.Cal50MHzDriftDBperDegC;
				si.TempAtTimeOfCalibratorAdjust = m_CalSignals.Cal50MHzTemperature;
			}
			else
			{
				si.TempAtTimeOfCalibratorAdjust = m_CalSignals.Cal4800Temperature;
				si.DriftOfCalibrator = m_CalSignals.Cal4800DriftDBperDegC;
			}
			// External Mixer LO post = 20 MHz bucket, so for a given frequency, the affect of
			// the gain temperature will be the same; so we don't need a gain delta for these bands.
			if (!ExternalMixLo.IsExtMixBand(mixingBand))
			{
				si.TempFlatBxNorm = m_TempAtTimeOfFlantessReferencePathPerBand[mixingBand]; // AAAP, BBBP, Gen 205, Mac 196

				si.TempOffsetB1Norm = m_GainComp.GetTcOffsetBxNorm(MixFreqBandRouteSelectEnum.UWBand1);
				si.TempOffsetBxNorm = m_GainComp.GetTcOffsetBxNorm(mixingBand);
			}
			else
			{
				si.TempFlatBxNorm = 0.0;
				si.TempOffsetB1Norm = 0.0;
				si.TempOffsetBxNorm = 0.0;
			}

			flatness.TempCompensation.Add(key, si);
		}
	}
	/**
         * This method extracts all RF IO loopback corrections needed for the apath path
         *
         * @param theFlatness the flatness correction polynomials (for software compensation)
	 * @param mechAttValue the signal's mechanical atten value
	 * @param elecAttValue the signal's electrical atten value
	 * @param preamp Indicates if the preamp is on or not
         */
	protected void ConfigureRFIOLoopbackCompensation(CorrectionVector theFlatness,
		int mechAttValue, int elecAttValue, bool preamp)
	{
		// Whichever path the try takes, the finally block installs alteredCorrectionEntries. An
		// unmatched attenuation or an exception therefore sets an empty loopback list.
		List<CorrectionCoefficient> alteredCorrectionEntries = new List<CorrectionCoefficient>();
		try
		{
			Int32 loFileIndexCount =
				m_RfioLoopbackFrequencyFile.indices.Length;
			Int32 mechAttenFileIndexCount =
				m_RfioLoopbackMechAttenFile.indices.Length;
			Int32 elecAttenFileIndexCount =
				m_RfioLoopbackElecAttenFile.indices.Length;
			Int32 elecAttenFile2IndexCount =
				m_RfioLoopbackElecAttenFile2.indices.Length;

			Int32 mechAttenIndex = -1;

			// Position 0 of the mechanical table is never matched; the first matching position
			// from 1 becomes the mechanical index.
			for (int index = 1; index < mechAttenFileIndexCount; index++)
			{
				if (mechAttValue ==
					((CalFileBasicArray)m_RfioLoopbackMechAttenFile)[index])
				{
					mechAttenIndex = index;
					break;
				}
			}

			if (mechAttenIndex == -1)
			{
				return;
			}
			// The usable electronic steps are the positions where both electronic tables agree,
			// plus every position past the end of the second table. Example: a first table
			// [0,2,4,6] and a second table [0,3,4] give the steps [0,4,6].
			double[] tmpEvenElecAtts = new double[elecAttenFileIndexCount];
			Int32 evenElecAttsCount = 0;
			for (int index = 0;
				 index < elecAttenFileIndexCount;
				 index++)
			{
				if (index < elecAttenFile2IndexCount)
				{
					if(((CalFileBasicArray)m_RfioLoopbackElecAttenFile)[index] ==
						((CalFileBasicArray)m_RfioLoopbackElecAttenFile2)[index])
					{
						tmpEvenElecAtts[evenElecAttsCount] = ((CalFileBasicArray)m_RfioLoopbackElecAttenFile)[index];
						evenElecAttsCount++;
					}
				}
				else
				{
					tmpEvenElecAtts[evenElecAttsCount] = ((CalFileBasicArray)m_RfioLoopbackElecAttenFile)[index];
					evenElecAttsCount++;
				}
			}
			double[] evenElecAtts = new double[evenElecAttsCount];
			for (int index = 0; index < evenElecAttsCount; index++)
			{
				evenElecAtts[index] = tmpEvenElecAtts[index];
			}

			Int32 elecAttenValue = elecAttValue;

			// The requested setting is replaced by the second table's value at its position in the
			// first table. Continuing the example, 4 stays 4 (step 1), 6 lies past the second
			// table and stays 6 (step 2), and 2 becomes 3, which is not a step.
			for (int index = 0; index < elecAttenFileIndexCount; index++)
			{
				if (elecAttValue ==
					((CalFileBasicArray)m_RfioLoopbackElecAttenFile)[index])
				{
					if (index < elecAttenFile2IndexCount)
					{
						elecAttenValue = (int)
								 ((CalFileBasicArray)m_RfioLoopbackElecAttenFile2)[index];
					}
					break;
				}
			}

			Int32 elecAttenIndex = -1;

			for (int index = 0; index < evenElecAttsCount; index++)
			{
				if (elecAttenValue == evenElecAtts[index])
				{
					elecAttenIndex = index;
					break;
				}
			}
			// An electronic setting that is not a step ends the method only without preamp,
			// because the preamp table has no electronic attenuation dimension.
			if (elecAttenIndex == -1 && !preamp)
			{
				return;
			}

			double[] correctionTmpCoeffs = new double[loFileIndexCount];
			Int32[] correctionIndexes = new Int32[loFileIndexCount];

			// Flat indices are lo + mech * loCount with preamp, and lo + elec * loCount + mech *
			// steps * loCount without it. Example: 5 LO points, 3 steps, mech index 2, elec index
			// 1 and LO 4 give 4 + 5 + 30 = 39.
			for (int index = 0; index < loFileIndexCount; index++)
			{
				if (preamp)
				{
					correctionIndexes[index] = index + mechAttenIndex *
											   loFileIndexCount;
				}
				else
				{
					correctionIndexes[index] = index + elecAttenIndex *
											   loFileIndexCount +
											   mechAttenIndex * evenElecAttsCount *
											   loFileIndexCount;
				}
			}
			CalFileSmartArray calFile;
			if (preamp)
			{
				calFile = m_RfioLoopbackPreampFlatnessFile;
			}
			else
			{
				calFile = m_RfioLoopbackFlatnessFile;
			}
			for (Int32 index = 0; index < correctionIndexes.Length; index++)
			{
				correctionTmpCoeffs[index] =
					((CalFileBasicArray)calFile)[correctionIndexes[index]];
			}

			// Each LO point becomes a coefficient holding its frequency, its correction and band
			// 0.
			int[] loFileTheIndexes = m_RfioLoopbackFrequencyFile.indices;

			for (Int32 index = 0; index < loFileIndexCount; index++)
			{
				alteredCorrectionEntries.Add(new CorrectionCoefficient(
												 ((CalFileBasicArray)m_RfioLoopbackFrequencyFile)[
													 loFileTheIndexes[index]],
												 correctionTmpCoeffs[index], 0));
			}
		}
		catch
		{
		}
		finally
		{
			theFlatness.SetAsRFIOLoopbackCorrections(alteredCorrectionEntries);
		}
	}

	/// <summary>
	/// Gets all FlatnessMajorPaths from GenovaFlatnessPieces.xml, which contains all the flatness corrections
	/// </summary>
	protected virtual void BuildFlatnessMajorPaths()
	{
		// Reads the flatness pieces XML file one directory above the install align data path and
		// registers pieces per band. Each FlatnessMajorPath element is deserialized and skipped if
		// its Requires fails. Each FlatnessPieces child that passes its own Requires is built once
		// for every band in its Bands attribute. A file that cannot be loaded makes Load throw,
		// and a non-numeric band makes Int32.Parse throw.
		XmlSerializer serializer = new XmlSerializer(typeof(FlatnessMajorPath));
		XmlSerializer flatnessPieceSerializer = new XmlSerializer(typeof(FlatnessPieces));

		/// Use an XmlDocument to read the file since we are checking if the child exist before we process it.
		/// However, if we do not use the file stream, we will be creating numerous XmlDocument instances. 
		XmlDocument doc = new XmlDocument();
		// A null resolver stops the document from fetching external resources such as DTDs or
		// external entities.
		doc.XmlResolver = null;
		doc.Load(AlignDataFactory.Instance.GetInstallAlignDataPath() + "..\\GenovaFlatnessPieces.xml");
		XmlNode nodeDoc = doc.DocumentElement;

		/// Parses our all the FlatnessMajorPath instances.
		XmlNodeList flatnessMajorPathsNodes = nodeDoc.SelectNodes("FlatnessMajorPath");
		int nodeCount = 0;
		if (flatnessMajorPathsNodes != null)
		{
			nodeCount = flatnessMajorPathsNodes.Count;
		}

		XmlElement curNode;
		FlatnessMajorPath[] flatnessMajorPaths = new FlatnessMajorPath[nodeCount];
		for (int i = 0; i < nodeCount; i++) 
		{
			curNode = flatnessMajorPathsNodes.Item(i) as XmlElement;
			// Deserialization happens before the Requires check, so a malformed element throws
			// even if it would have been skipped.
			flatnessMajorPaths[i] = serializer.Deserialize(new XmlNodeReader(curNode)) as FlatnessMajorPath;

			// Checks if the current path needs the FlatnessMajorPath.
			bool isValidPath = IsPathValid(curNode.GetAttribute("Requires"));

			if (!isValidPath)
			{
				continue;
			}

			/// Parses our all the FlatnessPiece instances.
			XmlElement currentNode;
			FlatnessPieces flatnessPieces;
			XmlNodeList flatnessPiecesNodes = curNode.SelectNodes("FlatnessPieces");
			for (int j = 0; j < flatnessPiecesNodes.Count; j++)
			{
				currentNode = flatnessPiecesNodes.Item(j) as XmlElement;

				/// Checks if the current path needs to process the PW input.
				bool isPathValid = IsPathValid(currentNode.GetAttribute("Requires"));

				if (!isPathValid)
				{
					continue;
				}

				/// Parses all the bands strings (i.e "0" of "0|1|2|3"; then applies the FlatnessMajorPath to 
				/// that.
				string bandstr = currentNode.GetAttribute("Bands");
				// Example: Bands "0|1|2|3" builds the same pieces four times, with Band set to 0,
				// 1, 2 and 3.
				string[] bands = bandstr.Split("|".ToCharArray());
				flatnessPieces = flatnessPieceSerializer.Deserialize(new XmlNodeReader(currentNode)) as FlatnessPieces;

				for (int k = 0; k < bands.Length; k++)
				{
					Int32 band = Int32.Parse(bands[k]);
					// A new FlatnessParameters is built from the path's parameters for each band
					// before Band is set on it.
					FlatnessParameters tempParam = new FlatnessParameters(flatnessMajorPaths[i].FlatnessParams);
					tempParam.Band = band;
					flatnessPieces.BuildFlatnessPieces(tempParam);
				}
			}
		}
	}

	/// <summary>
	/// Parses the specified string for all the HW option. Each possible value within the string is separated with
	/// a '+' character.
	/// 
	/// A sample string would be: 'MainboardPCI + GPSeriesBSC&3K'.
	/// </summary>
	/// <param name="sReqValues"></param>
	/// <returns></returns>
	protected bool IsPathValid(string sReqValues)
	{
		// Returns true for a null or empty requirement. Otherwise the string is split on '+' and
		// every term must hold. A term holds when some hardware name contains it as a
		// case-sensitive substring, or, with a leading '!', when no name does. Example:
		// "MainboardPCI+!GPSeries" passes when a name contains MainboardPCI and no name contains
		// GPSeries. Terms are not trimmed.
		bool result = true;

		// if there is no 'Requires' attribute, we must need it :) so we will return true.
		if (sReqValues == null || sReqValues.Length == 0)
		{
			return result;
		}

		string[] sReqs = sReqValues.Split("+".ToCharArray());
		bool[] isHwConfigValid = new bool[sReqs.Length];

		// we set everything to false; because if we do not find at least 1 item in the hardware config,
		// the item will always be false to the && operator below .
		for (int i = 0; i < sReqs.Length; i++)
		{
			isHwConfigValid[i] = false;
		}

		// parses our all the hardware and sees if it has any of the drivers
		if (m_LHWONames != null)
		{
			for (int i = 0; i < sReqs.Length; i++)
			{
				string sDriverName = sReqs[i];
				bool foundDriver = false;
				bool isDriverInverted = false;

				// checks if the specified driver should not be in the system 
				if (sReqs[i].IndexOf("!") == 0)
				{
					// TrimStart removes every leading '!', so "!!X" is treated like "!X".
					sDriverName = sDriverName.TrimStart(new char[] { '!' });
					isDriverInverted = true;
				}

				// checks if the hardware is in the system
				for (int j = 0; j < m_LHWONames.Length; j++)
				{
					if (m_LHWONames[j].Contains(sDriverName))
					{
						foundDriver = true;
						break;
					}
				}

				// sets the result
				if (foundDriver != isDriverInverted)
				{
					isHwConfigValid[i] = true;
				}
			}
		}

		// With no hardware names every term stays false, negated ones included, so any non-empty
		// requirement fails.
		for (int i = 0; i < sReqs.Length; i++)
		{
			result = result && isHwConfigValid[i];
		}

		return result;
	}

	/// <summary>
	/// Column layout of one PAA calibration row: frequency, band and DAC value at 0 to 2, the
	/// preamp-on delta at 3, and preamp-off deltas for 0 to 70 dB in 2 dB steps at 4 to 39.
	/// ElementCount (40) is the row width used to split the flat cal file into rows.
	/// </summary>
	public enum PAACalDataInformationEnum
	{
		/// <summary>
		/// The Frequency Value
		/// </summary>
		Frequency = 0,
		/// <summary>
		/// The band value
		/// </summary>
		BandValue,
		/// <summary>
		/// The DAC value
		/// </summary>
		DACValue,
		/// <summary>
		/// The PreampOn_30dB
		/// </summary>
		PreampOn_30dB,
		/// <summary>
		/// The PreampOff_0dB
		/// </summary>
		PreampOff_0dB,
		/// <summary>
		/// The PreampOff_2dB
		/// </summary>
		PreampOff_2dB,
		/// <summary>
		/// The PreampOff_4dB
		/// </summary>
		PreampOff_4dB,
		/// <summary>
		/// The PreampOff_6dB
		/// </summary>
		PreampOff_6dB,
		/// <summary>
		/// The PreampOff_8dB
		/// </summary>
		PreampOff_8dB,
		/// <summary>
		/// The PreampOff_10dB
		/// </summary>
		PreampOff_10dB,
		/// <summary>
		/// The PreampOff_12dB
		/// </summary>
		PreampOff_12dB,
		/// <summary>
		/// The PreampOff_14dB
		/// </summary>
		PreampOff_14dB,
		/// <summary>
		/// The PreampOff_16dB
		/// </summary>
		PreampOff_16dB,
		/// <summary>
		/// The PreampOff_18dB
		/// </summary>
		PreampOff_18dB,
		/// <summary>
		/// The PreampOff_20dB
		/// </summary>
		PreampOff_20dB,
		/// <summary>
		/// The PreampOff_22dB
		/// </summary>
		PreampOff_22dB,

		PreampOff_24dB,
		PreampOff_26dB,
		PreampOff_28dB,
		PreampOff_30dB,
		PreampOff_32dB,
		PreampOff_34dB,
		PreampOff_36dB,
		PreampOff_38dB,
		PreampOff_40dB,
		PreampOff_42dB,
		PreampOff_44dB,

		PreampOff_46dB,
		PreampOff_48dB,
		PreampOff_50dB,
		PreampOff_52dB,
		PreampOff_54dB,
		PreampOff_56dB,
		PreampOff_58dB,
		PreampOff_60dB,
		PreampOff_62dB,
		PreampOff_64dB,
		PreampOff_66dB,
		PreampOff_68dB,
		PreampOff_70dB,

		ElementCount
	}
}

}
