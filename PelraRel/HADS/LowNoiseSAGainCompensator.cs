/*
 * Extends the SA gain compensator with system gains for the low-noise preamp routes: the low band,
 * the direct conversion band, the high band with and without preselector bypass, and the
 * RF-preselected low band. Bind hooks eight cal files so that their row-change events fill the
 * shared m_SystemGains table, keyed by RF path, IF type, a flag and an optional image shift.
 * Narrow-IF rows also record the AIF path gain delta in force when they arrive. SetupSystemGain
 * then reads the front-end route, the mix band and the preselector state, and stores the matching
 * gain, reference temperature and delta in the m_Current fields. The public overrides answer the
 * same questions for callers that pass explicit path flags, and most of them hand any
 * non-low-noise case to the base class.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Adds the low-noise rows to the shared gain table and overrides route selection, preamp gain,
    /// temperature and per-path gain queries. Row changes raised before Bind subscribes are not
    /// seen by the handlers here, so those gains stay absent until their rows change again.
    /// </summary>
    public class LowNoiseSAGainCompensator : SAGainCompensator
    {
        // Row indices of the low-noise preamp system gain cal files (row 0 carries no gain). No
        // table layout exists in the tree, so the rows are numbered from 1 in the order the row
        // handlers below take them.
        /// <summary>Rows of the LowNoisePreampPathSystemGain cal file.</summary>
        protected enum LowNoisePreampPathSystemGainDataEnum
        {
            /// <summary>
            /// Rows 1 to 8 alternate between the low-noise route and the low-noise-plus-front-end
            /// route for each IF type. The handler stores the CoarseScan rows under IFCoarse, with
            /// the key's third argument set to true.
            /// </summary>
            LowBandLowNoisePreamp_IFNarrow = 1,
            LowBandLowNoiseAndFrontEndPreamp_IFNarrow = 2,
            LowBandLowNoisePreamp_IFFull = 3,
            LowBandLowNoiseAndFrontEndPreamp_IFFull = 4,
            LowBandLowNoisePreamp_IFCoarse = 5,
            LowBandLowNoiseAndFrontEndPreamp_IFCoarse = 6,
            LowBandLowNoisePreamp_IFCoarseScan = 7,
            LowBandLowNoiseAndFrontEndPreamp_IFCoarseScan = 8,
            HighBandLowNoisePreamp_IFNarrow = 9,
            HighBandLowNoiseAndFrontEndPreamp_IFNarrow = 10,
            HighBandLowNoisePreamp_IFFull = 11,
            HighBandLowNoiseAndFrontEndPreamp_IFFull = 12,
            HighBandLowNoisePreamp_IFCoarse = 13,
            HighBandLowNoiseAndFrontEndPreamp_IFCoarse = 14,
            HighBandLowNoisePreamp_IFCoarseScan = 15,
            HighBandLowNoiseAndFrontEndPreamp_IFCoarseScan = 16,
            /// <summary>
            /// The high-band max-gain rows have no low-noise-plus-front-end partner, so they run
            /// four in a row, from 17 to 20.
            /// </summary>
            HighBandMaxGainPreamp_IFNarrow = 17,
            HighBandMaxGainPreamp_IFFull = 18,
            HighBandMaxGainPreamp_IFCoarse = 19,
            HighBandMaxGainPreamp_IFCoarseScan = 20,
            /// <summary>
            /// The video rows 21 to 24 come after the max-gain rows instead of sitting with their
            /// band, so a new row must go after 24 to leave every existing index unchanged.
            /// </summary>
            LowBandLowNoisePreamp_IFVideo = 21,
            LowBandLowNoiseAndFrontEndPreamp_IFVideo = 22,
            HighBandLowNoisePreamp_IFVideo = 23,
            HighBandLowNoiseAndFrontEndPreamp_IFVideo = 24
        }

        /// <summary>Rows of the LowNoisePreampMultWBPathsSystemGain cal file.</summary>
        protected enum LowNoisePreampMultWBPathsSystemGainDataEnum
        {
            /// <summary>
            /// The 1XGC, 2XGC and 3XGC rows are stored under IFCoarse with
            /// ImageShiftFrequency.CGCWidth, TwiceCGCWidth and ThreeTimesCGCWidth, with the key's
            /// third argument false.
            /// </summary>
            LowBandLowNoisePreamp_IFCoarse_1XGC = 1,
            LowBandLowNoiseAndFrontEndPreamp_IFCoarse_1XGC = 2,
            LowBandLowNoisePreamp_IFCoarse_2XGC = 3,
            LowBandLowNoiseAndFrontEndPreamp_IFCoarse_2XGC = 4,
            LowBandLowNoisePreamp_IFCoarse_3XGC = 5,
            LowBandLowNoiseAndFrontEndPreamp_IFCoarse_3XGC = 6,
            HighBandLowNoisePreamp_IFCoarse_1XGC = 7,
            HighBandLowNoiseAndFrontEndPreamp_IFCoarse_1XGC = 8,
            HighBandLowNoisePreamp_IFCoarse_2XGC = 9,
            HighBandLowNoiseAndFrontEndPreamp_IFCoarse_2XGC = 10,
            HighBandLowNoisePreamp_IFCoarse_3XGC = 11,
            HighBandLowNoiseAndFrontEndPreamp_IFCoarse_3XGC = 12
        }

        /// <summary>Rows of the LowNoisePreampMultDualWBPathsSystemGain cal file.</summary>
        protected enum LowNoisePreampMultDualWBPathsSystemGainDataEnum
        {
            /// <summary>
            /// Same row layout as the single set above, but the handler writes its keys with true
            /// as the third argument. Both files can therefore hold values for the same path and
            /// image shift side by side.
            /// </summary>
            LowBandLowNoisePreamp_IFCoarse_1XGC = 1,
            LowBandLowNoiseAndFrontEndPreamp_IFCoarse_1XGC = 2,
            LowBandLowNoisePreamp_IFCoarse_2XGC = 3,
            LowBandLowNoiseAndFrontEndPreamp_IFCoarse_2XGC = 4,
            LowBandLowNoisePreamp_IFCoarse_3XGC = 5,
            LowBandLowNoiseAndFrontEndPreamp_IFCoarse_3XGC = 6,
            HighBandLowNoisePreamp_IFCoarse_1XGC = 7,
            HighBandLowNoiseAndFrontEndPreamp_IFCoarse_1XGC = 8,
            HighBandLowNoisePreamp_IFCoarse_2XGC = 9,
            HighBandLowNoiseAndFrontEndPreamp_IFCoarse_2XGC = 10,
            HighBandLowNoisePreamp_IFCoarse_3XGC = 11,
            HighBandLowNoiseAndFrontEndPreamp_IFCoarse_3XGC = 12
        }

        /// <summary>Rows of the LowNoisePreampPreselBypassSystemGain cal file.</summary>
        protected enum LowNoisePreampPreselBypassPathSystemGainDataEnum
        {
            /// <summary>
            /// Covers only high-band bypass paths, in the same order as the high-band part of
            /// LowNoisePreampPathSystemGain. The two video rows come last, at 13 and 14.
            /// </summary>
            HighBandLowNoisePreampPreselBypass_IFNarrow = 1,
            HighBandLowNoiseAndFrontEndPreampPreselBypass_IFNarrow = 2,
            HighBandLowNoisePreampPreselBypass_IFFull = 3,
            HighBandLowNoiseAndFrontEndPreampPreselBypass_IFFull = 4,
            HighBandLowNoisePreampPreselBypass_IFCoarse = 5,
            HighBandLowNoiseAndFrontEndPreampPreselBypass_IFCoarse = 6,
            HighBandLowNoisePreampPreselBypass_IFCoarseScan = 7,
            HighBandLowNoiseAndFrontEndPreampPreselBypass_IFCoarseScan = 8,
            HighBandMaxGainPreampPreselBypass_IFNarrow = 9,
            HighBandMaxGainPreampPreselBypass_IFFull = 10,
            HighBandMaxGainPreampPreselBypass_IFCoarse = 11,
            HighBandMaxGainPreampPreselBypass_IFCoarseScan = 12,
            HighBandLowNoisePreampPreselBypass_IFVideo = 13,
            HighBandLowNoiseAndFrontEndPreampPreselBypass_IFVideo = 14
        }

        /// <summary>Rows of the LowNoisePreampPreselBypassMultWBPathsSystemGain cal file.</summary>
        protected enum LowNoisePreampPreselBypassMultWBPathsSystemGainDataEnum
        {
            /// <summary>
            /// Only the 1X and 2X image shifts have bypass rows here; the handler has no 3X case.
            /// </summary>
            HighBandLowNoisePreampPreselBypass_IFCoarse_1XGC = 1,
            HighBandLowNoiseAndFrontEndPreampPreselBypass_IFCoarse_1XGC = 2,
            HighBandLowNoisePreampPreselBypass_IFCoarse_2XGC = 3,
            HighBandLowNoiseAndFrontEndPreampPreselBypass_IFCoarse_2XGC = 4
        }

        /// <summary>Rows of the LowNoisePreampPreselBypassMultDualWBPathsSystemGain cal file.</summary>
        protected enum LowNoisePreampPreselBypassMultDualWBPathsSystemGainDataEnum
        {
            /// <summary>
            /// Stored with true as the key's third argument, which keeps these values apart from
            /// the single set above.
            /// </summary>
            HighBandLowNoisePreampPreselBypass_IFCoarse_1XGC = 1,
            HighBandLowNoiseAndFrontEndPreampPreselBypass_IFCoarse_1XGC = 2,
            HighBandLowNoisePreampPreselBypass_IFCoarse_2XGC = 3,
            HighBandLowNoiseAndFrontEndPreampPreselBypass_IFCoarse_2XGC = 4
        }

        /// <summary>Rows of the RFPreselLowBandLowNoisePreampSystemGain cal file.</summary>
        protected enum RFPreselLowBandLowNoisePreampPathSystemGainDataEnum
        {
            /// <summary>
            /// Only the plain low-noise route appears here, with no coarse-scan row. The handler
            /// writes the same keys as the matching low-band rows of LowNoisePreampPathSystemGain,
            /// so whichever file raises its change last holds the value.
            /// </summary>
            LowBandLowNoisePreamp_IFNarrow = 1,
            LowBandLowNoisePreamp_IFFull = 2,
            LowBandLowNoisePreamp_IFCoarse = 3,
            LowBandLowNoisePreamp_IFVideo = 4
        }

        /// <summary>Rows of the RFPreselLowBandLowNoisePreampMultWBPathsSystemGain cal file.</summary>
        protected enum RFPreselLowBandLowNoisePreampMultWBPathsSystemGainDataEnum
        {
            /// <summary>
            /// Writes the same keys as rows 1 and 3 of LowNoisePreampMultWBPathsSystemGain, so the
            /// later of the two updates sets the stored gain.
            /// </summary>
            LowBandLowNoisePreamp_IFCoarse_1XGC = 1,
            LowBandLowNoisePreamp_IFCoarse_2XGC = 2
        }

        /// <summary>
        /// Copied from m_CurrentAifPathGainDelta when the low-band narrow-IF row of either
        /// low-noise route arrives, from either low-band file. SetupSystemGain uses it for both
        /// low-noise routes in RFBand0 and in the direct conversion band.
        /// </summary>
        protected double m_LowBandLowNoisePreampSysGainAifPathGainDelta;
        /// <summary>
        /// Captured by the high-band narrow-IF rows 9 and 10. SetupSystemGain uses it for every
        /// high-band route when the preselector is in the signal path.
        /// </summary>
        protected double m_HighBandLowNoisePreampSysGainAifPathGainDelta;
        /// <summary>
        /// Captured only by the bypass file's low-noise narrow-IF row, separately from the
        /// front-end bypass delta below.
        /// </summary>
        protected double m_HighBandLowNoisePreampPreselBypassSysGainAifPathGainDelta;
        /// <summary>
        /// Captured by the bypass file's low-noise-plus-front-end narrow-IF row. SetupSystemGain
        /// uses it for that route and for the max-gain bypass route.
        /// </summary>
        protected double m_HighBandLowNoiseAndFrontEndPreampPreselBypassSysGainAifPathGainDelta;
        /// <summary>
        /// Supplies the route gains that GetPreampGain adds up. Bind sets it; the as cast leaves it
        /// null when the hardware manager returns something other than a LowNoiseInputSwitch.
        /// </summary>
        private LowNoiseInputSwitch m_lowNoiseInputSwitch;

        public LowNoiseSAGainCompensator() { }

        /// <summary>
        /// Runs the base binding, then subscribes one row handler per cal file. A file the factory
        /// does not return as a BasicCalFile is skipped, so its gains never enter m_SystemGains and
        /// the lookups return 0.0 for those paths.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            // One local is reused for all eight files; each null check guards only the
            // subscription directly below it, so one missing file does not stop the others from
            // being hooked.
            var CompensationRefTemp = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("LowNoisePreampPathSystemGain") as BasicCalFile;
            if (CompensationRefTemp != null)
            {
                // This class adds handlers and never removes them. Each handler writes by
                // assignment, so running a handler again for the same row replaces the stored
                // value rather than adding to it.
                CompensationRefTemp.ItemChanged += LowNoisePreampPathSystemGainRowChanged;
            }

            CompensationRefTemp = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("LowNoisePreampMultWBPathsSystemGain") as BasicCalFile;
            if (CompensationRefTemp != null)
            {
                CompensationRefTemp.ItemChanged += LowNoisePreampMultWBPathsSystemGainRowChanged;
            }

            CompensationRefTemp = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("LowNoisePreampMultDualWBPathsSystemGain") as BasicCalFile;
            if (CompensationRefTemp != null)
            {
                CompensationRefTemp.ItemChanged += LowNoisePreampMultDualWBPathsSystemGainRowChanged;
            }

            CompensationRefTemp = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("LowNoisePreampPreselBypassSystemGain") as BasicCalFile;
            if (CompensationRefTemp != null)
            {
                CompensationRefTemp.ItemChanged += LowNoisePreampPreselBypassPathSystemGainRowChanged;
            }

            CompensationRefTemp = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("LowNoisePreampPreselBypassMultWBPathsSystemGain") as BasicCalFile;
            if (CompensationRefTemp != null)
            {
                CompensationRefTemp.ItemChanged += LowNoisePreampPreselBypassMultWBPathsSystemGainRowChanged;
            }

            CompensationRefTemp = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("LowNoisePreampPreselBypassMultDualWBPathsSystemGain") as BasicCalFile;
            if (CompensationRefTemp != null)
            {
                CompensationRefTemp.ItemChanged += LowNoisePreampPreselBypassMultDualWBPathsSystemGainRowChanged;
            }

            // This RF-preselector file writes low-band keys that the first file also writes, so
            // the two files share those entries.
            CompensationRefTemp = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselLowBandLowNoisePreampSystemGain") as BasicCalFile;
            if (CompensationRefTemp != null)
            {
                CompensationRefTemp.ItemChanged += RFPreselLowBandLowNoisePreampPathSystemGainRowChanged;
            }

            CompensationRefTemp = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselLowBandLowNoisePreampMultWBPathsSystemGain") as BasicCalFile;
            if (CompensationRefTemp != null)
            {
                CompensationRefTemp.ItemChanged += RFPreselLowBandLowNoisePreampMultWBPathsSystemGainRowChanged;
            }

            // Fetched after the cal hooks; GetPreampGain dereferences it with no null check, so
            // Bind must find this switch before preamp gains are asked for.
            m_lowNoiseInputSwitch = hwMgr.GetHardware("LowNoiseInputSwitch") as LowNoiseInputSwitch;
        }

        /// <summary>
        /// Runs the base Init, then sets the three reference temperatures this class reports to
        /// 25.0 and zeroes the four captured deltas. Nothing else in this class writes those
        /// temperatures, so the Temp properties below return 25.0 after Init. A delta stays 0.0
        /// until its narrow-IF row changes again.
        /// </summary>
        public override void Init()
        {
            base.Init();

            m_tempLowBandLowNoisePreampSystGainInC = 25.0;
            m_tempHighBandLowNoisePreampSystGainInC = 25.0;
            m_tempHighBandLowNoisePreampPreselBypassSystGainInC = 25.0;

            m_LowBandLowNoisePreampSysGainAifPathGainDelta = 0.0;
            m_HighBandLowNoisePreampSysGainAifPathGainDelta = 0.0;
            m_HighBandLowNoisePreampPreselBypassSysGainAifPathGainDelta = 0.0;
            m_HighBandLowNoiseAndFrontEndPreampPreselBypassSysGainAifPathGainDelta = 0.0;
        }

        /// <summary>
        /// Reported by SetupSystemGain for both low-noise routes in RFBand0. The direct conversion
        /// band reports 0.0 instead of this value.
        /// </summary>
        protected double TempLowBandLowNoiseSystGainInC
        {
            get { return m_tempLowBandLowNoisePreampSystGainInC; }
        }

        /// <summary>
        /// Shared by all three high-band preselected routes in SetupSystemGain, and returned by
        /// GetTemperatureOfSystemGain for a preselected or absent preselector.
        /// </summary>
        protected double TempHighBandLowNoiseSystGainInC
        {
            get { return m_tempHighBandLowNoisePreampSystGainInC; }
        }

        /// <summary>
        /// Used for every high-band bypass route, whichever delta that route takes.
        /// </summary>
        protected double TempHighBandLowNoisePreselBypassSystGainInC
        {
            get { return m_tempHighBandLowNoisePreampPreselBypassSystGainInC; }
        }

        /// <summary>
        /// Stores one bypass-path gain per row. An index of 0 or below returns at once, and an
        /// index past 14 matches no case and changes nothing. Only the two narrow-IF rows also
        /// capture the current AIF path gain delta, each into its own field.
        /// </summary>
        protected void LowNoisePreampPreselBypassPathSystemGainRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int rowIndx = e.Index;
            double rowData = e.Value;

            // Row 0 carries no gain, so this guard ignores it along with any negative index before
            // the switch runs.
            if (rowIndx <= 0) return;

            switch (rowIndx)
            {
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandLowNoisePreampPreselBypass_IFNarrow:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreampPreselBypass, IFTypes.IFNarrow)] = rowData;
                    // The snapshot is taken at the moment the row changes, so the stored delta
                    // belongs to whatever AIF path gain was in force when this gain was loaded. A
                    // later change to m_CurrentAifPathGainDelta does not reach it until this row
                    // changes again.
                    m_HighBandLowNoisePreampPreselBypassSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreampPreselBypass_IFNarrow:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreampPreselBypass, IFTypes.IFNarrow)] = rowData;
                    // Kept apart from the low-noise bypass delta, because the front-end bypass
                    // route and the max-gain bypass route both read this field.
                    m_HighBandLowNoiseAndFrontEndPreampPreselBypassSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandLowNoisePreampPreselBypass_IFFull:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreampPreselBypass, IFTypes.IFFull)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreampPreselBypass_IFFull:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreampPreselBypass, IFTypes.IFFull)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandLowNoisePreampPreselBypass_IFCoarse:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreampPreselBypass, IFTypes.IFCoarse)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreampPreselBypass_IFCoarse:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreampPreselBypass, IFTypes.IFCoarse)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandLowNoisePreampPreselBypass_IFCoarseScan:

                    // The coarse-scan gain shares IFCoarse with the plain coarse row and differs
                    // from it only by the key's third argument.
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreampPreselBypass, IFTypes.IFCoarse, true)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreampPreselBypass_IFCoarseScan:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreampPreselBypass, IFTypes.IFCoarse, true)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandMaxGainPreampPreselBypass_IFNarrow:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandMaxGainPreampPreselBypass, IFTypes.IFNarrow)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandMaxGainPreampPreselBypass_IFFull:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandMaxGainPreampPreselBypass, IFTypes.IFFull)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandMaxGainPreampPreselBypass_IFCoarse:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandMaxGainPreampPreselBypass, IFTypes.IFCoarse)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandMaxGainPreampPreselBypass_IFCoarseScan:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandMaxGainPreampPreselBypass, IFTypes.IFCoarse, true)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandLowNoisePreampPreselBypass_IFVideo:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreampPreselBypass, IFTypes.IFVideo)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassPathSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreampPreselBypass_IFVideo:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreampPreselBypass, IFTypes.IFVideo)] = rowData;
                    break;
            }
        }

        /// <summary>
        /// Rows 1 to 4 become IFCoarse keys with false as the third argument and the image shift
        /// named in the row. These rows capture no delta.
        /// </summary>
        protected void LowNoisePreampPreselBypassMultWBPathsSystemGainRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int rowIndx = e.Index;
            double rowData = e.Value;

            if (rowIndx <= 0) return;

            switch (rowIndx)
            {
                case (int)LowNoisePreampPreselBypassMultWBPathsSystemGainDataEnum.HighBandLowNoisePreampPreselBypass_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreampPreselBypass, IFTypes.IFCoarse, false, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassMultWBPathsSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreampPreselBypass_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreampPreselBypass, IFTypes.IFCoarse, false, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassMultWBPathsSystemGainDataEnum.HighBandLowNoisePreampPreselBypass_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreampPreselBypass, IFTypes.IFCoarse, false, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassMultWBPathsSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreampPreselBypass_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreampPreselBypass, IFTypes.IFCoarse, false, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
            }
        }

        /// <summary>
        /// Same mapping as the handler above, except that every key carries true as its third
        /// argument, so dual values never overwrite single ones.
        /// </summary>
        protected void LowNoisePreampPreselBypassMultDualWBPathsSystemGainRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int rowIndx = e.Index;
            double rowData = e.Value;

            if (rowIndx <= 0) return;

            switch (rowIndx)
            {
                case (int)LowNoisePreampPreselBypassMultDualWBPathsSystemGainDataEnum.HighBandLowNoisePreampPreselBypass_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreampPreselBypass, IFTypes.IFCoarse, true, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassMultDualWBPathsSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreampPreselBypass_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreampPreselBypass, IFTypes.IFCoarse, true, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassMultDualWBPathsSystemGainDataEnum.HighBandLowNoisePreampPreselBypass_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreampPreselBypass, IFTypes.IFCoarse, true, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampPreselBypassMultDualWBPathsSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreampPreselBypass_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreampPreselBypass, IFTypes.IFCoarse, true, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
            }
        }

        /// <summary>
        /// Fills the low-band, high-band and high-band max-gain gains for every IF type from rows 1
        /// to 24. Rows 1 and 2 both write the low-band delta and rows 9 and 10 both write the
        /// high-band delta, so the later row of each pair sets the value.
        /// </summary>
        protected void LowNoisePreampPathSystemGainRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int rowIndx = e.Index;
            double rowData = e.Value;

            if (rowIndx <= 0) return;

            switch (rowIndx)
            {
                case (int)LowNoisePreampPathSystemGainDataEnum.LowBandLowNoisePreamp_IFNarrow:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFNarrow)] = rowData;
                    // For example, if row 1 arrives while m_CurrentAifPathGainDelta is 0.4 and row
                    // 2 arrives after it has become 0.6, both low-band routes later use 0.6.
                    m_LowBandLowNoisePreampSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.LowBandLowNoiseAndFrontEndPreamp_IFNarrow:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoiseAndFrontEndPreamp, IFTypes.IFNarrow)] = rowData;
                    m_LowBandLowNoisePreampSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.LowBandLowNoisePreamp_IFFull:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFFull)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.LowBandLowNoiseAndFrontEndPreamp_IFFull:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoiseAndFrontEndPreamp, IFTypes.IFFull)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.LowBandLowNoisePreamp_IFCoarse:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFCoarse)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.LowBandLowNoiseAndFrontEndPreamp_IFCoarse:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.LowBandLowNoisePreamp_IFCoarseScan:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFCoarse, true)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.LowBandLowNoiseAndFrontEndPreamp_IFCoarseScan:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, true)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandLowNoisePreamp_IFNarrow:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreamp, IFTypes.IFNarrow)] = rowData;
                    // Rows 9 and 10 play the same role for the high band that rows 1 and 2 play
                    // for the low band.
                    m_HighBandLowNoisePreampSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreamp_IFNarrow:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreamp, IFTypes.IFNarrow)] = rowData;
                    m_HighBandLowNoisePreampSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandLowNoisePreamp_IFFull:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreamp, IFTypes.IFFull)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreamp_IFFull:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreamp, IFTypes.IFFull)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandLowNoisePreamp_IFCoarse:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreamp, IFTypes.IFCoarse)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreamp_IFCoarse:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandLowNoisePreamp_IFCoarseScan:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreamp, IFTypes.IFCoarse, true)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreamp_IFCoarseScan:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, true)] = rowData;
                    break;
                // The max-gain rows capture no delta. SetupSystemGain pairs their gains with the
                // high-band delta captured by rows 9 and 10.
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandMaxGainPreamp_IFNarrow:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandMaxGainPreamp, IFTypes.IFNarrow)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandMaxGainPreamp_IFFull:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandMaxGainPreamp, IFTypes.IFFull)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandMaxGainPreamp_IFCoarse:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandMaxGainPreamp, IFTypes.IFCoarse)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandMaxGainPreamp_IFCoarseScan:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandMaxGainPreamp, IFTypes.IFCoarse, true)] = rowData;
                    break;
                // Video rows store gains only; their delta comes from the narrow-IF rows of the
                // same band.
                case (int)LowNoisePreampPathSystemGainDataEnum.LowBandLowNoisePreamp_IFVideo:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFVideo)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.LowBandLowNoiseAndFrontEndPreamp_IFVideo:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoiseAndFrontEndPreamp, IFTypes.IFVideo)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandLowNoisePreamp_IFVideo:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreamp, IFTypes.IFVideo)] = rowData;
                    break;
                case (int)LowNoisePreampPathSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreamp_IFVideo:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreamp, IFTypes.IFVideo)] = rowData;
                    break;
            }
        }

        /// <summary>
        /// Twelve single-set image-shift rows for both bands. Each becomes an IFCoarse key with
        /// false as the third argument, and none of them captures a delta.
        /// </summary>
        protected void LowNoisePreampMultWBPathsSystemGainRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int rowIndx = e.Index;
            double rowData = e.Value;

            if (rowIndx <= 0) return;

            switch (rowIndx)
            {
                case (int)LowNoisePreampMultWBPathsSystemGainDataEnum.LowBandLowNoisePreamp_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultWBPathsSystemGainDataEnum.LowBandLowNoiseAndFrontEndPreamp_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultWBPathsSystemGainDataEnum.LowBandLowNoisePreamp_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultWBPathsSystemGainDataEnum.LowBandLowNoiseAndFrontEndPreamp_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultWBPathsSystemGainDataEnum.LowBandLowNoisePreamp_IFCoarse_3XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.ThreeTimesCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultWBPathsSystemGainDataEnum.LowBandLowNoiseAndFrontEndPreamp_IFCoarse_3XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.ThreeTimesCGCWidth)] = rowData;
                    break;
                        
                case (int)LowNoisePreampMultWBPathsSystemGainDataEnum.HighBandLowNoisePreamp_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultWBPathsSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreamp_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultWBPathsSystemGainDataEnum.HighBandLowNoisePreamp_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultWBPathsSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreamp_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultWBPathsSystemGainDataEnum.HighBandLowNoisePreamp_IFCoarse_3XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.ThreeTimesCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultWBPathsSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreamp_IFCoarse_3XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.ThreeTimesCGCWidth)] = rowData;
                    break;
            }
        }

        /// <summary>
        /// Mirrors the single-set handler above, but with true as the key's third argument for all
        /// twelve rows.
        /// </summary>
        protected void LowNoisePreampMultDualWBPathsSystemGainRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int rowIndx = e.Index;
            double rowData = e.Value;

            if (rowIndx <= 0) return;

            switch (rowIndx)
            {
                case (int)LowNoisePreampMultDualWBPathsSystemGainDataEnum.LowBandLowNoisePreamp_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFCoarse, true, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultDualWBPathsSystemGainDataEnum.LowBandLowNoiseAndFrontEndPreamp_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, true, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultDualWBPathsSystemGainDataEnum.LowBandLowNoisePreamp_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFCoarse, true, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultDualWBPathsSystemGainDataEnum.LowBandLowNoiseAndFrontEndPreamp_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, true, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultDualWBPathsSystemGainDataEnum.LowBandLowNoisePreamp_IFCoarse_3XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFCoarse, true, ImageShiftFrequency.ThreeTimesCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultDualWBPathsSystemGainDataEnum.LowBandLowNoiseAndFrontEndPreamp_IFCoarse_3XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, true, ImageShiftFrequency.ThreeTimesCGCWidth)] = rowData;
                    break;

                case (int)LowNoisePreampMultDualWBPathsSystemGainDataEnum.HighBandLowNoisePreamp_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreamp, IFTypes.IFCoarse, true, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultDualWBPathsSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreamp_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, true, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultDualWBPathsSystemGainDataEnum.HighBandLowNoisePreamp_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreamp, IFTypes.IFCoarse, true, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultDualWBPathsSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreamp_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, true, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultDualWBPathsSystemGainDataEnum.HighBandLowNoisePreamp_IFCoarse_3XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreamp, IFTypes.IFCoarse, true, ImageShiftFrequency.ThreeTimesCGCWidth)] = rowData;
                    break;
                case (int)LowNoisePreampMultDualWBPathsSystemGainDataEnum.HighBandLowNoiseAndFrontEndPreamp_IFCoarse_3XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreamp, IFTypes.IFCoarse, true, ImageShiftFrequency.ThreeTimesCGCWidth)] = rowData;
                    break;
            }
        }

        /// <summary>
        /// Writes LowBandLowNoisePreamp keys that the first file also fills. Row 1 also overwrites
        /// the low-band delta, so the delta comes from whichever low-band narrow-IF row changed
        /// last in either file.
        /// </summary>
        protected void RFPreselLowBandLowNoisePreampPathSystemGainRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int rowIndx = e.Index;
            double rowData = e.Value;

            if (rowIndx <= 0) return;

            switch (rowIndx)
            {
                case (int)RFPreselLowBandLowNoisePreampPathSystemGainDataEnum.LowBandLowNoisePreamp_IFNarrow:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFNarrow)] = rowData;
                    // This is the only delta capture in the RF-preselector files; the
                    // low-noise-plus-front-end low-band route shares this field.
                    m_LowBandLowNoisePreampSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;
                case (int)RFPreselLowBandLowNoisePreampPathSystemGainDataEnum.LowBandLowNoisePreamp_IFFull:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFFull)] = rowData;
                    break;
                case (int)RFPreselLowBandLowNoisePreampPathSystemGainDataEnum.LowBandLowNoisePreamp_IFCoarse:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFCoarse)] = rowData;
                    break;
                case (int)RFPreselLowBandLowNoisePreampPathSystemGainDataEnum.LowBandLowNoisePreamp_IFVideo:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFVideo)] = rowData;
                    break;

            }
        }

        /// <summary>
        /// Two image-shift rows for the RF-preselected low band, written to the same keys as the
        /// plain low-band single-set file.
        /// </summary>
        protected void RFPreselLowBandLowNoisePreampMultWBPathsSystemGainRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int rowIndx = e.Index;
            double rowData = e.Value;

            // Same index guard as the other handlers; an index of 3 or more falls through the
            // switch unchanged.
            if (rowIndx <= 0) return;
            switch (rowIndx)
            {
                case (int)RFPreselLowBandLowNoisePreampMultWBPathsSystemGainDataEnum.LowBandLowNoisePreamp_IFCoarse_1XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.CGCWidth)] = rowData;
                    break;
                case (int)RFPreselLowBandLowNoisePreampMultWBPathsSystemGainDataEnum.LowBandLowNoisePreamp_IFCoarse_2XGC:

                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, IFTypes.IFCoarse, false, ImageShiftFrequency.TwiceCGCWidth)] = rowData;
                    break;
            }
        }

        /// <summary>
        /// Same lookup as LowBandLowNoisePreamp: the same path, the same routed key and the same
        /// 0.0 fallback. The RF-preselected and plain low-band routes therefore read one stored
        /// value, whichever file wrote it last.
        /// </summary>
        protected double RFPreselLowBandLowNoisePreampSystemGainInDB(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double targetSystemGaindB = 0.0;

            // GetRoutedPathSystemGainKey builds the key from the path, the IF type, whether the
            // setting is Dual, and the dB gain kind. A value is found only when that key equals
            // one a row handler wrote.
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual, SystemGainDictionaryKey.GainType.GainInDB);
            if (m_SystemGains.ContainsKey(key))
            {
                targetSystemGaindB = m_SystemGains[key];
            }

            return targetSystemGaindB;
        }

        /// <summary>
        /// Chooses the stored gain, reference temperature and AIF delta for the current front-end
        /// route and writes them to the three m_Current fields. It reads m_IFType and
        /// m_DualIFSetting, so those must hold the segment's IF state before this runs. Routes
        /// other than the two low-noise preamp routes go straight to the base class.
        /// </summary>
        protected override void SetupSystemGain(SweepSegmentInfo segment)
        {
            FESignalRoute.PreampRouteSelectEnum routeSelect = m_FESignalRoute.PreampRoute;
            FESignalRoute.ElecAttenRouteSelectEnum eAttenRouteSelect = m_FESignalRoute.ElecAttenRoute;
            RFPreselectorBand preselectorBand = new RFPreselectorBand(RFPresel_BandLockEnum.None);

            // A missing preselector counts as preselected, so the high bands then use the
            // preselected tables and the high-band temperature.
            Preselector.PreselectorRouteSelectEnum bypass = Preselector.PreselectorRouteSelectEnum.Presel;
            if (m_Preselector != null)
            {
                bypass = m_Preselector.PreselectorRoute;
            }
            else
            {
                bypass = Preselector.PreselectorRouteSelectEnum.Presel;
            }

            // MaxGain and every other non-low-noise route are handled entirely by the base class.
            // The return stops the branches below from overwriting the values the base class just
            // set.
            if ((routeSelect != FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp) && (routeSelect != FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp))
            {
                base.SetupSystemGain(segment);
                return;
            }
            else if (m_FESignalRoute.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
            {
                // In the low band, both low-noise routes share the low-band temperature and delta;
                // only the gain table differs.
                if (routeSelect == FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp)
                {
                    m_CurrentSystemGainInDB = LowBandLowNoisePreamp(m_IFType, m_DualIFSetting);
                    m_CurrentSystemGainTempInC = TempLowBandLowNoiseSystGainInC;
                    m_CurrentSysGainAifPathGainDelta = m_LowBandLowNoisePreampSysGainAifPathGainDelta;
                }
                else if (routeSelect == FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp)
                {
                    m_CurrentSystemGainInDB = LowBandLowNoiseAndFrontEndPreamp(m_IFType, m_DualIFSetting);
                    m_CurrentSystemGainTempInC = TempLowBandLowNoiseSystGainInC;
                    m_CurrentSysGainAifPathGainDelta = m_LowBandLowNoisePreampSysGainAifPathGainDelta;
                }
                else
                {
                    base.SetupSystemGain(segment);
                }
                // With compensation on and the RF preselector in its preselected route, the gain
                // chosen above is replaced by the RF-preselected path gain for the first
                // preselector segment. Temperature and delta keep the values set above.
                if (m_RFPreselector != null && CompensationState && m_RFPreselector.RFPreselectorRoute == RFPreselector.RFPreselectorRouteSelectEnum.Preselected)
                {
                    bool preamp = false;
                    bool eAtten = false;
                    // Always true here, so the call below resolves in this class's low-noise
                    // branch and not in the base class.
                    bool lnpreamp = true;

                    // With no preselector segments, the plain low-band gain chosen above stays in
                    // force.
                    if (segment.RFPreselectorSegments.Count > 0)
                    {
                        RFPreselectorSegment segmnt = (RFPreselectorSegment)segment.RFPreselectorSegments[0];
                        preselectorBand = segmnt.Band;
                        // The electronic attenuator takes precedence: while its route is in, the
                        // segment's preamp mode is not read and preamp stays false.
                        if (eAttenRouteSelect == FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten)
                        {
                            eAtten = true;
                        }
                        else
                        {
                            if (segmnt.RFPreselPreampMode)
                            {
                                preamp = true;
                            }
                        }

                        // For example, with the segment's preamp mode on, the attenuator out and
                        // IFNarrow, the result is the stored low-band low-noise gain plus the P1
                        // filter correction for the segment's band.
                        m_CurrentSystemGainInDB = GetRFPreselSystemGainInDBPerPath(preamp, eAtten, lnpreamp, segmnt.Band, m_IFType, m_DualIFSetting, m_FESignalRoute.MixFreqBandRoute);
                    }
                }
            }
            else if (m_FESignalRoute.MixFreqBandRoute == MixFreqBandRouteSelectEnum.DirectConversionBand)
            {
                if (routeSelect == FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp)
                {
                    // The direct conversion band reads the same low-band gains and delta as
                    // RFBand0 but reports a reference temperature of 0.0.
                    m_CurrentSystemGainInDB = LowBandLowNoisePreamp(m_IFType, m_DualIFSetting);
                    m_CurrentSystemGainTempInC = 0.0;
                    m_CurrentSysGainAifPathGainDelta = m_LowBandLowNoisePreampSysGainAifPathGainDelta;
                }
                else if (routeSelect == FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp)
                {
                    m_CurrentSystemGainInDB = LowBandLowNoiseAndFrontEndPreamp(m_IFType, m_DualIFSetting);
                    m_CurrentSystemGainTempInC = 0.0;
                    m_CurrentSysGainAifPathGainDelta = m_LowBandLowNoisePreampSysGainAifPathGainDelta;
                }
                else
                {
                    base.SetupSystemGain(segment);
                }
                // Same RF-preselector override as in the low band. The band argument is
                // DirectConversionBand, which the low-noise branch of the callee does not read.
                if (m_RFPreselector != null && CompensationState && m_RFPreselector.RFPreselectorRoute == RFPreselector.RFPreselectorRouteSelectEnum.Preselected)
                {
                    bool preamp = false;
                    bool eAtten = false;
                    bool lnpreamp = true;

                    if (segment.RFPreselectorSegments.Count > 0)
                    {
                        RFPreselectorSegment segmnt = (RFPreselectorSegment)segment.RFPreselectorSegments[0];
                        preselectorBand = segmnt.Band;
                        if (eAttenRouteSelect == FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten)
                        {
                            eAtten = true;
                        }
                        else
                        {
                            if (segmnt.RFPreselPreampMode)
                            {
                                preamp = true;
                            }
                        }

                        m_CurrentSystemGainInDB = GetRFPreselSystemGainInDBPerPath(preamp, eAtten, lnpreamp, segmnt.Band, m_IFType, m_DualIFSetting, m_FESignalRoute.MixFreqBandRoute);
                    }
                }
            }
            else
            {
                // In the high bands, the preselector route decides between the preselected tables
                // and the bypass tables.
                if (bypass == Preselector.PreselectorRouteSelectEnum.Presel)
                {
                    if (routeSelect == FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp)
                    {
                        // Every preselected high-band route takes the same temperature and the
                        // high-band delta captured by rows 9 and 10.
                        m_CurrentSystemGainInDB = HiBandLowNoisePreamp(m_IFType, m_DualIFSetting);
                        m_CurrentSystemGainTempInC = TempHighBandLowNoiseSystGainInC;
                        m_CurrentSysGainAifPathGainDelta = m_HighBandLowNoisePreampSysGainAifPathGainDelta;
                    }
                    else if (routeSelect == FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp)
                    {
                        m_CurrentSystemGainInDB = HiBandLowNoiseAndFrontEndPreamp(m_IFType, m_DualIFSetting);
                        m_CurrentSystemGainTempInC = TempHighBandLowNoiseSystGainInC;
                        m_CurrentSysGainAifPathGainDelta = m_HighBandLowNoisePreampSysGainAifPathGainDelta;
                    }
                    else if (routeSelect == FESignalRoute.PreampRouteSelectEnum.MaxGain)
                    {
                        m_CurrentSystemGainInDB = HiBandMaxGainFrontEndPreamp(m_IFType, m_DualIFSetting);
                        m_CurrentSystemGainTempInC = TempHighBandLowNoiseSystGainInC;
                        m_CurrentSysGainAifPathGainDelta = m_HighBandLowNoisePreampSysGainAifPathGainDelta;
                    }
                    else
                    {
                        base.SetupSystemGain(segment);
                        return;
                    }
                }
                else
                {
                    // Bypass routes all use the bypass temperature. The low-noise route takes its
                    // own delta, while the front-end and max-gain routes share the front-end
                    // bypass delta.
                    if (routeSelect == FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp)
                    {
                        m_CurrentSystemGainInDB = HiBandLowNoisePreampPreselBypass(m_IFType, m_DualIFSetting);
                        m_CurrentSystemGainTempInC = TempHighBandLowNoisePreselBypassSystGainInC;
                        m_CurrentSysGainAifPathGainDelta = m_HighBandLowNoisePreampPreselBypassSysGainAifPathGainDelta;
                    }
                    else if (routeSelect == FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp)
                    {
                        m_CurrentSystemGainInDB = HihBandLowNoiseAndFrontEndPreampPreselBypass(m_IFType, m_DualIFSetting);
                        m_CurrentSystemGainTempInC = TempHighBandLowNoisePreselBypassSystGainInC;
                        m_CurrentSysGainAifPathGainDelta = m_HighBandLowNoiseAndFrontEndPreampPreselBypassSysGainAifPathGainDelta;
                    }
                    else if (routeSelect == FESignalRoute.PreampRouteSelectEnum.MaxGain)
                    {
                        m_CurrentSystemGainInDB = HiBandMaxGainPreampPreselBypass(m_IFType, m_DualIFSetting);
                        m_CurrentSystemGainTempInC = TempHighBandLowNoisePreselBypassSystGainInC;
                        m_CurrentSysGainAifPathGainDelta = m_HighBandLowNoiseAndFrontEndPreampPreselBypassSysGainAifPathGainDelta;
                    }
                    else
                    {
                        base.SetupSystemGain(segment);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The lookup uses the key for ifType. It returns the bypass gain for that IF type or
        /// 0.0 dB if that is absent.
        /// </summary>
        protected double HiBandLowNoisePreampPreselBypass(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double targetSystemGaindB = 0.0;

            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreampPreselBypass, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual, SystemGainDictionaryKey.GainType.GainInDB);
            if (m_SystemGains.ContainsKey(key))
            {
                targetSystemGaindB = m_SystemGains[key];
            }

            return targetSystemGaindB;
        }


        /// <summary>
        /// Returns the front-end bypass gain for the routed key, or 0.0 when the key was never
        /// written. SetupSystemGain and GetSystemGainInDBPerPath call it under this name.
        /// </summary>
        protected double HihBandLowNoiseAndFrontEndPreampPreselBypass(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double targetSystemGaindB = 0.0;

            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreampPreselBypass, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual, SystemGainDictionaryKey.GainType.GainInDB);
            if (m_SystemGains.ContainsKey(key))
            {
                targetSystemGaindB = m_SystemGains[key];
            }

            return targetSystemGaindB;
        }

        /// <summary>
        /// Returns the max-gain bypass gain for the routed key, or 0.0 when the bypass file never
        /// supplied that row.
        /// </summary>
        protected double HiBandMaxGainPreampPreselBypass(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double targetSystemGaindB = 0.0;

            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighBandMaxGainPreampPreselBypass, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual, SystemGainDictionaryKey.GainType.GainInDB);
            if (m_SystemGains.ContainsKey(key))
            {
                targetSystemGaindB = m_SystemGains[key];
            }

            return targetSystemGaindB;
        }

        /// <summary>
        /// Returns the low-band low-noise gain, or 0.0 when absent. Rows from
        /// LowNoisePreampPathSystemGain and RFPreselLowBandLowNoisePreampSystemGain both land on
        /// these keys.
        /// </summary>
        protected double LowBandLowNoisePreamp(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double targetSystemGaindB = 0.0;

            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowBandLowNoisePreamp, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual, SystemGainDictionaryKey.GainType.GainInDB);
            if (m_SystemGains.ContainsKey(key))
            {
                targetSystemGaindB = m_SystemGains[key];
            }

            return targetSystemGaindB;
        }

        /// <summary>
        /// Returns the high-band low-noise gain for the preselected path, or 0.0 when the routed
        /// key is missing.
        /// </summary>
        protected double HiBandLowNoisePreamp(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double targetSystemGaindB = 0.0;

            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighBandLowNoisePreamp, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual, SystemGainDictionaryKey.GainType.GainInDB);
            if (m_SystemGains.ContainsKey(key))
            {
                targetSystemGaindB = m_SystemGains[key];
            }
            return targetSystemGaindB;
        }

        /// <summary>
        /// Returns the low-band low-noise-plus-front-end gain, or 0.0 when absent.
        /// GetSystemGainInDBPerPath picks it when preamp is true.
        /// </summary>
        protected double LowBandLowNoiseAndFrontEndPreamp(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double targetSystemGaindB = 0.0;

            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowBandLowNoiseAndFrontEndPreamp, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual, SystemGainDictionaryKey.GainType.GainInDB);
            if (m_SystemGains.ContainsKey(key))
            {
                targetSystemGaindB = m_SystemGains[key];
            }

            return targetSystemGaindB;
        }

        /// <summary>
        /// Returns the high-band low-noise-plus-front-end gain for the preselected path; a missing
        /// key gives 0.0, not an exception.
        /// </summary>
        protected double HiBandLowNoiseAndFrontEndPreamp(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double targetSystemGaindB = 0.0;

            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighBandLowNoiseAndFrontEndPreamp, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual, SystemGainDictionaryKey.GainType.GainInDB);
           

            if (m_SystemGains.ContainsKey(key))
            {
                targetSystemGaindB = m_SystemGains[key];
            }
            return targetSystemGaindB;
        }

        /// <summary>
        /// Returns the high-band max-gain gain for the preselected path, or 0.0 when that row never
        /// arrived.
        /// </summary>
        protected double HiBandMaxGainFrontEndPreamp(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double targetSystemGaindB = 0.0;

            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighBandMaxGainPreamp, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual, SystemGainDictionaryKey.GainType.GainInDB);

            if (m_SystemGains.ContainsKey(key))
            {
                targetSystemGaindB = m_SystemGains[key];
            }

            return targetSystemGaindB;
        }

        /// <summary>
        /// Reads the low-noise input switch whatever the preamp route is. In RFBand0 only the
        /// low-noise route gain counts; in every other band the preamp route gain is added to it.
        /// For example, with PreampRouteGain 20 and LowNoisePreampRouteGain 15, RFBand0 gives 15
        /// and any other band gives 35.
        /// </summary>
        protected override double GetPreampGain()
        {
            double preampGain = 0.0;

            if (m_FESignalRoute.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
            {
                preampGain += m_lowNoiseInputSwitch.LowNoisePreampRouteGain;
            }
            else
            {
                preampGain += m_lowNoiseInputSwitch.PreampRouteGain;
                preampGain += m_lowNoiseInputSwitch.LowNoisePreampRouteGain;
            }

            return preampGain;
        }

        /// <summary>
        /// With lowNoisePreamp set, adds a band-specific filter correction to a low-band base gain;
        /// otherwise it defers wholly to the base class. freqBand reaches only the base call.
        /// </summary>
        public override double GetRFPreselSystemGainInDBPerPath(bool preamp, bool eAtten, bool lowNoisePreamp, RFPreselectorBand rfpreselBand, IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig = AIFSignalRouteConfig.DualIFConfiguration.Single, MixFreqBandRouteSelectEnum freqBand = MixFreqBandRouteSelectEnum.RFBand0)
        {
            double targetSystGainPerPath = 0.0;
            double filterPathCorrection = 0.0;
            double filterPathCorrectionDT = 0.0;

            if (lowNoisePreamp)
            {
                // Sets m_CurrentDBFS to the low-band nominal full-scale level as a side effect,
                // for whichever preselector band is passed.
                m_CurrentDBFS = LowBandNominalDBFS(ifType, dualConfig);

                // preamp is tested before eAtten, so if both are true the preamp table wins.
                if (preamp)
                {
                    // The success flag is ignored, so a band missing from the table leaves the
                    // correction at whatever TryGetValue writes to its out argument.
                    m_RFPFilterDeltaP1.TryGetValue(rfpreselBand, out filterPathCorrection);

                    // For video IF, the direct-path correction for the same band replaces the P1
                    // correction; the two are not added.
                    if (ifType == IFTypes.IFVideo)
                    {
                        m_RFPDirectFilterDeltaP1.TryGetValue(rfpreselBand, out filterPathCorrectionDT);
                        filterPathCorrection = filterPathCorrectionDT;
                    }

                    // For example, a stored gain of 30.0 with a P1 correction of -1.5 gives 28.5.
                    targetSystGainPerPath = RFPreselLowBandLowNoisePreampSystemGainInDB(ifType, dualConfig) + filterPathCorrection;
                }
                else if (eAtten)
                {
                    // The attenuator path starts from the base class's low-band attenuator gain
                    // and has no video substitution.
                    m_RFPFilterDeltaEAttenP0.TryGetValue(rfpreselBand, out filterPathCorrection);
                    targetSystGainPerPath = RFPreselLowBandElecAttenSystemGainInDB + filterPathCorrection;
                }
                else
                {
                    // With neither preamp nor attenuator, the P0 tables apply, again with the
                    // direct-path value replacing the correction for video IF.
                    m_RFPFilterDeltaP0.TryGetValue(rfpreselBand, out filterPathCorrection);

                    if (ifType == IFTypes.IFVideo)
                    {
                        m_RFPDirectFilterDeltaP0.TryGetValue(rfpreselBand, out filterPathCorrectionDT);
                        filterPathCorrection = filterPathCorrectionDT;
                    }

                    targetSystGainPerPath = RFPreselLowBandLowNoisePreampSystemGainInDB(ifType, dualConfig) + filterPathCorrection;
                }
            }
            else
            {
                targetSystGainPerPath = base.GetRFPreselSystemGainInDBPerPath(preamp, eAtten, lowNoisePreamp, rfpreselBand, ifType, dualConfig, freqBand);
            }

            return targetSystGainPerPath;
        }
               
        /// <summary>
        /// For the ULNP path, picks one of this class's three reference temperatures from the band
        /// and the preselector flags; every other path asks the base class.
        /// </summary>
        public override double GetTemperatureOfSystemGain(FlatnessSignalRouteConfig flatnessSignalPathConfig, MixFreqBandRouteSelectEnum band, bool preamp, bool preselector, bool preselectorAbsent)
        {
            // The ULNP flag alone decides between this class and the base class; the preamp
            // argument matters only in the base call.
            bool isUlnp = flatnessSignalPathConfig.UlnpEnabled;
            double systemGainTemperatureInC = 0.0;

            if (isUlnp)
            {
                // Only RFBand0 counts as low band here. DirectConversionBand falls to the
                // high-band branch, although SetupSystemGain reports 0.0 for it.
                if (band == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    systemGainTemperatureInC = m_tempLowBandLowNoisePreampSystGainInC;
                }
                else
                {
                    // Bypass is assumed only when a preselector exists and is not in use. For
                    // example, preselector false with preselectorAbsent false gives the bypass
                    // temperature, and preselectorAbsent true gives the high-band temperature.
                    if (!preselector && !preselectorAbsent)
                    {
                        systemGainTemperatureInC = m_tempHighBandLowNoisePreampPreselBypassSystGainInC;
                    }
                    else
                    {
                        systemGainTemperatureInC = m_tempHighBandLowNoisePreampSystGainInC;
                    }
                }
            }
            else
            {
                systemGainTemperatureInC = base.GetTemperatureOfSystemGain(flatnessSignalPathConfig, band, preamp, preselector, preselectorAbsent);
            }

            return systemGainTemperatureInC;
        }

        /// <summary>
        /// Returns a stored low-noise gain for explicitly given path flags and updates
        /// m_CurrentDBFS to match. When lowNoisePreamp is false, the base overload without that
        /// flag answers instead.
        /// </summary>
        public override double GetSystemGainInDBPerPath(MixFreqBandRouteSelectEnum freqBand, bool preselector, bool preamp, bool eAtten, bool lowBandSwitchOff, IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig, SoftwarePreselectionType segmentType, ImageShiftFrequency imageShiftType, bool lowNoisePreamp)
        {
            if (!lowNoisePreamp)
            {
                return base.GetSystemGainInDBPerPath(freqBand, preselector, preamp, eAtten, lowBandSwitchOff, ifType, dualConfig, segmentType, imageShiftType);
            }
            else
            {
                double targetSystemGaindB = 0.0;

                // RFBand0 and the direct conversion band share the low-band tables and the
                // low-band nominal full-scale level.
                if (freqBand == MixFreqBandRouteSelectEnum.RFBand0 || freqBand == MixFreqBandRouteSelectEnum.DirectConversionBand)
                {
                    m_CurrentDBFS = LowBandNominalDBFS(ifType, dualConfig);
                    // Here preamp selects the low-noise-plus-front-end table; false selects the
                    // low-noise-only table.
                    if (preamp)
                    {
                        targetSystemGaindB = LowBandLowNoiseAndFrontEndPreamp(ifType, dualConfig);
                    }
                    else
                    {
                        targetSystemGaindB = LowBandLowNoisePreamp(ifType, dualConfig);
                    }
                }
                else if (freqBand <= MixFreqBandRouteSelectEnum.RFBand6)
                {
                    // Reached for bands at or below RFBand6 other than the two low-band cases,
                    // which relies on the enum's numeric order. Bands above RFBand6 skip both
                    // branches, return 0.0 and leave m_CurrentDBFS as it was.
                    m_CurrentDBFS = HighBandNominalSystemGainInDBFS(ifType, dualConfig);
                    if (preamp)
                    {
                        // preselector false selects the bypass tables. This method takes no
                        // absent-preselector flag, so an absent preselector must be passed as
                        // preselector true to get the preselected tables.
                        if (preselector)
                        {
                            targetSystemGaindB = HiBandLowNoiseAndFrontEndPreamp(ifType, dualConfig);
                        }
                        else
                        {
                            targetSystemGaindB = HihBandLowNoiseAndFrontEndPreampPreselBypass(ifType, dualConfig);
                        }
                    }
                    else
                    {
                        if (preselector)
                        {
                            targetSystemGaindB = HiBandLowNoisePreamp(ifType, dualConfig);
                        }
                        else
                        {
                            targetSystemGaindB = HiBandLowNoisePreampPreselBypass(ifType, dualConfig);
                        }
                    }
                }
                // Also returns 0.0 when the chosen lookup finds no stored row for the routed key.
                return targetSystemGaindB;
            }
        }
    }
}
