/*
 * Holds a caller-supplied array of eeprom addresses and exposes it whole or by index; the array
 * reference is stored as given.
 */
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
	internal class EeAddressArray
	{
        public EeAddressArray(HardwareDevice hdwDeviceIn, IEepromAddress[] addressesIn)
		{
			m_addresses = addressesIn;
		}

		public IEepromAddress[] Addresses
		{
			get { return ( m_addresses ); }
		}

		public IEepromAddress this[int index]
		{
			get { return ( m_addresses[index] ); }
		}

        private IEepromAddress[] m_addresses;
	}
}
