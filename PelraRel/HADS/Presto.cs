using System;
using PelraRel.Physics.Logging;

namespace HADS
{
    /// <summary>
    /// The Presto fractional-N divider behind the swept LO (IFracN). Its hop RAM holds one sweep
    /// per set, five words a set (start, stop, increment, pre-start, post-stop; the Crusher
    /// synthesizer points HopStartLatch at set n by writing n * 5). The active sweep registers
    /// take one sweep directly, and the step register holds the value a step strobe adds.
    /// Register layout and strobe bits are chosen here: nothing in the tree gives them.
    /// </summary>
    public class Presto : LogicalMeasHW, IFracN
    {
        /// <summary>Hop RAM words per sweep set.</summary>
        public const int WordsPerSet = 5;
        /// <summary>Hop RAM size in words: 1024 sets, the synthesizers' default page size.</summary>
        public const int HopRamWords = 1024 * WordsPerSet;

        /// <summary>Bits of StrobeLatch.</summary>
        protected enum Strobes : byte
        {
            LoadSweep = 0x01,
            Step = 0x02,
            PhaseAccumulator = 0x04,
        }

        public Latch StrobeLatch;
        public Latch StartFreqLatch;
        public Latch StopFreqLatch;
        public Latch IncrementLatch;
        public Latch PreStartLatch;
        public Latch PostStopLatch;
        public Latch StepFreqLatch;
        public Latch HopRamAddressLatch;
        public Latch HopRamDataLatch;
        public Latch HopStartLatch;
        public Latch SegmentLatch;
        public Latch DitherRunLatch;
        public Latch PreScalerLatch;
        public Latch DeltaPhaseLatch;
        public Latch DiagnosticAddressLatch;
        public Latch DiagnosticReadLatch;

        private SweepConfig m_SweepConfig = SweepConfig.Normal;
        private FracNSweepInfo[] m_FracNSweeps = new FracNSweepInfo[0];
        private FracNrole m_Role = FracNrole.Uninitialized;
        private int m_Segment;

        public override void Bind(HardwareManager hwMgr)
        {
            StrobeLatch.Bind(hwMgr);
            StartFreqLatch.Bind(hwMgr);
            StopFreqLatch.Bind(hwMgr);
            IncrementLatch.Bind(hwMgr);
            PreStartLatch.Bind(hwMgr);
            PostStopLatch.Bind(hwMgr);
            StepFreqLatch.Bind(hwMgr);
            HopRamAddressLatch.Bind(hwMgr);
            HopRamDataLatch.Bind(hwMgr);
            HopStartLatch.Bind(hwMgr);
            SegmentLatch.Bind(hwMgr);
            DitherRunLatch.Bind(hwMgr);
            PreScalerLatch.Bind(hwMgr);
            DeltaPhaseLatch.Bind(hwMgr);
            DiagnosticAddressLatch.Bind(hwMgr);
            DiagnosticReadLatch.Bind(hwMgr);
        }

        public SweepConfig SweepConfig
        {
            get { return m_SweepConfig; }
            set { m_SweepConfig = value; }
        }

        /// <summary>The sweeps last loaded into the hop RAM.</summary>
        public FracNSweepInfo[] FracNSweeps
        {
            get { return m_FracNSweeps; }
        }

        public FracNrole Role
        {
            get { return m_Role; }
        }

        public int DitherRun
        {
            set { DitherRunLatch.Set(value); }
        }

        public NFInfo Step
        {
            set { StepFreqLatch.Set(value.Bits); }
        }

        public void DoStep()
        {
            StrobeLatch.Set((byte)Strobes.Step, true);
        }

        public int PreScaler
        {
            set { PreScalerLatch.Set(value); }
        }

        public int DeltaPhase
        {
            set { DeltaPhaseLatch.Set(value); }
        }

        public int HopRamSets
        {
            get { return HopRamWords / WordsPerSet; }
        }

        public void InitForRole(FracNrole role, double InitialStartFreq, double InitialRefFreq)
        {
            m_Role = role;
            PowerUpInit(InitialStartFreq, InitialRefFreq);
        }

        /// <summary>
        /// Writes each sweep into its hop RAM set (set i from word i * 5) and starts the hop RAM at
        /// set 0. More sweeps than sets throw.
        /// </summary>
        public void InitializeFullSweep(FracNSweepInfo[] sweepInfo)
        {
            if (sweepInfo.Length > HopRamSets)
                throw new Exception(String.Format("Presto::InitializeFullSweep(): {0} sweeps, hop RAM holds {1}", sweepInfo.Length, HopRamSets));
            m_FracNSweeps = sweepInfo;
            for (int i = 0; i < sweepInfo.Length; i++)
            {
                FracNSweepInfo info = sweepInfo[i];
                WriteHopRam(i * WordsPerSet, info.Start.Bits);
                WriteHopRam(i * WordsPerSet + 1, info.Stop.Bits);
                WriteHopRam(i * WordsPerSet + 2, info.Increment.Bits);
                WriteHopRam(i * WordsPerSet + 3, info.PreStart.Bits);
                WriteHopRam(i * WordsPerSet + 4, info.PostStop.Bits);
            }
            HopStartLatch.Set(0);
        }

        /// <summary>
        /// Selects the segment the sweep runs from; returns the segment selected before.
        /// </summary>
        public int SetSegment(int segNum)
        {
            int previous = m_Segment;
            m_Segment = segNum;
            SegmentLatch.Set(segNum);
            return previous;
        }

        /// <summary>
        /// Loads one sweep into the active sweep registers.
        /// </summary>
        public void SetupSweep(FracNSweepInfo sweepInfo)
        {
            StartFreqLatch.Set(sweepInfo.Start.Bits);
            StopFreqLatch.Set(sweepInfo.Stop.Bits);
            IncrementLatch.Set(sweepInfo.Increment.Bits);
            PreStartLatch.Set(sweepInfo.PreStart.Bits);
            PostStopLatch.Set(sweepInfo.PostStop.Bits);
            StrobeLatch.Set((byte)Strobes.LoadSweep, true);
        }

        /// <summary>
        /// Parks the divider on InitialStartFreq: start, stop, pre-start and post-stop all at that
        /// frequency, no increment, no step.
        /// </summary>
        public void PowerUpInit(double InitialStartFreq, double InitialRefFreq)
        {
            NFFreqInfo start = new NFFreqInfo(InitialRefFreq);
            start.Freq = InitialStartFreq;
            StartFreqLatch.Set(start.Bits);
            StopFreqLatch.Set(start.Bits);
            IncrementLatch.Set((UInt64)0);
            PreStartLatch.Set(start.Bits);
            PostStopLatch.Set(start.Bits);
            StepFreqLatch.Set((UInt64)0);
            StrobeLatch.Set((byte)Strobes.LoadSweep, true);
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, String.Format("Presto::PowerUpInit({0}, {1}), role {2}", InitialStartFreq, InitialRefFreq, m_Role));
        }

        public void StrobePhaseAccumulator()
        {
            StrobeLatch.Set((byte)Strobes.PhaseAccumulator, true);
        }

        private void WriteHopRam(int word, UInt64 bits)
        {
            HopRamAddressLatch.Set(word);
            HopRamDataLatch.Set(bits);
        }
    }
}
