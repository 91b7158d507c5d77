/*
 * Sets up the M24C512 EEPROM as a variant of the M24C32 driver. Size is 4, MaxAddress returns
 * ILB_MAX_PAUSE_COUNT and pages are 128 bytes; everything else comes from the base class.
 */
using System.Threading;
using HwMgr.Devices;
using PelraRel.Physics.Timing;

namespace HwMgr.Addresses.Eeprom
{
    [XmlType("M24C512Eeprom")]
    [SimulationType(typeof(M24C32VirtualEepromAddress))]
    public class I2CbusM24C512EepromAddress : I2CbusM24C32EepromAddress
    {
        public I2CbusM24C512EepromAddress(HardwareDevice hdwIn, EventWaitHandle abortHandle)
            : base(hdwIn, abortHandle)
        {
            Size = 4;     
        }

        public override int MaxAddress
        {
            get { return ILB_MAX_PAUSE_COUNT; }
        }

        protected override int PageSize { get { return 128; } }

    }
}
