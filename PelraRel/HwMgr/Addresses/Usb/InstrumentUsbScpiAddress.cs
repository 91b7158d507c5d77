/*
 * Drives instrument addresses with SCPI-style text commands over the USB device. Each address
 * holds a Command string: writes send the command, a space and the value, and reads send the
 * command with a trailing "?" and parse the numeric reply. The first class handles integers
 * through doWrite and doRead, a subclass sends real values through the float and double hooks, and
 * a block subclass moves arrays of 1- or 2-byte elements with IEEE 488 block transfers. The block
 * subclass computes its byte size in Init from ElementSize and NumElements, so those must be set
 * before Init runs.
 */
using System;
using System.Text;
using System.Threading;


using HwMgr.Devices;

namespace HwMgr.Addresses.Usb
{
    [HwMgr.Addresses.XmlType("InstrumentUsbScpi")]
    public class InstrumentUsbScpiAddress : InstrumentUsbAddress
    {
        public InstrumentUsbScpiAddress(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle)
        {
        }

        [HwMgr.Addresses.XmlProperty("command")]
        public virtual string Command { get; set; }

        /// <summary>
        /// Address's constructor reads this before any constructor of this class runs, so it
        /// returns a constant. With WriteOnly, Address.read returns the shadow instead of querying
        /// the instrument unless the XML access replaces it.
        /// </summary>
        public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }

        protected override void doWrite(ulong value)
        {
            StringBuilder cmdStr = new StringBuilder(this.Command);
            // For example, Command "VOLT" and value 5 produce "VOLT 5"; the value is always a
            // whole number here.
            cmdStr.AppendFormat(" {0}", value);
            m_UsbDevice.DoCommand(cmdStr.ToString());
        }

        protected override void doRead(out ulong rtrn)
        {
            StringBuilder cmd = new StringBuilder(this.Command);
            cmd.Append("?");
            double d = m_UsbDevice.DoQueryNumber(cmd.ToString());
            // The cast drops the fractional part, so a reply of 12.7 yields 12.
            rtrn = (ulong)d;
        }

        /// <summary>
        /// Builds a new builder on each call, so callers can append to it without changing Command.
        /// </summary>
        protected virtual StringBuilder PrepareCommandString(bool isQuery)
        {
            StringBuilder cmdStr = new StringBuilder(this.Command);
            
            // Prepare a query command string, so append the appropriate token to the string
            if (isQuery)
            {
                cmdStr.Append("?");
            }
            return cmdStr;
        }
   }


    [HwMgr.Addresses.XmlType("InstrumentUsbScpiFloatingPt")]
    public class InstrumentUsbScpiFloatingPtAddress : InstrumentUsbScpiAddress
    {
        public InstrumentUsbScpiFloatingPtAddress(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle)
        {
            // Makes UseFloatingPointValues report true for this address.
            this.m_UsesFloatingPointNumbers = true;
        }

        protected override void vread(out float rtrn)
        {
            double dbl;
            // Queries as double and narrows; a reply beyond float range becomes infinity.
            this.vread(out dbl);
            rtrn = (float)dbl;
        }

        protected override void vread(out double rtrn)
        {
            // Unlike doRead, the reply is returned without truncation, so 12.7 stays 12.7.
            StringBuilder cmdStr = PrepareCommandString(true);

            double measurement = m_UsbDevice.DoQueryNumber(cmdStr.ToString());
            rtrn = measurement;
        }

        protected override void vwrite(float value)
        {
            // Widening to double is exact, so float and double writes produce the same command.
            this.vwrite((double)value);
        }

        protected override void vwrite(double value)
        {
            StringBuilder cmdStr = PrepareCommandString(false);
            // The {0} format uses the invariant culture, so the decimal separator in the sent
            // text is always a period.
            cmdStr.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, " {0}", value);
            m_UsbDevice.DoCommand(cmdStr.ToString());
        }
    }

    /// <summary>
    /// Address class intended for instrument implementations that support IEEE488 compliant block
    /// data transfers.
    /// </summary>
    /// <remarks>
    /// This implementation is intended primarily for read-only access.  A full set of read/write
    /// will be implemented when driving requirements surface to support that.
    /// </remarks>
    [HwMgr.Addresses.XmlType("InstrumentUsbScpiIeeeBlock")]
    public class InstrumentUsbScpiIeeeBlockAddress : InstrumentUsbScpiAddress, HwMgr.Addresses.IJumboAddress, HwMgr.Addresses.IAddress
    {
        /// <summary>
        /// Address's m_Size is private, so this is a separate field; it holds the block size in
        /// bytes and is set only by Init.
        /// </summary>
        protected int m_Size;
        protected int m_ElementSize;
        protected int m_NumElements;

        public InstrumentUsbScpiIeeeBlockAddress(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle)
        {
        }

        #region xml defined properties

        [HwMgr.Addresses.XmlProperty("elementSize")]
        public int ElementSize
        {
            get { return m_ElementSize; }
            set 
            {
                // An out-of-range value is logged as critical but still stored; every block read
                // and write then throws, since each requires exactly 1 or 2 or a supported type of
                // that size.
                if ((value != 1) && (value != 2))
                {
                    PelraRel.Physics.Logging.PhysicsTrace.Trace(
                        System.Diagnostics.TraceEventType.Critical,
                        "Invalid element size set for address class: {0}.  1 <= size <=2 expected",
                        this.GetType());
                }
                m_ElementSize = value;
            }
        }

        /// <summary>
        /// Always returns 0 and ignores assignment, so an XML size has no effect; the block length
        /// is given by ByteSize.
        /// </summary>
        public override uint Size
        {
            get { return 0; }
            set { }
        }

        [HwMgr.Addresses.XmlProperty("numElements")]
        public int NumElements
        {
            get { return m_NumElements; }
            set
            {
                m_NumElements = value;
            }
        }
        #endregion

        /// <summary>
        /// Stays zero until Init runs.
        /// </summary>
        public int ByteSize { get { return m_Size; } }

        public override void Init()
        {
            base.Init();
            // For example, ElementSize 2 and NumElements 100 give 200 bytes. This is computed
            // after base.Init, which loads any InitialValue into the shadow.
            m_Size = m_ElementSize * m_NumElements;
        }

        #region IJumboAddress methods
        
        public virtual void read(int count, byte[] value, int startPos, bool maskedWrite = false)
        {
            if (1 != this.ElementSize)
            {
                throw new HardwareManagerException(this.GetType() + ": Invalid size for read");
            }
            // The range is checked against NumElements, not against the reply length; maskedWrite
            // is not used.
            if ((count + startPos) > this.NumElements)
            {
                throw new Exception(this.GetType() + ": invalid data range for write");
            }
            StringBuilder cmdStr = new StringBuilder(this.Command);
            cmdStr.Append("?");
            
            byte[] vals;
            // The whole block is queried on every call, whatever count and startPos are.
            this.m_UsbDevice.DoQueryIEEEBlock_Bytes(cmdStr.ToString(), out vals);
            // Copies count elements starting at startPos into the start of value: NumElements 10,
            // startPos 4 and count 3 copy vals[4..6] into value[0..2]. Throws if the reply is
            // shorter than startPos + count.
            Array.ConstrainedCopy(vals, startPos, value, 0, count);
        }


        public virtual void read(int count, UInt16[] value, int startPos, bool maskedWrite = false)
        {
            if (2 != this.ElementSize)
            {
                throw new HardwareManagerException(this.GetType() + ": Invalid size for read");
            }
            if ((count + startPos) > this.NumElements)
            {
                throw new Exception(this.GetType() + ": invalid data range for read");
            }
            StringBuilder cmdStr = new StringBuilder(this.Command);
            cmdStr.Append("?");
            
            short[] vals;
            int writeCount = this.m_UsbDevice.DoQueryIEEEBlock_Words(cmdStr.ToString(), out vals);

            // Reinterprets each signed word; in the default unchecked context, -1 becomes 65535.
            UInt16[] dst = Array.ConvertAll(vals, t => (UInt16)t);
            Array.ConstrainedCopy(dst, startPos, value, 0, count);
        }
        
        public void read(int count, UInt32[] value, int startPos, bool maskedWrite = false)
        {
            // Only byte and UInt16 blocks can be read.
            throw new NotSupportedException();
        }
        
        public void read(int count, UInt64[] value, int startPos, bool maskedWrite = false)
        {
            throw new NotSupportedException();
        }

        public void read<DataType>(int count, DataType[] value, int startPos, bool maskedWrite=false) where DataType : struct
        {
            // Types are first matched on marshalled size, so short passes the check for
            // ElementSize 2 but still reaches the final throw, because only Byte and UInt16 are
            // dispatched.
            if (System.Runtime.InteropServices.Marshal.SizeOf(typeof(DataType)) != this.ElementSize)
            {
                throw new HardwareManagerException(this.GetType() + ": Invalid size for read");
            }
            System.Type dataType = typeof(DataType);
            if (dataType == typeof(System.Byte))
            {
                byte[] rtrn = new byte[count];
                // Reads into a temporary array of count elements, then copies those count elements
                // into value from index 0.
                read(count, rtrn, startPos, maskedWrite);

                // NOTE: Assumption is that value typed is same as inferred above with dataType == typeof(System.Byte)
                System.Array.Copy(rtrn, value, count);
            }
            else if (dataType == typeof(System.UInt16))
            {
                
                UInt16[] rtrn = new UInt16[count];
                read(count, rtrn, startPos, maskedWrite);

                // NOTE: Assumption is that value typed is same as inferred above with dataType == typeof(System.UInt16)
                System.Array.Copy(rtrn, value, count);
            }
            else
            {
                throw new HardwareManagerException(this.GetType().ToString() + ": Unsupported DataType for read: " + dataType.ToString());
            }
        }

        // No override for this one, yet

        public void write(int count, byte[] value, int startPos)
        {
            if (1 != this.ElementSize)
            {
                throw new HardwareManagerException(this.GetType() + ": Invalid size for read");
            }
            if ((count + startPos) > this.NumElements)
            {
                throw new Exception(this.GetType() + ": invalid data range for write");
            }
            // Only writes that start at the first element are accepted.
            if (0 != startPos)
            {
                throw new Exception(this.GetType() + ": startPos not supported for writes of this address type");
            }
            // count only bounds the range check; the whole value array is sent with the command.
            this.m_UsbDevice.DoCommandIEEEBlock(this.Command, value);
        }

        public void write(int count, UInt16[] value, int startPos)
        {
            throw new NotSupportedException();
        }

        public void write(int count, UInt32[] value, int startPos)
        {
            throw new NotSupportedException();
        }

        public void write(int count, UInt64[] value, int startPos)
        {
            throw new NotSupportedException();
        }
        
        public void write<DataType>(int count, DataType[] value, int startPos) where DataType : struct
        {
            if (System.Runtime.InteropServices.Marshal.SizeOf(typeof(DataType)) != this.ElementSize)
            {
                throw new HardwareManagerException(this.GetType() + ": Invalid size for read");
            }
            System.Type dataType = typeof(DataType);
            if (dataType == typeof(System.Byte))
            {
                byte[] vals = new byte[count];
                // Copying exactly count elements means the typed write sends count bytes even when
                // value is longer.
                System.Array.Copy(value, vals, count);
                write(count, vals, startPos);
            }
            else
            {
                throw new HardwareManagerException(this.GetType().ToString() + ": Unsupported DataType for read: " + dataType.ToString());
            }
        }
        #endregion
    }
}
