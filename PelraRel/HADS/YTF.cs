/*
 * Drives a preselector through hardware latches: each register-style property keeps a cached copy
 * of the last value, writes only when the value changes or m_sync forces it, and reads the latch
 * back when ReadLatchValue is true. A sweep is set up in a fixed order. PreviewFullSweep attaches
 * one PreselectorSegment to every LO segment. InitializeFullSweep turns the segment frequencies,
 * rates and delays into register counts. SetupSweep or ProgramPreselector then writes those counts
 * and picks either a parked fixed tune or a hardware sweep. Bind subscribes to alignment cal-file
 * change events whose handlers fill the settling, temperature-error, presweep, delay and
 * band-start tables these calculations read.
 */
namespace HADS
{
    using PelraRel.Physics.Timing;
    using PelraRel.Physics.Logging;
    using PelraRel.SAPhysics.AlignData.CalFiles;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.Physics;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// Abstract base holding the latch handles, the register caches and the sweep-programming
    /// logic. Derived classes supply FindDelayCompLatchIndex, SetDelayCompLatch,
    /// UpdateTwoPointCoilTemp and YtfTempDeltaSinceAlign. They may also override the empty hooks
    /// setupBfc and AdjustPreselectorSlope and the settling-curve methods, which return null or
    /// zero here.
    /// </summary>
    public abstract class Ytf : Preselector
    {
        #region Members

        public const int DEFAULT_THERMOMETER_INDEX = 1;

        // YTF digital interface Latches
        public Latch YtfFilterSelectLatch;
        /// <summary>
        /// Each Latch field is the handle for one hardware register. Bind calls Bind on most of
        /// them without a null check, so they must be assigned before Bind runs. The property
        /// setters write through a latch only once it reports Bound; otherwise they leave both the
        /// hardware and the cache unchanged.
        /// </summary>
        public Latch YtfDriveEnableLatch;
        public Latch YtfSweepEnableLatch;
        public Latch YtfDehysteresisEnableLatch;
        public Latch YtfPostDehysteresisSettlingEnableLatch;
        public Latch YtfTemperatureCompensationEnableLatch;
        public Latch YtfDelayCompensationEnableLatch;
        public Latch YtfHysteresisCompensationEnableLatch;
        public Latch YtfResetSweepStrobeLatch;
        public Latch YtfStartFreqLatch;
        public Latch YtfStopFreqLatch;
        public Latch YtfStepFreqLatch;
        public Latch YtfSweepRateLatch;
        public Latch YtfDelayLatch;
        public Latch YtfDehysteresisPulsePeriodLatch;
        public Latch YtfFrequencyLatch;
        public Latch YtfTuningSlopeLatch;
        public Latch YtfTuningOffsetLatch;
        public Latch YtfCurrentTemperatureLatch;
        
        /// <summary>
        /// Address, write-data and read-data latches together form an indexed table port.
        /// SetArrTuningOffsetLookupTableData sets the address latch first and then the data latch,
        /// so each data write lands at the address just selected.
        /// </summary>
        public Latch YtfTableOffsetAddressLatch;
        public Latch YtfTableOffsetWriteDataLatch;
        public Latch YtfTableOffsetReadDataLatch;

        /// <summary>
        /// Indexed port for the post-dehysteresis settling table, written by
        /// SetArrPostDehysteresisSettlingTimeData in the same address-then-data order.
        /// </summary>
        public Latch YtfPostDehysteresisSettlingAddressLatch;
        public Latch YtfPostDehysteresisSettlingWriteDataLatch;
        public Latch YtfPostDehysteresisSettlingReadDataLatch;

        /// <summary>
        /// Indexed port for the temperature compensation table, written by
        /// SetArrTuningTemperatureErrorsData with signed 8-bit clamped values.
        /// </summary>
        public Latch YtfTemperatureCompensationAddressLatch;
        public Latch YtfTemperatureCompensationWriteDataLatch;
        public Latch YtfTemperatureCompensationReadDataLatch;
        
        /// <summary>
        /// Indexed port for the delay compensation RAM. LoadDelayCompRam writes all
        /// DELAY_COMP_RAM_SIZE addresses through it, and ProgramPreselector sets the enable latch
        /// to 1 before loading or to 0 when the RAM is not used.
        /// </summary>
        public Latch YtfDelayCompensationAddressLatch;
        public Latch YtfDelayCompensationWriteDataLatch;
        public Latch YtfDelayCompensationReadDataLatch;
        public Latch YtfDelayCompensationRamEnable;

        /// <summary>
        /// Backs ScanUpSettleTimeReg, which holds counts of 1.6e-3 ms produced by
        /// ComputeScanUpSettlingTime.
        /// </summary>
        public Latch YtfScanUpSettleTimeLatch;

        public Latch YtfScanUpSweepRateNormalLatch;
        public Latch YtfScanUpSweepRateAccuracyLatch;
        public Latch YtfScanUpSweepRateAlignmentLatch;

        /// <summary>
        /// Bind binds this latch and the alignment one only when they are non-null, and
        /// ScanUpSettlingTimeAccuracyReg checks for null before writing.
        /// </summary>
        public Latch YtfScanUpSettlingTimeAccuracy;
        public Latch YtfScanUpSettlingTimeAlignment;

        /// <summary>
        /// Holds the sweep accuracy mode as 0 for normal, 1 for accuracy and 2 for alignment,
        /// mapped by PreselectorSweepAccuracyMode.
        /// </summary>
        public Latch YtfAccuracyModeLatch;

        public Latch YtfDelayCompSlowSweepRateLatch;
        public Latch YtfDelayCompSlowSweepStepLatch;
        public Latch YtfDelayCompLowFreqLatch;
        public Latch YtfDelayCompLowFreqStepLatch;
        public Latch YtfDelayCompSweepRate1Latch;
        public Latch YtfDelayCompFreq1Latch;
        public Latch YtfDelayCompFreqStep1Latch;
        public Latch YtfDelayCompSweepRate2Latch;
        public Latch YtfDelayCompFreq2Latch;
        public Latch YtfDelayCompFreqStep2Latch;
        public Latch YtfDelayCompSweepRate3Latch;
        public Latch YtfDelayCompFreq3Latch;
        public Latch YtfDelayCompFreqStep3Latch;
        public Latch YtfDelayCompSlopeRampFreqLatch;
        public Latch YtfDelayCompSlopeRampLatch;
        public Latch YtfDelayCompSlopeLatch;
        public Latch YtfDelayCompReserved1Latch;
        public Latch YtfDelayCompReserved2Latch;
        public Latch YtfDelayCompReserved3Latch;
        public Latch YtfDelayCompReserved4Latch;

        public Latch YtfBand0ParkFrequencyLatch;
        public Latch YtfRampDacLatch;
        public Latch YtfRampDacReadbackLatch;
        public Latch YtfDehysteresisPulseShapeLatch;
        public Latch YtfDehysteresisMaxFreqLatch;
        /// <summary>
        /// The slope-adjust latch backs DelayCompRamAdjustmentType with no cached copy. The
        /// rate-divider latch receives the band's DelayCompRamRateDividers entry minus one, so a
        /// divider of 1 is written as 0.
        /// </summary>
        public Latch m_YtfDelayCompensationRamSlopeAdjustLatch;
        public Latch m_YtfDelayCompensationRamRateDividerLatch;

        /// <summary>
        /// Written only through PreselectorDelayCompBandSelect, which also keeps the cached band
        /// number.
        /// </summary>
        public Latch YtfDelayCompBandSelectLatch;
        public Latch YtfDelayCompBand1StepLatch;
        public Latch YtfDelayCompBand1SlopeLatch;
        public Latch YtfDelayCompBand1RampLatch;
        public Latch YtfDelayCompBand1RampTimeLatch;
        public Latch YtfDelayCompBand2StepLatch;
        public Latch YtfDelayCompBand2SlopeLatch;
        public Latch YtfDelayCompBand2RampLatch;
        public Latch YtfDelayCompBand2RampTimeLatch;
        public Latch YtfDelayCompBand3StepLatch;
        public Latch YtfDelayCompBand3SlopeLatch;
        public Latch YtfDelayCompBand3RampLatch;
        public Latch YtfDelayCompBand3RampTimeLatch;
        public Latch YtfDelayCompBand4StepLatch;
        public Latch YtfDelayCompBand4SlopeLatch;
        public Latch YtfDelayCompBand4RampLatch;
        public Latch YtfDelayCompBand4RampTimeLatch;
        public Latch YtfDelayCompBand5StepLatch;
        public Latch YtfDelayCompBand5SlopeLatch;
        public Latch YtfDelayCompBand5RampLatch;
        public Latch YtfDelayCompBand5RampTimeLatch;
        public Latch YtfDelayCompBand6StepLatch;
        public Latch YtfDelayCompBand6SlopeLatch;
        public Latch YtfDelayCompBand6RampLatch;
        public Latch YtfDelayCompBand6RampTimeLatch;
        
        public Latch YtfDelayCompBand1StepScanLatch;
        public Latch YtfDelayCompBand1SlopeScanLatch;
        public Latch YtfDelayCompBand1RampScanLatch;
        public Latch YtfDelayCompBand1RampTimeScanLatch;
        public Latch YtfDelayCompBand2StepScanLatch;
        public Latch YtfDelayCompBand2SlopeScanLatch;
        public Latch YtfDelayCompBand2RampScanLatch;
        public Latch YtfDelayCompBand2RampTimeScanLatch;
        public Latch YtfDelayCompBand3StepScanLatch;
        public Latch YtfDelayCompBand3SlopeScanLatch;
        public Latch YtfDelayCompBand3RampScanLatch;
        public Latch YtfDelayCompBand3RampTimeScanLatch;
        public Latch YtfDelayCompBand4StepScanLatch;
        public Latch YtfDelayCompBand4SlopeScanLatch;
        public Latch YtfDelayCompBand4RampScanLatch;
        public Latch YtfDelayCompBand4RampTimeScanLatch;
        public Latch YtfDelayCompBand5StepScanLatch;
        public Latch YtfDelayCompBand5SlopeScanLatch;
        public Latch YtfDelayCompBand5RampScanLatch;
        public Latch YtfDelayCompBand5RampTimeScanLatch;
        public Latch YtfDelayCompBand6StepScanLatch;
        public Latch YtfDelayCompBand6SlopeScanLatch;
        public Latch YtfDelayCompBand6RampScanLatch;
        public Latch YtfDelayCompBand6RampTimeScanLatch;

        /// <summary>
        /// Read only by SystemTemperatureRowChanged; while it is null, temperature rows do not
        /// update the delay compensation slope.
        /// </summary>
        protected Thermometer m_YtfTherm;
        public Latch YtfDelayCompStepScanAdjust;
        
        /// <summary>
        /// Span limit in Hz, here 10 MHz. When the user span is at or below it and the LO runs dual
        /// loop, PreviewFullSweep builds parked, stepped segments instead of swept ones.
        /// </summary>
        protected const double sm_steppedYtfSpanLimit = 1e7;

        /// <summary>
        /// Null after construction and set in Bind. The characterization setters copy their values
        /// into it only when it is present.
        /// </summary>
        protected HardwareStatistics m_hardwareStatistics;
        /// <summary>
        /// Looked up in Bind by this object's Suffix. LoadDelayCompRam brackets its burst of latch
        /// writes with EnableBufferQueue and DisableBufferQueue on it.
        /// </summary>
        protected ILBControl m_BusCtrl;

        protected double m_PreselectorAdjustInHz = 0.0;
        /// <summary>
        /// Cached tuning slope. SetArrTuningTemperatureErrorsData also multiplies table values by
        /// this field when it converts them to register counts.
        /// </summary>
        protected int m_TuningSlope;
        protected short m_TuningOffset;
        protected double m_dateTimeOfCharacterization;
        protected double m_tempOfCharacterization;

        protected int m_YtfBfcSettlingAccuracyMode;
        protected int m_YtfBfcSettlingNormalMode;
        protected int m_YtfBfcSettlingAlignmentMode;

        /// <summary>
        /// m_dehysteresisPulseWidthInMilliSecs becomes each segment's dehysteresis period after
        /// division by 1000. m_dehysteresisPulseMinSpanInHz decides in ProgramPreselector between a
        /// fixed tune and a sweep. The three threshold fields drive the dehysteresis decision in
        /// InitializeFullSweep.
        /// </summary>
        protected double m_dehysteresisPulseWidthInMilliSecs;
        protected double m_dehysteresisPulseMinSpanInHz;
        protected double m_sweepRateInHzPerSecDehysterisisThreshold;
        protected double m_backupPresweepFrequencyInHzDehysterisisThreshold;
        protected double m_retraceFrequencyDeltaInHzDehysterisisThreshold;

        /// <summary>
        /// Constant, linear and quadratic terms of ExpectedBandwidthInHz, applied to a frequency in
        /// GHz and yielding MHz.
        /// </summary>
        protected Preselector.PreselectorRouteSelectEnum m_PreselectorRoute;
        protected double m_zeroOrderCoeff;
        protected double m_firstOrderCoeff;
        protected double m_secondOrderCoeff;
        /// <summary>
        /// Created in Bind only when a FECapabilitiesContainer is found. Init uses it to report the
        /// preselector capabilities.
        /// </summary>
        private FrontEndComponentHandler m_FrontEndComponentDelegate;
        private FECapabilitiesContainer m_FECapabilitiesContainer;

        /// <summary>
        /// Park frequency in Hz used for inactive segments and by DisableStateMachine, written
        /// through the band-0 park register.
        /// </summary>
        protected double m_ytfOffFrequency;

        /// <summary>
        /// Obtained in Bind. The frequency-based SetupSweep and Tune call its PreviewFullSweep to
        /// build LO segments, and SetupSweep(SweepSegmentInfo) asks it whether it is
        /// DualLoopCapable.
        /// </summary>
        protected Synthesizer m_Synth;
        
        /// <summary>
        /// User-level settings read by PreviewFullSweep, InitializeFullSweep and
        /// ProgramPreselector. Changing the centre also moves the old centre into
        /// m_prevFreqForFastScanInHz.
        /// </summary>
        private double m_UserCenterFrequencyInHz;
        private double m_UserSpanInHz;
        private int m_UserStartedBand;
        private bool m_ParkPreselector;
        private double m_PreselectorCurrentTemperatureInDegC;
        private Preselector.PreselectorSweepAccuracyModeEnum m_PreselectorSweepAccuracyMode;

        /// <summary>
        /// Scan-up rate given to segments whose start frequency is above 49e9 Hz. Every other
        /// segment gets m_scanUpRateNormal.
        /// </summary>
        protected double m_scanUpRateNormalClampedRate;
        protected double m_scanUpRateNormal;

        /// <summary>
        /// Cached copies of the hardware registers. Getters refresh them from the latches when
        /// ReadLatchValue is true, and setters compare against them to skip repeated writes.
        /// </summary>
        private Ytf.YtfFilterSelectEnum m_FilterSelect;
        private bool m_DriveEnable;
        private bool m_SweepEnable;
        private bool m_DehysteresisEnable;
        private bool m_PostDehysteresisSettlingEnable;
        private bool m_TemperatureCompensationEnable;
        private bool m_DelayCompensationEnable;
        private bool m_HysteresisCompensationEnable;
        private uint m_StartFreqReg;
        private uint m_StopFreqReg;
        private uint m_StepFreqReg;
        private uint m_FreqReg;
        private uint m_Band0ParkFreqReg;
        private uint m_SweepRateReg;
        private uint m_DelayReg;
        private uint m_DehysteresisPulsePeriodReg;
        private uint m_ScanUpSettleTimeReg;
        private uint m_ScanUpSettleTimeRegAccuracy;

        /// <summary>
        /// Shadow tables keyed by table index that hold the values last written through the indexed
        /// ports. Their initial capacities come from the size fields set in the constructor.
        /// </summary>
        private Dictionary<int, int> m_ArrTuningOffsetLookupTableData;
        private Dictionary<int, double> m_ArrPostDehysteresisSettlingTimeDataInMilliSecs;
        private Dictionary<int, double> m_ArrTuningTemperatureErrorsDataInMHz;


        /// <summary>
        /// Evaluates to 65535 (2^16 - 1), the ceiling LoadDelayCompRam applies to each RAM sample.
        /// </summary>
        public readonly ushort MAX_DELAY_COMP_RAM = (ushort)(Math.Pow(2, 16) - 1);
        public const double DELAY_COMP_RAM_INTERVAL = 1.024e-4;
        /// <summary>
        /// Number of delay compensation RAM addresses. LoadDelayCompRam writes exactly this many
        /// entries, however long the source array is.
        /// </summary>
        public const int DELAY_COMP_RAM_SIZE = 512;

        /// <summary>
        /// Cleared by ProgramPreselector when it parks the preselector for an inactive segment.
        /// </summary>
        protected bool m_prevIQPairsOrPresActive;

        /// <summary>
        /// Holds the centre frequency that was in force before the most recent
        /// UserCenterFrequencyInHz assignment.
        /// </summary>
        protected double m_prevFreqForFastScanInHz;
        /// <summary>
        /// Scan-up times in milliseconds, set in the constructor to 10 for high bands and 4 by
        /// default. ComputeScanUpSettlingTime and GetScanUpTimeForESCInSecs read them.
        /// </summary>
        protected double m_highBandScanUpTimeInMilliSecs;
        protected double m_defaultScanUpTimeInMilliSecs;
        protected double m_fastScanUpStepThreshold;
        protected double m_highBandFastScanUpTimeInMilliSecs;

        /// <summary>
        /// The default of 20 ms set in the constructor gives ComputeScanUpSettlingTimeAccuracy a
        /// register value of 12500.
        /// </summary>
        protected double m_slowHighBandScanUpSettlingTimeAccuracyInMilliSecs;
        protected double m_defaultHighBandScanUpSettlingTimeAccuryInMilliSecs;
        /// <summary>
        /// When true, ProgramPreselector loads the band's delay compensation RAM and
        /// InitializeFullSweep skips the step-scan adjustment.
        /// </summary>
        protected bool m_UseDelayCompRam;

        /// <summary>
        /// Table sizes of 64, 64 and 23 set in the constructor. ComputeFirstSweepTimeDelay scales
        /// its index with the post-dehysteresis size and clamps to it.
        /// </summary>
        private uint m_tuningOffsetLookupTableDataSize;
        private uint m_postDehysteresisSettlingTimeDataSize;
        private uint m_tuningTemperatureErrorsDataSize;

        /// <summary>
        /// Start frequency in Hz for each RF band. The step-scan calculation, the band-edge offset
        /// and MapUserStartFreqToHarmonicBand read it, and the LO cal-file handlers replace an
        /// entry only when its current value is non-zero.
        /// </summary>
        protected RFBandDictionary<double> m_BandStartFrequencies;


        /// <summary>
        /// Band-break start frequencies keyed by the band-break row index divided by three, filled
        /// by LO_DLoopNarrowIFBandBreaksChanged.
        /// </summary>
        protected RFBandDictionary<double> m_StartFrequencies;
        
        /// <summary>
        /// Maps a synthesizer cal-file row index to its RF band, filled by
        /// LO_DLoopSynthInternalFactorsChanged and used to translate band-break rows into RF bands.
        /// </summary>
        protected RFBandDictionary<int> m_RFBands;
        
        protected int m_DelayCompBandSelect;

        /// <summary>
        /// Delay coefficient tables. The Ramp2Value to Ramp4Value getters read
        /// m_CurrentDelayCoefficients at the key returned by FindDelayCompLatchIndex, which that
        /// dictionary must already contain.
        /// </summary>
        protected Dictionary<int, Latch> m_DelayCoeffIndexLatchMapping;

        protected Dictionary<int, int> m_AlignedDelayCoefficients;

        protected Dictionary<int, int> m_CurrentDelayCoefficients;

        protected bool m_UseAlignedDelayCoefficients;

        /// <summary>
        /// Passed to FindDelayCompLatchIndex and SetDelayCompLatch by the ramp properties, so it
        /// selects which coefficient set they reach.
        /// </summary>
        protected bool m_BackedUpToStart;

        /// <summary>
        /// Upper bound in GHz on the distance of the user start from its band start in
        /// CalculateDelayCompStepAdjustScan.
        /// </summary>
        protected double m_MaxStartDelta;

        /// <summary>
        /// Per-band step-scan factors keyed by ConstructHashKey(currentBand, startedBand). A key
        /// that is absent yields a factor of 0, and so no adjustment.
        /// </summary>
        protected Hashtable m_stepFactors;

        /// <summary>
        /// Per-band multiplier returned by RetrieveAdditionalStepAdjust and scaled by sweep rate
        /// and band offset in DetermineAdditionalStepAdjust.
        /// </summary>
        protected RFBandDictionary<int> m_AdditionalStepAdjust;

        protected bool m_BfcLockOverrideForAlign;
        
        /// <summary>
        /// Set true in Bind when an RFPreselector hardware object is present. It is exposed
        /// read-only through SlowScanUpSettlingTime.
        /// </summary>
        protected bool m_SlowScanUpSettlingTime;

        /// <summary>
        /// m_ytfDelayCompSlopeCalFileValue is the uncorrected slope. SystemTemperatureRowChanged
        /// subtracts a temperature correction from it using the threshold and ratio fields and
        /// writes the result to DelayCompSlopeReg.
        /// </summary>
        private uint m_DelayCompSlopeReg;
        private uint m_ytfDelayCompSlopeCalFileValue;
        private double m_ytfThresholdTempForDelayCompTempCorrInDegC;
        private double m_ytfDelayCompTempCorrRatio;
        /// <summary>
        /// Start frequency and accumulated step in Hz for RF preselector step mode.
        /// RFPreselFreqStep adds them and writes their sum to FreqReg.
        /// </summary>
        private double m_RFPreselStartFreq;
        private double m_RFPreselStepFreq;
        /// <summary>
        /// Set true at the start of PreviewFullSweep and InitializeFullSweep. It is cleared once a
        /// segment takes the dehysteresis path, so it marks that no such segment has been handled
        /// yet.
        /// </summary>
        private bool m_firstSegmentWithPreselectorInfo;
        /// <summary>
        /// The user span in force at the previous ProgramPreselector call. A first segment issues
        /// the sweep reset strobe if either this or the current span reaches the dehysteresis
        /// minimum.
        /// </summary>
        private double m_previousSweepSpanInHz;
        /// <summary>
        /// Four presweep coefficients filled from rows 1 to 4 of the YTFPresweepFreqCoeffs cal file
        /// and used by BackupFreq.
        /// </summary>
        private double[] m_PreSweepFreqCoeff;
        /// <summary>
        /// Intercept and slope of SystemDelay's linear delay model, taken from rows 1 and 2 of
        /// YTFDelayParameters.
        /// </summary>
        private double m_ytfDelayDcIntercept;
        private double m_ytfDelaySlope;
        /// <summary>
        /// Kept as a reference and read on demand. Row 6 supplies PreselectorBypassDelay.
        /// </summary>
        private PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile m_RFPathDelays;

        /// <summary>
        /// When null, TriggerIntSweep does nothing, so the frequency-based SetupSweep only programs
        /// registers and waits.
        /// </summary>
        private HADS.SigAcq.ToronadoTrigger m_ToronadoTrigger;

        /// <summary>
        /// Last StartFreq programmed for each band, recorded by ProgramPreselector and exposed live
        /// through PreselStartFreqForLastBandRequest.
        /// </summary>
        private Dictionary<int, double> m_LastStartFreqForBand;
        #endregion

        #region Properties

        /// <summary>
        /// Single-frequency tune register. The setter first limits the value with LimitFreq. It
        /// writes only when the limited value differs from the cache and the latch is unlocked, or
        /// when m_sync forces the write.
        /// </summary>
        public override uint FreqReg
        {
            get
            {
                if (ReadLatchValue && YtfFrequencyLatch != null && YtfFrequencyLatch.Bound)
                {
                    uint regVal = 0;
                    YtfFrequencyLatch.Get(ref regVal);
                    m_FreqReg = regVal;
                }
                return m_FreqReg;
            }
            set
            {
                LimitFreq(ref value);
                if ((value != m_FreqReg && YtfFrequencyLatch.Lock == false) || m_sync)
                {
                    if ((YtfFrequencyLatch != null) && YtfFrequencyLatch.Bound)
                    {
                        // Zeroing the start, stop and band-0 park caches makes the next write to
                        // any of those registers differ from its cache. Switching between tune
                        // modes is therefore not skipped by the equality check, even when the
                        // earlier value repeats.
                        YtfFrequencyLatch.Set(value);
                        m_FreqReg = value;
                        m_StartFreqReg = 0;
                        m_StopFreqReg = 0;
                        m_Band0ParkFreqReg = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Latch value 0 selects Narrow100HzLPF and 1 selects Wide10kHzLPF. The getter starts from
        /// Wide, so any non-zero readback is reported as Wide.
        /// </summary>
        public Ytf.YtfFilterSelectEnum FilterSelect
        {
            get
            {
                if (ReadLatchValue && YtfFilterSelectLatch != null && YtfFilterSelectLatch.Bound)
                {
                    int regVal = 0;
                    m_FilterSelect = YtfFilterSelectEnum.Wide10kHzLPF;
                    YtfFilterSelectLatch.Get(ref regVal);
                    if (regVal == 0)
                    {
                        m_FilterSelect = YtfFilterSelectEnum.Narrow100HzLPF;
                    }
                }
                return m_FilterSelect;
            }
            set
            {
                // Only the two enum values write the latch, but the cache takes the new value
                // whenever the latch is bound.
                if (value != m_FilterSelect || m_sync)
                {
                    if ((YtfFilterSelectLatch != null) && YtfFilterSelectLatch.Bound)
                    {
                        switch (value)
                        {
                            case YtfFilterSelectEnum.Narrow100HzLPF:
                                YtfFilterSelectLatch.Set(0);
                                break;

                            case YtfFilterSelectEnum.Wide10kHzLPF:
                                YtfFilterSelectLatch.Set(1);
                                break;
                        }
                        m_FilterSelect = value;
                    }
                }
            }
        }

        /// <summary>
        /// Boolean register pattern shared by the enable properties: true is written as 1 and false
        /// as 0. On readback any non-zero latch value counts as true, because the cache is preset
        /// to true and only a 0 clears it.
        /// </summary>
        public bool DriveEnable
        {
            get
            {
                if (ReadLatchValue && YtfDriveEnableLatch != null && YtfDriveEnableLatch.Bound)
                {
                    int regVal = 1;
                    m_DriveEnable = true;
                    YtfDriveEnableLatch.Get(ref regVal);
                    if (regVal == 0)
                    {
                        m_DriveEnable = false;
                    }
                }
                return m_DriveEnable;
            }
            set
            {
                if (value != m_DriveEnable || m_sync)
                {
                    if ((YtfDriveEnableLatch != null) && YtfDriveEnableLatch.Bound)
                    {
                        var val = 0;
                        if (value == true)
                        {
                            val = 1;
                        }
                        YtfDriveEnableLatch.Set(val);
                        m_DriveEnable = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same boolean pattern as DriveEnable. ProgramPreselector turns it on for swept segments
        /// and off for fixed tunes and parking.
        /// </summary>
        public bool SweepEnable
        {
            get
            {
                if (ReadLatchValue && YtfSweepEnableLatch != null && YtfSweepEnableLatch.Bound)
                {
                    int regVal = 1;
                    m_SweepEnable = true;
                    YtfSweepEnableLatch.Get(ref regVal);
                    if (regVal == 0)
                    {
                        m_SweepEnable = false;
                    }
                }
                return m_SweepEnable;
            }
            set
            {
                // Unlike the other enable flags, this setter also honours the latch Lock, so a
                // locked latch keeps its state unless m_sync forces the write.
                if ((value != m_SweepEnable && YtfSweepEnableLatch.Lock == false) || m_sync)
                {
                    if ((YtfSweepEnableLatch != null) && YtfSweepEnableLatch.Bound)
                    {
                        var val = 0;
                        if (value == true)
                        {
                            val = 1;
                        }
                        YtfSweepEnableLatch.Set(val);
                        m_SweepEnable = value;
                    }
                }
            }
        }

        /// <summary>
        /// Boolean enable written as 1 or 0. Init turns it on while m_sync forces the write.
        /// </summary>
        public bool DehysteresisEnable
        {
            get
            {
                if (ReadLatchValue && YtfDehysteresisEnableLatch != null && YtfDehysteresisEnableLatch.Bound)
                {
                    int regVal = 1;
                    m_DehysteresisEnable = true;
                    YtfDehysteresisEnableLatch.Get(ref regVal);
                    if (regVal == 0)
                    {
                        m_DehysteresisEnable = false;
                    }
                }
                return m_DehysteresisEnable;
            }
            set
            {
                if (value != m_DehysteresisEnable || m_sync)
                {
                    if ((YtfDehysteresisEnableLatch != null) && YtfDehysteresisEnableLatch.Bound)
                    {
                        var val = 0;
                        if (value == true)
                        {
                            val = 1;
                        }
                        YtfDehysteresisEnableLatch.Set(val);
                        m_DehysteresisEnable = value;
                    }
                }
            }
        }

        public bool PostDehysteresisSettlingEnable
        {
            get
            {
                if (ReadLatchValue && YtfPostDehysteresisSettlingEnableLatch != null && YtfPostDehysteresisSettlingEnableLatch.Bound)
                {
                    int regVal = 1;
                    m_PostDehysteresisSettlingEnable = true;
                    YtfPostDehysteresisSettlingEnableLatch.Get(ref regVal);
                    if (regVal == 0)
                    {
                        m_PostDehysteresisSettlingEnable = false;
                    }
                }
                return m_PostDehysteresisSettlingEnable;
            }
            set
            {
                if (value != m_PostDehysteresisSettlingEnable || m_sync)
                {
                    if ((YtfPostDehysteresisSettlingEnableLatch != null) && YtfPostDehysteresisSettlingEnableLatch.Bound)
                    {
                        var val = 0;
                        if (value == true)
                        {
                            val = 1;
                        }
                        YtfPostDehysteresisSettlingEnableLatch.Set(val);
                        m_PostDehysteresisSettlingEnable = value;
                    }
                }
            }
        }

        /// <summary>
        /// Init turns this off while m_sync forces the write, so the hardware starts with
        /// temperature compensation disabled.
        /// </summary>
        public bool TemperatureCompensationEnable
        {
            get
            {
                if (ReadLatchValue && YtfTemperatureCompensationEnableLatch != null && YtfTemperatureCompensationEnableLatch.Bound)
                {
                    int regVal = 1;
                    m_TemperatureCompensationEnable = true;
                    YtfTemperatureCompensationEnableLatch.Get(ref regVal);
                    if (regVal == 0)
                    {
                        m_TemperatureCompensationEnable = false;
                    }
                }
                return m_TemperatureCompensationEnable;
            }
            set
            {
                if (value != m_TemperatureCompensationEnable || m_sync)
                {
                    if ((YtfTemperatureCompensationEnableLatch != null) && YtfTemperatureCompensationEnableLatch.Bound)
                    {
                        var val = 0;
                        if (value == true)
                        {
                            val = 1;
                        }
                        YtfTemperatureCompensationEnableLatch.Set(val);
                        m_TemperatureCompensationEnable = value;
                    }
                }
            }
        }

        public bool DelayCompensationEnable
        {
            get
            {
                if (ReadLatchValue && YtfDelayCompensationEnableLatch != null && YtfDelayCompensationEnableLatch.Bound)
                {
                    int regVal = 1;
                    m_DelayCompensationEnable = true;
                    YtfDelayCompensationEnableLatch.Get(ref regVal);
                    if (regVal == 0)
                    {
                        m_DelayCompensationEnable = false;
                    }
                }
                return m_DelayCompensationEnable;
            }
            set
            {
                if (value != m_DelayCompensationEnable || m_sync)
                {
                    if ((YtfDelayCompensationEnableLatch != null) && YtfDelayCompensationEnableLatch.Bound)
                    {
                        var val = 0;
                        if (value == true)
                        {
                            val = 1;
                        }
                        YtfDelayCompensationEnableLatch.Set(val);
                        m_DelayCompensationEnable = value;
                    }
                }
            }
        }

        public bool HysteresisCompensationEnable
        {
            get
            {
                if (ReadLatchValue && YtfHysteresisCompensationEnableLatch != null && YtfHysteresisCompensationEnableLatch.Bound)
                {
                    int regVal = 1;
                    m_HysteresisCompensationEnable = true;
                    YtfHysteresisCompensationEnableLatch.Get(ref regVal);
                    if (regVal == 0)
                    {
                        m_HysteresisCompensationEnable = false;
                    }
                }
                return m_HysteresisCompensationEnable;
            }
            set
            {
                if (value != m_HysteresisCompensationEnable || m_sync)
                {
                    if ((YtfHysteresisCompensationEnableLatch != null) && YtfHysteresisCompensationEnableLatch.Bound)
                    {
                        var val = 0;
                        if (value == true)
                        {
                            val = 1;
                        }
                        YtfHysteresisCompensationEnableLatch.Set(val);
                        m_HysteresisCompensationEnable = value;
                    }
                }
            }
        }

        /// <summary>
        /// Sweep start register. The value is limited by LimitFreq and the write respects Lock and
        /// m_sync. A write zeroes the FreqReg and band-0 park caches so the next fixed tune or park
        /// reaches the hardware.
        /// </summary>
        public uint StartFreqReg
        {
            get
            {
                if (ReadLatchValue && YtfStartFreqLatch != null && YtfStartFreqLatch.Bound)
                {
                    uint regVal = 0;
                    YtfStartFreqLatch.Get(ref regVal);
                    m_StartFreqReg = regVal;
                }
                return m_StartFreqReg;
            }
            set
            {
                LimitFreq(ref value);
                if ((value != m_StartFreqReg && YtfStartFreqLatch.Lock == false) || m_sync)
                {
                    if ((YtfStartFreqLatch != null) && YtfStartFreqLatch.Bound)
                    {
                        YtfStartFreqLatch.Set(value);
                        m_StartFreqReg = value;
                        m_FreqReg = 0;
                        m_Band0ParkFreqReg = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Sweep stop register with the same limiting, Lock and cache-clearing rules as
        /// StartFreqReg.
        /// </summary>
        public uint StopFreqReg
        {
            get
            {
                if (ReadLatchValue && YtfStopFreqLatch != null && YtfStopFreqLatch.Bound)
                {
                    uint regVal = 0;
                    YtfStopFreqLatch.Get(ref regVal);
                    m_StopFreqReg = regVal;
                }
                return m_StopFreqReg;
            }
            set
            {
                LimitFreq(ref value);
                if ((value != m_StopFreqReg && YtfStopFreqLatch.Lock == false) || m_sync)
                {
                    if ((YtfStopFreqLatch != null) && YtfStopFreqLatch.Bound)
                    {
                        YtfStopFreqLatch.Set(value);
                        m_StopFreqReg = value;
                        m_FreqReg = 0;
                        m_Band0ParkFreqReg = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Frequency step register. It is not passed through LimitFreq and ignores Lock. A write
        /// clears the FreqReg and band-0 park caches.
        /// </summary>
        public uint StepFreqReg
        {
            get
            {
                if (ReadLatchValue && YtfStepFreqLatch != null && YtfStepFreqLatch.Bound)
                {
                    uint regVal = 0;
                    YtfStepFreqLatch.Get(ref regVal);
                    m_StepFreqReg = regVal;
                }
                return m_StepFreqReg;
            }
            set
            {
                if (value != m_StepFreqReg || m_sync)
                {
                    if ((YtfStepFreqLatch != null) && YtfStepFreqLatch.Bound)
                    {
                        YtfStepFreqLatch.Set(value);
                        m_StepFreqReg = value;
                        m_FreqReg = 0;
                        m_Band0ParkFreqReg = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Sweep rate register from ComputeSweepRate4Register. Writes respect Lock, and a value of
        /// 0 is raised to 1 before it is written.
        /// </summary>
        public uint SweepRateReg
        {
            get
            {
                if (ReadLatchValue && YtfSweepRateLatch != null && YtfSweepRateLatch.Bound)
                {
                    uint regVal = 0;
                    YtfSweepRateLatch.Get(ref regVal);
                    m_SweepRateReg = regVal;
                }
                return m_SweepRateReg;
            }
            set
            {
                if ((value != m_SweepRateReg && YtfSweepRateLatch.Lock == false) || m_sync)
                {
                    if ((YtfSweepRateLatch != null) && YtfSweepRateLatch.Bound)
                    {
                        if (value < 1)
                        {
                            value = 1;
                        }
                        if (value > uint.MaxValue)
                        {
                            value = uint.MaxValue;
                        }
                        YtfSweepRateLatch.Set(value);
                        m_SweepRateReg = value;
                    }
                }
            }
        }

        /// <summary>
        /// Delay register holding counts of 1e-7 s from ComputeDelayAfterINT_SWP4Register. Writes
        /// respect Lock and m_sync.
        /// </summary>
        public uint DelayReg
        {
            get
            {
                if (ReadLatchValue && YtfDelayLatch != null && YtfDelayLatch.Bound)
                {
                    uint regVal = 0;
                    YtfDelayLatch.Get(ref regVal);
                    m_DelayReg = regVal;
                }
                return m_DelayReg;
            }
            set
            {
                if ((value != m_DelayReg && YtfDelayLatch.Lock == false) || m_sync)
                {
                    if ((YtfDelayLatch != null) && YtfDelayLatch.Bound)
                    {
                        YtfDelayLatch.Set(value);
                        m_DelayReg = value;
                    }
                }
            }
        }

        /// <summary>
        /// Dehysteresis pulse period in counts of 1.6e-6 s from ComputeDehysteresisPeriod4Register.
        /// </summary>
        public uint DehysteresisPulsePeriodReg
        {
            get
            {
                if (ReadLatchValue && YtfDehysteresisPulsePeriodLatch != null && YtfDehysteresisPulsePeriodLatch.Bound)
                {
                    uint regVal = 0;
                    YtfDehysteresisPulsePeriodLatch.Get(ref regVal);
                    m_DehysteresisPulsePeriodReg = regVal;
                }
                return m_DehysteresisPulsePeriodReg;
            }
            set
            {
                if (value != m_DehysteresisPulsePeriodReg || m_sync)
                {
                    if ((YtfDehysteresisPulsePeriodLatch != null) && YtfDehysteresisPulsePeriodLatch.Bound)
                    {
                        YtfDehysteresisPulsePeriodLatch.Set(value);
                        m_DehysteresisPulsePeriodReg = value;
                    }
                }
            }
        }

        /// <summary>
        /// Accuracy-mode scan-up settling register. Its null and Bound checks cover the optional
        /// latch that Bind may leave unbound.
        /// </summary>
        protected uint ScanUpSettlingTimeAccuracyReg
        {
            get
            {
                if (ReadLatchValue && YtfScanUpSettlingTimeAccuracy != null && YtfScanUpSettlingTimeAccuracy.Bound)
                {
                    uint regVal = 0;
                    YtfScanUpSettlingTimeAccuracy.Get(ref regVal);
                    m_ScanUpSettleTimeRegAccuracy = regVal;
                }

                return m_ScanUpSettleTimeRegAccuracy;
            }
            set
            {
                if (value != m_ScanUpSettleTimeRegAccuracy || m_sync)
                {
                    if ((YtfScanUpSettlingTimeAccuracy != null) && YtfScanUpSettlingTimeAccuracy.Bound)
                    {
                        YtfScanUpSettlingTimeAccuracy.Set(value);
                        m_ScanUpSettleTimeRegAccuracy = value;
                    }
                }
            }
        }

        /// <summary>
        /// Scan-up settling register written by ProgramPreselector and by SetupSweep for step
        /// segments, in counts of 1.6e-3 ms.
        /// </summary>
        public uint ScanUpSettleTimeReg
        {
            get
            {
                if (ReadLatchValue && YtfScanUpSettleTimeLatch != null && YtfScanUpSettleTimeLatch.Bound)
                {
                    uint regVal = 0;
                    YtfScanUpSettleTimeLatch.Get(ref regVal);
                    m_ScanUpSettleTimeReg = regVal;
                }


                return m_ScanUpSettleTimeReg;
            }
            set
            {
                if (value != m_ScanUpSettleTimeReg || m_sync)
                {
                    if ((YtfScanUpSettleTimeLatch != null) && YtfScanUpSettleTimeLatch.Bound)
                    {
                        YtfScanUpSettleTimeLatch.Set(value);
                        m_ScanUpSettleTimeReg = value;
                    }
                }
            }
        }

        /// <summary>
        /// The readback is cast from uint to int, so values above int.MaxValue come back negative.
        /// </summary>
        public int TuningSlope
        {
            get
            {
                if (ReadLatchValue && YtfTuningSlopeLatch != null && YtfTuningSlopeLatch.Bound)
                {
                    uint regVal = 0;
                    YtfTuningSlopeLatch.Get(ref regVal);
                    m_TuningSlope = (int)regVal;
                }
                return m_TuningSlope;
            }
            set
            {
                if (value != m_TuningSlope || m_sync)
                {
                    if ((YtfTuningSlopeLatch != null) && YtfTuningSlopeLatch.Bound)
                    {
                        YtfTuningSlopeLatch.Set(value);
                        m_TuningSlope = value;
                    }
                }
            }
        }

        /// <summary>
        /// The readback cast to short keeps the low 16 bits, so a latch value of 0xFFFF reads as
        /// -1.
        /// </summary>
        public short TuningOffset
        {
            get
            {
                if (ReadLatchValue && YtfTuningOffsetLatch != null && YtfTuningOffsetLatch.Bound)
                {
                    uint regVal = 0;
                    YtfTuningOffsetLatch.Get(ref regVal);
                    m_TuningOffset = (short)regVal;
                }
                return m_TuningOffset;
            }
            set
            {
                if (value != m_TuningOffset || m_sync)
                {
                    if ((YtfTuningOffsetLatch != null) && YtfTuningOffsetLatch.Bound)
                    {
                        YtfTuningOffsetLatch.Set(value);
                        m_TuningOffset = value;
                    }
                }
            }
        }

        /// <summary>
        /// Band-0 park register used when the preselector is idle. A write clears the FreqReg,
        /// start and stop caches, so the next tune or sweep is written again even if its value
        /// repeats.
        /// </summary>
        public uint Band0ParkFreqReg
        {
            get
            {
                if (ReadLatchValue && YtfBand0ParkFrequencyLatch != null && YtfBand0ParkFrequencyLatch.Bound)
                {
                    uint regVal = 0;
                    YtfBand0ParkFrequencyLatch.Get(ref regVal);
                    m_Band0ParkFreqReg = regVal;
                }
                return m_Band0ParkFreqReg;
            }
            set
            {
                LimitFreq(ref value);
                if (value != m_Band0ParkFreqReg || m_sync)
                {
                    if ((YtfBand0ParkFrequencyLatch != null) && YtfBand0ParkFrequencyLatch.Bound)
                    {
                        YtfBand0ParkFrequencyLatch.Set(value);
                        m_Band0ParkFreqReg = value;
                        m_FreqReg = 0;
                        m_StartFreqReg = 0;
                        m_StopFreqReg = 0;
                    }
                }
            }
        }



        /// <summary>
        /// Delay compensation slope register, written by SystemTemperatureRowChanged with a
        /// temperature-corrected value.
        /// </summary>
        public uint DelayCompSlopeReg
        {
            get
            {
                if (ReadLatchValue && YtfDelayCompSlopeLatch != null && YtfDelayCompSlopeLatch.Bound)
                {
                    uint regVal = 0;
                    YtfDelayCompSlopeLatch.Get(ref regVal);
                    m_DelayCompSlopeReg = regVal;
                }
                return m_DelayCompSlopeReg;
            }
            set
            {
                if (value != m_DelayCompSlopeReg || m_sync)
                {
                    if ((YtfDelayCompSlopeLatch != null) && YtfDelayCompSlopeLatch.Bound)
                    {
                        YtfDelayCompSlopeLatch.Set(value);
                        m_DelayCompSlopeReg = value;
                    }
                }
            }
        }

        /// <summary>
        /// Write-only base slope from the cal file. SystemTemperatureRowChanged subtracts its
        /// temperature correction from this value, not from the current register.
        /// </summary>
        protected uint ytfDelayCompSlopeCalFileValue
        {
            set { m_ytfDelayCompSlopeCalFileValue = value; }
        }

        public abstract double YtfTempDeltaSinceAlign { get; }

        /// <summary>
        /// Returns seconds of delay. In bypass it uses row 6 of RFPathDelays; otherwise it uses
        /// m_ytfDelayDcIntercept plus m_ytfDelaySlope times the user centre. For example, intercept
        /// 1e-7, slope 1e-18 and centre 10e9 give 1e-7 + 1e-8 = 1.1e-7.
        /// </summary>
        public override double SystemDelay
        {
            get
            {
                double systemDelay = 0;

                if (this.PreselectorRoute == Preselector.PreselectorRouteSelectEnum.PreselBypass)
                {
                    systemDelay += PreselectorBypassDelay;
                }
                else
                {

                    systemDelay += m_ytfDelayDcIntercept + (m_ytfDelaySlope * this.UserCenterFrequencyInHz);
                }
                return systemDelay;
            }
        }

        /// <summary>
        /// Adds the step's register count to the current FreqReg. When ReadLatchValue is true the
        /// base is the hardware readback rather than the cache.
        /// </summary>
        public override double FreqStep
        {
            set
            {
                FreqReg = FreqReg + ComputeFreqCount4Register(value);
            }
        }

        public virtual double RFPreselStartFreq
        {
            set
            {
                m_RFPreselStartFreq = value;
            }
        }

        /// <summary>
        /// Accumulates steps in Hz and writes count(start) + count(total step). For example, start
        /// 10e9 and three 1e6 steps leave the accumulator at 3e6, so FreqReg becomes count(10e9) +
        /// count(3e6).
        /// </summary>
        public override double RFPreselFreqStep
        {
            set
            {
                m_RFPreselStepFreq += value;
                FreqReg = ComputeFreqCount4Register(m_RFPreselStartFreq) + ComputeFreqCount4Register(m_RFPreselStepFreq);
            }
        }

        /// <summary>
        /// Sets the accumulator outright. SetupSweep assigns 0 here before a new RFPreselStartFreq
        /// so that steps restart from the segment start.
        /// </summary>
        public virtual double ResetRFPreselFreqStep
        {
            set
            {
                m_RFPreselStepFreq = value;
            }
        }

        /// <summary>
        /// Setting the value also copies it into HardwareStatistics once Bind has found that
        /// object.
        /// </summary>
        public virtual double DateTimeOfCharacterization
        {
            get { return m_dateTimeOfCharacterization; }
            set
            {
                m_dateTimeOfCharacterization = value;
                if (m_hardwareStatistics != null)
                {
                    m_hardwareStatistics.DateTimePreselectorCharacterization = value;
                }
            }
        }

        public virtual double TemperatureOfCharacterization
        {
            get { return m_tempOfCharacterization; }
            set
            {
                m_tempOfCharacterization = value;
                if (m_hardwareStatistics != null)
                {
                    m_hardwareStatistics.TemperaturePreselectorCharacterization = value;
                }
            }
        }

        /// <summary>
        /// Row 6 of the RFPathDelays cal file. m_RFPathDelays is assigned in Bind, so reading this
        /// earlier finds no table.
        /// </summary>
        public virtual double PreselectorBypassDelay
        {
            get { return m_RFPathDelays[6]; }
        }

        /// <summary>
        /// Settling-curve hooks: the base versions return null or 0.0, and callers get real curves
        /// only from a derived class.
        /// </summary>
        public virtual double[] GenerateSettlingCurve_Hz(double ampl_MHz, double tau, double[] timeArray_s)
        {
            return null;
        }

        public virtual double[] GenerateSettlingCurve_Hz(double ampl_MHz, double tau)
        {
            return null;
        }

        public virtual double ComputeSettlingCurve(double ampl_MHz, double tau, double offset_MHz, double time_ms)
        {
            return 0.0;
        }

        /// <summary>
        /// The getter reports Presel and the setter discards its value, so the bypass branches in
        /// this class are reached only through an override.
        /// </summary>
        public override Preselector.PreselectorRouteSelectEnum PreselectorRoute
        {
            get
            {
                return PreselectorRouteSelectEnum.Presel;
            }
            set
            {
            }
        }

        /// <summary>
        /// Reported as PreselectorBypass capability by Init through the front-end delegate.
        /// </summary>
        public override bool PreselectorBypassPresent
        {
            get { return true; }
        }

        public override double UserCenterFrequencyInHz
        {
            get
            {
                return this.m_UserCenterFrequencyInHz;
            }
            set
            {
                m_prevFreqForFastScanInHz = m_UserCenterFrequencyInHz;
                this.m_UserCenterFrequencyInHz = value;
            }
        }

        public override double UserSpanInHz
        {
            get
            {
                return this.m_UserSpanInHz;
            }
            set
            {
                this.m_UserSpanInHz = value;
            }
        }

        protected int UserStartedInBand
        {
            get
            {
                return m_UserStartedBand;
            }
            set
            {
                m_UserStartedBand = value;
            }
        }

        public override bool ParkPreselector
        {
            get
            {
                return m_ParkPreselector;
            }
            set
            {
                m_ParkPreselector = value;
            }
        }

        /// <summary>
        /// The readback converts counts to degrees as afv / 64 * 5 - 10, so 320 counts read as 15
        /// °C.
        /// </summary>
        public override double PreselectorCurrentTemperatureInDegC
        {
            get
            {
                if (ReadLatchValue && YtfCurrentTemperatureLatch != null && YtfCurrentTemperatureLatch.Bound)
                {
                    int afv = 0;
                    YtfCurrentTemperatureLatch.Get(ref afv);
                    m_PreselectorCurrentTemperatureInDegC = Convert.ToDouble(afv) / 64 * 5 - 10;
                }

                return m_PreselectorCurrentTemperatureInDegC;
            }
            set
            {
                // Requests are clamped to the range -10 to 149 °C before conversion.
                if (value > 149)
                {
                    value = 149;
                }
                if (value < -10)
                {
                    value = -10;
                }
                if ((value != m_PreselectorCurrentTemperatureInDegC) || m_sync)
                {
                    if ((YtfCurrentTemperatureLatch != null) && YtfCurrentTemperatureLatch.Bound)
                    {
                        // Inverse of the readback formula, floored: 25 °C gives (35 / 5) * 64 =
                        // 448 counts, and the 149 °C limit gives 2035.
                        var val = Convert.ToInt32(Math.Floor((value + 10d) / 5 * 64));
                        YtfCurrentTemperatureLatch.Set(val);
                        m_PreselectorCurrentTemperatureInDegC = value;
                    }
                }
            }
        }

        /// <summary>
        /// Readback values other than 0, 1 and 2 leave the cached mode unchanged.
        /// </summary>
        public override Preselector.PreselectorSweepAccuracyModeEnum PreselectorSweepAccuracyMode
        {
            get
            {
                if (ReadLatchValue && YtfAccuracyModeLatch != null && YtfAccuracyModeLatch.Bound)
                {
                    int regVal = 0;
                    YtfAccuracyModeLatch.Get(ref regVal);
                    switch (regVal)
                    {
                        case 0:
                            m_PreselectorSweepAccuracyMode = PreselectorSweepAccuracyModeEnum.NormalSweepAccuracyMode;
                            break;
                        case 1:
                            m_PreselectorSweepAccuracyMode = PreselectorSweepAccuracyModeEnum.AccuracySweepAccuracyMode;
                            break;
                        case 2:
                            m_PreselectorSweepAccuracyMode = PreselectorSweepAccuracyModeEnum.AlignmentSweepAccuracyMode;
                            break;
                    }
                }
                return m_PreselectorSweepAccuracyMode;
            }
            set
            {
                if (value != m_PreselectorSweepAccuracyMode || m_sync)
                {
                    // Only the three known modes reach the latch, but the cache takes any new
                    // value.
                    switch (value)
                    {
                        case PreselectorSweepAccuracyModeEnum.NormalSweepAccuracyMode:
                            YtfAccuracyModeLatch.Set(0);
                            break;
                        case PreselectorSweepAccuracyModeEnum.AccuracySweepAccuracyMode:
                            YtfAccuracyModeLatch.Set(1);
                            break;
                        case PreselectorSweepAccuracyModeEnum.AlignmentSweepAccuracyMode:
                            YtfAccuracyModeLatch.Set(2);
                            break;
                    }
                    m_PreselectorSweepAccuracyMode = value;
                }
            }
        }

        public uint BfcDisableSettlingMSec
        {
            get;
            set;
        }


        /// <summary>
        /// The three settling-mode properties report 0 in this class and ignore assignments.
        /// </summary>
        public virtual int BfcSettlingAccuracyMode
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public virtual int BfcSettlingNormalMode
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public virtual int BfcSettlingAlignmentMode
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Base answer is false; a derived class overrides it when it has more delay coefficients.
        /// </summary>
        public virtual bool SupportsAdditionalDelayCompCoefficients
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// When true, InitializeFullSweep leaves DelayCompStepAdjustScan and AdditionalStepAdjust
        /// at whatever PreviewFullSweep set.
        /// </summary>
        public bool DisableStepScanAdjust
        {
            get;
            set;
        }

        /// <summary>
        /// Per-band delay compensation tables of DELAY_COMP_RAM_SIZE entries. ProgramPreselector
        /// loads the one matching a swept segment's band when the RAM is enabled.
        /// </summary>
        public ushort[] DelayCompRamBand1
        {
            get;
            set;
        }

        public ushort[] DelayCompRamBand2
        {
            get;
            set;
        }


        public ushort[] DelayCompRamBand3
        {
            get;
            set;
        }


        public ushort[] DelayCompRamBand4
        {
            get;
            set;
        }

        /// <summary>
        /// Keys 1 to 4 start at 1. ProgramPreselector writes value minus one to the divider latch,
        /// so an entry of 0 would wrap below zero in the byte arithmetic.
        /// </summary>
        public Dictionary<int, byte> DelayCompRamRateDividers
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the live dictionary, so callers see later ProgramPreselector updates and can
        /// alter its contents.
        /// </summary>
        public Dictionary<int, double> PreselStartFreqForLastBandRequest
        {
            get
            {
                return m_LastStartFreqForBand;
            }
        }

        /// <summary>
        /// Plain flag with no latch behind it. It takes effect at the next InitializeFullSweep and
        /// ProgramPreselector.
        /// </summary>
        public bool DelayCompRamEnabled
        {
            get
            {
                return m_UseDelayCompRam;
            }
            set
            {
                m_UseDelayCompRam = value;
            }
        }



        /// <summary>
        /// Reads and writes the slope-adjust latch directly on every access with no cache. Byte 0
        /// means Slope and 1 means Step.
        /// </summary>
        public DelayCompAdjustType DelayCompRamAdjustmentType
        {
            get
            {

                byte regVal = 0;
                m_YtfDelayCompensationRamSlopeAdjustLatch.Get(ref regVal);
                return (DelayCompAdjustType)regVal;
            }
            set
            {

                byte regVal = (byte)value;
                m_YtfDelayCompensationRamSlopeAdjustLatch.Set(regVal);
            }
        }

        /// <summary>
        /// The cached band changes only when the latch is bound, so the getter reports the last
        /// value actually written.
        /// </summary>
        public virtual int PreselectorDelayCompBandSelect
        {
            get
            {
                return m_DelayCompBandSelect;
            }
            set
            {
                if (this.YtfDelayCompBandSelectLatch != null && this.YtfDelayCompBandSelectLatch.Bound)
                {
                    m_DelayCompBandSelect = value;
                    this.YtfDelayCompBandSelectLatch.Set(value);
                }
            }
        }

        /// <summary>
        /// Assignments are ignored here. The getter returns m_BfcLockOverrideForAlign.
        /// </summary>
        public virtual bool LockBfcForAlignment
        {
            set
            {
            }

            get
            {

                return m_BfcLockOverrideForAlign;
            }

        }

        /// <summary>
        /// The getter reads m_CurrentDelayCoefficients at the key FindDelayCompLatchIndex gives for
        /// band 2, Ramp and m_BackedUpToStart. The setter hands the value to SetDelayCompLatch with
        /// the same selectors.
        /// </summary>
        protected virtual int Ramp2Value
        {
            get
            {
                return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(2, DelayCoefficientType.Ramp, m_BackedUpToStart)];
            }

            set
            {
                SetDelayCompLatch(value, 2, DelayCoefficientType.Ramp, m_BackedUpToStart);
            }
        }

        /// <summary>
        /// Band 3 form of the same ramp coefficient access as Ramp2Value.
        /// </summary>
        protected virtual int Ramp3Value
        {
            get
            {
                return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(3, DelayCoefficientType.Ramp, m_BackedUpToStart)];
            }

            set
            {
                SetDelayCompLatch(value, 3, DelayCoefficientType.Ramp, m_BackedUpToStart);
            }
        }

        /// <summary>
        /// Band 4 form of the same ramp coefficient access as Ramp2Value.
        /// </summary>
        protected virtual int Ramp4Value
        {
            get
            {
                return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(4, DelayCoefficientType.Ramp, m_BackedUpToStart)];
            }

            set
            {
                SetDelayCompLatch(value, 4, DelayCoefficientType.Ramp, m_BackedUpToStart);
            }
        }

        protected bool SlowScanUpSettlingTime
        {
            get
            {
                return m_SlowScanUpSettlingTime;
            }
        }



        #endregion


        /// <summary>
        /// The declaration order matches the latch values the FilterSelect property writes:
        /// Narrow100HzLPF is 0 and Wide10kHzLPF is 1.
        /// </summary>
        public enum YtfFilterSelectEnum
        {
            Narrow100HzLPF,
            Wide10kHzLPF
        }

        /// <summary>
        /// Cast directly to and from the slope-adjust latch byte: Slope is 0 and Step is 1.
        /// </summary>
        public enum DelayCompAdjustType
        {
            Slope,
            Step
        }

        /// <summary>
        /// Selector passed with a band number to FindDelayCompLatchIndex and SetDelayCompLatch.
        /// </summary>
        public enum DelayCoefficientType
        {
            Step,
            Slope,
            Ramp,
            RampTime,
            AddRamp,
            AddRampTime
        }

        #region Constructor


        /// <summary>
        /// Sets defaults only and touches no hardware. The latches, hardware references and
        /// cal-file values arrive later through Bind and its event handlers.
        /// </summary>
        public Ytf()
        {
            PhysicsTrace.Trace(TraceEventType.Information, "Constructing YTF object");

            // Data sizes for Alignment data for YTF Controller
            m_tuningOffsetLookupTableDataSize = 64;
            // Initial capacities of the shadow tables. The 64 for post-dehysteresis settling also
            // scales and clamps the index in ComputeFirstSweepTimeDelay.
            m_postDehysteresisSettlingTimeDataSize = 64;
            m_tuningTemperatureErrorsDataSize = 23;

            m_firstSegmentWithPreselectorInfo = false;
            // Defaults of 40 °C and 0.7 apply until rows 30 and 31 of YtfDelayCompDefaults replace
            // them.
            m_ytfThresholdTempForDelayCompTempCorrInDegC = 40;
            m_ytfDelayCompTempCorrRatio = 0.7;
            m_ArrTuningOffsetLookupTableData = new Dictionary<int, int>((int)m_tuningOffsetLookupTableDataSize);
            m_ArrPostDehysteresisSettlingTimeDataInMilliSecs = new Dictionary<int, double>((int)m_postDehysteresisSettlingTimeDataSize);
            m_ArrTuningTemperatureErrorsDataInMHz = new Dictionary<int, double>((int)m_tuningTemperatureErrorsDataSize);
            m_PreSweepFreqCoeff = new double[4];

            m_hardwareStatistics = null;

            // The high-band fast scan-up time is copied from the high-band value, so both start at
            // 10 ms.
            m_highBandScanUpTimeInMilliSecs = 10d;
            m_defaultScanUpTimeInMilliSecs = 4d;
            m_fastScanUpStepThreshold = 40e6;
            m_highBandFastScanUpTimeInMilliSecs = m_highBandScanUpTimeInMilliSecs;

            // Each band table starts as 512 zeros, so loading an untouched band writes zeros to
            // every RAM address.
            DelayCompRamBand1 = new ushort[DELAY_COMP_RAM_SIZE];
            DelayCompRamBand2 = new ushort[DELAY_COMP_RAM_SIZE];
            DelayCompRamBand3 = new ushort[DELAY_COMP_RAM_SIZE];
            DelayCompRamBand4 = new ushort[DELAY_COMP_RAM_SIZE];
            // Each band starts with a divider of 1, which ProgramPreselector writes to the latch
            // as 0.
            DelayCompRamRateDividers = new Dictionary<int, byte>();
            DelayCompRamRateDividers[1] = 1;
            DelayCompRamRateDividers[2] = 1;
            DelayCompRamRateDividers[3] = 1;
            DelayCompRamRateDividers[4] = 1;

            m_LastStartFreqForBand = new Dictionary<int, double>();

            m_BandStartFrequencies = new RFBandDictionary<double>();
            m_StartFrequencies = new RFBandDictionary<double>();
            m_RFBands = new RFBandDictionary<int>();
            // Initialize is called before any cal-file handler runs. The LO handlers later replace
            // only entries whose value is non-zero.
            m_BandStartFrequencies.Initialize(5.0e10);


            m_stepFactors = new Hashtable();

            m_AdditionalStepAdjust = new RFBandDictionary<int>();

            m_AlignedDelayCoefficients = new Dictionary<int, int>();
            m_UseAlignedDelayCoefficients = false;
            m_SlowScanUpSettlingTime = false;

            // 20 ms divided by 1.6e-3 gives the 12500 counts that
            // ComputeScanUpSettlingTimeAccuracy returns.
            m_defaultHighBandScanUpSettlingTimeAccuryInMilliSecs = 20;

        }

        #endregion

        #region Methods

        public abstract void UpdateTwoPointCoilTemp();

        /// <summary>
        /// Used by the Ramp2Value to Ramp4Value setters to write one delay coefficient for a band.
        /// </summary>
        protected abstract void SetDelayCompLatch(int value, int band, DelayCoefficientType type, bool backedUpToStart);

        /// <summary>
        /// Returns the key under which m_CurrentDelayCoefficients holds the coefficient for the
        /// given band, type and backup state.
        /// </summary>
        protected abstract int FindDelayCompLatchIndex(int band, DelayCoefficientType type, bool backedUpToStart);

        /// <summary>
        /// Retrieves the YTF object settings from the hardware manager
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        {
            // Each cal-file subscription is made only when the file exists and casts to the
            // expected type. The handlers then receive one ItemChanged event per changed row and
            // update the matching table or register.
            PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFile LO_DLoopSynthInternalFactors = AlignDataFactory.Instance.GetCalFile("LO_DLoopSynthInternalFactors") as PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFile;
            if (LO_DLoopSynthInternalFactors != null)
            {
                LO_DLoopSynthInternalFactors.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFile.ItemChangedEventHandler(LO_DLoopSynthInternalFactorsChanged);
            }

            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile LO_DLoopNarrowIFBandBreaks = AlignDataFactory.Instance.GetCalFile("LO_DLoopNarrowIFBandBreaks") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (LO_DLoopNarrowIFBandBreaks != null)
            {
                LO_DLoopNarrowIFBandBreaks.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(LO_DLoopNarrowIFBandBreaksChanged);
            }
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile YtfPostDehysteresisSettlingTime =
                AlignDataFactory.Instance.GetCalFile("YtfPostDehysteresisSettlingTime") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (YtfPostDehysteresisSettlingTime != null)
            {
                YtfPostDehysteresisSettlingTime.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(
                    YtfPostDehysteresisSettlingTimeRowChanged);
            }
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile YtfTuningTemperatureErrors =
                AlignDataFactory.Instance.GetCalFile("YtfTuningTemperatureErrors") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (YtfTuningTemperatureErrors != null)
            {
                YtfTuningTemperatureErrors.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(
                    YtfTuningTemperatureErrorsRowChanged);
            }
            var yTFPresweepFreqCoeffs = AlignDataFactory.Instance.GetCalFile("YTFPresweepFreqCoeffs") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (yTFPresweepFreqCoeffs != null)
            {
                yTFPresweepFreqCoeffs.ItemChanged += YTFPresweepFreqCoeffsRowChanged;
            }

            var ytfDelayCompDefaults = AlignDataFactory.Instance.GetCalFile("YtfDelayCompDefaults") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (ytfDelayCompDefaults != null)
            {
                ytfDelayCompDefaults.ItemChanged += YtfDelayCompDefaultsRowChanged;
            }

            var systemTemperature = AlignDataFactory.Instance.GetCalFile("SystemTemperature") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (systemTemperature != null)
            {
                systemTemperature.ItemChanged += SystemTemperatureRowChanged;
            }

            var ytfDelayParameters = AlignDataFactory.Instance.GetCalFile("YTFDelayParameters") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (ytfDelayParameters != null)
            {
                ytfDelayParameters.ItemChanged += YTFDelayParametersRowChanged;
            }
            // Stored without a null check. PreselectorBypassDelay and SystemDelay in bypass depend
            // on it being present.
            m_RFPathDelays = AlignDataFactory.Instance.GetCalFile("RFPathDelays") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;

            // Objects whose Name contains "PredictSettings" keep their cal-file subscriptions but
            // bind no latch and leave m_Synth, m_ToronadoTrigger, m_BusCtrl and
            // m_hardwareStatistics null. Setters that check Bound then change neither hardware nor
            // cache.
            if (this.Name.IndexOf("PredictSettings") >= 0)
            {
                return;
            }

            //YTF Digital interface latches
            YtfFilterSelectLatch.Bind(hwMgr);
            YtfDriveEnableLatch.Bind(hwMgr);

            YtfSweepEnableLatch.Bind(hwMgr);

            YtfDehysteresisEnableLatch.Bind(hwMgr);

            YtfPostDehysteresisSettlingEnableLatch.Bind(hwMgr);
            
            YtfTemperatureCompensationEnableLatch.Bind(hwMgr);
            YtfDelayCompensationEnableLatch.Bind(hwMgr);

            YtfHysteresisCompensationEnableLatch.Bind(hwMgr);


            YtfResetSweepStrobeLatch.Bind(hwMgr);
            YtfStartFreqLatch.Bind(hwMgr);
            YtfStopFreqLatch.Bind(hwMgr);
            YtfStepFreqLatch.Bind(hwMgr);
            YtfSweepRateLatch.Bind(hwMgr);
            YtfDelayLatch.Bind(hwMgr);
            YtfDehysteresisPulsePeriodLatch.Bind(hwMgr);
            YtfFrequencyLatch.Bind(hwMgr);
            YtfTuningSlopeLatch.Bind(hwMgr);
            YtfTuningOffsetLatch.Bind(hwMgr);
            YtfCurrentTemperatureLatch.Bind(hwMgr);
            YtfTableOffsetAddressLatch.Bind(hwMgr);
            YtfTableOffsetWriteDataLatch.Bind(hwMgr);
            YtfTableOffsetReadDataLatch.Bind(hwMgr);
            YtfPostDehysteresisSettlingAddressLatch.Bind(hwMgr);
            YtfPostDehysteresisSettlingWriteDataLatch.Bind(hwMgr);
            YtfPostDehysteresisSettlingReadDataLatch.Bind(hwMgr);
            YtfTemperatureCompensationAddressLatch.Bind(hwMgr);
            YtfTemperatureCompensationWriteDataLatch.Bind(hwMgr);
            YtfTemperatureCompensationReadDataLatch.Bind(hwMgr);
            YtfDelayCompensationAddressLatch.Bind(hwMgr);
            YtfDelayCompensationWriteDataLatch.Bind(hwMgr);
            YtfDelayCompensationReadDataLatch.Bind(hwMgr);
            YtfDelayCompensationRamEnable.Bind(hwMgr);

            m_YtfDelayCompensationRamSlopeAdjustLatch.Bind(hwMgr);
            m_YtfDelayCompensationRamRateDividerLatch.Bind(hwMgr);

            YtfScanUpSettleTimeLatch.Bind(hwMgr);
            YtfScanUpSweepRateNormalLatch.Bind(hwMgr);
            YtfScanUpSweepRateAccuracyLatch.Bind(hwMgr);
            YtfScanUpSweepRateAlignmentLatch.Bind(hwMgr);
            YtfAccuracyModeLatch.Bind(hwMgr);
            YtfDelayCompSlowSweepRateLatch.Bind(hwMgr);
            YtfDelayCompSlowSweepStepLatch.Bind(hwMgr);
            YtfDelayCompLowFreqLatch.Bind(hwMgr);
            YtfDelayCompLowFreqStepLatch.Bind(hwMgr);
            YtfDelayCompSweepRate1Latch.Bind(hwMgr);
            YtfDelayCompFreq1Latch.Bind(hwMgr);
            YtfDelayCompFreqStep1Latch.Bind(hwMgr);
            YtfDelayCompSweepRate2Latch.Bind(hwMgr);
            YtfDelayCompFreq2Latch.Bind(hwMgr);
            YtfDelayCompFreqStep2Latch.Bind(hwMgr);
            YtfDelayCompSweepRate3Latch.Bind(hwMgr);
            YtfDelayCompFreq3Latch.Bind(hwMgr);
            YtfDelayCompFreqStep3Latch.Bind(hwMgr);
            YtfDelayCompSlopeRampFreqLatch.Bind(hwMgr);
            YtfDelayCompSlopeRampLatch.Bind(hwMgr);
            YtfDelayCompSlopeLatch.Bind(hwMgr);
            YtfDelayCompReserved1Latch.Bind(hwMgr);
            YtfDelayCompReserved2Latch.Bind(hwMgr);
            YtfDelayCompReserved3Latch.Bind(hwMgr);
            YtfDelayCompReserved4Latch.Bind(hwMgr);

            YtfBand0ParkFrequencyLatch.Bind(hwMgr);

            YtfRampDacLatch.Bind(hwMgr);
            YtfRampDacReadbackLatch.Bind(hwMgr);
            YtfDehysteresisPulseShapeLatch.Bind(hwMgr);
            YtfDehysteresisMaxFreqLatch.Bind(hwMgr);


            YtfDelayCompBandSelectLatch.Bind(hwMgr);
            YtfDelayCompBand1StepLatch.Bind(hwMgr);
            YtfDelayCompBand1SlopeLatch.Bind(hwMgr);
            YtfDelayCompBand1RampLatch.Bind(hwMgr);
            YtfDelayCompBand1RampTimeLatch.Bind(hwMgr);
            YtfDelayCompBand2StepLatch.Bind(hwMgr);
            YtfDelayCompBand2SlopeLatch.Bind(hwMgr);
            YtfDelayCompBand2RampLatch.Bind(hwMgr);
            YtfDelayCompBand2RampTimeLatch.Bind(hwMgr);
            YtfDelayCompBand3StepLatch.Bind(hwMgr);
            YtfDelayCompBand3SlopeLatch.Bind(hwMgr);
            YtfDelayCompBand3RampLatch.Bind(hwMgr);
            YtfDelayCompBand3RampTimeLatch.Bind(hwMgr);
            YtfDelayCompBand4StepLatch.Bind(hwMgr);
            YtfDelayCompBand4SlopeLatch.Bind(hwMgr);
            YtfDelayCompBand4RampLatch.Bind(hwMgr);
            YtfDelayCompBand4RampTimeLatch.Bind(hwMgr);


            YtfDelayCompBand1StepScanLatch.Bind(hwMgr);
            YtfDelayCompBand1SlopeScanLatch.Bind(hwMgr);
            YtfDelayCompBand1RampScanLatch.Bind(hwMgr);
            YtfDelayCompBand1RampTimeScanLatch.Bind(hwMgr);
            YtfDelayCompBand2StepScanLatch.Bind(hwMgr);
            YtfDelayCompBand2SlopeScanLatch.Bind(hwMgr);
            YtfDelayCompBand2RampScanLatch.Bind(hwMgr);
            YtfDelayCompBand2RampTimeScanLatch.Bind(hwMgr);
            YtfDelayCompBand3StepScanLatch.Bind(hwMgr);
            YtfDelayCompBand3SlopeScanLatch.Bind(hwMgr);
            YtfDelayCompBand3RampScanLatch.Bind(hwMgr);
            YtfDelayCompBand3RampTimeScanLatch.Bind(hwMgr);
            YtfDelayCompBand4StepScanLatch.Bind(hwMgr);
            YtfDelayCompBand4SlopeScanLatch.Bind(hwMgr);
            YtfDelayCompBand4RampScanLatch.Bind(hwMgr);
            YtfDelayCompBand4RampTimeScanLatch.Bind(hwMgr);

            YtfDelayCompStepScanAdjust.Bind(hwMgr);

            // These two latches are optional and are bound only when assigned.
            if (YtfScanUpSettlingTimeAccuracy != null)
            {
                YtfScanUpSettlingTimeAccuracy.Bind(hwMgr);
            }
            if (YtfScanUpSettlingTimeAlignment != null)
            {
                YtfScanUpSettlingTimeAlignment.Bind(hwMgr);
            }
            // Each hardware lookup uses an as-cast, so an absent or differently typed object
            // leaves the field null. TriggerIntSweep and the characterization setters check for
            // that null.
            m_Synth = hwMgr.GetHardware("Synthesizer") as Synthesizer;

            m_ToronadoTrigger = hwMgr.GetHardware("ToronadoTrigger") as HADS.SigAcq.ToronadoTrigger;

            m_FECapabilitiesContainer = hwMgr.GetHardware("FECapabilitiesContainer") as FECapabilitiesContainer;
            m_hardwareStatistics = hwMgr.GetHardware("HardwareStatistics") as HardwareStatistics;
            if (m_FECapabilitiesContainer != null)
            {
                m_FrontEndComponentDelegate = new FrontEndComponentHandler(m_FECapabilitiesContainer.AddFrontEndCapability);
            }

            // Only the presence of RFPreselector matters; the object itself is not kept.
            RFPreselector rfPreselector = hwMgr.GetHardware("RFPreselector") as RFPreselector;
            if (rfPreselector != null)
            {
                m_SlowScanUpSettlingTime = true;
            }

            // The bus controller is found by this object's Suffix and is required by
            // LoadDelayCompRam.
            m_BusCtrl = hwMgr.GetIlbController(this.Suffix) as ILBControl;
        }

        /// <summary>
        /// Performs initialization on the Ytf
        /// </summary>
        public override void Init()
        {
            // With m_sync true every setter below writes to the hardware even when its cache
            // already holds the requested value.
            m_sync = true;
            if (this.Name.IndexOf("PredictSettings") >= 0)
            {
                return; //do not set sync back to false since PreselectorStateManager.ApplySettings(bool) assumes sync still to be true
            }
            // This assignment reaches the overridable PreselectorRoute; in this class the setter
            // discards it.
            this.PreselectorRoute = Preselector.PreselectorRouteSelectEnum.Presel;
            this.SweepEnable = false;
            this.PostDehysteresisSettlingEnable = true;
            this.TemperatureCompensationEnable = false;
            this.FilterSelect = Ytf.YtfFilterSelectEnum.Wide10kHzLPF;
            this.DriveEnable = true;
            this.DehysteresisEnable = true;
            this.DelayCompensationEnable = true;
            this.HysteresisCompensationEnable = true;
            m_RFPreselStepFreq = 0.0;
            m_RFPreselStartFreq = 0.0;
            this.PreselectorSweepAccuracyMode = PreselectorSweepAccuracyModeEnum.NormalSweepAccuracyMode;
            // Reports the preselector as present and the bypass as PreselectorBypassPresent says,
            // only when Bind created the delegate.
            if (m_FrontEndComponentDelegate != null)
            {
                m_FrontEndComponentDelegate(FrontEndCapabilityEnum.Preselector, true);
                m_FrontEndComponentDelegate(FrontEndCapabilityEnum.PreselectorBypass, this.PreselectorBypassPresent);
            }

            // Returning m_sync to false restores change-only writes for later calls.
            m_sync = false;
        }

        /// <summary>
        /// Gives every LO segment of every sweep segment a PreselectorSegment. Parked or bypassed
        /// use yields one active centre tune. Small spans with a dual-loop LO yield stepped fixed
        /// tunes per LO segment, and everything else yields swept segments that may back up below
        /// the acquisition start.
        /// </summary>
        public override void PreviewFullSweep(IList<SweepSegmentInfo> segments)
        {
            IEnumerator enumerator = segments.GetEnumerator();
            m_firstSegmentWithPreselectorInfo = true;
            bool hasFirstDataAcqSegment = false;
            // Reads the first sweep segment only to learn its LO mode, then recreates the
            // enumerator so the loops below start from the first segment again.
            enumerator.MoveNext();
            SweepSegmentInfo sweepSegmentInfo = (SweepSegmentInfo)enumerator.Current;
            bool dualLoop = Synthesizer.DualLoop(sweepSegmentInfo.LOMode);
            enumerator = segments.GetEnumerator();
            // Parked, external-mixing or bypass mode builds a single active fixed-tune segment and
            // returns before the stepped and swept branches.
            if ((this.ParkPreselector == true || this.ExternalMixingBypass == true) || (this.PreselectorRoute == PreselectorRouteSelectEnum.PreselBypass))
            {
                //we need single PreselectorSegment matching the length of the last DataAcqSegment to compute the correct sweep rate 
                bool skipCreatePreselSegment = false;
                // External mixing and bypass set the skip flag at once, so every sweep segment
                // receives only an inactive placeholder.
                if ((this.ExternalMixingBypass == true) || (this.PreselectorRoute == PreselectorRouteSelectEnum.PreselBypass))
                {
                    skipCreatePreselSegment = true;
                }
                while (enumerator.MoveNext())
                {
                    sweepSegmentInfo = (SweepSegmentInfo)enumerator.Current;
                    PreselectorSegment preselectorSegment = new PreselectorSegment();

                    preselectorSegment.ScanUpSweepRateNormal = m_scanUpRateNormal;
                    preselectorSegment.DelayCompStepAdjustScan = 0;

                    // Only the first sweep segment gets the active centre tune; the flag then
                    // makes every later segment an inactive placeholder.
                    if (!skipCreatePreselSegment)
                    {
                        preselectorSegment.PreselectorActive = true;
                        SweepSegmentInfo lastSegmentInfo = segments[segments.Count - 1];
                        preselectorSegment.StartFreq = this.UserCenterFrequencyInHz;
                        preselectorSegment.StopFreq = this.UserCenterFrequencyInHz;
                        preselectorSegment.DataAcqStartFreq = preselectorSegment.StartFreq;
                        preselectorSegment.DataAcqStopFreq = preselectorSegment.StartFreq;
                        // Start and stop are equal here, so the step is 0 divided by NBuckets - 1.
                        preselectorSegment.StepFreq = (preselectorSegment.DataAcqStopFreq - preselectorSegment.DataAcqStartFreq) / (sweepSegmentInfo.NBuckets - 1);
                        preselectorSegment.SteppedSegment = false;
                        // The dwell is the longer of the last sweep segment's time and this one's,
                        // so the single tune covers the longest acquisition.
                        double max = lastSegmentInfo.SweepTime;
                        if (max < sweepSegmentInfo.SweepTime)
                        {
                            max = sweepSegmentInfo.SweepTime;
                        }
                        preselectorSegment.DataAcqSweepTime = max;
                        skipCreatePreselSegment = true;
                    }
                    sweepSegmentInfo.PreselectorSegments.Add(preselectorSegment);
                }
                return;
            }

            // Spans at or below 10 MHz with a dual-loop LO are tuned in steps: each LO segment
            // gets a fixed tune at its own centre.
            if ((this.UserSpanInHz <= sm_steppedYtfSpanLimit) && dualLoop)
            {
                while (enumerator.MoveNext())
                {
                    sweepSegmentInfo = (SweepSegmentInfo)enumerator.Current;
                    IEnumerator enumeratorLO = sweepSegmentInfo.LOSegments.GetEnumerator();
                    while (enumeratorLO.MoveNext())
                    {
                        LODataAcqSegment loSegment = (LODataAcqSegment)enumeratorLO.Current;
                        PreselectorSegment preselectorSegment = new PreselectorSegment();
                        preselectorSegment.ScanUpSweepRateNormal = m_scanUpRateNormal;
                        preselectorSegment.DelayCompStepAdjustScan = 0;
                        // Active only if BandLock is positive, or BandLock is -1 and the route is
                        // not RFBand0, and PreselectorAvailable accepts the route. Otherwise the
                        // segment is added inactive.
                        if (((BandLock > 0 || (BandLock == -1 &&
                            sweepSegmentInfo.MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0)) && PreselectorAvailable(sweepSegmentInfo.MixFreqBandRoute)))
                        {
                            preselectorSegment.PreselectorActive = true;
                            // Centre of the LO acquisition range; an LO range of 10.000 to 10.004
                            // GHz gives a tune at 10.002 GHz.
                            double centerFreq = (loSegment.DataAcqStop.Freq + loSegment.DataAcqStart.Freq) / 2.0;
                            preselectorSegment.StartFreq = centerFreq;
                            preselectorSegment.StopFreq = centerFreq;
                            preselectorSegment.DataAcqStartFreq = centerFreq;
                            preselectorSegment.DataAcqStopFreq = centerFreq;
                            preselectorSegment.StepFreq = (preselectorSegment.DataAcqStopFreq - preselectorSegment.DataAcqStartFreq) / (sweepSegmentInfo.NBuckets - 1);
                            preselectorSegment.SteppedSegment = true;
                            double max = loSegment.DataAcqSweepTime;

                            if (max < sweepSegmentInfo.SweepTime)
                            {
                                max = sweepSegmentInfo.SweepTime;
                            }
                            preselectorSegment.DataAcqSweepTime = max;

                            //have to determine which clamped rate to use
                            if (preselectorSegment.StartFreq > 49e9)
                            {
                                // A start above 49e9 Hz replaces the m_scanUpRateNormal that was
                                // set when the segment was created.
                                preselectorSegment.ScanUpSweepRateNormal = m_scanUpRateNormalClampedRate;
                            }
                        }
                        sweepSegmentInfo.PreselectorSegments.Add(preselectorSegment);
                    }
                }
            }
            else
            {
                // Swept branch: the preselector follows each LO segment's acquisition range, and
                // its start may be moved below the acquisition start.
                while (enumerator.MoveNext())
                {
                    sweepSegmentInfo = (SweepSegmentInfo)enumerator.Current;

                    IEnumerator enumeratorLO = sweepSegmentInfo.LOSegments.GetEnumerator();
                    while (enumeratorLO.MoveNext())
                    {
                        LODataAcqSegment loSegment = (LODataAcqSegment)enumeratorLO.Current;
                        PreselectorSegment preselectorSegment = new PreselectorSegment();
                        preselectorSegment.ScanUpSweepRateNormal = m_scanUpRateNormal;

                        if (((BandLock > 0 || (BandLock == -1 && sweepSegmentInfo.MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0)) && PreselectorAvailable(sweepSegmentInfo.MixFreqBandRoute)))
                        {
                            preselectorSegment.PreselectorActive = true;
                            preselectorSegment.UseFreqStepRegister = sweepSegmentInfo.YtfFreqStepSegment;
                            preselectorSegment.StepFreqInHz = sweepSegmentInfo.YtfStepFreq;
                            preselectorSegment.StopFreq = loSegment.DataAcqStop.Freq;
                            preselectorSegment.DataAcqStartFreq = loSegment.DataAcqStart.Freq;
                            preselectorSegment.DataAcqStopFreq = loSegment.DataAcqStop.Freq;
                            preselectorSegment.DataAcqSweepTime = loSegment.DataAcqSweepTime;
                            preselectorSegment.Band = loSegment.RFBand;
                            preselectorSegment.SteppedSegment = false;
                            preselectorSegment.StepFreq = (preselectorSegment.DataAcqStopFreq - preselectorSegment.DataAcqStartFreq) / (sweepSegmentInfo.NBuckets - 1);
                            // The first active segment of the whole sweep gets false and every
                            // later active one gets true, because the flag spans all sweep
                            // segments.
                            preselectorSegment.BackedUpToStart = hasFirstDataAcqSegment;
                            hasFirstDataAcqSegment = true;


                            // A zero-width LO range is tuned exactly at its frequency with no
                            // backup.
                            if (loSegment.DataAcqStart.Freq == loSegment.DataAcqStop.Freq)
                            {
                                m_firstSegmentWithPreselectorInfo = false;
                                preselectorSegment.StartFreq = loSegment.DataAcqStart.Freq;
                            }
                            else
                            {
                                if (m_firstSegmentWithPreselectorInfo)
                                {

                                    m_firstSegmentWithPreselectorInfo = false;
                                }

                                preselectorSegment.StartFreq = preselectorSegment.DataAcqStartFreq;
                                // Unless tracking generator state or RF preselector step mode is
                                // active, the start is lowered by BackupFreq. For example, a 42e6
                                // Hz backup from 10e9 starts the sweep at 9.958e9 Hz.
                                if (!loSegment.TGState && !loSegment.RFPreselStepMode)
                                {
                                    preselectorSegment.StartFreq -= this.BackupFreq(preselectorSegment);
                                }
                            }


                            //have to determine which clamped rate to use
                            if (preselectorSegment.StartFreq > 49e9)
                            {
                                preselectorSegment.ScanUpSweepRateNormal = m_scanUpRateNormalClampedRate;
                            }
                        }
                        sweepSegmentInfo.PreselectorSegments.Add(preselectorSegment);
                    }
                }
            }
        }

        /// <summary>
        /// Routes whose numeric value lies from 7 to 21 inclusive, and DirectConversionBand, have
        /// no preselector; every other route has one.
        /// </summary>
        private bool PreselectorAvailable(MixFreqBandRouteSelectEnum band)
        {
            bool retVal = true;
            if (((int)band > 6 && (int)band < 22) || band == MixFreqBandRouteSelectEnum.DirectConversionBand)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Pairs each PreselectorSegment with the LO segment at the same index, so PreviewFullSweep
        /// must have created the two lists in parallel. Only active segments are converted to
        /// register counts and collected.
        /// </summary>
        public override void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            m_firstSegmentWithPreselectorInfo = true;
            ArrayList list = new ArrayList();
            for (int swpIdx = 0; swpIdx < segments.Count; swpIdx++)
            {
                SweepSegmentInfo sweepSegmentInfo = segments[swpIdx];
                bool lastSweepSegment = (swpIdx == (segments.Count - 1));
                for (int preSegIdx = 0; preSegIdx < sweepSegmentInfo.PreselectorSegments.Count; preSegIdx++)
                {
                    PreselectorSegment preselectorSegment = (PreselectorSegment)sweepSegmentInfo.PreselectorSegments[preSegIdx];
                    LODataAcqSegment loSegment = (LODataAcqSegment)sweepSegmentInfo.LOSegments[preSegIdx];

                    if (preselectorSegment.PreselectorActive)
                    {

                        // Dehysteresis is set up unless this is still the first segment with a
                        // slow sweep and a small backup. A rate above
                        // m_sweepRateInHzPerSecDehysterisisThreshold, or PreSweepTime times
                        // SweepRate above the backup threshold, also forces it.
                        if (!m_firstSegmentWithPreselectorInfo
                            || (preselectorSegment.SweepRate > m_sweepRateInHzPerSecDehysterisisThreshold)
                            || preselectorSegment.PreSweepTime * preselectorSegment.SweepRate > m_backupPresweepFrequencyInHzDehysterisisThreshold)
                        {
                            // On the dehysteresis path the delay excludes the presweep difference,
                            // and the pulse width in milliseconds becomes the period in seconds.
                            // For example, 2 ms becomes 0.002 s and 1250 register counts.
                            preselectorSegment.DelayAfterSweepBeforeDataAcq = ComputeDelayAfterINT_SWPInSecs(false, preselectorSegment, loSegment);
                            preselectorSegment.DehysteresisPulsePeriod = m_dehysteresisPulseWidthInMilliSecs / 1000;
                            preselectorSegment.DehysteresisPulsePeriodRegister = ComputeDehysteresisPeriod4Register(preselectorSegment.DehysteresisPulsePeriod);
                            m_firstSegmentWithPreselectorInfo = false;
                        }
                        else
                        {
                            // On the first slow segment the delay absorbs the difference between
                            // LO and preselector presweep. The flag stays set, so the next segment
                            // is tested again.
                            preselectorSegment.DelayAfterSweepBeforeDataAcq = ComputeDelayAfterINT_SWPInSecs(true, preselectorSegment, loSegment);
                        }

                        preselectorSegment.StartFreqRegister = ComputeFreqCount4Register(preselectorSegment.StartFreq);
                        preselectorSegment.StopFreqRegister = ComputeFreqCount4Register(preselectorSegment.StopFreq);
                        preselectorSegment.DelayAfterINT_SWPRegister = ComputeDelayAfterINT_SWP4Register(preselectorSegment.DelayAfterSweepBeforeDataAcq);
                        // SweepRate divided by 1e9 is the input ComputeSweepRate4Register scales
                        // by 2.3981e-7.
                        preselectorSegment.SweepRateRegister = ComputeSweepRate4Register(preselectorSegment.SweepRate / 1e9);
                        preselectorSegment.ScanUpSettlingTimeRegister = ComputeScanUpSettlingTime(sweepSegmentInfo, loSegment.RFPreselStepMode);
                        preselectorSegment.ScanUpSettlingTimeRegisterAccuracy = ComputeScanUpSettlingTimeAccuracy(sweepSegmentInfo);
                        preselectorSegment.UseFreqStepRegister = sweepSegmentInfo.YtfFreqStepSegment;
                        // A step register value is computed only for frequency-step segments that
                        // are not the last sweep segment; all others get 0.
                        if (sweepSegmentInfo.YtfFreqStepSegment && !lastSweepSegment)
                        {
                            preselectorSegment.StepFreqRegister =
                                    ComputeStepFreqRegister(sweepSegmentInfo.YtfStepFreq);
                        }
                        else
                        {
                            preselectorSegment.StepFreqRegister = 0;
                        }

                        if (!this.DisableStepScanAdjust && !DelayCompRamEnabled)
                        {
                            int userStartBand = preselectorSegment.Band;
                            // User start is centre minus half span: a 10e9 centre with a 2e9 span
                            // gives 9e9.
                            double userStartFreq = this.UserCenterFrequencyInHz - this.UserSpanInHz / 2.0;
                            int userStartedBand = MapUserStartFreqToHarmonicBand(userStartFreq);

                            // Arguments pass the band mapped from the user start as userStartBand
                            // and the segment's own band as band, which is the order
                            // ConstructHashKey uses inside.
                            double computedStep = CalculateDelayCompStepAdjustScan(userStartFreq, userStartedBand, userStartBand);

                            // Only a positive step is scaled by SweepRateFactor and rounded; zero
                            // or negative steps leave no adjustment.
                            if (computedStep > 0)
                            {
                                preselectorSegment.DelayCompStepAdjustScan = (int)Math.Round(preselectorSegment.SweepRateFactor * computedStep);
                            }
                            else
                            {
                                preselectorSegment.DelayCompStepAdjustScan = 0;
                            }

                            //Determine additional step adjust if we had a backup to start
                            if (preselectorSegment.BackedUpToStart)
                            {
                                // Segments that backed up to start also receive a band-offset
                                // adjustment from DetermineAdditionalStepAdjust.
                                preselectorSegment.AdditionalStepAdjust = DetermineAdditionalStepAdjust(preselectorSegment);
                            }
                        }


                        list.Add(preselectorSegment);
                    }
                }
            }
            // Stores only the active segments, in sweep order, into the base class's segment
            // array.
            m_PreselectorSegments = (PreselectorSegment[])list.ToArray(typeof(PreselectorSegment));
        }

        /// <summary>
        /// Rounds multiplier × SweepRateFactor × offset from band start in GHz: 3 × 2 × 1.5 gives
        /// 9.
        /// </summary>
        protected virtual int DetermineAdditionalStepAdjust(PreselectorSegment preselectorSegment)
        {
            //Offset from band start in GHz
            double offset = GetSegmentOffsetFromBandEdge_GHz(preselectorSegment);

            return (int)Math.Round(RetrieveAdditionalStepAdjust(preselectorSegment.Band) * preselectorSegment.SweepRateFactor * offset);
        }

        /// <summary>
        /// Acquisition start minus band start, in GHz: 9.5e9 with a band start of 8.0e9 gives 1.5.
        /// </summary>
        protected double GetSegmentOffsetFromBandEdge_GHz(PreselectorSegment preselectorSegment)
        {
            return (preselectorSegment.DataAcqStartFreq - m_BandStartFrequencies[preselectorSegment.Band]) / 1.0e9;
        }

        /// <summary>
        /// Programs one sweep segment. Frequency-step segments after the first change only the step
        /// and settling registers, tracking generator or step mode gets a forced fixed tune, and
        /// everything else chooses BFC and goes through ProgramPreselector.
        /// </summary>
        public override void SetupSweep(SweepSegmentInfo segment)
        {
            // The slope hook runs once per sweep segment and only when its first preselector
            // segment is active; in this class it does nothing.
            if (segment.PreselectorSegments.Count > 0)
            {
                PreselectorSegment firstSegment = (PreselectorSegment)segment.PreselectorSegments[0];
                if (firstSegment.PreselectorActive)
                {
                    AdjustPreselectorSlope();
                }
            }

            for (int preSegIdx = 0; preSegIdx < segment.PreselectorSegments.Count; preSegIdx++)
            {
                LODataAcqSegment loSegment = (LODataAcqSegment)segment.LOSegments[preSegIdx];
                // Searches forward for the first DataAcq LO segment, so a band change that passes
                // through tune and step segments still programs from acquisition data. If none is
                // found, the segment at the same index is kept.
                for (int i = preSegIdx; i < segment.LOSegments.Count; i++)
                {
                    if (((LODataAcqSegment)segment.LOSegments[i]).SegmentType == SegmentType.DataAcq)
                    {
                        //this is done to get the correct dataacqsegment information for any band transitions which do go from tune seg to step seg to data acq seg
                        loSegment = (LODataAcqSegment)segment.LOSegments[i];
                        break;
                    }
                }
                PreselectorSegment preselectorSegment = (PreselectorSegment)segment.PreselectorSegments[preSegIdx];
                // Returns from the whole method after the first preselector segment, so any later
                // segments in this sweep segment are not programmed.
                if (segment.Index > 0 && segment.YtfFreqStepSegment)
                {
                    StepFreqReg = preselectorSegment.StepFreqRegister;
                    ScanUpSettleTimeReg = ComputeScanUpSettlingTime(segment, false);
                    return;
                }

                // Tracking generator or step mode tunes to a fixed start. m_sync is raised after
                // the settling and dehysteresis writes, so only the writes that follow are forced.
                if ((loSegment.TGState || loSegment.RFPreselStepMode) && preselectorSegment.PreselectorActive)
                {
                    ScanUpSettleTimeReg = preselectorSegment.ScanUpSettlingTimeRegister;
                    DehysteresisPulsePeriodReg = preselectorSegment.DehysteresisPulsePeriodRegister;
                    m_sync = true;
                    SweepEnable = false;
                    SweepRateReg = preselectorSegment.SweepRateRegister;
                    // Rounds step × 2^32 / 6.75e9, so a 1e6 Hz step gives 636.
                    StepFreqReg = (uint)Math.Round(preselectorSegment.StepFreq * Math.Pow(2, 32) / 6.75e9);
                    FreqReg = ComputeFreqCount4Register(preselectorSegment.StartFreq);
                    if (loSegment.RFPreselStepMode)
                    {
                        // Resetting the accumulator before the start keeps later RFPreselFreqStep
                        // calls relative to this segment's start.
                        ResetRFPreselFreqStep = 0;
                        RFPreselStartFreq = preselectorSegment.StartFreq;
                    }
                    m_sync = false;
                }
                else
                {
                    if (preselectorSegment.PreselectorActive)
                    {
                        // BFC is requested for a single active segment within BfcSpanLimit,
                        // outside bypass, when UseBfcIfDesired is set. The LO must run dual loop,
                        // or the synthesizer must lack dual loop and run in External mode with a
                        // positive span.
                        if (Synthesizer.DualLoop(loSegment.LOMode) && segment.PreselectorSegments.Count == 1 &&
                             (UserStopFrequency - UserStartFrequency) <= BfcSpanLimit
                            && PreselectorRoute != PreselectorRouteSelectEnum.PreselBypass && preselectorSegment.UseBfcIfDesired)
                        {
                            setupBfc(true);
                        }
                        else if (!m_Synth.DualLoopCapable() && loSegment.LOMode == LOMode.External && segment.PreselectorSegments.Count == 1 &&
                             (UserStopFrequency - UserStartFrequency) > 0 && (UserStopFrequency - UserStartFrequency) <= BfcSpanLimit
                            && PreselectorRoute != PreselectorRouteSelectEnum.PreselBypass && preselectorSegment.UseBfcIfDesired)
                        {
                            setupBfc(true);
                        }
                        else
                        {
                            setupBfc(false);
                        }
                    }
                    // Inactive segments also reach ProgramPreselector, which parks them unless
                    // ParkPreselector is set.
                    ProgramPreselector(preselectorSegment, preSegIdx);
                }
            }
        }

        /// <summary>
        /// Parks at m_ytfOffFrequency through the band-0 park register, which clears the other
        /// frequency caches, and then stops sweeping.
        /// </summary>
        public override void DisableStateMachine()
        {
            Band0ParkFreqReg = ComputeFreqCount4Register(m_ytfOffFrequency);
            SweepEnable = false;
        }

        /// <summary>
        /// Base hook with no effect; the caller passes whether BFC was requested.
        /// </summary>
        protected virtual void setupBfc(bool bfcRequested)
        {
        }

        /// <summary>
        /// Returns the stored factor for the band pair times the distance in GHz from the started
        /// band's start, clamped to the range 0 to m_MaxStartDelta. Two band pairs then raise that
        /// distance to a minimum.
        /// </summary>
        protected virtual double CalculateDelayCompStepAdjustScan(double userStartFreq, int userStartBand, int band)
        {

            double computedStep = 0.0;
            double deltaInFrontEndFreq = 0.0;
            double prevComputedStep = 0.0;

            // The key packs band into the high nibble and userStartBand into the low one, matching
            // how factors are stored in m_stepFactors.
            object hashKey = ConstructHashKey(band, userStartBand);
            if (m_stepFactors != null)
            {
                if (m_stepFactors.ContainsKey(hashKey))
                {
                    prevComputedStep = Convert.ToDouble(m_stepFactors[hashKey]);
                }
                else
                {
                    prevComputedStep = 0.0;
                }


                // Both frequencies are in GHz here. For example, a start of 5.0e9 against a band
                // start of 3.6e9 gives 1.4.
                deltaInFrontEndFreq = (userStartFreq / 1.0e9 - m_BandStartFrequencies[userStartBand] / 1.0e9);


                if (deltaInFrontEndFreq < 0)
                {
                    deltaInFrontEndFreq = 0;
                }

                // The minimums below are applied after this cap, so they take effect even when
                // they exceed m_MaxStartDelta.
                if (deltaInFrontEndFreq > m_MaxStartDelta)
                {
                    deltaInFrontEndFreq = m_MaxStartDelta;
                }

                //Band 2/3 crossing of doom!
                if (userStartBand == 3 && band == 4) //Band 2 to/thru Band 3
                {
                    // Starting in band 3 and sweeping in band 4 raises the distance to at least
                    // 1.5; in the 1.4 example a factor of 10 then yields 15.
                    if (deltaInFrontEndFreq <= 1.5)
                    {
                        deltaInFrontEndFreq = 1.5;
                    }
                }

                //Band 4/5 crossing of doom!
                if (userStartBand == 5 && band == 6)
                {
                    // Starting in band 5 and sweeping in band 6 raises the distance to at least
                    // 4.0.
                    if (deltaInFrontEndFreq <= 4.0)
                    {
                        deltaInFrontEndFreq = 4.0;
                    }
                }
            }

            computedStep = prevComputedStep * deltaInFrontEndFreq;

            return computedStep;
        }

        /// <summary>
        /// Writes the address and then the data, and caches the value only when both latches are
        /// bound. There is no change check, so every call writes.
        /// </summary>
        protected void SetArrTuningOffsetLookupTableData(uint index, int value)
        {
            if ((YtfTableOffsetAddressLatch != null) && YtfTableOffsetAddressLatch.Bound
                && (YtfTableOffsetWriteDataLatch != null) && YtfTableOffsetWriteDataLatch.Bound)
            {
                YtfTableOffsetAddressLatch.Set(index);
                YtfTableOffsetWriteDataLatch.Set(value);
                m_ArrTuningOffsetLookupTableData[(int)index] = value;
            }
        }

        /// <summary>
        /// Writes one segment to hardware. preselectorSegmentCount is the segment's position; it
        /// gates the reset strobe on the first segment. An active segment gets either a fixed tune
        /// or a sweep, and an inactive one parks unless ParkPreselector is set.
        /// </summary>
        protected virtual void ProgramPreselector(PreselectorSegment preselectorSegment, int preselectorSegmentCount)
        {
            // Clears the step register first so a step from an earlier segment is not carried into
            // this one; it is restored below only when the segment uses the step register.
            StepFreqReg = 0;
            if (preselectorSegment.PreselectorActive)
            {
                ScanUpSettleTimeReg = preselectorSegment.ScanUpSettlingTimeRegister;
                ScanUpSettlingTimeAccuracyReg = preselectorSegment.ScanUpSettlingTimeRegisterAccuracy;
                DehysteresisPulsePeriodReg = preselectorSegment.DehysteresisPulsePeriodRegister;
                // Records the programmed start per band, which PreselStartFreqForLastBandRequest
                // then exposes.
                m_LastStartFreqForBand[preselectorSegment.Band] = preselectorSegment.StartFreq;

                // A user span at or below the dehysteresis minimum, parking, or a stepped segment
                // gives a fixed tune at the segment centre instead of a sweep.
                if (this.UserSpanInHz <= m_dehysteresisPulseMinSpanInHz || this.ParkPreselector || preselectorSegment.SteppedSegment)
                {
                    SweepEnable = false;
                    // Midpoint of start and stop: 10e9 and 10.2e9 give 10.1e9. The same value
                    // seeds RFPreselStartFreq for later step-mode stepping.
                    double centerFreq = preselectorSegment.StartFreq + (preselectorSegment.StopFreq - preselectorSegment.StartFreq) * 0.5;
                    uint centerFreqRegister = ComputeFreqCount4Register(centerFreq);
                    SweepRateReg = preselectorSegment.SweepRateRegister;
                    FreqReg = centerFreqRegister;
                    RFPreselStartFreq = centerFreq;
                }
                else
                {
                    // Sweep enable is set before start, stop, rate and delay are written.
                    SweepEnable = true;
                    StartFreqReg = preselectorSegment.StartFreqRegister;
                    StopFreqReg = preselectorSegment.StopFreqRegister;
                    SweepRateReg = preselectorSegment.SweepRateRegister;
                    DelayReg = preselectorSegment.DelayAfterINT_SWPRegister;

                    // The reset strobe is pulsed only for the first segment, and only when the
                    // current or the previous span reaches the dehysteresis minimum.
                    if (preselectorSegmentCount == 0 &&
                        (this.UserSpanInHz >= m_dehysteresisPulseMinSpanInHz || m_previousSweepSpanInHz >= m_dehysteresisPulseMinSpanInHz))
                    {
                        YtfResetSweepStrobeLatch.Set(0);
                    }

                    // With the RAM enabled, bands 1 to 4 each load their own table and divider.
                    // Other bands leave the RAM contents unchanged while the enable latch is still
                    // set.
                    if (DelayCompRamEnabled)
                    {
                        YtfDelayCompensationRamEnable.Set((byte)1);
                        switch (preselectorSegment.Band)
                        {
                            case 1:
                                LoadDelayCompRam(DelayCompRamBand1);
                                // Writes the divider minus one, so the default divider of 1 goes
                                // to the latch as 0.
                                m_YtfDelayCompensationRamRateDividerLatch.Set(DelayCompRamRateDividers[1] - 1);
                                break;
                            case 2:
                                LoadDelayCompRam(DelayCompRamBand2);
                                m_YtfDelayCompensationRamRateDividerLatch.Set(DelayCompRamRateDividers[2] - 1);
                                break;
                            case 3:
                                LoadDelayCompRam(DelayCompRamBand3);
                                m_YtfDelayCompensationRamRateDividerLatch.Set(DelayCompRamRateDividers[3] - 1);
                                break;
                            case 4:
                                LoadDelayCompRam(DelayCompRamBand4);
                                m_YtfDelayCompensationRamRateDividerLatch.Set(DelayCompRamRateDividers[4] - 1);
                                break;
                        }
                    }
                    else
                    {
                        YtfDelayCompensationRamEnable.Set((byte)0);
                    }
                }

                // Restores the step register cleared at entry when the segment steps by register.
                if (preselectorSegment.UseFreqStepRegister)
                {
                    StepFreqReg = preselectorSegment.StepFreqRegister;
                }
            }
            else if (!this.ParkPreselector)
            {
                // An inactive segment turns BFC off, parks at m_ytfOffFrequency and stops
                // sweeping.
                setupBfc(false);
                Band0ParkFreqReg = ComputeFreqCount4Register(m_ytfOffFrequency);
                SweepEnable = false;
                m_prevIQPairsOrPresActive = false;
            }
            // The span is recorded whichever branch ran, for the next call's reset-strobe test.
            m_previousSweepSpanInHz = this.UserSpanInHz;
        }

        /// <summary>
        /// Builds one sweep segment, lets the synthesizer fill its LO segments, runs the preview
        /// and initialize passes, then programs and triggers each preselector segment with a
        /// software wait around every trigger. nBuckets is not read.
        /// </summary>
        public override void SetupSweep(double startFrequency, double stopFrequency, double sweepTime, int nBuckets)
        {
            SweepSegmentInfo[] sweepSegments = new SweepSegmentInfo[1];
            if (m_Synth != null)
            {
                SweepSegmentInfo sweepSegment = new SweepSegmentInfo();
                sweepSegment.StartFreq = startFrequency;
                sweepSegment.StopFreq = stopFrequency;
                sweepSegment.SweepTime = sweepTime;

                List<SweepSegmentInfo> segmentList = new List<SweepSegmentInfo>();
                segmentList.Add(sweepSegment);

                // The synthesizer preview must run first because PreviewFullSweep reads the LO
                // segments and LO mode it fills in.
                m_Synth.PreviewFullSweep(segmentList);

                sweepSegments = segmentList.ToArray();
            }

            this.PreviewFullSweep(sweepSegments);
            this.InitializeFullSweep(sweepSegments);

            IEnumerator enumerator = sweepSegments.GetEnumerator();

            while (enumerator.MoveNext())
            {
                // Timing state is reset per sweep segment, so the first preselector segment of
                // each one uses the presweep wait.
                double waitTime = 0.0;
                double lastWaitTime = 0.0;
                double scanUpTime = 0.0;
                bool firstSegment = true;

                SweepSegmentInfo sweepSegmentInfo = (SweepSegmentInfo)enumerator.Current;
                for (int i = 0; i < sweepSegmentInfo.PreselectorSegments.Count; i++)
                {
                    PreselectorSegment preselectorSegment = (PreselectorSegment)sweepSegmentInfo.PreselectorSegments[i];

                    this.ProgramPreselector(preselectorSegment, i);

                    if (firstSegment)
                    {
                        // First segment: wait twice its sweep time after a presweep pause. A 0.01
                        // s sweep with a 0.002 s presweep waits 0.002 s, triggers for 0.02 s, then
                        // waits 0.02 s.
                        waitTime = 2 * preselectorSegment.DataAcqSweepTime;
                        // PreSweepTime is used in seconds, like every other wait here.
                        scanUpTime = preselectorSegment.PreSweepTime;
                        firstSegment = false;
                    }
                    else
                    {
                        // Later segments also include their post-sweep delay and pause for the
                        // previous wait first. A 0.01 s sweep with a 0.001 s delay pauses 0.02 s,
                        // then triggers and waits 0.022 s.
                        waitTime = 2 * (preselectorSegment.DataAcqSweepTime + preselectorSegment.DelayAfterSweepBeforeDataAcq);
                        scanUpTime = lastWaitTime;
                    }
                    // Tarry receives the presweep time for the first segment and the previous wait
                    // time for later ones, both in seconds.
                    SystemTimer.Tarry(scanUpTime);

                    // The trigger's length uses the same doubled time as the wait that follows it.
                    TriggerIntSweep(waitTime, null);

                    lastWaitTime = waitTime;

                    SystemTimer.Tarry(waitTime);
                }
            }
        }

        /// <summary>
        /// Builds a zero-span sweep at the given centre, previews it through the synthesizer and
        /// this class, then programs each sweep segment through SetupSweep without triggering or
        /// waiting.
        /// </summary>
        public override void Tune(double centerFrequency)
        {
            SweepSegmentInfo[] sweepSegments = new SweepSegmentInfo[1];
            if (m_Synth != null)
            {
                SweepSegmentInfo sweepSegment = new SweepSegmentInfo();
                sweepSegment.StartFreq = centerFrequency;
                sweepSegment.StopFreq = centerFrequency;

                List<SweepSegmentInfo> segmentList = new List<SweepSegmentInfo>();
                segmentList.Add(sweepSegment);

                m_Synth.PreviewFullSweep(segmentList);

                sweepSegments = segmentList.ToArray();
            }

            this.PreviewFullSweep(sweepSegments);
            this.InitializeFullSweep(sweepSegments);

            IEnumerator enumerator = sweepSegments.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SweepSegmentInfo sweepSegmentInfo = (SweepSegmentInfo)enumerator.Current;

                this.SetupSweep(sweepSegmentInfo);
            }
        }

        /// <summary>
        /// Returns the backup distance in Hz as a bilinear fit in start GHz and rate, using the
        /// four presweep coefficients. With coefficients 0.01, 1, 0.05 and 2, a start of 10 GHz and
        /// a rate of 200 give 20 + 10 + 10 + 2 = 42 MHz, returned as 42e6.
        /// </summary>
        public double BackupFreq(PreselectorSegment preselectorSegment)
        {
            double coeff_1 = m_PreSweepFreqCoeff[0];
            double coeff_2 = m_PreSweepFreqCoeff[1];
            double coeff_3 = m_PreSweepFreqCoeff[2];
            double coeff_4 = m_PreSweepFreqCoeff[3];

            double sweepRateInHzPerMilliSec = preselectorSegment.SweepRate / 1.0e9;
            double startFreqInGHz = (preselectorSegment.DataAcqStartFreq / 1.0e9);

            double backupPresweepFrequencyInMHz;
            // SweepRate divided by 1e9 below 100 means no backup at all, and a negative fit is
            // also treated as no backup.
            if (sweepRateInHzPerMilliSec < 100.0)
            {
                backupPresweepFrequencyInMHz = 0;
            }
            else
            {
                backupPresweepFrequencyInMHz = coeff_1 * startFreqInGHz * sweepRateInHzPerMilliSec + coeff_2 * startFreqInGHz + coeff_3 * sweepRateInHzPerMilliSec + coeff_4;

                if (backupPresweepFrequencyInMHz < 0)
                    backupPresweepFrequencyInMHz = 0;
            }

            return backupPresweepFrequencyInMHz * 1.0e6;
        }

        /// <summary>
        /// Base hook with no effect, called by SetupSweep when the first segment is active.
        /// </summary>
        public virtual void AdjustPreselectorSlope()
        {
        }

        /// <summary>
        /// Returns -1.0 when no active segment changes frequency, otherwise 1.0299683E12.
        /// ComputeSweepRate4Register maps 1.0299683E12 to about 4.29493e9 counts, inside the uint
        /// range.
        /// </summary>
        public override double MaximumSweepRate(SweepSegmentInfo[] segments)
        {
            double maxSweepRate = -1.0;
            IEnumerator enumerator = segments.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SweepSegmentInfo sweepSegmentInfo = (SweepSegmentInfo)enumerator.Current;
                for (int i = 0; i < sweepSegmentInfo.PreselectorSegments.Count; i++)
                {
                    PreselectorSegment preselectorSegment = (PreselectorSegment)sweepSegmentInfo.PreselectorSegments[i];
                    if ((preselectorSegment.PreselectorActive) && (preselectorSegment.StartFreq != preselectorSegment.StopFreq))
                    {
                        maxSweepRate = 1.0299683E12;
                        // This break leaves only the inner loop, so later sweep segments are still
                        // scanned, though the result cannot change.
                        break;
                    }
                }
            }
            return maxSweepRate;
        }

        /// <summary>
        /// Evaluates the quadratic in GHz and converts MHz to Hz. With coefficients 10, 2 and 0.1
        /// at 10 GHz the result is 10 + 20 + 10 = 40 MHz, or 40e6.
        /// </summary>
        public double ExpectedBandwidthInHz(double centerFrequencyInHz)
        {
            double startFrequency = centerFrequencyInHz / 1e9;
            double bw = (m_zeroOrderCoeff + m_firstOrderCoeff * startFrequency + m_secondOrderCoeff * startFrequency * startFrequency) * 1E6;

            return (bw);
        }

        /// <summary>
        /// Returns seconds: 0 for a zero-length range, 0.004 when both ends are at or below 8.4e9,
        /// and otherwise 0.0102 from the 10 ms high-band time plus 0.2 ms.
        /// </summary>
        public override double GetScanUpTimeForESCInSecs(double tgStartFreq, double tgStopFreq)
        {
            double time = 0;
            //zero length segment, always return 0
            if (tgStartFreq == tgStopFreq)
            {
                time = 0;
                return time;
            }

            if (tgStartFreq <= 8.4e9 && tgStopFreq <= 8.4e9)
                time = m_defaultScanUpTimeInMilliSecs;
            else
                time = m_highBandScanUpTimeInMilliSecs + 0.2; //0.2ms is considered extra buffer, prevent from sweep overlapping

            return time / 1000;
        }

        /// <summary>
        /// Writes every RAM address inside a bus buffer queue. Source entries fill the first
        /// addresses, and the last written sample repeats to address 511. Three entries put
        /// values[2] at addresses 3 to 511, and an empty array writes 0 everywhere.
        /// </summary>
        public void LoadDelayCompRam(ushort[] values)
        {
            m_BusCtrl.EnableBufferQueue();
            ushort valsToWriteCount = (ushort)Math.Min(values.Length, DELAY_COMP_RAM_SIZE);
            ushort i;
            ushort sample = 0;
            for (i = 0; i < valsToWriteCount; i++)
            {

                sample = values[i];
                if (sample > MAX_DELAY_COMP_RAM)
                {
                    sample = MAX_DELAY_COMP_RAM;
                }
                YtfDelayCompensationAddressLatch.Set(i);
                YtfDelayCompensationWriteDataLatch.Set(sample);
            }

            while (i < DELAY_COMP_RAM_SIZE)
            {
                YtfDelayCompensationAddressLatch.Set(i++);
                YtfDelayCompensationWriteDataLatch.Set(sample);
            }
            m_BusCtrl.DisableBufferQueue();
        }



        /// <summary>
        /// Packs currentlyInBand &lt;&lt; 4 | startedInBand: band 4 started in 3 gives 0x43, or 67.
        /// Keys stay distinct only while startedInBand fits in four bits.
        /// </summary>
        protected uint ConstructHashKey(int currentlyInBand, int startedInBand)
        {
            uint hash = 0;

            hash |= (uint)currentlyInBand;
            hash = hash << 4;
            hash = hash | (uint)startedInBand;

            return hash;
        }

        /// <summary>
        /// Looks the band up in m_AdditionalStepAdjust; an empty dictionary entry is whatever
        /// RFBandDictionary returns for it.
        /// </summary>
        protected virtual int RetrieveAdditionalStepAdjust(int band)
        {
            int adjustAmount = 0;

            adjustAmount = m_AdditionalStepAdjust[band];

            return adjustAmount;
        }

        /// <summary>
        /// Treats the sorted band starts as ascending and picks the entry just below startFreq.
        /// Starts at or beyond the last entry pick position 6, and position 0 is raised to 1. The
        /// key at that position is returned as a band number.
        /// </summary>
        protected virtual int MapUserStartFreqToHarmonicBand(double startFreq)
        {
            int startedBand = 0;

            List<KeyValuePair<MixFreqBandRouteSelectEnum, double>> startFreqList = m_BandStartFrequencies.SortedList();

            if (startFreq >= startFreqList[startFreqList.Count - 1].Value)
            {
                startedBand = 6;
            }
            else
            {
                // The first value greater than startFreq ends the scan: a start lying between the
                // third and fourth entries stops at i = 3 and picks position 2.
                for (int i = 1; i < startFreqList.Count; i++)
                {
                    if (startFreq < startFreqList[i].Value)
                    {
                        startedBand = i - 1;
                        break;
                    }
                }
            }

            if (startedBand == 0)
            {
                startedBand = 1;
            }



            return (int)startFreqList[startedBand].Key;
        }

        /// <summary>
        /// Divides by 2.3981e-7 and rounds; an input of 1000 gives about 4.17e9 counts.
        /// </summary>
        public uint ComputeSweepRate4Register(double sweepRateInMHzPerMilliSecs)
        {
            return (uint)Math.Round(sweepRateInMHzPerMilliSecs / 2.3981e-7);
        }

        /// <summary>
        /// Determines the value which should be latched into the ScanUpSettlingTimeRegister
        /// </summary>
        protected virtual uint ComputeScanUpSettlingTimeAccuracy(SweepSegmentInfo segment)
        {

            // Ignores the segment and converts the 20 ms default to 12500 counts of 1.6e-3 ms.
            return (uint)(m_defaultHighBandScanUpSettlingTimeAccuryInMilliSecs / 1.6E-3);
        }

        /// <summary>
        /// Determines the value which should be latched into the ScanUpSettlingTimeRegister
        /// </summary>
        protected virtual uint ComputeScanUpSettlingTime(SweepSegmentInfo segment, bool stepMode)
        {
            // Non-step segments on UWBand2 to UWBand6 use the 10 ms high-band time (6250 counts)
            // and others use 4 ms (2500 counts). Step mode leaves the time at 0, so it returns 0.
            uint retVal = 0;
            double scanUpTimeMs = 0;
            MixFreqBandRouteSelectEnum band = segment.MixFreqBandRoute;

            if (!stepMode)
            {
                switch (band)
                {
                    case MixFreqBandRouteSelectEnum.UWBand6:
                    case MixFreqBandRouteSelectEnum.UWBand5:
                    case MixFreqBandRouteSelectEnum.UWBand4:
                    case MixFreqBandRouteSelectEnum.UWBand3:
                    case MixFreqBandRouteSelectEnum.UWBand2:
                        scanUpTimeMs = m_highBandScanUpTimeInMilliSecs;

                        break;
                    default:
                        scanUpTimeMs = m_defaultScanUpTimeInMilliSecs;
                        break;
                }
            }
            retVal = (uint)(scanUpTimeMs / 1.6E-3);


            return retVal;
        }

        /// <summary>
        /// Truncates step × 8 / 5.4e10 × 2^32. Because 8 / 5.4e10 equals 1 / 6.75e9, this is the
        /// same scale SetupSweep uses, truncated instead of rounded: 1e6 Hz gives 636.
        /// </summary>
        private uint ComputeStepFreqRegister(double stepFreqInHz)
        {
            uint stepFreqRegister = 0;
            stepFreqRegister = (uint)(stepFreqInHz * 8.0 / 5.4E10 * Math.Pow(2, 32));
            return stepFreqRegister;
        }

        /// <summary>
        /// Counts of 1e-7 s, rounded: 0.003 s gives 30000, and the 1.68 s ceiling of the delay
        /// calculation gives 16,800,000.
        /// </summary>
        private uint ComputeDelayAfterINT_SWP4Register(double delayInSecs)
        {
            return (uint)Math.Round(delayInSecs / 1.0e-7);
        }

        /// <summary>
        /// Counts of 1.6e-6 s, rounded: 0.002 s gives 1250.
        /// </summary>
        private uint ComputeDehysteresisPeriod4Register(double dehysterisisPeriodInSecs)
        {
            return (uint)Math.Round(dehysterisisPeriodInSecs / 1.6e-6);
        }

        /// <summary>
        /// Adds the pulse width to the settling-table entry for the start frequency and returns
        /// seconds. The index is floor(f / 27e9 × 64), capped at 63, so 13.5e9 uses entry 32, and
        /// an entry never loaded makes the dictionary throw KeyNotFoundException.
        /// </summary>
        private double ComputeFirstSweepTimeDelay(double segmentStartFreqInHz)
        {
            double preSweepDelay = m_dehysteresisPulseWidthInMilliSecs;


            uint index = (uint)Math.Floor(segmentStartFreqInHz / 27e9 * m_postDehysteresisSettlingTimeDataSize);
            if (index >= m_postDehysteresisSettlingTimeDataSize)
            {
                index = m_postDehysteresisSettlingTimeDataSize - 1;
            }
            preSweepDelay += m_ArrPostDehysteresisSettlingTimeDataInMilliSecs[(int)index];
            return preSweepDelay / 1000;
        }

        /// <summary>
        /// Optionally takes LO presweep minus preselector presweep, adds the gate discarded-bucket
        /// delay, and clamps to the range 0 to 1.68 s. For example, 0.005 - 0.003 + 0.001 gives
        /// 0.003.
        /// </summary>
        private double ComputeDelayAfterINT_SWPInSecs(bool addPresweep, PreselectorSegment preselectorSegment, LODataAcqSegment loSegment)
        {
            double delayAfterINT_SWPInSecs = 0.0;
            if (addPresweep)
            {
                delayAfterINT_SWPInSecs = loSegment.PreSweepTime - preselectorSegment.PreSweepTime;
            }
            delayAfterINT_SWPInSecs = delayAfterINT_SWPInSecs + preselectorSegment.GateDiscardedBucketsDelay;

            if (delayAfterINT_SWPInSecs < 0)
            {
                delayAfterINT_SWPInSecs = 0;
            }

            if (delayAfterINT_SWPInSecs > 1.68)
            {
                delayAfterINT_SWPInSecs = 1.68;
            }
            return delayAfterINT_SWPInSecs;
        }

        private void SetArrPostDehysteresisSettlingTimeData(uint index, double value)
        {
            // Skips the write when the index already caches the same value, unless m_sync forces
            // it.
            if ((m_ArrPostDehysteresisSettlingTimeDataInMilliSecs.ContainsKey((int)index) && value == m_ArrPostDehysteresisSettlingTimeDataInMilliSecs[(int)index]) == false || m_sync)
            {
                if ((YtfPostDehysteresisSettlingAddressLatch != null) && YtfPostDehysteresisSettlingAddressLatch.Bound
                    && (YtfPostDehysteresisSettlingWriteDataLatch != null) && YtfPostDehysteresisSettlingWriteDataLatch.Bound)
                {
                    if (value < 0)
                    {
                        value = 0;
                    }

                    // Clamps to the range 0 to 104.86 ms, then converts to counts of 1.6e-3 ms: 10
                    // ms gives 6250. The clamped value is what gets cached.
                    if (value > 104.86)
                    {
                        value = 104.86;
                    }

                    int regValue = (int)(value / 1.6e-3);
                    YtfPostDehysteresisSettlingAddressLatch.Set(index);
                    YtfPostDehysteresisSettlingWriteDataLatch.Set(regValue);
                    m_ArrPostDehysteresisSettlingTimeDataInMilliSecs[(int)index] = value;
                }
            }
        }

        private void SetArrTuningTemperatureErrorsData(uint index, double value)
        {
            // Skips unchanged entries unless m_sync is set. The conversion uses the cached
            // m_TuningSlope at load time, so a later slope change does not rescale entries already
            // written.
            if (!(m_ArrTuningTemperatureErrorsDataInMHz.ContainsKey((int)index) && value == m_ArrTuningTemperatureErrorsDataInMHz[(int)index]) || m_sync == true)
            {
                if ((YtfTemperatureCompensationAddressLatch != null) && YtfTemperatureCompensationAddressLatch.Bound
                    && (YtfTemperatureCompensationWriteDataLatch != null) && YtfTemperatureCompensationWriteDataLatch.Bound)
                {
                    // Rounds value × slope × 9.6154e-6 and clamps it to a signed byte. For
                    // example, 5 with a slope of 2,000,000 gives 96.154, which is written as 96.
                    int regValue = (int)Math.Round(value * m_TuningSlope * 9.6154e-6);

                    if (regValue < -128)
                    {
                        regValue = -128;
                    }
                    if (regValue > 127)
                    {
                        regValue = 127;
                    }
                    YtfTemperatureCompensationAddressLatch.Set(index);
                    YtfTemperatureCompensationWriteDataLatch.Set(regValue);
                    m_ArrTuningTemperatureErrorsDataInMHz[(int)index] = value;
                }
            }
        }

        /// <summary>
        /// Arms a software trigger whose length is the wait time in sample clocks. Timing is set up
        /// before the trigger and the trigger before arming; with no trigger hardware it does
        /// nothing.
        /// </summary>
        private void TriggerIntSweep(double sweepLengthInSecs, PelraRel.Physics.AbortHandler abortHandler)
        {
            if (m_ToronadoTrigger != null)
            {
                HADS.SigAcq.ToronadoTrigger.TimingConfig timeConfig = new HADS.SigAcq.ToronadoTrigger.TimingConfig();
                HADS.SigAcq.SacqTriggerConfig trigConfig = new HADS.SigAcq.SacqTriggerConfig();

                trigConfig.TriggerType = PelraRel.Physics.TriggerSource.sw;
                // Converting to ulong truncates any fractional sample.
                timeConfig.SweepLength = (ulong)(sweepLengthInSecs * HADS.SigAcq.ToronadoDigitalIf.SampleClockRate);
                m_ToronadoTrigger.SetupTiming(timeConfig);
                m_ToronadoTrigger.SetupTrigger(trigConfig, abortHandler);
                m_ToronadoTrigger.ArmTrigger(trigConfig, abortHandler);
            }
        }

        /// <summary>
        /// Row 0 is the header, so cal row n fills table entry n - 1.
        /// </summary>
        private void YtfPostDehysteresisSettlingTimeRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index == 0)
            {
                //row contains header info, ignore the row
                return;
            }
            double value = e.Value;
            index--;
            this.SetArrPostDehysteresisSettlingTimeData((uint)index, value);
        }

        /// <summary>
        /// Rows at or below 0 are ignored, and row n fills temperature-error entry n - 1.
        /// </summary>
        private void YtfTuningTemperatureErrorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index <= 0)
            {
                return;
            }
            double value = e.Value;
            index--;
            this.SetArrTuningTemperatureErrorsData((uint)index, value);
        }

        /// <summary>
        /// Rows 1 to 4 fill coefficients 0 to 3 and row 0 is ignored. A higher row throws, and the
        /// exception reaches whatever raised ItemChanged.
        /// </summary>
        private void YTFPresweepFreqCoeffsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index > 0 && index <= 4)
            {
                m_PreSweepFreqCoeff[index - 1] = e.Value;
            }
            else if (index > 4)
            {
                throw new Exception("Invalid index in Presweep freq coefficients table");
            }
        }

        /// <summary>
        /// Only rows 30 and 31 are used: the threshold temperature and the correction ratio for the
        /// delay compensation slope.
        /// </summary>
        private void YtfDelayCompDefaultsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;

            if (index <= 29)
            {
                return;
            }

            double value = e.Value;

            switch (index)
            {
                case 30:
                    m_ytfThresholdTempForDelayCompTempCorrInDegC = value;
                    break;
                case 31:
                    m_ytfDelayCompTempCorrRatio = value;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Row 1 triggers a slope update from the current thermometer reading; other rows and a
        /// null thermometer change nothing.
        /// </summary>
        private void SystemTemperatureRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            if (e.Index == 1)
            {
                if (m_YtfTherm != null)
                {
                    double currentTemp = m_YtfTherm.TemperatureReading;

                    uint delayCompSlopeReg = m_ytfDelayCompSlopeCalFileValue;

                    if (currentTemp >= m_ytfThresholdTempForDelayCompTempCorrInDegC)
                    {
                        // At or above the threshold the slope drops by the rounded ratio times the
                        // excess. With ratio 0.7, a threshold of 40 and a reading of 50, a slope
                        // of 500 becomes 493.
                        delayCompSlopeReg -= (uint)Math.Round(m_ytfDelayCompTempCorrRatio * (currentTemp - m_ytfThresholdTempForDelayCompTempCorrInDegC));
                    }

                    this.DelayCompSlopeReg = delayCompSlopeReg;
                }
            }
        }

        /// <summary>
        /// Row 1 sets the delay intercept and row 2 the slope that SystemDelay combines with the
        /// user centre; other rows are ignored.
        /// </summary>
        private void YTFDelayParametersRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;

            if (index <= 0)
            {
                return;
            }

            double value = e.Value;

            switch (index)
            {
                case 1:
                    m_ytfDelayDcIntercept = value;
                    break;
                case 2:
                    m_ytfDelaySlope = value;
                    break;
            }
        }

        /// <summary>
        /// Records the RF band for this row and, when that band's start is non-zero, copies the
        /// row's band-break start into it. Together with the band-break handler, this fills the
        /// band starts whichever file reports first.
        /// </summary>
        protected void LO_DLoopSynthInternalFactorsChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            m_RFBands[e.Index] = e.Value.getRFBand();

            if (m_BandStartFrequencies[e.Value.getRFBand()] != 0)
            {
                m_BandStartFrequencies[e.Value.getRFBand()] = m_StartFrequencies[e.Index];
            }
        }

        /// <summary>
        /// Every third row from 0 to 39 holds a band start. Other rows are ignored.
        /// </summary>
        protected void LO_DLoopNarrowIFBandBreaksChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;
            int band;

            switch (index)
            {
                case 0:
                case 3:
                case 6:
                case 9:
                case 12:
                case 15:
                case 18:
                case 21:
                case 24:
                case 27:
                case 30:
                case 33:
                case 36:
                case 39:
                    double paramValue = e.Value;
                    // Row 9, for example, is band-break 3. Its value is stored under 3, and the RF
                    // band recorded for m_RFBands[3] receives it if that band's start is non-zero.
                    band = index / 3;

                    m_StartFrequencies[band] = paramValue;

                    if (m_BandStartFrequencies[m_RFBands[e.Index / 3]] != 0)
                    {
                        m_BandStartFrequencies[m_RFBands[e.Index / 3]] = paramValue;
                    }

                    break;
            }
        }

        #endregion

    }
}
