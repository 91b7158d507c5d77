/*
 * Returns the gain error of the current acquisition path, measured against a calibration comb and
 * cached per combination of IF bandwidth, AIF route and dither mode. The reference combination
 * reads its delta straight from the gain compensator. Every other combination uses a Hashtable of
 * BandwidthInfo entries, each of which expires after ten minutes. When an entry has expired and
 * the current bucket starts a segment, getGainError saves the hardware state, routes the
 * calibration signal in, measures through the base class, caches the result, and restores the
 * state in a finally block. The synthesizer can be either of two types, and the code picks
 * whichever cast under the "Synthesizer" name succeeded.
 */
using System;
using System.Collections;
using PelraRel.Physics;

namespace HADS.SigAcq
{
	public class ResBwSwitchingGainLite : ResBwSwitchingGain
	{
        private SacqBucketGenerator m_BucketGenerator;
        private SAAifSignalRoute m_AifSignalRoute;
        private AlignmentSequenceGenerator m_SequenceGenerator;
        private GainCompensator m_GainCompensator;
        private RFCalInputSwitch m_RFCalInputSwitch;
        private SAFrontEndLite m_FrontEnd;
        private CalSignalsLite m_CalSignal;
        private SynergyVCOSynthesizer m_synthSynergyVCO;
        private DoubleVCOLiteSynthesizer m_synthDoubleVCO;
        private Gain m_MechAtt;
        private Gain m_ElecAtt;
        private SecondLO m_SecondLO;
        /// <summary>
        /// TimeSpan(hours, minutes, seconds) normalizes 600 s into ten minutes, and this interval
        /// is handed to every new cache entry.
        /// </summary>
        private readonly TimeSpan sm_AlignInterval = new TimeSpan(0, 0, 600); //every 10 minutes
        /// <summary>
        /// Maps a HashtableKey built from IF bandwidth, AIF route and dither mode to a
        /// BandwidthInfo. Clear empties it.
        /// </summary>
        private Hashtable m_SavedGains;
        private TrackingGeneratorLite m_TrackingGeneratorLite;

		public ResBwSwitchingGainLite()
        {
            m_SavedGains = new Hashtable();
        }

		public override void Bind(HardwareManager hwMgr)
        {
			m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRoute;
			m_BucketGenerator = hwMgr.GetHardware("SacqBucketGenerator") as SacqBucketGenerator;
            m_SequenceGenerator = hwMgr.GetHardware("SequenceGenerator") as AlignmentSequenceGenerator;
            m_GainCompensator = hwMgr.GetHardware("GainCompensator") as GainCompensator;
            m_RFCalInputSwitch = hwMgr.GetHardware("RFCalInputSwitch") as RFCalInputSwitch;
            m_FrontEnd = hwMgr.GetHardware("FrontEnd") as SAFrontEndLite;
            m_CalSignal = hwMgr.GetHardware("CalSignals") as CalSignalsLite;
            // Both fields come from the same hardware name. Later code prefers the Synergy
            // synthesizer whenever it is non-null and otherwise calls the double-VCO one, which
            // throws if neither cast matched.
            m_synthSynergyVCO = hwMgr.GetHardware("Synthesizer") as SynergyVCOSynthesizer;
            m_synthDoubleVCO = hwMgr.GetHardware("Synthesizer") as DoubleVCOLiteSynthesizer;
            m_MechAtt = hwMgr.GetHardware("MechAttenuator") as Gain;
            m_ElecAtt = hwMgr.GetHardware("ElecAttenuator") as Gain;
            m_SecondLO = hwMgr.GetHardware("SecondLO") as SecondLO;
            m_TrackingGeneratorLite = hwMgr.GetHardware("TrackingGenerator") as TrackingGeneratorLite;
            // The base Bind runs last here, whereas the Cube variant calls it first.
            base.Bind(hwMgr);
        }

		public override void Clear()
        {
            // With the cache empty, every key gets a fresh, never-stamped entry, so the next
            // start-segment call remeasures every combination.
            m_SavedGains.Clear();
            base.Clear();
        }

		public override double getGainError(AbortHandler abortHandler)
        {
            SacqBucketConfig bucketConfig = m_BucketGenerator.CurrentConfig as SacqBucketConfig;
            SacqBucketResult bucketResult = m_BucketGenerator.CurrentResult as SacqBucketResult;
            ADCDitherMode ditheringMode = m_AifSignalRoute.AifDitherMode;
            AifSignalRouteEnums.AifSignalRouteSelectEnum aifSignalRoute = m_AifSignalRoute.AifSignalRoute;

            // Only the reference bandwidth, with dither off on NarrowBandSwept3, skips the cache
            // and uses the compensator's delta directly.
            if ((bucketConfig.IfBw == m_AifSignalRoute.ReferenceIFBWInHz) && (ditheringMode == ADCDitherMode.Off)
                   && (aifSignalRoute == AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandSwept3))
            {
                return m_GainCompensator.GetCurrentAifRefPathGainDelta();      
            }
            else
            {
                HashtableKey key = new HashtableKey(bucketConfig.IfBw, aifSignalRoute, ditheringMode);
                // A missing key casts to null, and a fresh entry is created below but is only
                // stored in the table once a measurement has run.
                SnapshotAlignment.BandwidthInfo info = (SnapshotAlignment.BandwidthInfo)m_SavedGains[key];

                if (info == null)
                    info = new SnapshotAlignment.BandwidthInfo(sm_AlignInterval);

                // A fresh entry always reports Expired, but outside a start segment it is returned
                // unmeasured. For example, a new key arriving mid-segment returns 0.0 and is not
                // cached.
                if (info.Expired && (m_BucketGenerator.CurrentConfig as SacqBucketConfig).StartSegment)
                {
                    // Everything the measurement changes is read into locals first so that the
                    // finally block can put it back even if the measurement throws.
                    AlignmentSequenceGenerator.AlignmentSequenceTypes sequence = m_SequenceGenerator.AlignmentSequence;
                    bool sequenceState = m_SequenceGenerator.EnableAlignmentSequence;
                    BasicSwitch.PositionEnum switchPosition = m_RFCalInputSwitch.SwitchPosition;
                    SAFrontEndLite.FETGCalSelectEnum fetgCalInput = m_FrontEnd.CalInputRoute;
                    MixFreqBandRouteSelectEnum bandRoute = m_FrontEnd.MixFreqBandRoute;
                    FESignalRoute.PreampRouteSelectEnum preampRoute = m_FrontEnd.PreampRoute;
                    FESignalRoute.ElecAttenRouteSelectEnum elecAttenRoute = m_FrontEnd.ElecAttenRoute;
                    double elecAttenValue = m_ElecAtt.CurrentValueInDB;
                    CalSignals.CalSignalTypes calType = m_CalSignal.CalSignalSelection;

                    // The synthesizer keeps its own saved state, which is recalled near the end of
                    // the finally block.
                    if (m_synthSynergyVCO != null)
                        m_synthSynergyVCO.SaveSynthesizerState();
                    else
                        m_synthDoubleVCO.SaveSynthesizerState();

                    bool calState = m_CalSignal.CalSignalState;
                    double mechAttenValue = m_MechAtt.CurrentValueInDB;

                    // Save the current TG settings
                    uint tgCurrentAttenValue = 0;
                    // These defaults are written back only if the TG condition in the finally
                    // block holds, and that check reads the same two properties as this one.
                    TrackingGeneratorEnums.FrequencyBandEnum tgBandRoute = TrackingGeneratorEnums.FrequencyBandEnum.RFBand0;
                    if (m_TrackingGeneratorLite != null)
                    {
                        if (m_TrackingGeneratorLite.InternalTGState && m_TrackingGeneratorLite.InternalTGRFOn)
                        {
                            tgBandRoute = m_TrackingGeneratorLite.FrequencyBand;
                            tgCurrentAttenValue = (uint)m_TrackingGeneratorLite.AttenuatorValue;
                        }
                    }

                    // The try block measures and caches, the catch block caches a zero and
                    // rethrows, and the finally block restores the hardware and the bucket
                    // generator in both cases.
                    try
                    {
                        // Closes the calibration input, bypasses the preamp and electronic
                        // attenuator, and fixes the mechanical attenuator at 10 dB, so the comb
                        // reaches the mixer through a known path.
                        m_RFCalInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        m_FrontEnd.CalInputRoute = SAFrontEndLite.FETGCalSelectEnum.CalInput;
                        m_FrontEnd.PreampRoute = FESignalRoute.PreampRouteSelectEnum.PreampBypass;
                        m_FrontEnd.MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
                        m_MechAtt.CurrentValueInDB = 10.0;
                        m_FrontEnd.ElecAttenRoute = FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass;
                        m_ElecAtt.CurrentValueInDB = 0.0;
                        m_CalSignal.CalSignalSelection = CalSignals.CalSignalTypes.Cal22pt5MHzComb;
                        m_CalSignal.CalSignalState = true;
                        if (m_synthSynergyVCO != null)
                        {
                            // override band locking
                            m_synthSynergyVCO.BandLock = -1;
                            m_synthSynergyVCO.LOBandLock = -1;
							m_synthSynergyVCO.TGState = false;

                            // Re-tune to point to the Cal Comb
                            m_synthSynergyVCO.Tune(22500000);
                        }
                        else
                        {
                            // override band locking
                            m_synthDoubleVCO.BandLock = -1;
                            m_synthDoubleVCO.LOBandLock = -1;
							m_synthDoubleVCO.TGState = false;

                            // Re-tune to point to the Cal Comb
                            m_synthDoubleVCO.Tune(22500000);
                        }
                        // The second LO is optional hardware, and when it is absent only the
                        // synthesizer is retuned.
                        if(m_SecondLO != null)
                        {
                            const double secondLOFreq = 3625000000.0;
                            m_SecondLO.SetupSecondLOFreq(secondLOFreq);
                        }

                        // Set the TG to 50MHz CW, if available
                        if (m_TrackingGeneratorLite != null)
                        {
                            // The TG is touched only when it is both enabled and its RF is on,
                            // matching the save and restore checks.
                            if (m_TrackingGeneratorLite.InternalTGState && m_TrackingGeneratorLite.InternalTGRFOn)
                            {
                                m_TrackingGeneratorLite.FrequencyBand = TrackingGeneratorEnums.FrequencyBandEnum.RFBand0;
                                m_TrackingGeneratorLite.AttenuatorValue = 50;
                            }
                        }

                        // BandwidthInfo is a class, so stamping the time after storing it still
                        // updates the entry held in the table.
                        info.Delta = base.getGainError(abortHandler);
                        m_SavedGains[key] = info;
                        info.StampTime();
                    }
                    catch (Exception)
                    {
                        // On failure the cached delta becomes 0.0 with a cleared time stamp. The
                        // entry then stays expired and is retried at the next start segment, and
                        // the exception still propagates.
                        info.Delta = 0.0;
                        m_SavedGains[key] = info;
                        info.ResetTime();
                        throw;
                    }
                    finally
                    {
                        //Recalling Current State
                        m_SequenceGenerator.AlignmentSequence = sequence;
                        // The sequence settings are restored even though the try block never sets
                        // them.
                        m_SequenceGenerator.EnableAlignmentSequence = sequenceState;
                        m_RFCalInputSwitch.SwitchPosition = switchPosition;
                        m_FrontEnd.CalInputRoute = fetgCalInput;
                        m_FrontEnd.PreampRoute = preampRoute;
                        m_FrontEnd.MixFreqBandRoute = bandRoute;
                        m_MechAtt.CurrentValueInDB = mechAttenValue;
                        m_FrontEnd.ElecAttenRoute = elecAttenRoute;
                        m_ElecAtt.CurrentValueInDB = elecAttenValue;
                        m_CalSignal.CalSignalState = calState;
                        m_CalSignal.CalSignalSelection = calType;

                        //Reconfigure the Bucket Generator for Trace Mode
                        bucketConfig.IsFirstAcquisition = true;
                        // Reconfigures the bucket generator with the original config and result.
                        // It is marked as a first acquisition and given the user's trigger delay,
                        // so the next acquisition starts from a fresh setup.
                        bucketConfig.TriggerDelaySec = bucketConfig.UserTriggerDelay;
                        m_BucketGenerator.EarlyConfigure(bucketConfig, bucketResult);
                        m_BucketGenerator.LateConfigure(abortHandler);

                        // The synthesizer is recalled after the bucket generator is reconfigured.
                        // The second LO is then taken from segment 0 of the recalled synthesizer
                        // rather than from a saved value.
                        if (m_synthSynergyVCO != null)
                            m_synthSynergyVCO.RecallSynthesizerState();
                        else
                            m_synthDoubleVCO.RecallSynthesizerState();
                        if (m_SecondLO != null)
                        {
                            double secondLOFreq;
                            if (m_synthSynergyVCO != null)
                            {
                                secondLOFreq = m_synthSynergyVCO.m_SegmentsInfo[0].VariableSecondLOFreq;
                            }
                            else
                            {
                                secondLOFreq = m_synthDoubleVCO.m_SegmentsInfo[0].VariableSecondLOFreq;
                            }
                            m_SecondLO.SetupSecondLOFreq(secondLOFreq);
                        }
                        // Restore the TG to its saved settings
                        if (m_TrackingGeneratorLite != null)
                        {
                            if (m_TrackingGeneratorLite.InternalTGState && m_TrackingGeneratorLite.InternalTGRFOn)
                            {
                                m_TrackingGeneratorLite.FrequencyBand = tgBandRoute;
                                m_TrackingGeneratorLite.AttenuatorValue = (int)tgCurrentAttenValue;
                            }
                        }
                    }
                }
                // Returns either the value just measured or the cached value from a measurement
                // that has not yet expired.
                return info.Delta;
            } 
        }

		public override void AdjustSettingInAcq(SacqBucketConfig alignConfig)
		{
			// Same as the Cube variant: the given alignment acquisition does not wait on a settled
			// trigger.
			alignConfig.TriggerConfig.UseSettled = false;
		}
    }
}
