using System;
using System.Linq;
using System.Diagnostics;
using PelraRel.Physics.Logging;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Drives the switchable IF filter, the I/Q DAC latches and the sweep RAM. The field
    /// whatsLoaded records which table the RAM holds, so a sweep rewrites the RAM only when the
    /// contents or the calibration have changed.
    /// </summary>
    public class SwitchedIFFilter : LogicalMeasHW
    {

        // Constants
        private readonly int SIZEOFIQTABLE;
        /// <summary>
        /// Set only in the constructor. The CompADac latch is fed from index 1 of the 13-entry T
        /// tables.
        /// </summary>
        private readonly int SIZEOFCOMPTABLE;
        private readonly double MAX_START_FREQ;
        private readonly double START_FREQ_REGSIZE;
        private readonly double COUNTER_CLK;
        private readonly double STEPSIZE_RAMADDR;
        private readonly double SWP_RATE_REGSIZE;
        /// <summary>
        /// SWP_RATE_REGSIZE is 2^32. Together with SCALING_FACTOR 16 and the two clocks, it
        /// converts Hz/s (or DAC steps per second) into the SweepRate register. See SetIMNulling
        /// for a worked number.
        /// </summary>
        private readonly double SCALING_FACTOR;
        private readonly UInt32 LONULLING_CF_SIZE;
        private readonly UInt32 RFPRESELLONULLING_CF_SIZE;

        private const double WIDEBAND_IF_FREQUENCY_255 = 7.5e8;
        private const double WIDEBAND_IF_FREQUENCY_500 = 877148437.5;
        private const double SCARLET_WIDEBAND_IF_FREQUENCY_840 = 8.4e8; // IBW840 MHz
        /// <summary>
        /// SetupSweep compares this value to m_FirstIFFreq with exact double equality. It must
        /// therefore match, bit for bit, what IFPathSelection.FirstIFFrequency reports.
        /// </summary>
        private const double NARROWBAND_IF_FREQUENCY = 322.5e6;

        // Enumerations.........................................................
        private enum m_IMLOModeEnum { IMNULLMODE, LONULLMODE }
        private enum m_SweepEnableEnum { USEDAC, USERAM }

        /// <summary>
        /// NONE at construction forces the first IM nulling sweep to load a table. The alignment
        /// states mark the RAM as overwritten, so the PAON/PAOFF tables get reloaded afterwards.
        /// </summary>
        private enum m_WhatsInRamEnum
        {
            NONE,       // redone, so both I and Q tables must be re-made
            PAON,       // current contents are the IM_PAON table
            PAOFF,      // current contents are the IM_PAOFF table
            LOALIGN,    // current contents are the LOAlign table 
            IMALIGN         // current contents are the IM Align table   
        }

        // Keys to latches
        public Latch m_FilterSelectLatch;
        public Latch m_IMLOSelectLatch;
        public Latch m_IDacLatch;
        public Latch m_QDacLatch;
        public Latch m_CompADacLatch;
        public Latch m_CompBDacLatch;
        public Latch m_SweepEnableLatch;
        public Latch m_RamAddressLatch;
        public Latch m_RamIDacWriteLatch, m_RamIDacReadLatch;
        public Latch m_RamQDacWriteLatch, m_RamQDacReadLatch;
        public Latch m_ResetSweepStrobeLatch;
        public Latch m_StartFreqLatch;
        public Latch m_SweepRateLatch;
        public Latch m_CurrentFreqLatch;
        public Latch m_IDacReadBackLatch;
        public Latch m_QDacReadBackLatch;
        public Latch m_NonLinearSelectLatch;

        // add pointer to statistics
        protected HardwareStatistics m_hardwareStatistics;

        // latch variables.....................................................
        protected bool m_IMNullingOn;
        protected bool m_LONullingOn;		// true if LO nulling is desired (for higher performance)
        protected bool m_DoIMNullingAlign;
        protected bool m_DoLONullingAlign;
        private int[] m_IDacPreAmpOffValues;
        private int[] m_IDacPreAmpOnValues;
        private int[] m_QDacPreAmpOffValues;
        private int[] m_QDacPreAmpOnValues;
        private int[] m_TDacPreAmpOffValues;
        private int[] m_TDacPreAmpOnValues;
        private int[] m_CalWindowValues;
        /// <summary>
        /// Tracks which table is in the sweep RAM. Update it whenever the RAM address/write latches
        /// are driven, or later sweeps will skip a needed reload.
        /// </summary>
        private m_WhatsInRamEnum whatsLoaded;
        /// <summary>
        /// Set by any PAON/PAOFF/TDAC cal change and by LO alignment. It forces SetIMNulling to
        /// rewrite the RAM even when the matching table already appears to be loaded.
        /// </summary>
        private bool imNeedsUpdate;
        private bool imAlignNeedsUpdate;
        private bool m_SweepQDac;
        private bool m_EAtten;
        private PreampSetting m_PreAmp;
        private Double m_EAttenValue;
        private Int32 m_IDacStartPoint;
        private Int32 m_QDacStartPoint;
        private Int32 m_IDacStopPoint;
        private Int32 m_QDacStopPoint;
        private double m_sweepTimeSeg;
        private LOAlignMode m_loAlignMode;

        /// <summary>
        /// Copies only the fields the LO nulling lookups use. The value must not be null, because
        /// all four members are read without a check.
        /// </summary>
        public FESignalRouteConfig Config
        {
            set
            {
                m_IFType = value.IFType;
                m_EAtten = value.EAtten;
                m_PreAmp = value.Preamp;
                m_EAttenValue = value.EAttenSetting;
            }
        }

        // LO nulling data members

        private LONullingCollection m_LONullingCollection;
        private HWCapabilitiesContainer m_HwCapabilities;

        // get current knowledge of RFPreselLONullingCollection from HWMgr
        private RFPreselLONullingCollection m_RFPreselLONullingCollection;
        private RFPreselector m_RfPreselector;

        private PelraRel.Physics.IFTypes m_IFType = PelraRel.Physics.IFTypes.Wide;

        private double m_FirstIFFreq;
        private Boolean m_ForcePreampOff;

        // constructor
        public SwitchedIFFilter()
        {
            SIZEOFIQTABLE = 513;
            SIZEOFCOMPTABLE = 13;
            MAX_START_FREQ = 4096.0E6;
            START_FREQ_REGSIZE = 2097152.0;
            COUNTER_CLK = 10.0E6;
            STEPSIZE_RAMADDR = 8.0E6;
            SWP_RATE_REGSIZE = 4.294967296E9;
            SCALING_FACTOR = 16.0;
            LONULLING_CF_SIZE = 19;
            RFPRESELLONULLING_CF_SIZE = 18;

            PhysicsTrace.Trace(TraceEventType.Information, "Constructing SwitchedIFFilter object");
            whatsLoaded = m_WhatsInRamEnum.NONE;
            imNeedsUpdate = true;
            imAlignNeedsUpdate = false;
            m_SweepQDac = true;
            m_IMNullingOn = true;
            m_LONullingOn = true;
            m_EAtten = false;
            m_PreAmp = new PreampSetting(PreAmpMode.Off);
            m_EAttenValue = 10;
            m_IFType = PelraRel.Physics.IFTypes.Wide;
            m_CalWindowValues = new int[8];

            m_IDacPreAmpOffValues = new int[SIZEOFIQTABLE];
            m_IDacPreAmpOnValues = new int[SIZEOFIQTABLE];
            m_QDacPreAmpOffValues = new int[SIZEOFIQTABLE];
            m_QDacPreAmpOnValues = new int[SIZEOFIQTABLE];
            m_TDacPreAmpOffValues = new int[SIZEOFCOMPTABLE];
            m_TDacPreAmpOnValues = new int[SIZEOFCOMPTABLE];

        } // end constructor

        public int FilterSelect
        {
            get
            {
                return (int)m_FilterSelectLatch.Value;
            }
        }

        public int IM_LO_Select
        {
            get { return (int)m_IMLOSelectLatch.Value; }
            set
            {
                m_IMLOSelectLatch.Set(value);
            }
        }
        public uint IDac
        {
            get { return (uint)m_IDacLatch.Value; }
            set { m_IDacLatch.Set((int)value); }
        }
        public uint QDac
        {
            get { return (uint)m_QDacLatch.Value; }
            set { m_QDacLatch.Set((int)value); }
        }
        public uint CompADac
        {
            get { return (uint)m_CompADacLatch.Value; }
            set
            {
                m_CompADacLatch.Set((int)value);
            }
        }
        public uint CompBDac
        {
            get { return (uint)m_CompBDacLatch.Value; }
            set { m_CompBDacLatch.Set((int)value); }
        }
        public uint SweepEnable
        {
            get { return (uint)m_SweepEnableLatch.Value; }
            set { m_SweepEnableLatch.Set((int)value); }
        }
        public uint RamAddress
        {
            get { return (uint)m_RamAddressLatch.Value; }
            set { m_RamAddressLatch.Set((int)value); }
        }
        public uint RamIDac
        {
            get { return (uint)m_RamIDacReadLatch.Value; }
            set { m_RamIDacWriteLatch.Set((int)value); }
        }
        public uint RamQDac
        {
            get { return (uint)m_RamQDacReadLatch.Value; }
            set { m_RamQDacWriteLatch.Set((int)value); }
        }
        public uint ResetSweepStrobe
        {
            get { return (uint)m_ResetSweepStrobeLatch.Value; }
            set { m_ResetSweepStrobeLatch.Set((int)value); }
        }
        public uint StartFreq
        {
            get { return (uint)m_StartFreqLatch.Value; }
            set { m_StartFreqLatch.Set((int)value); }
        }
        public uint SweepRate
        {
            get { return (uint)m_SweepRateLatch.Value; }
            set { m_SweepRateLatch.Set((int)value); }
        }
        public double CurrentFreq
        {
            // this is a read-only property, since its source of data is under control of
            // the FPGA. Read it and scale from 5.1 fixed point to something useful
            get
            {
                // Example: a register value of 1024 gives 1024 * 4096e6 / 2097152 = 2 MHz. Each
                // count is 1953.125 Hz.
                return m_CurrentFreqLatch.Value * MAX_START_FREQ / START_FREQ_REGSIZE;
            }
        }
        public uint IDacReadBack { get { return (uint)m_IDacReadBackLatch.Value; } }
        public uint QDacReadBack { get { return (uint)m_QDacReadBackLatch.Value; } }
        public uint NonLinear { get { return (uint)m_NonLinearSelectLatch.Value; }
            set { m_NonLinearSelectLatch.Set((int)value); }
        }
        public bool IMNullingMode
        {
            get { return m_IMNullingOn; }
            set { m_IMNullingOn = value; }
        }
        public bool LONullingMode
        {
            get { return m_LONullingOn; }
            set { m_LONullingOn = value; }
        }

        public UInt32 SizeLONullingCF
        {
            get { return this.LONULLING_CF_SIZE; }
        }

        /// <summary>
        /// Compared in IsInLONullingRegion against the segment start frequency minus half the
        /// maximum sample rate. Units follow those frequencies.
        /// </summary>
        public double LONullingRegionBWMargin
        { get; set; }

        public UInt32 SizeRFPreselLONullingCF
        {
            get { return this.RFPRESELLONULLING_CF_SIZE; }
        }


        // This routine sets up those Latches in the SwitchedIFFilter Plugin that are external,
        // i.e., those which have Keys to tables of their latch values
        public override void Bind(HardwareManager hwMgr)
        {
            // Every latch field must already be assigned before Bind runs, or this throws
            // NullReferenceException.
            m_FilterSelectLatch.Bind(hwMgr);
            m_IMLOSelectLatch.Bind(hwMgr);
            m_IDacLatch.Bind(hwMgr);
            m_QDacLatch.Bind(hwMgr);
            m_CompADacLatch.Bind(hwMgr);
            m_CompBDacLatch.Bind(hwMgr);
            m_SweepEnableLatch.Bind(hwMgr); ;
            m_RamAddressLatch.Bind(hwMgr);
            m_RamIDacWriteLatch.Bind(hwMgr);
            m_RamIDacReadLatch.Bind(hwMgr);
            m_RamQDacWriteLatch.Bind(hwMgr);
            m_RamQDacReadLatch.Bind(hwMgr);
            m_ResetSweepStrobeLatch.Bind(hwMgr);
            m_StartFreqLatch.Bind(hwMgr);
            m_SweepRateLatch.Bind(hwMgr);
            m_CurrentFreqLatch.Bind(hwMgr);
            m_IDacReadBackLatch.Bind(hwMgr);
            m_QDacReadBackLatch.Bind(hwMgr);
            m_NonLinearSelectLatch.Bind(hwMgr);

            // update all waveform calibration tables when the values change
            BasicCalFile calFile;

            // I values (for driving Im Null)
            calFile = AlignDataFactory.Instance.GetCalFile("IMNullingIDacPreAmpOff") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(IMNullingIDacPreAmpOffRowChanged);
            }

            // Q values (for driving Im Null)
            calFile = AlignDataFactory.Instance.GetCalFile("IMNullingQDacPreAmpOff") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(IMNullingQDacPreAmpOffRowChanged);
            }

            // COMP values (for driving Im Null)
            calFile = AlignDataFactory.Instance.GetCalFile("IMNullingTDacPreAmpOff") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(IMNullingTDacPreAmpOffRowChanged);
            }

            // I values (for driving Im Null)
            calFile = AlignDataFactory.Instance.GetCalFile("IMNullingIDacPreAmpOn") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(IMNullingIDacPreAmpOnRowChanged);
            }

            // Q values (for driving Im Null)
            calFile = AlignDataFactory.Instance.GetCalFile("IMNullingQDacPreAmpOn") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(IMNullingQDacPreAmpOnRowChanged);
            }

            // COMP values (for driving Im Null)
            calFile = AlignDataFactory.Instance.GetCalFile("IMNullingTDacPreAmpOn") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(IMNullingTDacPreAmpOnRowChanged);
            }

            // the calibrate window
            calFile = AlignDataFactory.Instance.GetCalFile("IMNullingCalWindow") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(IMNullingCalWindowRowChanged);
            }

            // access to the LO Nulling Table
            m_LONullingCollection = hwMgr.GetHardware("LONullingCollection") as LONullingCollection;
            m_HwCapabilities = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;

            // get current knowledge of RFPreselLONullingCollection from HWMgr
            m_RfPreselector = hwMgr.GetHardware("RFPreselector") as RFPreselector;
            // The preselector LO nulling collection is fetched only when a preselector exists.
            // SetupSweepRFPreselectorEnabled must not reach SetRFPreselLONulling without one.
            if (m_RfPreselector != null)
            {
                m_RFPreselLONullingCollection = hwMgr.GetHardware("RFPreselLONullingCollection") as RFPreselLONullingCollection;
            }
        }

        // This routine is to just initialize all variables to known states.
        // Required by the LogicalMeasHW Plugin
        public override void Init()
        {
            // Intentionally no default behavior.  Analyzer consumers could exist
            // that consume data from a power-cycled mainframe without knowing it.
            // These analyzers will function correctly if the previous state is
            // left alone.
        }// end Init

        /**
         * Finds out if Narrow Band has reached it's starting point for sweeping
         * over the low frequency region (<200 MHz) where Lo Nulling should intercept.
         * 
         */
        private bool IsInLONullingRegion(SweepSegmentInfo segmentInfo, PelraRel.Physics.IFTypes ifType)
        {
            // Max() throws InvalidOperationException when no DIF container reports an IFType
            // string equal to ifType.ToString().
            double MAXSAMPLERATE = (from dif in m_HwCapabilities.GetDifCapabilitiesContainers()
                                    where dif.IFType.Equals(ifType.ToString())
                                    select dif.MaxSampleRate).Max();

            double startFreqCenter = segmentInfo.StartFreq;
            // The region test uses the lower edge of the captured band. For example, a 100 MHz
            // start with a 160 MHz maximum sample rate tests 20 MHz against the margin.
            double startFreq = startFreqCenter - (MAXSAMPLERATE / 2);

            return (startFreq < LONullingRegionBWMargin);
        }

        // This routine sets up the SwitchedIFFilter for sweeping by setting up the Latch
        // values assuming that all data has been loaded into RAM.
        // As defined in the LogicalMeasHW Plugin
        virtual public void SetupSweep(SweepSegmentInfo segmentInfo)
        {
            // Alignment requests take priority over normal nulling. Each branch ends with the
            // sweep enable latch set one way or the other, so a segment never inherits the
            // previous segment's mode.
            if (segmentInfo.IsLONullingSegment)
            {
                if (m_DoLONullingAlign)
                {
                    doLONullingAlign();
                }
                else if (m_LONullingOn)
                {
                    SetLONulling(segmentInfo.StartFreq);
                }
                else
                {
                    SetIMLONullingOff();
                }
            }
            else
            {
                if (m_DoIMNullingAlign)
                {
                    doIMNullingAlign(segmentInfo);
                }
                else if (m_IMNullingOn && (this.m_FirstIFFreq == NARROWBAND_IF_FREQUENCY))
                { // IMNulling for all BW = 255 configurations
                    SetIMNulling(segmentInfo);
                }
                else
                {
                    SetIMLONullingOff();
                }
            }
        }

        public void SetupSweepRFPreselectorEnabled(SweepSegmentInfo segmentInfo, int RFPreselLONullingIndex, RFPreselectorBand rfpfilter)
        {
            // Segments whose band break index is above RFPreselLONullingIndex always get nulling
            // turned off, even when an alignment is pending.
            if (segmentInfo.BandBreakIndex <= RFPreselLONullingIndex)
            {
                if (m_DoLONullingAlign)
                {
                    doLONullingAlign();
                }
                else if (m_LONullingOn)
                {
                    SetRFPreselLONulling(segmentInfo.StartFreq, rfpfilter);
                }
                else
                {
                    SetIMLONullingOff();
                }
            }
            else
            {
                SetIMLONullingOff();
            }
        }

        /// <summary>
        /// RFPreselector enabled, but LO null with DC flow settings only
        /// </summary>
        /// <param name="segmentInfo"></param>
        /// <param name="RFPreselLONullingIndex"></param>
        /// <param name="rfpfilter"></param>
        public void SetupSweepRFPreselectorEnabledUsingDAC(SweepSegmentInfo segmentInfo, int RFPreselLONullingIndex, RFPreselectorBand rfpfilter)
        {
            if (segmentInfo.BandBreakIndex <= RFPreselLONullingIndex)
            {
                // In this path, alignment only applies a single stored best value and clears the
                // flag. Unlike doLONullingAlign, it neither sets imNeedsUpdate nor touches the
                // RAM.
                if (m_DoLONullingAlign)
                {
                    SetLONulling(segmentInfo.StartFreq, m_ForcePreampOff);
                    m_DoLONullingAlign = false;
                }
                else if (m_LONullingOn)
                {
                    // Always uses the preamp-off LO nulling entry here, whatever the current
                    // preamp setting.
                    SetLONulling(segmentInfo.StartFreq, true);
                }
                else
                {
                    SetIMLONullingOff();
                }
            }
            else
            {
                SetIMLONullingOff();
            }
        }

        // This routine sets the Latches required to disable IM and LO Nulling
        public void SetIMLONullingOff()
        {
            // The sweep is disabled first, so the FPGA stops stepping the DACs before the fixed
            // value 2048 is applied to both. 2048 is the rest point used throughout this class.
            m_SweepEnableLatch.Set(0);

            m_IDacLatch.Set(2048);
            m_QDacLatch.Set(2048);
        }

        /// <summary>
        /// Starts at 2048 and leaves m_SweepQDac unchanged. The stop points are written to RAM
        /// address 1, and address 0 holds the start.
        /// </summary>
        public void SetLONullingAlign(Int32 iDacStop, Int32 qDacStop, double swpTime)
        {
            
            m_IDacStartPoint = 2048;
            m_QDacStartPoint = 2048;
            
            m_IDacStopPoint = iDacStop;
            m_QDacStopPoint = qDacStop;
            m_DoLONullingAlign = true;
            m_sweepTimeSeg = swpTime;
            m_loAlignMode = LOAlignMode.LinearSweep;
        }

        /// <summary>
        /// The start and stop ranges feed loadIQDacRamLOAlign. sweepQDac selects which DAC is swept
        /// slowly on the next full sweep.
        /// </summary>
        public void SetLONullingAlign(Int32 IDacStart, Int32 IDacStop, Int32 QDacStart, Int32 QDacStop, bool sweepQDac, double swpTime)
        {
            m_IDacStartPoint = IDacStart;
            m_QDacStartPoint = QDacStart;
            m_IDacStopPoint = IDacStop;
            m_QDacStopPoint = QDacStop;
            m_DoLONullingAlign = true;
            m_SweepQDac = sweepQDac;
            m_sweepTimeSeg = swpTime;
            m_loAlignMode = LOAlignMode.FullSweep;
        }

        /// <summary>
        /// Consumed only by SetupSweepRFPreselectorEnabledUsingDAC. No start/stop points or align
        /// mode are set here.
        /// </summary>
        public void SetLONullingAlignForRFPreselDCOffsetDAC(Boolean forcePreampOff)
        {
            m_DoLONullingAlign = true;
            m_ForcePreampOff = forcePreampOff;
        }

        /// <summary>
        /// Direct mode holds both DACs at these values with the sweep disabled. They are truncated
        /// to 16 bits when applied.
        /// </summary>
        public void SetLONullingAlign(Int32 IDac, Int32 QDac)
        {
            m_IDacStartPoint = IDac;
            m_QDacStartPoint = QDac;
            m_loAlignMode = LOAlignMode.Direct;
            m_DoLONullingAlign = true;
        }

        /// <summary>
        /// This routine accounts for the filter position and the desired IF bandwidth
        /// and sets up the FilterSelect latch accordingly.
        /// </summary>
        /// <param name="ifPathSelection">Indicates the switch position of the I.F. Switch.  0 = Narrow, 1 = Wide</param>
        public void SetFilterSelect(IFPathSelection ifPathSelection)
        {
            // A null selection leaves m_FirstIFFreq at its previous value, so the IF frequency
            // test in SetupSweep keeps using the last known path.
            if (ifPathSelection != null)
                m_FirstIFFreq = ifPathSelection.FirstIFFrequency;

            if (ifPathSelection == null)
            {
                m_FilterSelectLatch.Set(0);		// select the narrow filter, maybe?
            }
            else
            {
                // Any path value not listed here leaves the filter select latch unchanged.
                switch (ifPathSelection.SwitchedIFFilterPath)
                {
                case IFPathSelection.SwitchedIFFilterPaths.Narrow:
                case IFPathSelection.SwitchedIFFilterPaths.Bypass:
                    m_FilterSelectLatch.Set(0);		// select the narrow filter, maybe?
                    break;
                case IFPathSelection.SwitchedIFFilterPaths.Wide:
                    m_FilterSelectLatch.Set(1);
                    break;
                }
            }
        }// end SetFilterSelect

        //--------------------------------------------------------------------------------
        // This routine sets up the Latches for full IM Nulling
        //--------------------------------------------------------------------------------
        protected void SetIMNulling(SweepSegmentInfo segmentInfo)
        {
            // Only update values if we do not have the correct values loaded into memory.
            // Also update the values if a full dB is going to cause an update in the latches
            if (!(!segmentInfo.PreAmpModeSetting.IsOff || whatsLoaded == m_WhatsInRamEnum.PAOFF) 
                || (imNeedsUpdate && segmentInfo.PreAmpModeSetting.IsOff))
            {
                loadIandQDacRams(m_IDacPreAmpOffValues, m_QDacPreAmpOffValues);
                // The T table entry at index 1 feeds CompADac. Other entries of the 13-entry table
                // are not used here.
                CompADac = (uint)m_TDacPreAmpOffValues[1];
                whatsLoaded = m_WhatsInRamEnum.PAOFF;
                imNeedsUpdate = false;
            }
            else if (!(!segmentInfo.PreAmpModeSetting.IsOn || whatsLoaded == m_WhatsInRamEnum.PAON)
                || (imNeedsUpdate && whatsLoaded == m_WhatsInRamEnum.PAON))
            {
                loadIandQDacRams(m_IDacPreAmpOnValues, m_QDacPreAmpOnValues);
                CompADac = (uint)m_TDacPreAmpOnValues[1];
                whatsLoaded = m_WhatsInRamEnum.PAON;
                imNeedsUpdate = false;
            }

            Double startFreq = segmentInfo.StartFreq;
            Double stopFreq = segmentInfo.StopFreq;
            Double sweepTime = segmentInfo.SweepTime;
            Double startFreqReal, sweepRateReal;
            // A zero-span, zero-time segment gets sweep rate 0, so the FPGA holds the start point
            // instead of dividing by zero.
            if (startFreq == stopFreq && sweepTime == 0.0)
            {
                sweepRateReal = 0;
            }
            else
            {
                // Example: 100 MHz over 0.1 s is 1e9 Hz/s. 1e9 * 2^32 * 16 / (10e6 * 8e6) =
                // 858993.46, which rounds to 858993.
                sweepRateReal = ((stopFreq - startFreq) / sweepTime) * SWP_RATE_REGSIZE * SCALING_FACTOR / (COUNTER_CLK * STEPSIZE_RAMADDR);
            }
            // Example: 100 MHz * 2097152 / 4096e6 = 51200 register counts, at 1953.125 Hz per
            // count.
            startFreqReal = startFreq * START_FREQ_REGSIZE / MAX_START_FREQ;

            // Adding 0.5 and truncating rounds non-negative values to nearest. Negative starts are
            // clamped to 0 on the next line.
            Int32 sweepRate = (Int32)(sweepRateReal + 0.5);
            Int32 start = (Int32)(startFreqReal + 0.5);
            if (start < 0) start = 0;

            // 2093056 is 2097152 - 4096, which corresponds to a start of 4.088 GHz. Starts at or
            // above it turn nulling off.
            if (start < 2093056)
            {
                m_NonLinearSelectLatch.Set(0);
                m_SweepRateLatch.Set(sweepRate);
                m_StartFreqLatch.Set(start);
                // The strobe restarts the FPGA sweep after the rate and start are loaded. The
                // enable is set last, so the sweep runs with the new parameters.
                m_ResetSweepStrobeLatch.Set(1);
                m_IMLOSelectLatch.Set(0);
                m_SweepEnableLatch.Set(1);
            }
            else
            {
                // last 4096 values of start frequency latch are coded out.
                SetIMLONullingOff();
            }

        } // end SetIMNulling

        //--------------------------------------------------------------------------------
        // This routine sets up the Latches for LODAC Nulling
        //--------------------------------------------------------------------------------
        protected void SetLONulling(double frequency)
        {
            // LO nulling uses fixed DAC values. The sweep is disabled, and the latches keep their
            // previous values when no best value is found.
            m_IMLOSelectLatch.Set(1);
            m_SweepEnableLatch.Set(0);

            LONullingValue value = m_LONullingCollection.GetBestValue(frequency, 
                !(this.m_EAtten), this.m_PreAmp, (int)m_EAttenValue, m_IFType);
            
            if (value != null)
            {                 
                m_IDacLatch.Set(value.IVal);
                m_QDacLatch.Set(value.QVal);
            }
        }

        protected void SetLONulling(double frequency, Boolean forcePreampOff)
        {
            m_IMLOSelectLatch.Set(1);
            m_SweepEnableLatch.Set(0);

            LONullingValue value;
            if (forcePreampOff == true)
            {
                value = m_LONullingCollection.GetBestValue(frequency,
                    !(this.m_EAtten), new PreampSetting(PreAmpMode.Off), (int)m_EAttenValue, m_IFType);
            }
            else
            {
                value = m_LONullingCollection.GetBestValue(frequency,
                    !(this.m_EAtten), this.m_PreAmp, (int)m_EAttenValue, m_IFType);
            }


            if (value != null)
            {
                m_IDacLatch.Set(value.IVal);
                m_QDacLatch.Set(value.QVal);
            }
        }

        protected void SetRFPreselLONulling(double frequency, RFPreselectorBand RFPreselFilterBand)
        {
           
            m_IMLOSelectLatch.Set(1);
            m_SweepEnableLatch.Set(0);

            RFPreselLONullingValue value = m_RFPreselLONullingCollection.GetRFPreselLONullingBestValue(frequency,
                !(this.m_EAtten), this.m_PreAmp, (int)m_EAttenValue, m_IFType,
                RFPreselFilterBand);

            if (value != null)
            {
                m_IDacLatch.Set(value.IVal);
                m_QDacLatch.Set(value.QVal);
            } //end if
        }       

        protected void doIMNullingAlign(SweepSegmentInfo segmentInfo)
        {
            // Only update values if we do not have the correct values loaded into memory.
            // .. or if an update should be performed
            if (whatsLoaded != m_WhatsInRamEnum.IMALIGN  || imAlignNeedsUpdate)
            {
                loadIQDacRamIMAlign();
                whatsLoaded = m_WhatsInRamEnum.IMALIGN;
                imAlignNeedsUpdate = false;
            }
            // Only the start and strobe are set. The sweep rate, enable and IM/LO select keep
            // their previous values.
            m_NonLinearSelectLatch.Set(0);
            m_StartFreqLatch.Set(0);
            m_ResetSweepStrobeLatch.Set(1);
        }
        //--------------------------------------------------------------------------------
        // sets up the alignment mode so the FPGA code is looking for linear outputs
        // to the Im and LODACs.  This will minimize I and Q DC Offsets as well as flatten
        // the Compression Cal adjustment.  The timecode has already been setup.
        //--------------------------------------------------------------------------------
        protected void doLONullingAlign()
        {
            switch (m_loAlignMode)
            {
                case LOAlignMode.Direct:
                    doDirectLONullingAlign();
                    break;

                case LOAlignMode.FullSweep:
                    doFullSweepLONullingAlign();
                    break;

                case LOAlignMode.LinearSweep:
                    doLinearSweepLONullingAlign();
                    break;


            }

            // Alignment overwrites the DAC RAM and latches, so the next IM nulling pass must
            // reload its table.
            imNeedsUpdate = true; // need to re-set everything after doing this

            m_DoLONullingAlign = false;			// turn off LONulling align mode

        }
        //--------------------------------------------------------------------------------
        // sets up the alignment mode so the FPGA code is not sweeping any points,
        // but instead has a constant value set.  This will minimize I and Q DC Offsets 
        // through an external sweep.
        //--------------------------------------------------------------------------------
        private void doDirectLONullingAlign()
        {
            // The Int16 cast keeps only the low 16 bits of each point before it is widened back to
            // int.
            m_IDacLatch.Set((Int16)m_IDacStartPoint);
            m_QDacLatch.Set((Int16)m_QDacStartPoint);

            m_SweepEnableLatch.Set(0);
            m_IMLOSelectLatch.Set(1);
        }
        //--------------------------------------------------------------------------------
        // sets up the alignment mode so the FPGA code is generating an imlo step to 
        // minimize LO leakage.
        //--------------------------------------------------------------------------------
        protected void doFullSweepLONullingAlign()
        {
            Int32 minFastDac, minSlowDac, maxFastDac, maxSlowDac;
            if (m_SweepQDac)
            {
                minFastDac = m_IDacStartPoint;
                maxFastDac = m_IDacStopPoint;
                minSlowDac = m_QDacStartPoint;
                maxSlowDac = m_QDacStopPoint;
            }
            else
            {
                minFastDac = m_QDacStartPoint;
                maxFastDac = m_QDacStopPoint;
                minSlowDac = m_IDacStartPoint;
                maxSlowDac = m_IDacStopPoint;
            }
            double time = m_sweepTimeSeg;
            // Covers 511 RAM steps in m_sweepTimeSeg seconds. Example: for 1 s, 511 * 2^32 * 16 /
            // 10e6 = 3511565.26, which rounds to 3511565.
            UInt32 sweepRate = (UInt32)Math.Round(((511 / time) * SWP_RATE_REGSIZE * SCALING_FACTOR / COUNTER_CLK));
            // The RAM must be loaded before the strobe and enable below. The loader also flips
            // m_SweepQDac after this sweep's roles are read.
            loadIQDacRamLOAlign(minFastDac, maxFastDac, minSlowDac, maxSlowDac);
            whatsLoaded = m_WhatsInRamEnum.LOALIGN;

            m_NonLinearSelectLatch.Set(0);
            m_StartFreqLatch.Set(0);
            m_ResetSweepStrobeLatch.Set(1);
            m_SweepRateLatch.Set((int)sweepRate);
            m_SweepEnableLatch.Set(1);
            m_IMLOSelectLatch.Set(1);

        }
        //--------------------------------------------------------------------------------
        // This routine is used to setup an alignment mode for a simple linear sweep.  
        // The ram table is 2 entries wide, with only the step values set.  The sweepRate
        // is also calculated around the amount of time desired (normally getSweepTimeAlign).
        // This routine is FPGA functionality dependant.
        //--------------------------------------------------------------------------------
        protected void doLinearSweepLONullingAlign()
        {
            m_RamAddressLatch.Set(0);
            m_RamIDacWriteLatch.Set(m_IDacStartPoint);
            m_RamQDacWriteLatch.Set(m_QDacStartPoint);
            m_RamAddressLatch.Set(1);
            m_RamIDacWriteLatch.Set(m_IDacStopPoint);
            m_RamQDacWriteLatch.Set(m_QDacStopPoint);
            whatsLoaded = SwitchedIFFilter.m_WhatsInRamEnum.LOALIGN;
            // Two RAM entries give one step, covered in m_sweepTimeSeg seconds. Example: for 1 s,
            // 2^32 * 16 / 10e6 = 6871.95, which rounds to 6872.
            UInt32 sweepRate = (UInt32)Math.Round((SWP_RATE_REGSIZE * SCALING_FACTOR) / (m_sweepTimeSeg * COUNTER_CLK));

            m_StartFreqLatch.Set(0);
            m_SweepRateLatch.Set((int)sweepRate);
            m_SweepEnableLatch.Set(1);
            m_IMLOSelectLatch.Set(1);
        }
        //--------------------------------------------------------------------------------
        // This routine loads the DAC values calculated from an earlier cut of the plugin.
        // The 511 values are placed in RAM address range 1-511.
        // RAM address 0 is never modified.  That's why there's a factor "14" in the loop
        //--------------------------------------------------------------------------------
        private void loadIandQDacRams(int[] iDacValues, int[] qDacValues)
        {
            // Addresses 0..12 are filled with 2048, so the start of the sweep holds the rest
            // point.
            for (int i = 0; i < 13; i++)
            {
                this.m_RamAddressLatch.Set(i);
                this.m_RamIDacWriteLatch.Set(2048);
                this.m_RamQDacWriteLatch.Set(2048);
            }

            // Table entries 14..512 go to RAM addresses 13..511, 499 values in all. Entries 0..13
            // are never written to RAM.
            for (int i = 14; i < SIZEOFIQTABLE; i++)
            {
                this.m_RamAddressLatch.Set(i - 1);
                this.m_RamIDacWriteLatch.Set(iDacValues[i]);
                this.m_RamQDacWriteLatch.Set(qDacValues[i]);
            }
        }
        //--------------------------------------------------------------------------------
        // load a table which is 1 & m_locnoiseTimeSteps Long which has 
        // values that cover min I/Q to max I/Q that will descern what amount of 
        // LO leakage is present in the Im Nulling Value.
        //--------------------------------------------------------------------------------
        private void loadIQDacRamIMAlign()
        {
            // get the min / max values to scan, as well as the number of increments
            // in between
            Double iDacMin, iDacMax, qDacMin, qDacMax, numberIncrements;

            iDacMin = m_CalWindowValues[1];
            iDacMax = m_CalWindowValues[2];
            qDacMin = m_CalWindowValues[3];
            qDacMax = m_CalWindowValues[4];

            numberIncrements = m_CalWindowValues[5];

            Int32 CalIDAC = m_CalWindowValues[7];

            Int32 slowDACIncrement, fastDACIncrement;
            // Rounded step per entry. Example: a range of 1000..1100 over 10 increments gives 10.
            // A zero increment count makes the loop below write nothing.
            slowDACIncrement = (Int32)((iDacMax - iDacMin) / numberIncrements + 0.5);
            fastDACIncrement = (Int32)((qDacMax - qDacMin) / numberIncrements + 0.5);


            Double qDac;
            Int32 qDacInt;

            //In IM G/U (CalIDAC = 0),  the min and max of IDAC is swept with the min of the QDAC, otherwise in IM G/L, the min and max of QDAC is swept with
            //the min of the IDAC 
            if (CalIDAC != 0)
            {
                fastDACIncrement = (Int32)((qDacMax - qDacMin) / numberIncrements + 0.5);

                for (int i = 0; i < numberIncrements; i++)
                {

                    // Adding 0.5 rounds the ramp point to nearest before truncation.
                    qDac = qDacMin + fastDACIncrement * i + 0.5;
                    qDacInt = (Int32)qDac;

                    this.m_RamAddressLatch.Set(i);
                    this.m_RamIDacWriteLatch.Set((Int32)(i % 2 != 0 ? iDacMin : iDacMax));
                    this.m_RamQDacWriteLatch.Set(qDacInt);

                }
            }
            else
            {
                slowDACIncrement = (Int32)((iDacMax - iDacMin) / numberIncrements + 0.5);
                Double iDac;
                Int32 iDacInt;

                for (int i = 0; i < numberIncrements; i++)
                {
                    iDac = iDacMin + slowDACIncrement * i + 0.5;
                    iDacInt = (Int32)iDac;

                    this.m_RamAddressLatch.Set(i);
                    this.m_RamIDacWriteLatch.Set(iDacInt);
                    this.m_RamQDacWriteLatch.Set((Int32)(i % 2 != 0 ? qDacMin : qDacMax));
                }

            }

        }// end LoadIQDacRamIMAlign
        //--------------------------------------------------------------------------------
        // This routine load a table which is 511-entries Long which has a full range
        // of values in the DAC which has the most adverse affect on LO leakage at the
        // mixer's input.
        //--------------------------------------------------------------------------------
        private void loadIQDacRamLOAlign(Int32 minFastDac, Int32 maxFastDac, Int32 minSlowDac, Int32 maxSlowDac)
        {
            // This is functionality dependant.
            // For normal LO Alignment (not IM), the DACs can have a maximum excursion which is much greater than
            // what IM Nulling can tolerate.  This is done here.  In order to minimize the excursions on the DACs
            // in the presence of the target Fast DAC settings, the table swaps the mins and maxs every time
            // step BUT leaves one of dacs to full excursion so the inherently jagged sweep is minimized.
            UInt32 dacAddr;
            double arrayIndexMax = 511;
            // Example: a slow range of 0..4095 gives about 8.01 per address, so address 511
            // reaches the max exactly.
            double slowDACIncrement = (maxSlowDac - minSlowDac) / (double)arrayIndexMax;

            if (m_SweepQDac)
            {
                for (int i = 0; i <= arrayIndexMax; i++)
                {
                    this.m_RamAddressLatch.Set(i);
                    // The truncating cast keeps the ramp at or below the ideal line. It expects
                    // maxSlowDac >= minSlowDac.
                    dacAddr = (UInt32)(i * slowDACIncrement);
                    this.m_RamQDacWriteLatch.Set((Int32)(dacAddr + minSlowDac));

                    // The fast DAC alternates max (even addresses) and min (odd addresses), giving
                    // full excursion on every step.
                    this.m_RamIDacWriteLatch.Set(i % 2 != 0 ? minFastDac : maxFastDac);
                }
                // Flipped so the next full sweep ramps the other DAC.
                m_SweepQDac = false;
            }
            else
            {
                for (int i = 0; i <= arrayIndexMax; i++)
                {
                    this.m_RamAddressLatch.Set(i);
                    this.m_RamQDacWriteLatch.Set(i % 2 != 0 ? minFastDac : maxFastDac);

                    dacAddr = (UInt32)(i * slowDACIncrement);
                    this.m_RamIDacWriteLatch.Set((Int32)(dacAddr + minSlowDac));
                }
                m_SweepQDac = true;
            }

        }// end LoadIQDacLOAlign
        //--------------------------------------------------------------------------------
        // This routine generates a table which has 512 values of step and the fixpoint
        // value from the Cal Window calibration page in the second half of the
        // RAM table.  This will cause the outputs of the DACs to snap to 2048
        // and then step to the cal values after 512 steps.
        //--------------------------------------------------------------------------------
        private void test_StepPattern()
        {
            int i = 0;
            int max = 512;
            int half = max / 2;
            int fixpoint = 2048;
            int ModpointQ = 5;
            int ModpointI = 505;
            int IStepValue = this.m_IDacStartPoint + 255;
            int QStepValue = this.m_QDacStartPoint + 255;

            for (i = 0; i < half; i++)
            {
                this.m_RamAddressLatch.Set(i);
                this.m_RamQDacWriteLatch.Set(QStepValue);
                this.m_RamIDacWriteLatch.Set(IStepValue);

                this.m_RamAddressLatch.Set(i + half);
                this.m_RamQDacWriteLatch.Set(fixpoint);
                this.m_RamIDacWriteLatch.Set(fixpoint);
            }
            this.m_RamAddressLatch.Set(ModpointQ);
            this.m_RamQDacWriteLatch.Set(fixpoint);
            this.m_RamIDacWriteLatch.Set(fixpoint);

            this.m_RamAddressLatch.Set(ModpointI);
            this.m_RamQDacWriteLatch.Set(QStepValue);
            this.m_RamIDacWriteLatch.Set(IStepValue);

            return;
        }// end test_StepPattern

        //--------------------------------------------------------------------------------
        private enum LOAlignMode { Direct, FullSweep, LinearSweep }

        // Callback which gets called when any IMNullingIDacPreAmpOffRowChanged Cal Item is modified.
        private void IMNullingIDacPreAmpOffRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // Index 0 is ignored. An index at or beyond the 513-entry table throws
            // IndexOutOfRangeException. The value is truncated toward zero.
            int index = e.Index;
            if (index <= 0) return;
            double newValue = e.Value;
            m_IDacPreAmpOffValues[index] = (int)newValue;
            imNeedsUpdate = true;
        }

        // Callback which gets called when any IMNullingQDacPreAmpOffRowChanged Cal Item is modified.
        private void IMNullingQDacPreAmpOffRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index <= 0) return;
            double newValue = e.Value;
            m_QDacPreAmpOffValues[index] = (int)newValue;
            imNeedsUpdate = true;
        }

        // Callback which gets called when any IMNullingTDacPreAmpOffRowChanged Cal Item is modified.
        private void IMNullingTDacPreAmpOffRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // The T tables hold 13 entries, so indexes 13 and above throw.
            int index = e.Index;
            if (index <= 0) return;
            double newValue = e.Value;
            m_TDacPreAmpOffValues[index] = (int)newValue;
            imNeedsUpdate = true;
        }

        // Callback which gets called when any IMNullingIDacPreAmpOnRowChanged Cal Item is modified.
        private void IMNullingIDacPreAmpOnRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index <= 0) return;
            double newValue = e.Value;
            m_IDacPreAmpOnValues[index] = (int)newValue;
            imNeedsUpdate = true;
        }

        // Callback which gets called when any IMNullingQDacPreAmpOnRowChanged Cal Item is modified.
        private void IMNullingQDacPreAmpOnRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index <= 0) return;
            double newValue = e.Value;
            m_QDacPreAmpOnValues[index] = (int)newValue;
            imNeedsUpdate = true;
        }

        // Callback which gets called when any IMNullingTDacPreAmpOnRowChanged Cal Item is modified.
        private void IMNullingTDacPreAmpOnRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            if (index <= 0) return;
            double newValue = e.Value;
            m_TDacPreAmpOnValues[index] = (int)newValue;
            imNeedsUpdate = true;
        }

        // Callback which gets called when any IMNullingCalWindowRow Cal Item is modified.
        private void IMNullingCalWindowRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            // The cal window has 8 entries. Index 1..4 hold the I/Q min/max, 5 the increment
            // count, 6 the IM align enable and 7 the CalIDAC selector.
            if (index <= 0) return;
            double newValue = e.Value;
            m_CalWindowValues[index] = (int)newValue;
            // set a flag to indicate the align table now needs to be loaded
            imAlignNeedsUpdate = true;

            // IM nulling align
            if (m_CalWindowValues[6] == 1)
            {
                m_DoIMNullingAlign = true;
            }
            else
            {
                m_DoIMNullingAlign = false;
            }
        }
    }
}
