// Stand-in for the CyUSB driver library and the analyzer's USB device behind it:
// the device. It answers the project's 24-byte register frames from an in-memory register
// image and runs the flash controller over an in-memory flash image, so that written
// registers and flash words read back and every transfer completes. Its acquisition (trigger and capture
// of the digital IF, see RunAcquisition) completes a sweep at once when triggered, and a frequency count when
// its gate is armed. Its local serial bus to the boards' monitor parts runs a transfer at once when started
// (CyUSBDevice.LocalBus.cs).
//
// Frame layout (as the project builds it): bytes 0-3 byte mask (set bits keep the old
// register bits), byte 4 function (low nibble) and address area (high nibble), byte 7 0x80
// for a write and 0x00 for a read, bytes 8-11 address, bytes 12-15 data. A read frame
// queues the register value as a 4-byte reply on the IN endpoint 0x81.
using System;
using System.Collections.Generic;

namespace CyUSB
{
    public partial class CyUSBDevice
    {
        /// <summary>The one device attached to the stand-in bus.</summary>
        internal static readonly CyUSBDevice Attached = new CyUSBDevice("PelraRel", "CPA");

        internal const byte CommandOut = 0x01;
        internal const byte ReplyIn = 0x81;
        internal const byte AcquisitionIn = 0x83;

        // Registers the device acts on (function, area, address), as the project addresses them.
        private const int FuncVersion = 1;
        private const int FuncLatch = 8;
        private const int FuncFlashWriteBuffer = 9;
        private const int FuncFlashReadBuffer = 10;
        private const uint VersionAddr = 104;
        private const uint FlashStatusAddr = 4;
        private const uint FlashStyleAddr = 8;
        private const uint FlashStartAddr = 12;
        private const uint FlashLengthAddr = 16;

        // The acquisition of the digital IF and trigger functions (function 1, area 1), at the registers the program's
        // shipped latch maps give them (ObreTra/Basicsconfig/HardwareInfo/Latches: ToronadoTrigger.xml,
        // ToronadoDmaDriver.xml, Interrupts.xml). A CPU trigger while the sweep trigger is enabled runs the sweep at
        // once: the sweep-begin and sweep-end requests rise. Enabling the capture fills the capture buffer at once:
        // the capture-done request rises. Writing a request's clear register drops the request.
        private const uint SweepTrigEnableAddr = 0x10D008;
        private const uint SweepCpuTrigAddr = 0x10D00C;
        private const uint SweepBeginRequestAddr = 0x200040;
        private const uint SweepBeginClearAddr = 0x200044;
        private const uint SweepEndRequestAddr = 0x200058;
        private const uint SweepEndClearAddr = 0x20005C;
        private const uint CaptureEnableAddr = 0x10F028;
        private const uint CaptureDoneRequestAddr = 0x10F07C;
        private const uint CaptureDoneClearAddr = 0x10F064;

        // The digital IF's frequency counter (ToronadoDigitalIf.xml, ToronadoGate.xml, Interrupts.xml). Arming the gate
        // (its trigger mode written non-zero) while the counter is enabled runs the timed gate at once: the counter has
        // counted over the gate length (samples) as its count period, with no zero crossing in the stand-in's zero
        // samples (no signal input); the gate-end and count-done requests rise.
        private const uint FreqCountEnableAddr = 0x10B138;
        private const uint FreqCountPeriodAddr = 0x10B140;
        private const uint FreqCountDoneAddr = 0x10B148;
        private const uint GateTrigModeAddr = 0x10E03C;
        private const uint GateLengthAddr = 0x10E0AC;
        private const uint GateEndRequestAddr = 0x200064;
        private const uint GateEndClearAddr = 0x200068;
        private const uint CountDoneRequestAddr = 0x200024;
        private const uint CountDoneClearAddr = 0x10F05C;

        private const uint FlashWriteBit = 1;
        private const uint FlashReadBit = 2;
        private const uint ErasedWord = 0xFFFFFFFF;

        /// <summary>
        /// FPGA version register, one hex digit per version digit: 1.2.2.0, a 1.2.x.x board
        /// whose flash controller works in the new mode.
        /// </summary>
        private const uint FpgaVersion = 0x1220;

        private readonly object m_lock = new object();
        private readonly Dictionary<ulong, uint> m_registers = new Dictionary<ulong, uint>();
        private readonly Dictionary<uint, Dictionary<uint, uint>> m_flash = new Dictionary<uint, Dictionary<uint, uint>>();
        private readonly Queue<uint> m_replies = new Queue<uint>();
        private readonly Dictionary<byte, ushort> m_vendorLevels = new Dictionary<byte, ushort>();
        private readonly Dictionary<byte, CyUSBEndPoint> m_endPoints = new Dictionary<byte, CyUSBEndPoint>();
        private readonly CyControlEndPoint m_controlEndPoint;

        private CyUSBDevice(string manufacturer, string product)
        {
            Manufacturer = manufacturer;
            Product = product;
            m_registers[Key(FuncVersion, 1, VersionAddr)] = FpgaVersion;
            m_endPoints[CommandOut] = new CyUSBEndPoint(this, CommandOut);
            m_endPoints[ReplyIn] = new CyUSBEndPoint(this, ReplyIn);
            m_endPoints[AcquisitionIn] = new CyUSBEndPoint(this, AcquisitionIn);
            m_controlEndPoint = new CyControlEndPoint(this);
        }

        public string Manufacturer { get; private set; }

        public string Product { get; private set; }

        public CyControlEndPoint ControlEndPt
        {
            get { return m_controlEndPoint; }
        }

        /// <summary>The endpoint at the given address, null when the device has none there.</summary>
        public CyUSBEndPoint EndPointOf(byte address)
        {
            CyUSBEndPoint endPoint;
            return m_endPoints.TryGetValue(address, out endPoint) ? endPoint : null;
        }

        /// <summary>Port reset: replies not yet collected are lost; registers and flash keep their values.</summary>
        public bool Reset()
        {
            lock (m_lock)
            {
                m_replies.Clear();
            }
            return true;
        }

        /// <summary>Re-enumeration: as a reset, the device keeps its memory.</summary>
        public bool ReConnect()
        {
            return Reset();
        }

        internal void ClearReplies()
        {
            lock (m_lock)
            {
                m_replies.Clear();
            }
        }

        /// <summary>Runs every whole 24-byte frame of an OUT transfer.</summary>
        internal void ReceiveFrames(byte[] buffer, int length)
        {
            lock (m_lock)
            {
                for (int off = 0; off + 24 <= length; off += 24)
                {
                    uint keepMask = BitConverter.ToUInt32(buffer, off);
                    int func = buffer[off + 4] & 0x0F;
                    int area = buffer[off + 4] >> 4;
                    bool write = (buffer[off + 7] & 0x80) != 0;
                    uint addr = BitConverter.ToUInt32(buffer, off + 8);
                    uint data = BitConverter.ToUInt32(buffer, off + 12);
                    if (write)
                    {
                        uint value = (Get(func, area, addr) & keepMask) | (data & ~keepMask);
                        m_registers[Key(func, area, addr)] = value;
                        if (func == FuncLatch && area == 1 && addr == FlashStatusAddr)
                        {
                            RunFlashController(value);
                        }
                        if (func == FuncVersion && area == 1)
                        {
                            RunAcquisition(addr, value);
                        }
                        if (func == FuncLocalBus && area == 1)
                        {
                            RunLocalBus(addr, keepMask);
                        }
                    }
                    else
                    {
                        m_replies.Enqueue(Get(func, area, addr));
                    }
                }
            }
        }

        /// <summary>Takes the oldest queued reply; false when the host asks before any read frame.</summary>
        internal bool TakeReply(out uint value)
        {
            lock (m_lock)
            {
                if (m_replies.Count == 0)
                {
                    value = 0;
                    return false;
                }
                value = m_replies.Dequeue();
                return true;
            }
        }

        /// <summary>A vendor control request sets the level of one control line (request code).</summary>
        internal void VendorRequest(byte reqCode, ushort value)
        {
            lock (m_lock)
            {
                m_vendorLevels[reqCode] = value;
            }
        }

        /// <summary>
        /// Bit 0 of the status register programs the staged words (write buffer, function 9
        /// area 0) into flash, bit 1 copies flash into the read buffer (function 10 area 1),
        /// both from the start address for the length in bytes, in the flash chosen by the style
        /// register. An operation finishes at once and clears its bit.
        /// </summary>
        private void RunFlashController(uint status)
        {
            uint style = Get(FuncLatch, 1, FlashStyleAddr);
            uint start = Get(FuncLatch, 1, FlashStartAddr);
            uint words = Get(FuncLatch, 1, FlashLengthAddr) / 4;
            Dictionary<uint, uint> flash;
            if (!m_flash.TryGetValue(style, out flash))
            {
                flash = new Dictionary<uint, uint>();
                m_flash[style] = flash;
            }
            if ((status & FlashWriteBit) != 0)
            {
                for (uint i = 0; i < words; i++)
                {
                    flash[start + i * 4] = Get(FuncFlashWriteBuffer, 0, i * 4);
                }
                status &= ~FlashWriteBit;
            }
            if ((status & FlashReadBit) != 0)
            {
                for (uint i = 0; i < words; i++)
                {
                    uint word;
                    if (!flash.TryGetValue(start + i * 4, out word))
                    {
                        word = ErasedWord;
                    }
                    m_registers[Key(FuncFlashReadBuffer, 1, i * 4)] = word;
                }
                status &= ~FlashReadBit;
            }
            m_registers[Key(FuncLatch, 1, FlashStatusAddr)] = status;
        }

        /// <summary>
        /// The trigger and capture of the acquisition (function 1, area 1) after a register write.
        /// </summary>
        private void RunAcquisition(uint addr, uint value)
        {
            switch (addr)
            {
                case SweepCpuTrigAddr:
                    if (value != 0 && Get(FuncVersion, 1, SweepTrigEnableAddr) != 0)
                    {
                        m_registers[Key(FuncVersion, 1, SweepBeginRequestAddr)] = 1;
                        m_registers[Key(FuncVersion, 1, SweepEndRequestAddr)] = 1;
                    }
                    break;
                case CaptureEnableAddr:
                    if (value != 0)
                    {
                        m_registers[Key(FuncVersion, 1, CaptureDoneRequestAddr)] = 1;
                    }
                    break;
                case GateTrigModeAddr:
                    if (value != 0 && Get(FuncVersion, 1, FreqCountEnableAddr) != 0)
                    {
                        m_registers[Key(FuncVersion, 1, FreqCountPeriodAddr)] = Get(FuncVersion, 1, GateLengthAddr);
                        m_registers[Key(FuncVersion, 1, FreqCountDoneAddr)] = 1;
                        m_registers[Key(FuncVersion, 1, GateEndRequestAddr)] = 1;
                        m_registers[Key(FuncVersion, 1, CountDoneRequestAddr)] = 1;
                    }
                    break;
                case GateEndClearAddr:
                case CountDoneClearAddr:
                    if (value != 0)
                    {
                        m_registers[Key(FuncVersion, 1, addr == GateEndClearAddr ? GateEndRequestAddr : CountDoneRequestAddr)] = 0;
                    }
                    break;
                case SweepBeginClearAddr:
                case SweepEndClearAddr:
                case CaptureDoneClearAddr:
                    if (value != 0)
                    {
                        uint request = addr == SweepBeginClearAddr ? SweepBeginRequestAddr
                            : addr == SweepEndClearAddr ? SweepEndRequestAddr : CaptureDoneRequestAddr;
                        m_registers[Key(FuncVersion, 1, request)] = 0;
                    }
                    break;
            }
        }

        private uint Get(int func, int area, uint addr)
        {
            uint value;
            return m_registers.TryGetValue(Key(func, area, addr), out value) ? value : 0;
        }

        private static ulong Key(int func, int area, uint addr)
        {
            return ((ulong)(uint)func << 40) | ((ulong)(uint)area << 32) | addr;
        }
    }
}
