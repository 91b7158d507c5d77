using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;

namespace HADS
{


    /// <summary>
    /// Abstract base for hardware gain compensation: reports reference and measured attenuator
    /// values, path gains, temperature slopes and clipping headroom. Virtual members with a body
    /// return 0, an empty dictionary or ignore the value, so subclasses without that hardware need
    /// not override them.
    /// </summary>
    [CompensatorType(CompensatorAttributeType.CompensatorType.GainCompensator, CompensatorAttributeType.CompensatorImplementationType.HardwareCompensation)]
    public abstract class GainCompensator : Compensator
    {
        #region members

        /// <summary>
        /// Public field exposed read-only through AlignHighBand; writers set the field directly.
        /// </summary>
        public bool AlignHighBandPaths;

        /// <summary>
        /// Offset that moves dual-IF entries past every single-IF entry in a per-IF table; set by
        /// InitializeListIndexOffsets and 0 until then.
        /// </summary>
        protected int m_DualPathIndexOffset;
        /// <summary>
        /// Offset for extra numbered paths, twice the dual offset so they land past both the single
        /// and the dual ranges.
        /// </summary>
        protected int m_MultIfPathsIndexOffset;

        #endregion

        #region properties

        public bool AlignHighBand
        {
            get { return AlignHighBandPaths; }
        }

        public virtual IFTypes IFType
        {
            // The setter accepts and discards the value here; a subclass must override it for the
            // IF type to take effect.
            set { return; }
        }

        public virtual Dictionary<IFTypes, Gain> IFAttenuators
        {
            // A fresh empty dictionary on every call, so adding entries to the result changes
            // nothing held by this object.
            get { return new Dictionary<IFTypes, Gain>(); }
        }

        public virtual AIFSignalRouteConfig.DualIFConfiguration DualIFSetting
        {
            // The setter discards the value unless a subclass overrides it.
            set { return; }
        }


        public abstract double ReferenceMechAttenValueInDB { get; }

        public abstract double ReferenceElecAttenValueInDB { get; }

        public abstract double ReferenceAifAttenValueInDB { get; }

        public virtual double ReferenceDirectIfAttenValueInDB
        {
            get { return 0; }
        }

        public virtual double ReferenceAuxWBAifAttenValueInDB
        {
            get { return 0; }
        }

        public virtual double ReferenceWBAifAttenValueInDB
        {
            get { return 0; }
        }

        public virtual double ReferenceDif40AifAttenValueInDB
        {
            get { return 0; }
        }

        public abstract double CurrentSystemGainInDB { get; }

        public abstract double CurrentFlatnessLossInDB { get; }

        public abstract double CurrentClippingHeadroomInDB { get; }

        public abstract double MeasuredAifStepGainValueInDB { get; }


        public abstract double MeasuredMechAttenACPathValueInDB { get; }

        public virtual double GetMeasuredDirectIfAttenValueInDB(double attenValue)
        {
            return 0;
        }

        public abstract double GetMeasuredElecAttenValueInDB(int attenValue);

        public abstract double GetRFPreselMeasuredElecAttenValueInDB(int attenValue);

        public abstract double GetMeasuredAifAttenValueInDB(int attenValue);

        public virtual double GetMeasuredAuxWBAifAttenValueInDB(double attenValue)
        {
            return 0;
        }

        public virtual double GetMeasuredWBAifAttenValueInDB(int attenValue, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            return 0;
        }

        public virtual double GetMeasuredDif40AifAttenValueInDB(double attenValue)
        {
            return 0;
        }

        public virtual double GetTcOffsetBxNorm(MixFreqBandRouteSelectEnum band){
            return 0;
        }

        public virtual double GetTempOfCurrentSystemGainAlignment(){
            return 0;
        }

        /// <summary>
        /// Maps the requested band state to a reference mechanical attenuation in dB. LowBand adds
        /// 10 dB to the nominal reference; Nominal, HighBand and any unknown state return it
        /// unchanged. Example: a 10 dB reference gives 20 dB for LowBand and 10 dB for HighBand.
        /// </summary>
        public virtual double GetReferencePreampMechanicalAttenuation(ReferenceMechanicalAttenuationState state)
        {
            var refMechAtten = ReferenceMechAttenValueInDB;

            switch (state)
            {
                case ReferenceMechanicalAttenuationState.Nominal:
                    return refMechAtten;
                case ReferenceMechanicalAttenuationState.LowBand:
                    return refMechAtten + 10; // When coming off of a high band cal the low-band mech levels were off by 10 dB.
                // This offset compensates for that.  If fundamental changes were to be made that invalidated this 10 dB diff
                // then this code should be revisted and probably removed since we do not want to have to do a whole system align with proper high and low band refs.
                case ReferenceMechanicalAttenuationState.HighBand:
                    return refMechAtten;
                default:
                    // nominal
                    return refMechAtten;

            }
        }




        public abstract double GetMeasuredMechAttenValueInDB(int attenValue);

        public abstract double GetMeasuredAutoGainValueInDB(double gainValue);

        public abstract double GetRFPreselMeasuredMechAttenValueInDB(int attenValue);

        public abstract double ExternalAttenInDB {get;set;}

        public abstract double CurrentDitherLevelFractionInDB { get; }

        #endregion

        #region private/protected methods

        /// <summary>
        /// Initializes the data table's index offsets.
        /// This method should not be exposed outside of the CPP object.
        /// </summary>
        protected virtual void InitializeListIndexOffsets()
        {
            // Starting at int.MinValue lets any enum value, including a negative one, become the
            // maximum.
            var maxIfTypeFromEnumerable = int.MinValue;
            foreach (IFTypes ifType in System.Enum.GetValues(typeof(IFTypes)))
            {
                var enumeratedIfType = (int)ifType;
                if (maxIfTypeFromEnumerable < enumeratedIfType)
                    maxIfTypeFromEnumerable = enumeratedIfType;
            }

            // Example: if the largest IFTypes value is 5, single-IF entries use 0..5, dual entries
            // start at 6 and multi-path entries at 12. Adding an IFTypes value shifts every index,
            // so tables built with the old offsets no longer line up.
            m_DualPathIndexOffset = maxIfTypeFromEnumerable + 1;
            m_MultIfPathsIndexOffset = 2 * m_DualPathIndexOffset;
        }
        #endregion  

        #region protected and public methods

        /// <summary>
        /// Set current AIF reference state that is assigned to References Node
        /// </summary>
        public abstract void SetAIFReferenceState();

        /// <summary>
        /// Maps an IF type to its row in a per-IF table. The table is laid out as single entries,
        /// then dual entries offset by m_DualPathIndexOffset. Call InitializeListIndexOffsets first
        /// or dual entries overlap single ones.
        /// </summary>
        public virtual int GetListIndex(IFTypes ifType, bool dualDif)
        {
            var listIndex = 0;
            var offsetType = ifType;
            // The two direct IF types have no rows of their own and share the Zero20M slot.
            if (ifType == IFTypes.Zero40KDirect || ifType == IFTypes.Zero300MDirect)
            {
                offsetType = IFTypes.Zero20M;
            }

            if (dualDif)
            {
                listIndex = (int)offsetType + m_DualPathIndexOffset;
            }
            else
            {
                listIndex = (int)offsetType;
            }

            return listIndex;
        }

        /// <summary>
        /// With intPathNum 0 this is the same index as GetListIndex. Any other path number is
        /// placed after the multi-path offset. Example: offsets 6 and 12, a single-IF type of value
        /// 2 and path 1 give 2 + 12 + 1 = 15.
        /// </summary>
        public virtual int GetMultiplePathsListIndex(IFTypes ifType, bool dualDif, int intPathNum = 0)
        {
            var listIndex = GetListIndex(ifType, dualDif);

            if (intPathNum != 0)
            {
                listIndex += m_MultIfPathsIndexOffset + intPathNum;
            }

            return listIndex;
        }

        public abstract void InitializeFullSweep(SweepSegmentInfo[] segments);

        public abstract double GetTotalPathGainInDB();

        public abstract double GetTotalPathGainInDB(SweepSegmentInfo segment);

        public abstract double GetTotalPathGainInDB(
                    bool eAtten,
                    int eAttenValue,
                    FESignalRoute.PreampRouteSelectEnum preampRoute,
                    MixFreqBandRouteSelectEnum mixingBand,
                    double autoFEGain);

        public abstract double GetFEGainInDB();

        public abstract double GetIFGainInDB();
        
        public abstract double GetSystemGainInDBPerPath(
            MixFreqBandRouteSelectEnum freqBand,
            bool preselector,
            bool preamp,
            bool eAtten,
            bool lowNoisePath,
            IFTypes ifType,
            AIFSignalRouteConfig.DualIFConfiguration dualConfigSoftwarePreselectionType,
            SoftwarePreselectionType segmentType,
            ImageShiftFrequency imageShiftType);

        /// <summary>
        /// LowNoisePreamp: Used to decide whether to return the system gain for new RF/RFL preamps (when true) or old/aux/wb preamps (when false)
        /// </summary>
        /// <param name="freqBand"></param>
        /// <param name="preselector"></param>
        /// <param name="preamp"></param>
        /// <param name="eAtten"></param>
        /// <param name="lowNoisePath"></param>
        /// <param name="ifType"></param>
        /// <param name="dualConfigSoftwarePreselectionType"></param>
        /// <param name="segmentType"></param>
        /// <param name="imageShiftType"></param>
        /// <param name="lowNoisePreamp"></param>
        /// <returns></returns>
        public abstract double GetSystemGainInDBPerPath(
            MixFreqBandRouteSelectEnum freqBand,
            bool preselector,
            bool preamp,
            bool eAtten,
            bool lowNoisePath,
            IFTypes ifType,
            AIFSignalRouteConfig.DualIFConfiguration dualConfigSoftwarePreselectionType,
            SoftwarePreselectionType segmentType,
            ImageShiftFrequency imageShiftType,
            bool lowNoisePreamp
            );
        
        public abstract double GetRFPreselSystemGainInDBPerPath(
            bool preamp,
            bool eAtten,
            bool lowNoisePreamp,
            RFPreselectorBand rfpreselBand,
            IFTypes ifType,
            AIFSignalRouteConfig.DualIFConfiguration dualConfigSoftwarePreselectionType = AIFSignalRouteConfig.DualIFConfiguration.Single,
            MixFreqBandRouteSelectEnum freqBand = MixFreqBandRouteSelectEnum.RFBand0);

        /// <summary>
        /// InputPort = InputPort2_0 && LowBand, in general
        /// InputPort = InputPort1_0 && HighBand, in general
        /// </summary>
        /// <returns></returns>
        public abstract double GetNominalInputPortGainInDB();

        public abstract double GetNominalInputPortGainInDB(SignalInput signalInput);



        /// <summary>
        /// The CPP's implementation of this method will return updated result for the current physics of CenterFreqMHz's band in segments.
        /// The updated values are available in the XML, under the EnsembleCompensation TransitionCompensation node.
        /// </summary>
        public abstract double GetTemperatureOfSystemGain(FlatnessSignalRouteConfig flatnessSignalPathConfig, MixFreqBandRouteSelectEnum signalPath, bool preamp, bool preselector, bool preselectorAbsent);

        public abstract double GetRFPreselTemperatureOfSystemGain(bool eAtten);

        public abstract double GetSystemGainTemperatureSlope(string hashIndex);

        public abstract double GetSystemGainTemperatureSlopePAA(string hashIndex);

        public abstract double GetSystemGainTemperatureMixingModeSlope(int hashIndex);

        public abstract double GetRFPreselSystemGainTemperatureSlope(string hashIndex, RFPreselectorBand rfpreselBand);

        public abstract double GetRFPreselBypassRf2SystemGainTemperatureSlope(string hashIndex);

        public abstract void SetupSweep(SweepSegmentInfo segment);

        public abstract int GetAifStepGainState();

        public abstract double GetCurrentAifRefPathGainDelta();


        public abstract double GetDitherLevelFractionInDB(ADCDitherMode dither);

        /// <summary>
        /// Use this method to get total path gain in db for the RFPresel board in Bypass2 mode
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        public abstract double GetRFPreselTotalPathGainInDB(SweepSegmentInfo segment);

        /// <summary>
        /// Use this method to get total path gain in db for the RFPresel board in Bypass2 mode
        /// </summary>
        /// <param name="eAtten"></param>
        /// <param name="eAttenValue"></param>
        /// <param name="preampRoute"></param>
        /// <param name="mixingBand"></param>
        /// <returns></returns>
        public abstract double GetRFPreselTotalPathGainInDB(
                bool eAtten,
                int eAttenValue,
                FESignalRoute.PreampRouteSelectEnum preampRoute,
                MixFreqBandRouteSelectEnum mixingBand,
                SweepSegmentInfo currentSegment);


        /// <summary>
        /// LimitEAtten(int eAtten)
        /// If the atten value exceeds max 30 dB or else uses 30 dB value
        /// </summary>
        /// <param name="eAtten"></param>
        /// <returns></returns>
        public abstract int LimitEAtten(int eAtten);

        /// <summary>
        /// LimitMechAtten(int mAtten)
        /// If the atten value exceeds max 110 dB or else uses 110 dB value
        /// </summary>
        /// <param name="mAtten"></param>
        /// <returns></returns>
        public abstract int LimitMAtten(int mAtten);

        /// <summary>
        /// ComputeAifAttenForAllSegments
        /// This logic has been broken out to serve two purposes: 
        /// 1-to allow the hardware to optimize the gain values selections and also 
        /// 2-to preview these static attenuation values in the UI
        /// </summary>
        /// <param name="segments"></param>
        /// <param name="preselector"></param>
        /// <param name="eAtten"></param>
        /// <param name="eAttenValue"></param>
        /// <param name="lowBandSwitchOff"></param>
        /// <param name="dualConfig"></param>
        /// <param name="lowNoisePreampEnabled"></param>
        public abstract void ComputeAifAttenForAllSegments(IList<SweepSegmentInfo> segments,
                                                            bool preselector,
                                                            bool eAtten,
                                                            int eAttenValue,
                                                            bool lowBandSwitchOff,
                                                            AIFSignalRouteConfig.DualIFConfiguration dualConfig,
                                                            bool lowNoisePreampEnabled);

        public abstract void PreviewAifAttenForAllSegments(IList<SweepSegmentInfo> segments,
                                                            bool preselector,
                                                            bool eAtten,
                                                            int eAttenValue,
                                                            bool lowNoisePath,
                                                            IFTypes ifType,
                                                            bool useRfPreselector,
                                                            AIFSignalRouteConfig.DualIFConfiguration dualConfig,
                                                            bool lowNoisePreampEnabled);

        public abstract Dictionary<RFPreselectorBand, double> GetRFPreselCalculatedAifAttenForAllSegments();

        public abstract double GetClippingHeadroomPerPathInDB(MixFreqBandRouteSelectEnum arg);

        #endregion

        /// <summary>
        /// Selects which band offset GetReferencePreampMechanicalAttenuation applies to the nominal
        /// reference.
        /// </summary>
        public enum ReferenceMechanicalAttenuationState
        {
            Nominal,
            LowBand,
            HighBand
        };
    }
}
