using System;
using System.Linq;
using System.Text;

namespace HwMgr.Addresses.Usb {
    using Devices;

    /// <summary>
    /// This address type extends the behavior of the InstrumentUsbScpiIeeeBlockAddress address type.
    /// Instead of always reading the whole set of data from the remote device it will accept a 
    /// starting position and count instead.
    /// </summary>
    [XmlType("InstrumentUsbScpiIeeeBlockWithStartAndSize")]
    public class InstrumentUsbScpiIeeeBlockAddressWithStartAndSize : InstrumentUsbScpiIeeeBlockAddress {

        public InstrumentUsbScpiIeeeBlockAddressWithStartAndSize(HardwareDevice devIn, System.Threading.EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        /// <summary>
        /// Read from the remote device.
        /// </summary>
        /// <param name="count">Count of values to read from the remote device.</param>
        /// <param name="value">Destination for the values to read.</param>
        /// <param name="startPos">Starting position output value into this address.value; watch out for buffer overrun.</param>
        /// <param name="maskedWrite">true to force a masked write for this access.</param>
        public override void read(int count, byte[] value, int startPos, bool maskedWrite = false) {

            // Bytes are copied one per element, so only an element size of 1 is accepted for this
            // overload.
            if (1 != ElementSize) {
                throw new HardwareManagerException(GetType()?.ToString() + ": Invalid size for read");
            }
            if (count > NumElements) {
                throw new Exception(GetType()?.ToString() + ": invalid data range for write");
            }

            StringBuilder cmdString = new StringBuilder(Command);
            cmdString.Append("?");
            cmdString.Append(" ");
            // The query uses a 1-based start position, so a startPos of 0 is sent as 1; a request
            // of 10 values from startPos 4 is sent as "? 5,10".
            cmdString.Append((startPos+1).ToString());
            cmdString.Append(@",");
            cmdString.Append(count.ToString());

            byte[]  buffer;

            m_UsbDevice.DoQueryIEEEBlock_Bytes(cmdString.ToString(), out buffer);

            // Only count bytes are copied into the start of value, not at startPos; value must
            // hold at least count entries and the reply at least count bytes, or this throws.
            Array.ConstrainedCopy(buffer, 0, value, 0, count);
        }

        /// <summary>
        /// Read from the remote device.
        /// </summary>
        /// <param name="count">Count of values to read from the remote device.</param>
        /// <param name="value">Destination for the values to read.</param>
        /// <param name="startPos">Starting position output value into this address.value; watch out for buffer overrun.</param>
        /// <param name="maskedWrite">true to force a masked write for this access.</param>
        public override void read(int count, ushort[] value, int startPos, bool maskedWrite = false) {

            // Words are read one per element, so only an element size of 2 is accepted for this
            // overload.
            if(2 != ElementSize) {
                throw new HardwareManagerException(GetType()?.ToString() + ": Invalid size for read");
            }
            if(count > NumElements) {
                throw new Exception(GetType()?.ToString() + ": invalid data range for read");
            }

            StringBuilder cmdString = new StringBuilder(Command);
            cmdString.Append("?");
            cmdString.Append(" ");
            cmdString.Append((startPos+1).ToString());
            cmdString.Append(@",");
            cmdString.Append(count.ToString());

            Int16[] buffer;
            int countBytesRead = m_UsbDevice.DoQueryIEEEBlock_Words(cmdString.ToString(), out buffer);

            // The reply comes back as signed 16-bit words and is reinterpreted bit for bit, so -1
            // becomes 65535.
            UInt16[] uInt16s = Array.ConvertAll(buffer, t => (UInt16)t);

            // As with the byte overload, copying starts at index 0 of value regardless of
            // startPos.
            Array.ConstrainedCopy(uInt16s, 0, value, 0, count);
        }
    }
}
