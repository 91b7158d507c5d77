/*
 * Adds a register entry of configurable width after the header in both read requests and write
 * packets. ConfigureTransport sets the width, PackCountPacketRead and PacketWriteHeaderPacks each
 * count the extra entry, and AppendPacketReadControl writes it with Control as its value.
 */
using System;
using System.Threading;

using HwMgr.Addresses;
using HwMgr.Addresses.Serial;
using HwMgr.AddressHandles;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial.Aif255 {
    public class ILBAIFPacketRegisterAddress : ILBAIFPacketAddress {
		protected const short RegisterReadSetupPackCount = 4;
		protected const short ReplyErrorBytes = 1;
		private int m_RegisterBytes;

		public ILBAIFPacketRegisterAddress(HardwareDevice devIn, EventWaitHandle abortHandleIn, int dataElementSize, int dataElementCount) : base(devIn, abortHandleIn, dataElementSize, dataElementCount) {
			m_RegisterBytes = 0;
		}

        /// <summary>
        /// Adds the register entry to the request count. For example, 2 data bytes give 4 + 1 = 5
        /// entries: address, launch register, header, register entry and one data word.
        /// </summary>
        protected override int PackCountPacketRead { // override ILBAIFPacketAddress's
            get {
    		    return (RegisterReadSetupPackCount + ((PacketReadDataBytes + 1) / 2));
            }
        }

		protected override UInt16 PacketRegisterBytes { // override ILBAIFPacketAddress's
            get {
    		    return (UInt16)m_RegisterBytes;
            }
        }

		/// <summary>
		/// Adds one entry for the register after the header in write packets.
		/// </summary>
		protected override int PacketWriteHeaderPacks { // override ILBAIFPacketAddress's
            get {
    		    return base.PacketWriteHeaderPacks + 1;
            }
        }

        /// <summary>
        /// The register width must be positive. A size of zero or less leaves m_RegisterBytes
        /// unchanged and is reported through TimeStampRuntimeError.
        /// </summary>
        public void ConfigureTransport(uint destId, uint readCmd, uint replyCmd, uint writeCmd, uint dataBits, int clockReadDataSize, int registerAddressSize) {
            ConfigureTransport(destId, readCmd, replyCmd, writeCmd, dataBits, clockReadDataSize);
            if (0 < registerAddressSize) {
                m_RegisterBytes = registerAddressSize;
            } else {
                SerialAddressBufferMgr.TimeStampRuntimeError("ILBAIFPacketRegisterAddress::ConfigureTransport: no address");
            }
        }

        /// <summary>
        /// The register entry's high byte is its width in bits, and the continuation bit is set
        /// only when data entries follow. For a 2-byte register, this gives 0x109B with data and
        /// 0x101B without.
        /// </summary>
        override protected void AppendPacketReadControl(SpieDataBuffer<WordPack> packPtr, ref int packIndex) { 
            if (0 < PacketReadDataBytes) {
                ++packIndex;
                packPtr.data[packIndex].cmdVal = (UInt16)(((PacketRegisterBytes * 8) << 8) | 0x001B | 0x0080);
                packPtr.data[packIndex].dataVal = Control;
                AppendPacketReadData(PacketReadDataBytes, packPtr, ref packIndex);
            }
            else {
                ++packIndex;
                packPtr.data[packIndex].cmdVal = (UInt16)(((PacketRegisterBytes * 8) << 8) | 0x001B);
                packPtr.data[packIndex].dataVal = Control;
            }
        }
    }
}
