/*
 * Reads a 12-bit conversion from an LTC1861 ADC channel over the serial bus; writes are not
 * supported. Init clamps the bus speed, turns the fixed 3.2 µs conversion wait into a pause count
 * split into 16-bit halves, and places the mux channel in m_PacketShadow. Each UInt16 read builds
 * a fresh five-packet buffer from that state: the channel packet, pause packets, and a final
 * packet whose reply is the result. Other read widths funnel through the UInt16 read.
 */
using System;
using System.ComponentModel;
using System.Threading;
using HwMgr.Devices;
using PelraRel.Physics.Timing;
using PelraRel.Physics.Logging;
using System.Diagnostics;
using System.Linq;

namespace HwMgr.Addresses.Serial
{
	[XmlType("LTC1861")]
	public class LTC1861Address : SerialAddress
	{
		// Private constants structure
		private class AddressConstants {

			// Data Byte offsets and widths
			public const byte DataStart = 0;
			public const byte ReadPackets = 5;
			public const byte ChannelSelectWidth = 2;
			public const byte ChannelSelectStart = 10;
			public const byte DataWidth = 12;
			public const byte PacketWidth = 12;
			public const int Shift = 0;
			/// <summary>
			/// Cap applied to Speed.Value in Init, 2 MHz.
			/// </summary>
			public const int MaxDataSpeed = 2000000;
		}

		//----------------------
		// Private data members
		//----------------------
        private readonly double m_readDelay;
		
		/// <summary>
		/// Holds the channel select bits. Init resets it to 0 before OR-ing in the channel, so
		/// repeated Init calls do not accumulate bits.
		/// </summary>
		private UInt16 m_PacketShadow = 0;
		/// <summary>
		/// Low and high 16 bits of the pause count from Init. Each high unit becomes one 0xFFFF
		/// pause packet, and a nonzero low part becomes one more pause packet.
		/// </summary>
		private UInt16 m_pauseLoByte = 0;
		private UInt16 m_pauseHiByte = 0;

		/******************************************/
		// Constructor
		/******************************************/
		public LTC1861Address (HardwareDevice devIn, EventWaitHandle abortHandle) : base (devIn, abortHandle)
		{
            m_readDelay = 3.2e-6;
		}

		/******************************************/
		public override AccessType DefaultAccess {
			get { return AccessType.ReadOnly; }
		}

		/******************************************/
		[XmlProperty ("channel")]
		public int MuxChannel { get; set; }

		//**********************
		// Init function
		//**********************
		public override void Init() {
			base.Init();

			// Initialize local members
			m_PacketShadow = 0;
			// The channel goes in at ChannelSelectStart, so channel 3 becomes 3 << 10 = 0x0C00.
			int channel = MuxChannel;

			// Throttle back sspeed if fast
			Speed.Value = Math.Min (Speed.Value, AddressConstants.MaxDataSpeed);

			// Determine delay time to read conversion data
            UInt32 lockValue = SBusDelayCount(m_readDelay, DevSpeed);

			// Separate delay into two number for easy assignment to packets
			m_pauseHiByte = (UInt16) (lockValue >> 16);
			// A count of 0x00010005 splits into m_pauseHiByte 1 and m_pauseLoByte 5.
			m_pauseLoByte = (UInt16) (lockValue & 0xFFFF);

			// Mux channels select determines read conversion data
			m_PacketShadow |= (UInt16)(channel  << AddressConstants.ChannelSelectStart);
		}

		/******************************************/
		protected override void vwrite (byte value, UInt32 bitEnable = 0) {
			vwrite ((UInt16)value, 0);
		}

		protected override void vwrite (UInt16 value, UInt32 bitEnable = 0) {
			// Every write width ends here; writes are not supported and debug builds stop.
			Debug.Assert (false);
		}

		protected override void vwrite (UInt32 value, UInt32 bitEnable = 0) {
			vwrite ((UInt16)value, 0);
		}

		protected override void vwrite (UInt64 value, UInt32 bitEnable = 0) {
			vwrite ((UInt16)value, 0);
		}

		/******************************************/
		// Virtual read value function for HDWMGR
		/******************************************/
		protected override void vread(out byte rtrn) {
			PhysicsTrace.Trace (TraceEventType.Information, "LTC1861Address::vread(byte&) size mismatch");
			PhysicsTrace.Trace (TraceEventType.Information, "  WARNING: Potential return magnitude loss");
			
			UInt16 wrd;
			vread(out wrd);
			rtrn = (byte)wrd;
		}
	
		//-----------------------------------
		// LTC1861
		protected override void vread(out UInt16 rtrn) {
			// One word per packet, five in all; ReadWait gets 2 bytes per word, 10 bytes.
			UInt16[] dataRead = new UInt16[AddressConstants.ReadPackets];
			
			// ------------------------------------------
			// Step 1. Setup IO Data
			// ------------------------------------------
			using (SpieDataBuffer<WordPack> dpkts = new SpieDataBuffer<WordPack> (AddressConstants.ReadPackets)) {

				// Setup header
				SetupHeader<WordPack> (dpkts, AddressConstants.ReadPackets);
				
				int pktNum = 2;		// skip header and control words

				// Generate Read data/control/clock packets
				SetupAddressAndDirection<WordPack> (dpkts, AddressConstants.PacketWidth, false, false);
				dpkts.data [pktNum].dataVal = m_PacketShadow;
				
				// Index 2 holds the channel packet and the buffer holds five packets, so the
				// layout fits one pause packet and the final packet. That needs m_pauseHiByte of 0
				// and a nonzero m_pauseLoByte.
				for (int ii = 0; ii < m_pauseHiByte; ii++) {
					pktNum++;
					dpkts.data [pktNum].cmdVal = 0x1000 | 0x004F;
					dpkts.data [pktNum].dataVal = 0xFFFFu;

				}
				if (0 != m_pauseLoByte) {
					pktNum++;
					dpkts.data [pktNum].cmdVal = 0x1000 | 0x004F;
					dpkts.data [pktNum].dataVal = m_pauseLoByte;
				}

				// The final packet resends the channel select; its reply, the last word of
				// dataRead, is taken as the result.
				pktNum++;
				dpkts.data[pktNum].cmdVal = (0x0C00 + 0x001B);
				dpkts.data[pktNum].dataVal = m_PacketShadow;

				// ------------------------------------------
				// Step 2. Setup IO control
				// ------------------------------------------
				SetupBlockingIo ();
				
				// ------------------------------------------
				// Step 3. Execute
				// ------------------------------------------
				try {
					BufferMgr.ReadWait (dpkts, dpkts.Size, dataRead, (UInt32)(2 * dataRead.Length), 
						BufferIoCtrl);

				}
				catch (Exception vr) {
					// A failed transfer is logged, not thrown; the result is then taken from
					// dataRead as it stands.
					SerialAddressBufferMgr.TimeStampRuntimeError (
						"LTC1861Address::vread, " + vr.Message);
				}
			}

			// ------------------------------------------
			// Step 4. Extract data result
			// ------------------------------------------
			rtrn = dataRead [dataRead.Length - 1];
			// Shift is 0, so this leaves the word as read.
			rtrn = (ushort)(rtrn >> AddressConstants.Shift);
			rtrn &= ILB_MAX_PAUSE_COUNT;				// Mask to 12 bit width
		}
		
		protected override void vread(out UInt32 rtrn) {
			PhysicsTrace.Trace (TraceEventType.Verbose, "LTC1861Address::vread(UInt32) size mismatch");
			UInt16 wrd;
			vread(out wrd);
			rtrn = wrd;

		}
		protected override void vread(out UInt64 rtrn) {
			PhysicsTrace.Trace (TraceEventType.Verbose, "LTC1861Address::vread(UInt64) size mismatch");
			UInt16 wrd;
			vread(out wrd);
			rtrn = wrd;
		}
	}
}
