/*
 * Drives one hardware revision of an RF preselector, which sends the signal through a through,
 * conducted or radiated filter path, tunes the radiated filter and sets overload thresholds and
 * preamp state. Bind must run first, because it fetches every hardware object this class uses by
 * name from the hardware manager and subscribes to the cal file that holds the maximum sweep
 * rates. For each sweep, PreviewFullSweep builds one RFPreselectorSegment per LO segment with
 * band, range, rate, pre-sweep time and preamp gain. InitializeFullSweep then adds overload DAC
 * and register values and keeps the active segments, and SetupSweep programs the routes and
 * thresholds for each segment. The route and band lock setters only store their value, without
 * touching hardware, when Name contains "PredictSettings", and otherwise reprogram only on a
 * change or while m_sync is set.
 */
using System;
using System.Collections.Generic;

using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Adds the radiated and conducted filter controls, input control, overload calculator and
    /// R-band switch of this revision to the base preselector. It overrides routing, band mapping
    /// and sweep preparation to use them.
    /// </summary>
    public class RFPreselectorRev1 : RFPreselector
    {
        // Added Class Members
        //
        private RadiatedFilterControlRev1 m_radiatedFilterControlRev1;
        /// <summary>
        /// Conducted-path filter control: band select, variable step attenuator, preamp and
        /// per-sweep setup.
        /// </summary>
        private ConductedFilterControlRev1 m_conductedFilterControlRev1;
        /// <summary>
        /// Input control: overload interrupt clear, reset and reporting, per-path overload
        /// thresholds and the preamp state that overload handling acts on.
        /// </summary>
        private RFPreselInputControlRev1 m_rfpreselInputControlRev1;
        /// <summary>
        /// Computes overload DAC values, both per input port and per segment band, frequency range
        /// and resolution bandwidth.
        /// </summary>
        private RFPreselOverloadRev1 m_RFPreselOverloadRev1;
        /// <summary>
        /// Switch that is closed when RFPreselRBandState is true and opened when it is false.
        /// </summary>
        private BasicSwitch m_rfpPreselRBandSwitch;
        /// <summary>
        /// Last R-band state written. The setter compares against it so that an unchanged value
        /// does not toggle the switch again unless m_sync is set.
        /// </summary>
        private bool m_RBandState;

        /// <summary>
        /// Only sets fields: the revision name plus the LO nulling index and last band break index.
        /// MapLOBandtoFilterBand overwrites both indices on every call, depending on
        /// m_LONullingSupported.
        /// </summary>
        public RFPreselectorRev1()
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "Constructing RFPreselectorRev1 object");
            m_hardwareStatistics = null;

            // Deviations
            m_RFPreselRevName = "RFPreselectorRev1";
            // 9 and 15 are the same values the LO-nulling branch of MapLOBandtoFilterBand assigns,
            // so the defaults match that mapping until the first call.
            m_RFPreselLONullingIndex = 9;
            m_RFPreselLastBandBreakIndex = 15;

        }

        #region RFPreselectorRev1 attribute definition
        /// <summary>
        /// Selects whether the signal passes through the preselector filters or bypasses them, by
        /// setting the through-path switch.
        /// </summary>
        public override RFPreselector.RFPreselectorRouteSelectEnum RFPreselectorRoute
        {
            get
            {
                return m_rfpreselectorRoute;
            }
            set
            {
                // Any name containing the text matches, so the check counts on naming alone to
                // pick the prediction-only instance.
                if (Name.IndexOf("PredictSettings") >= 0)
                {
                    // Do nothing. Programming a new value would automatically set
                    // the hardware. We want to avoid hardware here. 

                    // Just store the value in member variable
                    m_rfpreselectorRoute = value;
                    return;
                }

                // Redundant writes are skipped, so the overload clear sequence below runs only
                // when the route really changes or a resync is forced.
                if ((m_rfpreselectorRoute != value) || m_sync == true)
                {
                    m_rfpreselectorRoute = value;

                    // Program switch per requested mode
                    switch (value)
                    {
                        case RFPreselectorRouteSelectEnum.Preselected:
                            // Preselected opens the through-path switch and Bypassed closes it.
                            // Any other enum value is stored without moving the switch, but the
                            // clear sequence still runs.
                            m_rfpThruPathSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            break;
                        case RFPreselectorRouteSelectEnum.Bypassed:
                            m_rfpThruPathSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                            break;
                    }

                    // Wait for some time before clearing Hardware Overload bits to avoid Harware overload due previous routing.
                    SystemTimer.Tarry(20 / 1000.0);   //  20 mS
                    // The order is clear the interrupt status, reset the latched overload, then
                    // query and report. The reported status then reflects only what happened after
                    // the new route settled for 20 ms.
                    m_rfpreselInputControlRev1.InterruptStatusClear();
                    m_rfpreselInputControlRev1.ResetHardwareOverload();
                    m_rfpreselInputControlRev1.QueryRFPreselOverloadStatus();
                    m_rfpreselInputControlRev1.ReportRFPreselOverloadStatus();
                }
            }
        }

        /// <summary>
        /// Locking a band picks the filter path and, for conducted or radiated bands, passes the
        /// band to that path's band select.
        /// </summary>
        public override RFPreselectorBand RFPreselBandLock
        {
            get
            {
                return m_rfpreselBandLock;
            }
            set
            {
                if (Name.IndexOf("PredictSettings") >= 0)
                {
                    // Do nothing. Programming a new value would automatically set
                    // the hardware. We want to avoid hardware here. 

                    // Just store the value in member variable
                    m_rfpreselBandLock = value;

                    return;
                }

                // As with the route, the hardware is written only on a change or while m_sync is
                // set.
                if ((m_rfpreselBandLock != value) || m_sync == true)
                {
                    // The value is stored before any branch. A band that is neither Through,
                    // conducted nor radiated is kept without any hardware write.
                    m_rfpreselBandLock = value;
                    //Through Mode
                    if (m_rfpreselBandLock.EnumeratedValue == RFPresel_BandLockEnum.RFPresel_Through)
                    {
                        //Bypassed
                        this.FilterRoute = RFPreselector.FilterPathEnum.Through;
                        // In Through mode both variable step attenuators are set to 0.0. Neither
                        // filter's band select is changed.
                        m_conductedFilterControlRev1.ConductedVarStepAtt = 0.0;
                        m_radiatedFilterControlRev1.RadVarStepAtt = 0.0;
                    }
                    else if (m_rfpreselBandLock.IsConductedBand)
                    {
                        // FilterRoute is set before BandSelect, so the path is switched before the
                        // band is programmed on it. The same order is used for the radiated
                        // branch.
                        FilterRoute = RFPreselector.FilterPathEnum.Conducted;
                        m_conductedFilterControlRev1.BandSelect = m_rfpreselBandLock;
                    }
                    else if (m_rfpreselBandLock.IsRadiatedBand)
                    {
                        FilterRoute = RFPreselector.FilterPathEnum.Radiated;
                        m_radiatedFilterControlRev1.BandSelect = m_rfpreselBandLock;
                    }

                }
            }
        }

        /// <summary>
        /// Returns 19 strings of the form "label,startFreq,stopFreq". Two rows come from each of
        /// the first two THR frequency pairs, plus THR2 (30E6 to 3.6E9) and THR3 (20 to 3.6E9).
        /// Seven COND rows follow, plus COND12 (10E6 to 30E6), then seven RAD rows RAD0 to RAD6.
        /// </summary>
        public override string[] RFPreselFilterFreqRange()
        {
            int index = 0;
            // The order here fixes the row order in the result: THR rows first, then COND, then
            // RAD.
            string[] FilterBands = new string[] { "THR", "COND", "RAD" };
            // Each list holds band edges, so n frequencies give n-1 adjacent bands. Each band's
            // stop is the next band's start.
            string[] THRFrequency = new string[] { "20", "2E6", "30E6" }; // 3 freqs 2 bands
            string[] CONDFrequency = new string[] { "20", "150E3", "1E6", "2E6", "3E6", "5E6", "8E6", "11E6" }; // 8 freqs 7 bands
            string[] RADFrequency = new string[] { "30E6", "70E6", "150E6", "300E6", "600E6", "1E9", "2E9", "3.6E9" };  // 8 freqs 7 bands

            // Size is 7 + 7 + 2 + 3 = 19. The +3 covers the two extra THR rows and the one extra
            // COND row, so adding a frequency or a manual row needs this size changed or the
            // writes run out of bounds.
            string[] CondFrequency = new string[CONDFrequency.Length - 1 + RADFrequency.Length - 1 + THRFrequency.Length - 1 + 3]; // 19 rows
            // Labels for the seven COND rows, taken by position j. The fourth and fifth bands
            // share the number 4 with suffixes _1 and _2.
            string[] bandIndex = new string[] { "1", "2", "3", "4_1", "4_2", "5", "6" };

            for (int i = 0; i < FilterBands.Length; i++)
            {
                string[] Frequency;

                // Contains is used instead of equality, so the label only has to include the
                // substring.
                if (FilterBands[i].Contains("COND"))
                {
                    Frequency = CONDFrequency;
                }
                else if (FilterBands[i].Contains("THR"))
                {
                    Frequency = THRFrequency;
                }
                else
                {
                    Frequency = RADFrequency;
                }

                int j = 0;
                // Stops one short of the end because each row uses Frequency[j] as start and
                // Frequency[j + 1] as stop. For example, j = 0 for COND gives "COND1,20,150E3".
                for (j = 0; j < Frequency.Length - 1; j++)
                {
                    if (FilterBands[i].Contains("COND"))
                    {
                        // COND rows take their label from bandIndex. For example, j = 3 gives
                        // "COND4_1,2E6,3E6".
                        CondFrequency[index] = string.Format("{0}{1},{2}", FilterBands[i], bandIndex[j], Frequency[j]);
                    }
                    else
                    {
                        // THR and RAD rows are labelled with the plain loop index. For example,
                        // RAD with j = 6 gives "RAD6,2E9,3.6E9".
                        CondFrequency[index] = string.Format("{0}{1},{2}", FilterBands[i], j.ToString(), Frequency[j]);
                    }

                    // Appends the stop frequency to the row started on the line above.
                    CondFrequency[index] = string.Format("{0},{1}", CondFrequency[index], Frequency[j + 1]);
                    index++;
                }

                // After THR1, j is set to 2, which gives "THR2,30E6,3.6E9". The pre-increment then
                // gives "THR3,20,3.6E9", so the full through range is listed as well.
                if (FilterBands[i].Contains("THR"))
                {
                    j = THRFrequency.Length - 1;
                    CondFrequency[index] = string.Format("{0}{1},{2}", FilterBands[i], j.ToString(), "30E6");
                    CondFrequency[index] = string.Format("{0},{1}", CondFrequency[index], "3.6E9");
                    index++;

                    CondFrequency[index] = string.Format("{0}{1},{2}", FilterBands[i], (j += 1).ToString(), "20");
                    CondFrequency[index] = string.Format("{0},{1}", CondFrequency[index], "3.6E9");
                    j = 0;
                    index++;
                }

                // A single fixed COND row is added after the seven table-driven ones, so the
                // conducted list also covers 10E6 to 30E6.
                if (FilterBands[i].Contains("COND"))
                {
                    // Adding "S" band manually // COND12,10E6,30E6
                    CondFrequency[index] = string.Format("{0}{1},{2}", FilterBands[i], "12", "10E6");
                    CondFrequency[index] = string.Format("{0},{1}", CondFrequency[index], "30E6");
                    index++;
                }
                j = 0;
            }

            return CondFrequency;
        }

        /// <summary>
        /// The getter returns the cached value and does not read the hardware back.
        /// </summary>
        public override double RadiatedFilterTuningFrequency
        {
            get
            {
                return m_tunedFreq;
            }
            set
            {
                // Sweeping is turned off before the center frequency register is loaded, and the
                // sweep strobe is reset only after the new value is cached. The filter is left
                // parked at a fixed frequency.
                m_radiatedFilterControlRev1.SweepEnable = false;
                m_radiatedFilterControlRev1.CenterFreqRegister = ComputeFreqCount4Register(value);
                m_tunedFreq = value;
                m_radiatedFilterControlRev1.ResetSweepStrobe();
            }
        }

        /// <summary>
        /// The setter writes all three controls. The getter ORs only the radiated and conducted
        /// states, so it reads true if either filter path has the preamp on.
        /// </summary>
        public override bool RFPreselPreampState
        {
            set
            {
                m_radiatedFilterControlRev1.RadiatedPreampState = value;
                m_conductedFilterControlRev1.ConductedPreampState = value;
                m_rfpreselInputControlRev1.RFPreselPreampState = value;  // Required overload disables preamp per Preamp Overload settings.
            }
            get
            {
                return m_radiatedFilterControlRev1.RadiatedPreampState || m_conductedFilterControlRev1.ConductedPreampState;
            }
        }

        /// <summary>
        /// Controls the R-band switch used for the upper radiated bands. SetupSweep sets it for
        /// 1G-2G and 2G-3G7 segments or band locks.
        /// </summary>
        public virtual bool RFPreselRBandState
        {
            set
            {
                if ((m_RBandState != value) || m_sync == true)
                {
                    m_RBandState = value;
                    // True closes the switch and false opens it. The 20 ms wait after a real
                    // change lets it settle before later hardware writes.
                    m_rfpPreselRBandSwitch.SwitchPosition = m_RBandState ? BasicSwitch.PositionEnum.Closed : BasicSwitch.PositionEnum.Opened;
                    SystemTimer.Tarry(20 / 1000.0);   //  20 mS
                }
            }
            get
            {
                return m_RBandState;
            }
        }
        #endregion RFPreselectorRev1 attribute definition

        #region RFPreselectorRev1 operation definition
        // Constant Filter maping per LO Band Break defined in the Enum'RFPreselFilterBandConsts'
        // LO internal band break: { 20k, 150k, 1M, 2M, 3M, 5M, 8M, 10M, 13M, 30M, 70M, 150M, 300M, 600M, 1G, 2G, 3.7G }
        public override void PreviewFullSweep(IList<SweepSegmentInfo> segments, double startBucketCenterFreq, double span, IFTypes ifType, double resBW = 0, RFPresel_BandLockEnum rfPreselBandLock = RFPresel_BandLockEnum.RFPresel_UnDefined)
        {
            // The overload DAC for the selected input port is generated once, before any segment
            // is processed.
            if (RfSignalInput2Selected)
            {
                // LO Coupled power coming on RF Input 2
                m_RFPreselOverloadRev1.GenerateOverloadDacValue(RFPreselOverload.InputPortSelectEnum.RFInput2);
            }
            else
            {
                // RF Signal coming on RF Input1
                m_RFPreselOverloadRev1.GenerateOverloadDacValue(RFPreselOverload.InputPortSelectEnum.RFInput1);
            }

            // Non-generic enumeration with a cast on each element. Anything in the list that is
            // not a SweepSegmentInfo throws InvalidCastException.
            System.Collections.IEnumerator en = segments.GetEnumerator();
            bool incomingPreampMode = false;
            while (en.MoveNext())
            {
                SweepSegmentInfo segmentInfo = (SweepSegmentInfo)en.Current;
                // Each sweep segment's preamp request is copied into every preselector segment
                // made from its LO segments.
                incomingPreampMode = segmentInfo.RfPreselPreAmpState;

                // Tasks:
                // 1) Decide wheather RFPreselectoris required for LOSegment in question.
                // 2) Calculate Overload Dac per Input Power, RBW and other parameters
                // 3) Keep the data on individual RFPreselectorSegments

                // 1. RFPreselector Segmentation Calculations
                if (segmentInfo.RFPreselectorSegments != null)
                {
                    // Results from an earlier preview are discarded, so repeated previews do not
                    // pile up segments.
                    segmentInfo.RFPreselectorSegments.Clear();
                }
                else
                {
                    // A null container is treated as a caller error. Processing stops here, and
                    // earlier sweep segments keep their new results.
                    throw new System.Exception("RFPreselectorRev1::PreviewFullSweep(); missing RFPreselectorSegments container");
                }

                System.Collections.IEnumerator RFPreen = segmentInfo.LOSegments.GetEnumerator();
                while (RFPreen.MoveNext())
                {
                    // Exactly one RFPreselectorSegment is added per LO segment, whichever branch
                    // runs. This keeps RFPreselectorSegments index-aligned with LOSegments, and
                    // InitializeFullSweep depends on that when it reads both with the same index.
                    LODataAcqSegment current = (LODataAcqSegment)RFPreen.Current;
                    // Automatic use needs no band lock, plus either BandLock 0 with this LO
                    // segment in RF band 0, or BandLock -1 with the sweep segment routed through
                    // RFBand0. Failing that, a band lock alone activates the segment.
                    RFPreselectorSegment RFPreSegment = new RFPreselectorSegment();

                    // LO Segment within RF Preselector Band //LO Band=0 or 1
                    if (RFPreselBandLock == RFPresel_BandLockEnum.RFPresel_UnDefined && ((BandLock == 0 && current.RFBand == 0) || (BandLock == -1 && segmentInfo.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)))
                    {
                        // Only data acquisition segments are made active. Others in band 0 are
                        // added without being set active here.
                        if (current.SegmentType == SegmentType.DataAcq)
                        {
                            RFPreSegment.RFPreselectorActive = true;
                            RFPreSegment.RFPreselPreampMode = incomingPreampMode;
                            // During TDS the band comes from the midpoint of the acquired range.
                            // Otherwise it comes from the sweep segment's band break index through
                            // the LO-nulling-aware mapping.
                            RFPreSegment.Band = IsTDSRunning ? MapLOBandtoFilterBandForTDS(current.DataAcqStart.Freq, current.DataAcqStop.Freq) : MapLOBandtoFilterBand(segmentInfo.BandBreakIndex);
                            RFPreSegment.StartFreq = current.DataAcqStart.Freq;   // RF Preselector Start Freq
                            RFPreSegment.StopFreq = current.DataAcqStop.Freq;   // RF Preselector Stop Freq

                            // Computing Maximum Sweeprate and RFPReselector Sweeprate
                            current.SweepRate = current.MaximumSweepRate = GetRFPreselSegmentMaxSweepRate(current.LOBandIndex);
                            // The LO segment's own SweepRate and MaximumSweepRate are overwritten,
                            // capping the LO sweep to the preselector's limit for its LO band. The
                            // pre-sweep time adds the time to sweep from Start to DataAcqStart to
                            // the LO SweepDelay. For example, a SweepDelay of 0.001 and a 2e6 gap
                            // at rate 2e10 give 0.0011.
                            RFPreSegment.SweepRate = current.SweepRate;

                            // Preselector presweeptime  = Preselector settle time      - overlapping           + Move time  to  DataAcqStart
                            //                           = (LO tuning time + LO Settle) - start bucket Settle   + (LO start - RFPreselstart /RFPreselectorSweeprate )
                            RFPreSegment.PreSweepTime = current.SweepDelay + Math.Abs(current.Start.Freq - current.DataAcqStart.Freq) / current.SweepRate;

                            // Calculating Preselector Preampgain
                            RFPreSegment.RFPreselPreampGain = GetRFPreselPreampGain(RFPreSegment.RFPreselPreampMode, RFPreSegment.Band);
                        }
                    }
                    // RF Band1=2, RF Band2=3, IF2 = 4, SGBand=5
                    else if ((RFPreselBandLock != RFPresel_BandLockEnum.RFPresel_UnDefined))
                    {
                        // LBIST Testing:
                        // We are testing RFPreselector Paths now. In future we expect a config key will tell us
                        // whether routing needs to be bypassed or not.
                        // We will require Offset Table for SA Mixer filter paths if need be, else Preselector Local Path has always small +ve offset
                        RFPreSegment.RFPreselectorActive = true;  // Preselector is active because of band lock
                        // Under a band lock, every LO segment is made active, data acquisition or
                        // not, and its band is the locked band instead of a mapped one.
                        RFPreSegment.RFPreselPreampMode = incomingPreampMode;
                        RFPreSegment.Band = RFPreselBandLock;
                        RFPreSegment.SweepRate = 0;    // not used in RFPreselector_GetPreselFilterCodes
                        RFPreSegment.PreSweepTime = 0; // not used in RFPreselector_GetPreselFilterCodes
                        // A locked radiated band sits at the current tuning frequency. Other
                        // locked bands use the sweep segment's start frequency, so start and stop
                        // are equal either way.
                        if (RFPreSegment.Band.IsRadiatedBand)
                        {
                            // Radiated Band is locked/Chain is connected in Bypass code.
                            RFPreSegment.StartFreq = RadiatedFilterTuningFrequency;
                            RFPreSegment.StopFreq = RadiatedFilterTuningFrequency;
                        }
                        else
                        {
                            RFPreSegment.StartFreq = segmentInfo.StartFreq;
                            RFPreSegment.StopFreq = segmentInfo.StartFreq;
                        }
                        RFPreSegment.RFPreselPreampGain = GetRFPreselPreampGain(RFPreSegment.RFPreselPreampMode, RFPreSegment.Band);
                    }

                    // Set on every segment, active or not.
                    RFPreSegment.IFType = ifType;  // can be used by HardwareDataAcquisition
                    segmentInfo.RFPreselectorSegments.Add(RFPreSegment);
                }
            }
        }

        // Program RFPreselectors including DACs for sweep
        public override void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            // Skip if we are using RAMPDAC sweeping
            if (m_radiatedFilterControlRev1.UseRampDac)
            {
                // With ramp DAC sweeping no segment data is prepared here, and
                // m_RFPreselectorSegments is left as it was.
                return;
            }

            // Tasks:
            //  1) Calculate Overload Dac per for each Data Acq segment
            //  2) Program RFP active LO segment (the LO segment LODataAcqSegment has what we need to program PLL & HW)

            List<RFPreselectorSegment> activeSweepSegments = new List<RFPreselectorSegment>();
            // Reads RFPreselectorSegments filled by PreviewFullSweep, so this must run after it
            // for the same segments.
            for (int i = 0; i < segments.Count; i++)
            {
                SweepSegmentInfo segment = segments[i];
                for (int j = 0; j < segment.RFPreselectorSegments.Count; j++)
                {
                    RFPreselectorSegment currentSegment = (RFPreselectorSegment)segment.RFPreselectorSegments[j];
                    // Same index j as the preselector segment. This is valid only because
                    // PreviewFullSweep adds exactly one preselector segment per LO segment.
                    LODataAcqSegment currentLOSegment = (LODataAcqSegment)segment.LOSegments[j];
                    // Calculate Overload DAC per LO Segment and ResBw - Commom for IF2 and RF 
                    if (currentSegment.RFPreselectorActive)
                    {
                        // Set whenever any active segment is found.
                        m_isFirstAcquisition = true;
                        // The overload DAC is computed for every active segment, conducted or
                        // radiated. It uses the band, range, selected input port, the LO segment's
                        // resolution bandwidth and any band lock.
                        currentSegment.RFPreselOverloadDac = m_RFPreselOverloadRev1.CalculatedOverloadDacValueWithTempCoeff(currentSegment.Band, currentSegment.StartFreq, currentSegment.StopFreq, RfSignalInput2Selected ? RFPreselOverload.InputPortSelectEnum.RFInput2 : RFPreselOverload.InputPortSelectEnum.RFInput1, currentLOSegment.ResBw, RFPreselBandLock);

                        // Only radiated segments get tuning registers. Conducted ones keep just
                        // the overload DAC.
                        if (currentSegment.Band.IsRadiatedBand)
                        {
                            if (RFPreselBandLock == RFPresel_BandLockEnum.RFPresel_UnDefined)
                            {
                                // Without a lock, the range is widened to start at the LO Start,
                                // not DataAcqStart. The pre-sweep time then drops to SweepDelay
                                // alone, because the move to DataAcqStart is now part of the
                                // sweep.
                                currentSegment.StartFreq = currentLOSegment.Start.Freq;
                                currentSegment.StopFreq = currentLOSegment.DataAcqStop.Freq;
                                currentSegment.SweepRate = currentLOSegment.SweepRate;
                                currentSegment.PreSweepTime = currentLOSegment.SweepDelay;
                                currentSegment.IsStepModeEnable = currentLOSegment.RFPreselStepMode;
                            }

                            // Program the filter tuning registers
                            if (currentLOSegment.RFPreselStepMode)
                            {
                                // The acquired span is divided over the bucket intervals. For
                                // example, 1e8 to 2e8 with 101 buckets gives a step of 1e6.
                                double stepSize = (currentLOSegment.DataAcqStop.Freq - currentLOSegment.DataAcqStart.Freq) / (segment.NBuckets - 1);
                                // In step mode the start frequency and the step size are each
                                // split into LSB and MSB registers. Without step mode, only the
                                // single start count register is used.
                                currentSegment.ExtendedStartStepFreqRegister = ComputeStepFreqLSB4Register(currentSegment.StartFreq);
                                currentSegment.StartFreqRegister = ComputeStepFreqMSB4Register(currentSegment.StartFreq);
                                currentSegment.StepSizeLSBRegister = ComputeStepFreqLSB4Register(stepSize);
                                currentSegment.StepSizeMSBRegister = ComputeStepFreqMSB4Register(stepSize);
                            }
                            else
                            {
                                currentSegment.StartFreqRegister = ComputeFreqCount4Register(currentSegment.StartFreq);
                            }
                            currentSegment.StopFreqRegister = ComputeFreqCount4Register(currentSegment.StopFreq);
                            // The rate is scaled by 1e-9 before conversion. For example, 2e10 is
                            // passed as 20.
                            currentSegment.SweepRateRegister = ComputeSweepRate4Register(currentSegment.SweepRate / 1e9);
                            currentSegment.DelayAfterINT_SWPRegister = ComputeDelayAfterINTSWP4Register(currentSegment.PreSweepTime);
                        }

                        // Inactive segments are dropped. The list is turned into an array and
                        // stored in m_RFPreselectorSegments, in sweep order.
                        activeSweepSegments.Add(currentSegment);
                    }
                }
            }

            // Gotta do it this way for DSP
            m_RFPreselectorSegments = activeSweepSegments.ToArray();
        }

        // Send Commands to the instrument to setup for sweep
        public override void SetupSweep(SweepSegmentInfo segment)
        {
            // With ramp DAC sweeping, only the R-band switch is set: closed exactly when the band
            // lock is 1G-2G or 2G-3G7.
            if (m_radiatedFilterControlRev1.UseRampDac)
            {
                RFPreselRBandState = (RFPreselBandLock == RFPresel_BandLockEnum.RFPresel_Radiated_1G_2G || RFPreselBandLock == RFPresel_BandLockEnum.RFPresel_Radiated_2G_3G7); // RFP Band 2 OR Band 3 
                return;
            }

            // Each preselector segment reprograms the shared hardware in turn, so with several
            // segments the last one's route, thresholds and preamp remain in effect.
            for (int i = 0; i < segment.RFPreselectorSegments.Count; i++)
            {
                RFPreselectorSegment rfpSegment = (RFPreselectorSegment)segment.RFPreselectorSegments[i];
                // Preamp state is applied before the path is chosen, even for bypassed segments.
                RFPreselPreampState = rfpSegment.RFPreselPreampMode;

                if ((m_radiatedFilterControlRev1 != null) && (rfpSegment.RFPreselectorActive == true) && rfpSegment.Band.IsRadiatedBand)
                {
                    //Preselected
                    RFPreselectorRoute = RFPreselector.RFPreselectorRouteSelectEnum.Preselected;
                    FilterRoute = RFPreselector.FilterPathEnum.Radiated;
                    // The unused conducted path gets 1023 and the radiated path gets the segment's
                    // computed DAC. The conducted branch below mirrors this.
                    m_rfpreselInputControlRev1.ConductedOverloadThreshold = 1023;
                    m_rfpreselInputControlRev1.RadiatedOverloadThreshold = rfpSegment.RFPreselOverloadDac;
                    m_radiatedFilterControlRev1.SetupSweep(segment);

                    // Reset Radiated section status so sweep does not trigger a stop
                    m_rfpreselInputControlRev1.ResetHardwareOverload();
                    // Set after the overload reset. The switch closes for segments in the 1G band
                    // or the 2G-3G7 band and opens for the rest.
                    RFPreselRBandState = (rfpSegment.Band.Is1GBand || rfpSegment.Band == RFPresel_BandLockEnum.RFPresel_Radiated_2G_3G7);
                }
                else if ((m_conductedFilterControlRev1 != null) && (rfpSegment.RFPreselectorActive == true) && rfpSegment.Band.IsConductedBand)
                {
                    //Preselected
                    RFPreselectorRoute = RFPreselector.RFPreselectorRouteSelectEnum.Preselected;
                    // Unlike the radiated branch, the R-band switch is left in its current state.
                    FilterRoute = RFPreselector.FilterPathEnum.Conducted;
                    m_rfpreselInputControlRev1.RadiatedOverloadThreshold = 1023;
                    m_rfpreselInputControlRev1.ConductedOverloadThreshold = rfpSegment.RFPreselOverloadDac;
                    m_conductedFilterControlRev1.SetupSweep(segment);

                    // Reset Conducted section status so sweep does not trigger a stop
                    m_rfpreselInputControlRev1.ResetHardwareOverload();
                }
                else if (rfpSegment.RFPreselectorActive == false)
                {
                    //Bypassed
                    this.RFPreselectorRoute = RFPreselector.RFPreselectorRouteSelectEnum.Bypassed;
                }
            }
        }

        /// <summary>
        /// Always bypasses. For RFBand0 routing it also selects the input-through cal path and
        /// turns the preamp off before switching the route.
        /// </summary>
        public override void SetupSweepBypass(SweepSegmentInfo segment)
        {
            if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
            {
                CalSignalRoute = RFPresel_CalPathEnum.RFPresel_InputThrough;
                RFPreselPreampState = false;
            }

            RFPreselectorRoute = RFPreselector.RFPreselectorRouteSelectEnum.Bypassed;
        }

        public override void Bind(HardwareManager hwMgr)
        {
            // The base binding runs first. The lookups below use "as", so a missing or differently
            // typed device leaves the field null, and later calls on it throw.
            base.Bind(hwMgr);

            this.m_rfpreselInputControlRev1 = hwMgr.GetHardware("InputControl") as HADS.RFPreselInputControlRev1;
            this.m_radiatedFilterControlRev1 = hwMgr.GetHardware("RadiatedControl") as HADS.RadiatedFilterControlRev1;
            this.m_conductedFilterControlRev1 = hwMgr.GetHardware("ConductedControl") as HADS.ConductedFilterControlRev1;
            this.m_rfpPreselRBandSwitch = hwMgr.GetHardware("RFPreselRBandSwitch") as HADS.BasicSwitch;
            this.m_RFPreselOverloadRev1 = hwMgr.GetHardware("RFPreselOverload") as HADS.RFPreselOverloadRev1;

            // The handler keeps the static maximum sweep rates in step with the cal file. If the
            // file is not found, the static defaults stay in use.
            BasicCalFile basicCalFile = AlignDataFactory.Instance.GetCalFile("YTOLOMaxFundamentalSweepRatesWithPS") as BasicCalFile;
            if (basicCalFile != null)
            {
                // The handler is stored in a static field, and each Bind call adds one more
                // subscription.
                basicCalFile.ItemChanged += sm_MaxSweepRatesHandlerWithPS = new BasicCalFile.ItemChangedEventHandler(MaxSweepRatesWithPSRowChanged);
            }
        }

        // reset filter/attenuator values to default setting
        public override void Init()
        {
            // Both variable step attenuators end at 0.0, the same value a Through band lock
            // writes. Each is written 1.0 first, so the final write differs from the value before
            // it.
            base.Init();
            m_conductedFilterControlRev1.ConductedVarStepAtt = 1.0;
            m_conductedFilterControlRev1.ConductedVarStepAtt = 0.0;
            m_radiatedFilterControlRev1.RadVarStepAtt = 1.0;
            m_radiatedFilterControlRev1.RadVarStepAtt = 0.0;
        }

        /// <summary>
        /// Maps a band break index to a filter band. As a side effect it sets
        /// m_RFPreselLONullingIndex and m_RFPreselLastBandBreakIndex for the chosen mode. An index
        /// not listed gives RFPresel_UnDefined.
        /// </summary>
        public override RFPreselectorBand MapLOBandtoFilterBand(int bandBreakIndex)
        {
            RFPresel_BandLockEnum filterBandNumber = RFPresel_BandLockEnum.RFPresel_UnDefined;
            // Deviations for LO Nulling

            #region m_LONullingSupported=false
            if (m_LONullingSupported == false)
            {
                // Without LO nulling there is no nulling index, and the last index is 14, taken
                // from RFPreselFilterBandConsts.
                m_RFPreselLONullingIndex = -1;  // No LO Nulling
                m_RFPreselLastBandBreakIndex = (int)RFPreselFilterBandConsts.RadiatedFreq2G_3G7;

                switch (bandBreakIndex)
                {
                    // Indices 0 to 14 map one to one onto the bands in ascending order, so 15
                    // falls through to RFPresel_UnDefined.
                    case 0: // Conducted 20 K - 150 K
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_20k_150k;
                        break;
                    case 1:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_150k_1M;
                        break;
                    case 2:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_1M_2M;
                        break;
                    case 3:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_2M_3M;
                        break;
                    case 4:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_3M_5M;
                        break;
                    case 5:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_5M_8M;
                        break;
                    case 6:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_8M_30M;
                        break;
                    case 7:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_10M_30M;
                        break;
                    case 8:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_30M_70M;
                        break;
                    case 9:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_70M_150M;
                        break;
                    case 10:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_150M_300M;
                        break;
                    case 11:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_300M_600M;
                        break;
                    case 12:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_600M_1G;
                        break;
                    case 13:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_1G_2G;
                        break;
                    case 14:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_2G_3G7;
                        break;
                }
            }
            #endregion m_LONullingSupported=false
            #region m_LONullingSupported=true    
            else
            {
                // With LO nulling, indices 9 and 10 share the 70M-150M band, so every later index
                // maps one band lower than without nulling. For example, 12 gives 300M-600M here
                // but 600M-1G in the other branch.
                m_RFPreselLONullingIndex = 9;  // LO Nulling index is 9
                m_RFPreselLastBandBreakIndex = 15;

                switch (bandBreakIndex)
                {
                    case 0: // ConductedFreq20_150K
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_20k_150k;
                        break;
                    case 1:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_150k_1M;
                        break;
                    case 2:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_1M_2M;
                        break;
                    case 3:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_2M_3M;
                        break;
                    case 4:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_3M_5M;
                        break;
                    case 5:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_5M_8M;
                        break;
                    case 6:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_8M_30M;
                        break;
                    case 7: // RadiatedFreq10M_30M
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_10M_30M;
                        break;
                    case 8:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_30M_70M;
                        break;
                    case 9: // LO Nulling Band covers:
                    case 10:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_70M_150M;
                        break;
                    case 11:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_150M_300M;
                        break;
                    case 12:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_300M_600M;
                        break;
                    case 13:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_600M_1G;
                        break;
                    case 14:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_1G_2G;
                        break;
                    case 15:
                        filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_2G_3G7;
                        break;
                }
            }
            #endregion m_LONullingSupported=true 

            return new RFPreselectorBand(filterBandNumber);
        }

        public override RFPreselectorBand MapLOBandtoFilterBandForTDS(double StartFreq, double StopFreq)
        {
            RFPresel_BandLockEnum filterBandNumber = RFPresel_BandLockEnum.RFPresel_UnDefined;
            // Uses the midpoint of the range. For example, 1.0e9 to 1.2e9 gives 1.1e9, which
            // exceeds 1.0625e9 and so selects the 1G-2G band.
            double StartStopAverage = StartFreq + (StopFreq - StartFreq) / 2.0;

            // Comparisons are strict, so a midpoint exactly on a threshold falls to the lower
            // band. For example, exactly 2.0e9 selects 1G-2G, and anything above 3.6e9 is
            // undefined.
            if (StartStopAverage > 3.6e9)
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_UnDefined;
            }
            else if (StartStopAverage > (2.0e9)) // 2G-3G7
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_2G_3G7;
            }
            else if (StartStopAverage > (1.0625e9)) //1G-2G
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_1G_2G;
            }
            else if (StartStopAverage > (6.0500e8)) //600m-1G
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_600M_1G;
            }
            else if (StartStopAverage > (2.95e8)) //300m-600m
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_300M_600M;
            }
            else if (StartStopAverage > (1.5000e8)) //150m-300m
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_150M_300M;
            }
            else if (StartStopAverage > (7.0000e7)) //70m-150m
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_70M_150M;
            }
            else if (StartStopAverage > (3.0000e7)) //30m-70m
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_30M_70M;
            }
            else if (StartStopAverage > (1.0000e7)) //10m-30m
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Radiated_10M_30M;
            }
            else if (StartStopAverage > (0.8000e7)) //8m-10m
            {
                // Midpoints above 8e6 up to 1e7 map to the conducted 8M-30M band, while anything
                // above 1e7 is already radiated.
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_8M_30M;
            }
            else if (StartStopAverage > (0.5000e7)) //5m-8m
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_5M_8M;
            }
            else if (StartStopAverage > (0.3000e7)) //3m-5m
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_3M_5M;
            }
            else if (StartStopAverage > (0.2000e7)) //2m-3m
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_2M_3M;
            }
            else if (StartStopAverage > (0.1000e7)) //1m-2m
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_1M_2M;
            }
            else if (StartStopAverage > (0.1500e6)) //150k-1m
            {
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_150k_1M;
            }
            else //0<DC<150k
            {
                // Includes zero and negative midpoints.
                filterBandNumber = RFPresel_BandLockEnum.RFPresel_Conducted_20k_150k;
            }
            return new RFPreselectorBand(filterBandNumber);
        }
        
        #endregion RFPreselectorRev1 operation definition

        private void MaxSweepRatesWithPSRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // Each row index of the cal file maps to one static rate field. Indices 0 to 14 follow
            // the order of RFPreselFilterBandConsts, and any other index is ignored.
            int index = e.Index;
            double value = e.Value;

            switch (index)
            {
                // The fields are static, so an update from any bound instance changes the rates
                // that every instance reads.
                case 0://"RFPselectorMaxSweepRate_20-150k":
                    sm_RFPreselMaxSweepRate20_150k = value;
                    break;
                case 1://"RFPselectorMaxSweepRate_150k-1M":
                    sm_RFPreselMaxSweepRate150K_1M = value;
                    break;
                case 2://"RFPselectorMaxSweepRate_1M-2M":
                    sm_RFPreselMaxSweepRate1M_2M = value;
                    break;
                case 3://"RFPselectorMaxSweepRate_2M-3M":
                    sm_RFPreselMaxSweepRate2M_3M = value;
                    break;
                case 4://"RFPselectorMaxSweepRate_3M-5M":
                    sm_RFPreselMaxSweepRate3M_5M = value;
                    break;
                case 5://"RFPselectorMaxSweepRate_5M-8M":
                    sm_RFPreselMaxSweepRate5M_8M = value;
                    break;
                case 6://"RFPselectorMaxSweepRate_8M-11M":
                    sm_RFPreselMaxSweepRate8M_11M = value;
                    break;
                case 7://"RFPselectorMaxSweepRate_10M-30M":
                    sm_RFPreselMaxSweepRate10M_30M = value;
                    break;
                case 8://"RFPselectorMaxSweepRate_30M-70M":
                    sm_RFPreselMaxSweepRate30M_70M = value;
                    break;
                case 9://"RFPselectorMaxSweepRate_70M-150M":
                    sm_RFPreselMaxSweepRate70M_150M = value;
                    break;
                case 10://"RFPselectorMaxSweepRate_150M-300M":
                    sm_RFPreselMaxSweepRate150M_300M = value;
                    break;
                case 11://"RFPselectorMaxSweepRate_300M-600M":
                    sm_RFPreselMaxSweepRate300M_600M = value;
                    break;
                case 12://"RFPselectorMaxSweepRate_600M-1000M":
                    sm_RFPreselMaxSweepRate600M_1000M = value;
                    break;
                case 13://"RFPselectorMaxSweepRate_1G-2G":
                    sm_RFPreselMaxSweepRate1G_2G = value;
                    break;
                case 14://"RFPselectorMaxSweepRate_2G-3G7":
                    sm_RFPreselMaxSweepRate2G_3G7 = value;
                    break;
            }
        }

        // Helper Method to get the max RFPselSweeprate
        private double GetRFPreselSegmentMaxSweepRate(int LOBandIndex)
        {
            // Maps the LO band index to its maximum rate. Indices 9 and 10 both use the 70M-150M
            // rate, shifting later bands by one as the LO-nulling band mapping does. Any index
            // outside 0 to 15 gets 2e10.
            double rfPreselMaxSweepRates = 2.0e+10;

            switch (LOBandIndex)
            {
                case 0:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate20_150k;
                    break;
                case 1:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate150K_1M;
                    break;
                case 2:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate1M_2M;
                    break;
                case 3:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate2M_3M;
                    break;
                case 4:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate3M_5M;
                    break;
                case 5:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate5M_8M;
                    break;
                case 6:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate8M_11M;
                    break;
                case 7:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate10M_30M;
                    break;
                case 8:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate30M_70M;
                    break;
                case 9: // LO Nulling is not handled
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate70M_150M;
                    break;
                case 10:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate70M_150M;
                    break;
                case 11:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate150M_300M;
                    break;
                case 12:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate300M_600M;
                    break;
                case 13:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate600M_1000M;
                    break;
                case 14:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate1G_2G;
                    break;
                case 15:
                    rfPreselMaxSweepRates = sm_RFPreselMaxSweepRate2G_3G7;
                    break;
                default:
                    rfPreselMaxSweepRates = 2.0e+10;
                    break;
            }
            return rfPreselMaxSweepRates;
        }

        public override double GetRFPreselPreampGain(bool rfpPreampMode, RFPreselectorBand band)
        {
            // When RFPreselUIState is set, the gain ignores the band: 25 with preamp on and 5 with
            // it off. Otherwise the base class decides.
            if (RFPreselUIState)
            {
                if (rfpPreampMode)
                {
                    return 25;
                }
                else
                {
                    return 5;
                }
            }
            return base.GetRFPreselPreampGain(rfpPreampMode, band);
        }

        public override bool supportUlnpPath()
        {
            // This revision always reports no ULNP path.
            return false;
        }

        // Local copies of the RFP max sweep rates, updated from the alignment data
        protected static double sm_RFPreselMaxSweepRate20_150k = 6e+11;
        /// <summary>
        /// Static, so one set is shared by all instances and written by
        /// MaxSweepRatesWithPSRowChanged. Conducted bands default to 6e11, and the radiated
        /// defaults rise from 2e10 to 6e11.
        /// </summary>
        protected static double sm_RFPreselMaxSweepRate150K_1M = 6e+11;
        protected static double sm_RFPreselMaxSweepRate1M_2M = 6e+11;
        protected static double sm_RFPreselMaxSweepRate2M_3M = 6e+11;
        protected static double sm_RFPreselMaxSweepRate3M_5M = 6e+11;
        protected static double sm_RFPreselMaxSweepRate5M_8M = 6e+11;
        protected static double sm_RFPreselMaxSweepRate8M_11M = 6e+11;
        protected static double sm_RFPreselMaxSweepRate10M_30M = 2e+10;
        protected static double sm_RFPreselMaxSweepRate30M_70M = 2e+10;
        protected static double sm_RFPreselMaxSweepRate70M_150M = 2e+10;
        protected static double sm_RFPreselMaxSweepRate150M_300M = 5e+10;
        protected static double sm_RFPreselMaxSweepRate300M_600M = 7.5e+10;
        protected static double sm_RFPreselMaxSweepRate600M_1000M = 1e+11;
        protected static double sm_RFPreselMaxSweepRate1G_2G = 6e+11;
        protected static double sm_RFPreselMaxSweepRate2G_3G7 = 6e+11;

        // Filter bands (RFPreselector) concerns only 20K/150K to 3G7.
        public enum RFPreselFilterBandConsts
        {
            /// <summary>
            /// Values 0 to 14 follow the order of the non-nulling case list in
            /// MapLOBandtoFilterBand and the row indices handled in MaxSweepRatesWithPSRowChanged.
            /// RadiatedFreq2G_3G7 is the only member read, as the last band break index.
            /// </summary>
            ConductedFreq20_150K = 0,   //(10Hz - 1KHz),Filter360-370
            ConductedFreq150K_1M = 1,   //(10Hz - 1KHz),Filter360-370
            ConductedFreq1M_2M = 2,     //(10Hz - 1KHz),Filter360-370
            ConductedFreq2M_3M = 3, //30Hz-30KHz,Filter340-350
            ConductedFreq3M_5M = 4, //50Hz-56KHz,Filter320-330 [There is a 7 MHz window edge.]
            ConductedFreq5M_8M = 5,     //50Hz-200KHz,Filter300-310
            ConductedFreq8M_11M = 6, //100Hz-300KHz,Filter290-290
            RadiatedFreq10M_30M = 7,    //MinBW=300Hz,Filter280-285
            RadiatedFreq30M_70M = 8,    //MinBW=300Hz,Filter270-275
            RadiatedFreq70M_150M = 9,   //MinBW=1kHz,Filter260-265
            RadiatedFreq150M_300M = 10, //MinBW=5kHz,Filter250-255
            RadiatedFreq300M_600M = 11, //MinBW=5kHz,Filter240-245
            RadiatedFreq600M_1000M = 12,//MinBW=5kHz,Filter230-235
            RadiatedFreq1G_2G = 13, //MinBW=10kHz,Filter220-225
            RadiatedFreq2G_3G7 = 14,    //MinBW=10kHz,Filter210-215
        }

        /// <summary>
        /// Holds the most recent handler subscribed in Bind. It is static like the rate fields it
        /// updates.
        /// </summary>
        private static BasicCalFile.ItemChangedEventHandler sm_MaxSweepRatesHandlerWithPS = null;
    }
}
