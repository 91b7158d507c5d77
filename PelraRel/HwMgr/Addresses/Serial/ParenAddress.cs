/*
 * Drives a device register over the serial bus with 24-bit LongPack packets: the register number
 * sits in bits 2 to 7 and write data starts at bit 8. Init clamps Register to 0..63 and fixes
 * m_PacketShadow. Writes send the shadow with data plus a closing strobe packet without waiting;
 * reads send the shadow with bit 0 set and take the last returned word. vecho appends the same
 * write sequence to a shared stream, and vinfo reports the count and width vecho produces, so the
 * two must agree.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial {
	[XmlType ("SpieParenAddress")]
	public class ParenAddress : SerialAddress {
		// Private thansmit path echo constants
		protected const ushort echoCount = 3;
		/// <summary>
		/// Packets vecho adds: three without a pause, five when both pause packets are included.
		/// </summary>
		protected const ushort pauseEchoCount = 5;

		// Private transmit packet (data) constants
		protected const ushort packetWidth = 24;

		private const ushort readDataShift = 1;
		private const ushort regShift = 2;
		private const ushort m_NumPackets = 4;

		private const ushort writeDataShift = 8;
		private const ushort dummyReg = 8;
		private const ushort readRegBits = 8;
		/// <summary>
		/// Evaluates to 24 - 8 + 1 = 17.
		/// </summary>
		private const ushort readDataBits = (packetWidth - readRegBits + readDataShift);
		/// <summary>
		/// (1 &lt;&lt; 6) - 1 = 63, the largest register that fits bits 2 to 7.
		/// </summary>
		private const ushort maxRegValue = ((1 << (readRegBits - regShift)) - 1);
		/// <summary>
		/// Bit 5, 0x20. It is the closing packet's data and, for LSB-first order, is also OR-ed
		/// into that packet's command.
		/// </summary>
		private const ushort dummyStrobe = 1 << 5;
		/// <summary>
		/// 255 - 3 = 0xFC, covering bits 2 to 7.
		/// </summary>
		private const ushort clearMask = ((1 << readRegBits) - 1) - ((1 << regShift) - 1);

		// Private variables
		private uint m_PacketShadow;

		//**********************
		// Constructor
		//**********************
		public ParenAddress (HardwareDevice devIn, EventWaitHandle abortHandle) : base (devIn, abortHandle) {
		}

		//**********************
		public override AccessType DefaultAccess {
			get { return AccessType.WriteOnly; }
		}

		//**********************
		[XmlProperty ("register")]
		public int Register { get; set; }

		//**********************
		// Init function
		//**********************
		public override void Init () {
			base.Init ();
			// Out-of-range registers assert in debug builds and are then masked to six bits: 70
			// becomes 6 and -1 becomes 63.
			if (0 > Register || maxRegValue < Register) {
				Debug.Assert ((0 <= Register) && (Register <= maxRegValue));
				Register &= maxRegValue;
			}
			// Register 5 gives 5 << 2 = 0x14.
			m_PacketShadow = (uint)((Register << regShift) & clearMask);
		}

		//**********************
		protected override void vwrite (byte value, uint bitEnable = 0) {
			vwrite ((ushort)value, 0);
		}

		//**********************
		protected override void vwrite (ushort value, uint bitEnable = 0) {
			// Four packets, with indices 2 and 3 filled here and SetupHeader run after them.
			// Register 5 with value 0xAB gives 0xAB14 in packet 2; a 16-bit value shifted by 8
			// fills the 24-bit packet exactly.
			using (var DataPacket = new SpieDataBuffer<LongPack>(m_NumPackets)) {
				// Setup describing state for address dependency
				SetupAddressAndDirection <LongPack> (DataPacket, packetWidth, true, false);

				// The write packet
				DataPacket.data [2].dataVal = m_PacketShadow | (((uint)value) << writeDataShift);
				DataPacket.data [3].cmdVal = 0x1800 + 0x001B;
				if (DataOrder.LsbFirst == Order) {
					DataPacket.data [3].cmdVal |= dummyStrobe;
				}
				DataPacket.data [3].dataVal = dummyStrobe;


				// The close off
				SetupHeader<LongPack> (DataPacket, m_NumPackets);

				try {
					// Sent without SetupBlockingIo and without waiting for completion; an
					// exception is logged, not rethrown.
					BufferMgr.WriteNoWait<LongPack> (DataPacket, DataPacket.Size);
				} catch (Exception vr) {
					SerialAddressBufferMgr.TimeStampRuntimeError (
						"ParenAddress::vwrite(u16), " + vr.Message);
				}
			}
		}

		//**********************
		protected override void vwrite (uint value, uint bitEnable = 0) {
			vwrite ((ushort)value, 0);
		}

		//**********************
		protected override void vwrite (ulong value, uint bitEnable = 0) {
			vwrite ((ushort)value, 0);
		}

		//**********************
		protected override void vread(out byte rtrn) {
			ushort wrd;
			vread(out wrd);
			rtrn = (byte)wrd;
		}

		//**********************
		protected override void vread (out ushort rtrn) {
			// Four 32-bit words; ReadWait gets 4 bytes per word, 16 bytes.
			uint[] dataRead = new uint[m_NumPackets];

			// Setup ncessary state
			using (var DataPacket = new SpieDataBuffer<LongPack>(m_NumPackets)) {
				// Setup describing state for address dependency
				SetupAddressAndDirection <LongPack> (DataPacket, dummyReg, true, false);

				// Make sure the read starts with shadow cleared of everything but required register address
				DataPacket.data [2].dataVal = m_PacketShadow | 1u;
				DataPacket.data [3].cmdVal = (0x1100 + 0x001B);
				if (DataOrder.LsbFirst == Order) {
					DataPacket.data [3].cmdVal |= dummyStrobe;
				}
				DataPacket.data [3].dataVal = 0;

				// Setup for the read
				SetupAddressAndDirection<LongPack> (DataPacket, 4, false, false);

				// Setup control of actual port
				SetupBlockingIo ();

				// Read device result
				try {
					BufferMgr.ReadWait (DataPacket, DataPacket.Size, dataRead, (4 * (uint)dataRead.Length), BufferIoCtrl);
				} catch (Exception vr) {
					SerialAddressBufferMgr.TimeStampRuntimeError (
						"ParenAddress::vread(u16), " + vr.Message);
				}
			}
			// Drops bit 0 and keeps the low 16 bits: a last word of 0x2468A gives 0x12345, then
			// 0x2345.
			rtrn = (ushort)((dataRead [m_NumPackets - 1]) >> readDataShift);
		}

		//**********************
		protected override void vread(out uint rtrn) {
			ushort wrd;
			vread(out wrd);
			rtrn = wrd;

		}

		//**********************
		protected override void vread(out ulong rtrn) {
			ushort wrd;
			vread(out wrd);
			rtrn = wrd;
		}

		protected override int vecho(byte value, int pause, List<DataPacket> stream) {
			return vecho((ushort)value, pause, stream);
		}

		/// <summary>
		/// Appends to stream an 8-bit address packet carrying Control, the write packet, an
		/// optional pause, the closing strobe packet and another optional pause. The return value
		/// is the number of packets added.
		/// </summary>
		protected override int vecho(ushort value, int pause, List<DataPacket> stream) {
			DataPacket pkt = new DataPacket();

			// Setup address control word
			pkt.ControlSBusWidth = 8;
			pkt.ControlSBusCtrl = 0x0800 + 0x000D;
			pkt.Data = Control;
			stream.Add (pkt);

			// Setup the write packet
			pkt = new DataPacket();
			pkt.ControlSBusWidth = packetWidth;
			pkt.ControlSBusCtrl = (0x1800 + 0x001B);
			if (DataOrder.LsbFirst == Order) {
				pkt.ControlSBusCtrl |= dummyStrobe;
			}
			pkt.Data = m_PacketShadow | (((uint)value) << writeDataShift);
			stream.Add (pkt);

			// Setup pause command
			if (pause != 0) {
				pkt = new DataPacket();
				pkt.ControlSBusWidth = 16;
				pkt.ControlSBusCtrl = (0x1000 + 0x004F);
				// pause becomes the packet data as given; any nonzero value adds both pause
				// packets.
				pkt.Data = (ulong)pause;
				stream.Add (pkt);
			}

			// Setup the closing packet
			pkt = new DataPacket();
			pkt.ControlSBusWidth = packetWidth;
			pkt.ControlSBusCtrl = (0x1800 + 0x001B);
			if (DataOrder.LsbFirst == Order) {
				pkt.ControlSBusCtrl |= dummyStrobe;
			}
			pkt.Data = dummyStrobe;
			stream.Add (pkt);

			// Setup pause command
			if (pause != 0) {
				pkt = new DataPacket();
				pkt.ControlSBusWidth = 16;
				pkt.ControlSBusCtrl = (0x1000 + 0x004F);
				pkt.Data = (ulong)pause;
				stream.Add (pkt);
				return pauseEchoCount;
			} else {
				return echoCount;
			}
		}

		protected override int vecho(uint value, int pause, List<DataPacket> stream) {
			return vecho((ushort)value, pause, stream);
		}

		protected override int vecho(ulong value, int pause, List<DataPacket> stream) {
			return vecho((ushort)value, pause, stream);
		}

		protected override int vinfo(byte value, int pause, out uint width) {
			return vinfo((ushort)value, pause, out width);
		}

		/// <summary>
		/// Must match vecho: width is always packetWidth, and the count is 5 with a pause or 3
		/// without.
		/// </summary>
		protected override int vinfo(ushort value, int pause, out uint width) 	{
			if (pause != 0) {
				width = packetWidth; // Use last change length
				return pauseEchoCount;
			} else {
				width = packetWidth; // Use last change length
				return echoCount;
			}
		}
		protected override int vinfo(uint value, int pause, out uint width) {
			return vinfo((ushort)value, pause, out width);
		}

		protected override int vinfo(ulong value, int pause, out uint width) 	{
			return vinfo((ushort)value, pause, out width);
		}

	}
}
