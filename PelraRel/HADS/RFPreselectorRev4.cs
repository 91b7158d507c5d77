/*
 * Extends the Rev3 preselector with DC offset DAC tables and its own calibration-signal routing.
 * Bind creates two DAC tables, one per IF route style, and hooks cal-file item events that write
 * entries into them. SetupRfPreselectorSignalPath applies UI-level route, band lock, preamp and
 * cal-source settings. InitializeFullSweep precomputes overload and DC offset DAC values for every
 * active preselector segment, and SetupSweep writes these to the input control per segment. Bind
 * must run before either DAC lookup on a conducted band, because both tables are null until then.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using PelraRel.Physics.Logging;
using PelraRel.Physics;  
using System.Windows.Forms;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData;
#endregion


namespace HADS
{
    public class RFPreselectorRev4 : RFPreselectorRev3
    {
        /// <summary>
        /// Holds DC offset DAC values keyed by band, two flags and IF path, in the shape
        /// BandPathHashKey builds. It serves conducted bands on routes other than direct
        /// conversion.
        /// </summary>
        protected Dictionary<Tuple<RFPreselectorBand, bool, bool, BandPathHashKey.IFPath>, double> m_rfpDCOffsetDAC = null;
        /// <summary>
        /// Direct-conversion counterpart, keyed by band and preamp setting.
        /// </summary>
        protected Dictionary<Tuple<RFPreselectorBand, PreampSetting>, double> m_rfpDCOffsetDACDirectIF = null;

        public RFPreselectorRev4()
            : base()
        {
            PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Information, "Constructing RF Preselector Filter General Control object");

            m_hardwareStatistics = null;
            m_RFPreselRevName = "RFPreselectorRev4";
            m_RFPreselLONullingIndex = 4;
            m_RFPreselLastBandBreakIndex = 17;
        }

        public override RFPresel_CalPathEnum CalSignalRoute
        {
            get
            {
                return m_calSignalRoute;
            }
            set
            {
                // Acts only on a real change unless m_sync forces it; otherwise no switch move and
                // no settling time.
                if (m_calSignalRoute != value || m_sync)
                {
                    m_calSignalRoute = value;

                    switch (value)
                    {
                        // Both signal-source routes close the cal output switch. They differ only
                        // in which source SetupCalSignalRoute powers.
                        case RFPresel_CalPathEnum.RFPMCalPathRoutetoNoSigGen:
                        case RFPresel_CalPathEnum.RFPMCalPathRoutetoWBSG:
                            m_rfpCalSignalOutSelect.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                            break;

						case RFPresel_CalPathEnum.RFPMCalPathRoutetoOtherBand:
                            // Opens the switch, then resets, queries and reports overload status,
                            // in that order, so the report reflects the state after the reset.
                            m_rfpCalSignalOutSelect.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            m_rfpreselInputControlRev3.ResetHardwareOverload();
                            m_rfpreselInputControlRev3.QueryRFPreselOverloadStatus();
                            m_rfpreselInputControlRev3.ReportRFPreselOverloadStatus();
                            break;
                    }
                    // Queues 20 µs of settling after each applied route change.
                    HadsHardwareSettling.Instance.QueueSettlingTimeuSec(20);
                }
            }
        }

		public override void Bind(HardwareManager hwMgr)
		{
			// The base binding runs first, so the inherited hardware is in place before the tables
			// are set up.
			base.Bind(hwMgr);

			// Fill table with DC Offset DAC values
			if (m_rfpDCOffsetDAC == null)
			{
				m_rfpDCOffsetDAC = new Dictionary<Tuple<RFPreselectorBand, bool, bool, BandPathHashKey.IFPath>, double>();

				// Hook row changed event
				BasicCalFile thisCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselDCOffsetDAC") as BasicCalFile;
				// With no cal file the table stays empty, and every lookup then returns 0.
				if (thisCalFile != null)
				{
					thisCalFile.ItemChanged += RFPreselDCOffsetDACRowChanged;
				}
			}

			if (m_rfpDCOffsetDACDirectIF == null)
			{
				m_rfpDCOffsetDACDirectIF = new Dictionary<Tuple<RFPreselectorBand, PreampSetting>, double>();

				// Hook row changed event
				BasicCalFile thisCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselDCOffsetDACDirectIF") as BasicCalFile;
				if (thisCalFile != null)
				{
					thisCalFile.ItemChanged += RFPreselDCOffsetDACDirectIFRowChanged;
				}
			}
		}

		public override void SetupRfPreselectorSignalPath(PelraRel.Physics.SignalInput rf2Input, bool uiRfPreselEnabled, bool rfPreselEnabled, RFPresel_CalPathEnum CalibrationSignalSetting, double DDSFrequency, RFPreselectorBand bandLockSetting, PreampSetting rfPreselPreampEnabled, double rfPreselectorTunedFrequency, RFPresel_Filter_Selection filterPathSelect, IFTypes ifType)
        {
            // Only RFInput2 counts as input 2; any other input makes overload calculation use port
            // 1.
            RfSignalInput2Selected = (rf2Input == PelraRel.Physics.SignalInput.RFInput2) ? true : false;
            UiRFPreselEnabled = uiRfPreselEnabled;

			// Three cases follow. When enabled, the full preselected setup applies. When disabled
			// on a spectral-analysis-bypass IF, the path stays preselected with band set to none.
			// Otherwise the path is bypassed, the preamp is off, and the cal route moves to the
			// other band without powering sources down.
			if (rfPreselEnabled)
			{
				RFPreselFilterSelected = filterPathSelect;
				this.RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
				this.RFPreselBandLock = bandLockSetting;
				RFPreselUIState = rfPreselEnabled;
				RFPreselPreampState = rfPreselPreampEnabled.IsLegacyPreampEnabled;

				CalSignalRoute = CalibrationSignalSetting;
                // Passes the current WBSynthesizerFrequency back in, so the wideband route
                // re-applies the existing frequency, while the DDS frequency comes from the
                // caller.
                SetupCalSignalRoute(CalSignalRoute, WBSynthesizerFrequency, DDSFrequency);

            }
			else if (ifType == IFTypes.SpectralAnalysisBypass)
			{
				RFPreselUIState = rfPreselEnabled;
				RFPreselPreampState = rfPreselPreampEnabled.IsLegacyPreampEnabled;
				this.RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
				// Sets the filter band directly to none, bypassing RFPreselBandLock.
				m_rfPreselFilterControl.BandSelect = new RFPreselectorBand(RFPresel_BandLockEnum.RFPM_BL_NONE);

				CalSignalRoute = CalibrationSignalSetting;
				SetupCalSignalRoute(CalSignalRoute, WBSynthesizerFrequency, DDSFrequency);

			}
			else
			{
				RFPreselUIState = rfPreselEnabled;
				RFPreselPreampState = false;
				RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;

				CalSignalRoute = RFPresel_CalPathEnum.RFPMCalPathRoutetoOtherBand;
			}

			// The RF output switch depends only on IF type, whatever the enable state.
			if (ifType == IFTypes.SpectralAnalysisBypass)
            {
                m_rfpRfOutSelSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
            }
            else
            {
                m_rfpRfOutSelSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
            }
        }

        private void SetupCalSignalRoute(RFPresel_CalPathEnum calSignalRoute, double wbsFrequency, double ddsFrequency)
        {
            // The caller has just set this route, so this set has no effect unless m_sync is on.
            CalSignalRoute = calSignalRoute;

            switch (CalSignalRoute)
            {
                // Exactly one source is powered per route, and the other is always switched off
                // before it is switched on; the other-band route powers both down.
                case RFPresel_CalPathEnum.RFPMCalPathRoutetoNoSigGen:
                    m_rfpreselInputControlRev3.WBSynthesizerPowerOn = false;
                    m_rfpreselInputControlRev3.DDSPowerOn = true;
                    m_rfpreselInputControlRev3.DDSFrequency = ddsFrequency;

                    break;
                case RFPresel_CalPathEnum.RFPMCalPathRoutetoWBSG:
                    m_rfpreselInputControlRev3.DDSPowerOn = false;
                    m_rfpreselInputControlRev3.WBSynthesizerPowerOn = true;
                    m_rfpreselInputControlRev3.WBSynthesizerFrequency = wbsFrequency;

                    break;
                case RFPresel_CalPathEnum.RFPMCalPathRoutetoOtherBand:
                    m_rfpreselInputControlRev3.DDSPowerOn = false;
                    m_rfpreselInputControlRev3.WBSynthesizerPowerOn = false;

                    break;
            }
        }

        /// <summary>
        /// This function calculates the setting of all the RF Preselector parameters prior to a sweep.
        /// The function loops all segments and the frequency sub-segments per band.
        /// </summary>
        /// <param name="segments"></param>
        public override void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            // Collects active segments across all sweep segments and replaces
            // m_RFPreselectorSegments with them.
            List<RFPreselectorSegment> full = new List<RFPreselectorSegment>();
            for (int i = 0; i < segments.Count; i++)
            {
                SweepSegmentInfo seg = segments[i];
                for (int iRpSegCnt = 0; iRpSegCnt < seg.RFPreselectorSegments.Count; iRpSegCnt++)
                {
                    RFPreselectorSegment rpsegment = (RFPreselectorSegment)seg.RFPreselectorSegments[iRpSegCnt];
                    // LOSegments is indexed in step with RFPreselectorSegments, so each sweep
                    // segment needs at least as many LO segments as preselector segments, or this
                    // throws.
                    LODataAcqSegment loSegment = (LODataAcqSegment)seg.LOSegments[iRpSegCnt];
                    BandPathHashKey.IFPath bandPath = BandPathHashKey.GetIFPath(rpsegment.IFType);
                    MixFreqBandRouteSelectEnum mixFreqBandRoute = seg.MixFreqBandRoute;

                    if (rpsegment.RFPreselectorActive)
                    {
                        // This scans forward from the paired LO segment to the first DataAcq
                        // segment for its resolution bandwidth. The index iRpSegCnt + offset
                        // stops at the end of the list. If none is
                        // found, the last one examined is used.
                        for (int offset = 0; iRpSegCnt + offset < seg.LOSegments.Count; offset++)
                        {
                            loSegment = (LODataAcqSegment)seg.LOSegments[iRpSegCnt + offset];
                            if (loSegment.SegmentType == SegmentType.DataAcq)
                                break;
                        }
                        // Set for every active segment found.
                        m_isFirstAcquisition = true;

                        // The overload DAC depends on band, frequency span, input port, the RBW of
                        // the chosen LO segment and the current band lock.
                        rpsegment.RFPreselOverloadDac = m_RFPreselOverloadRev3.CalculatedOverloadDacValueWithTempCoeff(rpsegment.Band, 
                            rpsegment.StartFreq, 
                            rpsegment.StopFreq,
                            RfSignalInput2Selected ? RFPreselOverload.InputPortSelectEnum.Port2 : RFPreselOverload.InputPortSelectEnum.Port1, 
                            loSegment.ResBw,
                            RFPreselBandLock);

                        // Yields 0 for any band that is not conducted.
                        rpsegment.RFPreselDCOffsetDac = GetRFPreselDCOffsetDAC(rpsegment.RFPreselPreampMode, rpsegment.Band, bandPath, mixFreqBandRoute);
						full.Add(rpsegment);
                    }
                }
            }

            m_RFPreselectorSegments = full.ToArray();
        }

        public override void SetupSweep(SweepSegmentInfo segment)
        {
        // Use RFPreselectorSegments to tell when to setup the RF Preselector within a LO Segment
            for (int iRfPreselCount = 0; iRfPreselCount < segment.RFPreselectorSegments.Count; iRfPreselCount++)
            {
                RFPreselectorSegment rfPreselInfo = (RFPreselectorSegment)segment.RFPreselectorSegments[iRfPreselCount];
				
				// Applied for every segment, active or not, before the route is decided.
				RFPreselPreampState = rfPreselInfo.RFPreselPreampMode;
                
				// An active segment that is neither radiated nor conducted, or one with no filter
				// control, changes only the preamp.
				if (m_rfPreselFilterControl != null && rfPreselInfo.RFPreselectorActive && rfPreselInfo.Band.IsRadiatedBand)
                {
                    RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
                    FilterRoute = RFPreselector.FilterPathEnum.Radiated;

                    // Need to set the conducted overload threshold to the max value here so we can kill the protection
                    m_rfpreselInputControlRev3.ConductedOverloadThreshold = 1023;
                    m_rfpreselInputControlRev3.RadiatedOverloadThreshold = rfPreselInfo.RFPreselOverloadDac;
                    m_rfPreselFilterControl.SetupSweep(segment);
                    // Clears overload state after the new thresholds and filter setup are in
                    // place.
                    m_rfpreselInputControlRev3.ResetHardwareOverload();

                }
                else if (m_rfPreselFilterControl != null && rfPreselInfo.RFPreselectorActive &&
                    rfPreselInfo.Band.IsConductedBand)
                {
                    RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
                    FilterRoute = RFPreselector.FilterPathEnum.Conducted;

                    // Need to set the radiated overload threshold to the max value here so we can kill the protection
                    m_rfpreselInputControlRev3.RadiatedOverloadThreshold = 1023;
                    m_rfpreselInputControlRev3.ConductedOverloadThreshold = rfPreselInfo.RFPreselOverloadDac;
                    // The DC offset DAC is written only on the conducted path.
                    m_rfpreselInputControlRev3.DCOffsetDACWriteUpdateDAC = rfPreselInfo.RFPreselDCOffsetDac;
                    m_rfPreselFilterControl.SetupSweep(segment);
                    m_rfpreselInputControlRev3.ResetHardwareOverload();

                }
                else if (!rfPreselInfo.RFPreselectorActive)
                {
                    RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;
                } 

            }
        }

        public override bool supportUlnpPath()
        {
            return true;
        }

        /// <summary>
        ///  This function gets the DC offset DAC from the factory prosessing table for use in the Calibrator.
        /// </summary>
        /// <returns></returns>
        public virtual int GetRFPreselDCOffsetDAC(bool rfpPreampMode, RFPreselectorBand band, BandPathHashKey.IFPath ifPath, MixFreqBandRouteSelectEnum mixFreBandRoute)
        {
            int dcOffsetDac = 0;
            // Non-conducted bands skip both tables and return 0.
            if (band.IsConductedBand)
            {
                if (mixFreBandRoute != MixFreqBandRouteSelectEnum.DirectConversionBand)
                {
                    Tuple<RFPreselectorBand, bool, bool, BandPathHashKey.IFPath> dacKey =
                        BandPathHashKey.GetRFPreselDCOffsetDACFilterPathKey(band, rfpPreampMode, ifPath, false);

                    if (m_rfpDCOffsetDAC.ContainsKey(dacKey))
                    {
                        Double readingD = m_rfpDCOffsetDAC[dacKey];
                        // The cast truncates toward zero, e.g. 12.7 becomes 12 and -3.9 becomes
                        // -3.
                        dcOffsetDac = (int)readingD;
                    }
                }
                else
                {
                    // Maps the flag to a preamp key: true gives Low and false gives Off, so the
                    // initial Off is always replaced.
                    PreampSetting preamp = new PreampSetting(PreAmpMode.Off);
                    if (rfpPreampMode)
                    {
                        preamp = new PreampSetting(PreAmpMode.Low);
                    }
                    else
                    {
                        preamp = new PreampSetting(PreAmpMode.Off);
                    }

                    Tuple<RFPreselectorBand, PreampSetting> dacKey = BandPathHashKey.GetRFPreselDCOffsetDACDirectIFFilterPathKey(band, preamp);
                    if (m_rfpDCOffsetDACDirectIF.ContainsKey(dacKey))
                    {
                        Double readingD = m_rfpDCOffsetDACDirectIF[dacKey];
                        dcOffsetDac = (int)readingD;
                    }
                }
            }
            return dcOffsetDac;
        }

        /// <summary>
        /// This function gets the DC offset DAC from the factory prosessing table for use in the Calibrator.
        /// </summary>
        /// <returns></returns>
        public virtual int GetRFPreselDCOffsetDAC(PreampSetting preamp, RFPreselectorBand band, BandPathHashKey.IFPath ifPath, MixFreqBandRouteSelectEnum mixFreqBandRoute)
        {
            int dcOffsetDac = 0;

            // Also accepts a band whose EnumeratedValue is -1 on the direct-conversion route,
            // which the bool overload returns 0 for.
            if (band.IsConductedBand || ((mixFreqBandRoute == MixFreqBandRouteSelectEnum.DirectConversionBand) && ((int)band.EnumeratedValue == -1)))
            {
                if (mixFreqBandRoute != MixFreqBandRouteSelectEnum.DirectConversionBand)
                {
                    bool rfpPreampMode = false;
                    // Only the legacy-enabled flag reaches the key, so any other preamp mode looks
                    // up the preamp-off entry.
                    if (preamp.IsLegacyPreampEnabled)
                    {
                        rfpPreampMode = true;
                    }
                    Tuple<RFPreselectorBand, bool, bool, BandPathHashKey.IFPath> dacKey =
                        BandPathHashKey.GetRFPreselDCOffsetDACFilterPathKey(band, rfpPreampMode, ifPath, false);

                    if (m_rfpDCOffsetDAC.ContainsKey(dacKey))
                    {
                        Double readingD = m_rfpDCOffsetDAC[dacKey];
                        dcOffsetDac = (int)readingD;
                    }
                }
                else
                {
                    if (preamp.IsLegacyPreampEnabled)
                    {
                        // Legacy-enabled maps to Low; any other setting is used unchanged as the
                        // key, unlike the bool overload, which knows only Off and Low.
                        preamp = new PreampSetting(PreAmpMode.Low);		// The first PA cal table is for Rev1 and legacy preamp.
                    }

                    Tuple<RFPreselectorBand, PreampSetting> dacKey = BandPathHashKey.GetRFPreselDCOffsetDACDirectIFFilterPathKey(band, preamp);
                    if (m_rfpDCOffsetDACDirectIF.ContainsKey(dacKey))
                    {
                        Double readingD = m_rfpDCOffsetDACDirectIF[dacKey];
                        dcOffsetDac = (int)readingD;
                    }
                }
            }
            return dcOffsetDac;
        }

		/// <summary>
		/// Row changed routine to update the RFPreselDCOffsetDAC calibration 
		/// data in the RF Preselector Control object.
        /// Table has no conditions and is always called for Revision 4 of the hardware.
		/// </summary>
		/// <param name="e"></param>
		/// 
		public virtual void RFPreselDCOffsetDACRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int calibrationType;

			calibrationType = e.Index;

			if (calibrationType <= 0)			// Cannot calibrate with a non-positive index
			{
				return;					// These are special commands (-1, -99, -999, and -9999)
			}

			if (e.Value == -99999)			// DAC value selects, or de-selects calibration of this scenario; ignore
			{  
				return;					// Don't worry about changing calibration.  We're only concerned in model generation.
			}

			// Decodes the index into the same key shape the lookups build. The indexer adds or
			// overwrites, so the latest event for a key wins.
			Tuple<RFPreselectorBand, bool, bool, BandPathHashKey.IFPath> key = BandPathHashKey.GetRFPreselDCOffsetDACFilterPathKey(calibrationType);

            m_rfpDCOffsetDAC[key] = e.Value;
		}

		/// <summary>
		/// Row changed routine to update the RFPreselDCOffsetDAC calibration 
		/// data in the RF Preselector Control object.
		/// Table has no conditions and is always called for Revision 4 of the hardware.
		/// </summary>
		/// <param name="e"></param>
		/// 
		public virtual void RFPreselDCOffsetDACDirectIFRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int calibrationType;

			calibrationType = e.Index;

			if (calibrationType <= 0)			// Cannot calibrate with a non-positive index
			{
				return;					// These are special commands (-1, -99, -999, and -9999)
			}

			if (e.Value == -99999)			// DAC value selects, or de-selects calibration of this scenario; ignore
			{
				return;					// Don't worry about changing calibration.  We're only concerned in model generation.
			}

			// Same decoding for the direct-conversion key; later events for the same index
			// overwrite earlier values.
			Tuple<RFPreselectorBand, PreampSetting> key = BandPathHashKey.GetRFPreselDCOffsetDACDirectIFFilterPathKey(calibrationType);

			m_rfpDCOffsetDACDirectIF[key] = e.Value;
		}

    }
}
