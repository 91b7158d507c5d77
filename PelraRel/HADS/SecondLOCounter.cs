
/*
 * Wraps four reference-board counter latches behind typed properties: the gate length, the gate
 * clock source and the counter clock source each map to their own latch, and the count is read
 * back as a double. The two clock-source properties translate between the GenovaFrequencyReference
 * enums and private hardware-code enums in both directions. Each setter reads the current setting
 * through its getter first, so a latch is written only when the value changes. Bind attaches all
 * four latches to the hardware manager. The 2400 MHz and tuning-curve members give fixed default
 * answers that derived counters replace.
 */
namespace HADS
{
    /// <summary>
    /// Base counter whose virtual members SecondLOCounterPerf overrides; that subclass keeps only
    /// the gate length and count latches.
    /// </summary>
    public class SecondLOCounter : LogicalMeasHW
    {
        /// <summary>
        /// Holds the gate length code, read and written as the raw numeric value of
        /// GenovaFrequencyReference.CounterGateLength.
        /// </summary>
        public Latch RefGeneralCounterGateLength;
        public Latch RefGeneralCounterGateClockSource;
        public Latch RefGeneralCounterClockSource;
        /// <summary>
        /// Holds the count itself; RefCounterValue reads it as an unsigned 32-bit value.
        /// </summary>
        public Latch RefGeneralPurposeCounter;

        /// <summary>
        /// Hardware codes written to RefGeneralCounterClockSource. The getter and setter below
        /// match these to GenovaFrequencyReference.CounterClockSource by name, so the numbers here
        /// are the values that reach the latch.
        /// </summary>
        enum CounterClockSourceControl : int
        {
            Default = 0,
            System100MHzReferenceClock = 1,
            Internal10MHzTimebase = 16,
            ExternalReference = 17,
            PhaseDet4800MHzOutput = 256
        }

        /// <summary>
        /// Plays the same role for the gate clock source latch, with one more member,
        /// ExternalPPSReference, than the counter clock codes.
        /// </summary>
        enum GateClockSourceControl : int
        {
            Default = 0,
            System100MHzRefClock = 1,
            Internal10MHzTimebase = 16,
            ExternalRFReference = 17,
            PhaseDet4800MHzOutput = 256,
            ExternalPPSReference = 257
        }
        public SecondLOCounter()
        {
        }

        /// <summary>
        /// Gate length passes straight through: the latch value is cast to the enum, so the enum's
        /// numbers must equal the hardware codes. The setter reads the current value first and
        /// writes it, as a byte, only when the new value differs.
        /// </summary>
        public virtual GenovaFrequencyReference.CounterGateLength RefGeneralPurposeCounterGateLength
        { get { return (GenovaFrequencyReference.CounterGateLength)RefGeneralCounterGateLength.Value; }
            set { if (RefGeneralPurposeCounterGateLength != value) RefGeneralCounterGateLength.Set((byte)value);  }

        }
        public virtual GenovaFrequencyReference.CounterClockSource RefGeneralPurposeCounterClockSource
        {
            get
            {
                // Starts at Default, so a raw latch value that matches no case below, for example
                // 2, is reported as Default.
                GenovaFrequencyReference.CounterClockSource setting = GenovaFrequencyReference.CounterClockSource.Default;
                CounterClockSourceControl CCSourceValue = (CounterClockSourceControl)RefGeneralCounterClockSource.Value;
                switch (CCSourceValue)
                {
                    case CounterClockSourceControl.Default:
                        setting = GenovaFrequencyReference.CounterClockSource.Default;
                        break;
                    case CounterClockSourceControl.ExternalReference:
                        setting = GenovaFrequencyReference.CounterClockSource.ExternalReference;
                        break;
                    case CounterClockSourceControl.Internal10MHzTimebase:
                        setting = GenovaFrequencyReference.CounterClockSource.Internal10MHzTimebase;
                        break;
                    case CounterClockSourceControl.PhaseDet4800MHzOutput:
                        setting = GenovaFrequencyReference.CounterClockSource.PhaseDet4800MHzOutput;
                        break;
                    case CounterClockSourceControl.System100MHzReferenceClock:
                        setting = GenovaFrequencyReference.CounterClockSource.System100MHzRefClock;
                        break;
                }

                return (setting);
            }
            set
            {
                // Compares against the getter, which reads the latch, so an unchanged setting
                // costs a read but no write.
                if (RefGeneralPurposeCounterClockSource != value)
                {
                    // A value with no case here writes nothing and leaves the latch as it was.
                    switch (value)
                    {
                        case GenovaFrequencyReference.CounterClockSource.Default:
                            RefGeneralCounterClockSource.Set((uint)CounterClockSourceControl.Default);
                            break;
                        case GenovaFrequencyReference.CounterClockSource.ExternalReference:
                            RefGeneralCounterClockSource.Set((uint)CounterClockSourceControl.ExternalReference);
                            break;
                        case GenovaFrequencyReference.CounterClockSource.Internal10MHzTimebase:
                            RefGeneralCounterClockSource.Set((uint)CounterClockSourceControl.Internal10MHzTimebase);
                            break;
                        case GenovaFrequencyReference.CounterClockSource.PhaseDet4800MHzOutput:
                            RefGeneralCounterClockSource.Set((uint)CounterClockSourceControl.PhaseDet4800MHzOutput);
                            break;
                        case GenovaFrequencyReference.CounterClockSource.System100MHzRefClock:
                            RefGeneralCounterClockSource.Set((uint)CounterClockSourceControl.System100MHzReferenceClock);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// In this base class both the getter and the setter use RefGeneralCounterGateClockSource, so
        /// the gate source and the counter clock source are kept in separate latches.
        /// </summary>
        public virtual GenovaFrequencyReference.CounterGateClockSource RefGeneralPurposeCounterGateClockSource
        {
            get
            {
                // A raw value outside the six known codes falls through every case and reads as
                // Default.
                GenovaFrequencyReference.CounterGateClockSource  setting = GenovaFrequencyReference.CounterGateClockSource.Default;
                GateClockSourceControl GCSourceValue = (GateClockSourceControl)RefGeneralCounterGateClockSource.Value;
                switch (GCSourceValue)
                {
                    case GateClockSourceControl.Default:
                        setting = GenovaFrequencyReference.CounterGateClockSource.Default;
                        break;
                    case GateClockSourceControl.ExternalPPSReference:
                        setting = GenovaFrequencyReference.CounterGateClockSource.ExternalPPSReference;
                        break;
                    case GateClockSourceControl.ExternalRFReference:
                        setting = GenovaFrequencyReference.CounterGateClockSource.ExternalRFReference;
                        break;
                    case GateClockSourceControl.Internal10MHzTimebase:
                        setting = GenovaFrequencyReference.CounterGateClockSource.Internal10MHzTimebase;
                        break;
                    case GateClockSourceControl.PhaseDet4800MHzOutput:
                        setting = GenovaFrequencyReference.CounterGateClockSource.PhaseDet4800MHzOutput;
                        break;
                    case GateClockSourceControl.System100MHzRefClock:
                        setting = GenovaFrequencyReference.CounterGateClockSource.System100MHzRefClock;
                        break;
                }
                return (setting);
            }
            set
            {
                // As with the counter clock source, a write happens only on a change, and a value
                // with no matching case leaves the latch untouched.
                if (RefGeneralPurposeCounterGateClockSource != value)
                {
                    switch (value)
                    {
                        case GenovaFrequencyReference.CounterGateClockSource.Default:
                            RefGeneralCounterGateClockSource.Set((uint)GateClockSourceControl.Default);
                            break;
                        case GenovaFrequencyReference.CounterGateClockSource.ExternalPPSReference:
                            RefGeneralCounterGateClockSource.Set((uint)GateClockSourceControl.ExternalPPSReference);
                            break;
                        case GenovaFrequencyReference.CounterGateClockSource.ExternalRFReference:
                            RefGeneralCounterGateClockSource.Set((uint)GateClockSourceControl.ExternalRFReference);
                            break;
                        case GenovaFrequencyReference.CounterGateClockSource.Internal10MHzTimebase:
                            RefGeneralCounterGateClockSource.Set((uint)GateClockSourceControl.Internal10MHzTimebase);
                            break;
                        case GenovaFrequencyReference.CounterGateClockSource.PhaseDet4800MHzOutput:
                            RefGeneralCounterGateClockSource.Set((uint)GateClockSourceControl.PhaseDet4800MHzOutput);
                            break;
                        case GenovaFrequencyReference.CounterGateClockSource.System100MHzRefClock:
                            RefGeneralCounterGateClockSource.Set((uint)GateClockSourceControl.System100MHzRefClock);
                            break;
                    }   
                }
            }
        }


        /// <summary>
        /// Reads the count into a uint that starts at 0 and widens it to double. The result is the
        /// raw count, not scaled by the gate length.
        /// </summary>
        public virtual double RefCounterValue
        {
            get
            {
                uint counter_value = 0;
                RefGeneralPurposeCounter.Get(ref counter_value);
                return counter_value;
            }
        }

        /// <summary>
        /// Binds all four latches; derived classes that override this bind their own set.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            RefGeneralCounterGateLength.Bind(hwMgr);
            RefGeneralCounterGateClockSource.Bind(hwMgr);
            RefGeneralCounterClockSource.Bind(hwMgr);
            RefGeneralPurposeCounter.Bind(hwMgr);
        }

        /// <summary>
        /// Only clears the m_sync flag inherited from LogicalMeasHW; no latch is written.
        /// </summary>
        public override void Init()
        {
            m_sync = false;
        }

        /// <summary>
        /// Converts a counter reading to a frequency by a fixed factor of 1000, so 2400.0 becomes
        /// 2,400,000.0. SecondLOCounterPerf replaces this with a scale that depends on the gate
        /// length.
        /// </summary>
        public virtual double SecondLOTuningCurveTrueFrequency(double freq)
        {
            double new_freq = (freq * 1.0e3);
            return (new_freq);
        }
        /// <summary>
        /// Fixed step of 5 here; the performance counter returns 2.
        /// </summary>
        public virtual int SecondLOTuningCurveVoltStep()
        {
            return 5;
        }

        /// <summary>
        /// With no status latch here, the counter always reports ready and the VCO usable, and the
        /// matching enable setters below do nothing.
        /// </summary>
        public virtual bool Is2400MHzCounterReady()
        {
            return true;
        }

        public virtual bool Is2400MHzVCOUsable()
        {
            return true;
        }

        public virtual void Set2400MHzVCOUsableEnable(bool val)
        {

        }

        public virtual void Set2400MHzCounterReadyEnable(bool val)
        {
        }



    }
}
