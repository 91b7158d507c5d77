/*
 * Loads per-segment hop records into a hardware hop RAM so a multi-segment sweep can switch the
 * VDubbya multiplier, IF switch, MoMux and first LO multiplier settings between segments. Bind
 * looks up the latches and module objects, Init enables the feature, and SetupFullSweep splits the
 * sweep into pages and clears the skip set and the temporary disable. Each ProgramLOSegmentRAM
 * call then loads the page holding a requested segment: PredictParameters asks each module for its
 * settings, ProgramSegment picks normal or safe form, and SetupSingleHop writes 18 bytes per
 * record while mirroring them for read-back checking. DisableForAcquisition sets a flag that keeps
 * the hop RAM disarmed until the next SetupFullSweep.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using PelraRel.Physics.Logging;

namespace HADS
{
    public class VWCarrierHopRam : LogicalMeasHW
    {
        #region test-hophel
        /// <summary>
        /// One bit per module; SetupSingleHop writes the combined flags as the first byte of each
        /// hop record, and all six bits fit in that byte.
        /// </summary>
        [Flags]
        enum ModuleEnableFlags
        {
            None = 0,
            VDubbya = 1 << 0,
            IFSwichtAmp = 1 << 1,
            MoMUX = 1 << 2,
            LOMultLatch = 1 << 3,
            LOMultLimiterDAC = 1 << 4,
            LOMultBiasDAC = 1 << 5
        }

        /// <summary>
        /// This structure supports accumulation of hoppable parameters from any number of services 
        /// that determine the required module configuration for a single hop.
        /// </summary>
        private class HopData
        {
            /// <summary>
            /// Records which HopData setters have run, so AllAssigned can tell whether a hop record
            /// is complete.
            /// </summary>
            [Flags]
            private enum HopStatus
            {
                None = 0,
                vDubbyaAttenSet = 1 << 0,
                vDubbyaOutPathSet = 1 << 1,
                vDubbyaFiltPathSet = 1 << 2,
                IFInSelSet = 1 << 3,
                IFOutSelSet = 1 << 4,
                MoMuxSwitchCtrlSet = 1 << 5,
                LOMultLatchValSet = 1 << 6,
                LOMultLimiterDACSet = 1 << 7,
                LOMultBiasDACSet = 1 << 8,
            }
            /// <summary>
            /// All nine assignment bits; in the VW band a hop counts as complete only when its
            /// status equals this mask exactly.
            /// </summary>
            private const HopStatus m_AllSet = (HopStatus.vDubbyaAttenSet | HopStatus.vDubbyaOutPathSet |
                                    HopStatus.vDubbyaFiltPathSet | HopStatus.IFInSelSet | HopStatus.IFOutSelSet |
                                    HopStatus.MoMuxSwitchCtrlSet | HopStatus.LOMultLatchValSet | HopStatus.LOMultLimiterDACSet |
                                    HopStatus.LOMultBiasDACSet);
            private const ModuleEnableFlags m_AllEnabled =
                ModuleEnableFlags.VDubbya |
                ModuleEnableFlags.IFSwichtAmp |
                ModuleEnableFlags.MoMUX |
                ModuleEnableFlags.LOMultLatch |
                ModuleEnableFlags.LOMultLimiterDAC |
                ModuleEnableFlags.LOMultBiasDAC;

            /// <summary>
            /// Values never assigned stay zero and are written to the hop record as zero bytes.
            /// </summary>
            private UInt32 m_vDubbyaAtten = 0;
            private UInt32 m_vDubbyaOutPath = 0;
            private UInt32 m_vDubbyaFiltPath = 0;
            private UInt32 m_IFInSel = 0;
            private UInt32 m_IFOutSel = 0;
            private UInt32 m_MoMuxSwitchCtrl = 0;
            private UInt32 m_LOMultLatchVal = 0;
            private UInt32 m_LOMultLimiterDAC = 0;
            private UInt32 m_LOMultBiasDAC = 0;

            private HopStatus m_AssignedStatus;
            private ModuleEnableFlags m_EnabledStatus;
            private bool m_IsInVWBand;

            public HopData()
            {
                m_AssignedStatus = HopStatus.None;
                m_EnabledStatus = ModuleEnableFlags.None;
                m_IsInVWBand = false;
            }

            /// <summary>
            /// Copies the assignment and enable flags along with the values, so the copy reports
            /// the same AllAssigned and EnabledModules as the source.
            /// </summary>
            public HopData(HopData toCopy)
            {
                m_vDubbyaAtten = toCopy.m_vDubbyaAtten;
                m_vDubbyaOutPath = toCopy.m_vDubbyaOutPath;
                m_vDubbyaFiltPath = toCopy.m_vDubbyaFiltPath;
                m_IFInSel = toCopy.m_IFInSel;
                m_IFOutSel = toCopy.m_IFOutSel;
                m_MoMuxSwitchCtrl = toCopy.m_MoMuxSwitchCtrl;
                m_LOMultLatchVal = toCopy.m_LOMultLatchVal;
                m_LOMultLimiterDAC = toCopy.m_LOMultLimiterDAC;
                m_LOMultBiasDAC = toCopy.m_LOMultBiasDAC;

                m_AssignedStatus = toCopy.m_AssignedStatus;
                m_EnabledStatus = toCopy.m_EnabledStatus;

                m_IsInVWBand = toCopy.m_IsInVWBand;
            }

            public Boolean IsInVWBand
            {
                get { return m_IsInVWBand; }
                set { m_IsInVWBand = value; }
            }

            /// <summary>
            /// In the VW band all nine values must have been set; outside it the attenuation alone
            /// is enough, e.g. a hop with only vDubbyaAtten assigned reports true when IsInVWBand
            /// is false.
            /// </summary>
            public Boolean AllAssigned
            {
                get
                {
                    if (m_IsInVWBand)
                    {
                        return (m_AssignedStatus == m_AllSet);
                    }
                    else
                    {
                        return ((m_AssignedStatus & HopStatus.vDubbyaAttenSet) != 0);
                    }
                }
            }

            /// <summary>
            /// Assigning this replaces every enable bit set by the value setters, so it must come
            /// after them to take effect; ProgramSegment relies on that.
            /// </summary>
            public ModuleEnableFlags EnabledModules
            {
                get { return m_EnabledStatus; }
                set { m_EnabledStatus = value; }

            }

            /// <summary>
            /// Each setter stores its value, marks it assigned and turns on its module's enable
            /// bit, so assigning a value also enables that module in the hop record.
            /// </summary>
            public UInt32 vDubbyaAtten
            {
                get { return m_vDubbyaAtten; }
                set { m_EnabledStatus |= ModuleEnableFlags.VDubbya; m_AssignedStatus |= HopStatus.vDubbyaAttenSet; m_vDubbyaAtten = value; }
            }
            public UInt32 vDubbyaOutPath
            {
                get { return m_vDubbyaOutPath; }
                set { m_EnabledStatus |= ModuleEnableFlags.VDubbya; m_AssignedStatus |= HopStatus.vDubbyaOutPathSet; m_vDubbyaOutPath = value; }
            }

            public UInt32 vDubbyaFiltPath
            {
                get { return m_vDubbyaFiltPath; }
                set { m_EnabledStatus |= ModuleEnableFlags.VDubbya; m_AssignedStatus |= HopStatus.vDubbyaFiltPathSet; m_vDubbyaFiltPath = value; }
            }

            public UInt32 IFInSel
            {
                get { return m_IFInSel; }
                set { m_EnabledStatus |= ModuleEnableFlags.IFSwichtAmp; m_AssignedStatus |= HopStatus.IFInSelSet; m_IFInSel = value; }
            }

            public UInt32 IFOutSel
            {
                get { return m_IFOutSel; }
                set { m_EnabledStatus |= ModuleEnableFlags.IFSwichtAmp; m_AssignedStatus |= HopStatus.IFOutSelSet; m_IFOutSel = value; }
            }

            public UInt32 MoMuxSwitchCtrl
            {
                get { return m_MoMuxSwitchCtrl; }
                set { m_EnabledStatus |= ModuleEnableFlags.MoMUX; m_AssignedStatus |= HopStatus.MoMuxSwitchCtrlSet; m_MoMuxSwitchCtrl = value; }
            }

            public UInt32 LOMultLatchVal
            {
                get { return m_LOMultLatchVal; }
                set { m_EnabledStatus |= ModuleEnableFlags.LOMultLatch; m_AssignedStatus |= HopStatus.LOMultLatchValSet; m_LOMultLatchVal = value; }
            }

            public UInt32 LOMultLimiterDAC
            {
                get { return m_LOMultLimiterDAC; }
                set { m_EnabledStatus |= ModuleEnableFlags.LOMultLimiterDAC; m_AssignedStatus |= HopStatus.LOMultLimiterDACSet; m_LOMultLimiterDAC = value; }
            }

            public UInt32 LOMultBiasDAC
            {
                get { return m_LOMultBiasDAC; }
                set { m_EnabledStatus |= ModuleEnableFlags.LOMultBiasDAC; m_AssignedStatus |= HopStatus.LOMultBiasDACSet; m_LOMultBiasDAC = value; }
            }

        }  // end HopData class

        /// <summary>
        /// Control and write latches for the hop RAM, all bound in Bind; HopRamWriteData takes one
        /// record byte per Set.
        /// </summary>
        public Latch HopRamModeEnable;
        public Latch HopRamEdgeSelect;
        public Latch HopRamReset;
        public Latch HopRamWriteAddressReset;
        public Latch HopRamSkipCount;
        public Latch HopRamAllControl;
        public Latch HopRamWriteData;

        /// <summary>
        /// Read address and read data latches used by ContentsMatch to read the RAM back one byte
        /// at a time.
        /// </summary>
        public Latch HopRamReadAddr;
        public Latch HopRamReadData;

        /// <summary>
        /// This class used to manage the pairing of HopRam page boundaries to the particular segments that loaded them.
        /// </summary>
        private class HopRamPageManager
        {
            /// <summary>Contains HopRam segments needed to program HopRam for particular segments</summary>
            private IList<Tuple<int, int>> m_PageBoundaries = null;

            /// <summary>Capacity of hop ram for paging</summary>
            private int m_PageSize = -1;

            /// <summary>Member variable for the currently filled HopRam page</summary>
            private int m_CurrentPage = -1;

            /// <summary>
            /// Groups segments into pages of at most pageSize DataAcq hops, counting one hop per
            /// DataAcq LO segment. With pageSize 4 and hop counts 2,2,3,1: after segment 1 the
            /// count hits 4 exactly, so page (0,1) closes and counting restarts; segments 2 and 3
            /// reach 4 again, giving (2,3). With counts 3,2,1: segment 1 pushes the total to 5, so
            /// page (0,0) closes before it and segment 1 opens the next page with its own 2 hops;
            /// the leftover 3 yields (1,2). Empty input yields no pages.
            /// </summary>
            public HopRamPageManager(IList<SweepSegmentInfo> sweepSegments, int pageSize)
            {
                m_PageBoundaries = new List<Tuple<int, int>>();
                m_PageSize = pageSize;

                int hopsSoFar = 0;
                int pageStart = 0;
                int pageEnd = -1;

                foreach(var segment in sweepSegments)
                {
                    foreach(LODataAcqSegment loSegment in segment.LOSegments)
                    {
                        if(loSegment.SegmentType == SegmentType.DataAcq)
                        {
                            hopsSoFar++;
                        }
                    }

                    if(hopsSoFar >= pageSize)
                    {
                        if(hopsSoFar == pageSize)
                        {
                            // Bounds are stored as segment.Index while the final page ends at a
                            // list position, and ProgramLOSegmentRAM indexes the list with them,
                            // so each segment's Index must equal its position in the list.
                            pageEnd = segment.Index;
                            m_PageBoundaries.Add(new Tuple<int, int>(pageStart, pageEnd));
                            pageStart = pageEnd + 1;
                            hopsSoFar = 0;
                        }
                        else
                        {
                            pageEnd = segment.Index - 1;
                            m_PageBoundaries.Add(new Tuple<int, int>(pageStart, pageEnd));
                            pageStart = segment.Index;
                            hopsSoFar = 0;
                            // The segment that opens the new page starts its count with its own
                            // hops.
                            foreach (LODataAcqSegment loSegment in segment.LOSegments)
                            {
                                if (loSegment.SegmentType == SegmentType.DataAcq)
                                {
                                    hopsSoFar++;
                                }
                            }

                        }

                    }
                }

                // if we have leftover segments, we need to add the last page
                if (hopsSoFar != 0)
                {
                    pageEnd = sweepSegments.Count - 1;
                    m_PageBoundaries.Add(new Tuple<int, int>(pageStart, pageEnd));
                }

                // set curr page to 'none'
                m_CurrentPage = -1;
            }

            /// <summary>
            /// False until SetCurrentPage has chosen a page, since construction leaves the current
            /// page at -1.
            /// </summary>
            public bool IsSegmentLoaded(SweepSegmentInfo segment)
            {
                if (m_CurrentPage == -1)
                    return false;

                var page = m_PageBoundaries[m_CurrentPage];
                return (segment.Index >= page.Item1 && segment.Index <= page.Item2);
            }

            /// <summary>
            /// Scans pages in order and selects the first whose inclusive bounds contain the
            /// segment's Index; throws if no page does, e.g. for an empty sweep.
            /// </summary>
            public Tuple<int, int> SetCurrentPage(SweepSegmentInfo segment)
            {
                for (int page = 0; page < m_PageBoundaries.Count; page++)
                {
                    var pageSegments = m_PageBoundaries[page];
                    if (segment.Index >= pageSegments.Item1 && segment.Index <= pageSegments.Item2)
                    {
                        m_CurrentPage = page;

                        return pageSegments;
                    }
                }

                throw new Exception("Given HopRam segment not found in page table.");
            }

        }  // end HopRamPageManager class

        #endregion

        /// <summary>
        /// Filled in Bind by name lookup; `as` leaves a field null when the named hardware is
        /// absent or of another type.
        /// </summary>
        VDubbyaMultiplier m_vDubbya;
        FirstLOMultiplier m_FirstLOMultiplier;
        IFSwitchAmplifierRoute m_IFSwitchAmplifierRoute;
        MoMuxSignalRoute m_MoMuxSignalRoute;
        Gain m_VDubbyaInputAttenuator;

        /// <summary>
        /// Set true by Init; when false, Arm does nothing and ProgramLOSegmentRAM only clears the
        /// mode enable.
        /// </summary>
        private bool m_HopRamEnabled;

        public VWCarrierHopRam()
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information,
                                "Constructing VWCarrierHopRam object");
        }

        public virtual bool HopRamEnabled
        {
            get { return m_HopRamEnabled; }
            set { m_HopRamEnabled = value; }
        }

        /// <summary>
        /// Binds every latch before use; the module lookups by name must succeed for ManualHop and
        /// ProgramSegment, which use these fields.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            HopRamModeEnable.Bind(hwMgr);
            HopRamEdgeSelect.Bind(hwMgr);
            HopRamReset.Bind(hwMgr);
            HopRamWriteAddressReset.Bind(hwMgr);
            HopRamSkipCount.Bind(hwMgr);
            HopRamAllControl.Bind(hwMgr);
            HopRamWriteData.Bind(hwMgr);
            HopRamReadAddr.Bind(hwMgr);
            HopRamReadData.Bind(hwMgr);

            m_vDubbya = hwMgr.GetHardware("VDubbyaMultiplier") as VDubbyaMultiplier;
            m_MoMuxSignalRoute = hwMgr.GetHardware("MoMuxSignalRoute") as MoMuxSignalRoute;
            m_FirstLOMultiplier = hwMgr.GetHardware("FirstLOMultiplier") as FirstLOMultiplier;
            m_IFSwitchAmplifierRoute = hwMgr.GetHardware("IFSwitchAmplifierRoute") as IFSwitchAmplifierRoute;
            m_MoMuxSignalRoute = hwMgr.GetHardware("MoMuxSignalRoute") as MoMuxSignalRoute;
            m_VDubbyaInputAttenuator = hwMgr.GetHardware("VDubbyaInputAttenuator") as Gain;
        }

        public override void Init()
        {
            m_HopRamEnabled = true;
        }

        #region test-hophel

        /// <summary>some convenience const size values</summary>
        private const int m_HopRamCapacity = 1024;
        /// <summary>
        /// SetupSingleHop writes exactly this many bytes per record, so the mirror buffer holds
        /// 1024 × 18 = 18432 bytes.
        /// </summary>
        private const int m_BytesPerHop = 18;              // this is the byte count per hop according to the FPGA interface code
        private byte[] m_ExpectedContents = new byte[m_HopRamCapacity * m_BytesPerHop];
        /// <summary>
        /// Next write position in the mirror and the number of bytes written since PrepareHopRam,
        /// which resets it together with the hardware write address.
        /// </summary>
        private int m_ExpectedAddress = 0;

        /// <summary>
        /// Built by SetupFullSweep; tracks which page of segments is currently in the RAM.
        /// </summary>
        HopRamPageManager m_PageManager = null;

        /// <summary>
        /// Both are set by SetupFullSweep, which must run before IsHandledByHopRam or
        /// ProgramLOSegmentRAM, since both use them without a null check.
        /// </summary>
        private IList<SweepSegmentInfo> m_SweepSegs = null;
        private HashSet<int> m_SkippedIndices = null;

        /// <summary>
        /// Set by DisableForAcquisition and cleared only by SetupFullSweep; while set, arming,
        /// programming and IsSegmentLoaded are all turned off.
        /// </summary>
        private bool m_TempDisable = false;

        /// <summary>convenience diagnostic property - can be used by external code when performing diagnostic reads of RAM contents</summary>
        public virtual bool ContentsMatch
        {
            // Reads back each address from zero up to the number of bytes written since the last
            // PrepareHopRam and compares it with the mirror; any mismatch gives false, and with
            // nothing written the result is true.
            get
            {
                bool ret = true;
                byte []readback = new byte[m_ExpectedContents.Length];
                for(int i = 0; i < m_ExpectedAddress; i++)
                {
                    HopRamReadAddr.Set(i, false);
                    byte b = (byte)HopRamReadData.Value;
                    readback[i] = b;
                    if (b != m_ExpectedContents[i])
                        ret = false;
                }
                return ret;
            }
        }

        /// <summary>
        /// Post-increments, so each byte lands at the next mirror position; writing past 18432
        /// bytes throws IndexOutOfRangeException.
        /// </summary>
        private void UpdateExcpectedContents(byte b)
        {
            m_ExpectedContents[m_ExpectedAddress++] = b;
        }

        /// <summary>
        /// Reports the mode enable latch directly, so it reflects Arm, Disarm and
        /// ProgramLOSegmentRAM alike.
        /// </summary>
        public virtual bool IsArmed
        {
            get { return HopRamModeEnable.Value == 1; }
        }

        /// <summary>
        /// Writes one 18-byte record in fixed order, each byte sent to the write latch and then
        /// mirrored. The filter path is split: its upper bits form byte 2 and its low two bits land
        /// in bits 6–7 of byte 3; e.g. filter path 5 gives byte 2 = 1 and contributes 0x40 to byte
        /// 3.
        /// </summary>
        private void SetupSingleHop(HopData hopParameters)
        {
            byte b = (byte)hopParameters.EnabledModules;
            HopRamWriteData.Set(b, false);
            UpdateExcpectedContents(b);

            byte theByte = (byte)(hopParameters.vDubbyaFiltPath >> 2);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);

            // Attenuation goes in as the attenuator's latch mapping, with the output path's low
            // bit at bit 5 and the low filter bits above it.
            theByte = (byte)m_VDubbyaInputAttenuator.GetLatchMapping(hopParameters.vDubbyaAtten);
            theByte |= (byte)((hopParameters.vDubbyaOutPath % 2) << 5);
            theByte |= (byte)(hopParameters.vDubbyaFiltPath << 6);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);

            // IFInSel keeps its low two bits and IFOutSel its low bit at bit 2; e.g. IFInSel 6 and
            // IFOutSel 3 give 0x06.
            theByte = (byte)(hopParameters.IFInSel % 4);
            theByte |= (byte)((hopParameters.IFOutSel % 2) << 2);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);

            // MoMux control goes out as two bytes, high byte first, so only its low 16 bits reach
            // the RAM.
            theByte = (byte)(hopParameters.MoMuxSwitchCtrl >> 8);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);
            theByte = (byte)(hopParameters.MoMuxSwitchCtrl);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);

            // LO multiplier latch value goes out as four bytes, most significant first.
            theByte = (byte)(hopParameters.LOMultLatchVal >> 24);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);
            theByte = (byte)(hopParameters.LOMultLatchVal >> 16);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);
            theByte = (byte)(hopParameters.LOMultLatchVal >> 8);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);
            theByte = (byte)(hopParameters.LOMultLatchVal);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);

            // Bytes 11 and 12 of each record are always zero.
            theByte = 0;
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);
            theByte = 0;
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);

            // Limiter DAC splits into two 6-bit halves: bits 11–6 go in the low bits of one byte
            // and bits 5–0 left-shifted by two in the next; e.g. 1023 gives 0x0F then 0xFC.
            theByte = (byte)(hopParameters.LOMultLimiterDAC >> 6);
            theByte = (byte)(theByte & 0x3F);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);
            theByte = (byte)(hopParameters.LOMultLimiterDAC << 2);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);

            // Bias DAC takes two bytes from bits 31–16, then the same 6-bit split as the limiter
            // DAC.
            theByte = (byte)(hopParameters.LOMultBiasDAC >> 24);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);
            theByte = (byte)(hopParameters.LOMultBiasDAC >> 16);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);
            theByte = (byte)(hopParameters.LOMultBiasDAC >> 6);
            theByte = (byte)(theByte & 0x3F);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);
            theByte = (byte)(hopParameters.LOMultBiasDAC << 2);
            HopRamWriteData.Set(theByte, false);
            UpdateExcpectedContents(theByte);
        }

        /// <summary>
        /// Pulses the reset latch low-high-low; PrepareForMeasurement and PrepareHopRam both call
        /// it.
        /// </summary>
        public virtual void ResetSweep()
        {
            HopRamReset.Set(0, false);
            HopRamReset.Set(1, false);
            HopRamReset.Set(0, false);
        }

        /// <summary>
        /// Bounds how many extra times ProgramLOSegmentRAM reprograms a page after a failed
        /// read-back; the counter returns to zero once a check passes or the limit is reached.
        /// </summary>
        private const int m_MaxRetryAttempts = 3;
        private int m_RetryAttempts = 0;

        /// <summary>
        /// Resets the sweep, selects edge 1 and pulses the write address reset so writing starts at
        /// address zero, then zeroes the mirror position so ContentsMatch compares the same range.
        /// </summary>
        private void PrepareHopRam()
        {
            ResetSweep();

            HopRamEdgeSelect.Set(1, false);
            HopRamWriteAddressReset.Set(0, false);
            HopRamWriteAddressReset.Set(1, false);
            HopRamWriteAddressReset.Set(0, false);

            m_ExpectedAddress = 0;
        }

        /// <summary>
        /// A single-segment measurement sets the modules directly through ManualHop even when the
        /// hop RAM is disabled; multi-segment ones rely on the loaded RAM. Arming and the sweep
        /// reset are skipped while temporarily disabled.
        /// </summary>
        public virtual void PrepareForMeasurement(SweepSegmentInfo segment, bool isMultiSegment)
        {
            if (!isMultiSegment)
                ManualHop(segment);

            if (m_TempDisable)
                return;

            Arm();
            ResetSweep();
        }
        /// <summary>
        /// Segments placed in the skip set when a page was loaded are not handled by the RAM;
        /// everything is unhandled while temporarily disabled.
        /// </summary>
        public bool IsHandledByHopRam(SweepSegmentInfo segment)
        {
            if (m_TempDisable)
                return false;

            return !m_SkippedIndices.Contains(segment.Index);
        }

        /// <summary>
        /// Applies the predicted settings straight to each module's latches instead of the RAM;
        /// outside the Hyrax band the attenuation is replaced by the attenuator's maximum before it
        /// is mapped to a latch value.
        /// </summary>
        private void ManualHop(SweepSegmentInfo segment)
        {
            HopData hp = PredictParameters(segment);

            if (m_vDubbya != null && !segment.IsHyraxBand())
                hp.vDubbyaAtten = (uint)m_VDubbyaInputAttenuator.MaxValueInDB;

            m_VDubbyaInputAttenuator.SetLatchValue(m_VDubbyaInputAttenuator.GetLatchMapping(hp.vDubbyaAtten));

            m_vDubbya.OutputPathControl.Set(hp.vDubbyaOutPath, false);
            m_vDubbya.FilterPath.Set(hp.vDubbyaFiltPath, false);

            m_IFSwitchAmplifierRoute.IFInputSelect.Set(hp.IFInSel, false);
            m_IFSwitchAmplifierRoute.IFOutputSelect.Set(hp.IFOutSel, false);

            m_MoMuxSignalRoute.SwitchControl.Set(hp.MoMuxSwitchCtrl, false);

            m_FirstLOMultiplier.LOMultPathControl.Set(hp.LOMultLatchVal, false);

            m_FirstLOMultiplier.m_LOMultLimitDac.ForceCurrentDacValue = (int)hp.LOMultLimiterDAC;
            m_FirstLOMultiplier.m_LOMultDoublerBiasDac.ForceCurrentDacValue = (int)hp.LOMultBiasDAC;
        }

        /// <summary>
        /// Asks each available module to preview its settings for the segment without applying
        /// them; the setters then mark which modules the record enables. VDubbya values are filled
        /// only in the Hyrax band, which also sets IsInVWBand, so elsewhere they stay zero.
        /// </summary>
        private HopData PredictParameters(SweepSegmentInfo segment)
        {
            Tuple<UInt32, UInt32, UInt32> vDubbyaParams;
            Tuple<UInt32, UInt32> ifSelections;
            Tuple<UInt32, UInt32, UInt32> multiplierParams;
            HopData ret = new HopData();

            if (segment.IsHyraxBand())
                ret.IsInVWBand = true;

            if (segment.IsHyraxBand())
            {
                if (m_vDubbya != null)
                {
                    vDubbyaParams = m_vDubbya.PreviewMultiplierRoute(segment);
                    ret.vDubbyaFiltPath = vDubbyaParams.Item1;
                    ret.vDubbyaOutPath = vDubbyaParams.Item2;
                    ret.vDubbyaAtten = vDubbyaParams.Item3;
                }
            }

            if (m_MoMuxSignalRoute != null)
                ret.MoMuxSwitchCtrl = (uint)m_MoMuxSignalRoute.PreviewMoMuxSignalRoute(segment);

            if (m_FirstLOMultiplier != null)
            {
                multiplierParams = m_FirstLOMultiplier.PreviewCurrentMultiplierRoute(segment);
                ret.LOMultLatchVal = multiplierParams.Item1;
                ret.LOMultLimiterDAC = multiplierParams.Item2;
                ret.LOMultBiasDAC = multiplierParams.Item3;
            }

            if (m_IFSwitchAmplifierRoute != null)
            {
                // For default or Image3 image shift, or either alternate preselection state, the
                // wideband flag comes from the segment when MoMux routing exists and is forced
                // true otherwise; all other segments use the segment's flag.
                if ((segment.ImageShiftType == PelraRel.Physics.ImageShiftFrequency.Default ||
                    segment.ImageShiftType == PelraRel.Physics.ImageShiftFrequency.Image3 ||
                    segment.SoftwarePreselectionState == SoftwarePreselectionType.Alternate3225Segment) ||
                    segment.SoftwarePreselectionState == SoftwarePreselectionType.Alternate99225Segment)
                {
                    if (m_MoMuxSignalRoute != null)
                    {
                        ifSelections = m_IFSwitchAmplifierRoute.PreviewIFSwitchSignalRoute(segment.MixFreqBandRoute,
                                                                                            segment.WidebandIFOut);

                        ret.IFInSel = ifSelections.Item1;
                        ret.IFOutSel = ifSelections.Item2;
                    }
                    else
                    {
                        ifSelections = m_IFSwitchAmplifierRoute.PreviewIFSwitchSignalRoute(segment.MixFreqBandRoute, true);

                        ret.IFInSel = ifSelections.Item1;
                        ret.IFOutSel = ifSelections.Item2;
                    }
                }
                else
                {
                    ifSelections = m_IFSwitchAmplifierRoute.PreviewIFSwitchSignalRoute(segment.MixFreqBandRoute,
                                                                                        segment.WidebandIFOut);

                    ret.IFInSel = ifSelections.Item1;
                    ret.IFOutSel = ifSelections.Item2;
                }
            }

            return ret;
        }

        /// <summary>
        /// Safe segments still get a full record, but with reduced enables: when IFOutSel is 1
        /// every module is disabled, otherwise the attenuation is set to maximum and only VDubbya
        /// stays enabled. Assigning EnabledModules after the setters replaces the enables they set.
        /// </summary>
        private void ProgramSegment(SweepSegmentInfo segment, bool isSafeSegment)
        {
            HopData hp = PredictParameters(segment);

            if (isSafeSegment)
            {
                if (hp.IFOutSel == 1)
                {
                    hp.EnabledModules = ModuleEnableFlags.None;
                }
                else
                {
                    if (m_vDubbya != null)
                        hp.vDubbyaAtten = (uint)m_VDubbyaInputAttenuator.MaxValueInDB;

                    // Note that the MoMux and LOMux are ignored in the 2GHz mode but we must still control
                    // them so that it doesn't create a hazard when switching back to its typical routing.
                    hp.EnabledModules = ModuleEnableFlags.VDubbya;
                }
            }
            SetupSingleHop(hp);
        }

        /// <summary>
        /// Disarms only on the first call after SetupFullSweep, since the flag stays set until
        /// then.
        /// </summary>
        public void DisableForAcquisition()
        {
            if (!m_TempDisable)
            {
                m_TempDisable = true;
                Disarm();
            }
        }

        /// <summary>
        /// Sets mode enable only when the hop RAM is enabled and not temporarily disabled.
        /// </summary>
        public virtual void Arm()
        {
            if (m_HopRamEnabled && !m_TempDisable)
                HopRamModeEnable.Set(1, false);
        }

        /// <summary>
        /// Always disarms; when temporarily disabled it also drives the attenuator latch to its
        /// maximum-attenuation mapping.
        /// </summary>
        public virtual void CleanupHopRam()
        {
            Disarm();
            if (m_TempDisable)
                m_VDubbyaInputAttenuator.SetLatchValue(m_VDubbyaInputAttenuator.GetLatchMapping(m_VDubbyaInputAttenuator.MaxValueInDB));
        }

        public virtual void Disarm()
        {
            HopRamModeEnable.Set(0, false);
        }

        /// <summary>
        /// Starts a new sweep: clears the skip set and the temporary disable and builds the page
        /// table with room for 1024 hops per page, with no page loaded yet.
        /// </summary>
        public virtual void SetupFullSweep(IList<SweepSegmentInfo> segments)
        {
            m_SkippedIndices = new HashSet<int>();
            m_SweepSegs = segments;

            m_TempDisable = false;

            // list size should be large enough that we'll avoid recomputing the page boundaries more
            // than once during sweeps that fit in HopRam - typically 90% of sweeps
            m_PageManager = new HopRamPageManager(segments, m_HopRamCapacity);
        }

        /// <summary>
        /// True only when a page table exists, a page has been loaded and the segment's Index falls
        /// inside it.
        /// </summary>
        public bool IsSegmentLoaded(SweepSegmentInfo segment)
        {
            if (m_TempDisable)
                return false;

            if (m_PageManager != null)
            {
                if (m_PageManager.IsSegmentLoaded(segment))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Loads the page containing the requested segment. For page (5,9), segment 5 is skipped,
        /// 6–9 become records 0–3 in normal or safe form, 9 is also added to the skip set, and 5 is
        /// appended as a safe record 4, giving 90 bytes to verify. A one-segment page (5,5) writes
        /// only segment 5 in safe form.
        /// </summary>
        public void ProgramLOSegmentRAM(SweepSegmentInfo unLoadedSegment)
        {
            SweepSegmentInfo curSegment = null;

            if ((!m_HopRamEnabled) || m_TempDisable)
            {
                HopRamModeEnable.Set(0, false);
                return;
            }

            if (unLoadedSegment.Index != 0)                // if it is the first segment in sweep, programming this mode enable is not neccessary 
                Arm();                                      //  because the sweep reset sets the mode enable to 0 before programming the first segment.
                                                            // so, if this isn't the first segment in the sweep, we need to re-arm the hardware to have a fresh RAM
            PrepareHopRam();

            // figure out what page of segments needs loading
            var currPage = m_PageManager.SetCurrentPage(unLoadedSegment);

            // Starts true so the first segment of the page is skipped on the first loop pass.
            bool skippedFirst = true;
            SweepSegmentInfo thLastOne = null;
            for (var segmentNum = currPage.Item1; segmentNum <= currPage.Item2; segmentNum++)
            {
                curSegment = m_SweepSegs[segmentNum];

                if (skippedFirst)          // skip the first one - it goes with the previous page
                {
                    m_SkippedIndices.Add(curSegment.Index);
                    skippedFirst = false;
                    continue;
                }

                // Records the last segment written so it can be marked skipped after the loop.
                thLastOne = curSegment;        // keep track of the last page segment loaded into RAM

                if (!curSegment.IsHyraxBand())
                    ProgramSegment(curSegment, true);
                else
                    ProgramSegment(curSegment, false);
            }

            if (thLastOne != null)
                m_SkippedIndices.Add(thLastOne.Index);

            // The first segment of the page, skipped above, is appended last and always in safe
            // form.
            if ((currPage.Item1 < m_SweepSegs.Count) && (currPage.Item1 >= 0))
                ProgramSegment(m_SweepSegs[currPage.Item1], true);

            // On a failed read-back the whole page is reprogrammed by recursion, up to three
            // times; the skip set is a HashSet, so re-adding indices leaves it unchanged.
            if (!ContentsMatch && (m_RetryAttempts < m_MaxRetryAttempts))
            {
                m_RetryAttempts++;
                ProgramLOSegmentRAM(unLoadedSegment);
            }
            else
                m_RetryAttempts = 0;
        }

        #endregion
    }
}
