/*
 * Controls an RF preselector: BasicSwitch objects pick the preselected or bypassed route, the
 * through, conducted or radiated filter path, the calibration-signal routing and the second RF
 * input. Separate control objects handle band selection, overload thresholds and the radiated
 * filter's tuning registers. Bind fetches all of this hardware from the HardwareManager, and Init
 * then forces every route to a known default. For a measurement, PreviewFullSweep builds one
 * RFPreselectorSegment per LO segment, InitializeFullSweep turns the active ones into register
 * values and collects them, and SetupSweep programs the switches and filter controls segment by
 * segment. Most setters write hardware only when the value changes or m_sync is set. An instance
 * whose Name contains "PredictSettings" only stores route and band-lock values, and Bind and Init
 * skip its hardware.
 */
namespace HADS
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Numerics;
    using System.Diagnostics;
    using PelraRel.Physics;
    using PelraRel.Physics.Logging;
    using PelraRel.Physics.Timing;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.SAPhysics.AlignData.CalFiles;

    public class RFPreselector : LogicalMeasHW
    {
        /// <summary>
        /// Preselected sends the signal through the filters and Bypassed goes around them, as the
        /// RFPreselectorRoute setter shows; the alias names share those two values, so a switch on
        /// the value treats an alias exactly like its target.
        /// </summary>
        public enum RFPreselectorRouteSelectEnum
        {
            Preselected,
            Bypassed,
            Select = Preselected, // SAGainCompensator: the preselected route
            OutBuildEstimationPath = Preselected, BypassPath = Bypassed, // names SignalPathRole uses
        }

        /// <summary>
        /// Selects which filter branch the FilterRoute setter switches in; Through closes the
        /// thru-path switch, while the other two open it and differ only in the filter switch
        /// position.
        /// </summary>
        public enum FilterPathEnum
        {
            Through,
            Conducted,
            Radiated,
        }

        #region Protected Members

        /// <summary>
        /// Cached route; since Preselected is the enum's first member with no explicit value, the
        /// field reads Preselected until it is first set.
        /// </summary>
        protected RFPreselectorRouteSelectEnum m_rfpreselectorRoute;

        /// <summary>
        /// The input control handles overload thresholds, interrupts, preamp and calibration
        /// sources; the radiated and conducted controls take band selection and per-segment sweep
        /// setup.
        /// </summary>
        protected RFPreselInputControl m_rfpreselInputControl;
        protected RadiatedFilterControl m_radiatedFilterControl;
        protected ConductedFilterControl m_conductedFilterControl;
        protected string m_RFPreselRevName;

        /// <summary>
        /// Starts at None, so PreviewFullSweep maps bands from band-break indices unless a lock is
        /// applied.
        /// </summary>
        protected RFPreselectorBand m_rfpreselBandLock = new RFPreselectorBand(RFPresel_BandLockEnum.None);
        /// <summary>
        /// Both indices are rewritten on every MapLOBandtoFilterBand call: -1 and 18 without LO
        /// nulling, 12 and 19 with it.
        /// </summary>
        protected int m_RFPreselLONullingIndex;
        protected int m_RFPreselLastBandBreakIndex;

        /// <summary>
        /// Filled by Bind; they stay null for a PredictSettings instance, which is why the route
        /// and band-lock setters of such an instance only store values.
        /// </summary>
        protected BasicSwitch m_rfpInputSwitch;
        protected BasicSwitch m_rfpCoaxialSwitch;
        protected BasicSwitch m_rfpCalSignalSwitch;
        protected BasicSwitch m_rfpThruPathSwitch;
        protected BasicSwitch m_rfpFilterSwitch;
        protected BasicSwitch m_rfp2ndInputSwitch;

        /// <summary>
        /// Flat array of active segments across the whole sweep, built by InitializeFullSweep in
        /// sweep order.
        /// </summary>
        protected RFPreselectorSegment[] m_RFPreselectorSegments;

        protected RFPreselector.FilterPathEnum m_filterPath = RFPreselector.FilterPathEnum.Through;

        protected bool m_inputPort2 = false;
        protected RFPresel_CalPathEnum m_calSignalRoute = RFPresel_CalPathEnum.ToCalSignalSwitch;

        /// <summary>
        /// Preamp gain per band, filled by the cal-file change handlers; created once in Bind and
        /// read by GetRFPreselPreampGain, which returns 0.0 for a band not present.
        /// </summary>
        protected Dictionary<RFPreselectorBand, double> m_rfpPreampOnGain = null;
        protected Dictionary<RFPreselectorBand, double> m_rfpPreampOffGain = null;
        /// <summary>
        /// Supplies overload DAC values from band, frequency range, input port and resolution
        /// bandwidth.
        /// </summary>
        protected RFPreselOverload m_RFPreselOverload;

        /// <summary>
        /// Read by PreviewFullSweep: 0 selects band-break mapping when the LO segment's RFBand is
        /// 0, and -1 selects it when the sweep segment's mix route is RFBand0.
        /// </summary>
        protected int m_BandLock;
        /// <summary>
        /// Last frequency written through RadiatedFilterTuningFrequency;
        /// MapRBandRFPreselectorCenterFrequency writes the register without updating this field.
        /// </summary>
        protected double m_tunedFreq;
        
        /// <summary>
        /// Paired with m_previousUiRFPreselEnabled, which the setter updates on every write.
        /// </summary>
        protected bool m_uiRFPreselEnabled;

        #endregion

        /// <summary>
        /// Counts position changes of the coaxial and second-input switches.
        /// </summary>
        protected HardwareStatistics m_hardwareStatistics;
        /// <summary>
        /// Init marks the preselector present here and stores its frequency range table.
        /// </summary>
        protected HWCapabilitiesContainer m_HwCapabilities;

        /// <summary>
        /// Set true again by InitializeFullSweep for each active segment and by Init.
        /// </summary>
        protected bool m_isFirstAcquisition = true;
        protected bool m_isTDSRunning = false;
        protected bool m_RFPreselUIState = false;
        protected bool m_previousUiRFPreselEnabled = false;
        /// <summary>
        /// Set in Bind; selects which band-break table MapLOBandtoFilterBand uses.
        /// </summary>
        protected bool m_LONullingSupported;

        protected RFPresel_Filter_Selection m_RFPreselFilterSelected = RFPresel_Filter_Selection.Through;
        protected bool m_ForceRFPreselectorRouteforAlignment = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public RFPreselector()
        {
            // Statistics are attached in Bind; the route and second-input setters record switch
            // changes into them.
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing FilterControl object");
            m_hardwareStatistics = null;

            m_RFPreselRevName = "RFPreselectorRev0";
            // These two values match the table MapLOBandtoFilterBand uses when LO nulling is not
            // supported.
            m_RFPreselLONullingIndex = -1;
            m_RFPreselLastBandBreakIndex = 18;
        }

        public RFPreselectorSegment[] RFPreselectorSegments
        {
            get { return m_RFPreselectorSegments; }
            set { m_RFPreselectorSegments = value; }
        }

        /// <summary>
        /// Sets the coaxial and input switches for the route, waits, then clears and refreshes the
        /// overload state.
        /// </summary>
        public virtual RFPreselectorRouteSelectEnum RFPreselectorRoute
        {
            get { return m_rfpreselectorRoute; }
            set
            {
                // A PredictSettings instance only records the route; it has no switches bound.
                if (Name.IndexOf("PredictSettings") >= 0)
                    m_rfpreselectorRoute = value;
                else if (m_rfpreselectorRoute != value || m_sync)
                {
                    // Without a bound coaxial switch nothing happens; even the cached route stays
                    // as it was.
                    if (m_rfpCoaxialSwitch != null)
                    {
                        // Captured before switching so the statistics below count only a real
                        // position change of the coaxial switch.
                        var isRoutePreselected = m_rfpCoaxialSwitch.SwitchPosition;

                        m_rfpreselectorRoute = value;
                        switch (value)
                        {
                            // The input switch closes only when the calibration route is
                            // ToCalSignalSwitch; the CalSignalRoute setter applies the same rule
                            // from its side, so the input switch is closed only when both
                            // properties agree.
                            case RFPreselectorRouteSelectEnum.Preselected:
                                m_rfpInputSwitch.SwitchPosition = CalSignalRoute == RFPresel_CalPathEnum.ToCalSignalSwitch ?
                                                                     BasicSwitch.PositionEnum.Closed : BasicSwitch.PositionEnum.Opened;                                
                                m_rfpCoaxialSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                break;

                            case RFPreselectorRouteSelectEnum.Bypassed:
                                m_rfpInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                m_rfpCoaxialSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                break;
                        }

                        //Delay to avoid glitch
                        SystemTimer.Tarry(0.03);
                        
                        // Clear and reset come before the query and report, so the reported
                        // overload status is read after the reset rather than carried over from
                        // before the switch.
                        m_rfpreselInputControl.InterruptStatusClear();
                        m_rfpreselInputControl.ResetHardwareOverload();
                        m_rfpreselInputControl.QueryRFPreselOverloadStatus();
                        m_rfpreselInputControl.ReportRFPreselOverloadStatus();


                        // Example: going from Bypassed to Preselected moves the coaxial switch
                        // from Opened to Closed and the bypass counter rises by one; reapplying
                        // the same route under m_sync leaves the counter unchanged.
                        var isRoutePresel = m_rfpCoaxialSwitch.SwitchPosition;
                        var changeStatePresel = isRoutePresel != isRoutePreselected;
                        if (changeStatePresel)
                            m_hardwareStatistics.IncrementRFPreselBypassSwitch();       
                    }
                }
            }
        }

        /// <summary>
        /// Routes the calibration signal with the input and cal-signal switches;
        /// SetupCalSignalRoute powers the matching source.
        /// </summary>
        public virtual RFPresel_CalPathEnum CalSignalRoute
        {
            get
            {
                return m_calSignalRoute;
            }

            set
            {
                if (m_calSignalRoute != value || m_sync)
                {
                    m_calSignalRoute = value;
                    switch (value)
                    {
                        // Bypass and NoiseSource both open the input switch and differ only in the
                        // cal-signal switch position.
                        case RFPresel_CalPathEnum.Bypass:
 
                            m_rfpInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            m_rfpCalSignalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            break;

                        case RFPresel_CalPathEnum.NoiseSource:
      
                            m_rfpInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            m_rfpCalSignalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                            break;

                        case RFPresel_CalPathEnum.ToCalSignalSwitch:

                            // Reads the current route, so a caller that changes both should set
                            // the route first, as SetupRfPreselectorSignalPath does.
                            if (RFPreselectorRoute == RFPreselectorRouteSelectEnum.Preselected)
                                m_rfpInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;                                
   
                            else
                            {
                                // In the bypassed case the overload state is cleared and refreshed
                                // in the same order the route setter uses.
                                m_rfpInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                m_rfpreselInputControl.InterruptStatusClear();
                                m_rfpreselInputControl.ResetHardwareOverload();
                                m_rfpreselInputControl.QueryRFPreselOverloadStatus();
                                m_rfpreselInputControl.ReportRFPreselOverloadStatus();
                            }
                            break;
                    }
                    //Delay to avoid glitch
                    SystemTimer.Tarry(0.02);
                }
            }
        }

        /// <summary>
        /// Switches between the through, conducted and radiated filter branches, then waits after
        /// switching.
        /// </summary>
        public virtual FilterPathEnum FilterRoute
        {
            get { return m_filterPath; }

            set
            {
                if (m_filterPath != value || m_sync)
                {
                    m_filterPath = value;

                    if (m_filterPath == RFPreselector.FilterPathEnum.Through)
                    {
                        // Through closes only the thru switch and leaves the filter switch where
                        // it was.
                        m_rfpThruPathSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    }
                    else if (m_filterPath == RFPreselector.FilterPathEnum.Conducted)
                    {
                        m_rfpThruPathSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        m_rfpFilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    }
                    else if (m_filterPath == RFPreselector.FilterPathEnum.Radiated)
                    {
                        m_rfpThruPathSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        m_rfpFilterSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    }
                    else
                    {
                        // Reached only for a value cast from outside the enum; that value is still
                        // stored and the delay still runs.
                        Debug.WriteLine("Invalid Filter Path");
                    }

                    //Delay to avoid glitch
                    SystemTimer.Tarry(0.02);
                }
            }
        }

        /// <summary>
        /// Stores the locked band and, for a real band, moves the filter route and hands the band
        /// to the matching filter control.
        /// </summary>
        public virtual RFPreselectorBand RFPreselBandLock
        {
            get
            {
                return m_rfpreselBandLock;
            }

            set
            {
                if (Name.IndexOf("PredictSettings") >= 0)
                    m_rfpreselBandLock = value;
                else if (m_rfpreselBandLock != value || m_sync)
                {
                    m_rfpreselBandLock = value;
                    
                    // Thru selects the through path; a conducted or radiated band first sets the
                    // filter route and then passes the band to its control. None, or a band of
                    // neither kind, is only stored and the switches stay as they are.
                    if (m_rfpreselBandLock == RFPresel_BandLockEnum.Thru)
                    {
                        FilterRoute = RFPreselector.FilterPathEnum.Through;
                    }

                    else if (m_rfpreselBandLock.IsConductedBand)
                    {
                        FilterRoute = RFPreselector.FilterPathEnum.Conducted;
                        m_conductedFilterControl.BandSelect = m_rfpreselBandLock;
                    }

                    else if (m_rfpreselBandLock.IsRadiatedBand)
                    {
                        FilterRoute = RFPreselector.FilterPathEnum.Radiated;
                        m_radiatedFilterControl.BandSelect = m_rfpreselBandLock;
                    }
                }
            }
        }

        /// <summary>
        /// Plain store with no hardware action; PreviewFullSweep reads it to decide band-break
        /// mapping.
        /// </summary>
        public virtual int BandLock
        {
            get
            {
                return m_BandLock;
            }

            set
            {
                m_BandLock = value;
            }
        }

        /// <summary>
        /// Each set saves the former value, even when the new value is the same.
        /// </summary>
        public virtual bool UiRFPreselEnabled
        {
            get
            {
                return m_uiRFPreselEnabled;
            }

            set
            {
                m_previousUiRFPreselEnabled = m_uiRFPreselEnabled;
                m_uiRFPreselEnabled = value;
            }
        }

        /// <summary>
        /// No cached copy; reads and writes go straight to the input control, which Bind must have
        /// supplied.
        /// </summary>
        public virtual bool RFPreselPreampState
        {
            get
            {
                return m_rfpreselInputControl.RFPreselPreampState;
            }
            set
            {
                m_rfpreselInputControl.RFPreselPreampState = value;
            }
        }

        /// <summary>
        /// Selecting input 2 opens the second-input switch; deselecting it closes the switch.
        /// </summary>
        public virtual bool RfSignalInput2Selected
        {
            get { return m_inputPort2; }
            set
            {
                if (m_inputPort2 != value || m_sync)
                {
                    // Position is read before and after the write so that only an actual change is
                    // counted in the statistics.
                    var isRf2 = m_rfp2ndInputSwitch.SwitchPosition;

                    m_inputPort2 = value;
                    if (value)
                    {
                        //Open the 2nd input switch
                        m_rfp2ndInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    }
                    else
                    {
                        m_rfp2ndInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    }
                   
                    var isRf2After = m_rfp2ndInputSwitch.SwitchPosition;
                    var changeStateRf2 = isRf2After != isRf2;
                    if (changeStateRf2)
                        m_hardwareStatistics.IncrementRFPresel2ndInputSwitch();
                }
            }
        }

        /// <summary>
        /// Setting stops any sweep, writes the 16-bit center-frequency count, stores the frequency
        /// and resets the sweep strobe; for 1 GHz the register gets 16384.
        /// </summary>
        public virtual double RadiatedFilterTuningFrequency
        {
            get { return m_tunedFreq; }

            set
            {
                m_radiatedFilterControl.SweepEnable = false;
                m_radiatedFilterControl.CenterFreqRegister = ComputeFreqCount4Register(value);
                m_tunedFreq = value;

                m_radiatedFilterControl.ResetSweepStrobe();
            }
        }

        public virtual bool IsFirstAcquisition
        {
            get
            {
                return m_isFirstAcquisition;
            }
            set
            {
                m_isFirstAcquisition = value;
            }
        }

        public virtual bool RFPreselUIState
        {
            get
            {
                return m_RFPreselUIState;
            }
            set
            {
                m_RFPreselUIState = value;
            }
        }

        public virtual string RFPreselRevName
        {
            get { return m_RFPreselRevName; }
            set { m_RFPreselRevName = value; }
        }

        public virtual int RFPreselLONullingIndex
        {
            get { return m_RFPreselLONullingIndex; }
            set { m_RFPreselLONullingIndex = value; }
        }

        public virtual int RFPreselLastBandBreakIndex
        {
            get { return m_RFPreselLastBandBreakIndex; }
            set { m_RFPreselLastBandBreakIndex = value; }
        }

        /// <summary>
        /// Builds "route+index,start,stop" strings: 4 through entries, 12 conducted and 7 radiated,
        /// 23 in all, which exactly fills the array sized below.
        /// </summary>
        public virtual string[] RFPreselFilterFreqRange()
        {
            int z = 0;
            string[] rfpreselRoutes = new string[3] { "THR", "COND", "RAD" };

            string[] rfpreselThroughFreq = new string[3] { "20", "2E6", "30E6" };
            string[] ConductedFreq = new string[12] { "20", "150E3", "1E6", "2E6", "5E6", "8E6", "11E6", "14E6", 
                                                        "17E6", "20E6", "24E6", "28E6"};
            string[] RadiatedFreq = new string[8] { "30E6", "70E6", "150E6", "300E6", "600E6", "1E9", "2E9", "3.6E9" };

            // (12-1)+1+(8-1)+(3-1)+2 = 23: one entry per adjacent frequency pair, plus one extra
            // conducted entry and two extra through entries.
            string[] br = new string[(ConductedFreq.Length - 1) + 1 + (RadiatedFreq.Length - 1) + (rfpreselThroughFreq.Length - 1) + 2];
            int k = 0;

            for (int i = 0; i < rfpreselRoutes.Length; i++)
            {
                string[] fr;

                if (rfpreselRoutes[i].Contains("COND"))
                {
                    fr = ConductedFreq;
                }
                else if (rfpreselRoutes[i].Contains("THR"))
                {
                    fr = rfpreselThroughFreq;
                }
                else
                {
                    fr = RadiatedFreq;
                }
                
                // Conducted gets an extra leading entry "COND0,20,40E3", which shifts its pair
                // entries to start at COND1.
                if ((rfpreselRoutes[i].Contains("COND")))
                {
                    br[z] = String.Format("{0}{1},{2}", rfpreselRoutes[i], k.ToString(), "20");
                    br[z] = String.Format("{0},{1}", br[z], "40E3");
                    z++;
                    k++;
                }

                // Each adjacent pair becomes one entry; the first through pair gives "THR0,20,2E6"
                // and the last radiated pair gives "RAD6,2E9,3.6E9".
                for (int j = 0; j < fr.Length - 1; j++)
                {
                    br[z] = String.Format("{0}{1},{2}", rfpreselRoutes[i], (k + j).ToString(), fr[j]);
                    br[z] = String.Format("{0},{1}", br[z], fr[j + 1]);
                    z++;
                }

                // After its two pairs, through adds two wide entries, "THR2,30E6,3.6E9" and
                // "THR3,20,3.6E9".
                if (rfpreselRoutes[i].Contains("THR"))
                {
                    k = rfpreselThroughFreq.Length - 1;
     
                    br[z] = String.Format("{0}{1},{2}", rfpreselRoutes[i], k.ToString(), "30E6");
                    br[z] = String.Format("{0},{1}", br[z], "3.6E9");
                    z++;
                    br[z] = String.Format("{0}{1},{2}", rfpreselRoutes[i], (++k).ToString(), "20");
                    br[z] = String.Format("{0},{1}", br[z], "3.6E9");
                    k = 0;
                    z++;
                }

                // The route index restarts at 0 for the next route.
                k = 0;
            }

            return br;
        }

        public virtual bool IsTDSRunning
        {
            get
            { return m_isTDSRunning; }

            set
            { m_isTDSRunning = value; }
        }

        /// <summary>
        /// Returns every band-lock enum value in declaration order, as a new array on each call.
        /// </summary>
        public static RFPresel_BandLockEnum[] FiltersBandRouteOptions
        {
            get { return (RFPresel_BandLockEnum[])Enum.GetValues(typeof(RFPresel_BandLockEnum)); }
        }

        public bool LONullingSupported
        {
            get { return m_LONullingSupported; }
        }

        public virtual RFPresel_Filter_Selection RFPreselFilterSelected
        {
            get { return m_RFPreselFilterSelected; }
            set { m_RFPreselFilterSelected = value; }
        }

        public virtual bool ForceRFPreselectorRouteforAlignment
        {
            get { return m_ForceRFPreselectorRouteforAlignment; }
            set { m_ForceRFPreselectorRouteforAlignment = value; }
        }

        public virtual double WBSynthesizerFrequency
        {
            get;
            set;
        }

        /// <summary>
        /// This method is called once when the test measurement is setup. It calculates the preselector segment 
        /// settings but does not actually program the hardware.
        /// </summary>
        public virtual void PreviewFullSweep(IList<SweepSegmentInfo> segments, double startBucketFreq, double span, IFTypes ifType, double resBW = 0.0, RFPresel_BandLockEnum rfPreselBandLock = RFPresel_BandLockEnum.None)
        {

            // Overload DAC data is generated for whichever input is currently selected before any
            // segment is previewed; InitializeFullSweep later uses the same input choice when
            // computing thresholds.
            if(RfSignalInput2Selected)
                m_RFPreselOverload.GenerateOverloadDacValue(RFPreselOverload.InputPortSelectEnum.RFInput2);
            else
                m_RFPreselOverload.GenerateOverloadDacValue(RFPreselOverload.InputPortSelectEnum.RFInput1);

            // Each sweep segment's preselector list is cleared and rebuilt with one
            // RFPreselectorSegment appended per LO segment, used or not; InitializeFullSweep
            // relies on that one-to-one pairing by index.
            var segmentEnum = segments.GetEnumerator();
            bool previousPreampState = false;

            //Get preselecter pre-amp setting
            while (segmentEnum.MoveNext())
            {
                SweepSegmentInfo sweepSegment = segmentEnum.Current;
                // This holds the current sweep segment's preamp state, read again for each sweep
                // segment.
                previousPreampState = sweepSegment.RfPreselPreAmpState;

                if (sweepSegment.RFPreselectorSegments != null)
                {
                    sweepSegment.RFPreselectorSegments.Clear();
                }
                else
                {
                    // A sweep segment with no preselector list stops the preview with an
                    // exception.
                    throw new Exception("RFPreselector::PreviewFullSweep(); missing RFPreselectorSegments container");
                }

                var loSegmentEnum = sweepSegment.LOSegments.GetEnumerator();
                while (loSegmentEnum.MoveNext())
                {
                    LODataAcqSegment loSegment = (LODataAcqSegment)loSegmentEnum.Current;
                    RFPreselectorSegment rfpreselSegment = new RFPreselectorSegment();

                    // Band-break path: only without a band lock and only for RF band 0, judged by
                    // the LO segment's RFBand when BandLock is 0 or by the mix route when BandLock
                    // is -1. A segment that matches neither this nor the band-locked branch is
                    // still added, with only IFType set here.
                    if (RFPreselBandLock == RFPresel_BandLockEnum.None && ((BandLock == 0 && loSegment.RFBand == 0) || (BandLock == -1 && sweepSegment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)))
                    {
                        // LO segments that are not DataAcq get no preselector settings on this
                        // path.
                        if (loSegment.SegmentType == SegmentType.DataAcq)
                        {
                            #region Preview Full Sweep
                            rfpreselSegment.RFPreselectorActive = true;
                            rfpreselSegment.RFPreselPreampMode = previousPreampState;

                            if (IsTDSRunning)
                            {
                                // During TDS the band comes from the segment's midpoint frequency
                                // rather than the band-break index.
                                rfpreselSegment.Band = MapLOBandtoFilterBandForTDS(loSegment.DataAcqStart.Freq, loSegment.DataAcqStop.Freq);
                            }
                            else
                            {
                                int index = sweepSegment.BandBreakIndex;

                                // Only the first sweep segment of a non-zero span is checked.
                                // Example: a 30 MHz start with index 10 (Band12) makes
                                // AlignToCisprBandStartFreq return true, so index 11 and Band14
                                // are used.
                                if ((sweepSegment.Index == 0) && (span != 0.0)) 
                                {
                                    if (AlignToCisprBandStartFreq(startBucketFreq, index))
                                    {
                                        index += 1;
                                    }
                                }
                                rfpreselSegment.Band = MapLOBandtoFilterBand(index);
                            }

                            rfpreselSegment.StartFreq = loSegment.DataAcqStart.Freq;
                            rfpreselSegment.StopFreq = loSegment.DataAcqStop.Freq;
                            rfpreselSegment.SweepRate = loSegment.SweepRate;
                            // Adds the LO time spent moving from its start to the acquisition
                            // start: |99E6 - 100E6| / 1E9 = 1E-3, so a 1E-3 sweep delay becomes
                            // 2E-3.
                            rfpreselSegment.PreSweepTime = loSegment.SweepDelay + Math.Abs(loSegment.Start.Freq - loSegment.DataAcqStart.Freq) / loSegment.SweepRate;
                            // Gain comes from the cal-file tables for the chosen preamp mode and
                            // band, or 0.0 if there is no entry.
                            rfpreselSegment.RFPreselPreampGain = GetRFPreselPreampGain(rfpreselSegment.RFPreselPreampMode, rfpreselSegment.Band);
                            #endregion
                        }
                    }

                    else if (RFPreselBandLock != RFPresel_BandLockEnum.None)
                    {
                        #region Preview Full Sweep
                        // With a band lock, every LO segment of any type gets the same fixed band,
                        // zero sweep rate and zero pre-sweep time.
                        rfpreselSegment.RFPreselectorActive = true;
                        rfpreselSegment.RFPreselPreampMode = previousPreampState;
                        rfpreselSegment.Band = RFPreselBandLock;
                        rfpreselSegment.SweepRate = 0;
                        rfpreselSegment.PreSweepTime = 0;

                        // Radiated bands other than Band20 and Band21 stay at the radiated tuning
                        // frequency; all other bands use the sweep segment's start frequency for
                        // both ends.
                        if ((rfpreselSegment.Band.IsRadiatedBand) && (rfpreselSegment.Band != RFPresel_BandLockEnum.Band20) && (rfpreselSegment.Band != RFPresel_BandLockEnum.Band21))
                        {
                            rfpreselSegment.StartFreq = RadiatedFilterTuningFrequency;
                            rfpreselSegment.StopFreq = RadiatedFilterTuningFrequency;
                        }
                        else
                        {
                            rfpreselSegment.StartFreq = sweepSegment.StartFreq;
                            rfpreselSegment.StopFreq = sweepSegment.StartFreq;
                        }

                        rfpreselSegment.RFPreselPreampGain = GetRFPreselPreampGain(rfpreselSegment.RFPreselPreampMode, rfpreselSegment.Band);
                        #endregion
                    }

                    // Every preselector segment records the IF type, whether it is used or not.
                    rfpreselSegment.IFType = ifType;
                    sweepSegment.RFPreselectorSegments.Add(rfpreselSegment);
                }
            }
        }
        
        
        /// <summary>
        /// This method is called each time the SA is set to measurement mode and aggregates the information sent to the
        /// FPGA such that only one I2C message must be sent each sweep for the purposes of sweeping.
        /// </summary>
        public virtual void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            // With the ramp DAC in use, nothing is computed and m_RFPreselectorSegments keeps its
            // previous contents.
            if (m_radiatedFilterControl.UseRampDac)
            {
            }
            else
            {
                // Collects only the active segments of all sweep segments, in order, into the flat
                // array stored at the end.
                List<RFPreselectorSegment> headList = new List<RFPreselectorSegment>();
                var segmentEnum = segments.GetEnumerator();
                int i = 0;
                while (segmentEnum.MoveNext())
                {
                    SweepSegmentInfo sweepSegment = segmentEnum.Current;
                    bool lastSegment = (i == (segments.Count - 1));
                    var rfsegmentEnum = sweepSegment.RFPreselectorSegments.GetEnumerator();
                    LODataAcqSegment loSegment = (LODataAcqSegment)sweepSegment.LOSegments[0];
                    int j = 0;
                    while (rfsegmentEnum.MoveNext())
                    {
                        RFPreselectorSegment rfpreselectorSegment = (RFPreselectorSegment)rfsegmentEnum.Current;
                        // The j-th preselector segment belongs to the j-th LO segment, because
                        // PreviewFullSweep built them one to one.
                        loSegment = (LODataAcqSegment)sweepSegment.LOSegments[j];

                        if (rfpreselectorSegment.RFPreselectorActive)
                        {
                            for (int k = 0; j + k < sweepSegment.LOSegments.Count; k++)
                            {
                                // Finds the first DataAcq LO segment at or after index j. When no
                                // DataAcq segment follows, the last LO segment is used.
                                loSegment = (LODataAcqSegment)sweepSegment.LOSegments[j + k];
                                if (loSegment.SegmentType == SegmentType.DataAcq)
                                {
                                    break;
                                }
                            }

                            m_isFirstAcquisition = true;
                            // The overload threshold DAC comes from the band, the segment's
                            // frequency range, the selected input, the resolution bandwidth of the
                            // matched DataAcq LO segment, and the band lock.
                            rfpreselectorSegment.RFPreselOverloadDac = m_RFPreselOverload.CalculatedOverloadDacValueWithTempCoeff(rfpreselectorSegment.Band, rfpreselectorSegment.StartFreq,
                                                                       rfpreselectorSegment.StopFreq, RfSignalInput2Selected ? RFPreselOverload.InputPortSelectEnum.RFInput2 : RFPreselOverload.InputPortSelectEnum.RFInput1,
                                                                       loSegment.ResBw, RFPreselBandLock);

                            // Only radiated segments get register values; active conducted
                            // segments are collected with just the overload DAC.
                            if(rfpreselectorSegment.Band.IsRadiatedBand)
                            {

                                // With a band lock, the fixed start and stop from PreviewFullSweep
                                // are kept. Without one, the segment is widened to begin at the LO
                                // start, so its pre-sweep time shrinks to the sweep delay alone.
                                if(!(RFPreselBandLock == RFPresel_BandLockEnum.None))
                                {
                                }
                                else
                                {
                                    rfpreselectorSegment.StartFreq = loSegment.Start.Freq;
                                    rfpreselectorSegment.StopFreq = loSegment.DataAcqStop.Freq;
                                    rfpreselectorSegment.SweepRate = loSegment.SweepRate;
                                    rfpreselectorSegment.PreSweepTime = loSegment.SweepDelay;
                                    rfpreselectorSegment.IsStepModeEnable = loSegment.RFPreselStepMode;

                                }

                                // Step mode splits both the 40-bit start frequency and the
                                // per-bucket step into a 24-bit low part and a 16-bit high part.
                                // Example: 100 MHz to 200 MHz over 101 buckets gives a 1 MHz step,
                                // which is 274877907 counts (0x10624DD3), so the LSB register is
                                // 0x624DD3 and the MSB register is 0x10.
                                if (loSegment.RFPreselStepMode)
                                {
                                    // lock current segment MinFreq/MaxFreq/SweepRate
                                    // in the current rfSweepTime
                                    double curStep = (loSegment.DataAcqStop.Freq - loSegment.DataAcqStart.Freq) / (sweepSegment.NBuckets - 1);

                                    rfpreselectorSegment.ExtendedStartStepFreqRegister = ComputeStepFreqLSB4Register(rfpreselectorSegment.StartFreq);
                                    rfpreselectorSegment.StartFreqRegister = ComputeStepFreqMSB4Register(rfpreselectorSegment.StartFreq);
                                    rfpreselectorSegment.StepSizeLSBRegister = ComputeStepFreqLSB4Register(curStep);
                                    rfpreselectorSegment.StepSizeMSBRegister = ComputeStepFreqMSB4Register(curStep);
                                }
                                else
                                {
                                  
                                    // Outside step mode, the start uses the 16-bit count, where
                                    // 4E9 Hz maps to 65536.
                                    rfpreselectorSegment.StartFreqRegister = ComputeFreqCount4Register(rfpreselectorSegment.StartFreq);
                                }

                                rfpreselectorSegment.StopFreqRegister = ComputeFreqCount4Register(rfpreselectorSegment.StopFreq);
                                // The rate is divided by 1E09 before conversion, so a rate of 1E09
                                // becomes 1.0, or about 7.04 million register counts.
                                rfpreselectorSegment.SweepRateRegister = ComputeSweepRate4Register(rfpreselectorSegment.SweepRate / 1E09);
                                // One count per 100 ns, so a pre-sweep time of 1E-3 gives 10000.
                                rfpreselectorSegment.DelayAfterINT_SWPRegister = ComputeDelayAfterINTSWP4Register(rfpreselectorSegment.PreSweepTime);

                            }

                            headList.Add(rfpreselectorSegment);
                        }
                        j++;
                    }
                    i++;
                }

                m_RFPreselectorSegments = headList.ToArray();
            }
        }

        /// <summary>
        /// This method is called for each segment being measured to set the preselector hardware state to the segment conditions
        /// </summary>
        /// <param name="segment"></param>
        public virtual void SetupSweep(SweepSegmentInfo segment)
        {
            // Uses the same ramp DAC gate as InitializeFullSweep; when it is set, this method does
            // nothing.
            if (m_radiatedFilterControl.UseRampDac)
            {
            }
            else
            {
                for (var i = 0; i < segment.RFPreselectorSegments.Count; i++)
                {
                    // Each preselector segment of this sweep segment is applied in turn, so the
                    // last one processed decides the final switch state.
                    RFPreselectorSegment rfpreselectorSegment = (RFPreselectorSegment)segment.RFPreselectorSegments[i];

                    // The preamp state is written for every segment, active or not, before any
                    // route change.
                    RFPreselPreampState = (rfpreselectorSegment.RFPreselPreampMode);

                    // Active radiated segment: preselect, choose the radiated path, arm the
                    // radiated threshold with the segment's DAC and write 255 to the conducted
                    // one, then reset the overload after the filter control is set up.
                    if ((m_radiatedFilterControl != null) && rfpreselectorSegment.RFPreselectorActive && rfpreselectorSegment.Band.IsRadiatedBand)
                    {
                        RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
                        FilterRoute = FilterPathEnum.Radiated;

                        m_rfpreselInputControl.ConductedOverloadThreshold = 255;
                        m_rfpreselInputControl.RadiatedOverloadThreshold = rfpreselectorSegment.RFPreselOverloadDac;

                        m_radiatedFilterControl.SetupSweep(segment);
                        m_rfpreselInputControl.ResetHardwareOverload();
                    }
                    else if ((m_conductedFilterControl != null) && rfpreselectorSegment.RFPreselectorActive && rfpreselectorSegment.Band.IsConductedBand)
                    {
                        RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
                        FilterRoute = FilterPathEnum.Conducted;

                        m_rfpreselInputControl.RadiatedOverloadThreshold = 255;
                        m_rfpreselInputControl.ConductedOverloadThreshold = rfpreselectorSegment.RFPreselOverloadDac;

                        m_conductedFilterControl.SetupSweep(segment);
                        m_rfpreselInputControl.ResetHardwareOverload();
                    }
                    else if (rfpreselectorSegment.RFPreselectorActive == false)
                    {
                        RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;
                    }
                }
            }
        }

        /// <summary>
        /// This method is called for each segment being measured to set the preselector hardware state to the bypass mode state
        /// </summary>
        /// <param name="segment"></param>
        public virtual void SetupSweepBypass(SweepSegmentInfo segment)
        {

        }
        public override void Bind(HardwareManager hwMgr)
        {
            // The overload object, gain tables and cal-file hooks are set up for every instance,
            // including PredictSettings ones, which return before any switch or control is bound.
            m_RFPreselOverload = hwMgr.GetHardware("RFPreselOverload") as RFPreselOverload;

            // LO nulling support depends on whether the SwitchedIFFilter hardware is of that type;
            // it selects the band-break table in MapLOBandtoFilterBand.
            m_LONullingSupported = hwMgr.GetHardware("SwitchedIFFilter") is SwitchedIFFilter;

            // The null guard means a second Bind neither replaces the table nor adds a second
            // ItemChanged subscription; if the cal file is absent, the table stays empty and gains
            // read as 0.0.
            if (m_rfpPreampOnGain == null)
            {
                m_rfpPreampOnGain = new Dictionary<RFPreselectorBand, double>();
                var calFilesRFPreselPreampOnGain = AlignDataFactory.Instance.GetCalFile("RFPreselPreampGain") as BasicCalFile; ;
                if (calFilesRFPreselPreampOnGain != null)
                    calFilesRFPreselPreampOnGain.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselPreampOnGainRowChanged);
            }

            if (m_rfpPreampOffGain == null)
            {
                m_rfpPreampOffGain = new Dictionary<RFPreselectorBand, double>();
                var calFilesRFPreselPreampOffGain = AlignDataFactory.Instance.GetCalFile("RFPreselPreampOffGain") as BasicCalFile; ;
                if (calFilesRFPreselPreampOffGain != null)
                    calFilesRFPreselPreampOffGain.ItemChanged += new BasicCalFile.ItemChangedEventHandler(RFPreselPreampOffGainRowChanged);
            }

            if (Name.IndexOf("PredictSettings") >= 0)
                return;

            m_rfpInputSwitch = hwMgr.GetHardware("RFPreselInputSwitch") as BasicSwitch;
            m_rfpCoaxialSwitch = hwMgr.GetHardware("RFPreselCoaxialSwitch") as BasicSwitch;
            m_rfpFilterSwitch = hwMgr.GetHardware("RFPreselFilterPathSwitch") as BasicSwitch;
            m_rfpCalSignalSwitch = hwMgr.GetHardware("RFPreselCalSignalSwitch") as BasicSwitch;
            m_rfpThruPathSwitch = hwMgr.GetHardware("RFPreselThruPathSwitch") as BasicSwitch;
            m_rfp2ndInputSwitch = hwMgr.GetHardware("RFPreselFilter2ndInputSwitch") as BasicSwitch;

            m_rfpreselInputControl = hwMgr.GetHardware("InputControl") as RFPreselInputControl;
            m_radiatedFilterControl = hwMgr.GetHardware("RadiatedControl") as RadiatedFilterControl;
            m_conductedFilterControl = hwMgr.GetHardware("ConductedControl") as ConductedFilterControl;


            m_hardwareStatistics = hwMgr.GetHardware("HardwareStatistics") as HardwareStatistics;
            m_HwCapabilities = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
        }

        public override void Init()
        {
            if (Name.IndexOf("PredictSettings") >= 0)
                return;

            // Raising m_sync makes every setter below write hardware even when its cached value
            // already matches.
            m_sync = true;
            FilterRoute = FilterPathEnum.Through;
            // If the cached route is still Preselected, this step closes the input switch; the
            // Bypassed route that follows opens it again, so the end state does not depend on it.
            CalSignalRoute = RFPresel_CalPathEnum.ToCalSignalSwitch;
            RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;
            RFPreselBandLock = new RFPreselectorBand(RFPresel_BandLockEnum.None);
            RfSignalInput2Selected = false;

            // m_sync must drop back so that later setters skip writes when nothing changes.
            m_sync = false;
            
            m_RFPreselUIState = false;
            m_isFirstAcquisition = true;
            m_isTDSRunning = false;
            m_uiRFPreselEnabled = false;
            m_previousUiRFPreselEnabled = false;
            RFPreselFilterSelected = RFPresel_Filter_Selection.Through;
            m_ForceRFPreselectorRouteforAlignment = false;
            // Capabilities report the preselector as present and publish the 23-entry frequency
            // range table.
            m_HwCapabilities.RFPreselectorHWPresent = true;
            m_HwCapabilities.RFPreselectorFilterFreqRange = RFPreselFilterFreqRange();
        }

        public virtual void RFPreselPreampOnGainRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // Row indices of 0 or below are ignored; row n maps to the band key for n - 1, and a
            // later change to the same row overwrites the stored gain.
            int index = e.Index;
            if (index <= 0)
            {
                return;
            }

            if (e.Value == -99999)
            {
                // this is a default value.  A default value for gain will break any of our calculations and cause an 
                // infinite loop.
                return;
            }
            else
            {
                // transform the prior band breaks to the current band break scheme
                RFPreselectorBand rfpBand = BandPathHashKey.GetRFPreselFilterBandPathKey(index - 1);          
                m_rfpPreampOnGain[rfpBand] = e.Value;
            }
        }

        public virtual void RFPreselPreampOffGainRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // Same rules as the on-gain handler, applied to the preamp-off table.
            int index = e.Index;
            if (index <= 0)
            {
                return;
            }

            if (e.Value == -99999)
            {
                // this is a default value.  A default value for gain will break any of our calculations and cause an 
                // infinite loop.
                return;
            }
            else
            {
                // transform the prior band breaks to the current band break scheme
                RFPreselectorBand rfpBand = BandPathHashKey.GetRFPreselFilterBandPathKey(index - 1);
                m_rfpPreampOffGain[rfpBand] = e.Value;

            }
        }

        /// <summary>
        /// Maps a band break index to the preselector filter band
        /// </summary>
        /// <param name="bandBreakIndex"></param>
        /// <returns></returns>
        public virtual RFPreselectorBand MapLOBandtoFilterBand(int bandBreakIndex)
        {
            RFPresel_BandLockEnum bandLockHashKey = RFPresel_BandLockEnum.None;

            if (!m_LONullingSupported)
            {
                m_RFPreselLONullingIndex = -1;
                m_RFPreselLastBandBreakIndex = 18;

                switch (bandBreakIndex)
                {
                    case 0:
                        bandLockHashKey = RFPresel_BandLockEnum.Band2;
                        break;
                    case 1:
                        bandLockHashKey = RFPresel_BandLockEnum.Band3;
                        break;
                    case 2:
                        bandLockHashKey = RFPresel_BandLockEnum.Band4;
                        break;
                    case 3:
                        bandLockHashKey = RFPresel_BandLockEnum.Band5;
                        break;
                    case 4:
                        bandLockHashKey = RFPresel_BandLockEnum.Band6;
                        break;
                    case 5:
                        bandLockHashKey = RFPresel_BandLockEnum.Band7;
                        break;
                    case 6:
                        bandLockHashKey = RFPresel_BandLockEnum.Band8;
                        break;
                    case 7:
                        bandLockHashKey = RFPresel_BandLockEnum.Band9;
                        break;
                    case 8:
                        bandLockHashKey = RFPresel_BandLockEnum.Band10;
                        break;
                    case 9:
                        bandLockHashKey = RFPresel_BandLockEnum.Band11;
                        break;
                    case 10:
                        bandLockHashKey = RFPresel_BandLockEnum.Band12;
                        break;
                    case 11:
                        bandLockHashKey = RFPresel_BandLockEnum.Band14;
                        break;
                    case 12:
                        bandLockHashKey = RFPresel_BandLockEnum.Band15;
                        break;
                    case 13:
                        bandLockHashKey = RFPresel_BandLockEnum.Band16;
                        break;
                    case 14:
                        bandLockHashKey = RFPresel_BandLockEnum.Band17;
                        break;
                    case 15:
                        bandLockHashKey = RFPresel_BandLockEnum.Band18;
                        break;
                    case 16:
                        bandLockHashKey = RFPresel_BandLockEnum.Band19;
                        break;
                    case 17:
                    case 18:
                        bandLockHashKey = RFPresel_BandLockEnum.Band20;
                        break;
                }
            }
            else
            {
                m_RFPreselLONullingIndex = 12;
                m_RFPreselLastBandBreakIndex = 19;

                switch (bandBreakIndex)
                {
                    case 0:
                        bandLockHashKey = RFPresel_BandLockEnum.Band2;
                        break;
                    case 1:
                        bandLockHashKey = RFPresel_BandLockEnum.Band3;
                        break;
                    case 2:
                        bandLockHashKey = RFPresel_BandLockEnum.Band4;
                        break;
                    case 3:
                        bandLockHashKey = RFPresel_BandLockEnum.Band5;
                        break;
                    case 4:
                        bandLockHashKey = RFPresel_BandLockEnum.Band6;
                        break;
                    case 5:
                        bandLockHashKey = RFPresel_BandLockEnum.Band7;
                        break;
                    case 6:
                        bandLockHashKey = RFPresel_BandLockEnum.Band8;
                        break;
                    case 7:
                        bandLockHashKey = RFPresel_BandLockEnum.Band9;
                        break;
                    case 8:
                        bandLockHashKey = RFPresel_BandLockEnum.Band10;
                        break;
                    case 9:
                        bandLockHashKey = RFPresel_BandLockEnum.Band11;
                        break;
                    case 10:
                        bandLockHashKey = RFPresel_BandLockEnum.Band12;
                        break;
                    case 11:
                        bandLockHashKey = RFPresel_BandLockEnum.Band14;
                        break;
                    case 12:
                    case 13:
                        bandLockHashKey = RFPresel_BandLockEnum.Band15;
                        break;
                    case 14:
                        bandLockHashKey = RFPresel_BandLockEnum.Band16;
                        break;
                    case 15:
                        bandLockHashKey = RFPresel_BandLockEnum.Band17;
                        break;
                    case 16:
                        bandLockHashKey = RFPresel_BandLockEnum.Band18;
                        break;
                    case 17:
                        bandLockHashKey = RFPresel_BandLockEnum.Band19;
                        break;
                    case 18:
                    case 19:
                        bandLockHashKey = RFPresel_BandLockEnum.Band20;
                        break;
                }
            }


            return new RFPreselectorBand(bandLockHashKey);
        }

        /// <summary>
        /// Chooses a band from the midpoint of start and stop, testing strict greater-than
        /// thresholds from high to low. Above 3.6 GHz gives None, above 2 GHz gives Band20, and 150
        /// kHz or below gives Band2; Band13 is never returned. Example: 80 MHz to 120 MHz has a 100
        /// MHz midpoint, above 70 MHz but not above 150 MHz, so Band15.
        /// </summary>
        public virtual RFPreselectorBand MapLOBandtoFilterBandForTDS(double StartFreq, double StopFreq)
        {
            RFPresel_BandLockEnum bandLockHashKey = RFPresel_BandLockEnum.None;

            double middleFreq = StartFreq + ((StopFreq - StartFreq) / 2);

            if (middleFreq > (3.6E09))
            {
                bandLockHashKey = RFPresel_BandLockEnum.None;
            }
            else if (middleFreq > (2E09))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band20;
            }
            else if (middleFreq > (1.0625E09))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band19;
            }
            else if (middleFreq > (0.605E09))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band18;
            }
            else if (middleFreq > (0.295E09))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band17;
            }
            else if (middleFreq > (0.795E09 - 0.645E09))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band16;
            }
            else if (middleFreq > (0.43E09 - 0.36E09))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band15;
            }
            else if (middleFreq > (0.3E08))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band14;
            }
            else if (middleFreq > (0.24E08))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band12;
            }
            else if (middleFreq > (0.1E08 + 0.1E08))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band11;
            }
            else if (middleFreq > (0.7E07 + 0.1E08))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band10;
            }
            else if (middleFreq > (0.3E07 + 0.11E08))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band9;
            }
            else if (middleFreq > (0.3E07 + 0.8E07))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band8;
            }
            else if (middleFreq > (0.8E07))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band7;
            }
            else if (middleFreq > (0.3E07 + 0.2E07))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band6;
            }
            else if (middleFreq > (0.1E07 + 0.1E07))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band5;
            }
            else if (middleFreq > (0.1E07))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band4;
            }
            else if (middleFreq > (0.15E06))
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band3;
            }
            else
            {
                bandLockHashKey = RFPresel_BandLockEnum.Band2;
            }
            return new RFPreselectorBand(bandLockHashKey);
        }

        public virtual void MapRBandRFPreselectorCenterFrequency(double freq)
        {
            // For RBW 30MHz & 37 MHz, frequency should be limited to 1GHz
            if (!(RFPreselBandLock == RFPresel_BandLockEnum.Band19))
            {
                // The register is written from freq only if no Band19 lock is in place and the
                // last tuned frequency is below 1 GHz; m_tunedFreq itself is not updated.
                if (m_tunedFreq < 1E09)
                {
                    m_radiatedFilterControl.CenterFreqRegister = ComputeFreqCount4Register(freq);
                }
            }
        }

        /// <summary>
        /// Uses the band lock as the band and CenterFreq as both start and stop, and writes only
        /// the radiated threshold.
        /// </summary>
        public virtual void ConfigurePreselOverloadDACforTDS(double CenterFreq, double Rbw)
        {
            int radiatedOverload = m_RFPreselOverload.CalculatedOverloadDacValueWithTempCoeff(RFPreselBandLock, CenterFreq,
                            CenterFreq, RfSignalInput2Selected ? RFPreselOverload.InputPortSelectEnum.RFInput2 : RFPreselOverload.InputPortSelectEnum.RFInput1,
                            Rbw, RFPreselBandLock);
            m_rfpreselInputControl.RadiatedOverloadThreshold = radiatedOverload;
        }

        /// <summary>
        /// Compute the center frequency count register setting from a frequency value in Hertz
        /// 
        /// Where a 16 bit word is:
        ///     fitft,min = Fmin + (Fwin – Fmin) * (DAC / 2^16)
        /// </summary>
        /// <param name="freqInHz"></param>
        /// <returns></returns>
        protected virtual uint ComputeFreqCount4Register(double freqInHz)
        {
            // Scales so that 4E9 Hz is 65536 counts and rounds to nearest; 3.6 GHz gives 58982.4,
            // which rounds to 58982.
            return (uint)Math.Round((freqInHz / 4E09) * 65536);
        }

        protected virtual uint ComputeSweepRate4Register(double sweepRateInMHzPerMilliSecs)
        {
            // Divides by 1.4211e-07 per count and rounds, so an input of 1.0 gives about 7.04
            // million.
            return (uint)Math.Round(sweepRateInMHzPerMilliSecs / 1.4211e-07);
        }

        protected virtual uint ComputeDelayAfterINTSWP4Register(double delayInSecs)
        {
            // One count per 100 ns, so 2E-3 gives 20000.
            return (uint)Math.Round(delayInSecs / 100e-9);
        }

        /// <summary>
        /// Common method to calculate the lower significance 24 bit word for step mode frequency register
        /// </summary>
        /// <param name="freqInHz"></param>
        /// <returns></returns>
        protected virtual uint ComputeStepFreqLSB4Register(double freqInHz)
        {
            // Frequency is scaled to 2^40 counts per 4 GHz and the low 24 bits are kept; 1 GHz is
            // 2^38, whose low 24 bits are all 0.
            ulong result = (ulong)Math.Round((freqInHz / 4E09) * 1099511627776); // 2^40 counts=0xFFFFFFFFFF
            result = (result & 0xFFFFFF); // keep the lower three bytes

            return (uint)result;
        }

        /// <summary>
        /// Common method to calculate the upper significance 16 bit word for step mode frequency register
        /// </summary>
        /// <param name="freqInHz"></param>
        /// <returns></returns>
        protected virtual uint ComputeStepFreqMSB4Register(double freqInHz)
        {
            uint result = 0;

            // Same 40-bit scaling, keeping bits 24 to 39 and shifting them down; 1 GHz gives
            // 0x4000 (16384).
            ulong calResult = (ulong)Math.Round((freqInHz / 4E09) * 1099511627776); // 2^40 counts=0xFFFFFFFFFF
            calResult &= 0xFFFF000000; // keep the upper two bytes

            if (calResult != 0)
            {
                result = (uint)(calResult >> 24);
            }

            return result;
        }

        /// <summary>
        /// Determines whether the segment band has to be moved to the next band so that the scan
        /// meets the CISPR band start frequency.
        /// </summary>
        /// <param name="uiStartFreq"></param>
        /// <param name="segmentBandIndex"></param>
        /// <returns></returns>
        public virtual bool AlignToCisprBandStartFreq(double uiStartFreq, int segmentBandIndex)
        {
            bool alignToCisprBandStartFreq;

            // True when the start frequency is at least 1 GHz with Band18, 300 MHz with Band16, 30
            // MHz with Band12, or 150 kHz with Band2. Each check calls MapLOBandtoFilterBand,
            // which also rewrites the LO nulling indices. Example: a 150 kHz start with index 0
            // (Band2) returns true, so PreviewFullSweep moves to index 1, Band3.
            if ((uiStartFreq >= 1E09) && (MapLOBandtoFilterBand(segmentBandIndex) == RFPresel_BandLockEnum.Band18))
            {
                alignToCisprBandStartFreq = true;
            }
            else if ((uiStartFreq >= 0.3E09) && (MapLOBandtoFilterBand(segmentBandIndex) == RFPresel_BandLockEnum.Band16))
            {
                alignToCisprBandStartFreq = true;
            }
            else if ((uiStartFreq >= 3E07) && (MapLOBandtoFilterBand(segmentBandIndex) == RFPresel_BandLockEnum.Band12))
            {
                alignToCisprBandStartFreq = true;
            }
            else if ((uiStartFreq >= 150e3) && (MapLOBandtoFilterBand(segmentBandIndex) == RFPresel_BandLockEnum.Band2))
            {
                alignToCisprBandStartFreq = true;
            }
            else
            {
                alignToCisprBandStartFreq = false;
            }
            return alignToCisprBandStartFreq;
        }

        protected virtual void ProgramRFPreselector(RFPreselectorSegment rfpreselectorSegment)
        {
            return;
        }

        public virtual void SetupRfPreselectorSignalPath(SignalInput rf2Input, bool uiRfPreselEnabled, 
                                                         bool rfPreselEnabled, RFPresel_CalPathEnum CalibrationSignalSetting,
                                                         double DDSFrequency, RFPreselectorBand bandLockSetting,
                                                         PreampSetting rfPreselPreampEnabled, double rfPreselectorTunedFrequency,
                                                         RFPresel_Filter_Selection filterPathSelect, IFTypes ifType)
        {
            // Settings are applied in a fixed order: input port and UI flag first, then either the
            // full preselected setup or a bypass with the preamp off and the default calibration
            // route. When disabled, the band lock is left as it was.
            RfSignalInput2Selected = (rf2Input == SignalInput.PreSelectorRF2Input) ? true : false;

            UiRFPreselEnabled = uiRfPreselEnabled;

            if (rfPreselEnabled)
            {
                // The route is set before CalSignalRoute so the cal setter sees Preselected when
                // deciding the input switch.
                RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
                RFPreselBandLock = bandLockSetting;
                RFPreselUIState = rfPreselEnabled;
                RFPreselPreampState = rfPreselPreampEnabled.IsLegacyPreampEnabled;
                CalSignalRoute = CalibrationSignalSetting;
                // SetupCalSignalRoute sets CalSignalRoute again; with the value unchanged and
                // m_sync clear, that second write leaves the switches alone.
                SetupCalSignalRoute(CalSignalRoute, DDSFrequency);
                // Only Band13 to Band19 locks retune the radiated filter.
                SetupRadiatedFilterTuning(bandLockSetting, rfPreselectorTunedFrequency);

            }
            else
            {
                RFPreselUIState = rfPreselEnabled;
                RFPreselPreampState = false;
                RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;
                CalSignalRoute = RFPresel_CalPathEnum.ToCalSignalSwitch;
            }

        }


        public virtual void SetupCalSignalRoute(RFPresel_CalPathEnum calSignalRoute, double DDSFrequency)
        {
            // Besides the switches, this drives the sources: Bypass powers the DDS at DDSFrequency
            // with the noise source off, NoiseSource turns the noise source on with the DDS off,
            // and ToCalSignalSwitch turns both off.
            CalSignalRoute = calSignalRoute;

            switch (CalSignalRoute)
            {
                case RFPresel_CalPathEnum.Bypass:
                    m_rfpreselInputControl.RFPreselNoiseSourceState = false;
                    m_rfpreselInputControl.DDSPowerOn = true;
                    m_rfpreselInputControl.DDSFrequency = DDSFrequency;
                    break;

                case RFPresel_CalPathEnum.NoiseSource:
                    m_rfpreselInputControl.RFPreselNoiseSourceState = true;
                    m_rfpreselInputControl.DDSPowerOn = false;
                    break;

                case RFPresel_CalPathEnum.ToCalSignalSwitch:
                    m_rfpreselInputControl.DDSPowerOn = false;
                    m_rfpreselInputControl.RFPreselNoiseSourceState = false;
                    break;
            }
        }

        public virtual void SetupRadiatedFilterTuning(RFPreselectorBand rfPreselBandLocking, double tunedFrequency)
        {
            // Bands outside Band13-Band19 leave the tuning frequency and its register untouched.
            switch (rfPreselBandLocking.EnumeratedValue)
            {
                case RFPresel_BandLockEnum.Band13:
                case RFPresel_BandLockEnum.Band14:
                case RFPresel_BandLockEnum.Band15:
                case RFPresel_BandLockEnum.Band16:
                case RFPresel_BandLockEnum.Band17:
                case RFPresel_BandLockEnum.Band18:
                case RFPresel_BandLockEnum.Band19:
                    RadiatedFilterTuningFrequency = tunedFrequency;
                    break;
            }
        }

        public virtual double GetRFPreselPreampGain(bool rfpPreampMode, RFPreselectorBand band)
        {
            double gain = 0.0;

            // Chooses the on or off table by preamp mode; a missing table or band gives 0.0
            // instead of an error.
            if (rfpPreampMode)
            {
                if (m_rfpPreampOnGain != null && m_rfpPreampOnGain.ContainsKey(band))
                    gain = (double)m_rfpPreampOnGain[band];
            }
            else
            {
                if (m_rfpPreampOffGain != null && m_rfpPreampOffGain.ContainsKey(band))
                    gain = (double)m_rfpPreampOffGain[band];
            }

            return gain;
        }

        /// <summary>
        /// The base implementation reports no ULNP path.
        /// </summary>
        public virtual bool supportUlnpPath() { return false; }
    }
}
