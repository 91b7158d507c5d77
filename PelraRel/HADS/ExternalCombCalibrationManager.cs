/*
 * Keeps an in-memory index of comb-calibration correction sets and their states, kept in step with
 * a cal file through the change and delete handlers that Bind subscribes. GetCorrections with a
 * config returns the active states that pass the config and hardware checks, and records each
 * state's status in a shared map. ValidatePath later overwrites that entry with the result of the
 * path-level checks. GetPathData reads one path element's correction points from the cal file,
 * sorts them and wraps them in CorrectionData. Bind must run first, because it sets the cal file
 * and hardware-capabilities references the other members use.
 */
namespace HADS
{
    using System;
    using System.Collections.Generic;
    using PelraRel.Physics;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.SAPhysics.AlignData.CalFiles;

    public class ExternalCombCalibrationManager : LogicalMeasHW
    {
        /// <summary>
        /// Set index keyed by set ID, holding the latest row received for each set.
        /// </summary>
        private Dictionary<Guid, ExternalCombCalibratorCorrectionSetRow> m_ExternalCombCorrectionRows =
            new Dictionary<Guid, ExternalCombCalibratorCorrectionSetRow>();

        /// <summary>
        /// State index keyed by state ID across all sets, so an active ID naming a single state
        /// resolves without scanning sets. The change and delete handlers keep it in step with the
        /// States lists in m_ExternalCombCorrectionRows.
        /// </summary>
        private Dictionary<Guid, ExternalCombCalibratorCorrectionStateRow> m_ExternalCombCorrectionStates =
            new Dictionary<Guid, ExternalCombCalibratorCorrectionStateRow>();

        /// <summary>
        /// Last computed status per state ID. GetCorrections rebuilds it from scratch and
        /// ValidatePath overwrites single entries.
        /// </summary>
        private Dictionary<Guid, ExternalCombCalibrationCorrectionStatus> m_CorrectionStatus =
            new Dictionary<Guid, ExternalCombCalibrationCorrectionStatus>();

        private ExternalCombCalibratorCorrectionSetCalFile m_CalFile;
        protected HWCapabilitiesContainer m_HWCapabilitiesContainer;

        /// <summary>
        /// The two indexes are filled only by the handlers subscribed here, so they stay empty
        /// until the cal file raises ItemChanged after this call.
        /// </summary>
        public override void Bind(HardwareManager hardwareManager)
        {
            m_HWCapabilitiesContainer = hardwareManager.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;

            m_CalFile = AlignDataFactory.Instance.GetCalFile("CombCalibratorCorrectionSet") as ExternalCombCalibratorCorrectionSetCalFile;

            m_CalFile.ItemChanged += CalFileItemChanged;
            m_CalFile.ItemDeleted += CalFileItemDeleted;
        }

        /// <summary>
        /// Adds or replaces the set, then indexes each of its states. States of the replaced set
        /// are removed from the state index first.
        /// </summary>
        private void CalFileItemChanged(object sender, ExternalCombCalibratorCorrectionSetChangedEventArgs args)
        {
            // Dropping the old version's states first means states missing from the new version
            // can no longer be resolved by ID.
            if (m_ExternalCombCorrectionRows.ContainsKey(args.Id))
            {
                foreach (ExternalCombCalibratorCorrectionStateRow old in m_ExternalCombCorrectionRows[args.Id].States)
                {
                    m_ExternalCombCorrectionStates.Remove(old.ID);
                }

                m_ExternalCombCorrectionRows[args.Id] = args.Value;
            }
            else
            {
                m_ExternalCombCorrectionRows.Add(args.Id, args.Value);
            }

            // A state ID that is already indexed, even under another set, is overwritten, so the
            // set that arrived last owns that ID.
            foreach (ExternalCombCalibratorCorrectionStateRow n in args.Value.States)
            {
                if (m_ExternalCombCorrectionStates.ContainsKey(n.ID))
                {
                    m_ExternalCombCorrectionStates[n.ID] = n;
                }
                else
                {
                    m_ExternalCombCorrectionStates.Add(n.ID, n);
                }
            }
        }

        private void CalFileItemDeleted(object sender, ExternalCombCalibratorCorrectionSetDeletedEventArgs args)
        {
            // An empty StateId means the whole set is deleted, and its states go with it.
            // Otherwise only the one state is removed.
            if (args.StateId == Guid.Empty)
            {
                if (m_ExternalCombCorrectionRows.ContainsKey(args.SetId))
                {
                    foreach (ExternalCombCalibratorCorrectionStateRow state in m_ExternalCombCorrectionRows[args.SetId].States)
                    {
                        m_ExternalCombCorrectionStates.Remove(state.ID);
                    }
                }

                // delete set
                m_ExternalCombCorrectionRows.Remove(args.SetId);
            }
            else
            {
                // Single-state delete. The state is dropped from its set's list if the set is
                // indexed, and from the state index in every case.
                ExternalCombCalibratorCorrectionSetRow setRow;
                if (m_ExternalCombCorrectionRows.TryGetValue(args.SetId, out setRow))
                {
                    // Builds a new list of the remaining states in their original order and
                    // assigns it back to the set row.
                    List<ExternalCombCalibratorCorrectionStateRow> rows = new List<ExternalCombCalibratorCorrectionStateRow>();

                    foreach (ExternalCombCalibratorCorrectionStateRow state in setRow.States)
                    {
                        if (state.ID != args.StateId)
                        {
                            rows.Add(state);
                        }
                    }

                    setRow.States = rows;
                }

                // delete state
                m_ExternalCombCorrectionStates.Remove(args.StateId);
            }
        }

        /// <summary>
        /// Returns only the active states whose status is Good. Rejected ones stay visible through
        /// their recorded status. The status map is cleared first, so it reflects only this call. A
        /// duplicate state ID in the active list is checked only once.
        /// </summary>
        public IList<ExternalCombCalibratorCorrectionStateRow> GetCorrections(ExternalCombCalibrationCompensatorConfig config)
        {
            List<ExternalCombCalibratorCorrectionStateRow> corrections = new List<ExternalCombCalibratorCorrectionStateRow>();

            m_CorrectionStatus.Clear();

            // An ID listed twice, or a state listed both alone and through its set, appears more
            // than once in this expansion. The status-map check below evaluates each state only
            // once.
            foreach (ExternalCombCalibratorCorrectionStateRow state in GetCorrections(config.ActiveCorrections))
            {
                if (m_CorrectionStatus.ContainsKey(state.ID))
                {
                    continue;
                }

                ExternalCombCalibratorCorrectionSetRow corr_set;
                // Looks up the owning set, whose Port the comparer checks against config.Port.
                m_ExternalCombCorrectionRows.TryGetValue(state.SetID, out corr_set);

                // This constructor checks port, center frequency, IF type, LO mode, preamp mode,
                // coupling, bypass and image-shift type. Attenuator and IF-attenuation checks are
                // left to ValidatePath.
                ExternalCombCalibrationStateComparer comparer = new ExternalCombCalibrationStateComparer(corr_set, state, config, m_HWCapabilitiesContainer);
                m_CorrectionStatus.Add(state.ID, comparer.Status);

                if (comparer.Status == ExternalCombCalibrationCorrectionStatus.Good)
                {
                    corrections.Add(state);
                }
            }

            return corrections;
        }

        /// <summary>
        /// Each ID is tried first as a set ID, adding all its states in order, then as a state ID;
        /// IDs matching neither are skipped. Output keeps input order and may repeat states.
        /// Example: [setA holding s1 and s2, s1] gives [s1, s2, s1].
        /// </summary>
        public IList<ExternalCombCalibratorCorrectionStateRow> GetCorrections(Guid[] activeCorrections)
        {
            List<ExternalCombCalibratorCorrectionStateRow> things = new List<ExternalCombCalibratorCorrectionStateRow>();

            foreach (Guid guid in activeCorrections)
            {
                ExternalCombCalibratorCorrectionSetRow setRow;
                if (m_ExternalCombCorrectionRows.TryGetValue(guid, out setRow))
                {
                    things.AddRange(setRow.States);
                }
                else
                {
                    ExternalCombCalibratorCorrectionStateRow row;
                    if (m_ExternalCombCorrectionStates.TryGetValue(guid, out row))
                    {
                        things.Add(row);
                    }
                }
            }

            return things;
        }

        /// <summary>
        /// Runs the path-level comparer for one state and path element and replaces that state's
        /// status entry. A state that GetCorrections reported Good can therefore end up showing a
        /// path error. Returns true only when the path checks give Good.
        /// </summary>
        public bool ValidatePath(ExternalCombCalibrationCompensatorConfig config, ExternalCombCalibratorCorrectionStateRow state, ExternalCombCalibratorCorrectionPathElementRow path)
        {
            ExternalCombCalibratorCorrectionSetRow corr_set;
            m_ExternalCombCorrectionRows.TryGetValue(state.SetID, out corr_set);

            ExternalCombCalibrationStateComparer comparer = new ExternalCombCalibrationStateComparer(corr_set, state, config, path);
            m_CorrectionStatus[state.ID] = comparer.Status;

            return comparer.Status == ExternalCombCalibrationCorrectionStatus.Good;
        }

        /// <summary>
        /// Correction points for one path element. The constructor fills either a flat scalar list
        /// or lists grouped by center frequency; the other collection stays empty.
        /// </summary>
        public class CorrectionData
        {
            /// <summary>
            /// Path element ID taken from the first row only, or -1 when there are no rows.
            /// </summary>
            private int m_Key;
            private List<CorrectionCoefficient> m_Corrections;
            private SortedDictionary<double, List<CorrectionCoefficient>> m_VectorCorrections;

            public int Key
            {
                get { return m_Key; }
            }

            /// <summary>
            /// True when either collection holds at least one point, so empty input gives false.
            /// </summary>
            public bool Valid
            {
                get
                {
                    if ((m_Corrections != null && m_Corrections.Count > 0) ||
                        (m_VectorCorrections != null && m_VectorCorrections.Count > 0))
                    {
                        return true;
                    }

                    return false;
                }
            }

            public IList<CorrectionCoefficient> Corrections
            {
                get { return m_Corrections; }
            }

            public SortedDictionary<double, List<CorrectionCoefficient>> VectorCorrections
            {
                get { return m_VectorCorrections; }
            }

            /// <summary>
            /// Rows keep the order they arrive in; GetPathData sorts them beforehand. The same band
            /// value is stamped on every coefficient.
            /// </summary>
            public CorrectionData(IList<ExternalCombCalibratorCorrectionDataRow> dataRows, int band, bool isScalar)
            {
                m_Corrections = new List<CorrectionCoefficient>();
                m_VectorCorrections = new SortedDictionary<double, List<CorrectionCoefficient>>();

                if (dataRows.Count > 0)
                {
                    m_Key = dataRows[0].PathElementID;
                }
                else
                {
                    m_Key = -1;
                }

                if (isScalar)
                {
                    foreach (ExternalCombCalibratorCorrectionDataRow row in dataRows)
                    {
                        m_Corrections.Add(new CorrectionCoefficient(row.Frequency, row.Magnitude, band));
                    }
                }
                else
                {
                    foreach (ExternalCombCalibratorCorrectionDataRow row in dataRows)
                    {
                        List<CorrectionCoefficient> data;
                        // Groups by exact CenterFrequency. Example: rows with centers 1e9, 1e9 and
                        // 2e9 give two keys, the first holding two points in input order.
                        if (m_VectorCorrections.TryGetValue(row.CenterFrequency, out data))
                        {
                            data.Add(new CorrectionCoefficient(row.Frequency, row.Magnitude, band));
                        }
                        else
                        {
                            data = new List<CorrectionCoefficient>();
                            data.Add(new CorrectionCoefficient(row.Frequency, row.Magnitude, band));
                            m_VectorCorrections.Add(row.CenterFrequency, data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If the path element is not found in the cal file (index below 0), the result is an empty
        /// CorrectionData with Key -1 and Valid false.
        /// </summary>
        public CorrectionData GetPathData(ExternalCombCalibratorCorrectionPathElementRow path, bool isScalar)
        {
            List<ExternalCombCalibratorCorrectionDataRow> rows = new List<ExternalCombCalibratorCorrectionDataRow>();
            
            int index = m_CalFile.FindPathElementIndex(path);
            if (index >= 0)
            {
                rows.AddRange(m_CalFile.GetCorrectionData(index));
            }

            if (isScalar)
            {
                rows.Sort((x, y) => x.Frequency.CompareTo(y.Frequency));
            }
            else
            {
                // Sorting by center frequency and then frequency leaves each per-center list in
                // ascending frequency after grouping.
                rows.Sort(VectorPointComparision);
            }

            // The path's BandBreak becomes the band of every coefficient.
            return new CorrectionData(rows, path.BandBreak, isScalar);
        }

        /// <summary>
        /// Orders by center frequency and breaks ties by frequency. Example: (c=2,f=1), (c=1,f=5),
        /// (c=1,f=3) sorts to (1,3), (1,5), (2,1).
        /// </summary>
        private int VectorPointComparision(ExternalCombCalibratorCorrectionDataRow x, ExternalCombCalibratorCorrectionDataRow y)
        {
            if (x.CenterFrequency == y.CenterFrequency)
            {
                return x.Frequency.CompareTo(y.Frequency);
            }

            return x.CenterFrequency.CompareTo(y.CenterFrequency);
        }
    }
}
