/*
 * Acts as a plain Sb2Address on hardware. In simulation, HdwIdVirtualAddress seeds a RAM value
 * from the device's VirtualHeader, a comma-separated hardware ID and board revision, which
 * EepromHeader packs into one 16-bit register.
 */
using System;
using System.Threading;
using HwMgr.Devices;
using HwMgr.Addresses.Eeprom;

namespace HwMgr.Addresses.Serial
{
	[XmlType("HdwId")]
	[SimulationType (typeof (HdwIdVirtualAddress))]
	public class HdwIdAddress : Sb2Address
	{

		// ------------------------------------
		// Constructor
		// ------------------------------------
		public HdwIdAddress (HardwareDevice deviceIn, EventWaitHandle abortHandle) : 
			base (deviceIn, abortHandle) {
		}
	}	

	// ------------------------------------------
	// Virtual address support
	// ------------------------------------------
	public class HdwIdVirtualAddress : RamAddress 
	{
		// Constructor
		public HdwIdVirtualAddress (HardwareDevice deviceIn, EventWaitHandle abortHandle) : 
			base (deviceIn) {

			// Interpret virtual parameters stored in XML file as initial 
			if (deviceIn is SerialDevice) {
				string vh = (deviceIn as SerialDevice).VirtualHeader;
				if (!string.IsNullOrWhiteSpace (vh)) {
					// At least two fields are needed; otherwise InitialValue stays as the base
					// constructor left it. UInt16.Parse throws on anything outside 0 to 65535, so
					// "12,3" gives 12 and 3.
					string[] strSec = vh.Split (",".ToCharArray ());
					if (strSec.Length > 1) {
						UInt16 HdwId = UInt16.Parse (strSec [0]);
						UInt16 BdRev = UInt16.Parse (strSec [1]);

						UInt16 reg = 0;
						EepromHeader.EncodeBaseHdwId (HdwId, ref reg);
						EepromHeader.EncodeBdRevision (BdRev, ref reg);
						this.InitialValue = reg;
					}
				}
			}
		}
	}

}
