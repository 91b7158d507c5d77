/*
 * Wraps one serial bus handle and a set of per-chip address objects used to read and write devices
 * on that bus. The constructor opens the bus. Each create method then builds a SerialDevice on it
 * for a card and sub-address, configures a chip-specific address object and calls Init. After
 * that, the matching read or write methods use that object. The create call must come first,
 * because until then the address field is null. The device field holds only the most recently
 * created SerialDevice.
 */
namespace Cypress_USB
{
    using HwMgr.Addresses.I2C;
    using HwMgr.Addresses.Serial;
    using HwMgr.Devices;
    using System;

    public class I2CAccess
    {
        /// <summary>
        /// One address object per chip type, and calling a create method again replaces the
        /// previous one.
        /// </summary>
        private I2CbusADM1178Address adADM1178Address;
        private AD7888Address ad7788Address;
        private I2CbusLTC1840Address adLTC1840Address;
        private SerialDevice device;
        private SerialBusDevice busDevice;
        private Sb2Address sb2Address;
        private I2CbusTmp102Address Tmp102Address;
        public I2CAccess()
        {
            using(PciDeviceAddressHelper helper=new PciDeviceAddressHelper())
            try
            {
                busDevice = new SerialBusDevice("Instrument Local Bus", @"\\.\InstrumentLocalBus", 0, "SPIEbusCtrl", -1, 0, helper);
            }
            catch (Exception ex)
            {
                // Failures are rethrown as a plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
        }
        //CPLD(SB2)
        public void createSb2Address(int cardAddr, int subAddr, int slave)
        {
            // Every device is named "slot1" whatever cardAddr is, and it replaces the shared
            // device field.
            device = new SerialDevice("slot1", busDevice, cardAddr, "");
            device.SubAddress = subAddr;
            sb2Address = new Sb2Address(device, null);
            sb2Address.Init();
        
            // SubAddress is assigned the slave number only after Init has run.
            sb2Address.SubAddress =(uint)slave;
          
        }
        //read
        public void readSb2Address(out byte value)
        {
            
            sb2Address.read(out value);
        }
        //write
        public void writeSb2Address(byte value)
        {
            sb2Address.write(value);
        }

        //TMP102
        public void createTMP102Address(int cardAddr, int subAddr, int slave,int WriteAddress,int ReadAddress)
        {
            device = new SerialDevice("slot1", busDevice, cardAddr, "");
            device.SubAddress = subAddr;
            Tmp102Address = new I2CbusTmp102Address(device, null);
            Tmp102Address.WriteAddress = WriteAddress;
            Tmp102Address.ReadAddress = ReadAddress;
            // TMP102 uses a BusFreq of 50000, while the ADM1178 and LTC1840 setups use 100000. All
            // three set Speed to 4125000 and set every property before Init.
            Tmp102Address.BusFreq = 50000;
            Tmp102Address.Speed.Value = 4125000;
            Tmp102Address.SlaveAddress = slave;
            Tmp102Address.Init();
        }

        //read
        public void readTMP102Value(out UInt32 value)
        {
            Tmp102Address.read(out value);
        }

        public void createADM1178Address(int cardAddr, int subAddr, int slave, int WriteAddress, int ReadAddress)
        {
            device = new SerialDevice("slot1", busDevice, cardAddr, string.Empty);
            device.SubAddress = subAddr;
            adADM1178Address = new I2CbusADM1178Address(device, null);
            adADM1178Address.WriteAddress = WriteAddress;
            adADM1178Address.ReadAddress = ReadAddress;
            adADM1178Address.BusFreq = 100000;
            adADM1178Address.Speed.Value = 4125000;
            adADM1178Address.SlaveAddress = slave;
            adADM1178Address.Init();
        }

        public void createLTC1840Address(int cardAddr, int subAddr, int slave, int WriteAddress, int ReadAddress, int registerAddr)
        {
            device = new SerialDevice("slot1", busDevice, cardAddr, string.Empty);
            device.SubAddress = subAddr;
            adLTC1840Address = new I2CbusLTC1840Address(device, null);
            adLTC1840Address.WriteAddress = WriteAddress;
            adLTC1840Address.ReadAddress = ReadAddress;
            adLTC1840Address.SlaveAddress = slave;
            adLTC1840Address.BusFreq = 100000;
            adLTC1840Address.Speed.Value = 4125000;
            // The cast keeps the low 8 bits, so 0x1A5 becomes 0xA5.
            adLTC1840Address.RegisterAddress = (byte)registerAddr;
            adLTC1840Address.Init();
        }

        public void creadAD7788(int cardAddr, int subAddr)
        {
            device = new SerialDevice("slot1", busDevice, cardAddr, string.Empty);
            device.SubAddress = subAddr;
            ad7788Address = new AD7888Address(device, null);
            ad7788Address.Init();
            // SubAddress is fixed to 7 after Init, so cardAddr and subAddr only select the
            // SerialDevice.
            ad7788Address.SubAddress = 7;
        }

        /// <summary>
        /// Writes through the ADM1178 address object, so createADM1178Address must have run first.
        /// The cast keeps the low 8 bits, so 300 is sent as 44.
        /// </summary>
        public void writeValue(int value)
        {
            adADM1178Address.write((byte)value);
        }

        /// <summary>
        /// Also reads from the ADM1178 address object, not from the TMP102 or LTC1840 ones.
        /// </summary>
        public void readValue(out uint value)
        {
            adADM1178Address.read(out value);
        }
        public void read7788( out uint value)
        {
            ad7788Address.read(out value);
        }
        /// <summary>
        /// Requires createLTC1840Address first, and it uses the register address fixed at creation.
        /// </summary>
        public void readLTC1840(out byte value)
        {
            adLTC1840Address.read(out value);
        }
        public void writeLTC1840(byte value)
        {
            adLTC1840Address.write(value);
        }
    }
}
