using System;
using System.Linq;
using System.Text;

namespace HwMgr.Addresses.Usb {
    using Devices;

    /// <summary>
    /// This address type refers to a string.
    /// </summary>
    [XmlType("InstrumentUsbScpiString")]
    public class InstrumentUsbScpiStringAddress : InstrumentUsbScpiAddress, IJumboAddress {

        public InstrumentUsbScpiStringAddress(HardwareDevice devIn, System.Threading.EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        /// <summary>
        /// Property to indicate that this address is read only by default in XML setup.
        /// </summary>
        public override AccessType DefaultAccess {
            get { return AccessType.ReadOnly; }
        }

        /// <summary>
        /// Get the byte size for an instance of this address type.
        /// </summary>
        public int ByteSize { get { return ElementSize * NumElements; } }

        /// <summary>
        /// Get the element size of the jumbo address.
        /// </summary>
        public int ElementSize { get { return 1; } }

        /// <summary>
        /// Get or Set the number of elements in this instance of this address type.
        /// </summary>
        [XmlProperty("length")]
        public int NumElements { get; set; }

        /// <summary>
        /// Get the size (in elements) of the jumbo address.
        /// </summary>
        public override uint Size { get { return 0; } }

        public void read(int count, UInt64[] value, int startPos, bool maskedWrite = false) {
            throw new NotImplementedException();
        }

        public void read(int count, UInt32[] value, int startPos, bool maskedWrite = false) {
            throw new NotImplementedException();
        }

        public void read(int count, UInt16[] value, int startPos, bool maskedWrite = false) {
            throw new NotImplementedException();
        }

        public void read(int count, Byte[] value, int startPos, bool maskedWrite = false) {
            // The query is the command followed directly by "?", with no index or parameter.
            StringBuilder queryString = new StringBuilder(Command);
            queryString.Append("?");
            StringBuilder resultString = m_UsbDevice.DoQueryString(queryString.ToString());

            int SourceCount = resultString.Length;
            // The result is truncated to NumElements characters, so a longer reply is cut short.
            int LimitCount = Math.Min(NumElements, SourceCount);

            for(int ix = 0; ix < LimitCount; ++ix) {
                // An embedded NUL character ends the string early.
                if(0 == resultString[ix]) {
                    LimitCount = ix;
                    break;
                }
            }

            // The text is encoded as ASCII starting at startPos in value; value must hold startPos
            // + LimitCount bytes or this throws.
            Encoding.ASCII.GetBytes(resultString.ToString().ToCharArray(), 0, LimitCount, value, startPos );

            // Clearing starts at startPos + LimitCount, so only the bytes after the copied text
            // are zeroed.
            if(startPos + LimitCount < value.Length) {
                Array.Clear(value, startPos + LimitCount, value.Length - (startPos + LimitCount));
            }
        }

        public void read<DataType>(int count, DataType[] value, int startPos, bool maskedWrite = false) where DataType : struct {

            // The scratch buffer matches value in length so the same indices stay valid in both
            // arrays.
            Byte[] localBuf = new Byte[value.Length];
            read(count, localBuf, startPos, maskedWrite);

            // Each byte converts to one element of DataType; the conversion itself decides how
            // out-of-range values are handled.
            for(int i = startPos; i < count + startPos; ++i) {
                value[i] = SafeIntegerTypeConverter.ConvertTo<DataType>(localBuf[i]);
            }
        }

        public void write(int count, UInt64[] value, int startPos) {
            throw new NotImplementedException();
        }

        public void write(int count, UInt32[] value, int startPos) {
            throw new NotImplementedException();
        }

        public void write(int count, UInt16[] value, int startPos) {
            throw new NotImplementedException();
        }

        public void write(int count, Byte[] value, int startPos) {
            StringBuilder cmdString = new StringBuilder(Command);

            // The space separates the command from its text argument; exactly count bytes from
            // startPos are sent as ASCII.
            cmdString.Append(' ' + Encoding.ASCII.GetString(value, startPos, count));

            m_UsbDevice.DoCommand(cmdString.ToString());
        }

        public void write<DataType>(int count, DataType[] value, int startPos) where DataType : struct {
            // Only the startPos to startPos + count range is filled, and only that range is sent
            // by the byte overload.
            Byte[] localBuf = new Byte[value.Length];

            for(int i = startPos; i < count + startPos; ++i) {
                localBuf[i] = SafeIntegerTypeConverter.ConvertTo<Byte>(value[i]);
            }

            write(count, localBuf, startPos);
        }
    }
}
