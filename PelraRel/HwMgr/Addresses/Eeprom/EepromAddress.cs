/*
 * Defines three things: the shared base for EEPROM address types, the 64-byte board header kept in
 * an EEPROM, and the command descriptor of an EEPROM part. EepromAddress offers block read and
 * write plus a bus type, and turns away single-value vread and vwrite with debug assertions.
 * EepromHeader reads the header through an EepromLatch once and caches it as a comma-separated
 * string. It converts between that string and the binary EeHeader layout. Writes go through the
 * string form, are read back from the latch, and refresh the cache.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;
using HwMgr.Latches;

namespace HwMgr.Addresses.Eeprom {
    public abstract class EepromAddress : SerialAddress, IEepromAddress {
        public enum BusType {  SerialBus, PciBus, Usb };
        public enum Status { StatusDefault, StatusUnprogrammed };

        protected BusType m_BusType;

        public abstract int MaxAddress { get; }                     // end of faclities
        public abstract void read(int byteCount, byte[] trgtPtr,int startOffset);
        public abstract void write(int byteCount, byte[] trgtPtr, int startOffset);
        public EepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) {
            m_BusType = BusType.SerialBus;
        }

        public override AccessType DefaultAccess { get { return AccessType.ReadWrite; } }
        public BusType AddressBusType { get { return m_BusType; }  set { m_BusType = value; } }
        /// <summary>
        /// Reports the device address of the serial device held by the base class.
        /// </summary>
        public virtual int SlotValue { get { return m_SerialDevice.DeviceAddress; } }

        /// <summary>
        /// Ignores data and returns the function code unchanged.
        /// </summary>
        public override int Ctrl(int function, ref object data) { return function; }
        public virtual Status GetStatus() { return Status.StatusDefault; }

        /// <summary>
        /// Single-value access is not offered: each vread returns 0 and each vwrite does nothing,
        /// both with a debug assertion, so data moves only through read and write.
        /// </summary>
        protected override void vread(out byte rtrn)   {
            rtrn = 0;
            System.Diagnostics.Debug.Assert(false, "EepromAddress: vread not supported");
        }
        protected override void vread(out uint rtrn)   {
            rtrn = 0;
            System.Diagnostics.Debug.Assert(false, "EepromAddress: vread not supported");
        }
        protected override void vread(out ulong rtrn)  {
            rtrn = 0;
            System.Diagnostics.Debug.Assert(false, "EepromAddress: vread not supported");
        }
        protected override void vread(out ushort rtrn) {
            rtrn = 0;
            System.Diagnostics.Debug.Assert(false, "EepromAddress: vread not supported");
        }
        protected override void vwrite(byte value, uint bitEnable=0) {
            System.Diagnostics.Debug.Assert(false, "EepromAddress: vwrite not supported");
        }
        protected override void vwrite(uint value, uint bitEnable=0)  {
            System.Diagnostics.Debug.Assert(false, "EepromAddress: vwrite not supported");
        }
        protected override void vwrite(ulong value, uint bitEnable=0) {
            System.Diagnostics.Debug.Assert(false, "EepromAddress: vwrite not supported");
        }
        protected override void vwrite(ushort value, uint bitEnable=0){
            System.Diagnostics.Debug.Assert(false, "EepromAddress: vwrite not supported");
        }
    }

    public class EepromHeader {
        public const int PART_NUMBER_LEN = 10;
        public const int SERIAL_NUMBER_LEN = 11;
        public const int NAME_LEN = 26;

        /// <summary>
        /// Layout of the Hardware_Id word: bits 5 to 15 hold the base hardware id and bits 0 to 4
        /// the board revision; the two masks are bitwise complements.
        /// </summary>
        public const int HARDWARE_ID_SHIFT = 5;
        public const int BD_REVISION_MASK = 0x001F;
        public const int HARDWARE_ID_MASK = 0xFFE0;

        private EepromLatch m_Latch;
        /// <summary>
        /// Set once a read attempt finishes, whether the header is valid or not. Later ReadHeader
        /// calls use the cache until WriteHeader clears this flag after a failure.
        /// </summary>
        private bool        m_HeaderRead;
        private bool        m_HeaderValid;
        /// <summary>
        /// Cached seven-field string from HeaderToString; meaningful only while m_HeaderValid is
        /// true.
        /// </summary>
        private string      m_EeHeaderData;

        public EepromHeader(EepromLatch latchIn){
            m_Latch = latchIn;
            m_HeaderRead = false;
        }

        /// <summary>
        /// Writes seven comma-separated fields: base id, board revision, part number, serial
        /// number, NpiRevision, board revision again, and description. The base id comes from
        /// Hardware_Id after conversion from network order; both revision fields come from the byte
        /// at offset 23. On an exception, hdrStr holds the text built so far and the result is
        /// false.
        /// </summary>
        public static bool HeaderToString(EeHeader hdr, out string hdrStr) {
            var sb = new System.Text.StringBuilder();
            var cnvrtGood = true;
            try {
                sb.Append(ExtractBaseHdwId((ushort)System.Net.IPAddress.NetworkToHostOrder((Int16)hdr.Hardware_Id)));
                sb.Append(",");
                sb.Append(hdr.BoardRevision);
                sb.Append(",");
                sb.Append(hdr.PartNumber);
                sb.Append(",");
                sb.Append(hdr.SerialNumber);
                sb.Append(",");
                sb.Append(hdr.NpiRevision);
                sb.Append(",");
                sb.Append(hdr.BoardRevision);
                sb.Append(",");
                sb.Append(hdr.Description);
            } catch {
                cnvrtGood = false;
            }
            hdrStr = sb.ToString();
            return cnvrtGood;
        }

        /// <summary>
        /// Parses through the EeHeader string constructor; any exception that escapes it gives
        /// false and a null header.
        /// </summary>
        public static bool StringToHeader(string hdrStr, out EeHeader hdr){
            var convrtSuccess = true;
            try {
                hdr = new EeHeader(hdrStr);

                // convert is string to binary data
            } catch {
                convrtSuccess = false;
                hdr = null;
            }
            return convrtSuccess;
        }

        /// <summary>
        /// Example: 0x0243 &gt;&gt; 5 gives base id 18, and ExtractBdRevision(0x0243) gives 3.
        /// </summary>
        public static short ExtractBaseHdwId( ushort idVal ) {
            return (short) ((idVal >> HARDWARE_ID_SHIFT) );
        }

        public static short ExtractBdRevision(ushort idVal) {
            return (short) (idVal & BD_REVISION_MASK);
        }

        /// <summary>
        /// Keeps trgt's low 5 revision bits and puts idVal above them; idVal bits beyond the 11
        /// that fit are lost in the ushort cast. For example, trgt 0x0003 with idVal 18 gives
        /// 0x0243.
        /// </summary>
        public static void EncodeBaseHdwId(ushort idVal, ref ushort trgt) {
            trgt = (ushort) (trgt & BD_REVISION_MASK);
            trgt = (ushort )(trgt | (idVal << HARDWARE_ID_SHIFT));
        }

        /// <summary>
        /// Keeps the upper 11 id bits and replaces the low 5; for example, trgt 0x0243 with idVal 7
        /// gives 0x0247.
        /// </summary>
        public static void EncodeBdRevision(ushort idVal, ref ushort trgt) {
            trgt = (ushort)(trgt & HARDWARE_ID_MASK);
            trgt = (ushort)(trgt | (idVal & BD_REVISION_MASK));
        }

        /// <summary>
        /// Goes from the cached string through a fresh EeHeader to the base id; gives -1 and false
        /// when there is no valid header.
        /// </summary>
        public bool HeaderBaseHdwId(out int hwId) {
            string hdrStr;
            if(ReadHeader(out hdrStr)) {
                EeHeader hdr;
                if (StringToHeader(hdrStr,out hdr)) {
                    hwId = EepromHeader.ExtractBaseHdwId((ushort) System.Net.IPAddress.NetworkToHostOrder((Int16)hdr.Hardware_Id));
                    return(true);
                }
            }
            hwId = -1;
            return(false);
        }

        /// <summary>
        /// Same route as HeaderBaseHdwId, but takes the low 5 bits of Hardware_Id rather than the
        /// BoardRevision byte.
        /// </summary>
        public bool HeaderBdRevision(out int bdRev){
            string hdrStr;
            if (ReadHeader(out hdrStr)) {
                EeHeader hdr;
                if(EepromHeader.StringToHeader(hdrStr, out hdr)){
                    bdRev =EepromHeader.ExtractBdRevision((ushort) System.Net.IPAddress.NetworkToHostOrder((Int16)hdr.Hardware_Id));
                    return(true);
                }
            }
            bdRev = -1;
            return(false);
        }

        /// <summary>
        /// Only the first call, or the first after WriteHeader clears m_HeaderRead, goes to the
        /// latch. A local header in the latch is used as is; otherwise 64 bytes are read, and a
        /// Hardware_Id of 0 marks the header invalid. A latch exception returns false before
        /// m_HeaderRead is set, so the next call tries again; an invalid header instead stays
        /// cached as invalid.
        /// </summary>
        public bool ReadHeader(out string headerInfo) {
            headerInfo = "";
            if(!m_HeaderRead) {
                m_HeaderValid = false;
                EeHeader hdr;
                if (!m_Latch.HasLocalHeaderInfo) {
                    try {
                        var rdBffr = new byte[EeHeader.HEADER_SIZE];
                        m_Latch.Get(EeHeader.HEADER_SIZE, rdBffr, 0);
                        hdr = new EeHeader(rdBffr);
                        if (hdr.Hardware_Id != 0) {
                            if (HeaderToString(hdr, out m_EeHeaderData) ) {
                                m_HeaderValid = true; // binary to Header string
                            }
                        }
                    } catch {
                        return false;       // error reading latch
                    }
                } else {
                    hdr = m_Latch.LocalHeaderInfo;
                    if (HeaderToString(hdr, out m_EeHeaderData)) {
                        m_HeaderValid = true; // binary to Header string
                    }
                }
                m_HeaderRead = true;
            }
            if (m_HeaderValid) {
                headerInfo =m_EeHeaderData;
            } else {
                headerInfo = "";
            }
            return(m_HeaderValid);
        }

        /// <summary>
        /// Reads the current header first so it can be put back if the new one fails to write; a
        /// string that does not parse returns false before the latch is touched.
        /// </summary>
        public bool WriteHeader(string str) {
            EeHeader hdr;
            string backupStr;
            var saveStatus = ReadHeader(out backupStr);  // save current data for backup
            if(!StringToHeader(str,out hdr))
                return false;                           // convert new data header
            try{
                m_Latch.Set(EeHeader.HEADER_SIZE, hdr.ByteBuffer, 0);
            } catch {
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "writeHeader() set failure");
                // Restores the previous header only if it was valid and still parses; clearing
                // m_HeaderRead makes the next ReadHeader read the device again.
                if(saveStatus && StringToHeader(backupStr,out hdr)) {
                    try{
                        m_Latch.Set(EeHeader.HEADER_SIZE, hdr.ByteBuffer, 0);
                    } catch {
                        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "writeHeader() backup set failure");
                    }
                }
                m_HeaderRead = false;
                return false;
            }
            try{
                // ByteBuffer is the header's own array, so this Get overwrites hdr with what the
                // latch now holds, and the cache below reflects the device rather than str.
                m_Latch.Get(EeHeader.HEADER_SIZE, hdr.ByteBuffer, 0);  // read header info back
            } catch {
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "writeHeader() Get failure");
                m_HeaderRead = false;
                return false;
            }
            // On success m_HeaderRead stays true, so ReadHeader then returns this read-back string
            // without touching the latch.
            m_HeaderValid = HeaderToString(hdr, out m_EeHeaderData);
            if (!m_HeaderValid) {
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "writeHeader() data error");
                m_HeaderRead = false;
            }
            return m_HeaderValid;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class EeHeader{
            /// <summary>
            /// Byte layout of the 64-byte header: Hardware_Id at 0-1 in big-endian order, part
            /// number 2-11, serial number 12-22, board revision 23, NpiRevision 24, description
            /// 25-63.
            /// </summary>
            private const int HARDWARE_ID_OFFSET = 0;
            private const int PART_NUMBER_OFFSET = 2;
            private const int SERIAL_NUMBER_OFFSET = 12;
            private const int BOARD_REVISION_OFFSET = 23;   // header data
            private const int NPI_REVISION_OFFSET = 24;     // header data
            private const int DESCRIPTION_OFFSET = 25;

            public const int HEADER_SIZE = 64;
            public const int PART_COUNT = 6;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = HEADER_SIZE)]
            private byte[] m_Buffer;
            public EeHeader() {
                m_Buffer = new byte[HEADER_SIZE];
            }

            /// <summary>
            /// Input longer than 64 bytes throws, and shorter input is zero-padded to 64. An array
            /// of exactly 64 bytes is cloned, so later changes to either array do not affect the
            /// other.
            /// </summary>
            public EeHeader(byte[] bufferIn) {
                if (bufferIn.Length>HEADER_SIZE) {
                    throw new ArgumentOutOfRangeException("EeHeader buffer must be less than or equal to size of header");
                }
                if(bufferIn.Length < HEADER_SIZE) {
                    m_Buffer = new byte[EepromHeader.EeHeader.HEADER_SIZE];
                    Buffer.BlockCopy(bufferIn,0,m_Buffer,0,bufferIn.Length);
                } else {
                    m_Buffer = (byte[])bufferIn.Clone();
                }
            }

            /// <summary>
            /// Needs at least six comma-separated fields: base id, board revision, part number,
            /// serial number and NpiRevision, then the description at index 5, or at index 6 in the
            /// seven-field form. Too few fields are reported through HardwareManager.ReportError,
            /// and the constructor returns with the fields parsed so far. A number that fails to
            /// parse throws on to StringToHeader.
            /// </summary>
            public EeHeader(string headerString){
                m_Buffer = new byte[EepromHeader.EeHeader.HEADER_SIZE];
                string[] partList = headerString.Split(',');

                try{
                    // Example: fields 18 and 3 give 18<<5 | 3 = 0x0243, stored as bytes 0x02,
                    // 0x43. Only the low 5 bits of the revision enter this word, while
                    // BoardRevision keeps the whole parsed byte.
                    var tmpBdRevNum = (ushort)((int.Parse(partList[0]) << EepromHeader.HARDWARE_ID_SHIFT)); // add hardware base type  
                    tmpBdRevNum |= (ushort)(int.Parse(partList[1]) & EepromHeader.BD_REVISION_MASK);  // add board revision
                    Hardware_Id = (ushort)System.Net.IPAddress.HostToNetworkOrder((Int16)tmpBdRevNum);
                    BoardRevision = byte.Parse(partList[1]);
                    PartNumber = partList[2];
                    SerialNumber = partList[3];
                    NpiRevision = byte.Parse(partList[4]);
                    // The seven-field form from HeaderToString repeats the board revision before
                    // the description.
                    Description = partList[partList.Length > 6 ? 6 : 5];
                } catch (IndexOutOfRangeException) {                // wrong byte count
                    HardwareManager.ReportError("EeHeader from string: Format Error");
                }
            }
          
            public byte[] ByteBuffer { get { return m_Buffer; } }

            public UInt16 Hardware_Id {
                // Read in buffer byte order, which is network order, so callers apply
                // NetworkToHostOrder before extracting fields.
                get {
                    return System.BitConverter.ToUInt16(m_Buffer, HARDWARE_ID_OFFSET);
                }
                set {
                    var  rawData = System.BitConverter.GetBytes(value);
                    System.Array.Copy(rawData, 0, m_Buffer, HARDWARE_ID_OFFSET, rawData.Length);
                }
            }

            public byte BoardRevision {
                get {
                    return m_Buffer[BOARD_REVISION_OFFSET];
                }
                set {
                    m_Buffer[BOARD_REVISION_OFFSET] = value;
                }
            }

            public string PartNumber {
                get {
                    return System.Text.Encoding.ASCII.GetString(m_Buffer, PART_NUMBER_OFFSET, PART_NUMBER_LEN).TrimEnd('\0');
                }
                // Writes at most 10 ASCII characters; the bytes after a shorter value keep their
                // previous content, which is zero in a new header.
                set {
                    var charCount = PART_NUMBER_LEN;
                    if (charCount > value.Length)
                        charCount = value.Length;
                    System.Text.Encoding.ASCII.GetBytes(value, 0, charCount, m_Buffer, PART_NUMBER_OFFSET);
                }
            }

            public string SerialNumber {
                get {
                    return System.Text.Encoding.ASCII.GetString(m_Buffer, SERIAL_NUMBER_OFFSET, SERIAL_NUMBER_LEN).TrimEnd('\0');
                }
                // Writes at most 11 ASCII characters; as with PartNumber, the bytes after a
                // shorter value are left as they were.
                set {
                    var charCount = SERIAL_NUMBER_LEN;
                    if (charCount > value.Length)
                        charCount = value.Length;
                    System.Text.Encoding.ASCII.GetBytes(value, 0, charCount, m_Buffer, SERIAL_NUMBER_OFFSET);
                }
            }

            public byte NpiRevision { 
                get {
                    return m_Buffer[NPI_REVISION_OFFSET];
                }
                set {
                    m_Buffer[NPI_REVISION_OFFSET] = value;
                }
            }

            public string Description {
                get {
                    // The 39 bytes run from offset 25 to the end of the 64-byte buffer; trailing
                    // NULs are trimmed.
                    return System.Text.Encoding.ASCII.GetString(m_Buffer, DESCRIPTION_OFFSET, 39).TrimEnd('\0');
                }
                set {
                    // Writes every character of value; a value longer than the 39 bytes after
                    // offset 25 makes GetBytes throw.
                    System.Text.Encoding.ASCII.GetBytes(value, 0, value.Length, m_Buffer, DESCRIPTION_OFFSET);
                }
            }

            /// <summary>
            /// Returns a copy of the 11 raw serial-number bytes, with no trimming.
            /// </summary>
            public byte[] GetSerialNumber() {
                var sn = new byte[EepromHeader.SERIAL_NUMBER_LEN];
                System.Buffer.BlockCopy(m_Buffer, SERIAL_NUMBER_OFFSET, sn, 0, SERIAL_NUMBER_LEN);
                return sn;
            }
        }
    }

    /// <summary>
    /// Per-part parameters. CmdWidth is added to data and address bit counts to size transfers, and
    /// an address class places each command code above the address or data bits.
    /// </summary>
    public abstract class EepromPart {
        public abstract int CmdWidth { get; }
        public abstract int MaxByteAdrs { get; }
        public abstract int BytesPerPage { get; }
        public abstract uint WriteEnableCmd { get; }
        public abstract uint WriteDisableCmd { get;}
        public abstract uint WriteCmd { get; }
        public abstract uint ReadCmd { get; }
        public abstract uint ReadPageCmd { get; }
        public abstract uint WriteStatusCmd { get;}
        public abstract uint ReadStatusCmd { get; }

        public EepromPart() {
        }
    }
}
