using System;
using System.Collections.Generic;
using HwMgr.Latches;
using HwMgr.Addresses.Eeprom;

namespace HwMgr.Devices
{
    /// <summary>
    /// Holds the latch tables by reference, so later changes to them are seen by SetInfo.
    /// </summary>
    public class InstrumentConfig
    {
        private SortedDictionary<String, Latch> latches;
        private SortedDictionary<String, EepromLatch> eeLatches;

        public InstrumentConfig(SortedDictionary<String, Latch> lch, SortedDictionary<String, EepromLatch> eeLch)
        {
            latches = lch;
            eeLatches = eeLch;
        }

        /// <summary>
        /// SetInfo saves the information in the EEPROM Header.
        /// This version looks for the key in the latch matching the input key.
        /// </summary>
        /// <param name="key">Location in EepromLatch</param>
        /// <param name="idInfo">Info written to EEPROM Header</param>
        /// <returns>true if successful else false.</returns>
        public bool SetInfo(Int32 key, String idInfo)
        {
            bool result = false;

            // Only the first matching latch is written; later matches are ignored.
            foreach (EepromLatch latch in eeLatches.Values)
            {
                // Latches flagged as headers are skipped; only non-header latches get a header
                // written.
                if (latch.IsHeader != EepromLatch.Header.False)
                    continue;

                // Bus type is not checked here, unlike the assembly-name overload.
                if (latch.SlotValue() == key)
                {
                    EepromHeader header = new EepromHeader(latch);
                    result = header.WriteHeader(idInfo);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// SetInfo saves the information in the EEPROM Header.
        /// This version looks for the assembly name and instance matching the one passed in.
        /// </summary>
        /// <param name="assemblyName">Latch Unique ID</param>
        /// <param name="idInfo">Info written to EEPROM Header</param>
        /// <param name="instance">Instance of the board.</param>
        /// <returns>true if successful else false.</returns>
        public bool SetInfo(String assemblyName, String idInfo, int instance)
        {
            bool result = false;

            foreach (EepromLatch latch in eeLatches.Values)
            {
                if (latch.IsHeader != EepromLatch.Header.False)
                    continue;

                // Only PCI and USB latches are searched; others never match, so false is returned.
                if ((latch.GetBusType() == EepromLatch.BusType.PciBus) || (latch.GetBusType() == EepromLatch.BusType.Usb))
                    if (latch.AssemblyID == assemblyName)
                        if (latch.Instance == instance)
                        {
                            EepromHeader header = new EepromHeader(latch);
                            // Result is false if no latch matches, otherwise whatever WriteHeader
                            // returns.
                            result = header.WriteHeader(idInfo);
                            break;
                        }
            }
            return result;
        }
    }
}
