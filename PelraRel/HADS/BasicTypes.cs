/*
 * Holds band-break and capability records, and keeps one band-break table plus one internal
 * synthesizer table for each preselector mixer state. Callers fill the mapper with AddBand.
 * RemapSegment then reads the Normal entry and the entry for the configured image shift, and moves
 * a sweep segment's band-break index and frequency band route from the first table to the second.
 * RemapFreqBandRoute turns an index into a route by walking the internal table's RF band limits.
 */
namespace HADS
{
    using System;
    using System.Collections.Generic;

    using System.Runtime.CompilerServices;


  
    #region BasicTypes
    /// <summary>
    /// Frequency span of one band break plus its priority; BBInfoData gives each field a position,
    /// and ElementCount = 3 is the number of fields.
    /// </summary>
    public class BandBreakInfo: ICloneable
    {
        public double Start;
        public double Stop;
        public int Priority;
        public enum BBInfoData
        {
            StartField      = 0,
            StopField       = 1,
            PriorityField   = 2,
            ElementCount    = 3
        };
        /// <summary>
        /// MemberwiseClone copies the three value-type fields, so the clone shares no state with
        /// the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

    }

    #region Capability item
    public class CapabilityItem
    {
        public double Frequency { get; set; }
        public int Key { get; set; }
        public CapabilityItem(double freqIn, int keyIn)
        {
            Frequency = freqIn;
            Key = keyIn;
        }
        /// <summary>
        /// Frequency is shown in exponential notation and Key as a decimal, e.g. 1.5e9 and 3 give
        /// Freq=1.500000e+009,Key=3.
        /// </summary>
        public override String ToString()
        {
            return String.Format("Freq={0:e},Key={1:d}", Frequency, Key);
        }
    }
    #endregion

    #endregion

    #region Mixer Preselection
    /// <summary>
    /// Wrap the Band break table with a class to reprogram a new Band table when changing Image/Half Byte shift 
    /// </summary>
    public class BandTableMapper
    {
        #region Private Data
        /// <summary>
        /// Keyed by mixer state. Item1 maps a band-break index to its span, and Item2 is the
        /// internal table whose RF band limits turn an index into a route.
        /// </summary>
        private Dictionary<SigAcq.SoftwarePreselectionConfig.PreselectorMixerState, Tuple<Dictionary<int, BandBreakInfo>, Synthesizer.InternalTableContainer>> m_BandTables;
        #endregion
        
        #region Constructor
        public BandTableMapper()
        {
            this.m_BandTables = new Dictionary<SigAcq.SoftwarePreselectionConfig.PreselectorMixerState, Tuple<Dictionary<int, BandBreakInfo>, Synthesizer.InternalTableContainer>>();
        }
        #endregion
        #region Public Interface
        /// <summary>
        /// Clears out the Band table mapping information.
        /// </summary>
        public void Clear()
        {
            this.m_BandTables.Clear();
        }
        /// <summary>
        /// Number of stored Band tables.
        /// </summary>
        public int Count
        {
            get
            {
                return this.m_BandTables.Count;
            }
        }
        /// <summary>
        /// Returns null instead of throwing when no pair was stored for the state.
        /// </summary>
        public Tuple<Dictionary<int, BandBreakInfo>, Synthesizer.InternalTableContainer> this[SigAcq.SoftwarePreselectionConfig.PreselectorMixerState state]
        {
            get
            {
                if (m_BandTables.ContainsKey(state))
                {
                    return m_BandTables[state];
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// A state that is already present has its pair replaced, so the last call per state wins.
        /// </summary>
        public void AddBand(SigAcq.SoftwarePreselectionConfig.PreselectorMixerState mixerState, Dictionary<int,BandBreakInfo> table, Synthesizer.InternalTableContainer internalTable)
        {
            if (m_BandTables.ContainsKey(mixerState))
                m_BandTables[mixerState] = new Tuple<Dictionary<int,BandBreakInfo>, Synthesizer.InternalTableContainer>(table, internalTable);
            else
                m_BandTables.Add(mixerState, new Tuple<Dictionary<int,BandBreakInfo>, Synthesizer.InternalTableContainer>(table, internalTable));
        }

        /// <summary>
        /// Transform the segment to reflect the new Band Break use and Freq Band Route to hardware.
        /// The hardware doesn't change, it just points to a new location in the same band table or different band table.
        /// </summary>
        /// <param name="segment"></param>
        /// <param name="config"></param>
        /// <param name="bucketWidth"></param>
        public void RemapSegment(HADS.SweepSegmentInfo segment, HADS.SigAcq.SoftwarePreselectionConfig config, double bucketWidth)
        {
            // Both the Normal table and the image-shift table must be stored. Otherwise nothing is
            // remapped, and the check at the end throws only if the index already was -1.
            if ((m_BandTables.ContainsKey(SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal)) &&
                (m_BandTables.ContainsKey(config.ImageShift)))
            {
                var normalTable = m_BandTables[SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal].Item1;
                var newTable = m_BandTables[config.ImageShift].Item1;
                // The segment's index must be a key in the Normal table, or the dictionary indexer
                // throws.
                BandBreakInfo nbbInfo = normalTable[segment.BandBreakIndex];

                // Is the band break still contiguous (start and stop) to the previous mixer state?
                BandBreakInfo result;
                if (newTable.TryGetValue(segment.BandBreakIndex, out result))
                {
                    if ((result.Start == nbbInfo.Start) && (result.Stop == nbbInfo.Stop))
                    {
                        // No need to remap.
                        return;
                    }
                }

                // -1 means "no band found"; if no candidate below sets an index, the check after
                // the loop throws.
                segment.BandBreakIndex = -1;
                MixFreqBandRouteSelectEnum oldRoute = segment.MixFreqBandRoute;
                // Indexes 0..Count-1 are read directly, so the new table's keys must run
                // contiguously from 0. The first two tests return once the route comes out
                // unchanged. Otherwise the index and route they set stay on the segment, and later
                // entries may overwrite them.
                for (int index = 0; index < newTable.Count; index++)
                {
                    BandBreakInfo bbInfo = newTable[index];
                    if((bbInfo.Start <= nbbInfo.Start) &&
                       (bbInfo.Stop >= nbbInfo.Stop))
                    {
                        segment.BandBreakIndex = index;
                        RemapFreqBandRoute(segment, m_BandTables[config.ImageShift].Item2);
                        // The remap has succeeded when the new DBFiltrer is still maintained correctly.
                        if (oldRoute == segment.MixFreqBandRoute)
                        {
                            return;
                        }
                        else
                        {
                            // Try again.
                            continue;
                        }
                    }
                    // Range fits.
                    else if ((bbInfo.Start <= segment.StartFreq - bucketWidth / 2) &&
                             (bbInfo.Stop >= segment.StopFreq + bucketWidth / 2))
                    {
                        // The segment is widened by half a bucket on each side. For 100–200 MHz
                        // with a 2 MHz bucket, the band must start at or below 99 MHz and stop at
                        // or above 201 MHz.
                        segment.BandBreakIndex = index;
                        RemapFreqBandRoute(segment, m_BandTables[config.ImageShift].Item2);
                        // The remap has succeeded when the new DBFiltrer is still maintained correctly.
                        if (oldRoute == segment.MixFreqBandRoute)
                        {
                            return;
                        }
                        else
                        {
                            // Try again.
                            continue;
                        }
                    }
                    // End fits.
                    else if ((bbInfo.Start <= segment.StartFreq) &&
                             (bbInfo.Stop >= segment.StartFreq))
                    {
                        // No return here, so a later entry can still replace this start-only
                        // match.
                        segment.BandBreakIndex = index;
                        RemapFreqBandRoute(segment, m_BandTables[config.ImageShift].Item2);
                    }
                }
            }

            if (segment.BandBreakIndex == -1)
                throw new Exception("Can not map to new software preselection band");
        }

        /// <summary>
        /// Takes the first RF band, from 0 to HighestFreqBand, whose last band-break index is at or
        /// above the segment's index. With last indices 4 and 9, index 6 picks band 1. An undefined
        /// enum number gives InvalidBand, and if no band qualifies the route stays as it was.
        /// </summary>
        private void RemapFreqBandRoute(HADS.SweepSegmentInfo segment, Synthesizer.InternalTableContainer internalTable)
        {
            for (int index = 0; index <= internalTable.HighestFreqBand; index++)
            {
                if (segment.BandBreakIndex <= internalTable.LastIndexForRFBand(index))
                {
                    if (Enum.IsDefined(typeof(MixFreqBandRouteSelectEnum), index))
                    {
                        segment.MixFreqBandRoute = (MixFreqBandRouteSelectEnum)index;
                    }
                    else
                    {
                        segment.MixFreqBandRoute = MixFreqBandRouteSelectEnum.InvalidBand;
                    }
                    break;
                }
            }
        }

        #endregion
    }
    #endregion
}
