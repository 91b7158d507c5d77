using System;

namespace HwMgr.Devices
{
    /// <summary>
    /// Where an assembly's EEPROM header sits (bus type, bus, slot, sub-address, latch) and what
    /// it holds: the header text "hwid,rev,part,serial,npi,rev,description" and the hardware id
    /// and board revision taken from it as "hwid.rev". The setters report whether the value
    /// fits the local-bus numbering (one digit bus, two digit slot, one digit sub-address).
    /// </summary>
    public class EeHeaderAccessInfo
    {
        public Int32 Bus;
        public Int32 Slot;
        public Int32 Subaddress;
        public String HeaderData = String.Empty;
        public String HardwareIdRev = String.Empty;
        public String BusType;
        public String AssemblyName;
        public String LatchName;
        public Boolean VirtualHeader;

        public bool SetSlot(int slot)
        {
            Slot = slot;
            return slot >= 0 && slot <= 99;
        }

        public bool SetSubaddress(int subaddress)
        {
            Subaddress = subaddress;
            return subaddress >= 0 && subaddress <= 9;
        }

        /// <summary>
        /// The bus is the first digit of the latch name's extension, the part after its last
        /// "_" (e.g. "EEHEAD_1234" is bus 1).
        /// </summary>
        public bool SetBus(string latchName)
        {
            Bus = 0;
            if (String.IsNullOrEmpty(latchName))
            {
                return false;
            }
            int mark = latchName.LastIndexOf('_');
            if (mark < 0 || mark + 1 >= latchName.Length || !Char.IsDigit(latchName[mark + 1]))
            {
                return false;
            }
            Bus = latchName[mark + 1] - '0';
            return true;
        }

        public bool SetHeaderData(string header)
        {
            HeaderData = header ?? String.Empty;
            return HeaderData.Length > 0;
        }

        /// <summary>
        /// Takes the hardware id and board revision from the first two fields of the header text.
        /// </summary>
        public bool SetHardwareIdRev(string header)
        {
            HardwareIdRev = String.Empty;
            if (String.IsNullOrEmpty(header))
            {
                return false;
            }
            string[] parts = header.Split(',');
            Int16 hwId, boardRev;
            if (parts.Length < 2 || !Int16.TryParse(parts[0], out hwId) || !Int16.TryParse(parts[1], out boardRev))
            {
                return false;
            }
            FormatHdwIdAsString(hwId, boardRev, ref HardwareIdRev);
            return true;
        }

        /// <summary>
        /// Writes the hardware id and board revision as "hwid.rev", e.g. 12 and 3 give "12.3".
        /// </summary>
        public static void FormatHdwIdAsString(Int16 hwId, Int16 boardRev, ref string target)
        {
            target = hwId.ToString() + "." + boardRev.ToString();
        }
    }
}
