/*
 * Exposes a write-only PCI register. Every read, and every byte, 16-bit or 64-bit write, throws.
 * Only 32-bit array writes reach the device, through MemWriteIntArray at the register's offset. A
 * write that starts at element 0 has one extra bit ORed into its first word for the device
 * transfer, and the caller's array gets its value back afterwards. Ctrl function 0 reports the
 * offset, and every other function goes to the base class.
 */
using System;

using HwMgr.Addresses;
using HwMgr.Devices;
using PelraRel.Physics.Logging;


namespace HwMgr.Addresses.Pci
{
    [XmlType("FeldsparPciFilterRegister")]  // Must match <type>XXXXXXXXXX</type> in the Address2Model
    [SimulationType(typeof(JumboRamAddress))]
    public class FeldsparPciFilterRegisterAddress : JumboPciAddress
    {

        #region Constructor
        public FeldsparPciFilterRegisterAddress(HardwareDevice devIn)
            :
            base(devIn, true)
        {
            // m_PciDevice is assigned only when the device is a PciDevice; otherwise this
            // constructor leaves it unset.
            if (devIn is PciDevice)
            {
                this.m_PciDevice = (PciDevice)devIn;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Function 0 returns the register offset cast to int; any other function code is handled
        /// by the base class.
        /// </summary>
        public override int Ctrl(int function, ref object data)
        {
            if (function == 0)
            {
                return (int)(this.m_Offset.Value);
            }
            else
            {
                return base.Ctrl(function, ref data);
            }
        }

        #endregion
        #region Protected Methods
        protected override void vread(Int32 count, Byte[] buffer, int startPos)
        {
            // Reads of every width throw, so the register's contents can't be read back through
            // this address.
            throw new Exception("FeldsparPciFilterRegisterAddress::vread: read from write only register requested");

        }

        protected override void vread(Int32 count, UInt16[] buffer, int startPos)
        {
            throw new Exception("FeldsparPciFilterRegisterAddress::vread: read from write only register requested");
        }

        protected override void vread(Int32 count, UInt32[] buffer, int startPos)
        {
            throw new Exception("FeldsparPciFilterRegisterAddress::vread: read from write only register requested");

        }

        protected override void vread(Int32 count, UInt64[] buffer, int startPos)
        {
            throw new Exception("FeldsparPciFilterRegisterAddress::vread: read from write only register requested");

        }

        protected override void vwrite(Int32 count, Byte[] value_array, int startPos)
        {
            // Only the UInt32 overload writes; byte, 16-bit and 64-bit writes all throw.
            throw new Exception("FeldsparPciFilterRegisterAddress::vwrite: illegal write size");

        }
        protected override void vwrite(Int32 count, UInt16[] value_array, int startPos)
        {
            throw new Exception("FeldsparPciFilterRegisterAddress::vwrite: illegal write size");
        }
        protected override void vwrite(Int32 count, UInt32[] value_array, int startPos)
        {
            // Keeps the caller's first word so it can be put back after the flagged device write
            // below.
            UInt32 desiredVal = value_array[0];

            // Count is clamped to the register's elements. With NumElements 4, startPos 1 and
            // count 5, count becomes 3. A startPos at or past NumElements writes nothing.
            if (count + startPos > this.NumElements)
            {
                count = this.NumElements - startPos;
            }
            if (startPos < this.NumElements)
            {
                if (startPos == 0)
                {
                    // Only the words sent to the device carry this bit. The restore that follows
                    // the write returns the caller's array to its original value.
                    value_array[0] = value_array[0] | 0x4000000;
               
                    this.m_PciDevice.MemWriteIntArray(value_array, (int)this.m_Offset.Value, count);
                    value_array[0] = desiredVal;
                }
                else
                {
                    // startPos is an element position, so it is scaled by the element size.
                    this.m_PciDevice.MemWriteIntArray(value_array, (int)(this.m_Offset.Value + startPos * sizeof(UInt32)), count);
                }
                
            }

        }

        protected override void vwrite(Int32 count, UInt64[] value_array, int startPos)
        {

            throw new Exception("FeldsparPciFilterRegisterAddress::vwrite: illegal write size");
        }
        #endregion

    }
}
