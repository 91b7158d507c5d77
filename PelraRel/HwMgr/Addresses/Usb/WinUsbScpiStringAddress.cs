/*
 * Transfers ASCII text through a SCPI command as a read-only jumbo address whose length comes from
 * NumElements. The byte read overload sends the query, copies at most NumElements characters up to
 * the first null into the caller's array, and zeroes the rest. The byte write overload sends the
 * bytes as text after the command. The generic overloads convert through a temporary byte array,
 * and doRead and doWrite go through the byte overloads with one character.
 */
using System;
using System.Text;
using HwMgr.Devices;
using HwMgr.Addresses;
using System.Threading;
using Utils;

namespace HwMgr.Addresses.Usb
{
    [XmlType("WinUsbScpiString")]
    public class WinUsbScpiStringAddress : WinUsbScpiAddress, IJumboAddress
    {
        public WinUsbScpiStringAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
        }

        public override AccessType DefaultAccess
        {
            get
            {
                return AccessType.ReadOnly;
            }
        }

        [XmlProperty("length")]
        public int NumElements { get; set; }

        public int ByteSize
        {
            // Each element is one byte, so this equals NumElements.
            get { return ElementSize * NumElements; }
        }

        public int ElementSize
        {
            get { return 1; }
        }

        public override uint Size
        {
            get
            {
                // Reports 0 because the length is set by NumElements rather than by a fixed size.
                return 0;
            }
            set
            {
                // discard setting, size can not be imposed for this address type
            }
        }

        public void read(int count, ulong[] value, int startPos, bool maskedWrite = false)
        {
            throw new NotSupportedException();
        }

        public void read(int count, uint[] value, int startPos, bool maskedWrite = false)
        {
            throw new NotSupportedException();
        }

        public void read(int count, ushort[] value, int startPos, bool maskedWrite = false)
        {
            throw new NotSupportedException();
        }

        public void read(int count, byte[] value, int startPos, bool maskedWrite = false)
        {
            StringBuilder txBuf = GetTxBufferBase();
            txBuf.Append("?");
            string rxBuf;
            int bytesReceived;
            SendAndReceiveScpi(txBuf, out rxBuf, out bytesReceived);

            // Example: NumElements 8 and reply "ABC\0xyz" of 7 bytes give copyLen 7, which the
            // loop cuts to 3, so the array receives A, B, C followed by zeros.
            int copyLen = Math.Min(NumElements, bytesReceived);
            // stop at a terminating null character
            for (int i = 0; i < copyLen; ++i)
            {
                if (rxBuf[i] == 0)
                {
                    copyLen = i;
                    break;
                }
            }
            // Encoding.ASCII turns characters above 127 into '?'.
            Encoding.ASCII.GetBytes(rxBuf, 0, copyLen, value, startPos);
            if (startPos + copyLen < value.Length)
            {
                // Zeroes everything from the end of the copied text to the end of the array, not
                // just up to NumElements.
                Array.Clear(value, startPos + copyLen, value.Length - startPos - copyLen);
            }
        }

        public void read<DataType>(int count, DataType[] value, int startPos, bool maskedWrite = false)
            where DataType : struct
        {
            // The temporary array has the caller's length, so the same startPos applies to it;
            // only count elements from startPos are converted back.
            byte[] _value = new byte[value.Length];
            read(count, _value, startPos, maskedWrite);
            for (int i = startPos; i < count + startPos; i++ )
            {
                value[i] = SafeIntegerTypeConverter.ConvertTo<DataType>(_value[i]);
            }
        }

        public void write(int count, ulong[] value, int startPos)
        {
            throw new NotSupportedException();
        }

        public void write(int count, uint[] value, int startPos)
        {
            throw new NotSupportedException();
        }

        public void write(int count, ushort[] value, int startPos)
        {
            throw new NotSupportedException();
        }

        public void write(int count, byte[] value, int startPos)
        {
            StringBuilder txBuf = GetTxBufferBase();
            // Example: the bytes "ON" produce the message "SYST:<Command> ON".
            txBuf.Append(" " + Encoding.ASCII.GetString(value, startPos, count));
            string rxBuf;
            int bytesReceived;
            SendAndReceiveScpi(txBuf, out rxBuf, out bytesReceived);
        }

        public void write<DataType>(int count, DataType[] value, int startPos) where DataType : struct
        {
            byte[] _value = new byte[value.Length];
            for(int i = startPos; i < count + startPos; i++)
            {
                _value[i] = SafeIntegerTypeConverter.ConvertTo<byte>(value[i]);
            }
            write(count, _value, startPos);
        }

        protected override void doRead(out UInt64 rtrn)
        {
            // The buffer has at least one byte, so a length of 0 still leaves room, and the read
            // then yields 0.
            byte[] rxBytes = new byte[Math.Max(1, NumElements)];
            read(1, rxBytes, 0);
            rtrn = rxBytes[0];
        }

        protected override void doWrite(UInt64 value)
        {
            // Only the low byte is sent, as a single character.
            byte[] txBytes = { (byte)value };
            write(1, txBytes, 0);
        }
    }
}
