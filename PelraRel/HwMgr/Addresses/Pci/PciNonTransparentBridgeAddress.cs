/*
 * Accesses one register of a non-transparent bridge device through ReadRegisters and
 * WriteRegisters. It always uses the 4-byte-aligned part of the configured offset, on a
 * sub-channel that Init sets from the device's assembly id. Byte and 16-bit reads fetch the whole
 * aligned dword and pick the lane named by the offset's low two bits. Byte and 16-bit writes read
 * that dword, merge the new lanes in and write the dword back. 32-bit and 64-bit accesses go
 * straight to the aligned address. Init must run before any access, because it sets the
 * sub-channel.
 */
using System;
using System.Text;

using PelraRel.Physics.Logging;
using HwMgr.Devices;

namespace HwMgr.Addresses.Pci
{
    [XmlType("PCINonTransparentBridge")]  // Must match <type>XXXXXXXXXX</type> in the Address2Model
    [SimulationType(typeof(RamAddress))]
    public class PciNonTransparentBridgeAddress : Address
    {
        /// <summary>
        /// Assembly id copied from the device at construction; Init uses it to choose the
        /// sub-channel.
        /// </summary>
        private String m_AssemblyId;
        private NonTransparentBridgeDevice m_Device;
        private PciOffset m_AddressOffset;
        private Byte m_SubChannelId;
        #region Constructors
        public PciNonTransparentBridgeAddress(HardwareDevice devIn)
            : base(devIn)
        {

            if (devIn is PciDevice)
            {
                // m_Device stays null unless the device is a PciDevice whose ExtensionInfo is a
                // NonTransparentBridgeDevice.
                this.m_Device = ((PciDevice)devIn).ExtensionInfo as NonTransparentBridgeDevice;
            }
            this.m_AssemblyId = devIn.AssemblyId;
           
        }

        #endregion




        #region XML
        /// <summary>
        /// Offset bound from the XML "offset" attribute. Its Value gives the register address, and
        /// its Region gives the sub-channel for the extension assembly.
        /// </summary>
        [XmlProperty("offset")]
        public PciOffset AddrOffset
        {
            get { return this.m_AddressOffset; }
            set { this.m_AddressOffset = value; }
        }



        #endregion XML
        #region Public Methods
        public override void Init()
        {
            base.Init();

            // The two base assemblies use sub-channel 0. The extension assembly takes it from the
            // offset's Region, so AddrOffset must be set before Init. Any other id throws.
            if (m_AssemblyId == "FeldsparWBDIF" || m_AssemblyId == "FeldsparWBDIF_Rev1")
            {
                m_SubChannelId = 0;	
            }
            else if (m_AssemblyId == "FeldsparWBDIFExtension")
            {
                m_SubChannelId = (byte)this.m_AddressOffset.Region;
            }
            else
            {
                throw new Exception("PciNonTransparentBridgeAddress:constructor: unknown assemly id");
            }
        }

        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadWrite; }
        }
        /// <summary>
        /// Function 0 returns the configured offset cast to int; other function codes are passed to
        /// the base class.
        /// </summary>
        public override int Ctrl(int function, ref object data)
        {
            if (function == 0)
            {
                return (int)(this.m_AddressOffset.Value);
            }
            else
            {
                return base.Ctrl(function, ref data);
            }
        }
        #endregion
        #region Protected Methods


        protected override void vread(out byte rtrn)
        {
            byte[] array = new byte[4];
            // The full aligned dword is read. For example, offset 0x106 reads at 0x104 and returns
            // array[2].
            this.m_Device.ReadRegisters<byte>(
                this.m_AddressOffset.Value & 0xFFFFFFFC, this.m_SubChannelId, new ArraySegment<byte>(array), 4);
            rtrn = array[this.m_AddressOffset.Value & 0x3]; // NTB register cross boundaries so we can only write 4 bytes at a time

        }
        protected override void vread(out UInt16 rtrn)
        {
            byte[] array = new byte[4];
            this.m_Device.ReadRegisters<byte>(
                this.m_AddressOffset.Value & 0xFFFFFFFC, this.m_SubChannelId, new ArraySegment<byte>(array), 4);
            // Only lanes 0 and 2 hold a whole 16-bit value inside the dword, so offsets ending in
            // 1 or 3 throw.
            switch (this.m_AddressOffset.Value & 0x3) // NTB register cross boundaries so we can only write 4 bytes at a time
            {
                case 0:
                    rtrn = BitConverter.ToUInt16(array, 0);
                    break;
                case 2:
                    rtrn = BitConverter.ToUInt16(array, 2);
                    break;
                default:
                    throw new Exception("PciNonTransparentBridgeAddress:vread(UInt16): unaligned access");
            }

        }
        protected override void vread(out UInt32 rtrn)
        {
            this.readRegisters<UInt32>(out rtrn);
        }
        protected override void vread(out UInt64 rtrn)
        {
            this.readRegisters<UInt64>(out rtrn);
        }

        protected override void vwrite(byte value, UInt32 bitEnable = 0)
        {

            UInt32 dataOut;
            // Read-modify-write. With offset 0x102, value 0xAB and a current dword 0x11223344,
            // case 2 gives 0x11AB3344, which is written back at 0x100.
            this.vread(out dataOut);
            switch (this.m_AddressOffset.Value & 0x3) // NTB register cross boundaries so we can only write 4 bytes at a time
            {
                case 0:
                    dataOut = ((uint)(value & 0xFF) | (dataOut & 0xFFFFFF00));
                    break;
                case 1:
                    dataOut = ((((uint)value << 8) & 0xFF00) | (dataOut & 0xFFFF00FF));
                    break;
                case 2:
                    dataOut = ((((uint)value << 16) & 0xFF0000) | (dataOut & 0xFF00FFFF));
                    break;
                case 3:
                    dataOut = (UInt32)(((value << 24) & 0xFF000000) | (dataOut & 0x00FFFFFF));
                    break;
            }
            this.vwrite(dataOut);
        }
        protected override void vwrite(UInt16 value, UInt32 bitEnable = 0)
        {
            UInt32 dataOut;
            // Same merge for 16-bit values. Offsets ending in 1 or 3 throw after the read, with
            // nothing written.
            this.vread(out dataOut);
            switch (this.m_AddressOffset.Value & 0x3) // NTB register cross boundaries so we can only write 4 bytes at a time
            {
                case 0:
                    dataOut = ((uint)(value & 0xFFFF) | (dataOut & 0xFFFF0000));
                    break;
                case 2:
                    dataOut = ((((uint)value << 16) & 0xFFFF0000) | (dataOut & 0x0000FFFF));
                    break;
                default:
                    throw new Exception("PciNonTransparentBridgeAddress:vread(UInt16): unaligned access");

            }
            this.vwrite(dataOut);
        }

        protected override void vwrite(UInt32 value, UInt32 bitEnable = 0)
        {

            // BitConverter.GetBytes uses the machine's byte order, so the four bytes go out in
            // that order at the aligned address.
            this.m_Device.WriteRegisters<byte>(
                this.m_AddressOffset.Value & 0xFFFFFFFC, this.m_SubChannelId, new ArraySegment<byte>(BitConverter.GetBytes(value)), 4);

        }

        protected override void vwrite(UInt64 value, UInt32 bitEnable = 0)
        {


            // Eight bytes are written from the aligned address, so this covers that dword and the
            // one after it.
            this.m_Device.WriteRegisters<byte>(
                this.m_AddressOffset.Value & 0xFFFFFFFC, this.m_SubChannelId, new ArraySegment<byte>(BitConverter.GetBytes(value)), 8);


        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Reads one element of DataType at the aligned offset. Marshal.SizeOf gives the byte
        /// count: 4 for UInt32 and 8 for UInt64.
        /// </summary>
        private void readRegisters<DataType>(out DataType regBuffer) where DataType : struct
        {
            DataType[] array = new DataType[1];
            this.m_Device.ReadRegisters<DataType>(this.m_AddressOffset.Value & 0xFFFFFFFC, this.m_SubChannelId, new ArraySegment<DataType>(array),
                System.Runtime.InteropServices.Marshal.SizeOf(typeof(DataType)));
            regBuffer = array[0];
        }
        #endregion
    }
}
