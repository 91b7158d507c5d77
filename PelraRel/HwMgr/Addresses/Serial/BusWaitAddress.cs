/*
 * Treats every write as a bus delay in seconds and supports no reads. The byte, UInt16 and UInt32
 * writes widen the integer to a double and pass its bit pattern to the UInt64 overload, which
 * turns the bits back into a double for DoSbusDelay.
 */
using System;
using System.Diagnostics;
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial
{
	[XmlType("BusWait")]
	[SimulationType (typeof (RamAddress))]
	public class BusWaitAddress : SerialAddress
	{
		public BusWaitAddress (HardwareDevice devIn, EventWaitHandle abortHandle) : base (devIn, abortHandle)	{
		}

		public override AccessType DefaultAccess {
			get {
				return AccessType.WriteOnly;
			}
		}

		// ---------------------------------------
		// Virtual write value functions
		// ---------------------------------------
		protected override void vwrite (byte intSec, UInt32 bitEnable = 0) {
			// Writing 3 yields the bits of 3.0, which the UInt64 overload restores to a 3 second
			// delay.
			vwrite ((UInt64)BitConverter.DoubleToInt64Bits(intSec), 0);
		}
		
		protected override void vwrite (UInt16 intSec, UInt32 bitEnable = 0) {
			vwrite ((UInt64)BitConverter.DoubleToInt64Bits(intSec), 0);
		}

		protected override void vwrite (UInt32 intSec, UInt32 bitEnable = 0) {
			vwrite ((UInt64)BitConverter.DoubleToInt64Bits(intSec), 0);
		}

		/// <summary>
		/// A UInt64 value is taken as raw IEEE double bits, not as a count of seconds.
		/// </summary>
		protected override void vwrite (UInt64 dblSec, UInt32 bitEnable = 0) {
			DoSbusDelay (BitConverter.Int64BitsToDouble ((Int64)dblSec), true);
		}

		// ---------------------------------------
		// Virtual read value functions
		// ---------------------------------------
		protected override void vread(out byte rtrn) {
			// Reads are not supported: debug builds stop here and the result is 0.
			Debug.Assert (false);
			rtrn = 0;
		}

		protected override void vread(out UInt16 rtrn) {
			Debug.Assert (false);
			rtrn = 0;
		}

		protected override void vread(out UInt32 rtrn) {
			Debug.Assert (false);
			rtrn = 0;
		}

		protected override void vread(out UInt64 rtrn) {
			Debug.Assert (false);
			rtrn = 0;
		}
	}
}
