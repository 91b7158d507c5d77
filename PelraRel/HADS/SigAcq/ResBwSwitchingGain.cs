/*
 * Measures and caches the gain difference between the reference IF bandwidth path and the current
 * resolution bandwidth, route and dither mode. getGainError looks up a cache keyed by quantized
 * bandwidth, route and dither. When the entry has expired, it saves the hardware state and
 * switches the calibrator in. It then takes a 19-point acquisition on the reference path and
 * another at the user settings, each repeated with longer settling until the samples are steady,
 * and stores the difference. The finally block restores routing, trigger outputs, settling time
 * and the user acquisition. Virtual hooks let subclasses add hardware steps around the
 * measurement.
 */
using System;
using System.Collections;
using PelraRel.Physics;
using PelraRel.SA.BackusDsp;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.DSPSignal;
using HADS.AifSignalRouteEnums;

namespace HADS.SigAcq
{
    public class ResBwSwitchingGain : SnapshotAlignment
    {
        /// <summary>
        /// Number of samples averaged in each acquisition pass; it also sizes the result buffer and
        /// is the count passed to FindStandardDeviation.
        /// </summary>
        private const int sm_AcqCount = 19;
        /// <summary>
        /// Population standard deviation above which a pass counts as unsettled and is repeated.
        /// </summary>
        private const double sm_DeviationTolerance = 0.1;
        /// <summary>
        /// Added to the settling time, in seconds (1 ms), after each unsettled pass.
        /// </summary>
        private const double sm_SettlingTimeIncrease = 0.001;
        /// <summary>
        /// Retry limit: success is cleared on the retry that pushes the count past 10, so each loop
        /// runs at most 11 acquisitions.
        /// </summary>
        private const int sm_MaxLoopCount = 10;

        /// <summary>
        /// Cache key that quantizes the bandwidth so that nearby bandwidths share one saved gain.
        /// </summary>
        public class HashtableKey
        {
            private short m_ResBwIndex;
            private short m_GainPathIndex;
            private short m_Dither;

            public HashtableKey(double resBw, AifSignalRouteSelectEnum route, ADCDitherMode dither)
            {
                // Rounds twice the base-1.1 logarithm, so one index step is a factor of about
                // 1.049; for example 1000 Hz gives 2·72.48 + 0.5 = 145.46, stored as 145.
                m_ResBwIndex = (short)(2.0 * Math.Log(resBw, 1.1) + 0.5);
                m_GainPathIndex = (short)route;
                m_Dither = (short)dither;
            }

            public override int GetHashCode()
            {
                // Packs the bandwidth index into the upper 16 bits and route and dither into the
                // low bits; any bit overlap only causes hash collisions, since Equals compares
                // each field.
                return (int)(((uint)m_ResBwIndex << 16) | ((uint)m_GainPathIndex << 2) | (uint)m_Dither);
            }

            public override bool Equals(Object arg)
            {
                // The argument is cast straight to HashtableKey, so it must be one; keys are equal
                // when all three quantized fields match.
                ResBwSwitchingGain.HashtableKey tmp = (ResBwSwitchingGain.HashtableKey)arg;
                return (m_ResBwIndex == tmp.m_ResBwIndex && m_GainPathIndex == tmp.m_GainPathIndex && m_Dither ==tmp.m_Dither);
            }
        }

        /// <summary>
        /// CalFileName and the indices below choose where the droop coefficients are read and where
        /// each measured delta is written; a null name turns off both.
        /// </summary>
        public string CalFileName;
        public int CalFileIndex;
        public int CalFileSlopeIndex;
        public int CalFileOffsetIndex;
        /// <summary>
        /// When true, getGainError measures only on the start segment, and other segments reuse the
        /// cached delta.
        /// </summary>
        protected bool nedFirSegCheck;

        private SacqBucketGenerator m_BucketGenerator;
        private SAAifSignalRoute m_AifSignalRoute;
        private AlignmentSequenceGenerator m_SequenceGenerator;
        private GainCompensator m_GainCompensator;
        private TriggerOutManager m_TriggerOutManager;
        private ToronadoAnalogDemodControl m_ToronadoAnalogDemodControl;
        /// <summary>
        /// 600 seconds, handed to each new BandwidthInfo created on a cache miss.
        /// </summary>
        private readonly TimeSpan sm_AlignInterval = new TimeSpan(0, 0, 600);
        /// <summary>
        /// Maps HashtableKey to BandwidthInfo; entries are added only after a measurement attempt,
        /// whether it succeeds or fails.
        /// </summary>
        private Hashtable m_SavedGains;
        private double m_DroopCorrectionSlope;
        private double m_DroopCorrectionOffset;
        private int[] m_index;
        private double[] m_value;

        public ResBwSwitchingGain()
        {
            // Defaults until Init reads the cal file; they are used only in the low-bandwidth
            // droop correction.
            m_DroopCorrectionSlope = 1.0;
            m_DroopCorrectionOffset = 0.0;
            nedFirSegCheck = false;
            m_SavedGains = new Hashtable();
            m_index = new int[1];
            m_value = new double[1];
        }

        /// <summary>
        /// Each part is looked up by name with as, so an absent or differently typed part leaves
        /// its field null.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            m_AifSignalRoute = (hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRoute);
            m_BucketGenerator = (hwMgr.GetHardware("SacqBucketGenerator") as SacqBucketGenerator);
            m_SequenceGenerator = (hwMgr.GetHardware("SequenceGenerator") as AlignmentSequenceGenerator);
            m_GainCompensator = (hwMgr.GetHardware("GainCompensator") as GainCompensator);
            m_TriggerOutManager = (hwMgr.GetHardware("TriggerOutManager") as TriggerOutManager);
            m_ToronadoAnalogDemodControl = (hwMgr.GetHardware("ToronadoAnalogDemodControl") as ToronadoAnalogDemodControl);
        }

        public override void Init()
        {
            // Both indices must be positive, or the default slope 1.0 and offset 0.0 stay; a read
            // that throws yields 0 through GetCalFileDatum.
            if(CalFileName!=null && CalFileSlopeIndex > 0 && CalFileOffsetIndex >0)
            {
                m_DroopCorrectionSlope = GetCalFileDatum(CalFileSlopeIndex);
                m_DroopCorrectionOffset = GetCalFileDatum(CalFileOffsetIndex);
            }
        }
        
        /// <summary>
        /// Empties the cache so that each key is measured again on its next use.
        /// </summary>
        public virtual void Clear()
        {
            m_SavedGains.Clear();
        }

        public virtual double getGainError(AbortHandler abortHandler)
        {
            // Passes false, so the internal sweep is switched off for the length of any
            // measurement.
            return getGainError(abortHandler, false);
        }
        
        /// <summary>
        /// Returns the cached or freshly measured delta for the current bucket settings, plus the
        /// gain compensator's current reference path delta.
        /// </summary>
        public virtual double getGainError(AbortHandler abortHandler, bool intSweepOnDuringAlignment)
        {
            SacqBucketConfig settings = (m_BucketGenerator.CurrentConfig as SacqBucketConfig);
            SacqBucketResult results = (m_BucketGenerator.CurrentResult as SacqBucketResult);
            
            ADCDitherMode savedDither = m_AifSignalRoute.AifDitherMode;
            AifSignalRouteSelectEnum savedRoute = m_AifSignalRoute.AifSignalRoute;

            // These are exactly the conditions SetAifSignalRoute sets for the reference
            // acquisition, so there is no delta to measure and the cache is not touched.
            if (settings.IfBw == m_AifSignalRoute.ReferenceIFBWInHz && 
                savedDither == ADCDitherMode.DitherOff &&
                savedRoute == AifSignalRouteSelectEnum.NarrowBandSwept3)
            {
                return m_GainCompensator.GetCurrentAifRefPathGainDelta();
            }
            HashtableKey key = new HashtableKey(settings.IfBw, savedRoute, savedDither);
            // The Hashtable indexer yields null for a missing key.
            BandwidthInfo info = (BandwidthInfo)m_SavedGains[key];

            if (info == null)
            {
                // A fresh entry is not stored yet; it enters the cache only once the measurement
                // below succeeds or fails.
                info = new BandwidthInfo(sm_AlignInterval);
            }

            // When set, only the start segment may measure; other segments return the cached
            // delta, which is 0 for an entry not yet measured, plus the reference path gain delta.
            if (nedFirSegCheck)
            {
                if (!settings.StartSegment)
                {
                    return info.Delta + m_GainCompensator.GetCurrentAifRefPathGainDelta();
                }
            }
                

            // Subclasses may override ExpiredCheck to look at the config; the base asks only the
            // entry.
            if (ExpiredCheck(info, settings))
            {
                SetDdcEnableLatch();
                // Placeholder values give the finally block something to write back if a step
                // throws before the real values are read below.
                StepGainSelectEnum savedStepGain = StepGainSelectEnum.StepGainDisabled;
                IFInputRouteSelectEnum savedInputRoute = IFInputRouteSelectEnum.UserInput;
                IFCalSignalLevelSelectEnum savedCalLevel = IFCalSignalLevelSelectEnum.IFCalSignalHigh;
                AlignmentSequenceGenerator.AlignmentSequenceTypes savedAlignType =
                    AlignmentSequenceGenerator.AlignmentSequenceTypes.CW22pt5MHzSignal;
                bool savedAlignSeq = false;
                double savedSettlingTime = 0.0;

                // Copies of the trigger-out configs are edited and applied, and the original
                // TriggerOutSetting values are kept in trig1Type and trig2Type for the finally
                // block.
                TriggerOutConfig newTrigger1Out = new TriggerOutConfig();
                TriggerOutConfig newTrigger2Out = new TriggerOutConfig();

                TriggerOutType trig1Type = TriggerOutType.GATE;
                TriggerOutType trig2Type = TriggerOutType.GATE;
                
                bool success = true;
                try
                {
                    if(!intSweepOnDuringAlignment)
                        ml_IntSwpEnable.Set(0, false);
                    
                    //suppress gate in trigger out
                    newTrigger1Out.copyFrom(m_TriggerOutManager.CurrentTrigger1OutConfig);
                    newTrigger2Out.copyFrom(m_TriggerOutManager.CurrentTrigger2OutConfig);
                    trig1Type = newTrigger1Out.TriggerOutSetting;
                    trig2Type = newTrigger2Out.TriggerOutSetting;
                    newTrigger1Out.TriggerOutSetting = TriggerOutType.ZERO_SPAN_SEGMENT_GATE;
                    newTrigger2Out.TriggerOutSetting = TriggerOutType.ZERO_SPAN_SEGMENT_GATE;

                    m_TriggerOutManager.SetupTrigger1Out(newTrigger1Out);
                    m_TriggerOutManager.SetupTrigger2Out(newTrigger2Out);

                    // Read after the trigger change but before any routing change, and written
                    // back in finally.
                    savedStepGain = m_AifSignalRoute.StepGain;
                    savedInputRoute = m_AifSignalRoute.IFInputRoute;
                    savedCalLevel = m_AifSignalRoute.IFCalSignalLevel;
                    savedAlignType = m_SequenceGenerator.AlignmentSequence;
                    savedAlignSeq = m_SequenceGenerator.EnableAlignmentSequence;
                    // The user settling time; the second loop starts no lower than this value.
                    savedSettlingTime = HadsHardwareSettling.Instance.RBWSettlingTimeSec;
                
                    // setup the acquisition
                    saveCurrentState();

                    // Runs after saveCurrentState, so subclass hooks record hardware state before
                    // routing and the calibrator are changed.
                    SetAifSignalRoute();

                    EnableCalibaratorForFastAlingment();

                    // First acquisition: 19 sample-detector points at the reference IF bandwidth,
                    // with corrections off, an external settled trigger and the fixed lead delay
                    // from GetCompLeadDelay.
                    SacqBucketConfig newConfig = new SacqBucketConfig();
                    newConfig.AcquisitionPoints = sm_AcqCount;
                    newConfig.BucketLengthCount = 2;
                    newConfig.PostSweepCapture = 0;
                    newConfig.CompLagDelay = 0;
                    newConfig.CompLeadDelay = GetCompLeadDelay();
                    newConfig.DetectionMode = DetectorMode.SAMPLE;
                    newConfig.DiscardBuckets = 1;
                    newConfig.IfBw = m_AifSignalRoute.ReferenceIFBWInHz;
                    newConfig.IfBwType = IfBwTypeSELECT.ifbwGAUSSIAN;
                    newConfig.IfWideMax = false;
                    newConfig.Interpolating = false;
                    newConfig.SegSweeptime = 1500e-9;
                    newConfig.SweepLength = 97;
                    newConfig.VideoBandwidths[0] = ToronadoDigitalIf.ReferenceIFBWInHz;
                    newConfig.VideoBandwidths[1] = 0.0;
                    newConfig.VideoBandwidths[2] = 0.0;
                    newConfig.VideoDecimation = 1;
                    newConfig.VideoDecimationMode = AutoManual.MANUAL;
                    newConfig.UseCorrections = false;
                    newConfig.TriggerDelaySec = 0.0;
                    newConfig.TriggerConfig.TriggerType = TriggerSource.EXTERNAL;
                    newConfig.TriggerConfig.UseSettled = true;
                    newConfig.TriggerConfig.AutoTrigger = 0.0;
                    newConfig.AnalogOutType = settings.AnalogOutType;
                    newConfig.AnalogOutZeroSpanState = settings.AnalogOutZeroSpanState;
                    newConfig.FeGain = m_GainCompensator.CurrentDitherLevelFractionInDB;
                
                    // This hook is applied last, so subclass edits override any field set above.
                    AdjustSettingInAcq(newConfig);
                
                    SacqBucketResult rawData = new SacqBucketResult();
                    // The result buffer holds exactly AcquisitionPoints samples, which the
                    // averaging reads from Data.Offset onward.
                    rawData.Signal = new BucketSignal(newConfig.AcquisitionPoints, m_SegmentedMemoryPool);

                    double deviation = 0.0;
                    double avgNomResBw = 0.0;
                    double avgWideResBw = 0.0;

                    // refine the estimate until the results stabilize
                    double settleTime = ToronadoDigitalIf.ReferenceIFBWSettlingInSecs;
                    int numLoops = 0;

                    // EarlyConfigure runs once per configuration; each retry repeats only
                    // LateConfigure onward, with the new settling time.
                    success &= m_BucketGenerator.EarlyConfigure(newConfig, rawData);

                    // Each pass ANDs every step's status into success, so a failing hardware step
                    // ends the loop after that pass even if the samples look steady.
                    do
                    {
                        success &= m_BucketGenerator.LateConfigure(abortHandler);
                        HadsHardwareSettling.Instance.RBWSettlingTimeSec = settleTime;
                        success &= m_BucketGenerator.SetupTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
                        success &= m_BucketGenerator.ArmTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
                        success &= m_BucketGenerator.VerifyTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
                        success &= m_BucketGenerator.AutoRetrieval(abortHandler);
                        success &= m_BucketGenerator.DoneWithHw();

                        success &= m_BucketGenerator.FinalPostProcess();

                        // for shaping, take the average

                        double[] buffer = (double[])rawData.Signal.Data.Buffer;
                        int offset = rawData.Signal.Data.Offset;

                        for (int idxPod = 0; idxPod < sm_AcqCount; ++idxPod)
                        {
                            avgWideResBw += buffer[offset + idxPod];
                        }

                        // Mean of the reference-path samples; after the loop it holds only the
                        // last, steady pass.
                        avgWideResBw /= sm_AcqCount;
                        deviation = FindStandardDeviation(avgWideResBw, rawData.Signal, sm_AcqCount);

                        // Unsettled pass: add 1 ms, reset the running sum and count the retry.
                        // Starting at S, pass k uses S + (k−1) ms, and the 11th pass at S + 10 ms
                        // is the last before success is cleared.
                        if (deviation > sm_DeviationTolerance)
                        {
                            settleTime += sm_SettlingTimeIncrease;
                            avgWideResBw = 0.0;
                            ++numLoops;
                            if (numLoops > sm_MaxLoopCount) success = false;
                        }
                    
                    } while (deviation > sm_DeviationTolerance && success);
                

                    // Restore current state
                    m_AifSignalRoute.AifDitherMode = savedDither;
                    m_AifSignalRoute.AifSignalRoute = savedRoute;
                    // The second acquisition reuses the config but switches it to the user
                    // bandwidth, filter width, delays and video bandwidth, with the user route and
                    // dither restored above.
                    newConfig.IfBw = settings.IfBw;
                    newConfig.IfBwType = IfBwTypeSELECT.ifbwGAUSSIAN;
                    newConfig.IfWideMax = settings.IfWideMax;
                    newConfig.CompLagDelay = settings.CompLagDelay;
                    newConfig.CompLeadDelay = settings.CompLeadDelay;
                    newConfig.VideoBandwidths[0] = settings.VideoBandwidth;
                    newConfig.VideoBandwidths[1] = 0.0;
                    newConfig.VideoBandwidths[2] = 0.0;
                    // FeGain is read again after the route and dither change.
                    newConfig.FeGain = m_GainCompensator.CurrentDitherLevelFractionInDB;
                

                    // adjust lead delay based on expected bandwidth
                    double nomTransTime = 1.2806 / newConfig.IfBw + 1.0 / (Math.PI * newConfig.VideoBandwidth);
                    double nomTransCount = nomTransTime * ToronadoDigitalIf.SampleClockRate;
                    // Clamps before the int cast; an IfBw of 0 gives infinity, which is capped at
                    // int.MaxValue.
                    nomTransCount = nomTransCount < 0.0 ? 0.0 : nomTransCount;
                    nomTransCount = nomTransCount > int.MaxValue ? int.MaxValue : nomTransCount;
                    // Subtracts two bucket lengths (4 samples with BucketLengthCount 2) and floors
                    // the result at 3 samples.
                    int leadDelay = (int)nomTransCount - (int)(2 * newConfig.BucketLengthCount);
                    if (leadDelay < 3)
                    {
                        leadDelay = 3;
                    }
                    newConfig.CompLeadDelay = leadDelay;

                    avgNomResBw = 0.0;

                    numLoops = 0;
                    // Starts at the larger of the user settling time and the reference settling
                    // time, then grows 1 ms per unsettled pass, as in the first loop.
                    settleTime = Math.Max(savedSettlingTime, ToronadoDigitalIf.ReferenceIFBWSettlingInSecs);

                    // The changed config needs a new EarlyConfigure before its passes.
                    success &= m_BucketGenerator.EarlyConfigure(newConfig, rawData);

                    do
                    {
                        success &= m_BucketGenerator.LateConfigure(abortHandler);
                        HadsHardwareSettling.Instance.RBWSettlingTimeSec = settleTime;
                        success &= m_BucketGenerator.SetupTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
                        success &= m_BucketGenerator.ArmTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
                        success &= m_BucketGenerator.VerifyTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
                        success &= m_BucketGenerator.AutoRetrieval(abortHandler);
                        success &= m_BucketGenerator.DoneWithHw();

                        success &= m_BucketGenerator.FinalPostProcess();

                        // for shaping, take the average

                        double[] buffer = (double[])rawData.Signal.Data.Buffer;
                        int offset = rawData.Signal.Data.Offset;

                        for (int idxPod = 0; idxPod < sm_AcqCount; ++idxPod)
                        {
                            avgNomResBw += buffer[offset + idxPod];
                        }

                        // Mean of the user-path samples; it is kept only from the last, steady
                        // pass.
                        avgNomResBw /= sm_AcqCount;
                        deviation = FindStandardDeviation(avgNomResBw, rawData.Signal, sm_AcqCount);

                        if (deviation > sm_DeviationTolerance)
                        {
                            settleTime += sm_SettlingTimeIncrease;
                            avgNomResBw = 0.0;
                            ++numLoops;
                            if (numLoops > sm_MaxLoopCount) success = false;
                        }

                    } while (deviation > sm_DeviationTolerance && success);

                    // A failed hardware step or too many retries ends up here and hands control to
                    // the catch block.
                    if (!success)
                    {
                        throw new Exception();
                    }
                    
                    // delta is ideal - measured
                    info.Delta = avgNomResBw - avgWideResBw;

                    string productFamily = PathModelOptions.Instance.ProductFamily;
                    // Families other than CXA and CXA_m get a droop correction, CXA keeps the raw
                    // difference, and CXA_m is zeroed at bandwidths up to 30 kHz.
                    if (productFamily.CompareTo("CXA") != 0 && productFamily.CompareTo("CXA_m") != 0)
                    {
                        if (settings.IfBw <= 1e3)// droop correction for low RBW
                        {
                            // The correction is linear in bandwidth; at 300 Hz, for example, the
                            // delta grows by 300·slope + offset, using the values Init read.
                            info.Delta += settings.IfBw * m_DroopCorrectionSlope + m_DroopCorrectionOffset;
                        }
                    }
                    else if (productFamily.CompareTo("CXA_m") == 0)
                    {
                        // Bandwidths above 30 kHz, or of 0 and below, keep the measured delta.
                        if (settings.IfBw > 0.0 && settings.IfBw <= 30e3)
                        {
                            // this is in case of data behaves well
                            info.Delta = 0.0;
                        }
                    }

                    // The cache holds this same BandwidthInfo object, so the timestamp set next
                    // applies to the stored entry.
                    m_SavedGains[key] = info;
                    // mark the updated time
                    info.StampTime();

                    // save the gain delta in the mixer NVRAM
                    SetCalFileDatum(info.Delta);
                }
                catch (Exception err)
                {
                    // On any failure the key is still cached, with a zero delta and a reset
                    // timestamp, before the exception is rethrown; a later non-start segment under
                    // nedFirSegCheck then returns only the reference delta.
                    info.Delta = 0.0;
                    m_SavedGains[key] = info;
                    info.ResetTime();
                    throw err;
                }
                finally
                {
                    // restore the delay baseline settling time
                    HadsHardwareSettling.Instance.RBWSettlingTimeSec = savedSettlingTime;

                    // Restore previous state
                    m_AifSignalRoute.AifDitherMode = savedDither;
                    // Restored on success and on failure alike.
                    m_AifSignalRoute.AifSignalRoute = savedRoute;
                    m_AifSignalRoute.StepGain = savedStepGain;
                    m_AifSignalRoute.IFInputRoute = savedInputRoute;
                    m_AifSignalRoute.IFCalSignalLevel = savedCalLevel;
                    m_SequenceGenerator.AlignmentSequence = savedAlignType;
                    m_SequenceGenerator.EnableAlignmentSequence = savedAlignSeq;

                    // Subclass state is restored after the base routing, so its hardware settings
                    // take effect last.
                    RecallCurrentState();

                    // Reloads the user acquisition into the bucket generator with the
                    // first-acquisition flag set and the user trigger delay; the status returns
                    // are not checked here.
                    settings.IsFirstAcquisition = true;
                    settings.TriggerDelaySec = settings.UserTriggerDelay;
                    m_BucketGenerator.EarlyConfigure(settings, results);
                    m_BucketGenerator.LateConfigure(abortHandler);
                    if (!intSweepOnDuringAlignment)
                        ml_IntSwpEnable.Set(1, false);

                    // Puts the saved trigger-out types back on the edited copies and reapplies
                    // them.
                    newTrigger1Out.TriggerOutSetting = trig1Type;
                    newTrigger2Out.TriggerOutSetting = trig2Type;
                    m_TriggerOutManager.SetupTrigger1Out(newTrigger1Out);
                    m_TriggerOutManager.SetupTrigger2Out(newTrigger2Out);

                    // The null check allows hardware without this part; an active demod is flagged
                    // for resync.
                    if (m_ToronadoAnalogDemodControl != null && m_ToronadoAnalogDemodControl.GetDemodStatus())
                    {
                        m_ToronadoAnalogDemodControl.ADemodSync = true;
                    }
                }
            }
            // Reached on the cached path and after a successful measurement.
            return info.Delta + m_GainCompensator.GetCurrentAifRefPathGainDelta();
        }

        /// <summary>
        /// Selects the CW cal input at the high signal level; subclasses replace this with their
        /// own front-end setup.
        /// </summary>
        public virtual void EnableCalibaratorForFastAlingment()
        {
            m_AifSignalRoute.IFInputRoute = IFInputRouteSelectEnum.IF22pt5MHzCWCal;
            m_AifSignalRoute.IFCalSignalLevel = IFCalSignalLevelSelectEnum.IFCalSignalHigh;
        }

        /// <summary>
        /// Empty hook in the base; it runs before any routing change, and RecallCurrentState runs
        /// near the end of the finally block.
        /// </summary>
        public virtual void saveCurrentState()
        {
            
        }

        public virtual void RecallCurrentState()
        {
            
        }

        /// <summary>
        /// Called with the finished reference config just before the first EarlyConfigure.
        /// </summary>
        public virtual void AdjustSettingInAcq(SacqBucketConfig alignConfig)
        {
            
        }

        /// <summary>
        /// Population standard deviation (divides by count, not count−1) of count samples about the
        /// given mean; for example 1, 2, 3 with mean 2 gives √(2/3) ≈ 0.816. A count of 0 gives
        /// NaN.
        /// </summary>
        public double FindStandardDeviation(double average, BucketSignal srcData, int count)
        {
            double delta = 0;
            double[] buffer = (double[])srcData.Data.Buffer;
            int offset = srcData.Data.Offset;

            for (int index = 0; index < count; ++index)
            {
                delta += (buffer[offset+index] - average) * (buffer[offset + index] - average);
	        }
            delta /= count;
            delta = Math.Sqrt(delta);
            return delta;
        }

        /// <summary>
        /// Writes the datum at CalFileIndex; it does nothing when no cal file name is set.
        /// </summary>
        public void SetCalFileDatum(double datum)
        {
            if (CalFileName != null)
            {
                BasicCalFile mixFile = (AlignDataFactory.Instance.GetCalFile(CalFileName) as BasicCalFile);
                mixFile.SetValue(CalFileIndex, datum, true);
            }
        }

        /// <summary>
        /// Returns 0.0 when no cal file name is set or when the indexed read throws.
        /// </summary>
        public double GetCalFileDatum(int index)
        {
            double retVal = 0.0;
            if (CalFileName != null)
            {
                BasicCalFile mixFile = (AlignDataFactory.Instance.GetCalFile(CalFileName) as BasicCalFile);
                try
                {
                    retVal = mixFile[index];
                }
                catch (Exception)
                { }
            }
            return retVal;
        }

        /// <summary>
        /// Empty in the base; it is the first step when a measurement starts.
        /// </summary>
        public virtual void SetDdcEnableLatch()
        {
            
        }

        /// <summary>
        /// Puts the path into the reference state that the shortcut in getGainError tests for:
        /// dither off, NarrowBandSwept3, and step gain disabled.
        /// </summary>
        public virtual void SetAifSignalRoute()
        {
            m_AifSignalRoute.AifDitherMode = ADCDitherMode.DitherOff;
            m_AifSignalRoute.AifSignalRoute = AifSignalRouteSelectEnum.NarrowBandSwept3;
            m_AifSignalRoute.StepGain = StepGainSelectEnum.StepGainDisabled;
        }
        
        /// <summary>
        /// Lead delay for the reference acquisition only; the second acquisition computes its own.
        /// </summary>
        public virtual int GetCompLeadDelay()
        {
            return 1276;
        }

        /// <summary>
        /// The base rule uses only the entry's expiry; the config is available to overrides.
        /// </summary>
        public virtual bool ExpiredCheck(BandwidthInfo info, SacqBucketConfig currentConfig)
        {
            return info.Expired;
        }
        
    }
}
