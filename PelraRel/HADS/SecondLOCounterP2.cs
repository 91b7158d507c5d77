

/*
 * Maps the public counter enums onto this board's 3-bit register codes and back, using the four
 * latches inherited from the base class. Each getter reads a latch's cached Value, casts it to a
 * private code enum and switches it to the public enum, and any unmatched code reads as Default.
 * Each setter switches the public value to a code and writes it on every call, with no comparison
 * against the current value. Bind must run before any property is used, because every property
 * goes through the inherited latches, and Init then clears m_sync.
 */
namespace HADS
{
    /// <summary>
    /// P2 register layout. Bit 2 selects a clock source and bits 0 and 1 pick which one. For
    /// example, ExternalReference is 0b110 = 6.
    /// </summary>
    public class SecondLOCounterP2 : SecondLOCounter
    {
        /// <summary>
        /// Default = 0 clears bit 2. PhaseDet4800MHzOutput = 0b111 = 7.
        /// </summary>
        enum CounterClockSourceControl : int
        {
            Default = 0,
            /// <summary>
            /// Bit 2 on its own gives 0b100 = 4.
            /// </summary>
            System100MHzReferenceClock = (0x1 << 2),
            /// <summary>
            /// Bits 2 and 0 give 0b101 = 5.
            /// </summary>
            Internal10MHzTimebase = (0x1 << 2) | (0x1 << 0),
            ExternalReference = (0x1 << 2) | (0x1 << 1),
            PhaseDet4800MHzOutput = (0x1 << 2) | (0x1 << 1) | (0x1 << 0),
        }
        /// <summary>
        /// Codes 4 to 7 match the counter clock codes, so ExternalRFReference shares 6 with
        /// ExternalReference and PhaseDet4800MHzOutput shares 7.
        /// </summary>
        enum GateClockSourceControl : int
        {
            Default = 0,
            /// <summary>
            /// Only the gate clock source has a code, 1, with bit 2 clear. This is the PPS input.
            /// </summary>
            ExternalPPSReference = (0x1 << 0),
            System100MHzRefClock = (0x1 << 2),
            Internal10MHzTimebase = (0x1 << 2) | (0x1 << 0),
            ExternalRFReference = (0x1 << 2) | (0x1 << 1),
            PhaseDet4800MHzOutput = (0x1 << 2) | (0x1 << 1) | (0x1 << 0),
        }

        public SecondLOCounterP2()
        {
        }


        /// <summary>
        /// Unlike the base class, this setter always writes, even when the value is unchanged. It
        /// also writes the full uint without narrowing to a byte.
        /// </summary>
        public override GenovaFrequencyReference.CounterGateLength RefGeneralPurposeCounterGateLength
        {
            // The raw value is cast straight to the enum with no range check, so a latch value
            // with no named member comes back as an unnamed enum value rather than a fallback.
            get { return (GenovaFrequencyReference.CounterGateLength)RefGeneralCounterGateLength.Value; }
            set { RefGeneralCounterGateLength.Set((uint)value); }
        }

        public override GenovaFrequencyReference.CounterClockSource RefGeneralPurposeCounterClockSource
        {
            get
            {
                GenovaFrequencyReference.CounterClockSource setting = GenovaFrequencyReference.CounterClockSource.Default;
                // This resolves to the nested P2 enum, not the base one, so the raw value is
                // decoded with the 3-bit codes; for example, raw 5 gives Internal10MHzTimebase.
                CounterClockSourceControl CCSourceValue = (CounterClockSourceControl)RefGeneralCounterClockSource.Value;
                // A code from the base layout, such as 1 or 16, matches no case here and leaves
                // setting at Default.
                switch (CCSourceValue)
                {
                    case CounterClockSourceControl.Default:
                        setting = GenovaFrequencyReference.CounterClockSource.Default;
                        break;
                    case CounterClockSourceControl.ExternalReference :
                        setting = GenovaFrequencyReference.CounterClockSource.ExternalReference;
                        break;
                    case CounterClockSourceControl.Internal10MHzTimebase :
                        setting = GenovaFrequencyReference.CounterClockSource.Internal10MHzTimebase;
                        break;
                    case CounterClockSourceControl.PhaseDet4800MHzOutput :
                        setting = GenovaFrequencyReference.CounterClockSource.PhaseDet4800MHzOutput;
                        break;
                    case CounterClockSourceControl.System100MHzReferenceClock :
                        setting = GenovaFrequencyReference.CounterClockSource.System100MHzRefClock;
                        break;
                }

                return (setting);
            }
            // Always writes without comparing to the current value. Enum values without a case
            // write nothing.
            set
            {
                switch (value)
                {
                    // Default writes 0, which clears bit 2 together with bits 0 and 1.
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

        /// <summary>
        /// Uses the dedicated RefGeneralCounterGateClockSource latch. The gate source and the
        /// counter clock source are therefore independent on P2.
        /// </summary>
        public override GenovaFrequencyReference.CounterGateClockSource RefGeneralPurposeCounterGateClockSource
        {
            get
            {
                GenovaFrequencyReference.CounterGateClockSource setting = GenovaFrequencyReference.CounterGateClockSource.Default;
                // Raw 1 decodes to ExternalPPSReference, while 17, the base layout's
                // ExternalRFReference code, matches nothing and reads as Default.
                GateClockSourceControl GCSourceValue = (GateClockSourceControl)RefGeneralCounterGateClockSource.Value;
                switch (GCSourceValue)
                {
                    case GateClockSourceControl.Default:
                        setting = GenovaFrequencyReference.CounterGateClockSource.Default;
                        break;
                    case GateClockSourceControl.ExternalPPSReference :
                        setting = GenovaFrequencyReference.CounterGateClockSource.ExternalPPSReference;
                        break;
                    case GateClockSourceControl.ExternalRFReference :
                        setting = GenovaFrequencyReference.CounterGateClockSource.ExternalRFReference;
                        break;
                    case GateClockSourceControl.Internal10MHzTimebase :
                        setting = GenovaFrequencyReference.CounterGateClockSource.Internal10MHzTimebase;
                        break;
                    case GateClockSourceControl.PhaseDet4800MHzOutput :
                        setting = GenovaFrequencyReference.CounterGateClockSource.PhaseDet4800MHzOutput;
                        break;
                    case GateClockSourceControl.System100MHzRefClock :
                        setting = GenovaFrequencyReference.CounterGateClockSource.System100MHzRefClock;
                        break;
                }
                return (setting);
            }
            set
            {
                // Every assignment writes the latch, even one equal to the current setting, and a
                // public value without a case writes nothing.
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


        /// <summary>
        /// Relies on the base Bind to attach all four latches.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            // The base Bind attaches all four latches and this class adds none, so the call is
            // needed before any getter or setter here is used.
            base.Bind(hwMgr);
        }


        public override void Init()
        {
            // This does the same as the base Init, which also only clears m_sync.
            m_sync = false;
        }

    }
}
