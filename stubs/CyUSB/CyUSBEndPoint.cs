// Stand-in for the CyUSB driver library and the analyzer's USB device behind it:
// a bulk endpoint of the device. OUT 0x01 takes register frames, IN 0x81 returns the
// 4-byte register replies, IN 0x83 delivers acquisition data. The stand-in has no signal
// input, so an acquisition read delivers the requested bytes as zero samples.
using System;

namespace CyUSB
{
    public class CyUSBEndPoint
    {
        /// <summary>Error code of a transfer that found no data before the timeout (ERROR_SEM_TIMEOUT).</summary>
        private const uint ErrorTimeout = 121;

        internal readonly CyUSBDevice m_device;
        private readonly byte m_address;

        internal CyUSBEndPoint(CyUSBDevice device, byte address)
        {
            m_device = device;
            m_address = address;
            TimeOut = 10000;
        }

        /// <summary>Error code of the last failed transfer, 0 after a good one.</summary>
        public uint LastError { get; protected set; }

        /// <summary>Transfer timeout in milliseconds; the stand-in answers at once.</summary>
        public uint TimeOut { get; set; }

        /// <summary>
        /// Sends len bytes of buffer (OUT) or receives up to len bytes into it (IN); len comes
        /// back as the number of bytes moved.
        /// </summary>
        public virtual bool XferData(ref byte[] buffer, ref int len)
        {
            LastError = 0;
            switch (m_address)
            {
                case CyUSBDevice.CommandOut:
                    m_device.ReceiveFrames(buffer, Math.Min(len, buffer.Length));
                    return true;
                case CyUSBDevice.ReplyIn:
                    uint value;
                    if (len < 4 || !m_device.TakeReply(out value))
                    {
                        len = 0;
                        LastError = ErrorTimeout;
                        return false;
                    }
                    buffer[0] = (byte)value;
                    buffer[1] = (byte)(value >> 8);
                    buffer[2] = (byte)(value >> 16);
                    buffer[3] = (byte)(value >> 24);
                    len = 4;
                    return true;
                default:
                    len = Math.Min(len, buffer.Length);
                    Array.Clear(buffer, 0, len);
                    return true;
            }
        }

        /// <summary>Cancels pending transfers; the stand-in's transfers never stay pending.</summary>
        public bool Abort()
        {
            return true;
        }

        /// <summary>Resets the endpoint; on the reply endpoint uncollected replies are dropped.</summary>
        public bool Reset()
        {
            if (m_address == CyUSBDevice.ReplyIn)
            {
                m_device.ClearReplies();
            }
            return true;
        }
    }
}
