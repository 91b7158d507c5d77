/*
 * Holds an EEPROM header's location, contents and identity as plain public fields for use in
 * applications. The parameterless constructor leaves every field at its default: null strings,
 * zero integers and false. The other constructor copies each field one-to-one from an
 * EeHeaderAccessInfo.
 */
using System;
using HwMgr.Latches;

namespace HwMgr.Devices
{
    public class ManagedEepromHeader
    {
        public Int32 Bus;
        public Int32 Slot;
        public Int32 SubAddress;
        public String HeaderString;
        public String HardwareIdString;
        public String BusType;
        public String AssemblyName;
        public String LatchName;
        public Boolean VirtualHeader;

        public ManagedEepromHeader()
        {
        }

        /// <summary>
        /// Convert header WCF data structure to a ManagedEepromHeader
        /// class for use in applications.
        /// </summary>
        /// <param name="headerIn">WCF data structure.</param>
        public ManagedEepromHeader(EeHeaderAccessInfo headerIn)
        {
            Bus             = headerIn.Bus;
            Slot            = headerIn.Slot;
            // The source names differ in places: Subaddress becomes SubAddress, HeaderData becomes
            // HeaderString and HardwareIdRev becomes HardwareIdString.
            SubAddress      = headerIn.Subaddress;
            HeaderString    = headerIn.HeaderData;
            HardwareIdString= headerIn.HardwareIdRev;
            BusType         = headerIn.BusType;
            AssemblyName    = headerIn.AssemblyName;
            LatchName       = headerIn.LatchName;
            VirtualHeader   = headerIn.VirtualHeader;
        }
    }
}
