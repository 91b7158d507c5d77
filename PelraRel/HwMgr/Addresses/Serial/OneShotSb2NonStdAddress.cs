/*
 * Adds an optional wait before each access to a Sb2NonStdAddress and reverts the stored value
 * after every write. Each read and write overload waits Delay seconds through DoSbusDelay when
 * Delay is positive, then defers to the base. Each update override passes InitialValue to the base
 * in place of the value given.
 */
using System;
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial
{
	//-------------------------------------------------------------------------
	// Write hold protected address
	//
	// This address has all of the properties of a standard SbusII with 
	// the addition that following a write, the reset value is written
	// back.
	//-------------------------------------------------------------------------
	[XmlType("OneShotSb2NonStd")]
	[SimulationType (typeof (RamAddress))]
	public class OneShotSb2NonStdAddress : Sb2NonStdAddress
	{
		// ------------------------------------
		// Private members
		// ------------------------------------
		private double m_delay;

		// ------------------------------------
		// Constructor
		// ------------------------------------
		public OneShotSb2NonStdAddress (HardwareDevice devIn, EventWaitHandle abortHandle) : 
			base (devIn, abortHandle)
		{
			// Zero disables the wait; negative values also skip it, since only 0.0 < m_delay
			// triggers it.
			m_delay = 0.0;
		}

		// ------------------------------------
		[XmlProperty ("delay")]
		public double Delay {
			get {return m_delay;}
			set {m_delay = value;}
		}

		// ------------------------------------
		// Virtual functions
		// ------------------------------------
		protected override void vwrite (byte value, uint bitEnable = 0) {
			if (0.0 < m_delay) {
				DoSbusDelay (m_delay, true);	
			}
			// bitEnable is not forwarded; the base always gets 0.
			base.vwrite (value, 0);
		}
		
		protected override void vwrite (ushort value, uint bitEnable = 0) {
			if (0.0 < m_delay) {
				DoSbusDelay (m_delay, true);	
			}
			base.vwrite (value, 0);
		}
		
		protected override void vwrite (uint value, uint bitEnable = 0) {
			if (0.0 < m_delay) {
				DoSbusDelay (m_delay, true);	
			}
			base.vwrite (value, 0);
		}
		
		protected override void vwrite (ulong value, uint bitEnable = 0) {
			if (0.0 < m_delay) {
				DoSbusDelay (m_delay, true);	
			}
			base.vwrite (value, 0);
		}

		protected override void vread(out byte rtrn) {
			// Reads wait the same Delay as writes.
			if (0.0 < m_delay) {
				DoSbusDelay (m_delay, true);	
			}
			base.vread (out rtrn);
		}
		
		protected override void vread(out UInt16 rtrn) {
			if (0.0 < m_delay) {
				DoSbusDelay (m_delay, true);	
			}
			base.vread (out rtrn);
		}
		
		protected override void vread(out UInt32 rtrn) {
			if (0.0 < m_delay) {
				DoSbusDelay (m_delay, true);	
			}
			base.vread (out rtrn);
		}
		
		protected override void vread(out UInt64 rtrn) {
			if (0.0 < m_delay) {
				DoSbusDelay (m_delay, true);	
			}
			base.vread (out rtrn);
		}

		protected override void update(byte value) {
			// The written value is discarded. The cast keeps the low byte, so an InitialValue of
			// 0x1FF becomes 0xFF.
			base.update ((byte)this.InitialValue);
		}

		protected override void update(UInt16 value) {
			base.update ((UInt16)this.InitialValue);
		}

		protected override void update(UInt32 value) {
			base.update ((UInt32)this.InitialValue);
		}

		protected override void update(UInt64 value) {
			base.update (this.InitialValue);
		}
	}
}
