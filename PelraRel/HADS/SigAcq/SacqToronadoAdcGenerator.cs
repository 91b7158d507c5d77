using System;
using System.Linq;

using PelraRel.Physics;
using PelraRel.SA.BackusDsp;
using PelraRel.Physics.Timing;
using System.Diagnostics;
using PelraRel.Common.MemoryManager;
using PelraRel.Common;


namespace HADS.SigAcq
{
    public class SacqToronadoAdcGenerator : SacqAdcGenerator
    {
        private const double m_ActualIFBW = 25e6;

        private ToronadoDigitalIf                   m_ToronadoDigitalIf;
        private ToronadoAdcCompensator              m_ToronadoAdcCompensator;
        private ToronadoDmaDriver                   m_ToronadoDmaDriver;
        private ToronadoTrigger                     m_ToronadoTrigger;
        private ToronadoGate                        m_ToronadoGate;
        private ToronadoOverloadDetector            m_OverloadDetector;
        private ToronadoFractionalTrigger           m_ToronadoFractionalTrigger;
        private ToronadoTriggerOutRouter            m_ToronadoTriggerOutRouter;

        private SacqADCConfig                       m_Config;
        private SacqADCResult                       m_Result;

        public Latch ml_RampSignal;
        public Latch ml_RampReset;
        public Latch ml_MemReadPhaseChange;
        public Latch ml_MemReadPhaseDirection;
        public Latch ml_MemoryPhaseReset;
        public Latch ml_MemoryPhaseResetStatus;

        private ToronadoDmaDriver.CaptureConfig                 m_CaptureConfig;

        private PelraRel.Common.MemoryManager.ArraySegmentEx<Int32> m_RawData;

        public SacqToronadoAdcGenerator()
            : base()
        {
            m_ToronadoDigitalIf = null;
            m_ToronadoAdcCompensator = null;
            m_ToronadoDmaDriver = null;
            m_ToronadoTrigger = null;

            ml_RampSignal = null;
            ml_RampReset = null;

            m_Config = null;
            m_Result = null;

            m_CaptureConfig = new ToronadoDmaDriver.CaptureConfig();
        }

        //////////
        // properties
        //////////
        public override Boolean ValidHardware
        {
            get
            {
                // Both drivers must be bound first. Calling this before Bind dereferences null.
                return m_ToronadoDmaDriver.ValidHardware
                    && m_ToronadoTrigger.ValidHardware;
            }
        }

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            m_ToronadoDigitalIf = (ToronadoDigitalIf)hwMgr.GetHardware("ToronadoDigitalIf");
            m_ToronadoAdcCompensator = (ToronadoAdcCompensator)hwMgr.GetHardware("ToronadoAdcCompensator");
            m_ToronadoDmaDriver = (ToronadoDmaDriver)hwMgr.GetHardware("ToronadoDmaDriver");
            m_ToronadoTrigger = (ToronadoTrigger)hwMgr.GetHardware("ToronadoTrigger");
            m_ToronadoGate = (ToronadoGate)hwMgr.GetHardware("ToronadoGate");
            m_OverloadDetector = (ToronadoOverloadDetector)hwMgr.GetHardware("OverloadDetector");
            m_ToronadoFractionalTrigger = (ToronadoFractionalTrigger)hwMgr.GetHardware("ToronadoFractionalTrigger");
            m_BusCtrl = (ILBControl)hwMgr.GetHardware("ILBControl");
            // Only this lookup tolerates a missing or mismatched device. Every use of this field
            // is null-checked.
            m_ToronadoTriggerOutRouter = hwMgr.GetHardware("ToronadoTriggerOutRouter") as ToronadoTriggerOutRouter;
            // The latch fields must be assigned before Bind. The constructor leaves them null.
            ml_RampSignal.Bind(hwMgr);
            ml_RampReset.Bind(hwMgr);
            ml_MemReadPhaseChange.Bind(hwMgr);
            ml_MemReadPhaseDirection.Bind(hwMgr);
            ml_MemoryPhaseReset.Bind(hwMgr);
            ml_MemoryPhaseResetStatus.Bind(hwMgr);
        }
        public override Boolean SupportedAcquisition(SacqBaseConfig config)
        {
            // Accepts only ADC requests and excludes the external 1–6 GHz band and both baseband
            // types.
            if ((config.SacqReqType == SacqReqTypes.ADCAcq) &&
                (config.IFType != IFTypes.RF_1TO6GHZ_EXT &&
                config.IFType != IFTypes.BASEBAND_NARROW &&
                config.IFType != IFTypes.BASEBAND_WIDE))
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }
        public override Double DeriveScaling(Double externalScaling)
        {
            Double Scale = 1.0;
            if (m_Config.ADCFormat == SacqADCConfig.ADCFormatType.ADCVolts)
            {
                // This applies in volts mode only. External gain in dB is turned into a linear
                // voltage divisor, for example 20 dB divides by 10. The ratio-3 path gets an extra
                // factor because decimation changes the amplitude.
                Scale = 4.107916742965269e-05;
                Scale /= Math.Pow(10.0, externalScaling / 20.0);
                const Double scale_cal_factor = 0.15107119;
                Scale *= scale_cal_factor;
                if (m_Result.DecimationRatio == 3)
                {
                    const Double decimation_factor = 1.325568569;
                    Scale *= decimation_factor;
                }
            }
            return Scale;
        }

        public override Double DeriveADCScaling(Double sigPathGain)
        {
            Double Scale = 1.0;
            if (m_Config.ADCFormat == SacqADCConfig.ADCFormatType.ADCVolts)
            {
                // Converts the path gain in dB to linear volts and folds in a 0.1 factor. Example:
                // 20 dB gives 0.01.
                Scale = 0.1 / Math.Pow(10.0, sigPathGain / 20.0);
            }
            return Scale;
        }
        public override Boolean EarlyConfigure(SacqBaseConfig config, SacqBaseResult result)
        {
            Boolean retVal = true;
            try
            {
                // If either cast fails, the field keeps its previous value or null. The trigger
                // shutdown below then reads that value.
                m_Config = (SacqADCConfig)config;
                m_Result = (SacqADCResult)result;
            }
            catch (InvalidCastException)
            {
                retVal = false;
            }

            // these two could affect hardware
            // they need to be suppressed until the sweep really runs
            if (m_ToronadoTrigger != null)
                m_ToronadoTrigger.ShutdownTrigger(m_Config.TriggerConfig);
            if (m_ToronadoGate != null)
            {
                m_ToronadoGate.ShutdownGate();
                m_ToronadoGate.EarlyConfigure(m_Config.GateConfig);
            }
            // Flushes the pending bus writes so the shutdowns take effect before returning.
            if (m_BusCtrl != null)
                m_BusCtrl.SyncIo();
            return retVal;
        }
        //
        // final preparation of hardware
        // used for any client settings that are not
        // resolved until after DeriveScaling is called
        //
        public override Boolean LateConfigure(AbortHandler abortHandler)
        {
            Double   AcqClkRate;
            Boolean  retVal = true;
            if ((m_ToronadoTrigger != null) && (m_ToronadoDigitalIf != null) && (m_ToronadoDmaDriver != null))
            {
                ToronadoTrigger.TimingConfig timings = new ToronadoTrigger.TimingConfig();

                timings.SweepLength = (UInt64)m_Config.AcquisitionPoints;
                if (m_Config.UseRamp)
                {
                    // Pulses the reset high and then low before enabling the ramp, so the ramp
                    // starts from its reset state.
                    this.ml_RampReset.Set(1);
                    this.ml_RampReset.Set(0);
                    this.ml_RampSignal.Set(1);
                }
                else
                {
                    this.ml_RampSignal.Set(0);
                }

                // Clears settings left from the previous sweep, because the pre-trigger count is
                // only written when the delay is negative.
                m_CaptureConfig.Reset();

                // A ratio of 0 is treated as 1. Any other value selects the 3x decimated path, so
                // only the ratios 1 and 3 ever reach the result.
                if (m_Config.DecimationRatio == 1 || m_Config.DecimationRatio == 0)
                {
                    m_CaptureConfig.AcqType = ToronadoDmaDriver.AcqSource.FastADCAcq;
                    m_Result.DecimationRatio = 1;
                    AcqClkRate = ToronadoDigitalIf.UndecimatedSampleClockRate;
                }
                else
                {
                    m_CaptureConfig.AcqType = ToronadoDmaDriver.AcqSource.ADCAcq;
                    m_Result.DecimationRatio = 3;
                    AcqClkRate = ToronadoDigitalIf.SampleClockRate;
                }
                // We need to set post-trigger points while capturing the full 8 which is used by the 3x modes
                m_CaptureConfig.PostTriggerCount = (UInt32)m_Config.AcquisitionPoints;
                m_Result.TriggerDelayRemainderInSecs = 0.0;
                // NOTE: the trigger postDelay counter counts trigger clocks which
                // is the sample clock rate. Therefore, when the trigger delay is < 0,
                // we have to make sure we throw away some number of pre trigger
                // points before the sweep so we don't exceed our trigger delay
                // setting (delay time to start capture > requested delay)
                if (m_Config.TriggerDelaySec < 0)
                {
                    // preTrigger/throwaway count is number of ADC clocks
                    // If we were keeping fewer points than the length of the ADC clock
                    // then we could get in a situation where we throw away too many points.
                    m_CaptureConfig.PreTriggerCount = (UInt32)((-m_Config.TriggerDelaySec * AcqClkRate) + 0.5);

                    // we can't throw away negative post capture points
                    if (m_CaptureConfig.PostTriggerCount > m_CaptureConfig.PreTriggerCount)
                    {
                        m_CaptureConfig.PostTriggerCount -= m_CaptureConfig.PreTriggerCount;
                    }
                    else
                    {
                        m_CaptureConfig.PostTriggerCount = 0;
                    }
                    // The trigger timer counts whole sample clocks, so the delay is rounded up and
                    // the capture never starts earlier than requested.
                    timings.PreTriggerDelay = (UInt32)Math.Ceiling(-m_Config.TriggerDelaySec * ToronadoDigitalIf.SampleClockRate);
                    // since the trigger timer value must be an integer number of clocks and > 0
                    // we need to report the fractional clocks(positive value) to the client
                    // so it can be applied to the results and thereby preserve the accuracy to a fraction of a trigger tic.
                    m_Result.TriggerDelayRemainderInSecs = m_Config.TriggerDelaySec + m_CaptureConfig.PreTriggerCount / AcqClkRate;
                }
                else
                {
                    timings.PostTriggerDelay = (UInt32)Math.Ceiling(m_Config.TriggerDelaySec * ToronadoDigitalIf.SampleClockRate);
                    // since the trigger timer value must be an integer number of clocks and > 0
                    // we need to report the fractional clocks(positive value) to the client
                    // so it can be applied to the results and thereby preserve the accuracy to a fraction of a trigger tic.
                    m_Result.TriggerDelayRemainderInSecs = m_Config.TriggerDelaySec 
                        - timings.PostTriggerDelay / ToronadoDigitalIf.SampleClockRate;
                }

                m_CaptureConfig.SweepLength = timings.SweepLength;
                m_Result.SweepLength = timings.SweepLength;

                // Capture is set up only after the trigger timing is accepted. On failure the DMA
                // is left unconfigured and false is returned.
                if (m_ToronadoTrigger.SetupTiming(timings) == false)
                {
                    retVal = false;
                }
                else
                {
                    // The driver's endAlways flag is set for every gate method except internal
                    // gating.
                    Boolean endAlways = m_Config.GateConfig.GateMethod != GateMethod.INTERNAL_GATE;
                    // get ready to wait for data
                    if (m_ToronadoDmaDriver.SetupCapture(m_CaptureConfig, endAlways) == false)
                    {
                        retVal = false;
                    }
                }
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }
        ///////
        // trigger support functions
        ///////
        //
        // conditional override: client is required to test return of HasPreAlign and call if true.
        // can be called by more than one client.. since called before ScaleConfigure it is up to the client to 
        // restore any functions
        // called before DeriveScaling
        //
        public override Boolean PreAlign(AbortHandler abortHandler)
        {
            return true;
        }
        // 
        // these three functions serve a single client;
        // single client override; client required to test SupportsTriggering and call if true.
        // 
        public override SacqReturnCODE SetupTrigger(AbortHandler abortHandler)
        {
            Double VideoRef = 0.0;
            Double VideoOffset = 0.0;
            if (!m_ToronadoTrigger.SetupTrigger(m_Config.TriggerConfig, abortHandler))
            {
                return SacqReturnCODE.sacqReturnTRIGGER_FAILURE;
            }            
            // The video scaling is taken at the front-end gain plus the start frequency's flat RF
            // gain, so level triggering matches the signal path.
            if (m_ToronadoAdcCompensator.LogMag_dBm_Factors(ref VideoRef,
                ref VideoOffset, m_Config.FeGain + m_Config.StartFreqRfFlatGain) == false)
            {
                return SacqReturnCODE.sacqReturnRESOURCE_MISSING;
            }
            m_Config.TriggerConfig.VideoScale = VideoRef;
            m_Config.TriggerConfig.VideoOffset = VideoOffset;

            // The overload detector is armed only after the trigger is configured. PostAcquire
            // reads its status afterwards.
            m_OverloadDetector.Arm();

            return SacqReturnCODE.sacqReturnOK;
        }
        public override SacqReturnCODE ArmTrigger(AbortHandler abortHandler)
        {
            if (!m_ToronadoTrigger.ArmTrigger(m_Config.TriggerConfig, abortHandler))
            {
                return SacqReturnCODE.sacqReturnTRIGGER_FAILURE;
            }
            else
            {
                return SacqReturnCODE.sacqReturnOK;
            }
        }
        public override SacqReturnCODE VerifyTrigger(AbortHandler abortHandler)
        {
            // VerifyTrigger returns early on failure, so MeasuringStarted is signalled only for a
            // verified trigger.
            SacqReturnCODE retVal =  m_ToronadoTrigger.VerifyTrigger(m_Config.TriggerConfig, abortHandler);
            // don't bother with the external if we have already failed.. it adds delay and may 
            // mask the original trigger problem
            if (retVal != SacqReturnCODE.sacqReturnOK)
            {
                return retVal;
            }

            if (m_ToronadoTriggerOutRouter != null)
                m_ToronadoTriggerOutRouter.MeasuringStarted();
            return SacqReturnCODE.sacqReturnOK;
        }

        /////
        // main retrieval for all aquisition types
        // Preconditions: decimation ratio established by LateConfigure
        /////
        public override Boolean AutoRetrieval(AbortHandler abortHandler)
        {
            Boolean retVal = false;
            UInt32 PointsToRetrieve = 0;

            if (m_Config != null && m_Result != null)
            {
                m_Result.ActualIFBW = m_ActualIFBW;

                if (m_Result.DecimationRatio == 1)
                {
                    // Since its 25Msps out we divide our memory requirments by 2
                    PointsToRetrieve = (UInt32)Math.Ceiling(m_CaptureConfig.TotalPoints / 2.0);
                    m_Result.ActualSamplePeriod = 1.0/ToronadoDigitalIf.UndecimatedSampleClockRate;
                    m_Result.Signal.SamplePeriod = m_Result.ActualSamplePeriod;
                    m_Result.ActualIFType = IFTypes.RF_7TO12GHZ;
                }
                else
                {
                    PointsToRetrieve = m_CaptureConfig.TotalPoints;
                    m_Result.ActualSamplePeriod = 1.0 / ToronadoDigitalIf.SampleClockRate;
                    m_Result.Signal.SamplePeriod = m_Result.ActualSamplePeriod;
                    m_Result.ActualIFType = IFTypes.RF_7TO12GHZ;
                }

                // The raw buffer is reallocated only when it must grow. Otherwise it is resized in
                // place, so repeated sweeps reuse the same segment.
                if (null == m_RawData || (PointsToRetrieve > m_RawData.MaxLength))
                {
                    m_RawData = MemoryManager.GetSegmentInt((int)(PointsToRetrieve));
                }
                else
                {
                    m_RawData.Resize((Int32)PointsToRetrieve);
                }

                // MeasuringStopped below runs whether or not GetData succeeded, so it always pairs
                // with MeasuringStarted in VerifyTrigger.
                retVal = m_ToronadoDmaDriver.GetData(m_RawData, PointsToRetrieve, true, abortHandler);

                if (m_ToronadoTriggerOutRouter != null)
                    m_ToronadoTriggerOutRouter.MeasuringStopped();

                // A signal shorter than the requested points fails the retrieval even if the DMA
                // call succeeded.
                if (m_Result.Signal.NumberOfPoints < m_Config.AcquisitionPoints)
                {
                    retVal = false;
                }

                if (retVal)
                {
                    // do the scaling in the main program since it has to do it once the gain is known
                    Double Scale = DeriveScaling(m_Config.FeGain);
                    // Compute our wrap around offset
                    // We'll always have TrigOffset points in the buffer but sometimes we haven't collected FIFOPreTrigCount, and therefore need
                    // to start our data retreival at FIFOPreTrigCount - TrigOffset
                    UInt32 InMemOffset = m_ToronadoDmaDriver.TriggerOffset - m_CaptureConfig.PreTriggerPoints;
                    Int32 QwordAlignedOffset;
                    // A one-sample step is applied only when pre-trigger points were kept.
                    if (m_CaptureConfig.PreTriggerPoints > 0)
                        QwordAlignedOffset = 1;
                    else
                        QwordAlignedOffset = 0;
                    // Unwraps the circular capture buffer. Adding TotalPoints before the modulo
                    // keeps the dividend non-negative when InMemOffset wraps. Example: TotalPoints
                    // 1000, InMemOffset 995, aligned offset 1 gives start 996, so samples 996..999
                    // come first and then the copy continues from 0.
                    int start = ((int)(InMemOffset + QwordAlignedOffset + m_CaptureConfig.TotalPoints) % (int)m_CaptureConfig.TotalPoints);
                    int startLength = (int)(m_CaptureConfig.TotalPoints - start);
                    // Clamps the first copy so it never writes past the end of the signal array.
                    startLength= Math.Min(m_Result.Signal.Data.Length, startLength);
                    if (m_Result.DecimationRatio == 1)
                    {
                        // Decimation 1 packs two 16-bit samples into each Int32 word, so the short
                        // variant is used. Decimation 3 stores one sample per word.
                        retVal = m_ToronadoAdcCompensator.ScaleAndCopyShort(m_RawData, start, startLength,
                                                                                           m_Result.Signal, 0, Scale);
                    }
                    else
                    {
                        retVal = m_ToronadoAdcCompensator.ScaleAndCopy(m_RawData, start, startLength,
                                                                                           m_Result.Signal, 0, Scale);
                    }

                    // Second half of the unwrap: reads from index 0 the part that was cut off by
                    // the wrap, and lands it right after the first part in the signal.
                    int endStart = (int)(m_CaptureConfig.TotalPoints - startLength);
                    // Limits the second copy to the space left in the signal. Together with the
                    // first copy this never writes more than Signal.Data.Length points.
                    endStart = Math.Min(m_Result.Signal.Data.Length - startLength, endStart);
                    if (m_Result.DecimationRatio == 1)
                    {
                        // The short/word choice must match the one used for the first copy, or the
                        // two halves are scaled from different layouts.
                        retVal &= m_ToronadoAdcCompensator.ScaleAndCopyShort(m_RawData, 0, endStart,
                                                                                           m_Result.Signal, startLength, Scale);
                    }
                    else
                    {
                        retVal &= m_ToronadoAdcCompensator.ScaleAndCopy(m_RawData, 0, endStart,
                                                                                           m_Result.Signal, startLength, Scale);
                    }

                    // this can be used to recover the fractional clocks trigger delay
                    m_Result.TriggerInterpTimeInSecs =
                        m_ToronadoFractionalTrigger.TriggerInterpolatorRatioForUndecimatedClocks /  ToronadoDigitalIf.SampleClockRate;
                    m_Result.AcquiredPoints = m_Config.AcquisitionPoints;
                }
            }

            return retVal;
        }
        public override Boolean PostAcquire()
        {
            Boolean retVal = true;
            m_OverloadDetector.ReportStatus();
            m_Result.ADCOverRange = m_OverloadDetector.Overloaded;

            return retVal;
        }
        public override Boolean DoneWithHw()
        {
            Boolean returnValue = true;
            //
            // disable the trigger
            //
            if (m_ToronadoTrigger != null)
            {
                m_ToronadoTrigger.ShutdownTrigger(m_Config.TriggerConfig);
            }

            return returnValue;
        }
        public override Boolean FinalPostProcess()
        {
            return true;
        }
        public override Boolean PreviewSetupData(SacqBaseConfig config, SacqBaseResult result)
        {
            Boolean retVal = true;
            try
            {
                SacqADCConfig adcConfig = (SacqADCConfig)config;

                // Set to the sampling rate of the ADC
                result.ActualIFBW = m_ActualIFBW;

                // Same decimation rule as LateConfigure, so the preview matches the real
                // configuration. The IF type reported here differs from the one AutoRetrieval
                // reports.
                if (adcConfig.DecimationRatio == 1 || adcConfig.DecimationRatio == 0)
                {
                    result.DecimationRatio = 1;
                    result.ActualSamplePeriod = 1 / (Double)ToronadoDigitalIf.UndecimatedSampleClockRate;
                    result.ActualIFType = IFTypes.RF_1TO6GHZ_1X;
                }
                else
                {
                    result.DecimationRatio = 3;
                    result.ActualSamplePeriod = 1 / (Double)ToronadoDigitalIf.SampleClockRate;
                    result.ActualIFType = IFTypes.RF_1TO6GHZ;
                }

            }
            catch (Exception)
            {
                retVal = false;
            }

            return retVal;
        }
        /// <summary>
        /// This function pulses the bump phase control line with the direction
        /// indicated by the argument. This cause the phase of the signal regeneration
        /// to be advanced or retarded by one scope clock.
        /// </summary>
        public void BumpPhase(Boolean positive)
        {
            // The direction is set before the change pulse, so the bump uses the new direction.
            // The wait gives the hardware time to act on the pulse.
            ml_MemReadPhaseDirection.Set(positive ? 1 : 0);
            ml_MemReadPhaseChange.Set(1);
            SystemTimer.Tarry(0.001);
            ml_MemReadPhaseChange.Set(0);
        }
        /// <summary>
        /// Reset the phase back to the calibrated value for scope phase zero.
        /// </summary>
        public void ResetPhase()
        {
            int status = 0;
            // A high-then-low pulse starts the reset, then the status line is polled.
            this.ml_MemoryPhaseReset.Set(1);
            this.ml_MemoryPhaseReset.Set(0);
            // Polls up to 1000 times at about 1 ms each, so it waits roughly one second before
            // giving up. A timeout is only written to debug output, and nothing is returned to the
            // caller.
            for (int i = 0; i < 1000; i++)
            {
                ml_MemoryPhaseResetStatus.Get(ref status);
                if (status != 0)
                    break;
                SystemTimer.Tarry(0.001);
            }
            if (status == 0)
            {
                Debug.WriteLine("Memory Phase Reset failed!!");
            }
        }
    }
}
