/*
 * Acts as a plain Sb2NonStdAddress on hardware. In simulation, MemIdVirtualAddress starts from the
 * SerialDevice's VirtualMemID and answers byte reads with the device's current VirtualMemID, so a
 * later change on the device shows up without rewriting the RAM value.
 */
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial
{
	[XmlType("MemId")]
	[SimulationType (typeof (MemIdVirtualAddress))]
	public class MemIdAddress : Sb2NonStdAddress
	{
		// ------------------------------------
		// Constructor
		// ------------------------------------
		public MemIdAddress (HardwareDevice hdwDevice, EventWaitHandle abortHandle) : 
			base (hdwDevice, abortHandle)
		{
		}
	}	

	// ------------------------------------------
	// Virtual address support
	// ------------------------------------------
	public class MemIdVirtualAddress : RamAddress 
	{
		// ------------------------------------
		// Private members
		// ------------------------------------
		private HardwareDevice m_HdwDevice;

		// ------------------------------------
		// Constructor
		// ------------------------------------
		public MemIdVirtualAddress (HardwareDevice hdwDevice, EventWaitHandle abortHandle) : 
			base (hdwDevice)
		{
			m_HdwDevice = hdwDevice;
			if (hdwDevice is SerialDevice) {
				this.InitialValue = (hdwDevice as SerialDevice).VirtualMemID;
			}
		}

		// ------------------------------------------
		// Virtual read value function
		// ------------------------------------------
		protected override void vread(out byte rtrn) {
			// Requires the device to be a SerialDevice. Only the byte read is overridden here;
			// other widths keep the RamAddress behavior.
			rtrn = (m_HdwDevice as SerialDevice).VirtualMemID;
		}
	}
}
