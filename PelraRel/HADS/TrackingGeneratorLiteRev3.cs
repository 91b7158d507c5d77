/*
 * Adds per-band delay compensation to the tracking generator, covering a standard-cable delay and
 * a DUT delay for RF band 0 and UW bands 1 to 4. All ten delays start at zero. They are filled
 * from two calibration files whose row listeners Bind attaches, and a manual track delay given at
 * the start of a full sweep can overwrite the DUT delays. Before handing over to the base class,
 * InitializeFullSweep and SetupSweep compute VCOFrequency from the first internal TG segment. The
 * value is a fixed base plus the segment's sweep rate times the summed delay of its band.
 */
using System;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    public class TrackingGeneratorLiteRev3: TrackingGeneratorLiteRev1
    {
        #region members

        /// <summary>
        /// Standard-cable delays per band, set by TGDelayTimeOfStandardCableRowChanged or the
        /// matching property setters.
        /// </summary>
        private double m_TGDelayTimeOfStandardCableForRFBand0;
        private double m_TGDelayTimeOfStandardCableForUWBand1;
        private double m_TGDelayTimeOfStandardCableForUWBand2;
        private double m_TGDelayTimeOfStandardCableForUWBand3;
        private double m_TGDelayTimeOfStandardCableForUWBand4;
        /// <summary>
        /// DUT delays per band, set by cal rows, by the setters, or by a manual track delay in
        /// InitializeFullSweep.
        /// </summary>
        private double m_TGDelayTimeOfDUTForRFBand0;
        private double m_TGDelayTimeOfDUTForUWBand1;
        private double m_TGDelayTimeOfDUTForUWBand2;
        private double m_TGDelayTimeOfDUTForUWBand3;
        private double m_TGDelayTimeOfDUTForUWBand4;

        #endregion members

        /// <summary>
        /// With every delay at zero, GetVCOFrequency returns exactly the base constant until
        /// calibration rows or setters supply nonzero delays.
        /// </summary>
        public TrackingGeneratorLiteRev3()
        {
            m_TGDelayTimeOfDUTForRFBand0 = 0;
            m_TGDelayTimeOfDUTForUWBand1 = 0;
            m_TGDelayTimeOfDUTForUWBand2 = 0;
            m_TGDelayTimeOfDUTForUWBand3 = 0;
            m_TGDelayTimeOfDUTForUWBand4 = 0;
            m_TGDelayTimeOfStandardCableForRFBand0 = 0;
            m_TGDelayTimeOfStandardCableForUWBand1 = 0;
            m_TGDelayTimeOfStandardCableForUWBand2 = 0;
            m_TGDelayTimeOfStandardCableForUWBand3 = 0;
            m_TGDelayTimeOfStandardCableForUWBand4 = 0;
        }

        /// <summary>
        /// These properties are plain field-backed overrides. The cal-file handlers write the same
        /// fields directly, so a later row change replaces any value set here.
        /// </summary>
        public override double TGDelayTimeOfStandardCableForRFBand0
        {
            get
            {
                return m_TGDelayTimeOfStandardCableForRFBand0;
            }
            set
            {
                m_TGDelayTimeOfStandardCableForRFBand0 = value;
            }
        }

        public override double TGDelayTimeOfStandardCableForUWBand1
        {
            get
            {
                return m_TGDelayTimeOfStandardCableForUWBand1;
            }
            set
            {
                m_TGDelayTimeOfStandardCableForUWBand1 = value;
            }
        }

        public override double TGDelayTimeOfStandardCableForUWBand2
        {
            get
            {
                return m_TGDelayTimeOfStandardCableForUWBand2;
            }
            set
            {
                m_TGDelayTimeOfStandardCableForUWBand2 = value;
            }
        }

        public override double TGDelayTimeOfStandardCableForUWBand3
        {
            get
            {
                return m_TGDelayTimeOfStandardCableForUWBand3;
            }
            set
            {
                m_TGDelayTimeOfStandardCableForUWBand3 = value;
            }
        }

        public override double TGDelayTimeOfStandardCableForUWBand4
        {
            get
            {
                return m_TGDelayTimeOfStandardCableForUWBand4;
            }
            set
            {
                m_TGDelayTimeOfStandardCableForUWBand4 = value;
            }
        }

        public override double TGDelayTimeOfDUTForRFBand0
        {
            get
            {
                return m_TGDelayTimeOfDUTForRFBand0;
            }
            set
            {
                m_TGDelayTimeOfDUTForRFBand0 = value;
            }
        }

        public override double TGDelayTimeOfDUTForUWBand1
        {
            get
            {
                return m_TGDelayTimeOfDUTForUWBand1;
            }
            set
            {
                m_TGDelayTimeOfDUTForUWBand1 = value;
            }
        }

        public override double TGDelayTimeOfDUTForUWBand2
        {
            get
            {
                return m_TGDelayTimeOfDUTForUWBand2;
            }
            set
            {
                m_TGDelayTimeOfDUTForUWBand2 = value;
            }
        }

        public override double TGDelayTimeOfDUTForUWBand3
        {
            get
            {
                return m_TGDelayTimeOfDUTForUWBand3;
            }
            set
            {
                m_TGDelayTimeOfDUTForUWBand3 = value;
            }
        }

        public override double TGDelayTimeOfDUTForUWBand4
        {
            get
            {
                return m_TGDelayTimeOfDUTForUWBand4;
            }
            set
            {
                m_TGDelayTimeOfDUTForUWBand4 = value;
            }
        }

        #region init and conditioning

        #region init

        #endregion init

        #region bind
        /// <summary>
        /// The base binding runs first, then the two delay calibration files get listeners. Before
        /// this call, calibration changes do not reach the delay fields.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            // Setup the Unit Calibration listeners.
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile currentCalFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("TGDelayTimeOfStandardCable") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            // The lookup result is cast with 'as', so a missing file, or one that is not a
            // BasicCalFile, gives null. In that case no listener is attached and the
            // standard-cable delays keep their current values.
            if (currentCalFile != null)
            {
                currentCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(TGDelayTimeOfStandardCableRowChanged);
            }
            // Same pattern for the DUT delay file. Its rows feed TGDelayTimeOfDUTRowChanged.
            currentCalFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("TGDelayTimeOfDUT") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (currentCalFile != null)
            {
                currentCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(TGDelayTimeOfDUTRowChanged);
            }
        }
        #endregion bind

        #endregion init and conditioning

        #region sweep
        /// <summary>
        /// Set up the sweeps 
        /// </summary>
        /// <param name="segment"></param>
        public override void SetupSweep(SweepSegmentInfo segment)
        {
            // Only index 0 passes the firstSegment guard, so VCOFrequency follows the first
            // internal TG segment alone. An empty segment list leaves VCOFrequency unchanged.
            bool firstSegment = true;
            for (int segIndex = 0; segIndex < segment.InternalTGSegments.Count; segIndex++)
            {
                if (firstSegment)
                {
                    firstSegment = false;
                    InternalTGSegment tgSegment = (InternalTGSegment)segment.InternalTGSegments[segIndex];
                    // The sweep rate is span divided by sweep time. For example, a span of 1e9
                    // over 0.1 gives 1e10.
                    VCOFrequency = GetVCOFrequency(tgSegment.InternalTGFrequencyBand, (tgSegment.InternalTGFrequencySpan / tgSegment.InternalTGSweepTime));
                }
            }
            // VCOFrequency is updated before the base setup runs, so the base sees the value for
            // this sweep.
            base.SetupSweep(segment);
        }

        /// <summary>
        /// Initialize the sweeps
        /// </summary>
        /// <param name="segments"></param>
        public override void InitializeFullSweep(System.Collections.Generic.IList<SweepSegmentInfo> segments)
        {
            // Requires at least one sweep segment holding at least one internal TG segment, and
            // that segment must be an InternalTGSegment, or the indexing or cast throws.
            SweepSegmentInfo sweepSeg = segments[0];
            InternalTGSegment tgSegment = (InternalTGSegment)sweepSeg.InternalTGSegments[0];
            // A negative manual track delay leaves the calibrated DUT delays in place. Zero or
            // more overwrites them, and the overwritten values persist in the fields for later
            // sweeps until a cal row or setter changes them.
            if (tgSegment.ManualTrackDelayTime >= 0)
            {
                // RF band 0 and UW bands 1 to 3 receive the negated manual value. For example, a
                // manual delay of 5e-9 stores -5e-9 for those bands.
                double manualTrackDelayTime = -1 * tgSegment.ManualTrackDelayTime;
                TGDelayTimeOfDUTForRFBand0 = manualTrackDelayTime;
                TGDelayTimeOfDUTForUWBand1 = manualTrackDelayTime;
                TGDelayTimeOfDUTForUWBand2 = manualTrackDelayTime;
                TGDelayTimeOfDUTForUWBand3 = manualTrackDelayTime;
                TGDelayTimeOfDUTForUWBand4 = tgSegment.ManualTrackDelayTime;
            }
            // This runs after any manual override, so the VCO frequency for this sweep already
            // includes the new DUT delays.
            VCOFrequency = GetVCOFrequency(tgSegment.InternalTGFrequencyBand, (tgSegment.InternalTGFrequencySpan / tgSegment.InternalTGSweepTime));
            base.InitializeFullSweep(segments);
        }
        #endregion sweep

        #region private virtual property getters
        /// <summary>
        /// Returns the base constant plus sweepRate times the sum of the band's standard-cable and
        /// DUT delays. For example, with a rate of 1e10 and delays of 3e-9 and -1e-9, the offset is
        /// 20, giving 322500020.
        /// </summary>
        private double GetVCOFrequency(HADS.TrackingGeneratorEnums.FrequencyBandEnum frequencyBand, double sweepRate)
        {
            double delayTimeOfStandardCable = 0;
            // A band not listed here keeps a delay of 0, and the result is then the base constant
            // regardless of the sweep rate.
            switch (frequencyBand)
            {
                case HADS.TrackingGeneratorEnums.FrequencyBandEnum.RFBand0:
                    delayTimeOfStandardCable = TGDelayTimeOfStandardCableForRFBand0 + TGDelayTimeOfDUTForRFBand0;
                    break;
                case HADS.TrackingGeneratorEnums.FrequencyBandEnum.UWBand1:
                    delayTimeOfStandardCable = TGDelayTimeOfStandardCableForUWBand1 + TGDelayTimeOfDUTForUWBand1;
                    break;
                case HADS.TrackingGeneratorEnums.FrequencyBandEnum.UWBand2:
                    delayTimeOfStandardCable = TGDelayTimeOfStandardCableForUWBand2 + TGDelayTimeOfDUTForUWBand2;
                    break;
                case HADS.TrackingGeneratorEnums.FrequencyBandEnum.UWBand3:
                    delayTimeOfStandardCable = TGDelayTimeOfStandardCableForUWBand3 + TGDelayTimeOfDUTForUWBand3;
                    break;
                case HADS.TrackingGeneratorEnums.FrequencyBandEnum.UWBand4:
                    delayTimeOfStandardCable = TGDelayTimeOfStandardCableForUWBand4 + TGDelayTimeOfDUTForUWBand4;
                    break;
            }
            return (322500000 + (sweepRate * delayTimeOfStandardCable));
        }
        #endregion private virtual property getters

        #region resync/power calls

        #endregion resync/power calls

        #region bind  

        /// <summary>
        /// Row indices 0 to 4 map to RF band 0 and UW bands 1 to 4. Any other index is ignored.
        /// Fields are written directly, not through the property setters.
        /// </summary>
        private void TGDelayTimeOfStandardCableRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            switch (index)
            {
                case 0:
                    m_TGDelayTimeOfStandardCableForRFBand0 = value;
                    break;
                case 1:
                    m_TGDelayTimeOfStandardCableForUWBand1 = value;
                    break;
                case 2:
                    m_TGDelayTimeOfStandardCableForUWBand2 = value;
                    break;
                case 3:
                    m_TGDelayTimeOfStandardCableForUWBand3 = value;
                    break;
                case 4:
                    m_TGDelayTimeOfStandardCableForUWBand4 = value;
                    break;
            }
        }

        /// <summary>
        /// Uses the same index-to-band mapping as the standard-cable handler, applied to the DUT
        /// delay fields.
        /// </summary>
        private void TGDelayTimeOfDUTRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            switch (index)
            {
                case 0:
                    m_TGDelayTimeOfDUTForRFBand0 = value;
                    break;
                case 1:
                    m_TGDelayTimeOfDUTForUWBand1 = value;
                    break;
                case 2:
                    m_TGDelayTimeOfDUTForUWBand2 = value;
                    break;
                case 3:
                    m_TGDelayTimeOfDUTForUWBand3 = value;
                    break;
                case 4:
                    m_TGDelayTimeOfDUTForUWBand4 = value;
                    break;
            }
        }
        #endregion bind
    }
}
