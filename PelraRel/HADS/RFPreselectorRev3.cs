/*
 * Controls the Rev3 RF preselector. It routes the signal through or around the filters with a
 * thru-path coax switch, selects conducted or radiated filter bands through a filter control
 * object, switches the second RF input and the calibration output, and precomputes per-segment
 * filter and overload settings for sweeps. Bind must run before Init and the hardware setters,
 * since it fetches the switches and controls they use. Sweeps are prepared in order:
 * PreviewFullSweep builds one preselector segment per LO segment, InitializeFullSweep adds
 * overload DAC values for the active ones, and SetupSweep applies them. Objects whose Name
 * contains "PredictSettings" only cache requested states, and m_sync forces hardware rewrites.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics;

namespace HADS
{
    /// <summary>
    /// This is the overall control for the RFPreselector with up to 16 band filters
    /// </summary>
    public class RFPreselectorRev3 : RFPreselector 
    {
        /// <summary>
        /// Filter band and attenuation control, filled by Bind from the "RFPreselFiltControl"
        /// entry. Band, preamp and attenuation writes all go through it.
        /// </summary>
        protected RFPreselFilterControl m_rfPreselFilterControl;                
        /// <summary>
        /// Output selector that SetupRfPreselectorSignalPath closes for IFTypes.ZSPAN_0 and opens
        /// for every other IF type.
        /// </summary>
        protected BasicSwitch m_rfpRfOutSelSwitch;  //rfpRfOutSelSwitch
        /// <summary>
        /// Calibration output switch driven by CalSignalRoute: closed for InternalWB and opened for
        /// Off.
        /// </summary>
        protected BasicSwitch m_rfpCalSignalOutSelect;  //RFPreselCalSignalOutSelect
        /// <summary>
        /// Overload and synthesizer hardware. After route changes it is used to reset, query and
        /// report the overload state. During SetupSweep it holds the per-path overload thresholds,
        /// and SetupCalSignalRoute uses it to power and tune the wideband synthesizer.
        /// </summary>
        protected RFPreselInputControlRev3 m_rfpreselInputControlRev3;
        /// <summary>
        /// Overload calculator. PreviewFullSweep generates its DAC value for the selected input
        /// port, and InitializeFullSweep asks it for a temperature-compensated value for each
        /// active segment.
        /// </summary>
        protected RFPreselOverloadRev3 m_RFPreselOverloadRev3;
        /// <summary>
        /// Consulted only on the fallback second-input path, when no limiter prefilter was found,
        /// and null-checked there before use.
        /// </summary>
        private RFPreselLISNControl m_rfpreselELBControlRev2;
        /// <summary>
        /// When Bind finds this object, RfSignalInput2Selected drives its calibrator and RF2 LED
        /// switches instead of the standalone second-input switch.
        /// </summary>
        private LimiterPrefilterControl m_limiterPrefilterControl;
        /// <summary>
        /// Looked up in Bind only when a limiter prefilter is present.
        /// </summary>
        private BasicSwitch m_rfpLPF2ndInputLEDSwitch;

        /// <summary>
        /// Backing value shared by WBSynthesizerFrequency and the LatchSetFrequency test point;
        /// storing it does not program hardware.
        /// </summary>
        private double m_WBSynthesizerFrequency;

        /// <summary>
        /// Constructor
        /// </summary>
        public RFPreselectorRev3()
        {
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing RF Preselector Filter General Control object");
            // Statistics stay null until Bind supplies them, so any setter that counts a hardware
            // change must not run before Bind.
            m_hardwareStatistics = null;
            m_RFPreselRevName = "RFPreselectorRev3";
            // These defaults match the LO-nulling table for the HADS_1_706_40 and HADS_0_30_7_23
            // filter sets in MapLOBandtoFilterBand, which rewrites both fields on every call.
            m_RFPreselLONullingIndex = 4;
            m_RFPreselLastBandBreakIndex = 17;
        }

        /// <summary>
        /// Sets the route of the signal through the RFPreselector by the control of a coax switch
        /// m_rfpThruPathSwitch - True=Switch through positio when search signal needs to bypass the RFPreselector filter
        /// m_rfpThruPathSwitch - False=Switch filter position when the search signal needs to go through the preselector filter
        /// Band 0 always uses the Bypass path
        /// </summary>
        public override RFPreselectorRouteSelectEnum RFPreselectorRoute
        {
            get { return m_rfpreselectorRoute; }
            set
            {
                // Set when the UI preselector enable flag differs from its previous value, so the
                // route is reapplied even if the requested route equals the cached one.
                bool forcePgaBandChange = false;

                // Prediction instances hold no hardware references because Bind returns early for
                // them, so they only record the requested route.
                if ((Name.IndexOf("PredictSettings") >= 0))
                {                    
                    m_rfpreselectorRoute = value;
                }
                else
                {
                    if (m_previousUiRFPreselEnabled != m_uiRFPreselEnabled)
                    {
                        forcePgaBandChange = true;
                    }

                    // Hardware is touched only on a real change, during the forced sync pass in
                    // Init, or after a UI enable toggle.
                    if ((m_rfpreselectorRoute != value) || (m_sync) || (forcePgaBandChange))
                    {
                        m_rfpreselectorRoute = value;
                        bool hardwareChanged = false;

                        switch (m_rfpreselectorRoute)
                        {
                            case RFPreselectorRouteSelectEnum.Preselected:
                                if (m_rfpThruPathSwitch != null)
                                {
                                    // Opening the thru switch sends the signal into the
                                    // preselector filters. Settling and statistics are charged
                                    // only when the switch actually moves.
                                    if (m_rfpThruPathSwitch.SwitchPosition != BasicSwitch.PositionEnum.Opened)
                                    {
                                        m_rfpThruPathSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                        hardwareChanged = true;
                                    }
                                }
                                break;
                            case RFPreselectorRouteSelectEnum.Bypassed:
                                if (m_rfpThruPathSwitch != null)
                                {
                                    // The thru switch closes only when the UI preselector is
                                    // disabled or an alignment has forced the route; otherwise the
                                    // preselector stays in the signal path.
                                    if ((m_rfpThruPathSwitch.SwitchPosition != BasicSwitch.PositionEnum.Closed) && ((m_uiRFPreselEnabled == false) || m_ForceRFPreselectorRouteforAlignment))
                                    {
                                        m_rfpThruPathSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

                                        //Setting switch only affects filter if it is in radiated filter path
                                        hardwareChanged = true;

                                        if (m_ForceRFPreselectorRouteforAlignment)
                                        {
                                            // The alignment override is one-shot and is cleared
                                            // after the first bypass it forces.
                                            m_ForceRFPreselectorRouteforAlignment = false;
                                        }
                                    }
                                    else if (m_uiRFPreselEnabled)
                                    {
                                        // Reached when the switch is already closed, or when the
                                        // bypass is refused because the UI preselector is enabled.
                                        // The filter control is then parked on Band_1 instead of
                                        // the path being changed.
                                        m_rfPreselFilterControl.BandSelect = new RFPreselectorBand(RFPresel_BandLockEnum.Band_1);
                                    }
                                }
                                break;
                        }

                        // Settling and the bypass-switch statistic are charged only when the
                        // switch position actually changed. m_hardwareStatistics must already have
                        // been set by Bind at this point.
                        if (hardwareChanged)
                        {
                            // Settling in sec is 20 us for coax switch
                            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(20);
                            m_hardwareStatistics.IncrementRFPreselBypassSwitch();
                        }

                        // Every route write that passes the check above clears the latched
                        // overload and then re-reads and reports its status, so an overload from
                        // the previous path is not carried forward.
                        m_rfpreselInputControlRev3.ResetHardwareOverload();
                        m_rfpreselInputControlRev3.QueryRFPreselOverloadStatus();
                        m_rfpreselInputControlRev3.ReportRFPreselOverloadStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Controls the Calibration signal path
        /// </summary>
        public override RFPresel_CalPathEnum CalSignalRoute
        {
            get { return m_calSignalRoute; }
            set
            {
                // Written only on a change or during the sync pass in Init.
                if ((m_calSignalRoute != value) || (m_sync == true))
                {
                    m_calSignalRoute = value;
                    switch (value)
                    {
                        case RFPresel_CalPathEnum.InternalWB:
                            // Closing this switch passes the internal wideband calibration signal
                            // out. SetupCalSignalRoute powers and tunes the synthesizer
                            // separately.
                            m_rfpCalSignalOutSelect.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                            break;

                        case RFPresel_CalPathEnum.Off:
                            m_rfpCalSignalOutSelect.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            // Turning the cal signal off also clears, re-reads and reports the
                            // overload state.
                            m_rfpreselInputControlRev3.ResetHardwareOverload();
                            m_rfpreselInputControlRev3.QueryRFPreselOverloadStatus();
                            m_rfpreselInputControlRev3.ReportRFPreselOverloadStatus();
                            break;

                        case RFPresel_CalPathEnum.ExternalSource:
                            // The external source and mixer routes only record the value and leave
                            // the switch and overload state unchanged, though settling is still
                            // queued below.
                            break;
                        case RFPresel_CalPathEnum.ExternalMixer:
                            break;
                    }

                    // Settling in sec is 20 us for coax switch
                    HadsHardwareSettling.Instance.QueueSettlingTimeuSec(20);
                }
            }
        }

        /// <summary>
        /// Controlls the route of the signal through the RFPreselector either, Conducted (S3) or Radiated (S4)
        /// m_rfpThruPathSwitch is used to bypass the S3 and S4 path
        /// </summary>
        public override FilterPathEnum FilterRoute
        {
            get { return m_filterPath; }
            set
            {
                // Through is reapplied on every write, even when already cached. Conducted and
                // Radiated are written only on a change or during sync.
                if ((m_filterPath != value || m_sync == true) || value == FilterPathEnum.Through)
                {
                    m_filterPath = value;
                    
                    if (m_rfpThruPathSwitch != null)
                    {
                        // Conducted and Radiated both just open the thru switch. Which filter is
                        // actually used is decided by the band that RFPreselBandLock hands to the
                        // filter control.
                        if (m_filterPath == FilterPathEnum.Through)
                        {
                            // through path
                            m_rfpThruPathSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        }
                        else if (m_filterPath == FilterPathEnum.Conducted)
                        {
                            // conducted path
                            m_rfpThruPathSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;

                        }
                        else if (m_filterPath == FilterPathEnum.Radiated)
                        {
                            // radiated path
                            m_rfpThruPathSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        }
                        else
                        {
                            // An unrecognized value is only logged; the switch keeps its position,
                            // but settling is still queued below.
                            Debug.WriteLine("Invalid Filter Path");
                        }

                        // Settling in sec is 20 us for coax switch
                        HadsHardwareSettling.Instance.QueueSettlingTimeuSec(20);
                    }                    
                }
            }
        }

        /// <summary>
        /// Sets the RF preselector filter to the specified RFPreselectorBand.
        /// ie: this sets the filter that can cover the overall quantity of the specified band (1 through 16) plus the filter route (Conducted or Radiated).
        /// ie: For radiated band 1 - 14, it will use a radiated filter route and sets the selected filter accordingly
        /// ie: For conducted band 15 and 16, it will use a conducted filter route and sets the selected filter accordingly
        /// ie: This routine uses the FilterPath with Switch control and RFPreselFilterControl
        /// </summary>
        public override RFPreselectorBand RFPreselBandLock
        {
            get { return m_rfpreselBandLock; }
            set
            {
                // Band_0 always forces a rewrite, so selecting the through path is never skipped
                // by the cache check.
                bool forcePgaBandChange = false;

                if ((Name.IndexOf("PredictSettings") >= 0))
                {
                    m_rfpreselBandLock = value;
                }
                else
                {
                    if (value == RFPresel_BandLockEnum.Band_0)
                    {
                        forcePgaBandChange = true;
                    }

                    if (m_rfpreselBandLock != value || (m_sync == true) || (forcePgaBandChange))
                    {
                        m_rfpreselBandLock = value;

                        if (m_rfpreselBandLock == RFPresel_BandLockEnum.Band_0)
                        {
                            // Band_0 goes around all filters via the through path and sets the
                            // variable step attenuation to 0.0. BandSelect is left unchanged.
                            FilterRoute = RFPreselector.FilterPathEnum.Through;
                            m_rfPreselFilterControl.RFPreselVarStepAtt = 0.0;

                        }
                        else if ((m_rfpreselBandLock.IsConductedBand == true) || (m_rfpreselBandLock.IsBypassBand == true))
                        {
                            // Conducted and bypass bands share the conducted path. In both filter
                            // branches FilterRoute is written before BandSelect. A band that is
                            // none of these kinds is cached without any hardware change.
                            FilterRoute = RFPreselector.FilterPathEnum.Conducted;
                            m_rfPreselFilterControl.BandSelect = m_rfpreselBandLock;
                        }
                        else if (m_rfpreselBandLock.IsRadiatedBand == true)
                        {                            
                            // Radiated bands open the thru switch and then hand the band to the
                            // filter control.
                            FilterRoute = RFPreselector.FilterPathEnum.Radiated;
                            m_rfPreselFilterControl.BandSelect = m_rfpreselBandLock;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// RFPreselector Preamp control;
        /// ON = true
        /// </summary>
        public override bool RFPreselPreampState
        {
            // Reads and writes pass straight through to the filter control, with no caching or
            // sync check in this class.
            get { return m_rfPreselFilterControl.RFPreselFilterPreampState; }
            set { m_rfPreselFilterControl.RFPreselFilterPreampState = value; }
        }

        /// <summary>
        /// Controls the RF input port selector
        /// RF input port1 = false;
        /// RF input port 2 = true;
        /// </summary>
        public override bool RfSignalInput2Selected
        {
            get { return m_inputPort2; }
            set
            {
                // Hardware is touched only on a change or during the sync pass. If neither the
                // limiter prefilter nor the second-input switch was found in Bind, nothing happens
                // and m_inputPort2 keeps its old value.
                if (m_inputPort2 != value || (m_sync == true))
                {
                   if ( m_limiterPrefilterControl != null)
                   {
                       // The switch position is cast to int before and after the write so the
                       // statistic counts only actual moves, for example Opened before and Closed
                       // after.
                       int preHardwareCount = (int)m_limiterPrefilterControl.CalibratorSwitch.SwitchPosition;
                       m_inputPort2 = value;
                        if (value == true)
                        {                            
                            // Input 2 closes the calibrator switch and opens the RF2 LED switch;
                            // input 1 sets the opposite pair.
                            m_limiterPrefilterControl.CalibratorSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                            m_limiterPrefilterControl.RF2LEDSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;                            
                        }
                        else
                        {                            
                            m_limiterPrefilterControl.CalibratorSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            m_limiterPrefilterControl.RF2LEDSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        }

                        int postHardwareCount = (int)m_limiterPrefilterControl.CalibratorSwitch.SwitchPosition;

                        if (preHardwareCount != postHardwareCount)
                        {
                            m_hardwareStatistics.IncrementRFPresel2ndInputSwitch();
                        }


                    }
                    else
                    {
                        if (m_rfp2ndInputSwitch != null)
                        {
                            // Same before-and-after comparison as the limiter branch, taken on the
                            // standalone second-input switch.
                            int preHardwareCount = (int)m_rfp2ndInputSwitch.SwitchPosition;
                            m_inputPort2 = value;
                            if (value == true)
                            {
                                //ELB Bypassed =  open (ELB bypassed positino)
                                //No power into 2nd input LED, no power the ELB bypass
                                m_rfp2ndInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                // The LISN control is optional. When it is present it follows the
                                // switch: for input 2, Rf210dbBypassed is cleared and Rf2InputLED
                                // is set.
                                if (m_rfpreselELBControlRev2 != null)
                                {
                                    m_rfpreselELBControlRev2.Rf210dbBypassed = false;
                                    m_rfpreselELBControlRev2.Rf2InputLED = true;
                                }
                            }
                            else
                            {
                                //default normally closed, meaning the ELB in the circuity path when USB unit is not powered up

                                //ELB In Circuit, caution 11 volts, powered up, LED lite
                                m_rfp2ndInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

                                // For input 1, Rf210dbBypassed is set and Rf2InputLED is cleared.
                                if (m_rfpreselELBControlRev2 != null)
                                {
                                    m_rfpreselELBControlRev2.Rf210dbBypassed = true;
                                    m_rfpreselELBControlRev2.Rf2InputLED = false;
                                }
                            }

                            int postHardwareCount = (int)m_rfp2ndInputSwitch.SwitchPosition;

                            if (preHardwareCount != postHardwareCount)
                            {
                                m_hardwareStatistics.IncrementRFPresel2ndInputSwitch();
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the wideband frequency programming for 1st Lo harmonic mixing
        /// </summary>
        public override double RadiatedFilterTuningFrequency
        {
            get
            {
                return m_tunedFreq;
            }
            set
            {
                // Only caches the value; nothing in this property programs hardware.
                m_tunedFreq = value;
            }
        }

        /// <summary>
        /// Exposed as a latch test point. Reads format the stored frequency with two decimals, so
        /// 1500000000 reads as 1500000000.00, with the decimal separator taken from the current
        /// culture.
        /// </summary>
        [LatchAccessTestPoint("RFPreselectorRev3CalSignalFrequency")]
        /// <summary>
        /// Latch test point setting for the wideband synthesizer, RFP 2nd LO Calibration signal frequency
        /// </summary>
        public string LatchSetFrequency
        {
            get { return string.Format("{0:F2}", m_WBSynthesizerFrequency); }
            set
            {
                double newFreq;

                // Text that does not parse as a double under the current culture is ignored, and
                // the frequency stays unchanged.
                if (double.TryParse(value, out newFreq))
                {
                    WBSynthesizerFrequency = newFreq;
                }
            }
        }

        /// <summary>
        /// Sets the wideband frequency programming for Calibration Source path
        /// </summary>
        public override double WBSynthesizerFrequency
        {
            get { return m_WBSynthesizerFrequency; }
            set
            {
                    // The value is only stored. SetupRfPreselectorSignalPath later passes it to
                    // SetupCalSignalRoute, which programs the synthesizer only for the InternalWB
                    // route.
                    m_WBSynthesizerFrequency = value;
            }
        }
        
        #region Public Methods
        // Used to preview the RF Preselector settings for the entire sweep. Used to write the
        // setting to the hardware later.
        public override void PreviewFullSweep(IList<SweepSegmentInfo> segments, double startBucketFreq, double span, IFTypes ifType, double resBW, RFPresel_BandLockEnum rfPreselBandLock = RFPresel_BandLockEnum.NotActive)
        {
            // Overload is now not calculated per segment but across the sweep
            if (RfSignalInput2Selected == true)
            {
                // The overload DAC value is generated once per preview for the currently selected
                // input port, before any segment is built.
                m_RFPreselOverloadRev3.GenerateOverloadDacValue(RFPreselOverload.InputPortSelectEnum.RFInput2);      
            }
            else
            {
                m_RFPreselOverloadRev3.GenerateOverloadDacValue(RFPreselOverload.InputPortSelectEnum.RFInput1);
            }

            // Walks each sweep segment. The preamp mode of the segment being processed is copied
            // into every preselector segment built for it.
            System.Collections.IEnumerator enumerator = segments.GetEnumerator();
            bool uiRFPreselPreampEnabled = false;

            while (enumerator.MoveNext() == true)
            {
                SweepSegmentInfo sweepSegment = (SweepSegmentInfo)enumerator.Current;
                uiRFPreselPreampEnabled = sweepSegment.RfPreselPreAmpState;

                // Previous preview results are discarded. A sweep segment without a container
                // stops the preview with an exception, after earlier segments have already been
                // rebuilt.
                if (sweepSegment.RFPreselectorSegments != null)
                {
                    sweepSegment.RFPreselectorSegments.Clear();
                }
                else
                {
                    throw new Exception("RFPreselectorRev3::PreviewFullSweep(); missing RFPreselectorSegments container");
                }

                // Exactly one RFPreselectorSegment is appended per LO segment, active or not, so
                // the two lists stay index-aligned. InitializeFullSweep relies on this when it
                // pairs index j in both lists.
                System.Collections.IEnumerator enumeratorLODataAcqSegments = sweepSegment.LOSegments.GetEnumerator();

                while (enumeratorLODataAcqSegments.MoveNext() == true)
                {
                    LODataAcqSegment segment = (LODataAcqSegment)enumeratorLODataAcqSegments.Current;
                    RFPreselectorSegment rfpSegment = new RFPreselectorSegment();

                    // Filter tracking applies only when no band lock is active and either BandLock
                    // is 0 with this LO segment in RF band 0, or BandLock is -1 with the sweep
                    // segment routed through RF band 0 or direct conversion. Any other unlocked
                    // segment is appended inactive with default values.
                    if ((RFPreselBandLock == RFPresel_BandLockEnum.NotActive) && (((BandLock == 0) && (segment.RFBand == 0)) || ((BandLock == -1) && ((sweepSegment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0) || (sweepSegment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.DirectConversionBand)))))
                    {
                        // Only data-acquisition LO segments are made active; other segment types
                        // in a qualifying sweep stay inactive defaults.
                        if (segment.SegmentType == SegmentType.DataAcq)
                        {
                            rfpSegment.RFPreselectorActive = true;
                            rfpSegment.RFPreselPreampMode = uiRFPreselPreampEnabled;

                            if (IsTDSRunning == true)
                            {
                                // During TDS the band comes from the centre of the acquisition
                                // span; otherwise it comes from the band break index of the sweep
                                // segment.
                                rfpSegment.Band = MapLOBandtoFilterBandForTDS(segment.DataAcqStart.Freq, segment.DataAcqStop.Freq);
                            }
                            else
                            {
                                int segmentBandIndex = sweepSegment.BandBreakIndex;

                                // In zero span the band index may be raised by one. For the
                                // HADS_1_706_40 set, index 1 with a 30 kHz RBW and a 50 MHz start
                                // maps to Band_2, qualifies, and becomes index 2, which maps to
                                // Band_3.
                                if (span == 0)
                                {
                                    if (AlignPreselFilterForAltOverload(startBucketFreq, segmentBandIndex, resBW) == true)
                                    {
                                        //align RF PreSel Filter for higher band
                                        segmentBandIndex = segmentBandIndex + 1;
                                    }
                                }

                                rfpSegment.Band = MapLOBandtoFilterBand(segmentBandIndex);
                            }

                            rfpSegment.StartFreq = segment.DataAcqStart.Freq;
                            rfpSegment.StopFreq = segment.DataAcqStop.Freq;
                            rfpSegment.SweepRate = segment.SweepRate;
                            // PreSweepTime adds the sweep delay to the time needed to sweep from
                            // the LO start to the acquisition start. For example, a delay of
                            // 0.001, an offset of 5e6 and a rate of 1e9 give 0.001 + 0.005 =
                            // 0.006. Math.Abs makes the sign of the offset irrelevant.
                            rfpSegment.PreSweepTime = segment.SweepDelay + Math.Abs(segment.Start.Freq - segment.DataAcqStart.Freq) / segment.SweepRate; /*AddDataAcqCoarseTuneStateToDataAcqSegment has a setpipelinedelay*/

                            //PreampGain -- read from cal file for now so we can adjust it easier.. if we need to know the preamp state
                            rfpSegment.RFPreselPreampGain = GetRFPreselPreampGain(rfpSegment.RFPreselPreampMode, rfpSegment.Band);
                        }
                    }
                    else if (RFPreselBandLock != RFPresel_BandLockEnum.NotActive)
                    {
                        // With a band lock active, every LO segment becomes an active, stationary
                        // segment on the locked band: sweep rate and pre-sweep time are zero, and
                        // start and stop both equal the start frequency of the sweep segment.
                        rfpSegment.RFPreselectorActive = true;
                        rfpSegment.RFPreselPreampMode = uiRFPreselPreampEnabled;

                        // A lock passed as the argument that differs from the current one is
                        // applied through the RFPreselBandLock setter. That setter also drives the
                        // hardware unless this is a prediction instance.
                        if ((rfPreselBandLock != RFPresel_BandLockEnum.NotActive) && (RFPreselBandLock != rfPreselBandLock))
                        {
                            RFPreselBandLock = new RFPreselectorBand(rfPreselBandLock);
                        }

                        rfpSegment.Band = RFPreselBandLock;
                        rfpSegment.SweepRate = 0.0;
                        rfpSegment.PreSweepTime = 0.0;
                        rfpSegment.StartFreq = sweepSegment.StartFreq;
                        rfpSegment.StopFreq = sweepSegment.StartFreq;
                        //PreampGain -- only necessary if we will have a uiRFPad change AND need to know the preamp state always.
                        rfpSegment.RFPreselPreampGain = GetRFPreselPreampGain(rfpSegment.RFPreselPreampMode, rfpSegment.Band);
                    }


                    // The IF type is stamped on every appended segment, including inactive ones.
                    rfpSegment.IFType = ifType;
                    sweepSegment.RFPreselectorSegments.Add(rfpSegment);
                }
            }
        }

        //precompute all ISR variable data
        /// <summary>
        /// Initializes variables that the ISR uses
        /// </summary>
        /// <param name="segments"></param>
        public override void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            // Collects only the active preselector segments, in sweep order, into the array stored
            // in m_RFPreselectorSegments.
            List<RFPreselectorSegment> rfpSegmentsList = new List<RFPreselectorSegment>();

            for (int i = 0; i < segments.Count; i++)
            {
                SweepSegmentInfo sweepSegment = segments[i];
                for (int j = 0; j < sweepSegment.RFPreselectorSegments.Count; j++)
                {
                    RFPreselectorSegment rfpSegment = (RFPreselectorSegment)sweepSegment.RFPreselectorSegments[j];
                    // Starts from the LO segment at the same index, relying on PreviewFullSweep
                    // having built one preselector segment per LO segment.
                    LODataAcqSegment commonDataSegment = (LODataAcqSegment)sweepSegment.LOSegments[j];
                    if (rfpSegment.RFPreselectorActive == true)
                    {
                        //Get the dacvalue per band
                        for (int k = 0; j + k < sweepSegment.LOSegments.Count; k++)
                        {
                            // j + k indexes LOSegments from the current segment forward, stopping
                            // at the first DataAcq segment so its ResBw feeds the overload DAC. If
                            // none of the following segments is DataAcq, the last LO segment is
                            // used.
                            commonDataSegment = (LODataAcqSegment)sweepSegment.LOSegments[j + k];
                            if (commonDataSegment.SegmentType == SegmentType.DataAcq)
                            {
                                break;
                            }
                        }

                        // Set again for each active segment, so it is true after this method
                        // whenever at least one segment was active.
                        m_isFirstAcquisition = true;

                        // The DAC value depends on the band, the start and stop frequency, the
                        // selected input port, the RBW of the chosen LO segment and the current
                        // band lock.
                        rfpSegment.RFPreselOverloadDac = m_RFPreselOverloadRev3.CalculatedOverloadDacValueWithTempCoeff(rfpSegment.Band, rfpSegment.StartFreq, rfpSegment.StopFreq, (RfSignalInput2Selected == true) ? RFPreselOverload.InputPortSelectEnum.RFInput2 : RFPreselOverload.InputPortSelectEnum.RFInput1, commonDataSegment.ResBw, RFPreselBandLock);
                        rfpSegmentsList.Add(rfpSegment);
                    }
                }
            }

            // Replaces the previous array wholesale; if no segment is active it becomes empty.
            m_RFPreselectorSegments = rfpSegmentsList.ToArray();

        }

        // This is the worker routine for the SetupSweep() routine. This does a more complicated
        // RF Preselect setup. It may use one or more registers to accomplish this task. Note that
        // the register name is specified as the filter path since on HADS, the radiated and conducted
        // filter path RF Preselectors are controller by the same header.
        /// <summary>
        /// Comprehensive routine used during setup of sweep sequence
        /// </summary>
        /// <param name="segment"></param>
        public override void SetupSweep(SweepSegmentInfo segment)
        {
            // Each preselector segment of the sweep segment is applied in turn, so the last
            // matching segment determines the final routing and thresholds.
            for (int j = 0; j < segment.RFPreselectorSegments.Count; j++)
            {
                RFPreselectorSegment rfpSegment = (RFPreselectorSegment)segment.RFPreselectorSegments[j];

                // The preamp state is written for every segment, whether active or not.
                RFPreselPreampState = rfpSegment.RFPreselPreampMode;

                if ((m_rfPreselFilterControl != null) && (rfpSegment.RFPreselectorActive == true) && (rfpSegment.Band.IsRadiatedBand == true))
                {

                    RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
                    FilterRoute = FilterPathEnum.Radiated;
                    // For radiated bands the conducted threshold is pinned at 1023 and the
                    // radiated threshold takes the segment's precomputed DAC value. The latched
                    // overload is cleared after the filter control is set up.
                    m_rfpreselInputControlRev3.ConductedOverloadThreshold = 1023;
                    m_rfpreselInputControlRev3.RadiatedOverloadThreshold = rfpSegment.RFPreselOverloadDac;

                    // The filter control programming will be done in the ISR for Rev 3 when doing full sweeps.
                    m_rfPreselFilterControl.SetupSweep(segment);

                    m_rfpreselInputControlRev3.ResetHardwareOverload();
                }
                else if ((m_rfPreselFilterControl != null) && (rfpSegment.RFPreselectorActive == true) && (rfpSegment.Band.IsConductedBand == true))
                {
                    // Conducted bands mirror the radiated branch, with the two thresholds swapped.
                    RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
                    FilterRoute = FilterPathEnum.Conducted;
                    m_rfpreselInputControlRev3.RadiatedOverloadThreshold = 1023;
                    m_rfpreselInputControlRev3.ConductedOverloadThreshold = rfpSegment.RFPreselOverloadDac;

                    // The filter control programming will be done in the ISR for Rev 3 when doing full sweeps.
                    m_rfPreselFilterControl.SetupSweep(segment);
                    
                    // Active segments whose band is neither radiated nor conducted, such as a
                    // bypass band, or any segment when the filter control is null, get only the
                    // preamp write. Inactive segments fall through to Bypassed without clearing
                    // the overload flags.
                    m_rfpreselInputControlRev3.ResetHardwareOverload();
                }
                else if (rfpSegment.RFPreselectorActive == false)
                {
                    //Don't reset the overload flags
                    RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;
                }  
            }
        }

        /// <summary>
        /// Routine to bypass the RF Preselector filter configuration
        /// </summary>
        /// <param name="segment"></param>
        public override void SetupSweepBypass(SweepSegmentInfo segment)
        {

            // RF band 0 forces the preamp off before the route is written.
            if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
            {
                // Double check preamp is off here to be consistent with tgrm and autorf
                RFPreselPreampState = false;
            }
            // Direct conversion still needs the preselected route. Every other mix route is
            // bypassed, which closes the thru switch only if the UI preselector is disabled or
            // alignment forces it.
            if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.DirectConversionBand)
            {
                RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
            }
            else
            {
                RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;
            }
        }
      
        /// <summary>
        /// Used to bind parent and children objects to also used to 1st call Init method.
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        {

            // The overload object is fetched even for prediction instances, because
            // PreviewFullSweep and InitializeFullSweep use it.
            m_RFPreselOverloadRev3 = hwMgr.GetHardware("RFPreselOverload") as RFPreselOverloadRev3;
            // LO nulling support is inferred from whether a SwitchedIFFilter exists.
            // MapLOBandtoFilterBand picks its mapping table from this flag.
            m_LONullingSupported = (hwMgr.GetHardware("SwitchedIFFilter") as SwitchedIFFilter) == null ? false : true;

            //PreampOn interpolation functions..
            if (m_rfpPreampOnGain == null)
            {
                // Each gain dictionary is created once per object. Because the subscription sits
                // inside the null check, repeated Bind calls do not attach the handler twice.
                m_rfpPreampOnGain = new Dictionary<RFPreselectorBand, double>();               
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselPreampGain") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
                // If the cal file is not found, the dictionary is still created but no ItemChanged
                // handler is attached.
                if (calFile != null)
                {                    
                    calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselPreampOnGainRowChanged);
                }
                
            }

            //PreampOff interpolation functions..
            if (m_rfpPreampOffGain == null)
            {
                m_rfpPreampOffGain = new Dictionary<RFPreselectorBand, double>();
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile calFile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselPreampOffGain") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
                if (calFile != null)
                {                    
                    calFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselPreampOffGainRowChanged);
                }
                
            }


            // Prediction instances stop here and never hold switch or control references. The
            // RFPreselectorRoute and RFPreselBandLock setters test the same Name condition before
            // touching hardware.
            if ((Name.IndexOf("PredictSettings") >= 0))
            {                
                return;
            }

            m_rfpThruPathSwitch = hwMgr.GetHardware("RFPreselThruPathSwitch") as BasicSwitch;
            m_rfpRfOutSelSwitch = hwMgr.GetHardware("RFPreselOutputSwitch") as BasicSwitch;
            m_rfpCalSignalOutSelect = hwMgr.GetHardware("RFPreselCalSignalOutSelect") as BasicSwitch;
            
            m_hardwareStatistics = hwMgr.GetHardware("HardwareStatistics") as HardwareStatistics;            
            m_HwCapabilities = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
            // The entry is cast to RFPreselFilterControlRev1, so an entry of another type leaves
            // the field null, which SetupSweep checks for.
            m_rfPreselFilterControl = hwMgr.GetHardware("RFPreselFiltControl") as RFPreselFilterControlRev1;
            m_rfpreselInputControlRev3 = hwMgr.GetHardware("InputControl") as RFPreselInputControlRev3;
            m_rfpreselELBControlRev2 = hwMgr.GetHardware("RFPreselLISNControl") as RFPreselLISNControl;  
            m_limiterPrefilterControl = hwMgr.GetHardware("LimiterPrefilterControl") as LimiterPrefilterControl;
            
            // Only one second-input mechanism is fetched: the LED switch of the limiter prefilter
            // when that control exists, otherwise the standalone second-input switch used by
            // RfSignalInput2Selected.
            if (m_limiterPrefilterControl != null)
            {
                m_rfpLPF2ndInputLEDSwitch = hwMgr.GetHardware("LimiterPrefilterRF2InputLEDSwitch") as BasicSwitch;
            }
            else
            {                
                m_rfp2ndInputSwitch = hwMgr.GetHardware("RFPreselFilter2ndInputSwitch") as BasicSwitch;
            }

        }

        /// <summary>
        /// Applies state settings by routing to applicable methods without having to routing up via Parent hierarchy
        /// </summary>
        public override void Init()
        {
            // Prediction instances are not initialized, since Bind gave them no hardware.
            if ((Name.IndexOf("PredictSettings") >= 0))
            {
                return;
            }

            //104099 - Resetting state
            m_sync = true;

            // While m_sync is raised, each setter below writes hardware even if its cached value
            // already matches. The order is: through path, cal signal off, bypass, an empty band
            // lock, then input 1.
            FilterRoute = FilterPathEnum.Through;               
            CalSignalRoute = RFPresel_CalPathEnum.Off;            
            RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;            
            RFPreselBandLock = new RFPreselectorBand();
            RfSignalInput2Selected = false;

            m_RFPreselUIState = false;
            m_isFirstAcquisition = true;
            m_isTDSRunning = false;
            m_uiRFPreselEnabled = false;
            m_previousUiRFPreselEnabled = false;

            // Needs m_HwCapabilities and m_rfPreselFilterControl, both set by Bind.
            m_HwCapabilities.RFPreselectorHWPresent = true;
            m_HwCapabilities.RFPreselectorFilterFreqRange = RFPreselFilterFreqRange();

            // Writing 1.0 and then 0.0 drives the attenuator to both ends and leaves it at
            // minimum.
            m_rfPreselFilterControl.RFPreselVarStepAtt = 1.0; // Max attenuation
            m_rfPreselFilterControl.RFPreselVarStepAtt = 0.0;  // Min attenuation. 	
            m_rfPreselFilterControl.RFPreselFilterHopRamMode = false; //Normal, not used in HADS


            //104099
            m_sync = false;

            // These writes run after sync is cleared, so normal change checks apply. HADS_1_706_40
            // becomes the filter set used by the band mapping methods.
            RFPreselFilterSelected = RFPresel_Filter_Selection.HADS_1_706_40;
            WBSynthesizerFrequency = 0.0;
        }
        #endregion |Public Methods|

        #region Protected / Private Methods
        //This determines what band to route the search signal into the filter package
        // This routine maps a LO band into a filter band taking into account that 20
        // has large EMI. 
        /// <summary>
        /// See if segment band index matches RF Presel band
        /// </summary>
        /// <param name="bandBreakIndex"></param>
        public override RFPreselectorBand MapLOBandtoFilterBand(int bandBreakIndex)
        {
            // An index outside the table, or a filter selection not handled below, yields a band
            // built from NotActive.
            RFPresel_BandLockEnum returnBand = RFPresel_BandLockEnum.NotActive;

            // Two filter-set families each have one table for units with LO nulling and one
            // without. The chosen table also rewrites m_RFPreselLONullingIndex and
            // m_RFPreselLastBandBreakIndex, so every call updates those two fields.
            switch (RFPreselFilterSelected)
            {
                case RFPresel_Filter_Selection.HADS_1_706_40:
                case RFPresel_Filter_Selection.HADS_0_30_7_23:

                    // Without LO nulling there is no extra break. Indices 0 to 13 map one-to-one
                    // onto Band_1 to Band_14, 14 and 15 share Band_15, and 16 maps to Band_17.
                    if (!m_LONullingSupported)
                    {
                        m_RFPreselLONullingIndex = -1;  //reset Band 20 mapping
                        m_RFPreselLastBandBreakIndex = 16; //treat 30E6 thru 20GHz as one band

                        switch (bandBreakIndex)
                        {
                            case 0:
                                returnBand = RFPresel_BandLockEnum.Band_1;
                                break;
                            case 1:
                                returnBand = RFPresel_BandLockEnum.Band_2;
                                break;
                            case 2:
                                returnBand = RFPresel_BandLockEnum.Band_3;
                                break;
                            case 3:
                                returnBand = RFPresel_BandLockEnum.Band_4;
                                break;
                            case 4:
                                returnBand = RFPresel_BandLockEnum.Band_5;
                                break;
                            case 5:
                                returnBand = RFPresel_BandLockEnum.Band_6;
                                break;
                            case 6:
                                returnBand = RFPresel_BandLockEnum.Band_7;
                                break;
                            case 7:
                                returnBand = RFPresel_BandLockEnum.Band_8;
                                break;
                            case 8:
                                returnBand = RFPresel_BandLockEnum.Band_9;
                                break;
                            case 9:
                                returnBand = RFPresel_BandLockEnum.Band_10;
                                break;
                            case 10:
                                returnBand = RFPresel_BandLockEnum.Band_11;
                                break;
                            case 11:
                                returnBand = RFPresel_BandLockEnum.Band_12;
                                break;
                            case 12:
                                returnBand = RFPresel_BandLockEnum.Band_13;
                                break;
                            case 13:
                                returnBand = RFPresel_BandLockEnum.Band_14;
                                break;
                            case 14:
                            case 15:
                                returnBand = RFPresel_BandLockEnum.Band_15;
                                break;
                            case 16:
                                returnBand = RFPresel_BandLockEnum.Band_17;
                                break;
                        }
                        //Cover WB Filter from 1.7-20GHz for both HADS_1_706_040GHz and HADS_0_30_07_020GHz
                        if (RFPreselFilterSelected == RFPresel_Filter_Selection.HADS_0_30_7_23 && (bandBreakIndex == 14 || bandBreakIndex == 15))
                        {
                            // The HADS_0_30_7_23 set uses Band_16 for those two indices instead,
                            // so index 15 gives Band_16 rather than Band_15.
                            returnBand = RFPresel_BandLockEnum.Band_16;
                        }
                    }
                    else
                    {
                        // With LO nulling, index 4 is the extra break: 4 and 5 both map to Band_5,
                        // each later index shifts down by one filter band, and 17 maps to Band_17.
                        m_RFPreselLONullingIndex = 4;  //put back in case this was reset
                        m_RFPreselLastBandBreakIndex = 17;

                        switch (bandBreakIndex)
                        {
                            case 0:
                                returnBand = RFPresel_BandLockEnum.Band_1;
                                break;
                            case 1:
                                returnBand = RFPresel_BandLockEnum.Band_2;
                                break;
                            case 2:
                                returnBand = RFPresel_BandLockEnum.Band_3;
                                break;
                            case 3:
                                returnBand = RFPresel_BandLockEnum.Band_4;
                                break;
                            case 4:
                            case 5:
                                returnBand = RFPresel_BandLockEnum.Band_5;
                                break;

                            case 6:
                                returnBand = RFPresel_BandLockEnum.Band_6;
                                break;
                            case 7:
                                returnBand = RFPresel_BandLockEnum.Band_7;
                                break;
                            case 8:
                                returnBand = RFPresel_BandLockEnum.Band_8;
                                break;
                            case 9:
                                returnBand = RFPresel_BandLockEnum.Band_9;
                                break;
                            case 10:
                                returnBand = RFPresel_BandLockEnum.Band_10;
                                break;
                            case 11:
                                returnBand = RFPresel_BandLockEnum.Band_11;
                                break;
                            case 12:
                                returnBand = RFPresel_BandLockEnum.Band_12;
                                break;
                            case 13:
                                returnBand = RFPresel_BandLockEnum.Band_13;
                                break;
                            case 14:
                                returnBand = RFPresel_BandLockEnum.Band_14;
                                break;
                            case 15:
                            case 16:
                                returnBand = RFPresel_BandLockEnum.Band_15;
                                break;
                            case 17:
                                returnBand = RFPresel_BandLockEnum.Band_17;
                                break;

                        }

                        // For the HADS_0_30_7_23 set, indices 15 and 16 become Band_16.
                        if (RFPreselFilterSelected == RFPresel_Filter_Selection.HADS_0_30_7_23 && (bandBreakIndex == 15 || bandBreakIndex == 16))
                        {
                            returnBand = RFPresel_BandLockEnum.Band_16;
                        }
                    }
                    break;
                case RFPresel_Filter_Selection.HADS_3_0_30_0_1000:
                case RFPresel_Filter_Selection.HADS_0_30_300_1000:
                    // The lower-range family places Band_18 to Band_20 between Band_2 and Band_14.
                    // Without nulling, indices 0 to 8 map to Band_1, Band_2, Band_18, Band_19,
                    // Band_20, Band_14, Band_15 twice, then Band_17.
                    if (!m_LONullingSupported)
                    {
                        m_RFPreselLONullingIndex = -1;  //reset Band 20 mapping
                        m_RFPreselLastBandBreakIndex = 8; //treat 30E6 thru 20GHz as one band

                        switch (bandBreakIndex)
                        {
                            case 0:
                                returnBand = RFPresel_BandLockEnum.Band_1;
                                break;
                            case 1:
                                returnBand = RFPresel_BandLockEnum.Band_2;
                                break;
                            case 2:
                                returnBand = RFPresel_BandLockEnum.Band_18;
                                break;
                            case 3:
                                returnBand = RFPresel_BandLockEnum.Band_19;
                                break;
                            case 4:
                                returnBand = RFPresel_BandLockEnum.Band_20;
                                break;
                            case 5:
                                returnBand = RFPresel_BandLockEnum.Band_14;
                                break;
                            case 6:
                            case 7:
                                returnBand = RFPresel_BandLockEnum.Band_15;
                                break;
                            case 8:
                                returnBand = RFPresel_BandLockEnum.Band_17;
                                break;
                        }
                        if (RFPreselFilterSelected == RFPresel_Filter_Selection.HADS_0_30_300_1000 && (bandBreakIndex == 6 || bandBreakIndex == 7))
                        {
                            // For HADS_0_30_300_1000, indices 6 and 7 map to Band_16.
                            returnBand = RFPresel_BandLockEnum.Band_16;
                        }
                    }
                    else
                    {
                        // With nulling, index 2 is the extra break: indices 2 and 3 share Band_18,
                        // and the remaining indices shift by one up to index 9, which maps to
                        // Band_17.
                        m_RFPreselLONullingIndex = 2;  //put back in case this was reset
                        m_RFPreselLastBandBreakIndex = 9;
                        switch (bandBreakIndex)
                        {
                            case 0:
                                returnBand = RFPresel_BandLockEnum.Band_1;
                                break;
                            case 1:
                                returnBand = RFPresel_BandLockEnum.Band_2;
                                break;
                            case 2:
                            case 3:
                                returnBand = RFPresel_BandLockEnum.Band_18;
                                break;
                            case 4:
                                returnBand = RFPresel_BandLockEnum.Band_19;
                                break;
                            case 5:
                                returnBand = RFPresel_BandLockEnum.Band_20;
                                break;
                            case 6:
                                returnBand = RFPresel_BandLockEnum.Band_14;
                                break;
                            case 7:
                            case 8:
                                returnBand = RFPresel_BandLockEnum.Band_15;
                                break;
                            case 9:
                                returnBand = RFPresel_BandLockEnum.Band_17;
                                break;
                        }
                        if (RFPreselFilterSelected == RFPresel_Filter_Selection.HADS_0_30_300_1000 && (bandBreakIndex == 7 || bandBreakIndex == 8))
                        {
                            // For HADS_0_30_300_1000, indices 7 and 8 become Band_16.
                            returnBand = RFPresel_BandLockEnum.Band_16;
                        }
                    }

                    break;

                default:
                    //none of the above      
                    break;

            }

            // The result is always wrapped in a new RFPreselectorBand, even for NotActive.
            return new RFPreselectorBand(returnBand);
        }

        /// <summary>
        /// Only for TDS on HADS 6db atten page
        /// </summary>
        /// <param name="StartFreq"></param>
        /// <param name="StopFreq"></param>
        /// <returns></returns>
        public override RFPreselectorBand MapLOBandtoFilterBandForTDS(double StartFreq, double StopFreq)
        {
            RFPresel_BandLockEnum returnBand = RFPresel_BandLockEnum.NotActive;
            // Uses the midpoint of the acquisition span. For example, 100 MHz to 200 MHz gives 150
            // MHz, which falls in Band_6 for the first family and Band_18 for the second.
            double CenterFreq = StartFreq + (StopFreq - StartFreq) / 2;

            switch (RFPreselFilterSelected)
            {
                case RFPresel_Filter_Selection.HADS_1_706_40:
                case RFPresel_Filter_Selection.HADS_0_30_7_23:

                    // Thresholds are tested from the top down with strict comparisons, so a centre
                    // exactly on an edge goes to the lower band; exactly 1.7e9 falls to Band_14.
                    // Above 3.6e9 no filter is chosen.
                    if (CenterFreq > 3.6e9)
                    {
                        returnBand = RFPresel_BandLockEnum.NotActive;
                    }
                    else if (CenterFreq > 2.9e9)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_17;
                    }
                    else if (CenterFreq > 1.7e9 && RFPreselFilterSelected == RFPresel_Filter_Selection.HADS_0_30_7_23)
                    {
                        //Cover WB Filter from 1.7-20GHz for both HADS_1_706_040GHz and HADS_0_30_07_020GHz
                        returnBand = RFPresel_BandLockEnum.Band_16;
                    }
                    else if (CenterFreq > 1.7e9)
                    {
                        // Reached only for HADS_1_706_40 between 1.7e9 and 2.9e9, because the
                        // branch above catches HADS_0_30_7_23 in that range.
                        returnBand = RFPresel_BandLockEnum.Band_15;
                    }
                    else if (CenterFreq > 1.0e9)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_14;
                    }
                    else if (CenterFreq > 8.25e8)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_13;
                    }
                    else if (CenterFreq > 6.5e8)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_12;
                    }
                    else if (CenterFreq > 4.75e8)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_11;
                    }
                    else if (CenterFreq > 3.0e8)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_10;
                    }
                    else if (CenterFreq > 2.55e8)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_9;
                    }
                    else if (CenterFreq > 2.1e8)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_8;
                    }
                    else if (CenterFreq > 1.65e8)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_7;
                    }
                    else if (CenterFreq > 1.2e8)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_6;
                    }
                    else if (CenterFreq > 7.5e7)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_5;
                    }
                    else if (CenterFreq > 5.2e7)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_4;
                    }
                    else if (CenterFreq > 3.0e7)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_3;
                    }
                    else if (CenterFreq > 150e3)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_2;
                    }
                    else
                    {
                        // Anything at or below 150e3, including zero or negative centres, lands on
                        // Band_1.
                        returnBand = RFPresel_BandLockEnum.Band_1;
                    }
                    break;
                case RFPresel_Filter_Selection.HADS_3_0_30_0_1000:
                case RFPresel_Filter_Selection.HADS_0_30_300_1000:

                    // Same top and bottom edges as the first family, but the steps between 3.0e7
                    // and 1.0e9 are replaced by Band_18, Band_19 and Band_20.
                    if (CenterFreq > 3.6e9)
                    {
                        returnBand = RFPresel_BandLockEnum.NotActive;
                    }
                    else if (CenterFreq > 2.9e9)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_17;
                    }
                    else if (CenterFreq > 1.7e9 && RFPreselFilterSelected == RFPresel_Filter_Selection.HADS_0_30_300_1000)
                    {
                        //Cover WB Filter from 1.7-20GHz
                        returnBand = RFPresel_BandLockEnum.Band_16;
                    }
                    else if (CenterFreq > 1.7e9)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_15;
                    }
                    else if (CenterFreq > 1.0e9)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_14;
                    }
                    else if (CenterFreq > 6.5e8)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_20;
                    }
                    else if (CenterFreq > 3.0e8)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_19;
                    }
                    else if (CenterFreq > 3.0e7)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_18;
                    }
                    else if (CenterFreq > 150e3)
                    {
                        returnBand = RFPresel_BandLockEnum.Band_2;
                    }
                    else
                    {
                        returnBand = RFPresel_BandLockEnum.Band_1;
                    }

                    break;

                default:
                    //none of the above      
                    break;

            }

            return new RFPreselectorBand(returnBand);
        }

        /// <summary>
        /// The RBW Filter 2nd LO frequency equals the RBW Filter center frequency plus the RFPreselector center frequency
        /// </summary>
        /// <param name="freq"></param>
        public override void MapRBandRFPreselectorCenterFrequency(double freq)
        {
            //do nothing for HADS

        }

        /// <summary>
        /// Calculate filter DAC programming when in TDS preselect mode.
        /// </summary>
        /// <param name="CenterFreq"></param>
        /// <param name="Rbw"></param>
        public override void ConfigurePreselOverloadDACforTDS(double CenterFreq, double Rbw)
        {
            //do nothing for HADS
        }

        /// <summary>
        /// Rev3 computes no register values here; these five Compute overrides return 0 for any
        /// input.
        /// </summary>
        protected override uint ComputeFreqCount4Register(double freqInHz)
        {
            return 0;
        }

        protected override uint ComputeSweepRate4Register(double sweepRateInMHzPerMilliSecs)
        {
            return 0;
        }

        protected override uint ComputeDelayAfterINTSWP4Register(double delayInSecs)
        {
            return 0;
        }

        protected override uint ComputeStepFreqLSB4Register(double freqInHz)
        {
            return 0;
        }

        protected override uint ComputeStepFreqMSB4Register(double freqInHz)
        {
            return 0;
        }

        /// <summary>
        /// Preloads all registers to help speed ISR time execution
        /// </summary>
        /// <param name="rfpreselectorSegment"></param>
        protected override void ProgramRFPreselector(RFPreselectorSegment rfpreselectorSegment)
        {
        }

        /// <summary>
        /// Routine to align a filter band: Primarily used to account for temperature. This will align filter, raising one band if feasible
        /// </summary>
        /// <param name="uiStartFreq"></param>
        /// <param name="segmentBandIndex"></param>
        /// <param name="resBW"></param>
        /// <returns></returns>
        private bool AlignPreselFilterForAltOverload(double uiStartFreq, int segmentBandIndex, double resBW)
        {
            //Resolve the RF Preselector Filter going into AltOverload
            bool AlignPresel = false;

            // Two cases raise the band. The first is an RBW above 20 kHz with a start at or above
            // 30 MHz on a segment mapped to Band_2. The second is an RBW above 2 kHz with a start
            // at or above 150 kHz on one mapped to Band_1; for example, 3 kHz at 200 kHz on index
            // 0 qualifies. Each MapLOBandtoFilterBand call here also rewrites the nulling fields.
            if (( resBW > 20000.0 &&  uiStartFreq >= 30e6) && MapLOBandtoFilterBand(segmentBandIndex) == RFPresel_BandLockEnum.Band_2)
            {
                AlignPresel = true;
            }
            else if (resBW > 2000.0 && uiStartFreq >= 150e3 && MapLOBandtoFilterBand(segmentBandIndex) == RFPresel_BandLockEnum.Band_1)
            {
                AlignPresel = true;
            }

            return AlignPresel;

        }

        /// <summary>
        /// Setup RF preselector signal paths for continuous sweep and stop sweep 
        /// </summary>
        /// <param name="rf2Input"></param>
        /// <param name="uiRfPreselEnabled"></param>
        /// <param name="rfPreselEnabled"></param>
        /// <param name="CalibrationSignalSetting"></param>
        /// <param name="DDSFrequency"></param>
        /// <param name="bandLockSetting"></param>
        /// <param name="rfPreselPreampEnabled"></param>
        /// <param name="rfPreselectorTunedFrequency"></param>
        /// <param name="filterPathSelect"></param>
        /// <param name="ifType"></param>
        public override void SetupRfPreselectorSignalPath(SignalInput rf2Input, bool uiRfPreselEnabled, bool rfPreselEnabled, RFPresel_CalPathEnum CalibrationSignalSetting, double DDSFrequency, RFPreselectorBand bandLockSetting, PreampSetting rfPreselPreampEnabled, double rfPreselectorTunedFrequency, RFPresel_Filter_Selection filterPathSelect, IFTypes ifType)
        {
            // Cal Signal from USB/IF always goes through this route
            // Always switch to 2nd input if Cal is enabled

            RfSignalInput2Selected = (rf2Input == SignalInput.IF_Rear) ? true : false;

            // Applied before any route is written below, since the bypass and forced-change
            // decisions in the route setter read the UI enable fields.
            UiRFPreselEnabled = uiRfPreselEnabled;

            // set for next time
            if (rfPreselEnabled == true)
            {                
                // The filter set is chosen before the band lock, so the band mapping uses it. The
                // cal route is then set, and SetupCalSignalRoute powers or tunes the synthesizer
                // with the stored WBSynthesizerFrequency.
                RFPreselFilterSelected = filterPathSelect;
                RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;                
                RFPreselBandLock = bandLockSetting;                
                RFPreselUIState = rfPreselEnabled;                
                RFPreselPreampState = rfPreselPreampEnabled.IsLegacyPreampEnabled;               
                CalSignalRoute = CalibrationSignalSetting;
                SetupCalSignalRoute(CalSignalRoute, WBSynthesizerFrequency);
            }
            else if (ifType == IFTypes.ZSPAN_0) //We need to force filter on for ZSPAN_0 - Steepened the filter
            {
                // ZSPAN_0 keeps the preselector in the path even when it is disabled. The PreselON
                // band is written directly to the filter control, and the cal signal is turned
                // off.
                RFPreselUIState = rfPreselEnabled;
                RFPreselPreampState = rfPreselPreampEnabled.IsLegacyPreampEnabled;
                RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;//Need to be preselected to select radiated preselector filter path
                //Steepen up the filter to get rid of USB thru video filter. 20.4GHz to 26.5GHz_H P/N HP11970K
                m_rfPreselFilterControl.BandSelect = new RFPreselectorBand(RFPresel_BandLockEnum.PreselON);
                CalSignalRoute = RFPresel_CalPathEnum.Off;
            }
            else
            {
                // Disabled and not ZSPAN_0: the preamp is turned off, the route is bypassed and
                // the cal signal is turned off.
                RFPreselUIState = rfPreselEnabled;
                RFPreselPreampState = false;
                RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;
                CalSignalRoute = RFPresel_CalPathEnum.Off;
            }

            // The output switch depends only on the IF type, independent of the enable branches
            // above.
            if (ifType == IFTypes.ZSPAN_0)
            {
                // Output to the USB at RFP
                m_rfpRfOutSelSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
            }
            else
            {
                // Output to the cap filter at RFM
                m_rfpRfOutSelSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
            }
        }

        /// <summary>
        /// Resolves the filter string names based upon software calculations and register values
        /// </summary>
        /// <returns> RF presel filterbands with associated LO ranges</returns>
        public override string[] RFPreselFilterFreqRange()
        {
            // Builds one string per adjacent edge pair in each table, in the form name plus index,
            // low edge, high edge. The COND table, for example, yields COND200,0,150E3 and
            // COND201,150E3,30E6.
            int j = 0;

            string[] availablePresel = { "THR", "COND", "RAD", "WB","BYPASS"};
            string[] presel_THRBands = { "20", "3.6E9"};
            string[] presel_CONDBands = { "0", "150E3", "30E6" };
            string[] presel_RADBands = { "30E6", "52E6", "75E6", "120E6", "165E6", "210E6", "255E6", "300E6", "475E6", "650E6", "825E6", "1E9", "1.7E9", "2.9E9","3.6E9" };
            string[] presel_WBBands = { "30E6", "300E6", "650E6", "1E9" };
            string[] presel_BYPASSBands = { "00", "30E6" };


            // Sized as one entry per edge pair per table plus one: 2 + 15 + 1 + 3 + 1 = 22. The
            // RAD table has 15 edges and so 14 pairs; the extra slot holds the NRAD entry added
            // inside the RAD loop.
            string[] presel_FreqRange = new string[(presel_CONDBands.Length-1) + presel_RADBands.Length + (presel_THRBands.Length-1) + (presel_WBBands.Length-1) + (presel_BYPASSBands.Length-1)];

            // The names are visited in the order THR, COND, RAD, WB, BYPASS, which fixes the order
            // of the result.
            for (int i = 0; i < availablePresel.Length; i++)
            {
                string[] tempArray;
                if (availablePresel[i].Contains("COND") == true)
                {
                    tempArray = presel_CONDBands;
                }
                else if (availablePresel[i].Contains("THR") == true)
                {
                    tempArray = presel_THRBands;
                }
                else if (availablePresel[i].Contains("WB") == true)
                {
                    tempArray = presel_WBBands;
                }
                else if (availablePresel[i].Contains("BYPASS") == true)
                {
                    tempArray = presel_BYPASSBands;
                }
                else
                {
                    // Any name that matches none of the other four, which here is only RAD, uses
                    // the radiated table.
                    tempArray = presel_RADBands;
                }

                int iBand = 0;
                // iBand stands for intermediate band
                if (availablePresel[i].Contains("THR") == true)
	            {
                    for (iBand = 0; iBand < tempArray.Length - 1; iBand++)
                    {
                        // Through entries are numbered from 3, giving the single entry
                        // THR3,20,3.6E9.
                        int iBand_Index = 3;
                        iBand_Index += iBand;
                        presel_FreqRange[j] = String.Format("{0}{1},{2}", availablePresel[i],iBand_Index.ToString(), tempArray[iBand]);
                        presel_FreqRange[j] = String.Format("{0},{1}", presel_FreqRange[j], tempArray[iBand + 1]);
                        j++;
                    }
                }
                else if (availablePresel[i].Contains("COND") == true)
                {
                    for (iBand = 0; iBand < tempArray.Length - 1; iBand++)
                    {
                        // Conducted, wideband and bypass entries are numbered from 200; the bypass
                        // table gives BYPASS200,00,30E6.
                        int iBand_Index = 200;
                        iBand_Index += iBand;
                        presel_FreqRange[j] = String.Format("{0}{1},{2}", availablePresel[i], iBand_Index.ToString(), tempArray[iBand]);
                        presel_FreqRange[j] = String.Format("{0},{1}", presel_FreqRange[j], tempArray[iBand + 1]);
                        j++;
                    }
                }
                else if (availablePresel[i].Contains("WB") == true)
                {
                    for (iBand = 0; iBand < tempArray.Length - 1; iBand++)
                    {
                        int iBand_Index = 200;
                        iBand_Index += iBand;
                        presel_FreqRange[j] = String.Format("{0}{1},{2}", availablePresel[i], iBand_Index.ToString(), tempArray[iBand]);
                        presel_FreqRange[j] = String.Format("{0},{1}", presel_FreqRange[j], tempArray[iBand + 1]);
                        j++;
                    }
                }
                else if (availablePresel[i].Contains("BYPASS") == true)
                {
                    for (iBand = 0; iBand < tempArray.Length - 1; iBand++)
                    {
                        int iBand_Index = 200;
                        iBand_Index += iBand;
                        presel_FreqRange[j] = String.Format("{0}{1},{2}", availablePresel[i], iBand_Index.ToString(), tempArray[iBand]);
                        presel_FreqRange[j] = String.Format("{0},{1}", presel_FreqRange[j], tempArray[iBand + 1]);
                        j++;
                    }
                }
                else
                {
                    // dont care about this string piece, will not decipher properly
                    int RAD_BankOffset = 200;
                    int RAD_BankTempIndex;
                    for (iBand = 0; iBand < tempArray.Length - 1; iBand++)
                    {
                        // Radiated entries run from RAD200 to RAD213.
                        RAD_BankTempIndex = RAD_BankOffset + iBand;
                        presel_FreqRange[j] = String.Format("{0}{1},{2}", availablePresel[i], RAD_BankTempIndex.ToString(), tempArray[iBand]);
                        presel_FreqRange[j] = String.Format("{0},{1}", presel_FreqRange[j], tempArray[iBand + 1]);
                        j++;

                        // Right after RAD212, which spans 1.7E9 to 2.9E9, an NRAD212 entry for
                        // 1.7E9 to 2.4E9 is inserted, so it sits between RAD212 and RAD213.
                        if (RAD_BankTempIndex == 212)
                        {
                            presel_FreqRange[j] = String.Format("{0}{1},{2}", "NRAD", "212", "1.7E9");
                            presel_FreqRange[j] = String.Format("{0},{1}", presel_FreqRange[j], "2.4E9");
                            j++;
                        }
                    }
                    
                }
            }
            // Init stores this array as the filter frequency range in the hardware capabilities.
            return presel_FreqRange;
        }

        /// <summary>
        /// Routes the calibration signal and powers the wideband synthesizer accordingly
        /// </summary>
        /// <param name="calSignalRoute"></param>
        /// <param name="calSignalFrequency"></param>
        public override void SetupCalSignalRoute(RFPresel_CalPathEnum calSignalRoute, double calSignalFrequency)
        {
            // Goes through the CalSignalRoute setter, so the output switch moves and settling is
            // queued only when the route changes or sync is raised.
            CalSignalRoute = calSignalRoute;

            switch (CalSignalRoute)
            {
                case RFPresel_CalPathEnum.InternalWB:
                    // Only InternalWB powers the synthesizer and programs the frequency. Off
                    // powers it down, and the external routes leave it as it is.
                    m_rfpreselInputControlRev3.WBSynthesizerPowerOn = true;
                    m_rfpreselInputControlRev3.WBSynthesizerFrequency = calSignalFrequency;
                    break;

                case RFPresel_CalPathEnum.Off:
                    m_rfpreselInputControlRev3.WBSynthesizerPowerOn = false;
                    break;

                case RFPresel_CalPathEnum.ExternalSource:
                    break;
                case RFPresel_CalPathEnum.ExternalMixer:
                    break;
            }
        }

        /// <summary>
        /// Determine whether the unit supports ULNP path for RFP
        /// </summary>
        /// <returns></returns>
        public override bool supportUlnpPath()
        {
            // Reports ULNP path support unconditionally for this revision.
            return true;
        }

        #endregion |Protected / Private Methods|
    }
}
