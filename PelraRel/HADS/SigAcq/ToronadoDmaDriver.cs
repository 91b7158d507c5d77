/*
 * Configures and reads a sample-capture buffer through register latches and an I/O session. Bind
 * comes first: it binds every latch, looks up the memory controller and gate hardware, and opens
 * the IOSession unless the hardware is simulated. SetupCapture then turns a CaptureConfig into
 * buffer base, end, count, source, pre-trigger, continuous, bucket-interrupt and DMA-type register
 * writes, and records the tracking, TG and preselector flags. GetData reads those flags to pick
 * between waiting for the capture-buffer-done request and reading bucket by bucket, raising
 * OnIncrementalUpdate as data arrives. After reading, ResetDma and GetData stop and reset the
 * capture and clear the gate's Ddc_En latch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using PelraRel.Common.MemoryManager;
using PelraRel.Physics;
using PelraRel.Physics.BasicMath;
using PelraRel.Physics.Logging;
using HwMgr;
using HwMgr.NativeWrapper;
using Cypress_USB_LIB;

namespace HADS.SigAcq
{
    /// <summary>
    /// Builds on LogicalMeasHW, which supplies Bind, SimulatedHardware, HardwareSuffix and
    /// insertWarning. Every latch field is used without a null check outside the CaptureEnable
    /// getter, so Bind must run before any setup or read call. Dispose releases only the IOSession.
    /// </summary>
    public class ToronadoDmaDriver : LogicalMeasHW, IDisposable
    {
        /// <summary>
        /// The numeric value of each member is written to the ml_CbSource register in SetupCapture
        /// and cast back from that register in TriggerOffset. SizeOfPoint maps each member to its
        /// bytes per point.
        /// </summary>
        public enum AcqSource
        {
            BktAcq = 0,
            IQAcq  = 1,
            ADCAcq = 2,
            FastADCAcq = 3
        }

        /// <summary>
        /// Sizes come in three layers. A Count is per channel, a Points value is Count times
        /// Channels, and a Size is Points times SizeOfPoint(AcqType). For example, with Channels 2,
        /// PreTriggerCount 100 and ADCAcq, PreTriggerPoints is 200 and PreTriggerSize is 800 bytes.
        /// SetupCapture reads these values and also writes to the instance: PreTriggerAdjusted
        /// always, and the trimmed counts and StaleDataCount through GetCaptureBufferEnd.
        /// </summary>
        public class CaptureConfig
        {
            private AcqSource      m_AcqType;
            private bool           m_SoftwareGateCtrl;
            private uint           m_PreTriggerCount;
            private uint           m_PostTriggerCount;
            private uint           m_DiscardedCount;
            private uint           m_StaleDataCount;
            private uint           m_AutoDiscardedCount;
            private uint           m_Channels;
            private double         m_UpdateInterval;
            private uint           m_BucketLength;
            private ulong          m_SweepLength;
            private bool           m_TGState;
            private SourceTriggerSource m_TGTriggerType;
            private bool           m_ContinuousCapture;
            private bool           m_IsFirstAcquisition;
            private bool           m_RFPreselStepMode;
            private bool           m_PreTriggerAdjusted;
            /// <summary>
            /// Extra counts that enter PostTriggerPoints and TotalCount but not PostTriggerCount.
            /// They therefore raise the buffer size and Cb0Count without changing the bucket
            /// arithmetic in CalculateDmaBuckets, which uses PostTriggerCount alone.
            /// </summary>
            private uint           m_additionalPostTriggerCount =0;
            /// <summary>
            /// Gives the same defaults as Reset, apart from the additional post-trigger count,
            /// which is set by its field initializer. Channels starts at 1 because
            /// GetCaptureBufferEnd and CalculateDmaBuckets divide by Channels times the point size.
            /// </summary>
            public CaptureConfig()
            {
                m_AcqType             = AcqSource.BktAcq;
                m_SoftwareGateCtrl    = false;
                m_PreTriggerCount     = 0;
                m_PostTriggerCount    = 0;
                m_DiscardedCount      = 0;
                m_StaleDataCount      = 0;
                m_AutoDiscardedCount  = 0;
                m_Channels            = 1;
                m_UpdateInterval      = 0;
                m_BucketLength        = 0;
                m_SweepLength         = 0;
                m_TGState             = false;
                m_TGTriggerType       = SourceTriggerSource.TGSourceTriggerSource;
                m_ContinuousCapture   = false;
                m_IsFirstAcquisition  = true;
                m_RFPreselStepMode    = false;
                m_PreTriggerAdjusted  = false;
            }

            public AcqSource   AcqType
            { 
                get { return m_AcqType; }
                set { m_AcqType = value; }
            }

            public bool SoftwareGateCtrl
            {
                get { return m_SoftwareGateCtrl; }
                set { m_SoftwareGateCtrl = value; }
            }

            public uint        PreTriggerCount
            { 
                get { return m_PreTriggerCount; }
                set { m_PreTriggerCount = value; }
            }

            public uint        PostTriggerCount
            { 
                get { return m_PostTriggerCount; }
                set { m_PostTriggerCount = value; }
            }

            public uint        DiscardedCount
            { 
                get { return m_DiscardedCount; }
                set { m_DiscardedCount = value; }
            }

            public uint        StaleDataCount
            { 
                get { return m_StaleDataCount; }
                set { m_StaleDataCount = value; }
            }

            public uint        AutoDiscardedCount
            {
                get { return m_AutoDiscardedCount; }
                set { m_AutoDiscardedCount = value; }
            }

            public uint        Channels
            {
                get { return m_Channels; }
                set { m_Channels = value; }
            }

            public double      UpdateInterval
            {
                get { return m_UpdateInterval; }
                set { m_UpdateInterval = value; }
            }

            public uint        BucketLength
            {
                get { return m_BucketLength; }
                set { m_BucketLength = value; }
            }

            public ulong       SweepLength
            {
                get { return m_SweepLength; }
                set { m_SweepLength = value; }
            }

            /// <summary>
            /// Only pre-trigger counts are scaled here. SetupCapture uses this value as the DMA
            /// offset when an intermittent capture with an update interval also has pre-trigger
            /// data.
            /// </summary>
            public uint        PreTriggerPoints
            { 
                get { return m_PreTriggerCount * m_Channels; }
            }

            public uint        AdditionalPostTriggerCount
            {
                get { return m_additionalPostTriggerCount; }
                set { m_additionalPostTriggerCount = value; }
            }

            /// <summary>
            /// Includes AdditionalPostTriggerCount. With PostTriggerCount 900, an additional count
            /// of 10 and 2 channels, this gives 1820 points.
            /// </summary>
            public uint        PostTriggerPoints
            { 
                get { return (m_PostTriggerCount + AdditionalPostTriggerCount) * m_Channels; }
            }

            /// <summary>
            /// SetupCapture adds these points to the post-trigger points to form Cb0Count, and the
            /// total decides whether a minimum DMA offset is added.
            /// </summary>
            public uint        DiscardedPoints
            { 
                get { return m_DiscardedCount * m_Channels; }
            }

            public uint        StaleDataPoints
            { 
                get { return m_StaleDataCount * m_Channels; }
            }

            /// <summary>
            /// GetCaptureBufferEnd compares this byte size with 64 when it decides whether
            /// pre-trigger counts can be trimmed to fit memory.
            /// </summary>
            public uint        PreTriggerSize
            { 
                get { return PreTriggerPoints * ToronadoDmaDriver.SizeOfPoint(m_AcqType); }
            }

            public uint        PostTriggerSize
            { 
                // Compared with 64 as the last choice when GetCaptureBufferEnd trims counts to fit
                // memory.
                get { return PostTriggerPoints * ToronadoDmaDriver.SizeOfPoint(m_AcqType); }
            }

            public uint        DiscardedSize
            { 
                // Checked first when GetCaptureBufferEnd trims, so discarded data gives way before
                // pre- or post-trigger data.
                get { return DiscardedPoints * ToronadoDmaDriver.SizeOfPoint(m_AcqType); }
            }

            /// <summary>
            /// Sums all five counts, including StaleDataCount. SetupCapture reads TotalSize before
            /// GetCaptureBufferEnd rewrites StaleDataCount, so the required size includes whatever
            /// stale count the config already holds from an earlier setup.
            /// </summary>
            public uint        TotalCount        { get { return m_PostTriggerCount + m_PreTriggerCount + m_DiscardedCount + m_StaleDataCount + m_additionalPostTriggerCount; } }
            public uint        TotalPoints       { get { return TotalCount * m_Channels; } }
            /// <summary>
            /// Example: counts of 100 pre, 900 post and 0 otherwise, with 2 channels of ADCAcq,
            /// give 1000 counts, 2000 points and 8000 bytes.
            /// </summary>
            public uint        TotalSize         { get { return TotalPoints * ToronadoDmaDriver.SizeOfPoint(m_AcqType); } }

            public bool        TGState
            {
                get { return m_TGState; }
                set { m_TGState = value; }
            }

            public SourceTriggerSource TGTriggerType
            {
                get { return m_TGTriggerType; }
                set { m_TGTriggerType = value; }
            }

            public bool        RFPreselStepMode
            {
                get { return m_RFPreselStepMode; }
                set { m_RFPreselStepMode = value; }
            }

            public bool        ContinuousCapture
            { get { return m_ContinuousCapture; } set { m_ContinuousCapture = value; } }
            public bool        IsFirstAcquisition
            { get { return m_IsFirstAcquisition; } set { m_IsFirstAcquisition = value; } }

            /// <summary>
            /// SetupCapture sets this only in the tracking branch when there is pre-trigger data
            /// without continuous capture. When it is set, TriggerOffset skips reading the trigger
            /// address register.
            /// </summary>
            public bool PreTriggerAdjusted
            {
                get { return m_PreTriggerAdjusted; }
                set { m_PreTriggerAdjusted = value; }
            }

            /// <summary>
            /// Puts every field back to the constructor's defaults and also clears the additional
            /// post-trigger count, so a reused config carries no trimmed or stale counts into the
            /// next SetupCapture.
            /// </summary>
            public void        Reset()
            {
                m_AcqType             = AcqSource.BktAcq;
                m_SoftwareGateCtrl    = false;
                m_PreTriggerCount     = 0;
                m_PostTriggerCount    = 0;
                m_DiscardedCount      = 0;
                m_StaleDataCount      = 0;
                m_AutoDiscardedCount  = 0;
                m_Channels            = 1;
                m_UpdateInterval      = 0;
                m_BucketLength        = 0;
                m_SweepLength         = 0;
                m_TGState             = false;
                m_TGTriggerType       = SourceTriggerSource.TGSourceTriggerSource;
                m_ContinuousCapture   = false;
                m_IsFirstAcquisition  = true;
                m_RFPreselStepMode    = false;
                m_PreTriggerAdjusted  = false;
                m_additionalPostTriggerCount = 0;
            }
        }

        /// <summary>
        /// Raised on the reading thread by GetData_bak and GetDataByBucket. The update index starts
        /// at 1 for each read, the count is the number of buckets since the previous update, and
        /// the whole destination buffer is passed each time.
        /// </summary>
        public delegate void IncrementalUpdateHandler(object sender, IncrementalUpdateEventArgs args);
        public event IncrementalUpdateHandler OnIncrementalUpdate;
        /// <summary>
        /// Used to turn UpdateInterval seconds into a sample count for the bucket interrupt, and to
        /// turn SweepLength points into a capture timeout in seconds.
        /// </summary>
        private const double TORONADO_SAMPLE_CLOCK_RATE = 30.0E6;
        /// <summary>
        /// The bucket interrupt size is rounded up to a multiple of this value, and
        /// GetCaptureBufferEnd subtracts it from the rounded end address.
        /// </summary>
        private const int TORONADO_MIN_DMA_BURST = 32;
        private const int CB0_CNT_MIN = 2;
        /// <summary>
        /// This equals 2 to the 20th power. SetupCapture multiplies the memory controller's
        /// SDRAMSize by it to form the maxSize limit passed to GetCaptureBufferEnd.
        /// </summary>
        private const int RAM_SIZE_BYTE_FACTOR = 1048576;
        /// <summary>
        /// GetData_bak compares the requested count times 4 bytes with this limit before it posts
        /// its read.
        /// </summary>
        private const uint MAX_READ_COUNT_BYTES = 0x3FF7FC3;

        // Masks for abort interrupt events
        private const uint BUCKET_INTERRUPT_BIT = 0x00000001;
        /// <summary>
        /// Passed as the input buffer of the control request that GetData_bak waits on in
        /// non-tracking captures.
        /// </summary>
        private const uint CAPTURE_BUFFER_DONE_INTERRUPT_BIT = 0x00000010;
        /// <summary>
        /// Passed as the input of the gate control request. Its value, 64, also serves as the byte
        /// granule by which GetCaptureBufferEnd rounds and shrinks the capture end.
        /// </summary>
        private const uint GATE_DONE_INTERRUPT_BIT = 0x00000040;

        /// <summary>
        /// DMA engine latches. All six are bound unconditionally in Bind and written in
        /// SetupCapture, LateDMASetup, ResetDma and the two read paths.
        /// </summary>
        public Latch
            ml_Dma0TrkUseBufAdr, 
            ml_ContinuousCapture,
            ml_Dma0Remain, 
            ml_Dma0Control, 
            ml_Dma0BufferAddress, 
            ml_Dma0Type;

        /// <summary>
        /// Capture-buffer latches: source, base, end, count, trigger address, enable and reset,
        /// plus the bucket-skip controls for auto-discarded data.
        /// </summary>
        public Latch
            ml_CbSource,
            ml_ActiveBuffer,
            ml_PreTrigger,
            ml_CaptureChannel,
            ml_CaptureEnable,
            ml_CaptureReset,
            ml_BucketSkipEnable,
            ml_BucketSkipCount,
            ml_Cb0Base,
            ml_Cb0End, ml_Cb1End,
            ml_Cb0Count, ml_Cb0Current, ml_Cb0Trigger;

        /// <summary>
        /// ml_IntBuckets holds the bucket interrupt threshold. GetDataByBucket reads it back as the
        /// number of samples to collect before each update. The clear latches are pulsed with 1 in
        /// SetupCapture.
        /// </summary>
        public Latch
            ml_IntBuckets,
            ml_IntClearBucket,
            ml_IntClearGateEnd,
            ml_IntClearCountDone,
            ml_Dma0State,
            ml_IntClearCBDone
            ;

        public Latch ml_LatchTrig;

        /// <summary>
        /// These four latches are bound only when the hardware is not simulated, as are the CB-done
        /// request and enable latches.
        /// </summary>
        public Latch ml_Dma0WriteAdd, 
            ml_Dma0WriteSize, 
            ml_Dma0WriteCmd, 
            ml_Dma0TrnsfrSize;
        public Latch ml_IntRequestCBDone;
        public Latch ml_IntEnableCBDone;
        public Latch ml_OvldDetQualEn;
        public Latch ml_ClearDsp;
        public Latch ml_IntRequestDma0Done;
        public Latch ml_IntEnableDma0Done;
        public Latch ml_IntClearDma0Done;
        /// <summary>
        /// Bind appends HardwareSuffix to this name on every call, and the result names the
        /// IOSession device.
        /// </summary>
        public  string DriverName;
        private ToronadoMemoryController m_ToronadoMemoryController;
        private ToronadoGate m_ToronadoGate;
        private IOSession m_ToronadoIOSession;
        private CaptureConfig m_Config;
        /// <summary>
        /// Set through SetGateControlMethod. GetData_bak invokes it on each gate-end event before
        /// it reposts the gate request.
        /// </summary>
        private GateControlDelegate m_GateControlMethod;
        private uint m_BufferBase;
        /// <summary>
        /// In seconds; 0 means no timeout. GetData_bak converts it to milliseconds and hands -1 to
        /// EndIO when it is not positive.
        /// </summary>
        private double m_CaptureTimeout;
        private bool m_PreTriggerEnabled;
        private bool m_TrackingDMA;
        /// <summary>
        /// Copied from the config only in SetupCapture's tracking branch. Together with the bus TG
        /// and preselector flags, it decides whether GetData_bak waits on gate-end events.
        /// </summary>
        private bool m_SoftwareGateControl;
        private bool m_TGState;
        /// <summary>
        /// True only when the TG is on and its trigger type is TGSourceTriggerSource.
        /// </summary>
        private bool m_BusTGState;
        private bool m_RFPreselStepMode;
        /// <summary>
        /// Indices returned by EndIO. The read or control request itself is m_IOCompletionEvent
        /// (0), and each syncEvents entry i is reported as i + 1. That is why GetData_bak replaces
        /// list slot m_BucketEvent - 1 or m_GateEndEvent - 1 when it reposts.
        /// </summary>
        private int m_IOCompletionEvent;
        private int m_AbortEvent;
        private int m_BucketEvent;
        private int m_GateEndEvent;
        private int m_TimeoutEvent;

        

        private bool m_disposed = false;
		/// <summary>
		/// Latch fields are not created here and the IOSession is opened only in Bind.
		/// m_TimeoutEvent takes the Win32 WAIT_TIMEOUT value so that a timed-out EndIO can be told
		/// apart from the event indices.
		/// </summary>
		public ToronadoDmaDriver()
            : base()
        {
            this.m_BufferBase        = 0;
            this.m_GateControlMethod = null;
            this.m_Config            = new CaptureConfig();
            this.m_IOCompletionEvent = 0;
            this.m_TimeoutEvent      = Win32ApiConstants.WAIT_TIMEOUT;
        }

        /// <summary>
        /// Releases only the IOSession. Latches and the looked-up controller and gate objects are
        /// left to their owners.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// m_disposed makes repeated calls do nothing. With disposing false, only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    // Free other IDisposable objects
                    if (m_ToronadoIOSession != null)
                    {
                        m_ToronadoIOSession.Dispose();
                        m_ToronadoIOSession = null;
                    }
                }

                // Indicate that the instance has been disposed.
                m_disposed = true;
            }
        }

        /// <summary>
        /// Minimum DMA burst;
        /// </summary>
        public static int MinDMABurst
        {
            // The same constant that SetupCapture uses to round the bucket interrupt size.
            get { return TORONADO_MIN_DMA_BURST; }
        }


        #region Interface Members
        /// <summary>
        /// Determines whether or not specified capture channel in on
        /// </summary>
        public virtual Boolean CaptureEnable
        {
            // Returns false when the latch is missing or unbound. Otherwise it returns true only
            // when the register reads exactly 1.
            get
            {
                Boolean retVal   = false;
                if ((ml_CaptureEnable != null) && ml_CaptureEnable.Bound)
                {
                    int regVal = 0;

                    ml_CaptureEnable.Get(ref regVal);
                    retVal = (regVal == 1);
                }
                return retVal;
            }
            set
            {
                // Unlike the getter, the setter does not check the latch for null or binding.
                if (value)
                {
                    ml_CaptureEnable.Set((uint)1, false);
                }
                else
                {
                    ml_CaptureEnable.Set((uint)0, false);
                }
            }
        }

        /// <summary>
        /// True if there is a hardware interface for this object
        /// </summary>
        public bool ValidHardware { get { return (m_ToronadoIOSession != null); } }

        /// <summary>
        /// True if pre-trigger data was requested for this object
        /// </summary>
        public bool PreTriggerEnabled { get { return m_PreTriggerEnabled; } }

        /// <summary>
        /// Computes the sample offset in the final waveform
        /// </summary>
        public uint TriggerOffset
        {
            // Works out the trigger's point offset from the capture base: (trigger address minus
            // base) divided by the bytes per point of the source read back from ml_CbSource. For
            // example, base 0, trigger 800 and ADCAcq give 200. When PreTriggerAdjusted is set,
            // the trigger register is not read and trigAdd stays 0.
            get
            {
                uint offset = 0;
                uint cbStart = 0;
                uint trigAdd = 0;
                uint endPoint = 0;
                ml_Cb0Base.Get(ref cbStart);
                if (!m_Config.PreTriggerAdjusted)
                    ml_Cb0Trigger.Get(ref trigAdd);
                ml_CbSource.Get(ref endPoint);

                offset = (trigAdd - cbStart) / SizeOfPoint((AcqSource)endPoint);
                return (offset);
            }
        }

        public byte DMA0Control2
        {
            // ORs the three latch values into one byte as they are read, with no shifting.
            get
            {
                byte bitSet = 0;
                byte byteVal = 0;
                ml_Dma0WriteAdd.Get(ref byteVal);
                bitSet |= byteVal;
                ml_Dma0WriteSize.Get(ref byteVal);
                bitSet |= byteVal;
                ml_Dma0WriteCmd.Get(ref byteVal);
                bitSet |= byteVal;
                return bitSet;
            }
            // Splits the value into bits: bit 0 goes to WriteAdd, bit 1 to WriteSize and bit 2 to
            // WriteCmd. Only the last write passes true. The read paths assign 0x7, which writes 1
            // to all three.
            set
            {
                byte byteVal = (byte)(value & 0x01);
                ml_Dma0WriteAdd.Set(byteVal, false);
                byteVal = (byte)((value >> 1) & 0x01);
                ml_Dma0WriteSize.Set(byteVal, false);
                byteVal = (byte)((value >> 2) & 0x01);

                ml_Dma0WriteCmd.Set(byteVal, true);
            }
        }

        /// <summary>
        /// Binds every latch to the hardware manager, then looks up the memory controller and gate
        /// by name. A lookup of the wrong type leaves the field null, and SetupCapture and the read
        /// paths then dereference it. A failure to open the session is swallowed and leaves it
        /// null, so ValidHardware reads false and GetData_bak returns false.
        /// </summary>
        public override void Bind(HardwareManager hardwareManager)
        {
            ml_Dma0TrkUseBufAdr.Bind(hardwareManager);
            ml_ContinuousCapture.Bind(hardwareManager);
            ml_Dma0Remain.Bind(hardwareManager);
            ml_Dma0Control.Bind(hardwareManager);
            ml_Dma0BufferAddress.Bind(hardwareManager);
            ml_Dma0Type.Bind(hardwareManager);

            ml_Cb0Base.Bind(hardwareManager);
            ml_Cb0End.Bind(hardwareManager);
            ml_Cb1End.Bind(hardwareManager);
            ml_Cb0Count.Bind(hardwareManager);
            ml_Cb0Current.Bind(hardwareManager);
            ml_Cb0Trigger.Bind(hardwareManager);
            ml_CbSource.Bind(hardwareManager);
            ml_ActiveBuffer.Bind(hardwareManager);
            ml_PreTrigger.Bind(hardwareManager);
            ml_CaptureChannel.Bind(hardwareManager);
            ml_CaptureEnable.Bind(hardwareManager);
            ml_CaptureReset.Bind(hardwareManager);
            ml_BucketSkipEnable.Bind(hardwareManager);
            ml_BucketSkipCount.Bind(hardwareManager);
            ml_IntBuckets.Bind(hardwareManager);
            ml_IntClearBucket.Bind(hardwareManager);
            ml_IntClearGateEnd.Bind(hardwareManager);
            ml_IntClearCountDone.Bind(hardwareManager);
            ml_Dma0State.Bind(hardwareManager);
            ml_IntClearCBDone.Bind(hardwareManager);
            ml_LatchTrig.Bind(hardwareManager);
            ml_OvldDetQualEn.Bind(hardwareManager);
            ml_ClearDsp.Bind(hardwareManager);
            // These latches exist only on real hardware, so in simulation they stay unbound.
            if (!SimulatedHardware)
            {
                ml_Dma0WriteAdd.Bind(hardwareManager);
                ml_Dma0WriteSize.Bind(hardwareManager);
                ml_Dma0WriteCmd.Bind(hardwareManager);
                ml_Dma0TrnsfrSize.Bind(hardwareManager);
                ml_IntRequestCBDone.Bind(hardwareManager);
                ml_IntEnableCBDone.Bind(hardwareManager);
            }
            ml_IntRequestDma0Done.Bind(hardwareManager);
            ml_IntEnableDma0Done.Bind(hardwareManager);
            ml_IntClearDma0Done.Bind(hardwareManager);

            m_ToronadoMemoryController = hardwareManager.GetHardware("ToronadoMemoryController") as ToronadoMemoryController;
            m_ToronadoGate = hardwareManager.GetHardware("ToronadoGate") as ToronadoGate;

            m_ToronadoIOSession = null;
            // Appended before the session is opened, because the IOSession is created from the
            // suffixed name.
            DriverName += HardwareSuffix;

            
            if (!SimulatedHardware)
            {
                try
                {
                    m_ToronadoIOSession = new IOSession(DriverName);
                }
                catch
                {
                    m_ToronadoIOSession = null;
                }
            }

            // Enables the CB-done interrupt that GetDataByCB_Done polls for. The
            // overload-detection qualifier stays 0 here and is raised only while GetData runs.
            ml_IntEnableCBDone.Set(1, false);
            ml_OvldDetQualEn.Set((byte)0, false);
        }

        /// <summary>
        /// Programs the hardware for one capture from config and stores config as m_Config for
        /// later reads. Returns false when GetCaptureBufferEnd had to trim counts to fit the SDRAM.
        /// The capture is enabled only at the very end, after all registers are written. Changes
        /// made to config here are visible to the caller.
        /// </summary>
        public bool SetupCapture(CaptureConfig config, Boolean setCaptureTimeout)
        {
            bool retVal = true;
            // Extra points added to the buffer size and to Cb0Count. Without TG or preselector
            // step mode, this pads post-trigger plus discarded points up to twice the channel
            // count: for 2 channels and 1 post-trigger count, that is 4 - 2 - 0 = 2. An
            // intermittent capture with an update interval and pre-trigger data instead uses
            // PreTriggerPoints.
            uint PreTrigDMAOffset = 0;
            m_Config     = config;
            m_BufferBase = 0;

            // Partial or fully stale arise from tuning to signals that have not reached
            // steady state (e.g. settle and dwell signals)
            if (!config.TGState && !config.RFPreselStepMode)
                if (config.PostTriggerPoints + config.DiscardedPoints < config.Channels * 2)
                    PreTrigDMAOffset = (config.Channels * 2) - config.PostTriggerPoints - config.DiscardedPoints;

            // IF pre-trigger, and intermittent capture then offset  
            if (config.UpdateInterval > 0 && config.PreTriggerCount > 0 && !config.ContinuousCapture)
                PreTrigDMAOffset = config.PreTriggerPoints;

            // The channel count, active buffer 0 and base 0 (m_BufferBase was just cleared) are
            // written before the end address, which is derived from that base.
            ml_CaptureChannel.Set(config.Channels, false);
            ml_ActiveBuffer.Set((uint)0, false);
            ml_Cb0Base.Set(m_BufferBase, false);

            // The required byte size adds the offset points to TotalSize. For example, 8000 bytes
            // of counts with an offset of 2 ADC points gives 8008.
            uint requiredSize = config.TotalSize + (PreTrigDMAOffset * SizeOfPoint(config.AcqType));

            // Boundary adjustment due to hardware bug fix where counter is decrementing erroneously.
            // After the counter is rolled over, the counter goes to 0x0000C003E – 4 instead of
            // 0x0000C003F.  This requires a much longer collection to verify if this will be fix or is a SPEC.
            // This adjustment is done to make sure additional counts are not appended if pre-trigger,
            // post-trigger, and discarded points are within the 3 and 4 dwords.
            uint captureEnd = 0;
            // GetCaptureBufferEnd may lower the discarded, pre- or post-trigger counts in config.
            // The Cb0Count write below comes after the call, so the register sees the trimmed
            // values.
            retVal = GetCaptureBufferEnd(ref captureEnd, m_BufferBase, requiredSize, RAM_SIZE_BYTE_FACTOR * m_ToronadoMemoryController.SDRAMSize, config);
            ml_Cb0End.Set(captureEnd, false);
            // The count covers post-trigger, discarded and offset points only. Pre-trigger points
            // are not part of it.
            ml_Cb0Count.Set(config.PostTriggerPoints + config.DiscardedPoints + PreTrigDMAOffset, false);
            ml_CbSource.Set((uint)config.AcqType, false);

            // A continuous capture is reset only on its first acquisition. Later setups leave the
            // running capture untouched.
            if (!config.ContinuousCapture || config.IsFirstAcquisition)
            {
                ml_CaptureEnable.Set(0, false);
                ml_CaptureReset.Set(1, false);
                ml_CaptureReset.Set(0, false);
            }

            // Clears any pending CB-done state and assumes no tracking DMA until the tracking
            // branch below sets it.
            ml_IntClearCBDone.Set(1, true);
            m_TrackingDMA = false;

            // The bucket threshold is zeroed and its interrupt cleared so that a stale threshold
            // from an earlier setup cannot fire.
            ml_IntBuckets.Set(0, false);
            ml_IntClearBucket.Set(1, true);
            m_SoftwareGateControl = false;

            m_TGState           = config.TGState;
            m_BusTGState        = m_TGState && config.TGTriggerType == SourceTriggerSource.TGSourceTriggerSource;
            m_RFPreselStepMode  = config.RFPreselStepMode;
            ml_IntClearGateEnd.Set(1, true);

            ml_IntClearCountDone.Set(1, true);

            // Both flags are recomputed below, so a previous pre-trigger setup never carries over.
            config.PreTriggerAdjusted = false;
            m_PreTriggerEnabled = false;

            // If incremental updates are requested, etc.. 
            if (config.ContinuousCapture == true || config.UpdateInterval > 0.0 || m_TGState == true || m_RFPreselStepMode == true)
            {
                // Bucket size in points: UpdateInterval times 30 MHz, divided by BucketLength when
                // it is non-zero, times Channels, then rounded up to a multiple of 32. Example:
                // 0.001 s, BucketLength 10 and 2 channels give 30000 / 10 * 2 = 6000, then
                // ceil(6000 / 32) = 188, so 188 * 32 = 6016.
                double bucketCount = config.UpdateInterval * TORONADO_SAMPLE_CLOCK_RATE;
                if (config.BucketLength != 0)
                {
                    bucketCount /= config.BucketLength;
                }
                bucketCount *= config.Channels;
                uint numberOfsamples = (uint)Math.Ceiling(bucketCount / TORONADO_MIN_DMA_BURST);
                uint bucketSize = numberOfsamples * TORONADO_MIN_DMA_BURST;

                // A continuous capture with no update interval uses the whole required byte size
                // as its threshold instead of the computed bucket size.
                if(config.ContinuousCapture && config.UpdateInterval == 0.0)
                    ml_IntBuckets.Set(requiredSize, false);
                else
                    ml_IntBuckets.Set(bucketSize, false);

                // TG or preselector step mode without an interval overrides both: the threshold
                // becomes the post-trigger count times channels, so one bucket covers the
                // post-trigger data.
                if ((m_TGState || m_RFPreselStepMode) && config.UpdateInterval == 0.0)
                    ml_IntBuckets.Set(config.Channels * config.PostTriggerCount, false);

                // The tracking branch always uses DMA type 0. The non-tracking branches below use
                // 2 for pre-trigger and 5 otherwise.
                ml_Dma0Type.Set((uint)0, false);
                if (config.ContinuousCapture)
                {
                    ml_PreTrigger.Set((uint)1, false);
                    ml_ContinuousCapture.Set((uint)1, false);
                    ml_Dma0TrkUseBufAdr.Set((uint)1, false);
                }
                else if (config.PreTriggerCount != 0)
                {
                    // Marks the config so that TriggerOffset skips the trigger register for this
                    // capture.
                    config.PreTriggerAdjusted = true;
                    ml_PreTrigger.Set((uint)1, false);
                    ml_ContinuousCapture.Set((uint)0, false);
                    ml_Dma0TrkUseBufAdr.Set((uint)0, false);
                    m_PreTriggerEnabled = true;
                }
                else
                {
                    ml_Dma0BufferAddress.Set((uint)0, false);
                    ml_PreTrigger.Set((uint)0, false);
                    ml_ContinuousCapture.Set((uint)0, false);
                    ml_Dma0TrkUseBufAdr.Set((uint)0, false);
                }
                // From here on, GetData takes the bucket path instead of waiting for
                // capture-buffer-done.
                m_TrackingDMA = true;

                ml_IntClearBucket.Set(1, true);
                m_SoftwareGateControl = config.SoftwareGateCtrl;
                // The gate-end interrupt is cleared again only when one of the gate modes is in
                // use, matching the cases in which GetData_bak waits for gate events.
                if (m_SoftwareGateControl || m_BusTGState || m_RFPreselStepMode)
                    ml_IntClearGateEnd.Set(1, true);
            }
            else if (config.PreTriggerCount != 0)
            {
                ml_Dma0Type.Set((uint)2, false);
                ml_Dma0BufferAddress.Set((uint)0, false);
                ml_PreTrigger.Set((uint)1, false);
                ml_ContinuousCapture.Set((uint)0, false);
                ml_Dma0TrkUseBufAdr.Set((uint)0, false);
                m_PreTriggerEnabled = true;
            }
            else
            {
                ml_Dma0Type.Set((uint)5, false);
                ml_Dma0BufferAddress.Set((uint)0, false);
                ml_PreTrigger.Set((uint)0, false);
                ml_ContinuousCapture.Set((uint)0, false);
                ml_Dma0TrkUseBufAdr.Set((uint)0, false);
            }

            // A non-zero AutoDiscardedCount turns on hardware bucket skipping with that count.
            // Otherwise both skip latches are zeroed so an earlier setup's skip is not kept.
            if(config.AutoDiscardedCount != 0)
            {
                ml_BucketSkipEnable.Set((uint)1, false);
                ml_BucketSkipCount.Set(config.AutoDiscardedCount, false);
            }
            else
            {
                ml_BucketSkipEnable.Set((uint)0, false);
                ml_BucketSkipCount.Set((uint)0, false);

            }

            if (setCaptureTimeout)
            {
                // Timeout is the sweep duration plus 20 seconds. For example, 60,000,000 points at
                // 30 MHz give 2 s, so the timeout is 22 s. When setCaptureTimeout is false, 0
                // disables the timeout.
                m_CaptureTimeout = config.SweepLength / TORONADO_SAMPLE_CLOCK_RATE;  //!< Converts point duration to seconds
                m_CaptureTimeout += 20.0;
            }
            else
            {
                m_CaptureTimeout = 0.0;
            }

            // Enabling last means the capture starts only after the end, count, source and DMA
            // registers are consistent.
            ml_CaptureEnable.Set((uint)1, false);
            return retVal;
        }

        /// <summary>
        /// Switches an already set-up capture to tracking DMA type 0 with buffer-address tracking,
        /// so the next GetData takes the bucket path.
        /// </summary>
        public void LateDMASetup()
        {
            ml_Dma0TrkUseBufAdr.Set((uint)1, false);
            ml_Dma0Type.Set((uint)0, false);
            m_TrackingDMA = true;
        }

        /// <summary>
        /// Reads count samples with one overlapped read while also waiting on abort, bucket and
        /// gate events, and answers each event until the read completes or fails. A non-tracking
        /// capture first waits on a capture-buffer-done control request, bounded by
        /// m_CaptureTimeout. Returns true only when the read completes or the final TG bucket
        /// arrives.
        /// </summary>
        public Boolean GetData_bak(ArraySegmentEx<int> buffer, uint count, Boolean waitForCompletion, AbortHandler abortHandler)
        {
            if (m_ToronadoIOSession == null)
                return false;
            Boolean retVal = false;
            Boolean eventNotSignaled = false;
            Boolean repost = false;
            uint incrementalBuckesSent = 0;
            int updateIndex = 0;

            try
            {
                List<WaitHandle> syncEvents = new List<WaitHandle>();
                IOResult captureResult = null;
                IOResult eventReadResult = null;
                IOResult gateResult = null;

                IOResult readResult = null;
                // Event indices depend on whether an abort handler exists. With one, abort is 1,
                // bucket 2 and gate 3. Without one, abort shares index 0 with completion, and
                // bucket is 1 and gate 2. These indices match the order in which handles are added
                // to syncEvents.
                m_AbortEvent = (abortHandler != null) ? m_IOCompletionEvent + 1 : 0;
                m_BucketEvent = m_AbortEvent + 1;
                m_GateEndEvent = m_BucketEvent + 1;

                if (abortHandler != null)
                {
                    // Returns false when the handler sets the out flag. The finally block still
                    // releases the abort event.
                    syncEvents.Add(abortHandler.getAbortEvent(ref eventNotSignaled));
                    if (eventNotSignaled == true)
                    {
                        return false;
                    }
                }

                // Only plain captures block here. Tracking, TG and preselector captures wait on
                // bucket events instead.
                if (waitForCompletion && !m_TrackingDMA && !m_TGState && !m_RFPreselStepMode)
                {
                    captureResult = m_ToronadoIOSession.BeginControl(
                                        2252820u, // Control code
                                        new SafePinnedObject(CAPTURE_BUFFER_DONE_INTERRUPT_BIT),// Input buffer
                                        new SafePinnedObject(null)          // Output Buffer
                                    );

                    if (captureResult.IOPending)
                    {
                        // Specify timeout of zero to mean timeout is disabled or a small duration to mean capture is stuck.
                        int timeout = (int)Math.Ceiling(m_CaptureTimeout * 1000);   //!< Conver to miilli-seconds
                        timeout = (timeout > 0) ? timeout : -1;                     //!< Convert zero to -1 to hand off to I/O Request routine.

                        int evtSignaled = m_ToronadoIOSession.EndIO(captureResult, syncEvents, timeout);

                        // Any index other than completion cancels the request. A timeout or abort
                        // also stops and resets the capture before returning false.
                        if (evtSignaled != m_IOCompletionEvent)
                        {
                            if (evtSignaled == m_TimeoutEvent || evtSignaled == m_AbortEvent)
                            {
                                if (evtSignaled == m_TimeoutEvent)
                                {
                                    PhysicsTrace.Trace(TraceEventType.Critical, "ToronadoDmaDriver.GetData() - Device I/O control request timed out");
                                }

                                var success = m_ToronadoIOSession.CancelIO();
                                if (!success)
                                {
                                    int errorCode = m_ToronadoIOSession.GetLastError();
                                    PhysicsTrace.Trace(TraceEventType.Critical, "ToronadoDmaDriver.GetData() - Device I/O control request cancellation failed with error: " + errorCode);
                                }

                                // Stop Capture and errant data.
                                ml_CaptureEnable.Set(0, false);
                                ml_CaptureReset.Set(1, false);
                                ml_CaptureReset.Set(0, false);
                            }
                            else
                            {
                                PhysicsTrace.Trace(TraceEventType.Critical, "ToronadoDmaDriver.GetData() - Unknown failure occurred while waiting for device I/O control request to complete");

                                m_ToronadoIOSession.CancelIO();
                            }
                            return false;
                        }
                    }
                    else if (!captureResult.CompletedSynchronously)
                    {
                        PhysicsTrace.Trace(TraceEventType.Critical, "ToronadoDmaDriver.GetData() - Device I/O control request failed with error: " + captureResult.ErrorCode);
                        return false;
                    }
                }
                // Posts the bucket request, and the gate request when a gate mode is active, so
                // their handles sit at the list positions that match m_BucketEvent and
                // m_GateEndEvent.
                if (m_TrackingDMA || m_TGState || m_RFPreselStepMode)
                {
                    eventReadResult = m_ToronadoIOSession.BeginControl(
                                        2252820u, // Control code
                                        new SafePinnedObject(BUCKET_INTERRUPT_BIT),// Input buffer
                                        new SafePinnedObject(null)          // Output Buffer
                                    );

                    if (!eventReadResult.IOPending && !eventReadResult.CompletedSynchronously)
                    {
                        PhysicsTrace.Trace(TraceEventType.Critical, "ToronadoDmaDriver.GetData() - Device I/O control request failed with error: " + eventReadResult.ErrorCode);
                        return false;
                    }

                    syncEvents.Add(eventReadResult.AsyncWaitHandle);
                    if (m_SoftwareGateControl || m_BusTGState || m_RFPreselStepMode)
                    {
                        gateResult = m_ToronadoIOSession.BeginControl(
                                        2252820u, // Control code
                                        new SafePinnedObject(GATE_DONE_INTERRUPT_BIT),// Input buffer
                                        new SafePinnedObject(null)          // Output Buffer
                                    );


                        if (!gateResult.IOPending && !gateResult.CompletedSynchronously)
                        {
                            PhysicsTrace.Trace(TraceEventType.Critical, "ToronadoDmaDriver.GetData() - Device I/O control request failed with error: " + gateResult.ErrorCode);
                            return false;
                        }

                        syncEvents.Add(gateResult.AsyncWaitHandle);
                    }
                }

                // A byte count above the limit logs a warning and replaces count with a fixed
                // sample count before the read is posted.
                uint byteCount = (count * 4);
                if (byteCount > MAX_READ_COUNT_BYTES)
                {
                    insertWarning(ReportEnumType.RPT_WNG_ACQ_ADC_INTF_FAIL, "ToronadoDmaDriver.GetData() - Reached maximum amount to be read at once from driver; acquisition truncated");
                    count = 0xFFDFF0;
                }
                // Pins the whole segment from its lower bound, so the driver writes the samples
                // straight into the caller's array.
                SafePinnedObject outBuffer = new SafePinnedObject(buffer.InnerArray(), buffer.Length, buffer.InnerLowerBound);
                OverlapInfoBase info = null;

                readResult = m_ToronadoIOSession.BeginRead(outBuffer, count * 4, info);

                if (readResult.IOPending)
                {
                    // The loop repeats only when a bucket or gate event was handled and its
                    // request reposted. Completion, abort and unknown indices all end the loop.
                    do
                    {
                        repost = false;
                        {
                            int evtSignaled = m_ToronadoIOSession.EndIO(readResult, syncEvents, - 1);

                            // The read finished. Control requests still outstanding are cancelled
                            // before success is reported.
                            if (evtSignaled == m_IOCompletionEvent)
                            {
                                // Cancel any pending controls

                                if (m_TrackingDMA || m_SoftwareGateControl || m_TGState || m_RFPreselStepMode)
                                { 
                                    m_ToronadoIOSession.CancelIO();
                                }
                                retVal = true;
                            }
                            else if (evtSignaled == m_AbortEvent)
                            {
                                var success = m_ToronadoIOSession.CancelIO();
                                if (!success)
                                {
                                    int errorCode = m_ToronadoIOSession.GetLastError();
                                    PhysicsTrace.Trace(TraceEventType.Critical, "ToronadoDmaDriver.GetData() - Read request cancellation failed with error: " + errorCode);
                                }
                            }
                            else if (evtSignaled == m_GateEndEvent)
                            {
                                if (m_SoftwareGateControl || m_BusTGState || m_RFPreselStepMode)
                                {
                                    if (m_GateControlMethod != null)
                                    {
                                        m_GateControlMethod(abortHandler);
                                    }

                                    gateResult = m_ToronadoIOSession.BeginControl(
                                                2252820u, // Control code
                                                new SafePinnedObject(GATE_DONE_INTERRUPT_BIT),// Input buffer
                                                new SafePinnedObject(null)          // Output Buffer
                                            );

                                    if (!gateResult.IOPending && !gateResult.CompletedSynchronously)
                                    {
                                        PhysicsTrace.Trace(TraceEventType.Critical, "ToronadoDmaDriver.GetData() - Device I/O control request failed with error: " + gateResult.ErrorCode);
                                        return false;
                                    }
                                    int evtIndex = m_GateEndEvent - 1;
                                    syncEvents.RemoveAt(evtIndex);
                                    syncEvents.Insert(evtIndex, gateResult.AsyncWaitHandle);
                                    repost = true;
                                }
                            }
                            else if (evtSignaled == m_BucketEvent)
                            {
                                // Because the inner OR is true whenever TG is on, this reduces to:
                                // tracking, and either TG off or a positive update interval. It
                                // reports the buckets produced since the last update, then reposts
                                // the bucket request.
                                if (m_TrackingDMA && (!m_TGState || ((m_TGState || m_RFPreselStepMode) && m_Config.UpdateInterval > 0.0)))
                                {
                                    uint bucketsSent = CalculateDmaBuckets(incrementalBuckesSent);
                                    incrementalBuckesSent += bucketsSent;
                                    updateIndex++;


                                    if (OnIncrementalUpdate != null)
                                    {
                                        IncrementalUpdateEventArgs args = new IncrementalUpdateEventArgs(updateIndex, (int)bucketsSent, buffer);
                                        OnIncrementalUpdate(this, args);
                                    }

                                    eventReadResult = m_ToronadoIOSession.BeginControl(
                                                        2252820u, // Control code
                                                        new SafePinnedObject(BUCKET_INTERRUPT_BIT),// Input buffer
                                                        new SafePinnedObject(null)          // Output Buffer
                                                    );

                                    if (!eventReadResult.IOPending && !eventReadResult.CompletedSynchronously)
                                    {
                                        PhysicsTrace.Trace(TraceEventType.Critical, "ToronadoDmaDriver.GetData() - Device I/O control request failed with error: " + eventReadResult.ErrorCode);
                                        return false;
                                    }

                                    int evtIndex = m_BucketEvent - 1;
                                    syncEvents.RemoveAt(evtIndex);
                                    syncEvents.Insert(evtIndex, eventReadResult.AsyncWaitHandle);
                                    repost = true;
                                }
                                else
                                {
                                    // No more incremental updates
                                    // Tell driver to stop our I/O to be sufferer free
                                    if (m_TrackingDMA && (!m_TGState || ((m_TGState || m_RFPreselStepMode) && m_Config.UpdateInterval == 0.0)))
                                    {
                                        if (m_TrackingDMA || m_SoftwareGateControl || m_TGState || m_RFPreselStepMode)
                                        { 
                                            m_ToronadoIOSession.CancelIO();
                                        }
                                        retVal = true;
                                    }
                                }
                            }
                            else
                            {
                                // Shouldn't happen but has been seen in debugger
                                PhysicsTrace.Trace(TraceEventType.Critical, "ToronadoDmaDriver.GetData() - Unknown failure occurred while waiting for read request to complete");
                                m_ToronadoIOSession.CancelIO();
                            }
                        }
                    } while (repost);
                }
                else if (!readResult.CompletedSynchronously)
                {
                    PhysicsTrace.Trace(TraceEventType.Critical, "ToronadoDmaDriver.GetData() - Read request failed with error: " + readResult.ErrorCode);
                    return false;
                }
            }
            finally
            {
                // Runs on every exit, including the early returns inside the try, so the abort
                // event is always released.
                if (abortHandler != null)
                    abortHandler.releaseAbortEvent();
            }
            return retVal;
        }

        /// <summary>
        /// reset Dma revert to normal
        /// </summary>
        void ResetDma()
        {
            uint convalue = 0;
            ml_Dma0Control.Get(ref convalue);
            ml_Dma0Control.Set(convalue | (1 << 13), true);

            ml_CaptureEnable.Set(0, false);
            ml_CaptureReset.Set(1, false);
            ml_CaptureReset.Set(0, false);

            ml_ClearDsp.Set((byte)0, false);
            ml_ClearDsp.Set((byte)1, false);
        }

        /// <summary>
        /// Clears DMA0Control bit 13 and polls the CB-done request latch without sleeping until it
        /// reads 1 or an abort is requested. It then clears the interrupt, sets all three
        /// DMA0Control2 bits and sends the cached latch data. Only a blocking non-tracking call
        /// reads samples; any other call returns true without reading.
        /// </summary>
        Boolean GetDataByCB_Done(ArraySegmentEx<int> buffer, uint count, Boolean waitForCompletion, AbortHandler abortHandler)
        {

            uint convalue = 0;
            ml_Dma0Control.Get(ref convalue);
            ml_Dma0Control.Set(convalue & 0xffffdfff, true);

            uint ReadByteLength = 100000;

            while (true)
            {
                if (abortHandler != null && abortHandler.abortRequested())
                {
                    m_ToronadoGate.ml_Ddc_En.Set((byte)0, false);
                    ResetDma();
                    return false;
                }
                else
                {
                    byte convalue1 = 0;
                    ml_IntRequestCBDone.Get(ref convalue1);
                    if (convalue1 == 1)
                    {
                        ml_IntClearCBDone.Set(1, true);
                        break;
                    }
                }
            }
            DMA0Control2 = 0x7;
            HwMgr.LatchCache.Instance.sendAAllData();

                // The session is checked only after the CB-done poll and the DMA register writes
                // have already run.
                if (m_ToronadoIOSession == null)
                    return false;

                try
                {
                    uint endSams = count;
                    if (waitForCompletion && !m_TrackingDMA && !m_TGState && !m_RFPreselStepMode)
                    {
                        uint samplesRead = 0;
                        try
                        {
                            do
                            {
                                if (abortHandler != null && abortHandler.abortRequested())
                                {
                                    m_ToronadoGate.ml_Ddc_En.Set((byte)0, false);
                                    ResetDma();
                                    return false;
                                }

                                // Each read pins the buffer at the offset of samples already read,
                                // so successive reads fill the array in order.
                                SafePinnedObject mBuffer = new SafePinnedObject(buffer.InnerArray(), buffer.Length, (int)(samplesRead) + buffer.InnerLowerBound);


                                // Each read asks for at most 100000 samples, or the samples still
                                // to read if fewer, in bytes. It writes at the samplesRead offset
                                // of the buffer.
                                IOResult result = m_ToronadoIOSession.Read(mBuffer, Math.Min(ReadByteLength, endSams - samplesRead) * 4);
                                // An incomplete result asks the handler to abort the current run,
                                // and the loop continues with the bytes actually transferred.
                                if (!result.IsCompleted)
                                {
                                    abortHandler.doAbort(abortHandler.CurrentRunningGuid);
                                }
                                // Bytes transferred are converted to samples at 4 bytes each. The
                                // loop ends once endSams samples are in.
                                samplesRead += result.NumBytesTransferred / 4;

                            } while (samplesRead < endSams);

                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Debug.WriteLine(string.Format("数据采集失败    ") + ex.Message.ToString());
                            return false;
                        }
                        finally
                        {
                            // ResetDma runs on every exit from the read loop, so on abort it runs
                            // both in the abort branch and here.
                            ResetDma();
                        }
                        return true;
                    }
                }
                catch (Exception e)
                {
                    // Rethrows only the message text, as a new plain Exception.
                    throw new Exception(e.Message);
                }

            return true;
        }

        /// <summary>
        /// Reads count samples in batches. Each batch continues until the samples read reach the
        /// ml_IntBuckets threshold or the count is done. After each batch it raises
        /// OnIncrementalUpdate with the buckets computed from the samples still remaining. With
        /// count 10000 and a threshold of 6016, the first batch reads 6 chunks of 1024 (6144) and
        /// the second reads the remaining 3856.
        /// </summary>
        Boolean GetDataByBucket(ArraySegmentEx<int> buffer, uint count, Boolean waitForCompletion, AbortHandler abortHandler)
        {
            uint convalue = 0;
            ml_Dma0Control.Get(ref convalue);
            ml_Dma0Control.Set(convalue & 0xffffdfff, true);
            DMA0Control2 = 0x7;
            uint samplesRead = 0;
            uint incrementalBuckesSent = 0;
            int updateIndex = 0;
            uint remainingSamples = count;
            do
            {
                uint maxCount = 0;
                uint bucketReady = 0;
                // Read again for every batch. A threshold of 0 still reads one chunk per batch,
                // because the inner loop runs at least once.
                ml_IntBuckets.Get(ref bucketReady);

                do
                {
                    if (abortHandler != null && abortHandler.abortRequested())
                    {
                        m_ToronadoGate.ml_Ddc_En.Set((byte)0, false);
                        ResetDma();
                        return false;
                    }
                    SafePinnedObject mBuffer = new SafePinnedObject(buffer.InnerArray(), buffer.Length, (int)(samplesRead) + buffer.InnerLowerBound);

                    // Each read asks for at most 4096 bytes (1024 samples), or the bytes still
                    // left if fewer, at the current sample offset.
                    IOResult result = m_ToronadoIOSession.Read(mBuffer, Math.Min(4096u, (count - samplesRead) * 4));
                    if (!result.IsCompleted)
                    {
                        // Without a handler, an incomplete read stops the gate, resets the DMA and
                        // fails. With a handler, the run is flagged for abort and the next pass's
                        // abortRequested check is left to end the loop.
                        if (abortHandler == null)
                        {
                            m_ToronadoGate.ml_Ddc_En.Set((byte)0, false);
                            ResetDma();
                            return false;
                        }
                        abortHandler.doAbort(abortHandler.CurrentRunningGuid);
                    }

                    maxCount += result.NumBytesTransferred / 4;
                    samplesRead += result.NumBytesTransferred / 4;

                } while ((maxCount < bucketReady) && (samplesRead < count));
                // Reads never ask for more than the remaining samples, so maxCount does not exceed
                // remainingSamples and the unsigned subtraction cannot wrap around.
                remainingSamples -= maxCount;

                // The remaining samples are passed as bytes, so the bucket count is derived from
                // this loop's progress instead of the Dma0Remain register.
                uint bucketsSent = 0;
                bucketsSent = CalculateDmaBuckets(incrementalBuckesSent, remainingSamples * 4);
                incrementalBuckesSent += bucketsSent;
                updateIndex++;

                if (OnIncrementalUpdate != null)
                {
                    IncrementalUpdateEventArgs args = new IncrementalUpdateEventArgs(updateIndex, (int)bucketsSent, buffer);
                    OnIncrementalUpdate(this, args);
                }

            } while (samplesRead < count);
            // Resets the DMA only after every sample has been read and the last update raised.
            ResetDma();
            return true;
        }
        /// <summary>
        /// Returns the current process's working set in bytes, as a double.
        /// </summary>
        public double GetProcessUsedMemory()
        {
            double usedMemory = 0.0;
            usedMemory = Process.GetCurrentProcess().WorkingSet64;
            return usedMemory;
        }

        /// <summary>
        /// Wraps one acquisition. It raises the overload-detection qualifier, programs the transfer
        /// size as count times 4 bytes and runs at most one read path; the two conditions exclude
        /// each other. It then stops and resets the capture and flushes the endpoint FIFO. A
        /// non-blocking, non-tracking call runs neither path and returns false.
        /// </summary>
        public Boolean GetData(ArraySegmentEx<int> buffer, uint count, Boolean waitForCompletion, AbortHandler abortHandler)
        {
            ml_OvldDetQualEn.Set((byte)0x01, false);
            bool bCompleted = false;
            try
            {

                ml_Dma0TrnsfrSize.Set(count * 4, false);
                if (waitForCompletion && !m_TrackingDMA && !m_TGState && !m_RFPreselStepMode)
                {
                    bCompleted = GetDataByCB_Done(buffer, count, waitForCompletion, abortHandler);
                }
                if (m_TrackingDMA || m_TGState || m_RFPreselStepMode)
                {
                    bCompleted = GetDataByBucket(buffer, count, waitForCompletion, abortHandler);
                }
                // Capture is stopped and reset after either path, so the next SetupCapture starts
                // from a reset capture whatever the read returned.
                ml_CaptureEnable.Set(0, false);
                ml_CaptureReset.Set(1, false);
                ml_CaptureReset.Set(0, false);
                EndPointManager.GetInstance().FifoFlush();

            }
            catch (Exception e)
            {
                // Exceptions are rethrown with their message only. The qualifier and Ddc_En writes
                // below run only when no exception escaped.
                throw new Exception(e.Message);
            }
            finally
            {
                // Releases the abort event on every exit, including a rethrow.
                if (abortHandler != null)
                    abortHandler.releaseAbortEvent();
            }
            
            ml_OvldDetQualEn.Set((byte)0x0, false);

            m_ToronadoGate.ml_Ddc_En.Set((byte)0, false);
            
            return bCompleted;
        }

        /// <summary>
        /// The callback is invoked only by GetData_bak, on each gate-end event. Null disables it.
        /// </summary>
        public void SetGateControlMethod (GateControlDelegate callback)
        {
            m_GateControlMethod = callback;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Bytes per point: 4 for bucket, IQ and ADC data, 2 for fast ADC. Any other value falls
        /// back to 4.
        /// </summary>
        protected static uint SizeOfPoint(AcqSource acqType)
        {
            switch (acqType)
            {
                case AcqSource.BktAcq:      // 4 bytes per point
                case AcqSource.IQAcq:       // 4 bytes per point
                    return 4;

                case AcqSource.ADCAcq:      // 4 bytes per point
                    return 4;

                case AcqSource.FastADCAcq:  // 2 bytes per point
                    return 2;
            }
            return 4;
        }

        /// <summary>
        /// Follows the same trimming and stale-count steps as GetCaptureBufferEnd. The one
        /// difference is that the non-continuous end is base plus the rounded size minus 64 rather
        /// than minus 32.
        /// </summary>
        protected virtual Boolean GetCaptureBufferEndBak(ref uint captureEnd, uint bufferBase, uint requiredSize, uint maxSize, CaptureConfig config)
        {
            Boolean retVal = true;

            uint localCaptureEnd = MathFunctions.RoundToNearestMultiple(requiredSize, GATE_DONE_INTERRUPT_BIT);
            if (localCaptureEnd > maxSize)
            {
                do
                {
                    localCaptureEnd -= GATE_DONE_INTERRUPT_BIT;
                    if (config.DiscardedSize >= GATE_DONE_INTERRUPT_BIT)
                    {
                        config.DiscardedCount -= GATE_DONE_INTERRUPT_BIT / (config.Channels * SizeOfPoint(config.AcqType));
                    }
                    else if (config.PreTriggerSize >= GATE_DONE_INTERRUPT_BIT)
                    {
                        config.PreTriggerCount -= GATE_DONE_INTERRUPT_BIT / (config.Channels * SizeOfPoint(config.AcqType));
                    }
                    else if (config.PostTriggerSize >= GATE_DONE_INTERRUPT_BIT)
                    {
                        config.PostTriggerCount -= GATE_DONE_INTERRUPT_BIT / (config.Channels * SizeOfPoint(config.AcqType));
                    }
                } while (localCaptureEnd > maxSize);

                retVal = false;
            }

            if (config.ContinuousCapture)  // Continuous-DMA
            {
                captureEnd = maxSize;   //!< Pecial case to enable continuous DMA
            }
            else
            {
                captureEnd = bufferBase + localCaptureEnd - GATE_DONE_INTERRUPT_BIT; //!< Boundary-adjusted value
            }

            config.StaleDataCount = localCaptureEnd / (config.Channels * SizeOfPoint(config.AcqType)) -
                config.PreTriggerCount - config.PostTriggerCount - config.DiscardedCount;

            return retVal;
        }


        /// <summary>
        /// Passes requiredSize and 64 to RoundToNearestMultiple. While the result exceeds maxSize,
        /// it removes 64 bytes and takes the matching counts from discarded, then pre-trigger, then
        /// post-trigger data. It then sets the end address and stores the leftover counts as
        /// StaleDataCount. Returns false if any trimming happened.
        /// </summary>
        protected virtual Boolean GetCaptureBufferEnd(ref uint captureEnd, uint bufferBase, uint requiredSize, uint maxSize, CaptureConfig config)
        {
            Boolean retVal = true;
            uint localCaptureEnd = MathFunctions.RoundToNearestMultiple(requiredSize, GATE_DONE_INTERRUPT_BIT);
            if (localCaptureEnd > maxSize)
            {
                do
                {
                    // Each step removes 64 / (Channels * point size) counts from the first group
                    // that holds at least 64 bytes; with 2 ADC channels that is 8 counts. If no
                    // group is that large, only the end shrinks.
                    localCaptureEnd -= GATE_DONE_INTERRUPT_BIT;
                    if (config.DiscardedSize >= GATE_DONE_INTERRUPT_BIT)
                    {
                        config.DiscardedCount -= GATE_DONE_INTERRUPT_BIT / (config.Channels * SizeOfPoint(config.AcqType));
                    }
                    else if (config.PreTriggerSize >= GATE_DONE_INTERRUPT_BIT)
                    {
                        config.PreTriggerCount -= GATE_DONE_INTERRUPT_BIT / (config.Channels * SizeOfPoint(config.AcqType));
                    }
                    else if (config.PostTriggerSize >= GATE_DONE_INTERRUPT_BIT)
                    {
                        config.PostTriggerCount -= GATE_DONE_INTERRUPT_BIT / (config.Channels * SizeOfPoint(config.AcqType));
                    }
                } while (localCaptureEnd > maxSize);

                retVal = false;
            }

            if (config.ContinuousCapture)  // Continuous-DMA
            {
                // A continuous capture sets the end to the whole memory size rather than to the
                // rounded size.
                captureEnd = maxSize;   //!< Pecial case to enable continuous DMA
            }
            else
            {

                // Example: base 0 and a rounded size of 8000 give an end of 8000 - 32 = 7968.
                captureEnd = bufferBase + localCaptureEnd - TORONADO_MIN_DMA_BURST; //!< Boundary-adjusted value
            }

            // Stale counts are the rounded size in counts minus pre, post and discarded counts.
            // With 8000 bytes and 8 bytes per count that is 1000 - 100 - 900 - 0 = 0. Additional
            // post-trigger and earlier stale counts are not subtracted.
            config.StaleDataCount = localCaptureEnd / (config.Channels * SizeOfPoint(config.AcqType)) -
                config.PreTriggerCount - config.PostTriggerCount - config.DiscardedCount;

            return retVal;
        }

        /// <summary>
        /// Gets the number of buckets generated since last check
        /// </summary>
        /// <param name="totalIncrementalBucketsSent">Total number of incremental buckets sent so far</param>
        /// <returns>Number of buckets transfered since last update</returns>
        private uint CalculateDmaBuckets(uint totalIncrementalBucketsSent)
        {
            uint remainingTransfer = 0;
            uint byteRemaining = 0;
            uint incrementalBucketCount = 0;
            ml_Dma0Remain.Get(ref remainingTransfer);
            byteRemaining = (uint)Math.Ceiling((double)(remainingTransfer / (m_Config.Channels * SizeOfPoint(m_Config.AcqType))));
            incrementalBucketCount = m_Config.PreTriggerCount + m_Config.PostTriggerCount - (m_Config.DiscardedCount + byteRemaining);
            if (m_Config.ContinuousCapture)
            {
                if (incrementalBucketCount > 0)
                {
                    incrementalBucketCount--;
                }
            }
            return (incrementalBucketCount - totalIncrementalBucketsSent);
        }

        /// <summary>
        /// Gets the number of buckets generated since last check
        /// </summary>
        /// <param name="totalIncrementalBucketsSent">Total number of incremental buckets sent so far</param>
        /// <param name="bytesRemainingParam">Real bytes remaining to be sent</param>
        /// <returns>Number of buckets transfered since last update</returns>
        private uint CalculateDmaBuckets(uint totalIncrementalBucketsSent, uint bytesRemainingParam)
        {
            uint remainingTransfer = 0;
            uint byteRemaining = 0;
            uint incrementalBucketCount = 0;
            remainingTransfer = bytesRemainingParam;
            byteRemaining = (uint)Math.Ceiling((double)(remainingTransfer / (m_Config.Channels * SizeOfPoint(m_Config.AcqType))));
            incrementalBucketCount = m_Config.PreTriggerCount + m_Config.PostTriggerCount - (m_Config.DiscardedCount + byteRemaining);
            if (m_Config.ContinuousCapture)
            {
                if (incrementalBucketCount > 0)
                {
                    incrementalBucketCount--;
                }
            }
            return (incrementalBucketCount - totalIncrementalBucketsSent);
        }
        #endregion
    }
}
