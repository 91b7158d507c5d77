/*
 * Holds the gain-compensation state for one instrument: hardware routes and attenuators, reference
 * attenuation settings, measured path deltas, temperatures and temperature-slope tables, and
 * exposes read-only views of them as properties. The constructor allocates the lookup tables and
 * dictionaries empty, while routes, attenuators, calibration files and most measured-value lists
 * stay null until assigned. Getters that depend on an optional hardware object check it for null
 * and fall back to 0 or null instead of throwing. Turning compensation off through
 * CompensationState immediately calls SetAIFReferenceState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData.CalFiles;
using HADS;
using HADS.SigAcq;
namespace HADS
{
    // This object is derived from GainCompensator
    public partial class SAGainCompensator : GainCompensator
    {
        #region constants,members, and properties
        // the next section are for IF gain from the AtoDPath object
        protected AifSignalRoute m_AuxWBAifSignalRoute;
        protected AifSignalRoute m_WBAifSignalRoute;
        protected SAAifSignalRoute m_AifSignalRoute;
        private ExternalIFOutCompensator m_ExternalIFOutCompensator;
        // the first section of m_GainData are for the RF preamp gain compensations
        protected Gain m_RFPreampGain;
        protected Gain m_UWPreampGain;
        protected Gain m_MechAttenuator;
        protected Gain m_AifVarAttenuator;
        protected FESignalRoute m_FESignalRoute;
        protected FreqRespCompensator m_freqRespComp;
        protected RFIOControl m_RFIOControl;
        protected Gain m_ElecAttenuator;
        protected EconomyPAACompensator m_PAACompensator;
        /// <summary>
        /// An ordinary mutable instance field rather than a const, despite its constant-style name,
        /// so each object carries its own copy starting at 5.
        /// </summary>
        protected uint NUM_FREQ_BANDS = 5;
        protected double m_CurrentClippingHeadroomInDB;
        protected double m_CurrentSystemGainInDB;
        /// <summary>
        /// Temperature fields in this group default to 25, so anything reading them before a
        /// measurement is stored sees 25 rather than 0.
        /// </summary>
        protected double m_CurrentSystemGainTempInC = 25;
        protected double m_CurrentSysGainAifPathGainDelta = 0;
        protected double m_CurrentDBFS;
        protected CalSignals m_CalSignals;
        protected double m_tempLowBandNominalSystGainInC = 25;
        protected double m_LowBandNominalSysGainAifPathGainDelta = 0;
        protected double m_tempLowBandPreampSystGainInC = 25;
        protected double m_LowBandPreampSysGainAifPathGainDelta = 0;
        protected double m_CurrentFlatnessLossInDB;
        protected double m_CurrentAifPathGainDelta;
        protected double m_MeasuredMechAttenACPathValueInDB;
        //RF Preselector
        protected double m_rfpMeasuredMechAttenACPathValueInDB;
        // THIS IS IN ATTEN STEP
        protected Dictionary<RFPreselectorBand, double> m_rfpCalculatedAifAttenValueInDBPerPath;
        // for auto-gaining
        protected List<double> m_clippingHeadroomInDB;
        // gain settings after a series of ACals Are sfpRunned.
        protected List<double> m_measuredElecAttenValueInDB;
        /// <summary>
        /// Like the other measured-value lists here, this starts null; of these lists, only
        /// m_clippingHeadroomInDB is allocated by the constructor, so readers must handle null
        /// until a list is assigned.
        /// </summary>
        protected List<double> m_measuredAutoGainValueInDB;
        // RF Preselector
        protected List<double> m_rfpMeasuredElecAttenValueInDB;
        // ver1.14: cached MechAtten values
        protected List<double> m_measuredMechAttenValueInDB;
        // RF Preselector
        protected List<double> m_rfpMeasuredMechAttenValueInDB;

        /// <summary>
        /// Allocated once in the constructor and kept for the object's lifetime, so the same
        /// builder is reused instead of being recreated.
        /// </summary>
        protected StringBuilder m_HashIndex;

        // ver1.47 - hash table that holds the span of the first used frequency segment for each number of used segments.
        protected Hashtable m_SystemGainOffsetHT;

        protected Gain m_Dif40AifVarAttenuator;

        protected Gain m_WBAifVarAtten;
        protected ScarletWidebandAttenuator m_ScarletWBAifVarAtten;
        protected Gain m_AuxWBAifVarAtten;

        protected Gain m_ScarletDirectVarAtten;

        protected Preselector m_Preselector;
        protected AdcDither m_AdcDither;
        /// <summary>
        /// Created empty in the constructor; lookups for a key that has not been added throw, so
        /// callers should check with ContainsKey or TryGetValue.
        /// </summary>
        protected Dictionary<SystemGainDictionaryKey, double> m_SystemGains;
        #region variable used for temp. varying alignment timing study

        /// <summary>
        /// All of these path deltas start at 0 dB until measured values are stored in them.
        /// </summary>
        protected double m_lowNoiseHighBandPathDelta;
        protected double m_lowNoisePreselBypassHighBandPathDelta;
        // measured against 20 dB mech atten
        protected double m_lowBandMechAttenBypassPathDelta;
        protected double m_highBandMechAttenBypassPathDelta;
        protected double m_lowNoiseMechAttenBypassPathDelta;
        protected double m_lowBandMechAttenBypassPreampPathDelta;
        protected double m_highBandMechAttenBypassPreampPathDelta;
        protected double m_highBandMechAttenBypassPreampPreselBypassPathDelta;
        protected double m_highBandMechAttenBypassPreselBypassPathDelta;
        #endregion variable used for temp. varying alignment timing study
        #region RF Preselector

        protected RFPreselector m_RFPreselector;
        protected double m_rfpreselLowBandEAttenSystGainInDB;
        /// <summary>
        /// Each per-band dictionary in this group is allocated empty by the constructor, so a band
        /// has no entry until a value is stored for it.
        /// </summary>
        protected Dictionary<RFPreselectorBand, double> m_RFPFilterDeltaP0;
        protected Dictionary<RFPreselectorBand, double> m_RFPDirectFilterDeltaP0;
        protected Dictionary<RFPreselectorBand, double> m_RFPFilterDeltaP1;
        protected Dictionary<RFPreselectorBand, double> m_RFPDirectFilterDeltaP1;
        protected Dictionary<RFPreselectorBand, double> m_RFPFilterDeltaEAttenP0;
        protected double m_rfpresel2ndInputOffsetInDB;
        protected double m_rfpTempLowBandNominalSystGainInC = 25;
        protected double m_rfpTempLowBandEAttenSystGainInC = 25;
        protected Hashtable m_RFPreselSystemGainTempSlopeHT;
        protected Hashtable m_RFPreselBypassRf2SystemGainTempSlopeHT;
        /// <summary>
        /// The constructor allocates only this outer dictionary; each inner Hashtable for an int
        /// key must be created before it is filled.
        /// </summary>
        protected Dictionary<int, Hashtable> m_dRFPreselSystemGainTempSlopeHT;
        #endregion RF Preselector

        protected double m_tempLowBandEAttenSystGainInC = 25;
        protected double m_tempHighBandNominalSystGainInC = 25;
        protected double m_tempHighBandPreampSystGainInC = 25;
        protected double m_tempHighBandPreselBypassSystGainInC = 25;
        protected double m_tempHighBandPreampPreselBypassSystGainInC = 25;
        protected double m_tempECalSystGainInC = 25;

        /// <summary>
        /// Unlike the 25 defaults above, this temperature and the low-noise temperatures below
        /// start at 0 until a value is stored.
        /// </summary>
        protected double m_tempLowNoiseHighBandNominalGainInC = 0;

        protected double m_tempLowBandLowNoisePreampSystGainInC = 0;
        protected double m_tempHighBandLowNoisePreampSystGainInC = 0;
        protected double m_tempHighBandLowNoisePreampPreselBypassSystGainInC = 0;

        protected double m_tempHighBandLowNoisePreselBypassSystGainInC = 0;
        /// <summary>
        /// Default reference settings: 10 dB mechanical and 12 dB IF attenuation, with the V and W
        /// band references at 0; ReferenceMechAttenValueInDB and ReferenceAifAttenValueInDB return
        /// the first two unchanged.
        /// </summary>
        protected double m_ReferenceMechAttenValueInDB = 10;
        protected double m_ReferenceAifAttenValueInDB = 12;
        protected double m_VReferenceAifAttenValueInDB = 0;
        protected double m_WReferenceAifAttenValueInDB = 0;
        protected double m_ReferenceWBAifAttenValueInDB;
        protected double m_ReferenceDif40AifAttenValueInDB = 21;
        protected double m_ExternalAttenInDB = 0;
        /// <summary>
        /// None of these measured attenuation collections is allocated by the constructor, so each
        /// is null until assigned.
        /// </summary>
        protected List<double> m_measuredAifAttenValueInDB;
        protected Dictionary<double, double> m_measuredDif40AifAttenValueInDB;
        protected List<double> m_measuredWBAifAttenValueInDB;
        protected double m_MeasuredAifStepGainValueInDB;
        protected double m_EAttenSysGainAifPathGainDelta = 0;
        protected double m_ECalSysGainAifPathGainDelta = 0;
        protected double m_HighBandNominalSysGainAifPathGainDelta = 0;
        protected double m_HighBandPreampSysGainAifPathGainDelta = 0;
        protected double m_HighBandPreampPreselBypassSysGainAifPathGainDelta = 0;
        protected double m_HighBandPreselBypassSysGainAifPathGainDelta = 0;

        protected double m_WBAIFPathGainDelta = 0;
        protected double m_systemGainOffset = 0;
        protected int m_SysGainTempSlopeTableNum = 41; // indicates which Vo vs. temp table to use for HighBand-NominalGain and ECal and LowBand-EAtten. Currently support 41 and 4200 only

        #region variables needed for member variable sg40

        protected int m_startFlatnessIndexForCurrSegment;
        protected int m_stopFlatnessIndexForCurrSegment;
        #endregion variables needed for member variable sg40

        protected Hashtable m_SystemGainTempSlopeHT;
        protected Hashtable m_SystemGainTempSlopeMixingModeHT;
        protected RFBandDictionary<double> m_tcOffsetBxNorm;
        protected RFBandDictionary<double> m_tcOffsetBxNormForULNP;//ULNP-SPEC-704-006 added protected to be used in inheriting class MXAGainCompensator progammatically
        protected Hashtable m_SystemGainTempSlopePAAHT;           // ULNP-SPEC-704-006

        protected RFBandDictionary<double> m_tcOffsetBxNormPAA;   // ULNP-SPEC-704-006

        /// <summary>
        /// The V and W band values have no initializer and start at 0, while each of the other IF
        /// variable attenuator settings below starts at 15.
        /// </summary>
        protected double m_VBandIF_VarAtten;
        protected double m_WBandIF_VarAtten;
        protected double m_NBIF_VarAtten = 15;
        protected double m_MBIF_VarAtten = 15;
        protected double m_WBIF_VarAtten = 15;
        protected double m_XWBIF_VarAtten = 15;
        protected double m_AuxWBIF_VarAtten = 15;
        protected double m_DirectIF_VarAtten = 15;
        #endregion constants,members, and properties

        #region constructors, destructor, and cloning
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SAGainCompensator()
        {
            // Logged at Information level every time an instance is built.
            PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Information, "Constructing SAGainCompensator object");
            // Only collections are allocated here; hardware objects, calibration files and the
            // measured attenuation lists are left null.
            m_clippingHeadroomInDB = new List<double>();
            m_SystemGainOffsetHT = new Hashtable();
            m_SystemGainTempSlopeHT = new Hashtable();
            m_SystemGainTempSlopePAAHT = new Hashtable();
            m_SystemGainTempSlopeMixingModeHT = new Hashtable();
            m_tcOffsetBxNorm = new RFBandDictionary<double>();
            m_tcOffsetBxNormForULNP = new RFBandDictionary<double>();
            m_tcOffsetBxNormPAA = new RFBandDictionary<double>(); // ULNP-SPEC-704-006
            m_HashIndex = new StringBuilder();
            m_SystemGains = new Dictionary<SystemGainDictionaryKey, double>();
            m_RFPFilterDeltaP0 = new Dictionary<RFPreselectorBand, double>();
            m_RFPDirectFilterDeltaP0 = new Dictionary<RFPreselectorBand, double>();
            m_RFPFilterDeltaP1 = new Dictionary<RFPreselectorBand, double>();
            m_RFPDirectFilterDeltaP1 = new Dictionary<RFPreselectorBand, double>();
            m_RFPFilterDeltaEAttenP0 = new Dictionary<RFPreselectorBand, double>();
            m_RFPreselSystemGainTempSlopeHT = new Hashtable();
            m_RFPreselBypassRf2SystemGainTempSlopeHT = new Hashtable();
            m_dRFPreselSystemGainTempSlopeHT = new Dictionary<int, Hashtable>();
            // These three dictionaries are declared near the end of the class but must exist
            // before use, so they are allocated here, empty.
            m_ExtMixAifAttenTargets = new Dictionary<int, int>();
            m_ExtMixAifMinSettings = new Dictionary<int, int>();
            m_ExtMixAifMaxSettings = new Dictionary<int, int>();
            // Called last, after every collection above has been allocated.
            InitializeListIndexOffsets();
        }

        #endregion constructors, destructor, and cloning
        #region public member methods

        #region signal generator methods
        public override double ReferenceMechAttenValueInDB
        { get { return m_ReferenceMechAttenValueInDB; } }
        /// <summary>
        /// Reports the electronic attenuator's minimum setting as the reference; with no attenuator
        /// present it reports 0, e.g. an attenuator whose MinValueInDB is 0 and a missing one give
        /// the same result.
        /// </summary>
        public override double ReferenceElecAttenValueInDB
        {
            get
            {
                double referenceElecAttenValueInDB = 0;
                if ( m_ElecAttenuator != null )
                {
                    referenceElecAttenValueInDB = m_ElecAttenuator.MinValueInDB;
                }
                return referenceElecAttenValueInDB;
            }
        }
        public override double ReferenceAifAttenValueInDB
        {
            get
            {
                return m_ReferenceAifAttenValueInDB;
            }
        }
        /// <summary>
        /// These getters only return cached fields; they compute nothing, so each value reflects
        /// whatever was last stored in its field.
        /// </summary>
        public override double CurrentSystemGainInDB
        { get { return m_CurrentSystemGainInDB; } }
        public override double CurrentFlatnessLossInDB
        { get { return m_CurrentFlatnessLossInDB; } }
        public override double CurrentClippingHeadroomInDB
        { get { return m_CurrentClippingHeadroomInDB; } }
        public override double MeasuredAifStepGainValueInDB
        { get { return m_MeasuredAifStepGainValueInDB; } }
        // Patch prior to 40dB Atten
        public override double MeasuredMechAttenACPathValueInDB
        { get { return m_MeasuredMechAttenACPathValueInDB; } }

        //RF Preselector
        public double RFPreselMeasuredMechAttenACPathValueInDB
        { get { return m_rfpMeasuredMechAttenACPathValueInDB; } }

        // External attenuator
        public override double ExternalAttenInDB
        {
            // Stored as given with no range check; defaults to 0 dB.
            get { return m_ExternalAttenInDB; }
            set { m_ExternalAttenInDB = value; }
        }
        #endregion signal generator methods
        #region dither methods and properties
        /// <summary>
        /// Falls back to 0 dB when no dither object is attached, so callers cannot tell an absent
        /// dither source from a 0 dB level.
        /// </summary>
        public override double CurrentDitherLevelFractionInDB
        {
            get
            {
                double ditherLevelInDB = 0;
                if ( m_AdcDither != null )
                {
                    ditherLevelInDB = m_AdcDither.CurrentDitherLevelFractionInDB;
                }
                return ditherLevelInDB;
            }
        }
        #endregion dither methods and properties
        #region calibration methods and properties
        /// <summary>
        /// The new state is stored before acting on it; every assignment of false calls
        /// SetAIFReferenceState again, while assigning true stores the flag and makes no further
        /// call.
        /// </summary>
        public override bool CompensationState
        {
            set
            {
                m_CompensationState = value;
                if ( !m_CompensationState )
                {
                    SetAIFReferenceState();
                }
            }
            get { return m_CompensationState; }

        }
        /// <summary>
        /// default(IFTypes) is the enum's zero value; the property below is write-only, so this
        /// field is read only from inside the class.
        /// </summary>
        protected PelraRel.Physics.IFTypes m_IFType = default( IFTypes );
        public override IFTypes IFType
        {
            set { m_IFType = value; }
        }

        /// <summary>
        /// Starts as Single until a different configuration is assigned.
        /// </summary>
        protected AIFSignalRouteConfig.DualIFConfiguration m_DualIFSetting = AIFSignalRouteConfig.DualIFConfiguration.Single;
        public override AIFSignalRouteConfig.DualIFConfiguration DualIFSetting
        {
            set { m_DualIFSetting = value; }
        }

        public double VBandReferenceAttenValueInDB
        {
            get { return m_VReferenceAifAttenValueInDB; }
        }

        public double WBandReferenceAttenValueInDB
        {
            get { return m_WReferenceAifAttenValueInDB; }
        }

        /// <summary>
        /// Always reports 0 dB; no instance state is consulted.
        /// </summary>
        public override double ReferenceDirectIfAttenValueInDB
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Taken from the auxiliary wideband route's own reference setting, or 0 dB when that route
        /// is not present.
        /// </summary>
        public override double ReferenceAuxWBAifAttenValueInDB
        {
            get
            {
                double refAttenValue = 0;
                if ( m_AuxWBAifSignalRoute != null )
                {
                    refAttenValue = m_AuxWBAifSignalRoute.ReferenceAifVarAttenInDB;
                }
                return refAttenValue;
            }
        }
        /// <summary>
        /// Always reports 0 dB, independent of m_ReferenceDif40AifAttenValueInDB.
        /// </summary>
        public override double ReferenceDif40AifAttenValueInDB
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The setter stores any int without validation, so a value outside the tables described on
        /// m_SysGainTempSlopeTableNum is accepted as is.
        /// </summary>
        public int SysGainTempSlopeTableNum
        {
            get { return m_SysGainTempSlopeTableNum; }
            set { m_SysGainTempSlopeTableNum = value; }
        }

        public double TempOfCurrentSystemGainAlignment
        { get { return m_CurrentSystemGainTempInC; } }

        #endregion calibration methods and properties
        #region rf preselector methods and properties
        protected double RFPreselLowBandElecAttenSystemGainInDB
        { get { return m_rfpreselLowBandEAttenSystGainInDB; } }
        #endregion rf preselector methods and properties



        /// <summary>
        /// Picks the generic wideband attenuator first and the Scarlet one only when the generic
        /// one is null; if both are set, the Scarlet attenuator is never returned here.
        /// </summary>
        protected Gain WBAifVarAtten
        {
            get
            {
                if ( m_WBAifVarAtten != null )
                {
                    return m_WBAifVarAtten;
                }
                else if ( m_ScarletWBAifVarAtten != null )
                {
                    return m_ScarletWBAifVarAtten;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Builds a new dictionary on every read, so adding or removing entries in the result does
        /// not change this object, though the Gain objects themselves are shared. Only attenuators
        /// that exist are added, so with none present the result is empty.
        /// </summary>
        public override Dictionary<IFTypes, Gain> IFAttenuators
        {
            get
            {
                Dictionary<IFTypes, Gain> IFAtten = new Dictionary<IFTypes, Gain>();
                if ( m_ScarletDirectVarAtten != null )
                    IFAtten.Add( IFTypes.Direct, m_ScarletDirectVarAtten );
                if ( m_AuxWBAifVarAtten != null )
                    IFAtten.Add( IFTypes.AuxWB, m_AuxWBAifVarAtten );
                if ( WBAifVarAtten != null )
                    IFAtten.Add( IFTypes.WideBand, WBAifVarAtten );
                if ( m_Dif40AifVarAttenuator != null )
                    IFAtten.Add( IFTypes.DIF40, m_Dif40AifVarAttenuator );
                if ( m_AifVarAttenuator != null )
                {
                    // The one IF variable attenuator is registered under three IF types, so
                    // NarrowBand, MidBand and Div40 lookups return the same object.
                    IFAtten.Add( IFTypes.NarrowBand, m_AifVarAttenuator );
                    IFAtten.Add( IFTypes.MidBand, m_AifVarAttenuator );

                    IFAtten.Add( IFTypes.Div40, m_AifVarAttenuator );
                }
                return IFAtten;
            }
        }
        /// <summary>
        /// Returns the wideband route or null when it is unset; unlike WBAifVarAtten there is no
        /// alternate to fall back to.
        /// </summary>
        protected AifSignalRoute WBAifSignalRoute
        {
            get
            {
                if ( m_WBAifSignalRoute != null )
                {
                    return m_WBAifSignalRoute;
                }
                else
                {
                    return null;
                }
            }
        }


        protected ExternalMixLo m_ExternalMixLo;

        // SA Horizon 
        protected BasicCalFile m_Aif255AttenMeasuredAttenuationCalFile;
        protected BasicCalFile m_Aif500AttenMeasuredAttenuationCalFile;
        protected BasicCalFile m_AifScarletWideBandAttenMeasuredAttenuationCalFile;
        protected BasicCalFile m_AifScarletWideBandAlternateAttenMeasuredAttenuationCalFile;
        protected BasicCalFile m_AifScarletDirectPathAttenMeasuredAttenuationCalFile;
        protected BasicCalFile m_Aif1GHzAttenMeasuredAttenuationCalFile;

        protected HWCapabilitiesContainer m_HwCapabilities;
        //
        //----------------USBMonitor variables------------------------
        protected Dictionary<int, int> m_ExtMixAifAttenTargets;
        protected Dictionary<int, int> m_ExtMixAifMinSettings;
        protected Dictionary<int, int> m_ExtMixAifMaxSettings;
        /// <summary>
        /// Starts at 3 and is not changed by any code in this class.
        /// </summary>
        protected int m_AifPathGainDeltaRefIndex = 3;
        //-----------------------------------
        #endregion public member methods
    }
}
