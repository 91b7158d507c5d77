/*
 * Runs an amplitude alignment that routes an internal calibration source into the front end,
 * measures it at a list of frequency points, and records how far each measurement sits from stored
 * calibrated amplitudes. getGainError is the entry point: it picks a preamp route and attenuation
 * and builds a cache key that includes a temperature bucket, and it measures only when the cached
 * entry has expired and the current sweep is a start segment. A measurement run saves front-end,
 * synthesizer and calibration-source state, switches on the calibration path, then tunes and
 * measures each point with retries. A finally block restores triggers, hardware state and the
 * caller's sweep configuration; results go to a cal file and are appended to a text history file.
 * Bind must run before Init, and Init before getGainError, because Init reads the thermometer and
 * the cal files through bound hardware.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.DSPSignal;

namespace HADS.SigAcq
{
    /// <summary>
    /// PAA alignments for Toronado
    /// </summary>
    public class PAASwitchingGain : SnapshotAlignment 
    {
        /// <summary>
        /// Number of acquisition points per measurement; it sets AcquisitionPoints on the
        /// measurement config and is also the count of samples DoCalculateResult averages, so both
        /// stay in step through this one constant.
        /// </summary>
        private const int sm_AcqCount = 20;

        /// <summary>
        /// Set to true only after a measurement run has written its cal data; Init resets it to
        /// false.
        /// </summary>
        private bool m_PAAAlignmentFinished;
        /// <summary>
        /// If the first segment has actually been swept
        /// </summary>
        protected bool needFirSegCheck;
        /// <summary>
        /// These fields are filled by saveCurrentState and written back by RecallCurrentState,
        /// carrying hardware settings across a measurement run.
        /// </summary>
        private int currentSegIndex;
        private double currentMachAtt;
        private double currentAifVarAtt;
        /// <summary>
        /// Baseline temperature read once in Init; every later cache key measures drift from this
        /// reading.
        /// </summary>
        private double m_SystemTemperature;

        /// <summary>
        /// Path of the text history file, built in Init from the assembly folder.
        /// </summary>
        private string m_alignHistoryFilename;

        /// <summary>
        /// Starting values that matter only if RecallCurrentState runs before saveCurrentState;
        /// otherwise each is overwritten by the save.
        /// </summary>
        private BasicSwitch.PositionEnum currentRfinput = BasicSwitch.PositionEnum.Opened;
        private MixFreqBandRouteSelectEnum currentMixFreqBand = MixFreqBandRouteSelectEnum.RFBand0;
        private FESignalRoute.PreampRouteSelectEnum currentPreampRoute = FESignalRoute.PreampRouteSelectEnum.RFPreampOnly;
        private FESignalRoute.CouplingRouteSelectEnum currentCouplingRoute = FESignalRoute.CouplingRouteSelectEnum.DC;

        /// <summary>
        /// Cache of BandwidthInfo entries keyed by preamp route, flatness loss and temperature
        /// factor; an entry is reused until it reports Expired.
        /// </summary>
        private System.Collections.Hashtable m_SavedKeys;
        /// <summary>
        /// Calibration entries read once in Init; both GetAlignmentPoints and buildSegments build
        /// their lists from it.
        /// </summary>
        private System.Collections.ArrayList m_PAACalDataList;
        /// <summary>
        /// Holds four values read by position from a cal file: temperature delta, aging in seconds,
        /// reference RBW in Hz and the retry sleep in milliseconds.
        /// </summary>
        private PAADefaultSetting m_DefaultSetting;

        /// <summary>
        /// Hardware handles filled in Bind by casts; of these, only m_SecondLO and
        /// m_ToronadoAnalogDemodControl are null-checked before use.
        /// </summary>
        private SacqBucketGenerator m_BucketGenerator;
        private SecondLO m_SecondLO;
        private Gain m_AifVarAttenuator;
        private CALSource m_CALSource;
        private CalSignalsLiteP2 m_CalSignal;
        private DoubleVCOSynthesizer m_Synth;
        private FESignalRoute m_SAFecSignalRoute;
        private GainCompensator m_GainCompensator;
        private CompensatorList m_CompensatorList;

        private RFCalInputSwitch m_RFCalInputSwitch;
        private TriggerOutManager m_TriggerOutManager;
        
        private LOFilterOnFrontEnd m_LOFilterOnFrontEnd;

        private EconomyUWaveSAFrontEndRev3 m_UWFrontEnd;
        private AnalogThermometerLite1 m_AnalogThermometer;

        private IFFreqRespCompensator m_IFFreqRespCompensator;
        private ToronadoAnalogDemodControl m_ToronadoAnalogDemodControl;

        /// <summary>
        /// Whether the PAA alignment has finished
        /// </summary>
        public bool PAAAlignmentFinished
        {
            get { return m_PAAAlignmentFinished; }
            set { m_PAAAlignmentFinished = value; }
        }

        /// <summary>
        /// Initialize this instance of the class.
        /// </summary>
        public PAASwitchingGain() 
        {
            // With this flag on, getGainError returns the default attenuation without measuring
            // whenever the caller's sweep config is not a start segment.
            needFirSegCheck = true;
            m_SavedKeys = new Hashtable();
        }

        /// <summary>
        /// bind function
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        { 
            // Each `as` cast below yields null when the named device is missing or has a different
            // type, rather than throwing.
            base.Bind(hwMgr);

            m_CALSource = hwMgr.GetHardware("CALSource") as CALSource;
            m_SAFecSignalRoute = hwMgr.GetHardware("FESignalRoute") as FESignalRoute;
            m_UWFrontEnd = hwMgr.GetHardware("FrontEnd") as EconomyUWaveSAFrontEndRev3;
            m_AnalogThermometer = hwMgr.GetHardware("SafeLiteThermometer") as AnalogThermometerLite1;
            m_RFCalInputSwitch = hwMgr.GetHardware("RFCalInputSwitch") as RFCalInputSwitch;

            m_CalSignal = hwMgr.GetHardware("CalSignals") as CalSignalsLiteP2;
            m_Synth = hwMgr.GetHardware("Synthesizer") as DoubleVCOSynthesizer;
            m_SecondLO = hwMgr.GetHardware("SecondLO") as SecondLO;
            m_LOFilterOnFrontEnd = hwMgr.GetHardware("LOFilterOnFrontEnd") as LOFilterOnFrontEnd;
            m_AifVarAttenuator = hwMgr.GetHardware("AifVarAttenuator") as Gain;
            m_GainCompensator = hwMgr.GetHardware("GainCompensator") as GainCompensator;
            m_CompensatorList = hwMgr.GetHardware("CompensatorList") as CompensatorList;
            m_BucketGenerator = hwMgr.GetHardware("SacqBucketGenerator") as SacqBucketGenerator;
            m_TriggerOutManager = hwMgr.GetHardware("TriggerOutManager") as TriggerOutManager;
            m_IFFreqRespCompensator = hwMgr.GetHardware("IFFreqRespCompensator") as IFFreqRespCompensator;

            m_ToronadoAnalogDemodControl = hwMgr.GetHardware("ToronadoAnalogDemodControl") as ToronadoAnalogDemodControl;
        }

        /// <summary>
        /// The initialization function
        /// </summary>
        public override void Init() 
        {
            // Loading the calibration data goes through m_CALSource, and the temperature read uses
            // m_AnalogThermometer, so Bind must have run first.
            m_PAACalDataList = GetCalDataFromFile("PAACalibrationData");
            m_DefaultSetting = GetPAADefaultSettings("PAADefaultSettings");
            PAAAlignmentFinished = false;
            // Baseline for GetTemperatureFactor; a later reading one TemperatureDelta away moves
            // the cache key to another bucket.
            m_SystemTemperature = m_AnalogThermometer.TemperatureReading;

            //Get alignment history file path
            int lastFolderIndex = GetType().Assembly.Location.LastIndexOf('\\');                        
            // The folder is everything before the last backslash of the assembly location; a
            // location with no backslash gives -1, and Substring then throws.
            m_alignHistoryFilename = GetType().Assembly.Location.Substring(0, lastFolderIndex);
            m_alignHistoryFilename +=
                "\\Basicsconfig\\HistoryFile\\HistoryFile.txt";

            // For one product-family model, the text "AlignmentHistory" in the path is followed by
            // the model and serial number; the replace changes the path only where that text
            // already occurs in it.
            if (PathModelOptions.Instance.ProductFamilyModel == "M9290A")
            {
                m_alignHistoryFilename = m_alignHistoryFilename.Replace("AlignmentHistory", "AlignmentHistory" +
                    PathModelOptions.Instance.ProductFamilyModel + PathModelOptions.Instance.SerialNumber);
            }
        }

        /// <summary>
        /// Clears the saved alignment keys
        /// </summary>
        public virtual void Clear()
        {
            // Empties the cache, so the next getGainError call for any key creates a new
            // BandwidthInfo instead of reusing a stored one.
            m_SavedKeys.Clear();
        }

        /// <summary>
        /// Gets the bandwidth flatness error.
        /// </summary>
        /// <param name="abortHandler">The class used to handle synchronization and abort events in PelraRel.</param>
        /// <returns></returns>
        public virtual double getGainError(PelraRel.Physics.AbortHandler abortHandler)
        {
            double flatnessLoss = 0.0;
            // Uses the bucket generator bound in Bind and passes false, so internal sweep is
            // switched off for the duration of a run.
            flatnessLoss = getGainError(m_BucketGenerator, abortHandler, false);
            return flatnessLoss;
        }
        /// <summary>
        /// Gets the bandwidth flatness error.
        /// </summary>
        /// <param name="generator">The SacqBucketGenerator being used.</param>
        /// <param name="abortHandler">The class used to handle synchronization and abort events in PelraRel.</param>
        /// <returns></returns>
        public virtual double getGainError(SacqBucketGenerator generator, PelraRel.Physics.AbortHandler abortHandler, bool intSweepOnDuringAlignment)
        {
            // Written as the start stamp of this run's block in the history file.
            System.DateTime startTime = DateTime.Now;
            FESignalRoute.PreampRouteSelectEnum PreampRoute;

            // The caller's config and result are kept so the finally block can reconfigure the
            // generator with them; originalSacqConfig is dereferenced below without a null check.
            SacqBucketConfig originalSacqConfig = generator.CurrentConfig as SacqBucketConfig;
            SacqBucketResult originalSacqResult = generator.CurrentResult as SacqBucketResult;

            double elecAtten = 0.0;

            double attenuator = 0.0;
            // Preamp and RF-preamp-only routes map to Preamp with 30 dB; every other route maps to
            // PreampBypass with 10 dB. The pair feeds the cache key, the calibration column chosen
            // by GetIndex and the early return. Example: a bypass route gives 10 dB, and GetIndex
            // returns 4 + 10/2 = 9, the PreampOff_10dB column.
            if ((m_UWFrontEnd.PreampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp) ||
                 (m_UWFrontEnd.PreampRoute == FESignalRoute.PreampRouteSelectEnum.RFPreampOnly))
            {
                attenuator = 30.0; // Preamp
                PreampRoute = FESignalRoute.PreampRouteSelectEnum.Preamp;
            }
            else
            {
                attenuator = 10.0; // No Preamp
                PreampRoute = FESignalRoute.PreampRouteSelectEnum.PreampBypass;
            }

            // elecAtten stays 0 here, so flatnessLoss equals the attenuator value, e.g. 30 with
            // the preamp route.
            double flatnessLoss = attenuator + elecAtten;

            // Temperature bucket: with a baseline of 25, a reading of 31 and a delta of 2, (31 -
            // 25) / 2 = 3; the int cast truncates toward zero, so -1.5 becomes -1 and any drift
            // smaller than one delta gives 0.
            int temperatureFactor = GetTemperatureFactor(m_AnalogThermometer.TemperatureReading, m_SystemTemperature,
                                                         m_DefaultSetting.TemperatureDelta);
            // A new temperature bucket or route gives a different key and so a separate cache
            // entry.
            HashtableKey hashtableKey = new HashtableKey(PreampRoute, flatnessLoss, temperatureFactor);

            BandwidthInfo bandWidthInfo;
            bandWidthInfo = (BandwidthInfo)m_SavedKeys[hashtableKey];
            if (bandWidthInfo == null)
            {
                // Aging comes from the settings in whole seconds; the int cast drops any fraction,
                // e.g. 3600.7 becomes 3600.
                TimeSpan aging = new TimeSpan(0, 0, (int)m_DefaultSetting.TimeDeltaInSecond);
                bandWidthInfo = new BandwidthInfo(aging);
            }

            // Returns before touching the cache or hardware, so a non-start sweep never creates or
            // refreshes an entry while the flag is on.
            if (this.needFirSegCheck && !originalSacqConfig.StartSegment)
            {
                // Bypassed the alignment since the current sweep (based on frequency) did not include the first real sweep segment
                return attenuator + elecAtten;
            }

            //Detrmine whether to do PAA alignment or not based on whethere the bandwithInfo has expired.
            if (bandWidthInfo.Expired == true && ((SacqBucketConfig)generator.CurrentConfig).StartSegment == true)
            {
                // Calculate Delta value
                double RBWSettlingTime = 0.0;

                // Each point returned carries the calibrated amplitude for this route and
                // attenuation, filtered by installed option and frequency.
                ArrayList PAAAlignmentPonits = GetAlignmentPoints(m_PAACalDataList, PreampRoute, attenuator, elecAtten);
                PAAAlignmentPointInformation[] PAAAlignmentPonit =
                    (PAAAlignmentPointInformation[])PAAAlignmentPonits.ToArray(typeof(PAAAlignmentPointInformation));

                // The copies are edited and applied; the original TriggerOutSetting values are
                // kept so the finally block can put them back even if the try fails partway.
                TriggerOutConfig trigger1Config = new TriggerOutConfig();
                TriggerOutConfig trigger2Config = new TriggerOutConfig();
                TriggerOutType trigger1originalTriggerOutSetting = TriggerOutType.None;
                TriggerOutType trigger2originalTriggerOutSetting = TriggerOutType.None;
                // Tracks whether the calibration path is switched on, so the finally block
                // switches it off only when the try left it on.
                bool paaEnabled = false;
                try
                {
                    // PAA sweeps are tuned sweeps triggered on Tune Complete.  Internal sweep must be disabled during this time.
                    // Store Tuned or Sweep state before allowing PAA.
                    bool status = true;

                    // The finally block sets the same flag back to 1 under the same condition.
                    if (intSweepOnDuringAlignment == false)
                        ml_IntSwpEnable.Set(0, false);

                    trigger1Config.copyFrom(m_TriggerOutManager.CurrentTrigger1OutConfig);
                    trigger2Config.copyFrom(m_TriggerOutManager.CurrentTrigger2OutConfig);

                    trigger1originalTriggerOutSetting = trigger1Config.TriggerOutSetting;
                    trigger2originalTriggerOutSetting = trigger2Config.TriggerOutSetting;

                    // Both trigger outputs fire on tune complete while the run is in progress.
                    trigger1Config.TriggerOutSetting = TriggerOutType.TuneComplete;
                    trigger2Config.TriggerOutSetting = TriggerOutType.TuneComplete;

                    m_TriggerOutManager.SetupTrigger1Out(trigger1Config);
                    m_TriggerOutManager.SetupTrigger2Out(trigger2Config);

                    // The caller's RBW settling time; DoMeasurement overwrites the shared value on
                    // every attempt and the finally block writes this one back.
                    RBWSettlingTime = HadsHardwareSettling.Instance.RBWSettlingTimeSec;

                    // Must come before EnablePAAAlingment and CurrentGroupSetting, which change
                    // the same routes, attenuators, switch, synthesizer and source that
                    // RecallCurrentState writes back.
                    saveCurrentState();

                    SacqBucketConfig sacqConfig = new SacqBucketConfig();

                    // Fixed measurement config: twenty points, mean detection, Gaussian IF filter
                    // at the reference RBW, software trigger, and both correction flags off.
                    sacqConfig.AcquisitionPoints = sm_AcqCount;
                    sacqConfig.BucketLengthCount = 2;
                    sacqConfig.PostSweepCapture = 0;                    
                    sacqConfig.CompLagDelay = 0;
                    sacqConfig.DetectionMode = PelraRel.Physics.DetectorMode.DetectionMean;
                    sacqConfig.DiscardBuckets = 1;
                    sacqConfig.IfBw = m_DefaultSetting.RBWReferenceInHz;
                    sacqConfig.IfBwType = IfBwTypeSELECT.ifbwGAUSSIAN;
                    sacqConfig.IfWideMax = false;
                    sacqConfig.Interpolating = false;
                    sacqConfig.SegSweeptime = 1.5e-06;
                    sacqConfig.SweepLength = 97;
                    sacqConfig.VideoBandwidths[0] = m_DefaultSetting.RBWReferenceInHz;
                    sacqConfig.VideoBandwidths[1] = 0.0;
                    sacqConfig.VideoBandwidths[2] = 0.0;
                    sacqConfig.VideoDecimation = 1;
                    sacqConfig.VideoDecimationMode = PelraRel.Physics.AutoManual.Manual;
                    sacqConfig.UseCorrections = false;
                    sacqConfig.UsePAACorrections = false;

                    sacqConfig.TriggerDelaySec = 0.0;
                    sacqConfig.TriggerConfig.TriggerType = TriggerSource.Software;
                    sacqConfig.TriggerConfig.UseSettled = false;
                    sacqConfig.TriggerConfig.AutoTrigger = 0.0;

                    // Analog-out settings are copied from the caller's config so the run does not
                    // change them.
                    sacqConfig.AnalogOutType = originalSacqConfig.AnalogOutType;
                    sacqConfig.AnalogOutZeroSpanState = originalSacqConfig.AnalogOutZeroSpanState;
                    sacqConfig.FeGain = m_GainCompensator.CurrentDitherLevelFractionInDB;
                    // Lead delay is derived from the IF and video bandwidths and the bucket length
                    // set just above, so it must follow those assignments.
                    sacqConfig.CompLeadDelay =
                        GetCompLeadDelay(sacqConfig.IfBw, sacqConfig.VideoBandwidth, sacqConfig.BucketLengthCount);

                    // Uses the larger of the two settling times; e.g. 0.5 ms from the caller and 2
                    // ms reference gives 2 ms.
                    double referenceIFBWSettlingInSecs = Math.Max(RBWSettlingTime, ToronadoDigitalIf.ReferenceIFBWSettlingInSecs);

                    SacqBucketResult sacqResult = new SacqBucketResult();
                    // Result buffer sized to the acquisition count; DoCalculateResult reads from
                    // its Data.Buffer starting at Data.Offset.
                    sacqResult.Signal = new BucketSignal(sacqConfig.AcquisitionPoints, m_SegmentedMemoryPool);
                    //Configure Early
                    status &= generator.EarlyConfigure(sacqConfig, sacqResult);
                    // The flag is set before switching the path on, so if EnablePAAAlingment
                    // throws partway the finally block still switches it off.
                    paaEnabled = true;
                    EnablePAAAlingment();
                    for (int s = 0; s < PAAAlignmentPonit.Length; s++)
                    {
                        int counter = 1;
                        bool compensator = true;
                        double deltaGap = 0.0;
                        // Start and stop center are both the point frequency, giving a zero-width
                        // tuning, with the band locked to the point's band before the capability
                        // is computed with NCP preamp mode.
                        m_Synth.UserStartCenterFreq = PAAAlignmentPonit[s].Frequency;
                        m_Synth.UserStopCenterFreq = PAAAlignmentPonit[s].Frequency;
                        m_Synth.BandLock = (int)PAAAlignmentPonit[s].FrequencyBand;

                        IList<CapabilityItem> capability = m_Synth.CalculateCapability(PelraRel.Physics.LOMode.LockNone, new PreampSetting(PelraRel.Physics.PreAmpMode.NCP));

                        // buildSegments returns one segment for every calibration entry, each
                        // tuned to that entry's frequency.
                        IList<SweepSegmentInfo> segs = buildSegments(capability, m_PAACalDataList, m_GainCompensator.CurrentFlatnessLossInDB);

                        // Points whose calibrated amplitude equals 999.0 are not measured.
                        if (PAAAlignmentPonit[s].AmplitudeCalibrated != 999.0)
                        {
                            // Each attempt applies settings, waits SleepTimeInMilliSecond times
                            // counter, measures and checks the gap. With a 10 ms setting the waits
                            // are 10, 20, 30 ms and so on; after the tenth rejected attempt
                            // counter reaches 11 and the loop breaks, keeping the last measured
                            // amplitude.
                            do
                            {
                                CurrentGroupSetting(PAAAlignmentPonit[s], segs[s]);
                                System.Threading.Thread.Sleep((int)m_DefaultSetting.SleepTimeInMilliSecond * counter);
                                status = DoMeasurement(status, generator, abortHandler, referenceIFBWSettlingInSecs);
                                PAAAlignmentPonit[s].AmplitudeMeasured = DoCalculateResult(sm_AcqCount, generator, sacqResult.Signal.Data.Buffer,
                                    sacqResult.Signal.Data.Offset);
                                // The gap is taken relative to point 0: actualGap = (Cal_s -
                                // Meas_s) - (Cal_0 - Meas_0). Example: point 0 with cal -10 and
                                // measured -12 gives 2; point s with cal -20 and measured -25
                                // gives 5 - 2 = 3, which is accepted. For point 0 itself the gap
                                // is 0, so it passes on the first attempt.
                                deltaGap = PAAAlignmentPonit[0].AmplitudeCalibrated - PAAAlignmentPonit[0].AmplitudeMeasured;
                                double actualGap = PAAAlignmentPonit[s].AmplitudeCalibrated - PAAAlignmentPonit[s].AmplitudeMeasured - deltaGap;

                                if (Math.Abs(actualGap) < 20)
                                {
                                    compensator = true;
                                }
                                else
                                {
                                    compensator = false;
                                    counter++;
                                    // If 10 does not work, put up 999.0 for unsuccessful alignment;
                                    if (counter > 10)
                                        break;
                                }
                            }
                            while (compensator == false);
                        }
                    }
                    // Switched off here and the flag cleared, so the finally block does not switch
                    // it off a second time.
                    DisablePAAAlignment();
                    paaEnabled = false;
                    // The stored Delta is the flatness loss, not a measured gap; these lines run
                    // before the status check, so a run that ends with a false status still
                    // updates and stamps the entry before throwing.
                    bandWidthInfo.Delta = flatnessLoss;
                    m_SavedKeys[hashtableKey] = bandWidthInfo;
                    bandWidthInfo.StampTime();

                    if (!status)
                        throw (new Exception());

                    // Write calibration data back to alignment file
                    SetAlignmentDataToFile("PAAAlignmentData", PAAAlignmentPonit);

                    PAAAlignmentFinished = true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    //Recall Early config
                    HadsHardwareSettling.Instance.RBWSettlingTimeSec = RBWSettlingTime;
                    if (paaEnabled)
                        DisablePAAAlignment();
                    RecallCurrentState();

                    // Restore current sweeo
                    originalSacqConfig.IsFirstAcquisition = true;
                    originalSacqConfig.TriggerDelaySec = originalSacqConfig.UserTriggerDelay;
                    generator.EarlyConfigure(originalSacqConfig, originalSacqResult);
                    generator.LateConfigure(abortHandler);

                    if (intSweepOnDuringAlignment == false)
                        ml_IntSwpEnable.Set(1, false);
                    trigger1Config.TriggerOutSetting = trigger1originalTriggerOutSetting;
                    trigger2Config.TriggerOutSetting = trigger2originalTriggerOutSetting;
                    m_TriggerOutManager.SetupTrigger1Out(trigger1Config);
                    m_TriggerOutManager.SetupTrigger2Out(trigger2Config);
                    if (m_ToronadoAnalogDemodControl != null && m_ToronadoAnalogDemodControl.GetDemodStatus())
                        m_ToronadoAnalogDemodControl.ADemodSync = true;
                }
                // Runs after the finally block and only when the try completed without an
                // exception.
                WriteAlignmentDataToAlignFile(m_alignHistoryFilename, PAAAlignmentPonit, startTime);
            }
            // After a run this is the flatness loss just stored; otherwise it is the cached
            // entry's value.
            return bandWidthInfo.Delta;
        }

        /// <summary>
        /// Save current gain settings
        /// </summary>        
        public virtual void saveCurrentState()
        {
            // Captures seven front-end settings plus the synthesizer and calibration-source state;
            // RecallCurrentState writes them back in the same order.
            currentMixFreqBand = m_UWFrontEnd.MixFreqBandRoute;
            currentPreampRoute = m_UWFrontEnd.PreampRoute;
            currentRfinput = m_RFCalInputSwitch.SwitchPosition;
            currentSegIndex = m_LOFilterOnFrontEnd.CurrentSegIndex;
            currentMachAtt = m_SAFecSignalRoute.MechAttenValueInDB;
            currentAifVarAtt = m_AifVarAttenuator.CurrentValueInDB;
            currentCouplingRoute = m_SAFecSignalRoute.CouplingRoute;

            m_Synth.SaveSynthesizerState();
            m_CALSource.SaveCurrentState();
        }

        /// <summary>
        /// Restore current gain settings
        /// </summary>
        public virtual void RecallCurrentState()
        {
            m_UWFrontEnd.MixFreqBandRoute = currentMixFreqBand;
            m_UWFrontEnd.PreampRoute = currentPreampRoute;
            m_RFCalInputSwitch.SwitchPosition = currentRfinput;            
            // The LO filter is restored by re-routing to the saved segment index, not by assigning
            // a property.
            m_LOFilterOnFrontEnd.RouteLOFilter(currentSegIndex);
            m_SAFecSignalRoute.MechAttenValueInDB = currentMachAtt;
            m_AifVarAttenuator.CurrentValueInDB = currentAifVarAtt;                       
            m_SAFecSignalRoute.CouplingRoute = currentCouplingRoute;
            m_Synth.RecallSynthesizerState();   
            m_CALSource.RecallCurrentState();
            // Add the Second LO set up for 07 and 13 options
            if (m_SecondLO != null)
                m_SecondLO.SetupSecondLOFreq(m_Synth.m_SegmentsInfo[0].VariableSecondLOFreq);
            
            // Pause of 0.002 passed to SystemTimer.Tarry after all restores, matching the pause in
            // EnablePAAAlingment.
            SystemTimer.Tarry(0.002);
        }

        /// <summary>
        /// One acquisition: late configure, settling time, trigger setup, arm and verify,
        /// retrieval, hardware release and post-processing. Each result is combined with &amp;=,
        /// which does not short-circuit, so every later step still runs after an earlier one
        /// returns false.
        /// </summary>
        private bool DoMeasurement(bool status, SacqGenerator generator, PelraRel.Physics.AbortHandler abortHandler,
            double settlingTime)
        {
            status &= generator.LateConfigure(abortHandler);
            // The settling time is set after LateConfigure and before the trigger steps on every
            // attempt.
            HadsHardwareSettling.Instance.RBWSettlingTimeSec = settlingTime;
            status &= generator.SetupTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
            status &= generator.ArmTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
            status &= generator.VerifyTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
            status &= generator.AutoRetrieval(abortHandler);
            status &= generator.DoneWithHw();
            status &= generator.FinalPostProcess();

            return status;
        }

        private void EnablePAAAlingment()
        {
            // Routes LO filter 0, sets the AIF attenuator to the compensator's reference and locks
            // it, clears both synthesizer band locks to -1 and turns the TG off, then switches the
            // calibration latch, source RF and input switch onto the signal path with electrical
            // attenuation bypassed.
            m_LOFilterOnFrontEnd.RouteLOFilter(0);
            m_AifVarAttenuator.CurrentValueInDB = m_GainCompensator.ReferenceAifAttenValueInDB;
            m_AifVarAttenuator.Locked = true;
            m_Synth.BandLock = -1;
            m_Synth.LOBandLock = -1;
            m_Synth.TGState = false;
            m_CalSignal.Cal50OutputLatch.Set(1, false);
            m_CALSource.CALSourceRFOn = true;
            m_RFCalInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
            m_UWFrontEnd.ElecAttenRoute = FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass;
            SystemTimer.Tarry(0.002);
        }

        private void DisablePAAAlignment()
        {
            // Undoes only the lock, source RF and latch; routes, switch and attenuators are
            // restored by RecallCurrentState.
            m_AifVarAttenuator.Locked = false;
            m_CALSource.CALSourceRFOn = false;
            m_CalSignal.Cal50OutputLatch.Set(0, false);
        }

        private void CurrentGroupSetting(PAAAlignmentPointInformation alignPoint, SweepSegmentInfo segmentInfo)
        {
            // Programs the calibration source with the point's DAC value and frequency before any
            // routing changes.
            m_CALSource.DACValue = alignPoint.DACValue;
            m_CALSource.OutputFrequency = alignPoint.Frequency;

            if (m_SecondLO != null)
            {
                // When a second LO is present, it is set to 8e9 for UWBand1 points and 4e9 for
                // every other band.
                if( alignPoint.FrequencyBand == MixFreqBandRouteSelectEnum.UWBand1 )
                    m_SecondLO.SetupSecondLOFreq(8e9);
                else
                    m_SecondLO.SetupSecondLOFreq(4e9);
            }

            m_UWFrontEnd.PreampRoute = alignPoint.PreampRoute;
            m_UWFrontEnd.MixFreqBandRoute = alignPoint.FrequencyBand;            

            m_SAFecSignalRoute.MechAttenValueInDB = alignPoint.MechAttenuator;
            m_SAFecSignalRoute.ElecAttenValueInDB = alignPoint.ElecAttenuator; // (IntSweepOnDuringAlignment mode)
            // Coupling is forced to AC for every point; the caller's coupling is put back by
            // RecallCurrentState.
            m_SAFecSignalRoute.CouplingRoute = FESignalRoute.CouplingRouteSelectEnum.AC;
            // The single segment goes through preview as a list, then gets its preamp mode on the
            // array copy before post-preview and init, so the mode is set after the preview step.
            List<SweepSegmentInfo> segs = new List<SweepSegmentInfo>();
            segs.Add(segmentInfo);
            m_Synth.PreviewFullSweep(segs);
            SweepSegmentInfo[] aSegs = segs.ToArray();

            // The Preamp route enables the preamp mode; any other route uses NCP.
            if (alignPoint.PreampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp)
            {
                aSegs[0].PreAmpModeSetting = new PreampSetting(PelraRel.Physics.PreAmpMode.Enabled);
            }
            else
            {
                aSegs[0].PreAmpModeSetting = new PreampSetting(PelraRel.Physics.PreAmpMode.NCP);
            }

            m_Synth.PostPreviewFullSweep(aSegs);
            m_Synth.InitializeFullSweep(aSegs);
            m_SAFecSignalRoute.SetupSweep(aSegs[0]);
            // The compensator is put in analog, single-IF mode before its sweep setup, and
            // InitNewSweep runs last.
            m_GainCompensator.IFType = PelraRel.Physics.IFTypes.Analog;
            m_GainCompensator.DualIFSetting = AIFSignalRouteConfig.DualIFConfiguration.Single;
            m_GainCompensator.SetupSweep(aSegs[0]);
            m_Synth.InitNewSweep(aSegs[0]);            
        }

        private PAADefaultSetting GetPAADefaultSettings(string calFileName)
        {
            // Values are read by position 0 to 3; the cast yields null for a file of another type.
            BasicCalFile BasicCalFilePPoint = AlignDataFactory.Instance.GetCalFile(calFileName) as BasicCalFile;

            PAADefaultSetting DefaultSetting = new PAADefaultSetting();
            DefaultSetting.TemperatureDelta = BasicCalFilePPoint[0];
            DefaultSetting.TimeDeltaInSecond = BasicCalFilePPoint[1];
            DefaultSetting.RBWReferenceInHz = BasicCalFilePPoint[2];
            DefaultSetting.SleepTimeInMilliSecond = BasicCalFilePPoint[3];

            return DefaultSetting;
        }

        private void SetAlignmentDataToFile(string calFileName, PAAAlignmentPointInformation[] alignData)
        {
            int index = 0;
            double deltaGap = 0.0;
            double actualGap = 0.0;

            BasicCalFile BasicCalFilePPoint = AlignDataFactory.Instance.GetCalFile(calFileName) as BasicCalFile;

            // The reference gap comes from the point at exactly 50e6 Hz; points earlier in the
            // array use 0. Points with calibrated amplitude 999.0 are not written.
            for (int i = 0; i < alignData.Length; i++)
            {
                if (alignData[i].Frequency == 50e6)
                {
                    deltaGap = alignData[i].AmplitudeCalibrated - alignData[i].AmplitudeMeasured;
                }

                // Cal-file slot is the point's column index plus 40 per array position; e.g. a
                // bypass 10 dB run has Index 9, so array position 2 writes slot 9 + 80 = 89.
                index = alignData[i].Index + i * 40;
                if (alignData[i].AmplitudeCalibrated != 999.0)
                {
                    actualGap = alignData[i].AmplitudeCalibrated - alignData[i].AmplitudeMeasured - deltaGap;
                    BasicCalFilePPoint.SetValue(index, actualGap, true);
                }
            }

        }

        private void WriteAlignmentDataToAlignFile(string alignHistoryFilename, 
            PAAAlignmentPointInformation[] alignData, System.DateTime startTime)
        {
            double deltaGap = 0.0;
            double actualGap = 0.0;
            System.IO.StreamWriter writer = null;

            // The file is created when absent and appended to otherwise.
            if (alignHistoryFilename != null && !String.Equals(alignHistoryFilename, ""))
            {
                bool IsNewFile = false;
                if (!System.IO.File.Exists(alignHistoryFilename))
                    IsNewFile = true;

                if (IsNewFile)
                {
                    writer = System.IO.File.CreateText(alignHistoryFilename);
                }
                else
                {
                    writer = System.IO.File.AppendText(alignHistoryFilename);
                }
            }

            // Each run writes a start-time line, a header row, one row per point (frequency,
            // calibrated, measured, gap), then a stop-time line and a blank line, flushing after
            // each write.
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            buffer.Append("Start Time -> ");
            buffer.Append(startTime.ToString());
            buffer.Append(System.Environment.NewLine);
            buffer.Append("Frequency");
            buffer.Append(",\t\t");
            buffer.Append("AmplitudeCalibrated");
            buffer.Append(",\t");
            buffer.Append("AmplitudeMeasured");
            buffer.Append(",\t\t");
            buffer.Append("alignmentData");
            buffer.Append(System.Environment.NewLine);
            writer.Write(buffer.ToString());
            writer.Flush();

            for (int i = 0; i < alignData.Length; i++)
            {
                // Uses the same 50e6 Hz reference as SetAlignmentDataToFile, so the logged gaps
                // match the values written to the cal file for the points that were written.
                if (alignData[i].Frequency == 50e6)
                {
                    deltaGap = alignData[i].AmplitudeCalibrated - alignData[i].AmplitudeMeasured;
                }

                if (alignData[i].AmplitudeCalibrated != 999.0)
                {
                    actualGap = alignData[i].AmplitudeCalibrated - alignData[i].AmplitudeMeasured - deltaGap;
                    
                }
                System.Text.StringBuilder buffer2 = new System.Text.StringBuilder();
                buffer2.Append(alignData[i].Frequency);
                buffer2.Append(",\t\t");
                buffer2.Append(alignData[i].AmplitudeCalibrated);
                buffer2.Append(",\t\t");
                buffer2.Append(alignData[i].AmplitudeMeasured);
                buffer2.Append(",\t\t");
                buffer2.Append(actualGap);
                buffer2.Append(System.Environment.NewLine);
                writer.Write(buffer2.ToString());
                writer.Flush();
            }

            System.Text.StringBuilder buffer1 = new System.Text.StringBuilder();
            buffer1.Append("Stop Time -> ");
            buffer1.Append(System.DateTime.Now.ToString());
            buffer1.Append(System.Environment.NewLine);
            buffer1.Append(System.Environment.NewLine);
            writer.Write(buffer1.ToString());
            writer.Flush();

            writer.Close();
        }

        private ArrayList GetCalDataFromFile(string calFileName)
        {
            // Parsing the named cal file is delegated to the calibration source, which returns the
            // list of calibration entries.
            BasicCalFile BasicCalFilePPoint = AlignDataFactory.Instance.GetCalFile(calFileName) as BasicCalFile;

            return m_CALSource.GetCalDataFromFile(2012, BasicCalFilePPoint);
        }

        private ArrayList GetAlignmentPoints(ArrayList calData, FESignalRoute.PreampRouteSelectEnum PreampRoute,
                                             double mechAttenuator, double elecAttenuator)
        {
            ArrayList alignData = new ArrayList();

            PathModelOptions options = PathModelOptions.Instance;
            // The column index depends only on route and total attenuation, so every point in this
            // list uses the same column.
            int index = GetIndex(PreampRoute, mechAttenuator + elecAttenuator);

            PAACalibrationDataInformation[] calDatas =
                (PAACalibrationDataInformation[])calData.ToArray(typeof(PAACalibrationDataInformation));

            for (int i = 0; i < calDatas.Length; i++)
            {
                // An entry is kept when any enabled option string admits it with a frequency
                // ceiling and a band ceiling; e.g. option "507" keeps entries up to 7.58e9 Hz in
                // bands ordered below UWBand1. The band comparison follows the enum's declared
                // order.
                if ((options.IsOption("503") && (calDatas[i].Frequency <= 3.08e9) &&
                     (calDatas[i].FrequencyBand < MixFreqBandRouteSelectEnum.UWBand1)) ||
                    (options.IsOption("507") && (calDatas[i].Frequency <= 7.58e9) &&
                     (calDatas[i].FrequencyBand < MixFreqBandRouteSelectEnum.UWBand1)) ||
                    (options.IsOption("513") && (calDatas[i].Frequency <= 1.38e10) &&
                     (calDatas[i].FrequencyBand < MixFreqBandRouteSelectEnum.UWBand5)) ||
                    (options.IsOption("526") && (calDatas[i].Frequency <= 2.655e10) &&
                     (calDatas[i].FrequencyBand < MixFreqBandRouteSelectEnum.UWBand10)))
                {
                    PAAAlignmentPointInformation paaAlignmentPointInformation = new PAAAlignmentPointInformation();
                    paaAlignmentPointInformation.MechAttenuator = mechAttenuator;
                    paaAlignmentPointInformation.ElecAttenuator = elecAttenuator;
                    paaAlignmentPointInformation.PreampRoute = PreampRoute;
                    paaAlignmentPointInformation.Frequency = calDatas[i].Frequency;
                    paaAlignmentPointInformation.FrequencyBand = calDatas[i].FrequencyBand;
                    paaAlignmentPointInformation.DACValue = calDatas[i].DACValue;
                    paaAlignmentPointInformation.Index = index;

                    // Index 3 selects the preamp-on column; 4 to 39 select preamp-off columns at 2
                    // * (index - 4) dB, e.g. index 14 gives PreampOff_20dB. Any other index leaves
                    // AmplitudeCalibrated at its default value.
                    switch (index)
                    {
                        case 3:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOn_30dB;
                            break;
                        case 4:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_0dB;
                            break;
                        case 5:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_2dB;
                            break;
                        case 6:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_4dB;
                            break;
                        case 7:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_6dB;
                            break;
                        case 8:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_8dB;
                            break;
                        case 9:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_10dB;
                            break;
                        case 10:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_12dB;
                            break;
                        case 11:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_14dB;
                            break;
                        case 12:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_16dB;
                            break;
                        case 13:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_18dB;
                            break;
                        case 14:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_20dB;
                            break;
                        case 15:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_22dB;
                            break;
                        case 16:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_24dB;
                            break;
                        case 17:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_26dB;
                            break;
                        case 18:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_28dB;
                            break;
                        case 19:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_30dB;
                            break;
                        case 20:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_32dB;
                            break;
                        case 21:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_34dB;
                            break;
                        case 22:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_36dB;
                            break;
                        case 23:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_38dB;
                            break;
                        case 24:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_40dB;
                            break;
                        case 25:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_42dB;
                            break;
                        case 26:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_44dB;
                            break;
                        case 27:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_46dB;
                            break;
                        case 28:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_48dB;
                            break;
                        case 29:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_50dB;
                            break;
                        case 30:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_52dB;
                            break;
                        case 31:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_54dB;
                            break;
                        case 32:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_56dB;
                            break;
                        case 33:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_58dB;
                            break;
                        case 34:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_60dB;
                            break;
                        case 35:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_62dB;
                            break;
                        case 36:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_64dB;
                            break;
                        case 37:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_66dB;
                            break;
                        case 38:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_68dB;
                            break;
                        case 39:
                            paaAlignmentPointInformation.AmplitudeCalibrated = calDatas[i].PreampOff_70dB;
                            break;
                    }
                    alignData.Add(paaAlignmentPointInformation);
                }
            }

            return alignData;
        }

        private int GetTemperatureFactor(double CurrentTemperature, double SystemTemperature, double TemperatureDelta)
        {
            // Truncating division, e.g. (23 - 25) / 1.5 = -1.33 becomes -1.
            return (int)((CurrentTemperature - SystemTemperature) / TemperatureDelta);
        }

        private int GetIndex(FESignalRoute.PreampRouteSelectEnum PreampRoute, double AttenuatorValue)
        {
            // Any route other than PreampBypass gives 3. For bypass, half the attenuation
            // truncated is added to 4: 10 dB gives 9, and 5 dB gives 4 + 2 = 6.
            int index = 3;
            if (PreampRoute == FESignalRoute.PreampRouteSelectEnum.PreampBypass)
            {
                index = 4 + (int)(AttenuatorValue / 2);
            }

            return index;
        }

        private int GetCompLeadDelay(double IfBw, double VideoBandwidth, uint BucketLengthCount)
        {
            int compLeadDelay, compLeadDelayExchangeForBucket;
            // Delay time is 1.2806 / IfBw plus 1 / (pi * VBW), converted to sample ticks. Example
            // with a 1e6 Hz IF and video bandwidth: 1.2806e-6 + 0.318e-6 = 1.599e-6 s; at an
            // illustrative 100e6 clock that is 159 ticks.
            double compLeadDelayTime = 1.2806 / IfBw + 1.0 / (Math.PI * VideoBandwidth);
            compLeadDelay = (int)(compLeadDelayTime * ToronadoDigitalIf.SampleClockRate);// must be int
            if (compLeadDelay < 0)
                compLeadDelay = 0;
            if (compLeadDelay > Int32.MaxValue)
                compLeadDelay = Int32.MaxValue;

            // Adjust for early gate because early gate does not function well if the lead delay is one
            // tick less then one bucket
            compLeadDelayExchangeForBucket = compLeadDelay - 2 * (int)BucketLengthCount;
            if (compLeadDelayExchangeForBucket < 3)
                compLeadDelayExchangeForBucket = 3;

            return compLeadDelayExchangeForBucket;

        }

        private double DoCalculateResult(int account, SacqGenerator generator, Array buffer, int offset)
        {
            double amplitude_sum = 0;
            double[] data = (double[])buffer;
            int dataCount = offset;
            // Bucket generator: plain arithmetic mean of `account` consecutive values starting at
            // offset.
            if (generator is SacqToronadoBucketGenerator)
            {
                for (int i = 0; i < account; i++)
                {
                    amplitude_sum += data[dataCount + i];
                }
            }
            // IQ generator: values are read as real and imaginary pairs, each turned into 10 *
            // log10(re^2 + im^2) + 10, with -174 used for a zero magnitude. Example: re 0.1 and im
            // 0 give 0.01, so -20 + 10 = -10. The average is taken over the dB values, not linear
            // power.
            if (generator is SacqToronadoIQGenerator)
            {
                double[] item = new double[account];

                for (int i = 0; i < account; i++)
                {
                    double real = data[dataCount + i * 2];
                    double imaginary = data[dataCount + i * 2 + 1];
                    double magnitude = real * real + imaginary * imaginary;
                    if (magnitude != 0.0)
                    {
                        item[i] = 10.0 * Math.Log10(magnitude) + 10.0;
                        amplitude_sum += item[i];
                    }
                    else
                    {
                        item[i] = -174.0;
                        amplitude_sum += -174.0;
                    }
                }
            }
            //average the amplitude
            amplitude_sum = amplitude_sum / account;
            return amplitude_sum;
        }

        private IList<SweepSegmentInfo> buildSegments(IList<CapabilityItem> capability, ArrayList calData, double currentFlatnessLossInDB)
        {
            List<SweepSegmentInfo> segments = new List<SweepSegmentInfo>();

            PAACalibrationDataInformation[] calDatas =
                (PAACalibrationDataInformation[])calData.ToArray(typeof(PAACalibrationDataInformation));

            // One zero-width segment per calibration entry, with segment count equal to the
            // capability count, a band break index from GetBandBreakIndex, fixed AutoFEGain of -10
            // and ResBw of 1000, and the compensator's current flatness loss as minimum.
            for (int index = 0; index < calDatas.Length; index++)
            {
                SweepSegmentInfo info = new SweepSegmentInfo();
                info.StartFreq = calDatas[index].Frequency;
                info.StopFreq = calDatas[index].Frequency;
                info.RequestedStartFreq = calDatas[index].Frequency;
                info.RequestedStopFreq = calDatas[index].Frequency;
                info.FirstBucketOdd = true;
                info.IQPairs = true;
                info.SegmentCount = capability.Count;
                info.MixFreqBandRoute = calDatas[index].FrequencyBand;
                info.BandBreakIndex = GetBandBreakIndex(calDatas[index].Frequency, capability, info.MixFreqBandRoute);
                info.AutoFEGain = -10.0;
                info.ResBw = 1000.0;
                info.MinFlatnessLoss = currentFlatnessLossInDB;
                segments.Add(info);
            }

            return segments;
        }

        private int GetBandBreakIndex(double frequency, IList<CapabilityItem> capability, MixFreqBandRouteSelectEnum frequencyBand)
        {
            int index = 0;

            int lastIndexOfCurrentBand = 0;
            int lastIndexOfPreviousBand = 0;
            MixFreqBandRouteSelectEnum mixBand = MixFreqBandRouteSelectEnum.InvalidBand;

            // First loop: the first capability index whose LO band, mapped through the harmonic
            // band, routes to the requested mix band. Second loop: the index i with capability[i]
            // < frequency <= capability[i + 1]. The larger wins; e.g. band found at 2 and interval
            // at 4 gives 4.
            for (int i = 0; i < capability.Count - 1; i++)
            {
                mixBand = m_SAFecSignalRoute.GetMixFreqBandRoute(m_Synth.MapLOBandToHarmonicBand(i));
                if (mixBand == frequencyBand)
                {
                    lastIndexOfCurrentBand = i;
                    break;
                }
            }

            for (int i = 0; i < capability.Count - 1; i++)
            {
                double lowerFreq = (double)capability[i].Frequency;
                double higherFreq = (double)capability[i + 1].Frequency;
                if (frequency > lowerFreq && frequency <= higherFreq)
                {
                    lastIndexOfPreviousBand = i;
                    break;
                }
            }

            // Either search that finds nothing leaves its value at 0, so with fewer than two
            // capability items, or a frequency at or below the first item, the result can be 0.
            index = Math.Max(lastIndexOfCurrentBand, lastIndexOfPreviousBand);

            return index;
        }
    }
}
