using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;

namespace HADS
{
    /// <summary>
    /// Logical RF Preselector filter binding to UI
    /// </summary>
    public class RFPreselectorRev2 : RFPreselector
    {
        #region Private Data Members        

        /// <summary>
        /// Filter control module for conducted/radiated and LO band/frequency
        /// </summary>
        protected RFPreselFilterControl m_rfPreselFilterControl;

        /// <summary>
        /// RF Output Switch; connects to the LO Nulling switch or directly to Mixer
        /// </summary>
        protected BasicSwitch m_rfpRfOutSelSwitch;

        /// <summary>
        /// Input Control logical object reference.
        /// </summary>
        private RFPreselInputControlRev2 m_rfpreselInputControlRev2;

        /// <summary>
        /// RF Preselector Overload Settings - surfacing Overload DAC threshold
        /// </summary>
        private RFPreselOverloadRev2 m_RFPreselOverloadRev2;               
        private RFPreselLISNControl m_rfpreselELBControlRev2; 
        #endregion

        #region Construction and Initialization

        /// <summary>
        /// Construction
        /// </summary>
        public RFPreselectorRev2()
        {
            // Log out something      
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing RF Preselector Filter General Control object");

            // Hardware statistics start null, and RfSignalInput2Selected increments them whenever
            // the second input switch actually moves.
            m_hardwareStatistics = null; //we don't have access to the TestSystemManager, LogicalInstrument thisown pointer
            m_RFPreselRevName = "RFPreselectorRev2";      

            //
            // RevB will no longer support RF Preselector LO null switch errata!
            m_RFPreselLONullingIndex = 5;

            // These defaults match the LO nulling branch of MapLOBandtoFilterBand, which rewrites
            // both fields on every call.
            m_RFPreselLastBandBreakIndex = 18;
        }
        #endregion

        #region Public Methods
       
        /// <summary>
        /// Select the RF preselector filter route
        /// </summary>
        public override RFPreselectorRouteSelectEnum RFPreselectorRoute
        {
            get { return m_rfpreselectorRoute; }
            set
            {
                bool doDelay = false;
                bool setupBandMetrics = false;


                // Instances whose name contains "PredictSettings" only record the route and never
                // touch switches, so settings can be predicted without driving hardware.
                if (Name.IndexOf("PredictSettings") >= 0)
                {
                    m_rfpreselectorRoute = value;
                }
                else
                {
                    // *
                    // * There is a case that we need to slightly modify this routine.  That is:
                    // * RFPreselector bypassed, then uiPreselState is OFF
                    // * we regenerate a setup which turns uiPreselState to ON and also switches bandlock value
                    // * however m_rfpreselectorRoute gets the same value and we can not configure bandlock
                    // * the above case is only when bypassed state.
                    // * So, add one more condition here.
                    // *
                    if ((m_rfpreselectorRoute == RFPreselectorRouteSelectEnum.Bypassed) &&
                       (m_previousUiRFPreselEnabled != m_uiRFPreselEnabled))
                    {
                        // A bypassed route set again to Bypassed would otherwise be skipped,
                        // leaving the band lock unconfigured after the UI enable state flipped.
                        setupBandMetrics = true;
                    }

                    // The route is reapplied when it changes, when m_sync forces it during Init,
                    // or when the bypassed route must be rebuilt after the UI enable flag changed.
                    // Otherwise the setter does nothing, not even the overload reset.
                    if (((m_rfpreselectorRoute != value) || m_sync) || (setupBandMetrics == true))
                    {
                        m_rfpreselectorRoute = value;
                        doDelay = false;

                        // Turn off RF Output, and change both Preselector0 and Preselector1 setting
                        if (m_rfpRfOutSelSwitch != null)
                        {
                            // The RF output is opened before any input or path switch moves, so
                            // the route changes with the output disconnected. It is not closed
                            // again here.
                            if (m_rfpRfOutSelSwitch.SwitchPosition != BasicSwitch.PositionEnum.Opened)
                            {
                                // Open the switch
                                m_rfpRfOutSelSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                doDelay = true;
                            }
                        }
                        switch (m_rfpreselectorRoute)
                        {
                            case RFPreselectorRouteSelectEnum.Preselected:
                                // Change RF Sense selection to RF Input1, always even in pre-select bypass case
                                if (m_rfpInputSwitch != null)
                                {
                                    // The input switch is closed only when the cal route is
                                    // ThroughFilter and opened for any other cal route. This makes
                                    // the route setter depend on CalSignalRoute having been set
                                    // first.
                                    if (m_rfpInputSwitch.SwitchPosition != ((CalSignalRoute == RFPresel_CalPathEnum.ThroughFilter) ? BasicSwitch.PositionEnum.Closed : BasicSwitch.PositionEnum.Opened))
                                    {
                                        // Kill the relay
                                        m_rfpInputSwitch.SwitchPosition = (CalSignalRoute == RFPresel_CalPathEnum.ThroughFilter) ? BasicSwitch.PositionEnum.Closed : BasicSwitch.PositionEnum.Opened;
                                        doDelay = true;
                                    }
                                }
                                // Open Through Path switch, since we are going through filter.
                                if (m_rfpThruPathSwitch != null)
                                {
                                    if (m_rfpThruPathSwitch.SwitchPosition != BasicSwitch.PositionEnum.Opened)
                                    {
                                        m_rfpThruPathSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                                        doDelay = true;
                                    }
                                }
                                break;

                            case RFPreselectorRouteSelectEnum.Bypassed:
                                // change RF sense selection to be the RF Input1,always even in pre-select enabled mode
                                if (m_rfpInputSwitch != null)
                                {
                                    if (m_rfpInputSwitch.SwitchPosition != BasicSwitch.PositionEnum.Closed)
                                    {
                                        // Kill the relay
                                        m_rfpInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                        doDelay = true;
                                    }
                                }

                                // change to a 0dB filter path
                                if (m_rfpThruPathSwitch != null)
                                {
                                    // The 0 dB through path is closed only while the UI
                                    // preselector is disabled. With it enabled, the lowest
                                    // conducted band is selected instead and the through switch is
                                    // left as it is.
                                    if ((m_rfpThruPathSwitch.SwitchPosition != BasicSwitch.PositionEnum.Closed) && (m_uiRFPreselEnabled == false))
                                    {
                                        m_rfpThruPathSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                                        doDelay = true;
                                    }
                                    else if (m_uiRFPreselEnabled == true)
                                    {
                                        m_rfPreselFilterControl.BandSelect = new RFPreselectorBand(RFPresel_BandLockEnum.COND_BAND_LOCK_9K_N_150K);
                                    }
                                }
                                break;
                        }

                        // We need to give the optical sensor time to settle on the switches.
                        if (doDelay)
                        {
                            // The 20 ms settle runs only if at least one switch actually moved.
                            // The overload clear, reset, query and report sequence that follows
                            // always runs, after any settle. Clearing comes before resetting
                            // because only one hardware overload bit is available across paths.
                            SystemTimer.Tarry(0.02);
                        }

                        // only one hardware overload error bit is supported in Sabrina
                        // therefore, clear the interrupt status before you change the path
                        m_rfpreselInputControlRev2.InterruptStatusClear();

                        // Reset Hardware Overload
                        m_rfpreselInputControlRev2.ResetHardwareOverload();

                        // Restart the hardware overload retection
                        m_rfpreselInputControlRev2.QueryRFPreselOverloadStatus();

                        // Output the overload status
                        m_rfpreselInputControlRev2.ReportRFPreselOverloadStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Select cal signal route
        /// </summary>
        /// <remarks>
        /// Note: Direct path when bypass filter is also known as "open path"
        /// </remarks>
        public override RFPresel_CalPathEnum CalSignalRoute
        {
            get { return m_calSignalRoute; }
            set
            {
                // This applies only when the route changes or m_sync forces it. Unlike the route
                // setter, each case writes the switches unconditionally and always waits 20 ms
                // afterwards.
                if ((m_calSignalRoute != value) || m_sync)
                {
                    m_calSignalRoute = value;

                    switch(value)
                    {
                        case RFPresel_CalPathEnum.OpenPath:
                            // The open path and the cal signal route both open the input switch.
                            // They differ only in whether the cal source switch is closed.
                            m_rfpInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            m_rfpCalSignalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            break;

                        case RFPresel_CalPathEnum.CalSignal:
                            m_rfpInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            m_rfpCalSignalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                            break;

                        // Only ThroughFilter restarts overload detection, because it is the only
                        // cal route that puts the input through the filter. The cal signal switch
                        // keeps its previous position here.
                        case RFPresel_CalPathEnum.ThroughFilter:

                            // Signal path will be through the filter only
                            m_rfpInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

                            // And the sweep at a particular frequency will evaluate the overload DAC value
                            // for that frequency by activating an internal source and internal measurements

                            // only one hardware overload error bit is supported in Sabrina
                            // therefore, clear the interrupt status before you change the path
                            m_rfpreselInputControlRev2.InterruptStatusClear();

                            // Reset Hardware Overload
                            m_rfpreselInputControlRev2.ResetHardwareOverload();

                            // Restart the hardware overload detection
                            m_rfpreselInputControlRev2.QueryRFPreselOverloadStatus();

                            // Output the overload status
                            m_rfpreselInputControlRev2.ReportRFPreselOverloadStatus();
                            break;
                    }
                    // We need to give the optical sensor time to settle on the switches
                    SystemTimer.Tarry(0.02);
                }
            }
        }

        /// <summary>
        /// Set/get band lock info
        /// </summary>
        public override RFPreselectorBand RFPreselBandLock
        {
            get { return m_rfpreselBandLock; }
            set
            {
                // In prediction instances the band lock is only stored, as in RFPreselectorRoute.
                if (Name.IndexOf("PredictSettings") >= 0)
                {
                    m_rfpreselBandLock = value;
                }
                else if( (m_rfpreselBandLock != value) || m_sync )
                {
                    m_rfpreselBandLock = value;

                    // The 1555M to 2400M bypass band uses the through path and forces the step
                    // attenuator to 0, because that band stops the attenuator iteration and would
                    // otherwise leave it at a nonzero value.
                    if(m_rfpreselBandLock == RFPresel_BandLockEnum.BYPASS_BAND_LOCK_1555M_N_2400M)  // bypass the BandLock - this helps in Freq-Accuracy
                    {
                        FilterRoute = HADS.RFPreselector.FilterPathEnum.Through;
                        m_rfPreselFilterControl.RFPreselVarStepAtt = 0.0;  // the Band1555_2400 state stops iterating the attenuator.  Set it back to zero.
                    }
                    else if( m_rfpreselBandLock.IsConductedBand || m_rfpreselBandLock.IsBypassBand)
                    {
                        // Bypass bands other than 1555M to 2400M are routed through the conducted
                        // filter path. A band that is neither conducted, radiated nor bypass only
                        // updates the stored value and drives no hardware.
                        FilterRoute = HADS.RFPreselector.FilterPathEnum.Conducted;
                        m_rfPreselFilterControl.BandSelect = m_rfpreselBandLock;
                    }
                    else if( m_rfpreselBandLock.IsRadiatedBand )
                    {
                        FilterRoute = HADS.RFPreselector.FilterPathEnum.Radiated;
                        m_rfPreselFilterControl.BandSelect = m_rfpreselBandLock;
                    }
                }
            }
        }

        /// <summary>
        /// Enable/disable prefilter preamp
        /// </summary>
        public override bool RFPreselPreampState
        {
            get { return m_rfPreselFilterControl.RFPreselFilterPreampState; }

            set
            {
                // This uses a Sabrina signal to control
                // the Preamp_ON state which affects
                // both Preamp Bias circuit and the Atten
                // Murata Switch - which switches between
                // the DAT-31RA and ISO.
                // The Atten Murata Switch change is hard coded
                // to the SetPrefilterMode( bool Mode ) function.

                // This sets the sabrina signal to control preamp state
                m_rfpreselInputControlRev2.RFPreselPreampState = value;

                // This sets the Preamp bias circuit
                m_rfPreselFilterControl.RFPreselFilterPreampState = value;
            }
        }

        /// <summary>
        /// Query/Set the state of 2nd input state
        /// </summary>
        public override bool RfSignalInput2Selected
        {
            get { return m_inputPort2; }
            set
            {
                if ( ( m_inputPort2 != value ) || m_sync )
                {
                    // The switch position is sampled as an int before and after the update, so the
                    // statistics count only real relay movements and not repeated writes of the
                    // same position.
                    int i32_firstTime = (int) m_rfp2ndInputSwitch.SwitchPosition;            // Initial Condition

                    m_inputPort2 = value;

                    if( value )
                    {
                        // The sense is inverted: selecting input 2 opens this switch, and
                        // deselecting it closes it.
                        m_rfp2ndInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;

                        // In device driver layer, we should also turn 10dB bypass off and
                        // turn LISN/ELB LED on.

                        if(m_rfpreselELBControlRev2 != null)
                        {
                            // The LISN/ELB control is optional. When it is not bound, only the
                            // switch moves.
                            m_rfpreselELBControlRev2.Rf210dbBypassed = false;
                            m_rfpreselELBControlRev2.Rf2InputLED     = true;
                        }
                    }
                    else
                    {
                        m_rfp2ndInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

                        if(m_rfpreselELBControlRev2 != null)
                        {
                            m_rfpreselELBControlRev2.Rf210dbBypassed = true;
                            m_rfpreselELBControlRev2.Rf2InputLED     = false;
                        }
                    }

                    int i32_secondTime = (int) m_rfp2ndInputSwitch.SwitchPosition;

                    // The counter is incremented only when the position actually differs, for
                    // example when m_sync rewrites an unchanged input and no movement occurred.
                    if((i32_firstTime == i32_secondTime) == false)
                    {
                        m_hardwareStatistics.IncrementRFPresel2ndInputSwitch();
                    }
                }
            }
        }

        /// <summary>
        /// Query/Set RF Preselector tuned frequency for Radiated Path
        /// </summary>
        public override double RadiatedFilterTuningFrequency
        {
            get { return m_tunedFreq; }
            set { m_tunedFreq = value; }
        }

        /// <summary>
        /// Full sweep should have already completed its sweep settings computing
        /// </summary>
        /// <remarks>
        /// up to RFBand0/1/2..., startBucketCenterFreq (hopping start freq), and span
        /// of the sweep plus each bucket
        /// </remarks>
        /// <param name="segments"></param>
        /// <param name="startBucketCenterFreq"></param>
        /// <param name="span"></param>
        /// <param name="ifType"></param>
        /// <param name="resBW"></param>
        /// <param name="rfPreselBandLock"></param>
        /// <returns></returns>
        public override void PreviewFullSweep(IList<SweepSegmentInfo> segments, 
                                              double startBucketCenterFreq, 
                                              double span, 
                                              PelraRel.Physics.IFTypes ifType, 
                                              double resBW = 0.0, 
                                              RFPresel_BandLockEnum rfPreselBandLock = RFPresel_BandLockEnum.INVALID)
        {
            // generate the overload DAC values for all segments
            // loop through each segment and get the list of RFPreselector segments
            if (RfSignalInput2Selected)
            {
                // The overload DAC table is regenerated for the currently selected input port
                // before any segment is mapped. Changing the input after this call leaves the
                // table for the other port.
                m_RFPreselOverloadRev2.GenerateOverloadDacValue(RFPreselOverload.InputPortSelectEnum.RFInput2);
            }
            else
            {
                m_RFPreselOverloadRev2.GenerateOverloadDacValue(RFPreselOverload.InputPortSelectEnum.RFInput1);
            }
            // for each sweep segment, preview the RF preselector settings
            IEnumerator iterSeg = segments.GetEnumerator();
            // The preamp state is taken per sweep segment and applied to every preselector segment
            // built from that segment's LO segments.
            bool preampState = false;

            while (iterSeg.MoveNext())
            {
                SweepSegmentInfo segment = (SweepSegmentInfo)iterSeg.Current;
                preampState = segment.RfPreselPreAmpState;

                // Every sweep segment must bring its own RFPreselectorSegments list. A missing
                // list throws rather than being created, and existing entries are always
                // discarded.
                if (segment.RFPreselectorSegments != null)
                {
                    segment.RFPreselectorSegments.Clear();
                }
                else
                {
                    throw new System.Exception("RFPreselectorRev2::PreviewFullSweep(); missing RFPreselectorSegments container");
                }
                // calculate band select, preampstate for this segment                
                IEnumerator iterLO = segment.LOSegments.GetEnumerator();
                while (iterLO.MoveNext())
                {
                    LODataAcqSegment segLO = (LODataAcqSegment)iterLO.Current;
                    // Exactly one preselector segment is added for each LO segment, including
                    // inactive ones. This keeps index i aligned with LOSegments[i], which
                    // InitializeFullSweep relies on.
                    RFPreselectorSegment RFPreselSeg = new RFPreselectorSegment();
                    // support bypassing both preselector and refmixer for RF band 0
                    if ((RFPreselBandLock == RFPresel_BandLockEnum.INVALID) &&
                        (!((BandLock != 0) || (segLO.RFBand != 0)) ||
                            ((BandLock == -1) && (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0))))
                    {
                        // only place for buckets
                        if (segLO.SegmentType == SegmentType.DataAcq)
                        {
                            RFPreselSeg.RFPreselectorActive = true;
                            RFPreselSeg.RFPreselPreampMode = preampState;
                            // TDS maps by the acquisition centre frequency. Otherwise the mapping
                            // uses the sweep segment's band break index, so all LO segments of one
                            // sweep segment get the same band.
                            RFPreselSeg.Band = IsTDSRunning ? MapLOBandtoFilterBandForTDS(segLO.DataAcqStart.Freq, segLO.DataAcqStop.Freq) : MapLOBandtoFilterBand(segment.BandBreakIndex);
                            RFPreselSeg.StartFreq = segLO.DataAcqStart.Freq;
                            RFPreselSeg.StopFreq = segLO.DataAcqStop.Freq;
                            RFPreselSeg.SweepRate = segLO.SweepRate;
                            // The pre-sweep delay for a segment is the additional time it takes to sweep to
                            // the first bucket segment at the LO's native sweep rate plus the segment LO the configurable delay
                            RFPreselSeg.PreSweepTime = segLO.SweepDelay + System.Math.Abs(segLO.Start.Freq - segLO.DataAcqStart.Freq) / segLO.SweepRate;
                            RFPreselSeg.RFPreselPreampGain = GetRFPreselPreampGain(RFPreselSeg.RFPreselPreampMode, RFPreselSeg.Band);
                        }
                    }
                    else if (RFPreselBandLock != RFPresel_BandLockEnum.INVALID)
                    {
                        RFPreselSeg.RFPreselectorActive = true;
                        RFPreselSeg.RFPreselPreampMode = preampState;
                        // A fixed band lock marks every LO segment active regardless of type. It
                        // uses zero sweep rate and lead time and pins start and stop to the
                        // segment start frequency, so the filter does not track.
                        RFPreselSeg.Band = RFPreselBandLock;
                        RFPreselSeg.SweepRate = 0;
                        RFPreselSeg.PreSweepTime = 0;
                        RFPreselSeg.StartFreq = segment.StartFreq;
                        RFPreselSeg.StopFreq = segment.StartFreq;
                        RFPreselSeg.RFPreselPreampGain = GetRFPreselPreampGain(RFPreselSeg.RFPreselPreampMode, RFPreselSeg.Band);
                    }
                    RFPreselSeg.IFType = ifType;
                    segment.RFPreselectorSegments.Add(RFPreselSeg);

                }
            }
        }

        /// <summary>
        /// This routine setups up the overload thresholds.  This routine is only
        /// called by TestSystemManager::PerformSingleSweep.
        /// </summary>
        /// <remarks>
        /// From PreviewFullSweep, the RF preselsegments have been configured
        /// with the right overload DAC amplitude which is signal path dependent.
        /// But the overload DAC value is fixed amplitude. However the signal
        /// amplitude changes through the Sabrina Gain or Attenuation and Preampm etc.
        /// The ratio of Amplitude to DAC changes...
        /// * See Also:
        /// TestSystemManager::SetupSweep( double, double, PelraRel.Physics.IFTypes ifType, double resBW, detectorType, bool isSuperAQT, AmpPowState ampPowState, PelraRel.Physics.SweepDirectionEnum requiredSweepDirection )
        /// </remarks>
        /// <param name="segments"></param>
        /// <returns></returns>
        public override void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            //Spurious Search (and possibly others), might require the Preselector to be bypassed. In which case there are no
            //PreselectorSegments in the Segment, so make a list and use the size for the final array
            List<RFPreselectorSegment> RFPreselectorSegments = new List<RFPreselectorSegment>();

            // Only active preselector segments end up in the array. When every segment is
            // bypassed, for example in a spurious search, the array is empty rather than null.
            for (int j = 0; j < segments.Count; j++)
            {
                SweepSegmentInfo segment = segments[j];
                for (int i = 0; i < segment.RFPreselectorSegments.Count; i++)
                {
                    RFPreselectorSegment RFPreselSeg = (RFPreselectorSegment)segment.RFPreselectorSegments[i];
                    LODataAcqSegment segLO = (LODataAcqSegment)segment.LOSegments[i];

                    if (!RFPreselSeg.RFPreselectorActive)
                    {
                        continue;
                    }

                    // This scans forward from LO segment i to the first data acquisition segment
                    // so the overload DAC uses that segment's resolution bandwidth. If none is
                    // found, the last one read is used.
                    for (int k = 0; i + k < segment.LOSegments.Count; k++)
                    {
                        segLO = (LODataAcqSegment)segment.LOSegments[i + k];
                        if (segLO.SegmentType == SegmentType.DataAcq)
                        {
                            break;
                        }
                    }

                    // Filter path dependent: Conducted or Radiated
                    m_isFirstAcquisition = true;
                    // The overload DAC value depends on band, frequency span, active input port,
                    // RBW and band lock. It is computed here, once per sweep, and stored on the
                    // segment for SetupSweep.
                    RFPreselSeg.RFPreselOverloadDac = m_RFPreselOverloadRev2.CalculatedOverloadDacValueWithTempCoeff(RFPreselSeg.Band,
                                                    RFPreselSeg.StartFreq,
                                                    RFPreselSeg.StopFreq,
                                                    RfSignalInput2Selected ? RFPreselOverload.InputPortSelectEnum.RFInput2 : RFPreselOverload.InputPortSelectEnum.RFInput1,
                                                    segLO.ResBw,
                                                    RFPreselBandLock);
                    RFPreselectorSegments.Add(RFPreselSeg);
                }
            }
            m_RFPreselectorSegments = RFPreselectorSegments.ToArray();
        }

        /// <summary>
        /// Update bucket by bucket LO state
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        /// <remarks>
        /// This routine is called within an HWUpdater object
        /// </remarks>
        public override void SetupSweep(SweepSegmentInfo segment)
        {
            for (int i = 0; i < segment.RFPreselectorSegments.Count; i++)
            {
                RFPreselectorSegment RFPreselSeg = (RFPreselectorSegment)segment.RFPreselectorSegments[i];

                // Setup Preamp for this segment and band
                RFPreselPreampState = RFPreselSeg.RFPreselPreampMode;

                if (m_rfPreselFilterControl != null && RFPreselSeg.RFPreselectorActive && RFPreselSeg.Band.IsRadiatedBand)
                {
                    // The route is set before the overload thresholds so that the route setter's
                    // overload reset cannot undo the new thresholds. The hardware overload is
                    // reset again after the filter is programmed.
                    RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
                    FilterRoute = FilterPathEnum.Radiated;

                    // Setup the overload DAC for Conducted and Radiated path
                    // Clear Hardware Overload Errors
                    m_rfpreselInputControlRev2.ConductedOverloadThreshold = 1023;
                    m_rfpreselInputControlRev2.RadiatedOverloadThreshold = RFPreselSeg.RFPreselOverloadDac;

                    // Setup the filter for Radiated Band
                    m_rfPreselFilterControl.SetupSweep(segment);

                    // Reset Hardware Overload
                    m_rfpreselInputControlRev2.ResetHardwareOverload();
                }
                else if (m_rfPreselFilterControl != null && RFPreselSeg.RFPreselectorActive && RFPreselSeg.Band.IsConductedBand)
                {
                    RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
                    FilterRoute = FilterPathEnum.Conducted;

                    // Clear Hardware Overload Errors
                    m_rfpreselInputControlRev2.RadiatedOverloadThreshold = 1023;
                    m_rfpreselInputControlRev2.ConductedOverloadThreshold = RFPreselSeg.RFPreselOverloadDac;

                    // Setup the filter for Conducted Band
                    m_rfPreselFilterControl.SetupSweep(segment);

                    // Reset Hardware Overload
                    m_rfpreselInputControlRev2.ResetHardwareOverload();
                }
                else if (!RFPreselSeg.RFPreselectorActive)
                {
                    RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;
                }
            }
        }

        /// <summary>
        /// Ratiometric configure to bypassed
        /// </summary>
        /// <remarks>
        /// Overwrite setup sweep bypass base on Revision B hardware
        /// 1. For RF Band 0 to RBW, we should turn off preamp
        /// 2. Configure to bypassed path
        /// </remarks>
        /// <param name="segment"></param>
        /// <returns></returns>
        public override void SetupSweepBypass(SweepSegmentInfo segment)
        {
            // The preamp is forced off only for RF band 0. Other bands keep their current preamp
            // state when bypassed.
            if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
            {
                RFPreselPreampState = false;
            }
            RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;


        }

        /// <summary>
        /// Bind this logical RF Preselector to RF Preselector module actuator
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            // Each lookup uses "as", so a missing or mismatched hardware entry leaves the field
            // null. Only the output switch and the LISN control are checked for null before use.
            m_rfpRfOutSelSwitch=hwMgr.GetHardware("RFPreselOutputSwitch") as BasicSwitch;
            m_rfpreselInputControlRev2=hwMgr.GetHardware("InputControl") as RFPreselInputControlRev2;
            m_rfpreselELBControlRev2=hwMgr.GetHardware("RFPreselLISNControl") as RFPreselLISNControl;
            m_RFPreselOverloadRev2=hwMgr.GetHardware("RFPreselOverload") as RFPreselOverloadRev2;
            m_rfPreselFilterControl=hwMgr.GetHardware("RFPreselFiltControl") as RFPreselFilterControl;
        }


        /// <summary>
        /// Initialization
        /// </summary>
        /// <returns></returns>
        public override void Init()
        {
            // Nothing to initialize when only predicting settings
            if (Name.IndexOf("PredictSettings") >= 0)
            {
                return;
            }

            // Turn on sync mode: allow setting to be forced
            m_sync = true;

            // Init software object with data parameter
            FilterRoute = FilterPathEnum.Through;
            CalSignalRoute = RFPresel_CalPathEnum.ThroughFilter;
            RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;
            RFPreselBandLock = new RFPreselectorBand();
            RfSignalInput2Selected = false;

            // UI Feature initialize
            m_RFPreselUIState = false;
            m_isFirstAcquisition = true;
            m_isTDSRunning = false;          // Initialize the flag that indicates TDS is Running or NOT
            // Both UI enable flags start equal, so the first bypassed route change does not force
            // band setup.
            m_uiRFPreselEnabled = false;
            m_previousUiRFPreselEnabled = false;


            // Init frequency band and frequency range
            m_HwCapabilities.RFPreselectorHWPresent = true;
            // The capabilities report exactly the ranges returned by RFPreselFilterFreqRange.
            m_HwCapabilities.RFPreselectorFilterFreqRange = RFPreselFilterFreqRange();

            // Horrible hack to flush capacitors
            m_rfPreselFilterControl.RFPreselVarStepAtt = 1.0f;
            m_rfPreselFilterControl.RFPreselVarStepAtt = 0.0f;

            // Hop RAM mode off
            m_rfPreselFilterControl.RFPreselFilterHopRamMode = false;
            // Hop RAM mode is turned off in both the filter control and the input control, so the
            // two stay consistent.
            m_rfpreselInputControlRev2.RFPreselFilterHopRamMode = false;

            // Turn off sync mode
            m_sync = false;
        }

        #region Band Breakpoint/MIC Interface

        /// <summary>
        /// Convert qualified LO band to corresponding Preselector band
        /// </summary>
        /// <param name="bandBreakIndex"></param>
        /// <returns></returns>
        public override RFPreselectorBand MapLOBandtoFilterBand(int bandBreakIndex)
        {
            RFPresel_BandLockEnum hwBand = RFPresel_BandLockEnum.INVALID;
            // Mapping also rewrites the nulling index and last band break index as a side effect.
            // Without LO nulling, there are 18 break indices (0 to 17). With LO nulling, there are
            // 19 (0 to 18), because 5 and 6 share the 5.2M to 7.5M band and every later index
            // shifts up by one.
            if (!m_LONullingSupported)
            {
                m_RFPreselLONullingIndex = -1;
                m_RFPreselLastBandBreakIndex = 17;

                switch (bandBreakIndex)
                {
                    case 0: //9k-150k
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_9K_N_150K;
                        break;
                    case 1: //150K_500k,
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_150K_N_500K;
                        break;
                    case 2: //500K_1.2M
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_500K_N_1200K;
                        break;
                    case 3: //1.2M_3M
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_1200K_N_3000K;
                        break;
                    case 4: //3M_5.2M
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_3000K_N_5200K;
                        break;
                    case 5: //5.2M_7.5M
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_5200k_N_7500K;
                        break;
                    case 6: //7.5M_12M
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_7500K_N_12000K;
                        break;
                    case 7: //12M_30M
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_12000K_N_30000K;
                        break;
                    case 8: //30M_52M
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_30000K_N_52000K;
                        break;
                    case 9: //52M_75M
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_52000K_N_75000K;
                        break;
                    case 10: //75M_120M
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_75M_N_120M;
                        break;
                    case 11: //120M_165M
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_120M_N_165M;
                        break;
                    case 12: //165M_210M
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_165M_N_210M;
                        break;
                    case 13: //210M_255M
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_210M_N_255M;
                        break;
                    case 14: //255M_300M
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_255M_N_300M;
                        break;
                    case 15: //300M_475M,
                    // Break indices 15 and 16 share one filter band, so both LO bands use the 300M
                    // to 650M filter.
                    case 16: //475M_650M,
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_300M_N_650M;
                        break;
                    case 17: //650M_825M
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_650M_N_825M;
                        break;
                    // An out-of-range index yields an INVALID band rather than throwing.
                    default:
                        break;
                }
            }
            else
            {
                m_RFPreselLONullingIndex = 5;
                m_RFPreselLastBandBreakIndex = 18;

                switch (bandBreakIndex)
                {
                    case 0:
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_9K_N_150K;
                        break;
                    case 1:
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_150K_N_500K;
                        break;
                    case 2:
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_500K_N_1200K;
                        break;
                    case 3:
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_1200K_N_3000K;
                        break;
                    case 4:
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_3000K_N_5200K;
                        break;
                    case 5:
                    case 6:
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_5200k_N_7500K;
                        break;
                    case 7:
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_7500K_N_12000K;
                        break;
                    case 8:
                        hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_12000K_N_30000K;
                        break;
                    case 9:
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_30000K_N_52000K;
                        break;
                    case 10:
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_52000K_N_75000K;
                        break;
                    case 11:
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_75M_N_120M;
                        break;
                    case 12:
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_120M_N_165M;
                        break;
                    case 13:
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_165M_N_210M;
                        break;
                    case 14:
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_210M_N_255M;
                        break;
                    case 15:
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_255M_N_300M;
                        break;
                    case 16:
                    case 17:
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_300M_N_650M;
                        break;
                    case 18:
                        hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_650M_N_825M;
                        break;
                    default:
                        break;
                }
            }

            return new RFPreselectorBand(hwBand);
        }

        /// <summary>
        /// Convert qualified LO band to corresponding Preselector band
        /// </summary>
        /// <param name="StartFreq"></param>
        /// <param name="StopFreq"></param>
        /// <returns></returns>
        public override RFPreselectorBand MapLOBandtoFilterBandForTDS(double StartFreq, double StopFreq)
        {
            RFPresel_BandLockEnum hwBand = RFPresel_BandLockEnum.INVALID;

            // The midpoint of the acquisition span is used. For example, 100 MHz to 200 MHz gives
            // 150 MHz, which falls above 120 MHz and selects the 7.5M to 12M conducted band.
            double CenterFreq = (StartFreq + (StopFreq - StartFreq) / 2);

            // The comparisons are strict. A centre at exactly 3.6 GHz still maps to the highest
            // radiated band, and only centres above it are INVALID. The TDS thresholds do not
            // match the band names.
            if (CenterFreq > 3600e+06)
            {
                hwBand = RFPresel_BandLockEnum.INVALID;
            }
            else if (CenterFreq > 2500e+06)
            {
                hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_650M_N_825M;
            }
            else if (CenterFreq > 1600e+06)
            {
                hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_300M_N_650M;
            }
            else if (CenterFreq > 1000e+06)
            {
                hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_255M_N_300M;
            }
            else if (CenterFreq > 825e+06)
            {
                hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_210M_N_255M;
            }
            else if (CenterFreq > 650e+06)
            {
                hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_165M_N_210M;
            }
            else if (CenterFreq > 475e+06)
            {
                hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_120M_N_165M;
            }
            else if (CenterFreq > 300e+06)
            {
                hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_75M_N_120M;
            }
            else if (CenterFreq > 255e+06)
            {
                hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_52000K_N_75000K;
            }
            else if (CenterFreq > 210e+06)
            {
                hwBand = RFPresel_BandLockEnum.RAD_BAND_LOCK_30000K_N_52000K;
            }
            else if (CenterFreq > 165e+06)
            {
                hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_12000K_N_30000K;
            }
            else if (CenterFreq > 120e+06)
            {
                hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_7500K_N_12000K;
            }
            else if (CenterFreq > 75e+06)
            {
                hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_5200k_N_7500K;
            }
            else if (CenterFreq > 52e+06)
            {
                hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_3000K_N_5200K;
            }
            else if (CenterFreq > 30e+06)
            {
                hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_1200K_N_3000K;
            }
            else if (CenterFreq > 12e+06)
            {
                hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_500K_N_1200K;
            }
            else if (CenterFreq > 150e+03)
            {
                hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_150K_N_500K;
            }
            else
            {
                hwBand = RFPresel_BandLockEnum.COND_BAND_LOCK_9K_N_150K;
            }

            return new RFPreselectorBand(hwBand);
        }

        /// <summary>
        /// Map the LO band's RBW center frequency base on filter cutoff frequencies
        /// </summary>
        /// <param name="freq"></param>
        /// <returns></returns>
        public override void MapRBandRFPreselectorCenterFrequency(double freq)
        {
            // Note
            // This function is not needed in Revision B H/W since Pre-Selector is not used in Zero Span and FFT modes.
        }

        /// <summary>
        /// Configure Overload DAC to permit High peaks/impulsive noise for TDS
        /// Configure Overload DAC to permit High peaks/impulsive noise for SemVox
        /// </summary>
        /// <param name="CenterFreq"></param>
        /// <param name="Rbw"></param>
        /// <returns></returns>
        public override void ConfigurePreselOverloadDACforTDS(double CenterFreq, double Rbw)
        {
            // Note
            // This function is not supported since this function set the overload threshold to almost max,
            // i.e. 1000mV. The TDS team agrees to this in order to allow TDS mode to run at full speed.
        }
        #endregion
        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Calculate and format the N value for the frequency
        /// </summary>
        /// <remarks>
        /// This function is no more used since we are using IC 7005-05 PLL Freq generator with 12-bit Frequency.
        /// The input freqInHz is still in Hz though.
        /// </remarks>
        /// <param name="freqInHz" > </param>
        /// <returns></returns>
        protected override uint ComputeFreqCount4Register(double freqInHz)
        {
            // Register encodings are not used on this hardware, and each of these methods always
            // returns 0.
            return 0;
        }

        /// <summary>
        /// Calculate and format the N value for the sweep rate
        /// </summary>
        /// <remarks>
        /// This function is no more used since we are using IC 7005-05 PLL Freq generator with 12-bit Frequency.
        /// The input freqInHz is still in Hz though.
        /// </remarks>
        /// <param name="sweepRateInMHzPerMilliSecs" > </param>
        /// <returns></returns>
        protected override uint ComputeSweepRate4Register(double sweepRateInMHzPerMilliSecs)
        {
            return 0;
        }

        /// <summary>
        /// Calculate the delay from last step frequency to the INTSWP mark in seconds
        /// </summary>
        protected override uint ComputeDelayAfterINTSWP4Register(double delayInSecs)
        {
            return 0;
        }

        /// <summary>
        /// Calculate the LSB of Frequency Step Size
        /// </summary>
        /// <remarks>
        /// This function is no more used since we are using IC 7005-05 PLL Freq generator with 12-bit Frequency.
        /// The input freqInHz is still in Hz though.
        /// </remarks>
        protected override uint ComputeStepFreqLSB4Register(double freqInHz)
        {
            return 0;
        }

        /// <summary>
        /// Calculate the MSB of Frequency Step Size
        /// </summary>
        /// <remarks>
        /// This function is no more used since we are using IC 7005-05 PLL Freq generator with 12-bit Frequency.
        /// The input freqInHz is still in Hz though.
        /// </remarks>
        protected override uint ComputeStepFreqMSB4Register(double freqInHz)
        {
            return 0;
        }

        /// <summary>
        /// Update preselector with RF Preselector Segment info
        /// </summary>
        /// <param name="rfpreselectorSegment"></param>
        /// <returns></returns>
        protected override void ProgramRFPreselector(RFPreselectorSegment rfpreselectorSegment)
        {
            // Empty for Rev. B since the destination FIFO is single stepped by input injections
            // of SPI datagrams and loading a register causes the value to load immediately 
            // to the single-step destination - another difference between Rev. A and Rev. B.
        }

        /// <summary>
        /// Return RF Preselector frequency ranges
        /// </summary>
        /// <returns></returns>
        public override string[] RFPreselFilterFreqRange()
        {
            // Entries have the form mode plus number, lower, upper, for example "THR3,20,3.6E9",
            // "COND100,0,150E3" and "RAD100,30E6,52E6". There are 1 + 3 + 14 = 18 entries.
            int index = 0;
            string[] modes = { "THR", "COND", "RAD" };
            string[] threshSteps = { "20", "3.6E9" };
            string[] condSteps = { "0", "150E3", "12E6", "30E6" };
            string[] radSteps = { "30E6", "52E6", "75E6", "120E6", "165E6", "210E6", "255E6", "300E6", "475E6", "650E6", "825E6", "1E9", "1.6E9", "2.5E9", "3.6E9" };

            // Pairs - one less than # of steps
            string[] freqRanges = new string[(condSteps.Length - 1) + (radSteps.Length - 1) + (threshSteps.Length - 1)];

            for (int i = 0; i < modes.Length; i++)
            {
                string[] steps;
                // The order of modes decides the order of entries. THR comes first, then COND,
                // then RAD.
                if (modes[i].Contains("COND"))
                {
                    steps = condSteps;
                }
                else if (modes[i].Contains("THR"))
                {
                    steps = threshSteps;
                }
                else
                {
                    steps = radSteps;
                }
                int stepOffset = 0;

                if (modes[i].Contains("THR"))
                {
                    // THR numbering starts at 3, while COND and RAD both start at 100, so their
                    // numbers overlap and only the mode prefix tells them apart.
                    for (stepOffset = 0; stepOffset < (steps.Length - 1); stepOffset++)
                    {
                        int cancel_number = 3 + stepOffset;
                        freqRanges[index] = string.Format("{0}{1},{2}", modes[i], cancel_number.ToString(), steps[stepOffset]);
                        freqRanges[index] = string.Format("{0},{1}", freqRanges[index], steps[stepOffset + 1]);
                        index++;
                    }
                }
                else if (modes[i].Contains("COND"))
                {
                    for (stepOffset = 0; stepOffset < (steps.Length - 1); stepOffset++)
                    {
                        int cancel_number = 100 + stepOffset;
                        freqRanges[index] = string.Format("{0}{1},{2}", modes[i], cancel_number.ToString(), steps[stepOffset]);
                        freqRanges[index] = string.Format("{0},{1}", freqRanges[index], steps[stepOffset + 1]);
                        index++;
                    }

                }
                else
                {
                    for (stepOffset = 0; stepOffset < (steps.Length - 1); stepOffset++)
                    {
                        int cancel_number = 100 + stepOffset;
                        freqRanges[index] = string.Format("{0}{1},{2}", modes[i], cancel_number.ToString(), steps[stepOffset]);
                        freqRanges[index] = string.Format("{0},{1}", freqRanges[index], steps[stepOffset + 1]);
                        index++;
                    }
                }


            }

            return freqRanges;
        }

        public override bool supportUlnpPath() 
        {
            // This always reports the ULNP path as supported for this hardware.
            return true;        
        }

        #endregion
    }
}
