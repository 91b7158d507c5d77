/*
 * Reads a 16-bit temperature word from a DS1722 over the serial bus, accepting a sample only when
 * two back-to-back reads in one transfer agree. Init builds a six-packet sequence once and keeps
 * it in m_IoBufr. Each UInt16 read resends it, retries up to MaxLoopKnt times, and returns
 * BadReturn when no matching pair arrives. Other read widths funnel through the UInt16 read, and
 * every write only asserts.
 */
using System;
using System.ComponentModel;
using System.Threading;
using HwMgr.Devices;
using PelraRel.Physics.Timing;
using PelraRel.Physics.Logging;
using System.Diagnostics;

namespace HwMgr.Addresses.Serial
{
	[XmlType("DS1722")]
	[SimulationType (typeof (RamAddress))]
	public class DS1722Address : SerialAddress
	{
		/// <summary>
		/// Value placed in the data packets at indices 2 and 4 of the read sequence.
		/// </summary>
		private const int ReadRegister = 0x100;
		private const int FirstLSB = 2;
		private const int FirstMSB = 3;
		private const int SecndLSB = 4;
		private const int SecndMSB = 5;
		private const int ReadPackets = 6;
		private const int MaxLoopKnt = 10;
		private const int DataByteWidth = 8;
		private const int DataWordWidth = 16;
		private const int LoByteMask = 0x00FF;
		/// <summary>
		/// Sentinel returned when no two reads agree within MaxLoopKnt attempts.
		/// </summary>
		private const int BadReturn = 0x8800;

		private SpieDataBuffer<WordPack> m_IoBufr = null;

		// ------------------------------------
		// Constructor
		// ------------------------------------
		public DS1722Address (HardwareDevice hdwIn, EventWaitHandle abortHandle) : base (hdwIn, abortHandle) 
		{
		}

		// ------------------------------------
		public override AccessType DefaultAccess {
			get {
				return AccessType.ReadOnly;
			}
		}

		// ------------------------------------
		// Init function
		// ------------------------------------
		public override void Init() {
			base.Init();
			SetupIoBuffer ();
		}

		// -----------------------------------------------------------------------
		// Protected functions
		// -----------------------------------------------------------------------

		// ------------------------------------
		// Setup IO Buffer
		// ------------------------------------
		protected void SetupIoBuffer () {
			
			// Allocates a fresh buffer on each call, so the catch block in vread can rebuild the
			// whole sequence after a failed transfer.
			m_IoBufr = new SpieDataBuffer<WordPack> (ReadPackets);

			// Setup headers
			SetupHeader<WordPack> (m_IoBufr, ReadPackets);
			
			// Setup address, data width, direction
			SetupAddressAndDirection<WordPack> (m_IoBufr, DataWordWidth, false, true);

			int sn = FirstLSB;		// skip the header and control word packets

			// Generate Read data/control/clock packet pairs
			m_IoBufr.data[sn++].dataVal = ReadRegister;	// Data to write
			// Indices 2 to 5 hold two identical data-then-read pairs; their replies land at
			// FirstLSB/FirstMSB and SecndLSB/SecndMSB, which vread compares.
			m_IoBufr.data[sn].cmdVal = (0x0800 + 0x001B);
			m_IoBufr.data[sn++].dataVal = 0;

			m_IoBufr.data[sn].cmdVal = (0x1000 + 0x009B);
			m_IoBufr.data[sn++].dataVal = ReadRegister;	// Data to write
			m_IoBufr.data[sn].cmdVal = (0x0800 + 0x001B);
			m_IoBufr.data[sn].dataVal = 0;
		}

		//
		// Virtual read via HwMgr interface
		//
		protected override void vread(out byte rtrn) {
			PhysicsTrace.Trace (TraceEventType.Information, "DS1722Address::vread(byte) size mismatch");
			PhysicsTrace.Trace (TraceEventType.Information, "  WARNING: Potential return magnitude loss");
			
			UInt16 wrd;
			vread(out wrd);
			rtrn = (byte)wrd;
		}
		
		protected override void vread(out UInt32 rtrn) {
			PhysicsTrace.Trace (TraceEventType.Verbose, "DS1722Address::vread(UInt32) size mismatch");
			UInt16 wrd;
			vread(out wrd);
			rtrn = wrd;
		}
		
		protected override void vread(out UInt64 rtrn) {
			PhysicsTrace.Trace (TraceEventType.Verbose, "DS1722Address::vread(UInt64) size mismatch");
			UInt16 wrd;
			vread(out wrd);
			rtrn = wrd;
		}

		//
		// Special case for reading the temperature register
		//
		protected override void vread(out UInt16 rtrn) {
			// One word per packet, six in all; ReadWait is given 2 bytes per word, 12 bytes.
			UInt16[] dataRead = new UInt16[ReadPackets];

			// Loop until two consecutive LSB reads match, up to max limit
			int cnt = 0;
			bool lp = false;
			do {

				try {
					SetupBlockingIo ();		// Setup IO control
					BufferMgr.ReadWait (m_IoBufr, m_IoBufr.Size, dataRead, (UInt32)(2 * dataRead.Length), 
						BufferIoCtrl);

				}
				catch (Exception vr) {
					// After a failed transfer the shared buffer is rebuilt and the error logged;
					// the comparison below still runs on dataRead as it stands.
					SetupIoBuffer ();
					SerialAddressBufferMgr.TimeStampRuntimeError (
						"DS1722Address.vRead, " + vr.Message);
				}
				// Only the low byte of each word is compared. For example, LSB words 0x0080 and
				// 0x0080 with MSB words 0x0019 and 0x0019 match and end the loop.
				if (((dataRead [FirstLSB] & LoByteMask) != (dataRead [SecndLSB] & LoByteMask)) ||
					((dataRead [FirstMSB] & LoByteMask) != (dataRead [SecndMSB] & LoByteMask)))
				{
					// cnt counts mismatches; the tenth mismatch makes cnt equal MaxLoopKnt and
					// stops the loop.
					lp = (++cnt) < MaxLoopKnt;
				}
				else {
					lp = false;
				}

			} while (lp);

			// Return MSB as UInt16 so we can return bad value on comm failures
			if (cnt < MaxLoopKnt) {
				// The MSB word is not masked, but the shift and UInt16 cast drop its high byte:
				// MSB 0x0019 and LSB 0x0080 give 0x1980.
				rtrn = (UInt16)((dataRead [FirstMSB] << DataByteWidth) | (dataRead [FirstLSB] & LoByteMask));
			}
			else {
				rtrn = BadReturn;
			}
		}

		//
		// These are not allowed, do nothing.
		// 
		protected override void vwrite(byte value, UInt32 bitEnable = 0) {
			// Writes are not supported; debug builds stop here and nothing is sent.
			Debug.Assert (false);
		}
		
		protected override void vwrite(UInt32 value, UInt32 bitEnable = 0) {
			Debug.Assert (false);
		}
		
		protected override void vwrite(UInt64 value, UInt32 bitEnable = 0) {
			Debug.Assert (false);
		}
		
		protected override void vwrite(UInt16 value, UInt32 bitEnable = 0) {
			Debug.Assert (false);
		}
	}
}
