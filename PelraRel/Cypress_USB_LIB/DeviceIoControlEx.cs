/*
 * Implements a DeviceIoControl-style interface for a serial bus controller whose registers and
 * transfer RAMs are reached only through the EndPointManager's setLatches, setListLatches and
 * getLatches calls. DeviceIoControl routes a control code to a handler. The write and read
 * handlers pack caller packets into 16-bit data and command words, copy up to 32 of them into the
 * device's transmit and command RAMs, set the queue end in SPCR3 and start the bus through SPCR5.
 * On each completion the interrupt routine calls DpcFor_Irq, which reads the finished batch back,
 * starts the batch formatted in advance, unpacks received words into the caller's output buffer,
 * and signals the waiting handler once nothing remains. SPIELSRQWAIT enables the LSRQ interrupt
 * and blocks until the interrupt routine disables it again and signals m_eventLsrqInterupt. Until
 * OnStartDevice runs, m_RefClock is 0 and every baud divisor computes to the minimum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using CyUSB;
using System.Threading;

namespace Cypress_USB_LIB
{
    /// <summary>
    /// One instance holds the state of one request at a time: batch counters, RAM images and the
    /// baud table are instance fields shared by the handlers and DpcFor_Irq, while the three locks
    /// are static and so shared by every instance.
    /// </summary>
    public class DeviceIoControlEx
    {
        /// <summary>
        /// Control codes. DeviceIoControl sends SPIELSRQWAIT to LSrq_startIO and every other value
        /// to Dpc_startIO, where a value not listed here selects no handler.
        /// </summary>
        private const uint SPIEREPORT = 0x0022A000;
        private const uint SPIEWRITE = 0x0022A004;
        private const uint SPIEREAD = 0x00226008;
        private const uint SPIELSRQWAIT = 0x0022600F;
        private const uint SPIEBUSBAUD = 0x0022A018;
        private const uint SPIECLOCK = 0x0022A01C;
        private const uint SPIEDSCKL = 0x0022A020;
        private const uint SPIEDTL = 0x0022A024;
        private const uint SPIELOOPQ = 0x0022A028;
        private const uint SPIEREVISION = 0x0022602C;
        private const uint SPIEDBUGWRITE = 0x0022A044;
        private const uint SPIEDBUGREAD = 0x00226048;

        /// <summary>
        /// Function number passed with every latch read and write and stored in each
        /// SendDataStruct.
        /// </summary>
        private const int FunctionModule = 4;
        /// <summary>
        /// Address area of the transmit, receive and command RAMs; registers use
        /// emAddrAera.InternalAdddress instead.
        /// </summary>
        private const int SpiRamAddrArea = 2;

        /// <summary>
        /// Guards the batch state shared by the write/read handlers and DpcFor_Irq, so a completion
        /// cannot run while a request is still formatting and starting its first batches.
        /// </summary>
        private static readonly object m_DpcLock = new object();

        /// <summary>
        /// Orders SPIELSRQWAIT_Handler's enable sequence against LsrqDpcFor_Irq setting the event.
        /// </summary>
        private static readonly Object m_LsrqDpcLock = new Object();

        /// <summary>
        /// Serializes requests. Dpc_startIO holds it across the handler's wait for completion, so
        /// one write or read blocks other requests for up to interruptTimeOut ms.
        /// </summary>
        private static readonly Object m_IoctlLock = new Object();

        /// <summary>
        /// Caller buffers of the last non-LSRQ request. They stay in use after the handler returns
        /// from formatting, because DpcFor_Irq reads later packets from m_InBuffer and appends
        /// results to m_OutBuffer.
        /// </summary>
        private IntPtr m_InBuffer;
        private IntPtr m_OutBuffer;
        /// <summary>
        /// Bytes written to m_OutBuffer so far in this request; DpcFor_Irq uses it as the offset of
        /// the next batch and Dpc_startIO reports it as pBytesReturned.
        /// </summary>
        private int m_nOutBufferSize;
        /// <summary>
        /// Packet size and count from the request header; size 4, 8 or 16 selects the WordPack,
        /// LongPack or LongLongPack path.
        /// </summary>
        private int m_PacketSize;
        private int m_PacketCount;

        /// <summary>
        /// Header flags that ctrlSetUp adds to every command word.
        /// </summary>
        private bool m_UseDtl;
        private bool m_UseDsckl;

        /// <summary>
        /// Baud rate from the request header, mapped to a generator index in each command word.
        /// </summary>
        private UInt32 m_BaudRate;

        /// <summary>
        /// 16-bit words in the batch most recently formatted into the transmit images. Zero tells
        /// DpcFor_Irq there is nothing further to write, which is when it signals the waiting
        /// handler.
        /// </summary>
        private int m_WriteWordsReady;
        /// <summary>
        /// Input packets consumed so far; the next batch starts at m_InBuffer + 16 +
        /// m_WritePacketCount times the packet size.
        /// </summary>
        private int m_WritePacketCount;

        /// <summary>
        /// Words of the batch now on the hardware that DpcFor_Irq reads back at its completion;
        /// stays zero for write requests.
        /// </summary>
        private int m_ReadWordsPending;
        /// <summary>
        /// Packets unpacked into m_OutBuffer so far; reaching m_PacketCount makes the read
        /// formatters return STATUS_SUCCESS.
        /// </summary>
        private int m_ReadDataCount;

        /// <summary>
        /// Address carried by the last select word formatted; writeDeviceData copies it to
        /// m_LastAddressSent when a batch is sent.
        /// </summary>
        private UInt16 m_CurrentAddress;

        /// <summary>
        /// Local images of the 32-word transmit, transmit-command, receive and receive-command
        /// RAMs.
        /// </summary>
        private PciRamImage m_XmitRam;
        private PciRamImage m_XmitCmndRam;
        private PciRamImage m_RecvRam;
        private PciRamImage m_RecvCmndRam;

        /// <summary>
        /// Set by the formatters when a batch's first word selects the address the previous batch
        /// last selected; setSpieCount turns it into SkipFirstQp.
        /// </summary>
        private bool m_SkipFirstEntry;
        private UInt16 m_LastAddressSent;
        /// <summary>
        /// Reference clock in Hz behind every divisor; 0 until OnStartDevice or SPIECLOCK sets it.
        /// </summary>
        private UInt32 m_RefClock;
        private UInt16 m_SPCR5;

        /// <summary>
        /// Status of the latest batch formatting; DpcFor_Irq reads it to decide whether another
        /// batch follows or the request ended in error.
        /// </summary>
        private NTSTATUS m_LastIoStatus;

        private EndPointManager m_ptManager;
        /// <summary>
        /// Auto-reset events: m_eventInterupt is set by DpcFor_Irq when a request's last batch
        /// completes, m_eventLsrqInterupt by LsrqDpcFor_Irq on a service request.
        /// </summary>
        private System.Threading.EventWaitHandle m_eventInterupt;
        private System.Threading.EventWaitHandle m_eventLsrqInterupt;
        /// <summary>
        /// Whether a client has called SPIELSRQWAIT; enableLsrq only turns the LSRQ interrupt on
        /// while this is true.
        /// </summary>
        private bool m_LsrqClientWaiting;

        /// <summary>
        /// Has to be set before OnStartDevice or any handler runs, since every register and RAM
        /// access goes through it.
        /// </summary>
        public EndPointManager endPointManager
        {
            set
            {
                m_ptManager = value;
            }
        }
        /// <summary>
        /// Local status values. MORE_ENTRIES means a batch was formatted and packets remain,
        /// INVALID_PARAMETER marks an unsupported packet size, and OTHER marks an exception while
        /// formatting.
        /// </summary>
        public enum NTSTATUS
        {
            STATUS_SUCCESS = 0,
            STATUS_MORE_ENTRIES = 1,
            STATUS_INVALID_PARAMETER = 2,
            STATUS_OTHER = 3
        }
        /// <summary>
        /// BufWordLen is the depth of each hardware RAM in 16-bit words and so the batch size. The
        /// Bus values describe the caller's command word: its low five bits (BusPcsMask) are
        /// compared with BusSlctMask and BusCtrlMask, and 0x20, 0x40 and 0x80 are the flags
        /// ctrlSetUp translates.
        /// </summary>
        enum emLength
        {
            BufWordLen = 32,
            BusPcsMask = 31,
            BusIdleMask = 15,
            BusSlctMask = 14,
            BusCtrlMask = 13,
            BusDataMask = 27,
            BusDataMaskNoXclk = 11,
            BusDirMask = 0x20,
            BusPauseMask = 0x40,
            BusContMask = 0x80
        }
        /// <summary>
        /// Register byte offsets in the internal area, bit masks within those 16-bit registers, and
        /// limits. SendOut and RecvIn split an offset into a 32-bit aligned address and a byte
        /// lane, so offset 0x06 (SPCR3) is the upper half of the word at 0x04.
        /// </summary>
        private enum IlbValues : int
        {
            Spcr0Ofst = 0x00,
            Spcr1Ofst = 0x02,
            Spcr2Ofst = 0x04,
            Spcr3Ofst = 0x06,
            Spcr4Ofst = 0x10,
            Spcr5Ofst = 0x0A,
            SsicOfst = 0x0C,
            ShicOfst = 0x0E,
            SpsrOfst = 0x12,
            SprrOfst = 0x14,
            SPIFbitMask = 0x0020,
            NoIntMask = 0x40,
            LSRQbitMask = 0x0040,
            HALTAbitMask = 0x0080,
            InterruptBits = 0x00E0,
            LSRQIEmask = 0x0400,
            HaltMask = 0x4000,
            NewQpMask = 0x1F,
            SkipFirstQp = 0x0001,
            EndQpMask = 0x1F00,
            LoopQmask = 0x0080,
            SpeMask = 0x0001,
            SpifieMask = 0x0100,
            HaieMask = 0x0200,
            SpieDirMask = 0x80,
            SpiePauseMask = 0x1000,
            SpieContMask = 0x8000,
            SpieDtMask = 0x40,
            SpieDsckMask = 0x20,
            SpieBitsMask = 0x0F00,
            Spcr0Init = 0x0404,
            Spcr1Init = 0x0404,
            Spcr2Init = 0x020F,
            Spcr3Init = 0x0000,
            Spcr4Init = 0x00F8,
            Spcr5Init = 0x0000,
            HiByte = 0xFF00,
            LoByte = 0x00FF,
            SimulationStatus = 0x00,
            RrOfst = 0x00,
            XrOfst = 0x40,
            CrOfst = 0x80,
            ByteWidth = 8,
            RambarDataWidth = 16,
            MaxIsrLoopCount = 100,
            BrgCount = 4,
            MinBrgDiv = 1,
            MaxBrgDiv = 255,
            BusBaudGen = 0,
            MinDsckl = 0x00,
            MaxDsckl = 0x7F,
            MinDtl = 0x00,
            MaxDtl = 0xFF,
            SbrShift = 13,
            MaxWaitLoopKnt = 500,
            DefClockFreq = 90000000,
            MinClockFreq = 10000000,
            MaxClockFreq = 200000000,
            BaudVal = 3750000
        }
        /// <summary>
        /// Marker values built as a group number in bits 28-31 plus a variant in bits 16-19; the
        /// interrupt routine writes IsrEarly_Exit or Isr_Exit to offset PciInstOfst (28) of the
        /// internal area before it returns.
        /// </summary>
        public enum PciInst : int
        {
            PciInstOfst = 28,
            LowWordMask = 0xFFFF,
            DeviceCtrl_Entry = (1 << PciInstOfst),
            DeviceCtrl_Exit = (1 << PciInstOfst) + 0x10000,
            WriteHandler_Entry = (2 << PciInstOfst),
            WriteHandler_Exit = (2 << PciInstOfst) + 0x10000,
            WriteHandlerError_Exit = (2 << PciInstOfst) + 0x20000,
            WriteHandlerBadData_Exit = (2 << PciInstOfst) + 0x30000,
            WriteHandlerNoData_Exit = (2 << PciInstOfst) + 0x40000,
            WriteHandlerNoIrp_Exit = (2 << PciInstOfst) + 0x50000,
            ReadHandler_Entry = (3 << PciInstOfst),
            ReadHandler_Exit = (3 << PciInstOfst) + 0x10000,
            ReadHandlerError_Exit = (3 << PciInstOfst) + 0x20000,
            ReadHandlerBadData_Exit = (3 << PciInstOfst) + 0x30000,
            ReadHandlerNoData_Exit = (3 << PciInstOfst) + 0x40000,
            ReadHandlerNoIrp_Exit = (3 << PciInstOfst) + 0x50000,
            LsrqWaitHandler_Entry = (4 << PciInstOfst),
            LsrqWaitHandler_Exit = (4 << PciInstOfst) + 0x10000,
            Isr_Entry = (5 << PciInstOfst),
            IsrEarly_Exit = (5 << PciInstOfst) + 0x10000,
            Isr_Exit = (5 << PciInstOfst) + 0x20000,
            IoDpc_Entry = (6 << PciInstOfst),
            IoDpc_Exit = (6 << PciInstOfst) + 0x10000,
            IoDpcCancel_Exit = (6 << PciInstOfst) + 0x20000,
            LsrqDpc_Entry = (7 << PciInstOfst),
            LsrqDpc_Exit = (7 << PciInstOfst) + 0x10000,
            LsrqDpcCancel_Exit = (7 << PciInstOfst) + 0x20000
        }
        /// <summary>
        /// 4-byte input packet: one command word and one 16-bit data word, matching m_PacketSize 4.
        /// </summary>
        public struct WordPack
        {
            public UInt16 cmdVal;
            public UInt16 dataVal;
        }
        /// <summary>
        /// Marshalled as 8 bytes: the default sequential layout pads after cmdVal to put the UInt32
        /// at offset 4, which matches m_PacketSize 8.
        /// </summary>
        public struct LongPack
        {
            public UInt16 cmdVal;
            public UInt32 dataVal;
        }
        /// <summary>
        /// Marshalled as 16 bytes with the UInt64 aligned to offset 8, matching m_PacketSize 16.
        /// </summary>
        public struct LongLongPack
        {
            public UInt16 cmdVal;
            public UInt64 dataVal;
        }
        /// <summary>
        /// Both fields sit at offset 0 and so hold one array reference: the constructor allocates a
        /// UInt16[32] through spiRam, and pciRam reads the same memory as 32-bit words, where on a
        /// little-endian machine pciRam[i] holds spiRam[2i] in its low half and spiRam[2i+1] in its
        /// high half.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 64)]
        public struct PciRamImage
        {
            [FieldOffset(0)]
            public UInt16[] spiRam;
            [FieldOffset(0)]
            public UInt32[] pciRam;
        }
        /// <summary>
        /// Overlays one 32-bit read with its two halves: on a little-endian machine spcr4 is the
        /// low half and spsr the high half, matching SPCR4 at offset 0x10 and SPSR at 0x12.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 32)]
        public struct LclPci
        {
            [FieldOffset(0)]
            public UInt32 longWord;
            [FieldOffset(0)]
            public ShortWords shortWords;
        }
        public struct ShortWords
        {
            public UInt16 spcr4;
            public UInt16 spsr;
        }
        /// <summary>
        /// Request header as a structure; the DBUG handlers marshal it from the input buffer, while
        /// saveBufferHeader reads the header fields by byte offset.
        /// </summary>
        public struct SpieDataHeader
        {
            public int packetCount;
            public int packetSize;
            public Boolean useDTL;
            public Boolean useDSCKL;
            public UInt32 baudRate;
        }

        /// <summary>
        /// One baud rate generator: nominal is the rate asked for, actual the rate its divisor
        /// yields; nominal 0 marks the generator as free.
        /// </summary>
        public struct BaudRate
        {
            public UInt32 nominal;
            public UInt32 actual;
        }
        /// <summary>
        /// Generator 0 (BusBaudGen) is the one SPIEBUSBAUD and OnStartDevice program; sbusGetSCBR
        /// hands out generators 1 to 3 for other rates.
        /// </summary>
        private BaudRate[] m_Baud = new BaudRate[(uint)IlbValues.BrgCount];
        /// <summary>
        /// Bit width of each packet, indexed by the packet's first word: entries 32-63 belong to
        /// the batch being formatted and entries 0-31 to the batch on the hardware, and
        /// indexBitWidths copies the upper half down for the read formatters.
        /// </summary>
        private Byte[] m_DataBitWidth = new Byte[(uint)emLength.BufWordLen * 2];

        /// <summary>
        /// Only spiRam is assigned; pciRam sees the same arrays through the overlapping field. Both
        /// events start unsignaled and reset automatically, so each signal releases one wait.
        /// </summary>
        public DeviceIoControlEx()
        {
            m_XmitRam.spiRam = new UInt16[(uint)emLength.BufWordLen];
            m_XmitCmndRam.spiRam = new UInt16[(uint)emLength.BufWordLen];
            m_RecvRam.spiRam = new UInt16[(uint)emLength.BufWordLen];
            m_RecvCmndRam.spiRam = new UInt16[(uint)emLength.BufWordLen];

            m_eventInterupt = new EventWaitHandle(false, EventResetMode.AutoReset);
            m_eventLsrqInterupt = new EventWaitHandle(false, EventResetMode.AutoReset);
            m_LsrqClientWaiting = false;
        }
        /// <summary>
        /// Dispatches all codes except SPIELSRQWAIT under m_IoctlLock. An unknown code returns false
        /// with 0 bytes. An exception is absorbed, and pBytesReturned still reports the bytes
        /// unpacked so far.
        /// </summary>
        public bool Dpc_startIO(
            uint IoControlCode,
            IntPtr InBuffer,
            uint nInBufferSize,
            IntPtr OutBuffer,
            uint nOutBufferSize,
            out uint pBytesReturned,
            IntPtr Overlapped)
        {
            bool blSucceeded=false;
            lock (m_IoctlLock)
            {
                // Reset per request so pBytesReturned counts only this request's output;
                // DpcFor_Irq adds to it while the handler waits.
                m_nOutBufferSize = 0;
                try
                {
                    // The buffers are stored because DpcFor_Irq reaches them only through these
                    // fields.
                    if (IoControlCode != SPIELSRQWAIT)
                    {
                        m_OutBuffer = OutBuffer;
                        m_InBuffer = InBuffer;
                    }
                    switch (IoControlCode)
                    {
                        case SPIEREPORT:
                            blSucceeded = Serial_SPIEREPORT_Handler();
                            break;
                        case SPIEWRITE:
                            blSucceeded = Serial_SPIEWRITE_Handler();
                            break;
                        case SPIEREAD:
                            blSucceeded = Serial_SPIEREAD_Handler();
                            break;
                        case SPIEBUSBAUD:
                            blSucceeded = Serial_SPIEBUSBAUD_Handler();
                            break;
                        case SPIECLOCK:
                            blSucceeded = Serial_SPIECLOCK_Handler();
                            break;
                        case SPIEDSCKL:
                            blSucceeded = Serial_SPIEDSCKL_Handler();
                            break;
                        case SPIEDTL:
                            blSucceeded = Serial_SPIEDTL_Handler();
                            break;
                        case SPIELOOPQ:
                            blSucceeded = Serial_SPIELOOPQ_Handler();
                            break;
                        case SPIEREVISION:
                            blSucceeded = Serial_SPIEREVISION_Handler();
                            break;
                        case SPIEDBUGWRITE:
                            blSucceeded = Serial_DBUGWRITE_Handler();
                            break;
                        case SPIEDBUGREAD:
                            blSucceeded = Serial_DBUGREAD_Handler();
                            break;
                    }

                    // Read after the handler's wait, so for a read it counts every batch
                    // DpcFor_Irq unpacked before completion or timeout.
                    pBytesReturned = (uint)m_nOutBufferSize;
                }
                catch (Exception ex)
                {
                    string exMsg = ex.Message.ToString();
                    pBytesReturned = (uint)m_nOutBufferSize;
                }
                finally
                {
                    if (IoControlCode != SPIELSRQWAIT)
                    {
                    }
                }
            }
            return blSucceeded;
        }
        /// <summary>
        /// Runs the LSRQ handler under m_IoctlLock, then waits with no timeout outside the lock for
        /// the ISR to signal a service request. A failed handler returns false without the wait.
        /// </summary>
        public bool LSrq_startIO(
            uint IoControlCode,
            IntPtr InBuffer,
            uint nInBufferSize,
            IntPtr OutBuffer,
            uint nOutBufferSize,
            out uint pBytesReturned,
            IntPtr Overlapped)
        {
            bool blSucceeded=false;
            m_eventLsrqInterupt.Reset();
            lock (m_IoctlLock)
            {
                m_nOutBufferSize = 0;
                try
                {
                    switch (IoControlCode)
                    {
                        case SPIELSRQWAIT:
                            blSucceeded = SPIELSRQWAIT_Handler();
                            break;
                    }

                    pBytesReturned =(uint) m_nOutBufferSize;
                }
                catch (Exception ex)
                {
                    string exMsg = ex.Message.ToString();
                    pBytesReturned =(uint) m_nOutBufferSize;
                    return false;
                }
            }

            List<WaitHandle> listWait = new List<WaitHandle>();
            // The event was reset before the LSRQ interrupt was enabled, so any request raised
            // after that ends the wait.
            listWait.Add(m_eventLsrqInterupt);

            // With no timeout the only possible result is index 0; the method returns true after
            // any wakeup.
            int result = WaitHandle.WaitAny(listWait.ToArray());
            return true;
        }

        /// <summary>
        /// Only the control code chooses the path: SPIELSRQWAIT blocks until a service request, and
        /// every other code runs under m_IoctlLock.
        /// </summary>
        public bool DeviceIoControl(
            SafeFileHandle hDevice,
            uint IoControlCode,
            IntPtr InBuffer,
            uint nInBufferSize,
            IntPtr OutBuffer,
            uint nOutBufferSize,
            out uint pBytesReturned,
            IntPtr Overlapp)
        {
            bool Result = false;
            if (IoControlCode != SPIELSRQWAIT)
            {
                Result = Dpc_startIO(IoControlCode, InBuffer, nInBufferSize, OutBuffer, nOutBufferSize, out pBytesReturned, Overlapp);
            }
            else
            {
                Result = LSrq_startIO(IoControlCode, InBuffer, nInBufferSize, OutBuffer, nOutBufferSize, out pBytesReturned, Overlapp);
            }
            return Result;
        }

        /// <summary>
        /// Returns success without touching the device, so pBytesReturned is 0.
        /// </summary>
        public Boolean Serial_SPIEREPORT_Handler()
        {
            return true;
        }

        /// <summary>
        /// Register writes gathered for one setListLatches call. It stays empty unless m_bListWrite
        /// is set, since writeDeviceData, setSpieCount and busStart otherwise send each value at
        /// once through SendOut.
        /// </summary>
        List<SendDataStruct> lstSendData = new List<SendDataStruct>();
        /// <summary>
        /// Chooses between collecting register writes in lstSendData and sending each through
        /// SendOut.
        /// </summary>
        bool m_bListWrite = false;
        /// <summary>
        /// Milliseconds the write and read handlers wait for the final completion.
        /// </summary>
        int interruptTimeOut = 2000;
        /// <summary>
        /// Sends a caller packet list. The input buffer holds a 16-byte header (see
        /// saveBufferHeader) followed by m_PacketCount packets of m_PacketSize bytes. Up to 32
        /// hardware words go per batch, and later batches are formatted ahead and started from
        /// DpcFor_Irq. It returns false if no final completion arrives within interruptTimeOut ms.
        /// </summary>
        public Boolean Serial_SPIEWRITE_Handler()
        {
            lock (m_DpcLock)
            {
                lstSendData.Clear();
                NTSTATUS enumStatus;
                enumStatus = NTSTATUS.STATUS_INVALID_PARAMETER;
                // Loads count, size, flags and baud into fields first, because ctrlSetUp and the
                // formatters read them.
                saveBufferHeader();
                // All counters start at zero; m_ReadWordsPending stays 0 for a write, so
                // DpcFor_Irq reads nothing back.
                m_WriteWordsReady = m_WritePacketCount = m_ReadWordsPending = m_ReadDataCount = 0;

                // Packets start 16 bytes in, after the header. An unsupported size leaves
                // STATUS_INVALID_PARAMETER and zero words, and writeDeviceData still runs with
                // that empty batch.
                switch (m_PacketSize)
                {
                    case 4:
                        enumStatus = formatBusWriteWordPack(m_InBuffer + 16);
                        break;
                    case 8:
                        enumStatus = formatBusWriteLongPack(m_InBuffer + 16);
                        break;
                    case 16:
                        enumStatus = formatBusWriteLongLongPack(m_InBuffer + 16);
                        break;
                }
                // Copies the first batch into the hardware RAMs and starts it.
                writeDeviceData();
                // With packets left, the next batch is formatted now into the local images so
                // DpcFor_Irq only has to copy it out when the first completes. The offset uses the
                // marshalled struct size, which equals m_PacketSize for 4, 8 and 16.
                if (NTSTATUS.STATUS_MORE_ENTRIES == enumStatus)
                {
                    //Need to init the next transfer
                    switch (m_PacketSize)
                    {
                        case 4:
                            Int32 structWordPackSize = Marshal.SizeOf(typeof(WordPack));
                            enumStatus = formatBusWriteWordPack(m_InBuffer + 16 + m_WritePacketCount * structWordPackSize);
                            break;
                        case 8:
                            Int32 structLongPackSize = Marshal.SizeOf(typeof(LongPack));
                            enumStatus = formatBusWriteLongPack(m_InBuffer + 16 + m_WritePacketCount * structLongPackSize);
                            break;
                        case 16:
                            Int32 structLongLongPackSize = Marshal.SizeOf(typeof(LongLongPack));
                            enumStatus = formatBusWriteLongLongPack(m_InBuffer + 16 + m_WritePacketCount * structLongLongPackSize);
                            break;
                        default:
                            enumStatus = NTSTATUS.STATUS_INVALID_PARAMETER;
                            break;
                    }
                }
                else
                {
                    // Nothing more to write: zero makes the first completion in DpcFor_Irq signal
                    // the event.
                    m_WriteWordsReady = 0;
                }
                // MORE_ENTRIES here tells DpcFor_Irq to format yet another batch after it writes
                // the pending one.
                m_LastIoStatus = enumStatus;
                // Hands over the gathered writes in one call; the lock is released before the wait
                // so DpcFor_Irq can take it.
                m_ptManager.setListLatches(lstSendData);
            }

            List<WaitHandle> listWait = new List<WaitHandle>();
            // Any earlier signal is cleared before the monitor task starts.
            m_eventInterupt.Reset();
            listWait.Add(m_eventInterupt);

            m_ptManager.MonitorThread.Running = true;
            // Runs the manager's interrupt wait on a pool thread while this thread blocks on the
            // event.
            var tskMonitorThread = Task.Run(() => { m_ptManager.MonitorThread.waitforInterupt(1); });

            // WaitAny returns 0 when DpcFor_Irq signals and WaitHandle.WaitTimeout after
            // interruptTimeOut ms.
            int result = WaitHandle.WaitAny(listWait.ToArray(), interruptTimeOut);
            // Running is cleared before the join, and the join blocks until waitforInterupt
            // returns.
            m_ptManager.MonitorThread.Running = false;
            tskMonitorThread.Wait();
            if (result == 0)
            {
                return true;
            }
            else
                return false;
        }

        public Boolean Serial_SPIEREAD_Handler()
        {
            lock (m_DpcLock)
            {
                lstSendData.Clear();
                NTSTATUS enumStatus;
                enumStatus = NTSTATUS.STATUS_INVALID_PARAMETER;
                saveBufferHeader();
                m_WriteWordsReady = m_WritePacketCount = m_ReadWordsPending = m_ReadDataCount = 0;

                // For 8- and 16-byte packets indexBitWidths moves the widths just recorded at
                // entries 32 and up into entries 0-31, where the read formatters look for the
                // batch about to start.
                switch (m_PacketSize)
                {
                    case 4:
                        enumStatus = formatBusWriteWordPack(m_InBuffer + 16);
                        break;
                    case 8:
                        enumStatus = formatBusWriteLongPack(m_InBuffer + 16);
                        indexBitWidths();
                        break;
                    case 16:
                        enumStatus = formatBusWriteLongLongPack(m_InBuffer + 16);
                        indexBitWidths();
                        break;
                    default:
                        enumStatus = NTSTATUS.STATUS_INVALID_PARAMETER;
                        break;
                }

                writeDeviceData();
                // Captures the word count of the batch just started before the read-ahead below
                // overwrites m_WriteWordsReady; DpcFor_Irq reads back this many words.
                m_ReadWordsPending = m_WriteWordsReady;
                // Same read-ahead as the write handler; the new widths land in the upper half of
                // m_DataBitWidth while the lower half still describes the batch on the hardware.
                if (NTSTATUS.STATUS_MORE_ENTRIES == enumStatus)
                {
                    //Need to init the next transfer
                    switch (m_PacketSize)
                    {
                        case 4:
                            Int32 structWordPackSize = Marshal.SizeOf(typeof(WordPack));
                            enumStatus = formatBusWriteWordPack(m_InBuffer + 16 + m_WritePacketCount * structWordPackSize);
                            break;
                        case 8:
                            Int32 structLongPackSize = Marshal.SizeOf(typeof(LongPack));
                            enumStatus = formatBusWriteLongPack(m_InBuffer + 16 + m_WritePacketCount * structLongPackSize);
                            break;
                        case 16:
                            Int32 structLongLongPackSize = Marshal.SizeOf(typeof(LongLongPack));
                            enumStatus = formatBusWriteLongLongPack(m_InBuffer + 16 + m_WritePacketCount * structLongLongPackSize);
                            break;
                        default:
                            enumStatus = NTSTATUS.STATUS_INVALID_PARAMETER;
                            break;
                    }
                }
                else
                {
                    // Single batch: no further write, but m_ReadWordsPending keeps its count so
                    // the completion still reads the batch back.
                    m_WriteWordsReady = 0;
                }
                m_LastIoStatus = enumStatus;
                m_ptManager.setListLatches(lstSendData);
            }

            List<WaitHandle> listWait = new List<WaitHandle>();
            m_eventInterupt.Reset();
            listWait.Add(m_eventInterupt);

            m_ptManager.MonitorThread.Running = true;
            var tskMonitorThread = Task.Run(() => { m_ptManager.MonitorThread.waitforInterupt(1); });

            // False means the final batch did not complete within interruptTimeOut ms.
            int result = WaitHandle.WaitAny(listWait.ToArray(), interruptTimeOut);
            m_ptManager.MonitorThread.Running = false;
            tskMonitorThread.Wait();
            if (result == 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Reads a 32-bit rate from the input buffer and programs generator 0 with it; the value is
        /// used as unsigned, and 0 yields the largest divisor, 255.
        /// </summary>
        public Boolean Serial_SPIEBUSBAUD_Handler()
        {
            lock (m_DpcLock)
            {
                Int32 requestedBaud;
                int[] data = new int[1];
                Marshal.Copy(m_InBuffer, data, 0, 1);
                requestedBaud = data[0];
                sbusSetSCBR((int)IlbValues.BusBaudGen, (UInt32)requestedBaud);
            }
            return true;
        }
        public Boolean Serial_SPIECLOCK_Handler()
        {
            UInt32 requestedFreqHz = 0;
            int[] data = new int[1];
            Marshal.Copy(m_InBuffer, data, 0, 1);
            // A negative int becomes a large unsigned value and is clamped to MaxClockFreq.
            requestedFreqHz = (UInt32)data[0];

            // Enforce a min and max
            if (requestedFreqHz < (Int32)IlbValues.MinClockFreq)
                requestedFreqHz = (UInt32)(IlbValues.MinClockFreq);
            else if (requestedFreqHz > (Int32)IlbValues.MaxClockFreq)
                requestedFreqHz = (UInt32)(IlbValues.MaxClockFreq);
            // Example: moving from 90 MHz to 120 MHz, a generator with nominal 3,750,000 gets
            // divisor ceil(120,000,000 / 7,500,000) = 16 in place of 12, keeping actual at
            // 3,750,000.
            if (requestedFreqHz != m_RefClock)
            {
                m_RefClock = requestedFreqHz;

                // Refresh the divisors to keep the frequencies the same.
                for (int index = 0; index < (Int32)IlbValues.BrgCount; ++index)
                {
                    // Free generators (nominal 0) are left alone.
                    if (m_Baud[index].nominal != 0)
                        sbusSetSCBR(index, m_Baud[index].nominal);
                }
            }
            return true;
        }
        /// <summary>
        /// Puts a delay clamped to 0-0x7F into the high byte of SPCR2, keeping the low byte that
        /// SPIEDTL sets.
        /// </summary>
        public Boolean Serial_SPIEDSCKL_Handler()
        {
            UInt32 newValue;
            Int32 delay = 0;
            int[] data = new int[1];
            Marshal.Copy(m_InBuffer, data, 0, 1);
            delay = data[0];

            // Enforce a min and max
            if (delay < (Int32)IlbValues.MinDsckl)
                delay = (Int32)IlbValues.MinDsckl;
            else if (delay > (Int32)IlbValues.MaxDsckl)
                delay = (Int32)IlbValues.MaxDsckl;
            Int32 registerValue = 0;
            // RecvIn returns the aligned word at 0x04, whose low half is SPCR2; the masks below
            // also drop the upper half.
            RecvIn((int)emDataType.DwParam, (int)IlbValues.Spcr2Ofst, ref registerValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            newValue = (UInt32)registerValue;
            newValue &= (UInt32)IlbValues.LoByte;
            // Example: SPCR2 at its init value 0x020F and a delay of 0x10 give 0x100F.
            newValue |= (UInt32)(delay << (Int32)IlbValues.ByteWidth);
            SendOut((int)emDataType.WParam, (int)IlbValues.Spcr2Ofst, (Int32)newValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            return true;
        }
        /// <summary>
        /// Counterpart of SPIEDSCKL for the low byte of SPCR2, with the value clamped to 0-0xFF.
        /// </summary>
        public Boolean Serial_SPIEDTL_Handler()
        {
            UInt32 newValue;
            Int32 delay = 0;
            int[] data = new int[1];
            Marshal.Copy(m_InBuffer, data, 0, 1);
            delay = data[0];
            if (delay < (Int32)IlbValues.MinDtl)
                delay = (Int32)IlbValues.MinDtl;
            else if (delay > (Int32)IlbValues.MaxDtl)
                delay = (Int32)IlbValues.MaxDtl;
            Int32 registerValue = 0;
            RecvIn((int)emDataType.DwParam, (int)IlbValues.Spcr2Ofst, ref registerValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            newValue = (UInt32)registerValue;
            newValue &= (UInt32)IlbValues.HiByte;
            // Example: 0x020F with a delay of 0x30 becomes 0x0230.
            newValue |= (UInt32)delay;
            SendOut((int)emDataType.WParam, (int)IlbValues.Spcr2Ofst, (Int32)newValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);

            return true;
        }
        /// <summary>
        /// Clears LoopQmask (0x80) in SPCR3 when the input value is 0 and sets it for any other
        /// value, leaving the other bits as read.
        /// </summary>
        public Boolean Serial_SPIELOOPQ_Handler()
        {
            UInt32 newValue;
            Int32 loopQSelectFlag = 0;
            int[] data = new int[1];
            Marshal.Copy(m_InBuffer, data, 0, 1);
            loopQSelectFlag = data[0];
            Int32 registerValue = 0;
            RecvIn((int)emDataType.DwParam, (int)IlbValues.Spcr3Ofst, ref registerValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            // SPCR3 sits at offset 0x06, so it is the upper half of the aligned word RecvIn
            // returns.
            newValue = (UInt32)registerValue >> (Int32)IlbValues.RambarDataWidth;
            if (0 == loopQSelectFlag)
            {
                UInt32 mask = (UInt32)IlbValues.LoopQmask;
                mask = ~mask;
                newValue &= mask;
            }
            else
            {
                UInt32 mask = (UInt32)IlbValues.LoopQmask;
                newValue |= mask;
            }
            SendOut((int)emDataType.WParam, (int)IlbValues.Spcr3Ofst, (Int32)newValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            return true;
        }
        /// <summary>
        /// Reads SPRR, the low half of the word at 0x14, and writes it as a 16-bit value to the
        /// start of the input buffer; m_nOutBufferSize is not changed, so pBytesReturned is 0.
        /// </summary>
        public Boolean Serial_SPIEREVISION_Handler()
        {
            Int32 registerValue = 0;
            RecvIn((int)emDataType.DwParam, (int)IlbValues.SprrOfst, ref registerValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            short[] revision = new short[1];
            revision[0] = (short)registerValue;
            Marshal.Copy(revision, 0, m_InBuffer, 1);
            return true;
        }
        /// <summary>
        /// Delegates to the write handler and returns true whatever that returns.
        /// </summary>
        public Boolean Serial_DBUGWRITE_Handler()
        {
            SpieDataHeader spieDataHeader = (SpieDataHeader)Marshal.PtrToStructure(m_InBuffer, typeof(SpieDataHeader));
            Serial_SPIEWRITE_Handler();
            return true;
        }
        /// <summary>
        /// Delegates to the read handler and returns true whatever that returns.
        /// </summary>
        public Boolean Serial_DBUGREAD_Handler()
        {
            SpieDataHeader spieDataHeader = (SpieDataHeader)Marshal.PtrToStructure(m_InBuffer, typeof(SpieDataHeader));
            Serial_SPIEREAD_Handler();
            return true;
        }

        /// <summary>
        /// Marks a client as waiting and enables the LSRQ interrupt. The wakeup itself comes from
        /// LsrqDpcFor_Irq through m_eventLsrqInterupt.
        /// </summary>
        public Boolean SPIELSRQWAIT_Handler()
        {
            lock (m_LsrqDpcLock)
            {
                Boolean lsrqClientWaiting = m_LsrqClientWaiting;
                // Set before enableLsrq, which only turns the interrupt on while a client is
                // waiting.
                m_LsrqClientWaiting = true;
                try
                {
                    enableLsrq(1);
                }
                catch (System.Exception ex)
                {
                    // Any failure reading or writing SPCR4 surfaces as a new exception, which
                    // LSrq_startIO catches and turns into false.
                    throw new System.Exception("SPIELSRQWAIT_Handler（）--出错了");


                }
            }
            return true;
        }
        /// <summary>
        /// With param nonzero, sets LSRQIEmask (0x0400) in SPCR4 if it is clear and a client is
        /// waiting; with param 0, clears it if set. In every other case SPCR4 is not written.
        /// </summary>
        private void enableLsrq(Int32 param)
        {
            Boolean leaveLsrqEnabled = false;
            UInt16 currentSpcr4Value;
            Int32 registerValue = 0;
            // A read at 0x10 returns SPCR4 in the low half, which the cast keeps.
            RecvIn((int)emDataType.WParam, (int)IlbValues.Spcr4Ofst, ref registerValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            currentSpcr4Value =(UInt16)registerValue;
            if ((0 != (currentSpcr4Value & (Int32)IlbValues.LSRQIEmask)))
            {
                leaveLsrqEnabled = true;
            }
            if ((0 != param) && !leaveLsrqEnabled && m_LsrqClientWaiting)
            {
                currentSpcr4Value |= (Int32)IlbValues.LSRQIEmask;
                SendOut((int)emDataType.WParam, (int)IlbValues.Spcr4Ofst, currentSpcr4Value, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            }
            else if ((0 == param) & leaveLsrqEnabled)
            {
                // 0xFBFF is every bit but LSRQIEmask.
                currentSpcr4Value &= 0xFBFF;
                SendOut((int)emDataType.WParam, (int)IlbValues.Spcr4Ofst, currentSpcr4Value, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            }
        }

        /// <summary>
        /// Header layout: packet count as Int32 at 0, packet size as Int32 at 4, DTL and DSCKL
        /// flags as bytes at 8 and 9 (nonzero is true), baud rate at 12; packets start at 16. The
        /// size is not checked here and the method returns true.
        /// </summary>
        public bool saveBufferHeader()
        {
            m_PacketCount = Marshal.ReadInt32(m_InBuffer, 0);
            m_PacketSize = Marshal.ReadInt32(m_InBuffer, 4);
            m_UseDtl = Marshal.ReadByte(m_InBuffer, 8) == 0 ? false : true;
            m_UseDsckl = Marshal.ReadByte(m_InBuffer, 9) == 0 ? false : true;
            m_BaudRate = (UInt32)Marshal.ReadInt32(m_InBuffer, 12);

            switch (m_PacketSize)
            {
                case 4:
                    break;
                case 8:
                    break;
                case 16:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Builds one batch from WordPack packets: each packet becomes one command word and one
        /// data word. It stops at 32 words or after the last packet, returning STATUS_SUCCESS once
        /// every packet is consumed, MORE_ENTRIES otherwise, and OTHER if reading a packet throws.
        /// Example: 40 packets fill 32 words and return MORE_ENTRIES; the next call, from offset 16
        /// + 32 * 4, takes 8 and returns SUCCESS.
        /// </summary>
        public NTSTATUS formatBusWriteWordPack(IntPtr buffer)  // [in] IN PVOID buffer
        {
            Int32 strWordSize = Marshal.SizeOf(typeof(WordPack));
            int writeBfrIndex = 0;
            // ramIndex stays 0, so comparing it with writeBfrIndex asks whether this is the
            // batch's first word.
            UInt16 ramIndex = 0;
            UInt16 ramCtrlIndex = 0;
            try
            {
                m_SkipFirstEntry = false;
                this.m_WriteWordsReady = 0;
                // A call with nothing left yields an empty batch with STATUS_SUCCESS.
                if (this.m_WritePacketCount >= this.m_PacketCount)
                    return NTSTATUS.STATUS_SUCCESS;
                do
                {
                    UInt16 newCommand;
                    UInt16 cs_mask;
                    WordPack pkt = (WordPack)Marshal.PtrToStructure(buffer, typeof(WordPack));
                    newCommand = pkt.cmdVal;
                    cs_mask = ctrlSetUp(newCommand);
                    // The caller's own width field (bits 8-11) is copied through, unlike the long
                    // formatters, which compute it.
                    cs_mask |= (UInt16)(newCommand & (Int32)IlbValues.SpieBitsMask);
                    // A select word stores its data as the current address; if it opens the batch
                    // and repeats the address the previous batch last selected, the batch is
                    // flagged for SkipFirstQp.
                    if ((Int32)emLength.BusSlctMask == (cs_mask & (UInt32)emLength.BusPcsMask))
                    {
                        m_CurrentAddress = pkt.dataVal;
                        if ((writeBfrIndex == ramIndex) && (m_LastAddressSent == m_CurrentAddress))
                            m_SkipFirstEntry = true;
                    }
                    m_XmitCmndRam.spiRam[ramCtrlIndex++] = cs_mask;
                    m_XmitRam.spiRam[writeBfrIndex++] = pkt.dataVal;
                    buffer += strWordSize;
                    m_WriteWordsReady++;
                    m_WritePacketCount++;
                }
                while ((this.m_WritePacketCount < this.m_PacketCount) && (this.m_WriteWordsReady < (Int32)emLength.BufWordLen));

                if (this.m_WritePacketCount == this.m_PacketCount)
                    return NTSTATUS.STATUS_SUCCESS;
                else
                    return NTSTATUS.STATUS_MORE_ENTRIES;

            }
            catch (Exception ex)
            {
                return NTSTATUS.STATUS_OTHER;
            }
        }
        /// <summary>
        /// Builds one batch from LongPack packets. The command's high byte gives the packet's bit
        /// width, split into ceil(width / 16) words; a packet that does not fit in the room left is
        /// kept for the next batch, so a batch can end below 32 words.
        /// </summary>
        public NTSTATUS formatBusWriteLongPack(IntPtr buffer)  // [in] IN PVOID buffer
        {
            Int32 structLongSize = Marshal.SizeOf(typeof(LongPack));
            int writeBfrIndex = 0;
            UInt16 ramIndex = 0;
            UInt16 ramCntrlIndex = 0;
            try
            {
                m_SkipFirstEntry = false;
                this.m_WriteWordsReady = 0;
                if (this.m_WritePacketCount >= this.m_PacketCount)
                    return NTSTATUS.STATUS_SUCCESS;
                do
                {
                    UInt16 newCommand;
                    UInt16 cs_mask;
                    Int32 bitCount;
                    Int32 wordCount;
                    UInt32 control;
                    LongPack pkt = (LongPack)Marshal.PtrToStructure(buffer, typeof(LongPack));
                    newCommand = pkt.cmdVal;
                    control = pkt.dataVal;
                    // Example: a high byte of 0x14 asks for 20 bits; 0 or anything above 0x20
                    // means 32.
                    bitCount = newCommand >> 8;

                    if ((bitCount <= 0) || (bitCount > 8 * Marshal.SizeOf(typeof(UInt32))))
                        bitCount = 8 * Marshal.SizeOf(typeof(UInt32));
                    //
                    // if transferring via jitter buffer, don't allow > 16 bit transfers
                    //
                    if (0 != (newCommand & 0x0040) && (bitCount > 16))
                        bitCount = 16;
                    //
                    // each transfer can write a maximum of 16 bits.
                    // calculate the number of 16 bit elements required in this transfer
                    //
                    wordCount = elementCount(bitCount);
                    //
                    // check to be sure there is enough room in the hardware ram for this element
                    //
                    if ((Int32)(emLength.BufWordLen) < (this.m_WriteWordsReady + wordCount))
                        break;

                    // Width stored at the packet's first word in the upper half of m_DataBitWidth,
                    // for the read formatters once the batch completes.
                    m_DataBitWidth[(Int32)(emLength.BufWordLen) + this.m_WriteWordsReady] = (Byte)bitCount;
                    do
                    {
                        cs_mask = ctrlSetUp(newCommand);
                        // Every word but a packet's last carries SpieContMask; only the final word
                        // of a packet is checked for a select.
                        if (wordCount > 1)
                        {
                            cs_mask |= (Int32)IlbValues.SpieContMask;
                        }
                        else if ((Int32)emLength.BusSlctMask == (cs_mask & (Int32)emLength.BusPcsMask))
                        {
                            this.m_CurrentAddress = (UInt16)control;
                            if ((writeBfrIndex == ramIndex) && (this.m_LastAddressSent == this.m_CurrentAddress))
                                this.m_SkipFirstEntry = true;
                        }
                        // With SpieDirMask set the value goes out least significant word first:
                        // each word takes the low 16 bits, and the last takes the leftover width
                        // in bits 8-11. Example: 20 bits of 0xABCDE give 0xBCDE with continue,
                        // then 0x000A with width 4 (0x0400).
                        if (0 != (cs_mask & (Int32)IlbValues.SpieDirMask))
                        {
                            m_XmitRam.spiRam[writeBfrIndex++] = (UInt16)control;
                            control >>= (Int32)IlbValues.RambarDataWidth;

                            if (bitCount < (Int32)IlbValues.RambarDataWidth)
                            {
                                cs_mask |= (UInt16)(bitCount << (Int32)IlbValues.ByteWidth);
                                bitCount = 0;
                            }
                            else
                                bitCount -= (Int32)IlbValues.RambarDataWidth;
                        }
                        else
                        {
                            // Otherwise most significant word first: the top word holds the width
                            // % 16 leftover bits with that width, the rest are full 16-bit words
                            // with width field 0. Example: 20 bits of 0xABCDE give 0x000A with
                            // width 4, then 0xBCDE.
                            Int32 residue = bitCount % (Int32)IlbValues.RambarDataWidth;
                            m_XmitRam.spiRam[writeBfrIndex++] = (UInt16)(control >> (wordCount - 1) * (Int32)IlbValues.RambarDataWidth);

                            if (0 != residue)
                            {
                                cs_mask |= (UInt16)(residue << (Int32)IlbValues.ByteWidth);
                                bitCount -= residue;
                            }
                            else
                                bitCount -= (Int32)IlbValues.RambarDataWidth;
                        }
                        m_XmitCmndRam.spiRam[ramCntrlIndex++] = cs_mask;
                        wordCount--;
                        m_WriteWordsReady++;
                    }
                    while (wordCount > 0);
                    this.m_WritePacketCount++;
                    buffer += structLongSize;
                }
                while ((this.m_WritePacketCount < this.m_PacketCount) && (this.m_WriteWordsReady < (Int32)emLength.BufWordLen));

                if (this.m_WritePacketCount == this.m_PacketCount)
                    return NTSTATUS.STATUS_SUCCESS;
                else
                    return NTSTATUS.STATUS_MORE_ENTRIES;
            }
            catch (Exception ex)
            {
                return NTSTATUS.STATUS_OTHER;
            }
        }
        /// <summary>
        /// Same packing as formatBusWriteLongPack for LongLongPack packets. Widths are clamped with
        /// the 32-bit limit here too, so at most two words go out per packet and only the low 32
        /// bits of dataVal reach the bus.
        /// </summary>
        public NTSTATUS formatBusWriteLongLongPack(IntPtr buffer)  // [in] IN PVOID buffer
        {
            Int32 structLongLongSize = Marshal.SizeOf(typeof(LongLongPack));
            int writeBfrIndex = 0;
            UInt16 ramIndex = 0;
            UInt16 ramCntrlIndex = 0;
            try
            {

                m_SkipFirstEntry = false;
                this.m_WriteWordsReady = 0;
                if (this.m_WritePacketCount >= this.m_PacketCount)
                    return NTSTATUS.STATUS_SUCCESS;
                do
                {
                    UInt16 newCommand;
                    UInt16 cs_mask;
                    Int32 bitCount;
                    Int32 wordCount;
                    UInt64 control;
                    LongLongPack pkt = (LongLongPack)Marshal.PtrToStructure(buffer, typeof(LongLongPack));
                    newCommand = pkt.cmdVal;
                    control = pkt.dataVal;
                    bitCount = newCommand >> 8;
                    if ((bitCount <= 0) || (bitCount > 8 * Marshal.SizeOf(typeof(UInt32))))
                        bitCount = 8 * Marshal.SizeOf(typeof(UInt32));

                    //
                    // if transferring via jitter buffer, don't allow > 16 bit transfers
                    //
                    if (0 != (newCommand & 0x0040) && (bitCount > 16))
                        bitCount = 16;

                    //
                    // each transfer can write a maximum of 16 bits.
                    // calculate the number of 16 bit elements required in this transfer
                    //
                    wordCount = elementCount(bitCount);

                    //
                    // check to be sure there is enough room in the hardware ram for this element
                    //
                    if ((Int32)(emLength.BufWordLen) < (this.m_WriteWordsReady + wordCount))
                        break;

                    m_DataBitWidth[(Int32)(emLength.BufWordLen) + this.m_WriteWordsReady] = (Byte)bitCount;
                    do
                    {
                        cs_mask = ctrlSetUp(newCommand);
                        if (wordCount > 1)
                        {
                            cs_mask |= (Int32)IlbValues.SpieContMask;
                        }
                        else if ((Int32)emLength.BusSlctMask == (cs_mask & (Int32)emLength.BusPcsMask))
                        {
                            this.m_CurrentAddress = (UInt16)control;
                            if ((writeBfrIndex == ramIndex) && (this.m_LastAddressSent == this.m_CurrentAddress))
                                this.m_SkipFirstEntry = true;
                        }
                        if (0 != (cs_mask & (Int32)IlbValues.SpieDirMask))
                        {
                            m_XmitRam.spiRam[writeBfrIndex++] =(UInt16) control;
                            control >>= (Int32)IlbValues.RambarDataWidth;

                            if (bitCount < (Int32)IlbValues.RambarDataWidth)
                            {
                                cs_mask |= (UInt16)(bitCount << (Int32)IlbValues.ByteWidth);
                                bitCount = 0;
                            }
                            else
                                bitCount -= (Int32)IlbValues.RambarDataWidth;
                        }
                        else
                        {
                            Int32 residue = bitCount % (Int32)IlbValues.RambarDataWidth;
                            m_XmitRam.spiRam[writeBfrIndex++] = (UInt16)(control >> (wordCount - 1) * (Int32)IlbValues.RambarDataWidth);
                            if (0 != residue)
                            {
                                cs_mask |= (UInt16)(residue << (Int32)IlbValues.ByteWidth);
                                bitCount -= residue;
                            }
                            else
                                bitCount -= (Int32)IlbValues.RambarDataWidth;
                        }
                        m_XmitCmndRam.spiRam[ramCntrlIndex++] = cs_mask;
                        wordCount--;
                        m_WriteWordsReady++;
                    }
                    while (wordCount > 0);
                    this.m_WritePacketCount++;
                    buffer += structLongLongSize;
                }
                while ((this.m_WritePacketCount < this.m_PacketCount) && (this.m_WriteWordsReady < (Int32)emLength.BufWordLen));


                if (this.m_WritePacketCount == this.m_PacketCount)
                    return NTSTATUS.STATUS_SUCCESS;
                else
                    return NTSTATUS.STATUS_MORE_ENTRIES;
            }
            catch (Exception ex)
            {
                return NTSTATUS.STATUS_OTHER;
            }
        }


        /// <summary>
        /// Translates a caller command word into a hardware command word. The low five bits pass
        /// through, a generator index goes into bits 13-14, the header flags set 0x40 and 0x20, and
        /// the caller's 0x20/0x40/0x80 flags become SpieDirMask, SpiePauseMask and SpieContMask.
        /// </summary>
        public UInt16 ctrlSetUp(UInt16 usrVal)
        {
            UInt16 busVal;
            // sbusGetSCBR may program a free generator, so formatting a batch can write SPCR0 or
            // SPCR1.
            Int32 sbr = sbusGetSCBR(this.m_BaudRate);
            busVal = (UInt16)(usrVal & (Int32)emLength.BusPcsMask);
            if ((0 != sbr) && ((Int32)emLength.BusSlctMask != busVal)
                && ((Int32)emLength.BusCtrlMask != busVal))
            {

                // Select and ctrl words and generator 0 get no index; generator 1 adds 0x2000, 2
                // adds 0x4000, 3 adds 0x6000.
                busVal |= (UInt16)(sbr << (Int32)IlbValues.SbrShift);
            }
            if (m_UseDtl)
                busVal |= (Int32)emLength.BusPauseMask;
            if (m_UseDsckl)
                busVal |= (Int32)emLength.BusDirMask;
            {
                // Any combination containing pause yields pause alone. Example: caller flags
                // 0x80|0x20 give SpieContMask|SpieDirMask (0x8080), while 0x40|0x20 gives only
                // SpiePauseMask (0x1000).
                switch (usrVal & ((Int32)emLength.BusPauseMask | (Int32)emLength.BusDirMask
                    | (Int32)emLength.BusContMask))
                {
                    case (Int32)emLength.BusContMask:
                        busVal |= (Int32)IlbValues.SpieContMask;
                        break;
                    case (Int32)emLength.BusPauseMask:
                        busVal |= (Int32)IlbValues.SpiePauseMask;
                        break;
                    case (Int32)emLength.BusDirMask:
                        busVal |= (Int32)IlbValues.SpieDirMask;
                        break;
                    case ((Int32)emLength.BusPauseMask | (Int32)emLength.BusDirMask):
                        busVal |= (Int32)IlbValues.SpiePauseMask;
                        break;
                    case ((Int32)emLength.BusPauseMask | (Int32)emLength.BusContMask):
                        busVal |= (Int32)IlbValues.SpiePauseMask;
                        break;
                    case ((Int32)emLength.BusDirMask | (Int32)emLength.BusContMask):
                        busVal |= (Int32)IlbValues.SpieContMask | (Int32)IlbValues.SpieDirMask;
                        break;
                    case ((Int32)emLength.BusContMask | (Int32)emLength.BusPauseMask | (Int32)emLength.BusDirMask):
                        busVal |= (Int32)IlbValues.SpiePauseMask;
                        break;
                }
            }
            return busVal;
        }

        /// <summary>
        /// Finds or assigns a generator for a rate: first an exact nominal match, then any
        /// generator whose actual rate equals what this speed would get, then the first free
        /// generator from 1 to 3, which it programs; with none free, generator 3 is reprogrammed.
        /// </summary>
        public Int32 sbusGetSCBR(UInt32 speed)
        {
            UInt32 baud;
            Int32 index;
            // Skipping the nominal search for 0 keeps it from matching free generators, whose
            // nominal is 0.
            if (0 != (Int32)speed)
            {
                for (index = 0; index < (Int32)IlbValues.BrgCount; index++)
                {
                    if (m_Baud[index].nominal == speed)
                        return index;
                }
            }
            // Example at 90 MHz: 4,000,000 gets divisor 12 and rate 3,750,000, so it shares a
            // generator already running at 3,750,000.
            index = baudToDivisor(speed);
            baud = divisorToBaud(index);
            for (index = 0; index < (Int32)IlbValues.BrgCount; index++)
            {
                if (m_Baud[index].actual == baud)
                    return index;
            }
            for (index = (Int32)IlbValues.BusBaudGen + 1; index < (Int32)IlbValues.BrgCount; index++)
            {
                if (0 == m_Baud[index].nominal)
                {
                    sbusSetSCBR(index, speed);
                    return index;
                }
            }
            sbusSetSCBR((Int32)IlbValues.BrgCount - 1, speed);
            return (Int32)IlbValues.BrgCount - 1;
        }
        /// <summary>
        /// Divisor = ceil(m_RefClock / (2 * speed)), clamped to 1-255 for the 8-bit field; speed 0
        /// gives 255. Before clamping, rounding up keeps the rate at or below the request: at 90
        /// MHz, 4,000,000 gives 11 remainder 2,000,000, so 12, while 3,750,000 gives exactly 12.
        /// </summary>
        public Int32 baudToDivisor(UInt32 speed)
        {
            if (0 != speed)
            {

                UInt32 newDivisor = m_RefClock / (2 * speed);
                UInt32 modulus = m_RefClock % (2 * speed);
                if (0 != modulus)
                    newDivisor++;

                //
                // range the divisor constrained to be within the allocated 8 bit SCBR field
                //
                if ((Int32)IlbValues.MinBrgDiv > newDivisor)
                    newDivisor = (Int32)IlbValues.MinBrgDiv;
                else if ((Int32)IlbValues.MaxBrgDiv < newDivisor)
                    newDivisor = (Int32)IlbValues.MaxBrgDiv;

                return (Int32)newDivisor;
            }
            else
                return (Int32)IlbValues.MaxBrgDiv;
        }
        /// <summary>
        /// Rate a divisor yields, m_RefClock / (2 * code) rounded down; code 12 at 90 MHz gives
        /// 3,750,000.
        /// </summary>
        public UInt32 divisorToBaud(Int32 code)
        {
            return (m_RefClock / (UInt32)(2 * code));
        }
        /// <summary>
        /// Generators 0 and 1 are the low and high bytes of SPCR0, generators 2 and 3 those of
        /// SPCR1. Each case reads the register, replaces its byte and writes the 16-bit register
        /// back, then records nominal and actual rates; an index outside 0-3 changes nothing.
        /// </summary>
        public void sbusSetSCBR(Int32 sbrNum, UInt32 speed)
        {
            UInt16 newValue;
            Int32 newDivisor;
            Int32 registerValue = 0;
            newDivisor = baudToDivisor(speed);
            switch (sbrNum)
            {
                case (Int32)IlbValues.BusBaudGen:
                    RecvIn((int)emDataType.DwParam, (int)IlbValues.Spcr0Ofst, ref registerValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                    // SPCR0 is the low half of the word at 0x00. Example: init value 0x0404 with
                    // divisor 12 becomes 0x040C.
                    newValue =(UInt16)registerValue;
                    newValue &= (UInt16)IlbValues.HiByte;
                    newValue |= (UInt16)newDivisor;
                    SendOut((int)emDataType.WParam, (int)IlbValues.Spcr0Ofst, newValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                    break;
                case (Int32)IlbValues.BusBaudGen + 1:
                    RecvIn((int)emDataType.DwParam, (int)IlbValues.Spcr0Ofst, ref registerValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                    newValue =(UInt16)registerValue;
                    newValue &= (UInt16)IlbValues.LoByte;
                    newValue |= (UInt16)(newDivisor << (Int32)IlbValues.ByteWidth);
                    SendOut((int)emDataType.WParam, (int)IlbValues.Spcr0Ofst, newValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                    break;
                case (Int32)IlbValues.BusBaudGen + 2:
                    RecvIn((int)emDataType.DwParam, (int)IlbValues.Spcr1Ofst, ref registerValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                    // SPCR1 at offset 0x02 is the upper half of the aligned word at 0x00, hence
                    // the shift.
                    newValue =(UInt16)((UInt32)registerValue >> (Int32)IlbValues.RambarDataWidth);
                    newValue &= (UInt16)IlbValues.HiByte;
                    newValue |= (UInt16)newDivisor;
                    SendOut((int)emDataType.WParam, (int)IlbValues.Spcr1Ofst, newValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                    break;
                case (Int32)IlbValues.BusBaudGen + 3:
                    RecvIn((int)emDataType.DwParam, (int)IlbValues.Spcr1Ofst, ref registerValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                    newValue =(UInt16)((UInt32)registerValue >> (Int32)IlbValues.RambarDataWidth);
                    newValue &= (UInt16)IlbValues.LoByte;
                    newValue |= (UInt16)(newDivisor << (Int32)IlbValues.ByteWidth);
                    SendOut((int)emDataType.WParam, (int)IlbValues.Spcr1Ofst, newValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                    break;
                default:
                    //
                    // this function is only called internally and is expected to
                    // never be called with an invalid baud number, therefore no
                    // default state is required here.
                    //
                    return;
            }
            m_Baud[sbrNum].nominal = speed;
            m_Baud[sbrNum].actual = divisorToBaud(newDivisor);
        }
        /// <summary>
        /// Number of 16-bit words for a bit width, rounded up: 16 gives 1, 17 and 32 give 2, 0
        /// gives 0.
        /// </summary>
        public Int32 elementCount(Int32 bitCount)
        {
            Int32 count = bitCount / (Int32)IlbValues.RambarDataWidth;
            if (bitCount % (Int32)IlbValues.RambarDataWidth != 0) count++;
            return count;
        }
        /// <summary>
        /// Copies the formatted batch from the local images to the hardware RAMs, 32 bits at a
        /// time, data to XrOfst and commands to CrOfst in the SPI RAM area, then sets the queue end
        /// in SPCR3 and starts the bus.
        /// </summary>
        public void writeDeviceData()
        {
            // Words are paired into 32-bit writes, rounding up: 5 words give 3 writes, 32 give 16,
            // 0 give none.
            uint qpCount = (uint)(m_WriteWordsReady + (Int32)IlbValues.SkipFirstQp) / 2;
            //
            // fill the hardware rams with the data to send to the bus
            //
            for (int dataIndex = 0; dataIndex < (int)qpCount; ++dataIndex)
            {
                // pciRam[i] carries words 2i and 2i+1 of the batch; with an odd count the upper
                // half of the last write lies past the batch's end.
                uint dataWord = m_XmitRam.pciRam[dataIndex];
                if (m_bListWrite)
                {
                    SendDataStruct sds = BuildSendData((int)emDataType.DwParam, (int)IlbValues.XrOfst + 4 * dataIndex, (Int32)dataWord, (int)emDataType.DwParam, SpiRamAddrArea);
                    lstSendData.Add(sds);
                }
                else
                {
                    SendOut((int)emDataType.DwParam, (int)IlbValues.XrOfst + 4 * dataIndex, (Int32)dataWord, (int)emDataType.DwParam, SpiRamAddrArea);
                }
            }
            //
            // fill the hardware rams with the transfer parameters that correspond to each data element
            //
            for (int cmndIndex = 0; cmndIndex < (int)qpCount; ++cmndIndex)
            {
                if (m_bListWrite)
                {
                    SendDataStruct sds = BuildSendData((int)emDataType.DwParam, (int)IlbValues.CrOfst + 4 * cmndIndex, (Int32)m_XmitCmndRam.pciRam[cmndIndex], (int)emDataType.DwParam, SpiRamAddrArea);
                    lstSendData.Add(sds);
                }
                else
                {
                    SendOut((int)emDataType.DwParam, (int)IlbValues.CrOfst + 4 * cmndIndex, (Int32)m_XmitCmndRam.pciRam[cmndIndex], (int)emDataType.DwParam, SpiRamAddrArea);
                }
            }
            // SPCR3 is set before busStart writes SPE, so the transfer starts with this batch's
            // queue end.
            setSpieCount();
            // Recorded at send time, so the next batch's formatting compares against the last
            // address selected in this one.
            m_LastAddressSent = m_CurrentAddress;

            //
            // start the spi transfer
            //
            busStart();
        }
        /// <summary>
        /// Rewrites SPCR3's EndQp field (bits 8-12) to the batch's last word index and its NewQp
        /// field (bits 0-4) to 0, or to 1 when m_SkipFirstEntry is set, since SkipFirstQp lies
        /// inside that field; other bits such as LoopQmask are kept. Example: 5 words give 0x0400,
        /// 32 give 0x1F00, and an empty batch also gives 0x1F00, as -1 &lt;&lt; 8 masked by 0x1F00
        /// is 0x1F00.
        /// </summary>
        public void setSpieCount()
        {
            uint longWord;
            Int32 registerValue = 0;
            RecvIn((int)emDataType.DwParam, (int)IlbValues.Spcr3Ofst, ref registerValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            // SPCR3 is the upper half of the word at 0x04.
            UInt16 shortWord =(UInt16)((UInt32)registerValue >> (Int32)IlbValues.RambarDataWidth);
            UInt16 mask = (Int32)IlbValues.EndQpMask | (Int32)IlbValues.NewQpMask;
            mask = (UInt16)~mask;
            shortWord &= mask;
            shortWord |= (UInt16)((m_WriteWordsReady - 1) << (int)IlbValues.ByteWidth & (Int32)IlbValues.EndQpMask);
            if (m_SkipFirstEntry)
                shortWord |= (Int32)IlbValues.SkipFirstQp;
            longWord = shortWord;
            longWord <<= (Int32)IlbValues.RambarDataWidth;
            longWord &= 0xffff0000;

            if (m_bListWrite)
            {
                SendDataStruct sds = BuildSendData((int)emDataType.WParam, (int)IlbValues.Spcr3Ofst, shortWord, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                lstSendData.Add(sds);
            }
            else
            {
                SendOut((int)emDataType.WParam, (int)IlbValues.Spcr3Ofst, shortWord, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            }
        }
        /// <summary>
        /// Writes SPCR5 = SimulationStatus | SpeMask, that is 1; offset 0x0A is the upper half of
        /// the word at 0x08, so SendOut shifts it up 16 bits with mask 0x0000FFFF.
        /// </summary>
        public void busStart()
        {
            uint longWord;
            m_SPCR5 = (UInt16)IlbValues.SimulationStatus;
            m_SPCR5 |= (UInt16)IlbValues.SpeMask;
            longWord = m_SPCR5;
            longWord <<= (Int32)IlbValues.RambarDataWidth;
            longWord &= 0xffff0000;
            /**
            *  Set spe - setting this bit triggers the devices to actually write the data set
            **/
            if (m_bListWrite)
            {
                SendDataStruct sds = BuildSendData((int)emDataType.WParam, (int)IlbValues.Spcr5Ofst, m_SPCR5, (int)emDataType.WParam, (int)emAddrAera.InternalAdddress);
                lstSendData.Add(sds);
            }
            else
            {
                SendOut((int)emDataType.WParam, (int)IlbValues.Spcr5Ofst, m_SPCR5, (int)emDataType.WParam, (int)emAddrAera.InternalAdddress);
            }
        }

        public void indexBitWidths()
        {
            //
            // shift the data bit width index values up to match the first 
            // parameter words written
            //
            Array.Copy(m_DataBitWidth, (Int32)emLength.BufWordLen, m_DataBitWidth, 0, (Int32)emLength.BufWordLen);
        }
        /// <summary>
        /// Unpacks one completed batch of 4-byte packets into Int16 values at buffer, one per word,
        /// until m_ReadWordsPending words are used or m_ReadDataCount reaches m_PacketCount.
        /// </summary>
        public NTSTATUS formatWordRead(IntPtr buffer)
        {
            Int16[] dataBuffer = new Int16[(Int32)emLength.BufWordLen * 2];
            UInt16 dataBufferIndex = 0;
            int index = 0;
            UInt16 ramCmndIndex = 0;
            UInt16 ramIndex = 0;
            try
            {
                do
                {
                    UInt16 recvData = m_RecvRam.spiRam[ramIndex++];
                    UInt16 cmndData = m_RecvCmndRam.spiRam[ramCmndIndex++];
                    // The received command's bits 8-11 hold the width of a partial word; the two
                    // shifts on the 16-bit value keep just that many low bits, zero-extended.
                    // Example: width 12 turns 0xFABC into 0x0ABC; width 0 keeps all 16 bits.
                    Int32 count = (cmndData & (UInt16)IlbValues.SpieBitsMask) >> (int)IlbValues.ByteWidth;
                    if (0 != count)
                    {
                        Int32 shift = (Int32)IlbValues.RambarDataWidth - count;
                        recvData <<= shift;
                        recvData >>= shift;
                    }
                    dataBuffer[dataBufferIndex++] = (Int16)recvData;
                    m_ReadDataCount++;
                    index++;
                } while (this.m_ReadWordsPending > index && (this.m_ReadDataCount < this.m_PacketCount));
                // Only this batch's values are copied; DpcFor_Irq offsets buffer by the bytes
                // already written.
                Marshal.Copy(dataBuffer, 0, buffer, dataBufferIndex);
                if (this.m_ReadDataCount == this.m_PacketCount)
                    return NTSTATUS.STATUS_SUCCESS;
                else
                    return NTSTATUS.STATUS_MORE_ENTRIES;
            }
            catch (Exception ex)
            {
                return NTSTATUS.STATUS_OTHER;
            }
        }
        /// <summary>
        /// Rebuilds 32-bit values for 8-byte packets, mirroring formatBusWriteLongPack: the width
        /// saved at each packet's first word tells how many received words to join, and the
        /// direction bit in each received command picks their order.
        /// </summary>
        public NTSTATUS formatBusReadLong(IntPtr buffer)
        {
            Int32[] dataBuffer = new Int32[(Int32)emLength.BufWordLen * 2];
            UInt16 dataBufferIndex = 0;
            Int32 dataBufferByteIndex = 0;
            Int32 bitIndex;
            Int32 bitStop;
            Int32 count;
            UInt16 ramCmndIndex = 0;
            UInt16 ramIndex = 0;
            UInt16 recvData;
            UInt16 cmndData;
            UInt32 compactedData = 0;

            try
            {
                do
                {
                    // Indexes the lower half of m_DataBitWidth, which indexBitWidths filled for
                    // the batch that just completed.
                    bitStop = elementCount(m_DataBitWidth[dataBufferByteIndex]);
                    bitIndex = 0;
                    compactedData = 0;
                    do
                    {
                        recvData = m_RecvRam.spiRam[ramIndex++];
                        cmndData = m_RecvCmndRam.spiRam[ramCmndIndex++];
                        count = (cmndData & (UInt16)IlbValues.SpieBitsMask) >> (int)IlbValues.ByteWidth;
                        if (0 != count)
                        {
                            Int32 shift = (Int32)IlbValues.RambarDataWidth - count;
                            recvData <<= shift;
                            recvData >>= shift;
                        }
                        // Least significant word first ORs each word into place: 0xBCDE then
                        // 0x000A give 0x000ABCDE. Otherwise earlier words are shifted up: 0x000A
                        // then 0xBCDE give the same value.
                        if (0 != (cmndData & (Int32)IlbValues.SpieDirMask))
                            compactedData |= ((UInt32)recvData << (bitIndex * (Int32)IlbValues.RambarDataWidth));
                        else
                        {
                            compactedData <<= (Int32)IlbValues.RambarDataWidth;
                            compactedData |= recvData;
                        }
                        dataBufferByteIndex++;
                        bitIndex++;
                    } while (bitIndex < bitStop);
                    // Each packet takes 4 bytes of output, which is why DpcFor_Irq counts
                    // m_ReadDataCount * 4 bytes.
                    dataBuffer[dataBufferIndex++] = (Int32)compactedData;
                    m_ReadDataCount++;
                } while ((m_ReadWordsPending > dataBufferByteIndex) && ((this.m_ReadDataCount < this.m_PacketCount)));

                Marshal.Copy(dataBuffer, 0, buffer, dataBufferIndex);
                if (this.m_ReadDataCount == this.m_PacketCount)
                    return NTSTATUS.STATUS_SUCCESS;
                else
                    return NTSTATUS.STATUS_MORE_ENTRIES;
            }
            catch (Exception ex)
            {
                return NTSTATUS.STATUS_OTHER;
            }
        }
        /// <summary>
        /// Same as formatBusReadLong, but it collects into UInt64 and writes Int64 values, 8 bytes
        /// per packet.
        /// </summary>
        public NTSTATUS formatBusReadLongLong(IntPtr buffer)
        {
            Int32 dataBufferByteIndex = 0;
            Int32 count;
            Int32 bitIndex;
            Int32 bitStop;
            Int64[] dataBuffer = new Int64[(Int32)emLength.BufWordLen * 2];
            UInt16 dataBufferIndex = 0;
            UInt16 ramCmndIndex = 0;
            UInt16 ramIndex = 0;
            UInt16 recvData;
            UInt16 cmndData;
            UInt64 compactedData = 0;
            try
            {
                do
                {
                    bitStop = elementCount(m_DataBitWidth[dataBufferByteIndex]);
                    bitIndex = 0;
                    compactedData = 0;
                    do
                    {
                        recvData = m_RecvRam.spiRam[ramIndex++];
                        cmndData = m_RecvCmndRam.spiRam[ramCmndIndex++];
                        count = (cmndData & (UInt16)IlbValues.SpieBitsMask) >> (int)IlbValues.ByteWidth;
                        if (0 != count)
                        {
                            Int32 shift = (Int32)IlbValues.RambarDataWidth - count;
                            recvData <<= shift;
                            recvData >>= shift;
                        }
                        if (0 != (cmndData & (Int32)IlbValues.SpieDirMask))
                            compactedData |= ((UInt64)recvData << (bitIndex * (Int32)IlbValues.RambarDataWidth));
                        else
                        {
                            compactedData <<= (Int32)IlbValues.RambarDataWidth;
                            compactedData |= recvData;
                        }
                        dataBufferByteIndex++;
                        bitIndex++;
                    } while (bitIndex < bitStop);
                    dataBuffer[dataBufferIndex++] = (Int64)compactedData;
                    m_ReadDataCount++;
                }
                while ((m_ReadWordsPending > dataBufferByteIndex) && (this.m_ReadDataCount < this.m_PacketCount));

                Marshal.Copy(dataBuffer, 0, buffer, dataBufferIndex);
                if (this.m_ReadDataCount == this.m_PacketCount)
                    return NTSTATUS.STATUS_SUCCESS;
                else
                    return NTSTATUS.STATUS_MORE_ENTRIES;
            }
            catch (Exception ex)
            {
                return NTSTATUS.STATUS_OTHER;
            }
        }

        /// <summary>
        /// Same address, lane and mask rules as SendOut, but returns the write as a SendDataStruct
        /// for setListLatches instead of sending it.
        /// </summary>
        public SendDataStruct BuildSendData(int dataType, int addr, int value, int function, int addrArea)
        {
            SendDataStruct sds = new SendDataStruct();
            Byte byteremain = (Byte)(addr % 4);
            UInt32 address = (UInt32)addr - byteremain;
            uint valueWrite = (uint)value;
            valueWrite <<= byteremain * 8;
            UInt32 bytemask = 0x00000000;
            if ((int)emDataType.BParam == dataType)
            {
                bytemask = 0xffffffff;
                switch (byteremain)
                {
                    case 0:
                        bytemask = (0x000000ff);
                        bytemask = ~bytemask;
                        break;
                    case 1:
                        bytemask = (0x0000ff00);
                        bytemask = ~bytemask;
                        break;
                    case 2:
                        bytemask = (0x00ff0000);
                        bytemask = ~bytemask;
                        break;
                    case 3:
                        bytemask = (0xff000000);
                        bytemask = ~bytemask;
                        break;
                }
            }
            else if ((int)emDataType.WParam == dataType)
            {
                bytemask = 0xffffffff;
                switch (byteremain)
                {
                    case 0:
                        bytemask = (0xFFFF0000);
                        break;
                    case 2:
                        bytemask = (0x0000ffff);
                        break;
                }
            }
            else if ((int)emDataType.DwParam == dataType)
            {
                bytemask = 0x00000000;
            }
            sds.addrReal = address;
            sds.value = valueWrite;
            sds.nFun = FunctionModule;
            sds.addrArea = addrArea;
            sds.byEnable = bytemask;
            return sds;

        }


        /// <summary>
        /// Writes a byte, 16-bit or 32-bit value through setLatches. The offset splits into an
        /// aligned address and a byte lane, the value is shifted into that lane, and the mask has
        /// ones over the bytes outside the value: 16 bits at 0x06 go to 0x04 shifted 16 with mask
        /// 0x0000FFFF, at 0x04 get mask 0xFFFF0000, at an odd lane keep 0xFFFFFFFF, and a 32-bit
        /// write gets mask 0.
        /// </summary>
        public void SendOut(int dataType, int addr, int value, int function, int addrArea)
        {
            Byte byteremain = (Byte)(addr % 4);
            UInt32 address = (UInt32)addr - byteremain;
            uint valueWrite = (uint)value;
            valueWrite <<= byteremain * 8;
            if ((int)emDataType.BParam == dataType)
            {
                UInt32 bytemask = 0xffffffff;
                switch (byteremain)
                {
                    case 0:
                        bytemask = (0x000000ff);
                        bytemask = ~bytemask;
                        break;
                    case 1:
                        bytemask = (0x0000ff00);
                        bytemask = ~bytemask;
                        break;
                    case 2:
                        bytemask = (0x00ff0000);
                        bytemask = ~bytemask;
                        break;
                    case 3:
                        bytemask = (0xff000000);
                        bytemask = ~bytemask;
                        break;
                }

                m_ptManager.setLatches(address, valueWrite, FunctionModule, addrArea, bytemask);
            }
            else if ((int)emDataType.WParam == dataType)
            {
                UInt32 bytemask = 0xffffffff;
                switch (byteremain)
                {
                    case 0:
                        bytemask = (0xFFFF0000);
                        break;
                    case 2:
                        bytemask = (0x0000ffff);
                        break;
                }
                m_ptManager.setLatches(address, valueWrite, FunctionModule, addrArea, bytemask);
            }
            else if ((int)emDataType.DwParam == dataType)
            {
                Byte mask = 0x00;
                m_ptManager.setLatches(address, valueWrite, FunctionModule, addrArea, mask);
            }
        }

        /// <summary>
        /// Reads the 32-bit word at the aligned address through getLatches for all three data
        /// types, so callers pick out the half they need, as the shifts after each call do.
        /// </summary>
        public void RecvIn(int dataType, int addr, ref Int32 value, int function, int addrArea)
        {

            Byte byteremain = (Byte)(addr % 4);
            UInt32 address = (UInt32)addr - byteremain;
            uint valueWrite = (uint)value;
            valueWrite <<= byteremain * 8;
            if ((int)emDataType.BParam == dataType)
            {
                m_ptManager.getLatches(address, ref value, FunctionModule, addrArea);
            }
            else if ((int)emDataType.WParam == dataType)
            {
                m_ptManager.getLatches(address, ref value, FunctionModule, addrArea);
            }
            else if ((int)emDataType.DwParam == dataType)
            {
                m_ptManager.getLatches(address, ref value, FunctionModule, addrArea);
            }
        }

        /// <summary>
        /// Puts the controller in a known state: reference clock 90 MHz, both address trackers
        /// 0xFFFF so only a first batch selecting 0xFFFF gets SkipFirstQp, SPCR0-SPCR5 at their
        /// init values, SSIC and SHIC 0, all generators free, generator 0 at 3,750,000 (divisor
        /// 12), then SPCR4 = 0x00F8 | SpifieMask | HaieMask = 0x03F8, leaving LSRQIE off until a
        /// client waits. It always returns STATUS_SUCCESS.
        /// </summary>
        public NTSTATUS OnStartDevice()
        {
            NTSTATUS enumStatus = NTSTATUS.STATUS_SUCCESS;

            /**
            * Initial sclk frequency - automatically adjusted lated for downloaded binaries
            **/
            m_RefClock = (uint)IlbValues.DefClockFreq;
            //
            // set the spi registers to a safe state.  don't assume bios
            // or operating system has set them reasonably
            //
            m_CurrentAddress = m_LastAddressSent = UInt16.MaxValue;
            SendOut((int)emDataType.WParam, (int)IlbValues.Spcr0Ofst, (Int32)IlbValues.Spcr0Init, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            SendOut((int)emDataType.WParam, (int)IlbValues.Spcr1Ofst, (Int32)IlbValues.Spcr1Init, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            SendOut((int)emDataType.WParam, (int)IlbValues.Spcr2Ofst, (Int32)IlbValues.Spcr2Init, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            SendOut((int)emDataType.WParam, (int)IlbValues.Spcr3Ofst, (Int32)IlbValues.Spcr3Init, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            SendOut((int)emDataType.WParam, (int)IlbValues.Spcr4Ofst, (Int32)IlbValues.Spcr4Init, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            SendOut((int)emDataType.WParam, (int)IlbValues.Spcr5Ofst, (Int32)IlbValues.Spcr5Init, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            SendOut((int)emDataType.WParam, (int)IlbValues.SsicOfst, 0, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            SendOut((int)emDataType.WParam, (int)IlbValues.ShicOfst, 0, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            //
            // set up the baud rate generators
            //
            {
                // msbr1 and msbr2 refer to the same element, so each block zeroes both fields of
                // one generator.
                ref BaudRate msbr1 = ref m_Baud[(uint)IlbValues.BusBaudGen];
                ref BaudRate msbr2 = ref m_Baud[(uint)IlbValues.BusBaudGen];

                msbr1.actual = msbr2.nominal = 0;
            }
            {
                ref BaudRate msbr1 = ref m_Baud[(uint)IlbValues.BusBaudGen + 1];
                ref BaudRate msbr2 = ref m_Baud[(uint)IlbValues.BusBaudGen + 1];
                msbr1.actual = msbr2.nominal = 0;
            }
            {
                ref BaudRate msbr1 = ref m_Baud[(uint)IlbValues.BusBaudGen + 2];
                ref BaudRate msbr2 = ref m_Baud[(uint)IlbValues.BusBaudGen + 2];
                msbr1.actual = msbr2.nominal = 0;
            }
            {
                ref BaudRate msbr1 = ref m_Baud[(uint)IlbValues.BusBaudGen + 3];
                ref BaudRate msbr2 = ref m_Baud[(uint)IlbValues.BusBaudGen + 3];
                msbr1.actual = msbr2.nominal = 0;
            }
            //
            // make sure to usk for a valid frequency setting
            //
            sbusSetSCBR((Int32)IlbValues.BusBaudGen, (UInt32)IlbValues.BaudVal);
            /** turn on spi and halt detection
            **/
            SendOut((int)emDataType.WParam, (int)IlbValues.Spcr4Ofst, (Int32)IlbValues.Spcr4Init | (Int32)IlbValues.SpifieMask | (Int32)IlbValues.HaieMask, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);

            return enumStatus;
        }
        //
        // spi related DPC routines
        //
        public void DpcFor_Irq()
        {
            // Runs after each completion, under m_DpcLock. The finished batch is read back before
            // the next, formatted earlier, is written and started, since both use the command RAM
            // at CrOfst; then the received words are unpacked at m_OutBuffer + m_nOutBufferSize.
            // Finally it formats the batch after that, or, with no words left, sets
            // m_eventInterupt. Example, 40 word packets: the handler starts 32 and formats 8; the
            // first completion reads 32 and starts 8; the second reads 8 and signals.
            lock (m_DpcLock)
            {
                NTSTATUS nextReadEnumStatus = NTSTATUS.STATUS_SUCCESS;
                NTSTATUS nextWriteEnumStatus = NTSTATUS.STATUS_SUCCESS;
                if (0 != m_ReadWordsPending)
                {
                    readDeviceData();
                }
                if (0 != m_WriteWordsReady)
                {
                    lstSendData.Clear();
                    writeDeviceData();
                    m_ptManager.setListLatches(lstSendData);
                }

                if (0 != m_ReadWordsPending)
                {
                    switch (m_PacketSize)
                    {
                        case 4:
                            // m_nOutBufferSize becomes the total bytes unpacked so far, 2, 4 or 8
                            // per packet, so the next batch appends after this one.
                            nextReadEnumStatus = formatWordRead(m_OutBuffer + m_nOutBufferSize);
                            m_nOutBufferSize = m_ReadDataCount * 2;
                            break;
                        case 8:
                            nextReadEnumStatus = formatBusReadLong(m_OutBuffer + m_nOutBufferSize);
                            // Runs after unpacking, moving the widths of the batch just started
                            // into the lower half.
                            indexBitWidths();
                            m_nOutBufferSize = m_ReadDataCount * 4;
                            break;
                        case 16:
                            nextReadEnumStatus = formatBusReadLongLong(m_OutBuffer + m_nOutBufferSize);
                            indexBitWidths();
                            m_nOutBufferSize = m_ReadDataCount * 8;
                            break;
                        default:
                            nextReadEnumStatus = NTSTATUS.STATUS_INVALID_PARAMETER;
                            break;
                    }
                }
                //
                // must complete an irp with error status, even if there was partial
                // reads or writes pending on the hardware, in which case
                // complete the read request with STATUS_SUCCESS
                //
                if ((NTSTATUS.STATUS_SUCCESS != m_LastIoStatus) && (NTSTATUS.STATUS_MORE_ENTRIES != m_LastIoStatus))
                {
                    // A formatting error from the last write batch ends the request: with no words
                    // ready, the event is set below.
                    nextWriteEnumStatus = m_LastIoStatus;
                    m_WriteWordsReady = 0;
                }
                else if ((NTSTATUS.STATUS_SUCCESS != nextReadEnumStatus) && (NTSTATUS.STATUS_MORE_ENTRIES != nextReadEnumStatus))
                {
                    // Otherwise a read unpacking error is carried forward, so no later batch is
                    // formatted and the request ends after the batch in flight.
                    nextWriteEnumStatus = nextReadEnumStatus;
                    m_ReadWordsPending = 0;
                }
                if (0 != m_ReadWordsPending)
                {
                    // The next completion reads back the batch just started.
                    m_ReadWordsPending = m_WriteWordsReady;
                }

                //
                // if more data to write, prepare another write request
                //
                if (0 != m_WriteWordsReady)
                {
                    // Another batch is formatted only when the previous formatting left packets
                    // and nothing failed; otherwise the batch just started is the last, and
                    // zeroing the count makes the next completion set the event.
                    if ((NTSTATUS.STATUS_MORE_ENTRIES == m_LastIoStatus) && ((NTSTATUS.STATUS_SUCCESS == nextWriteEnumStatus) || (NTSTATUS.STATUS_MORE_ENTRIES == (nextWriteEnumStatus))))
                    {
                        //Need to init the next transfer
                        switch (m_PacketSize)
                        {
                            case 4:
                                Int32 structWordPackSize = Marshal.SizeOf(typeof(WordPack));
                                nextWriteEnumStatus = formatBusWriteWordPack(m_InBuffer + 16 + m_WritePacketCount * structWordPackSize);
                                break;
                            case 8:
                                Int32 structLongPackSize = Marshal.SizeOf(typeof(LongPack));
                                nextWriteEnumStatus = formatBusWriteLongPack(m_InBuffer + 16 + m_WritePacketCount * structLongPackSize);
                                break;
                            case 16:
                                Int32 structLongLongPackSize = Marshal.SizeOf(typeof(LongLongPack));
                                nextWriteEnumStatus = formatBusWriteLongLongPack(m_InBuffer + 16 + m_WritePacketCount * structLongLongPackSize);
                                break;
                            default:
                                nextWriteEnumStatus = NTSTATUS.STATUS_INVALID_PARAMETER;
                                break;
                        }
                    }
                    else
                    {
                        m_WriteWordsReady = 0;
                    }
                    m_LastIoStatus = nextWriteEnumStatus;
                }
                else
                {
                    m_eventInterupt.Set();
                }
            }
        }

        /// <summary>
        /// Wakes LSrq_startIO's wait; the lock orders this against SPIELSRQWAIT_Handler marking a
        /// client as waiting.
        /// </summary>
        public void LsrqDpcFor_Irq()
        {
            lock (m_LsrqDpcLock)
            {
                m_eventLsrqInterupt.Set();
            }
        }


        /// <summary>
        /// Services the controller after an interrupt and returns whether an enabled source was
        /// found. It reads SPCR4 and SPSR as one 32-bit word, then handles a halt (HALTA), or else
        /// a finished transfer (SPIF) and a service request. The code treats a clear LSRQ bit as a
        /// pending request, and it leaves early when, of the status bits in 0xE0, only 0x40 is set.
        /// </summary>
        public Boolean AgilentWbuIlbIsr()
        {
            LclPci uCompactWord;
            Boolean isReady = false;
            uCompactWord = new LclPci();

            //
            // read the spcr4 and spsr registers together; leave early when
            // only the no-interrupt bit is set
            //
            Int32 registerValue = 0;
            RecvIn((int)emDataType.DwParam, (int)IlbValues.Spcr4Ofst, ref registerValue, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            uCompactWord.longWord =(UInt32) registerValue;
            // Example: SPSR 0x0040 leaves here; 0x0060 (SPIF with LSRQ high) goes on to
            // DpcFor_Irq.
            if ((Int32)IlbValues.NoIntMask == (uCompactWord.shortWords.spsr & (Int32)IlbValues.InterruptBits))
            {
                SendOut((int)emDataType.DwParam, (int)PciInst.PciInstOfst, (Int32)PciInst.IsrEarly_Exit, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                return false;
            }
            //
            // check for halt bit indicating the local bus asic is not responding, only
            // clear by a bus transaction
            //
            if (0x00 != ((Int32)IlbValues.HALTAbitMask & uCompactWord.shortWords.spsr))
            {
                // isReady only reports sources whose enable bit is set in SPCR4, but the clearing
                // writes happen either way.
                if (((Int32)IlbValues.HaieMask & uCompactWord.shortWords.spcr4) != 0)
                    isReady = true;
                // Clears SPE, restores SPCR4 to its init value, which has SPIFIE, HAIE and LSRQIE
                // off, and zeroes SHIC, plus SSIC if SPIF was also set. DpcFor_Irq is not called,
                // so a waiting write or read handler ends on its timeout.
                SendOut((int)emDataType.WParam, (int)IlbValues.Spcr5Ofst, 0, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                SendOut((int)emDataType.WParam, (int)IlbValues.Spcr4Ofst, (Int32)IlbValues.Spcr4Init, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                SendOut((int)emDataType.WParam, (int)IlbValues.ShicOfst, 0, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                if (0x00 != ((Int32)IlbValues.SPIFbitMask & uCompactWord.shortWords.spsr))
                {
                    SendOut((int)emDataType.WParam, (int)IlbValues.SsicOfst, 0, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                }
            }
            //
            // if local data ready (spif) asserted, process final queue entry
            //
            else
            {
                if (0x00 != ((Int32)IlbValues.SPIFbitMask & uCompactWord.shortWords.spsr))
                {
                    if (((Int32)IlbValues.SpifieMask & uCompactWord.shortWords.spcr4) != 0)
                        isReady = true;
                    // SSIC is zeroed before DpcFor_Irq, which may start the next batch.
                    SendOut((int)emDataType.WParam, (int)IlbValues.SsicOfst, 0, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                    //
                    // check read first, as read will most often call write
                    //
                    DpcFor_Irq();
                }
                //
                // check for lsrq information (spi halt state not in place), lsrq not set
                // if halted but halaa not set, so must check if halt is not in place
                //
                if (0x00 == ((Int32)IlbValues.LSRQbitMask & uCompactWord.shortWords.spsr))
                {
                    if (((Int32)IlbValues.LSRQIEmask & uCompactWord.shortWords.spcr4) != 0)
                    {
                        isReady = true;
                        //
                        // disable the lsrq interrupt to be re-enabled after application
                        // process the lsrq
                        //
                        uCompactWord.shortWords.spcr4 &= 0xFBFF;
                        // Writes back the SPCR4 value read at entry with LSRQIE removed; the next
                        // SPIELSRQWAIT turns it on again through enableLsrq.
                        SendOut((int)emDataType.WParam, (int)IlbValues.Spcr4Ofst, uCompactWord.shortWords.spcr4, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
                        LsrqDpcFor_Irq();
                    }
                }

            }
            Int32 registerValueAfter;
             registerValueAfter = 0;
            RecvIn((int)emDataType.DwParam, (int)IlbValues.Spcr4Ofst, ref registerValueAfter, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            uCompactWord.longWord =(UInt32)registerValueAfter;
            // Writes the Isr_Exit marker on every path except the early exit.
            SendOut((int)emDataType.DwParam, (int)PciInst.PciInstOfst, (Int32)PciInst.Isr_Exit, (int)emDataType.DwParam, (int)emAddrAera.InternalAdddress);
            return isReady;
        }

        /// <summary>
        /// Copies the pending words back from the receive RAM at RrOfst and the command RAM at
        /// CrOfst, so the unpackers see each word next to its command and width field.
        /// </summary>
        public void readDeviceData()
        {
            //
            // number of transfers to read is rounded up to 32 bit PCI cycles
            //
            uint qpCount = (uint)(m_ReadWordsPending + (Int32)IlbValues.SkipFirstQp) / 2;
            Int32 registerValue = 0;
            //
            // retrieve the resulting transfers
            //
            for (int dataIndex = 0; dataIndex < qpCount; ++dataIndex)
            {

                RecvIn((int)emDataType.DwParam, (int)IlbValues.RrOfst + 4 * dataIndex, ref registerValue, (int)emDataType.DwParam, SpiRamAddrArea);
                // Through the overlapping pciRam view this fills spiRam[2i] and spiRam[2i+1].
                m_RecvRam.pciRam[dataIndex] = (uint)registerValue;
            }

            for (int cmndIndex = 0; cmndIndex < qpCount; ++cmndIndex)
            {

                RecvIn((int)emDataType.DwParam, (int)IlbValues.CrOfst + 4 * cmndIndex, ref registerValue, (int)emDataType.DwParam, SpiRamAddrArea);
                m_RecvCmndRam.pciRam[cmndIndex] =(UInt32)registerValue;
            }
        }
    }
}
