/*
 * Reads EEPROM contents from a USB device by sending ASCII commands on the write pipe and
 * receiving raw bytes on the read pipe, at most 64 bytes per receive. WinUsbEepromByteAddress.read
 * sends requests of up to 64 bytes as one SYST:RD and larger ones through ReadBytesBatch.
 * ReadBytesBatch uses one SYST:RANGERD when batching is enabled, or one SYST:RD per chunk
 * otherwise. WinUsbEepromLargeReadAddress always sends one range read, can check a mode message
 * the device returns before the data, and then receives the whole range in one call.
 */
using System;
using System.Text;
using System.Threading;

using HwMgr.Addresses.Pci;
using HwMgr.Devices;
using PelraRel.Physics.Logging;

namespace HwMgr.Addresses.Eeprom
{
    [XmlType("WinUsbEepromByte")]
    public class WinUsbEepromByteAddress : WinUsbEepromBlockAddress
    {
        public WinUsbEepromByteAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {}

        [XmlProperty("batching")]
        public bool SupportsBatching { get; set; }

        #region ISource Member
        public override void read(int byteCount, byte[] buffer, int startOffset)
        {
            // Only the start address is clamped to m_EeMaxAddress; byteCount is not reduced.
            if (startOffset > m_EeMaxAddress)
            {
                startOffset = m_EeMaxAddress;
            }

            if (byteCount <= 64)
            {
                ReadBytes(buffer, byteCount, startOffset);
            }
            else
            {
                ReadBytesBatch(buffer, byteCount, startOffset);
            }

            return;
        }
        #endregion
        // operate on whole byte
        private int ReadBytes(ArraySegment<byte> buffer, int startOffset)
        {
            // Addresses are sent in uppercase hex, so offset 31 gives "SYST:RD 1F?". One receive
            // of up to 64 bytes follows, and its count is returned.
            StringBuilder sb = new StringBuilder("SYST:RD ");
            sb.AppendFormat("{0:X}?", startOffset);
            m_UsbDevice.Send(sb.ToString(), sb.Length, m_WritePipe, m_AbortHandle);

            int bytesRead;
            m_UsbDevice.Receive(buffer, 64, out bytesRead, m_ReadPipe, m_AbortHandle);
            return bytesRead;
        }

        private void ReadBytes(byte[] buffer, int byteCount, int startOffset)
        {
            // A buffer shorter than 64 bytes is read through a 64-byte temporary so the receive
            // cannot write past it. The copy is bounded by both the received count and the buffer
            // length.
            if (buffer.Length < 64)
            {
                var tmpbuffer = new byte[64];
                var bytesRead = ReadBytes(new ArraySegment<byte>(tmpbuffer, 0, 64), startOffset);
                Buffer.BlockCopy(tmpbuffer, 0, buffer, 0, Math.Min(bytesRead, buffer.Length));
            }
            else
            {
                ReadBytes(new ArraySegment<byte>(buffer), startOffset);
            }
        }

        protected virtual void ReadBytesBatch(byte[] buffer, int byteCount, int startOffset)
        {
            StringBuilder sb = new StringBuilder("SYST:RANGERD ");
            // The end address is inclusive: startOffset 0x100 and byteCount 0x80 give
            // "SYST:RANGERD 100,17F?".
            if (SupportsBatching)
            {
                sb.AppendFormat("{0:X},{1:X}?", startOffset, (startOffset + byteCount - 1));
                m_UsbDevice.Send(sb.ToString(), sb.Length, m_WritePipe, m_AbortHandle);
            }

            var xfrCount = 0;
            var bytesToRead = new ArraySegment<byte>(buffer, 0, byteCount);
            for (int len = byteCount; len > 0; len -= xfrCount)
            {
                // Each pass narrows the segment by the bytes just received. For 150 bytes arriving
                // as 64, 64 and 22, the segments start at 0, 64 and 128.
                bytesToRead = new ArraySegment<byte>(buffer, bytesToRead.Offset + xfrCount, bytesToRead.Count - xfrCount);
                if (!SupportsBatching)
                {
                    // Without batching the RANGERD prefix is discarded, and each chunk gets its
                    // own single read at the absolute address, segment offset plus startOffset.
                    sb.Clear();
                    sb.AppendFormat("SYST:RD {0:X}?", bytesToRead.Offset + startOffset);
                    m_UsbDevice.Send(sb.ToString(), sb.Length, m_WritePipe, m_AbortHandle);
                }
                m_UsbDevice.Receive(bytesToRead, 64, out xfrCount, m_ReadPipe, m_AbortHandle);
            }
            return;
        }
    }

    /// <summary>
    /// This class adds the option of a confirmation message to the front of the transmission,
    ///   which comes in handy for manufacturing and field upgradibility.
    /// </summary>
    [XmlType("WinUsbEepromLargeRead")]
    public class WinUsbEepromLargeReadAddress : WinUsbEepromByteAddress
    {
        public WinUsbEepromLargeReadAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            :base(devIn, abortHandle)
        {}
        [XmlProperty("ModeMessage")]
        public string ModeMessage { get; set; }
        /// <summary>
        /// Sends the range read even when SupportsBatching is false.
        /// </summary>
        protected override void ReadBytesBatch(byte[] buffer, int byteCount, int startOffset)
        {
            string strOut = string.Format("SYST:RANGERD {0:X},{1:X}?", startOffset, (startOffset + byteCount - 1));
            m_UsbDevice.Send(strOut, strOut.Length, m_WritePipe, m_AbortHandle);

            var bytesCount = 0;

            if (!string.IsNullOrWhiteSpace(this.ModeMessage))
            {
                // The expected length is that of the trimmed message. The received bytes are
                // decoded as UTF-8 and compared to ModeMessage, ignoring case.
                var expectedMsgLength = ModeMessage.Trim().Length;
                var modeCheck = new byte[expectedMsgLength];
                this.m_UsbDevice.Receive(modeCheck, expectedMsgLength, out bytesCount,
                                         m_ReadPipe, m_AbortHandle);
                if (bytesCount == expectedMsgLength)
                {
                    string modeStr = Encoding.UTF8.GetString(modeCheck);
                    if (string.Compare(modeStr, this.ModeMessage, true) != 0)
                    {
                        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical,
                                 string.Format(
                                    "WinUsbEepromLargeReadAddress.ReadBytesBatch(): Mode message " +
                                    "does not match: {0} -- Expected: {1}",
                                    modeStr,
                                    this.ModeMessage));
                        // On mismatch the buffer is left unfilled and the caller gets an exception.
                        throw new InvalidOperationException("Mode message does not match.");
                    }
                }
                else
                {
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical,
                             string.Format(
                                "WinUsbEepromLargeReadAddress.ReadBytesBatch(): Mode message length " +
                                "does not match: {0} -- Expected: {1}",
                                bytesCount,
                                expectedMsgLength));
                    // A short or long mode reply also throws, before any data is received.
                    throw new InvalidOperationException("Mode message length does not match.");
                }
            }
            // All byteCount bytes are received in a single call, after any mode message has been
            // consumed.
            m_UsbDevice.Receive(buffer, byteCount, out bytesCount,
                                m_ReadPipe, m_AbortHandle);
        }
    }
}
