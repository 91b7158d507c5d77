/*
 * Extends the P1 frequency reference with a timebase attenuator that is servoed from detector
 * readings. ProgramDividerAndPresto picks a setup from the timebase source and external frequency.
 * Either it calls EnableHighPerformanceMode, which sets the reference divider to 1 and runs
 * SetupReferenceAttenuation, or it programs a divider and FracN sweep with attenuation cleared.
 * The attenuation loops write AttenuatorSetting, wait briefly, then read the 20 MHz doubler ADC to
 * decide the next step. Diagnostic mux reads of the external detector always set the mux back to
 * the internal timebase select value afterwards.
 */
using System;
using System.Diagnostics;
using System.Linq;
using PelraRel.Physics.Logging;
using PelraRel.Physics.BasicMath;
using PelraRel.Physics.Timing;

namespace HADS
{
    public class GenovaFrequencyReferencePlusP2 : GenovaFrequencyReferencePlusP1
    {
        /// <summary>
        /// Upper bound for the attenuator; both the setter and the servo loops clamp to it.
        /// </summary>
        const int MAXTIMEBASEATTENUATION = 31;
        const double TimebaseDetectorVoltageScaling = 0.1511;
        const int DiagMuxExtTimebaseVoltageLatchValue = 0;
        const int DiagMuxIntTimebaseVoltageLatchValue = 1;
        const double ExtRefAmpTargetPower = 0.8720125;

        public Latch TimebaseAttenuatorLatch;
        public Latch Timebase20MHzDoublerAdc;

        /// <summary>
        /// Last value written to TimebaseAttenuatorLatch, kept so unchanged writes can be skipped.
        /// </summary>
        uint m_AttenuatorSetting;

        public double ExternalRefVoltage
        {
            get
            {
                // The external timebase select value is passed to ReadDiagADC, and the mux latch
                // is then set back to the internal timebase select value.
                double refVoltage = ReadDiagADC(DiagMuxExtTimebaseVoltageLatchValue, TimebaseDetectorVoltageScaling);
                DiagMuxLatch.Set(DiagMuxIntTimebaseVoltageLatchValue);

                return refVoltage;
            }
        }

        public override int TimeBaseSourceAttenuation
        {
            get
            {
                // Reads the hardware latch itself rather than the cached m_AttenuatorSetting.
                return (int)TimebaseAttenuatorLatch.Value;
            }
        }

        protected double Timebase20MHzDoublerVoltage
        {
            get
            {
                // Raw doubler ADC count, converted to volts by the shared diagnostic scaling
                // factor.
                int adcValue = (int)Timebase20MHzDoublerAdc.Value;
                return adcValue * DiagADCCountToVoltScaling;
            }
        }

        protected uint AttenuatorSetting
        {
            get
            {
                return m_AttenuatorSetting;
            }
            set
            {
                // A repeated value is rewritten only when m_sync is set; otherwise the latch write
                // is skipped.
                if (value != m_AttenuatorSetting || m_sync)
                {
                    // Values above MAXTIMEBASEATTENUATION are stored and written as the maximum,
                    // so setting 40 leaves 31.
                    m_AttenuatorSetting = Math.Min(value, MAXTIMEBASEATTENUATION);
                    TimebaseAttenuatorLatch.Set(m_AttenuatorSetting);
                }
            }
        }

        public override void Bind(HardwareManager hwMgr)
        {
            // The base binding runs first, then the two latches added by this class are bound to
            // the same manager.
            base.Bind(hwMgr);
            TimebaseAttenuatorLatch.Bind(hwMgr);
            Timebase20MHzDoublerAdc.Bind(hwMgr);
        }


        protected override void ProgramDividerAndPresto()
        {
            // Timebase sources with no case here leave the divider and PLL untouched.
            switch (m_TimebaseSource)
            {
                case TimebaseSource.InternalReference:
                case TimebaseSource.ExternalPulseReference:
                    EnableHighPerformanceMode();
                    break;
                case TimebaseSource.ExternalReference:
                    // A 10 MHz external reference, or 100 MHz without phase sync, uses the same
                    // path as the internal reference.
                    if (ExternalReferenceFrequency == 10e6 ||
                        (ExternalReferenceFrequency == 100e6 && !RefSyncPhaseEnable))
                    {
                        EnableHighPerformanceMode();
                    }
                    else
                    {
                        TimebaseMultEnabled = false;
                        // Other external frequencies disable the multiplier, divide down to the
                        // phase detector frequency and use Div2 with a FracN sweep starting at 600
                        // MHz.
                        ReferenceDivider = FindFreqDividerNumber(ExternalReferenceFrequency);
                        ClearReferenceAttenuation();
                        m_PhaseDetFreq = ExternalReferenceFrequency / ReferenceDivider;
                        PllDivideMode = PllDivMode.Div2;
                        ReferenceLOFracNSweepInfo opt = new ReferenceLOFracNSweepInfo(2.0 * m_PhaseDetFreq);
                        opt.Start.Freq = 600e6;
                        m_FracN.SetupSweep(opt);
                    }
                    break;
            }
        }

        protected void SetupReferenceAttenuation()
        {
            // Internal or pulsed references: the multiplier gain is zeroed and the attenuator is
            // stepped from 4 until the doubler reads 0.2 to 0.5 V.
            if (m_TimebaseSource == TimebaseSource.InternalReference || m_TimebaseSource == TimebaseSource.ExternalPulseReference)
            {
                TimebaseMultGainLatch.Set(0);

                AttenuatorSetting = 4;
                SystemTimer.Tarry(0.002);

                double timebase20MHz_v = Timebase20MHzDoublerVoltage;

                int ctr = 0;
                // Stops once the voltage is in the window, once the setting reaches 0 or the
                // maximum, or after three correction passes.
                while ((timebase20MHz_v < 0.2 || timebase20MHz_v > 0.5) && AttenuatorSetting > 0 && AttenuatorSetting < MAXTIMEBASEATTENUATION && ctr++ < 3)
                {
                    // The step is the dB gap to 0.5 V. For example, 0.1 V gives about 14 dB, so 4
                    // - 14 clamps to 0. A reading of 0.8 V gives about -4.08, so 4 + 4.08 rounds
                    // up to 9.
                    double amountToChange = 20.0 * Math.Log10(0.5 / timebase20MHz_v);

                    double newAttenuatorSetting = AttenuatorSetting - amountToChange;
                    if (newAttenuatorSetting < 0)
                    {
                        newAttenuatorSetting = 0;
                    }
                    else if (newAttenuatorSetting > MAXTIMEBASEATTENUATION)
                    {
                        newAttenuatorSetting = MAXTIMEBASEATTENUATION;
                    }
                    else
                    {
                        newAttenuatorSetting = Math.Ceiling(newAttenuatorSetting);
                    }

                    AttenuatorSetting = (uint)newAttenuatorSetting;
                    SystemTimer.Tarry(0.002);

                    timebase20MHz_v = Timebase20MHzDoublerVoltage;
                }
                // The counter reaches three whenever three correction passes ran, so the trace is
                // written in that case.
                if (ctr >= 3)
                    PhysicsTrace.Trace(TraceEventType.Critical, "Unable to setup attenuator for Internal reference in three tries");
            }
            else
            {
                // Only an undivided external reference is servoed; divided references get zero
                // attenuation.
                if (ReferenceDivider == 1)
                {
                    // The 1 ms wait is only needed when the gain latch actually changed from
                    // nonzero.
                    bool diffPulsed = (TimebaseMultGainLatch.Value != 0);
                    TimebaseMultGainLatch.Set(0);
                    if (diffPulsed)
                    {
                        SystemTimer.Tarry(0.001);
                    }

                    double absProbePower_db = CalculateExternalRefInputPower();

                    bool reset = false;
                    // For strong inputs, attenuator 0 is tried first. If the doubler already
                    // exceeds 0.2 V, reset marks setup as finished and the servo loop is skipped.
                    if (absProbePower_db >= 4)
                    {
                        AttenuatorSetting = 0;
                        SystemTimer.Tarry(0.002);
                        double dbl_20MHz_V = Timebase20MHzDoublerVoltage;
                        if (dbl_20MHz_V > 0.2)
                        {
                            reset = true;
                        }
                    }
                    if (reset == false)
                    {
                        // Otherwise the servo starts from attenuation 3 with the multiplier gain
                        // latch set to 1, and waits longer for that change to settle.
                        AttenuatorSetting = 3;
                        TimebaseMultGainLatch.Set(1);
                        SystemTimer.Tarry(0.010);
                    }

                    int ctr = 0;
                    double timebase20MHz_v = Timebase20MHzDoublerVoltage;
                    // At most five passes, ending early if the setting reaches 0 or the maximum.
                    while (reset == false && (ctr++ < 5 && AttenuatorSetting > 0 && AttenuatorSetting < MAXTIMEBASEATTENUATION))
                    {
                        double equivInputPower_db = CalculateEquivalentInputPower(timebase20MHz_v);
                        // The measured voltage is turned into dB and compared with the target. A
                        // gap of 1 dB or less leaves the attenuator alone. For example, with
                        // setting 3 and an equivalent power of -1.128, the gap is 2.0, giving
                        // ceil(3 - 2) = 1.
                        double amountToChange = ExtRefAmpTargetPower - equivInputPower_db;
                        if (Math.Abs(amountToChange) > 1.0)
                        {
                            int newAttenuatorSetting = (int)Math.Ceiling(AttenuatorSetting - amountToChange);
                            if (newAttenuatorSetting < 0)
                            {
                                newAttenuatorSetting = 0;
                            }
                            else if (newAttenuatorSetting > MAXTIMEBASEATTENUATION)
                            {
                                newAttenuatorSetting = MAXTIMEBASEATTENUATION;
                            }
                            AttenuatorSetting = (uint)newAttenuatorSetting;
                        }
                        SystemTimer.Tarry(0.002);

                        timebase20MHz_v = Timebase20MHzDoublerVoltage;
                        // Success is a doubler reading between 0.44 and 0.5 V inclusive.
                        if (timebase20MHz_v >= 0.44 && timebase20MHz_v <= 0.5)
                        {
                            reset = true;
                        }
                    }
                    if ((reset == false) && (ctr >= 5))
                        PhysicsTrace.Trace(TraceEventType.Critical, "Unable to setup attenuator for External reference in five tries");
                }
                else
                {
                    AttenuatorSetting = 0;
                }
            }
        }

        protected void ClearReferenceAttenuation()
        {
            AttenuatorSetting = 0;
        }


        void EnableHighPerformanceMode()
        {
            // Reduces to: multiplier on for the internal reference or a 10 MHz external one.
            if (InternalRefEnabled || (!InternalRefEnabled && ExternalReferenceFrequency == 10e6))
            {
                TimebaseMultEnabled = true;
            }
            else
            {
                TimebaseMultEnabled = false;
            }

            // The divider must be 1 before SetupReferenceAttenuation, because its external branch
            // only servos when ReferenceDivider == 1.
            ReferenceDivider = 1;
            SetupReferenceAttenuation();
            PllDivideMode = HADS.GenovaFrequencyReferencePlus.PllDivMode.Div6;
            m_PhaseDetFreq = 1e8;
        }


        double CalculateExternalRefInputPower()
        {
            // Fit coefficients vary linearly with the external frequency in MHz. The power is then
            // a cubic in the natural log of the raw detector count.
            double fx = ExternalReferenceFrequency / 1e6;
            double cc3 = -0.0009624703 * fx + 0.2522954;
            double cc2 = 0.01623512 * fx - 4.085434;
            double cc1 = -0.09019944 * fx + 27.99064;
            double cc0 = 0.1845949 * fx - 81.25266;

            // Wait for the external reference detector reading to settle
            double last_raw;
            double raw = ReadDiagADCRaw(DiagMuxExtTimebaseVoltageLatchValue);
            int ctr = 0;
            bool stable = false;
            // Reads up to eleven more times, 0.3 ms apart, until two consecutive raw counts differ
            // by fewer than 10. It continues after that even if the reading never settled.
            do
            {
                SystemTimer.Tarry(0.0003);
                last_raw = raw;
                raw = ReadDiagADCRaw(DiagMuxExtTimebaseVoltageLatchValue);
                if (Math.Abs(raw - last_raw) < 10)
                    stable = true;
                ctr++;
            } while ((stable == false) && (ctr <= 10));

            // A fresh reading is taken for the fit, after which the mux goes back to the internal
            // timebase select value.
            double fx2 = Math.Log(ReadDiagADCRaw(DiagMuxExtTimebaseVoltageLatchValue));
            DiagMuxLatch.Set(DiagMuxIntTimebaseVoltageLatchValue);

            return cc3 * fx2 * fx2 * fx2 + cc2 * fx2 * fx2 + cc1 * fx2 + cc0;
        }

        double CalculateEquivalentInputPower(double voltage)
        {
            // Fifth-order fit of the doubler voltage to dB. At 0.5 V it gives about 0.872,
            // matching ExtRefAmpTargetPower.
            return 1382.81 * MathFunctions.FastPow(voltage, 5) -
                2491.26 * MathFunctions.FastPow(voltage, 4) +
                1767.81 * MathFunctions.FastPow(voltage, 3) -
                635.736 * MathFunctions.FastPow(voltage, 2) +
                139.872 * voltage -
                18.6153;
        }
    }
}
