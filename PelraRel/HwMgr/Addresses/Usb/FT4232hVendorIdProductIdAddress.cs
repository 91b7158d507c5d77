/*
 * Reads and programs the vendor and product IDs in an FTDI device's EEPROM as one 32-bit value,
 * with the vendor ID in the upper 16 bits and the product ID in the lower 16. A read returns
 * built-in default IDs when the EEPROM read reports any error. A write first reads the EEPROM so
 * the other stored fields are kept, and fills in defaults when that read returns status 15. It
 * then programs the whole structure back.
 */
using System;

using HwMgr.Devices;

namespace HwMgr.Addresses.Usb {
    [XmlType("FtdiVendorIdProductId")]
    public class FT4232hVendorIdProductIdAddress : Address {
        /// <summary>
        /// Four bytes, so byte and ushort accesses throw. The ulong forms go through the uint ones:
        /// reads are zero-extended and writes drop the upper half.
        /// </summary>
        const uint mc_Size = 4;
        const uint mc_VendorIdOffset = 12;
        const uint mc_DeviceIdOffset = 14;
        const ushort mc_DefaultVendorId = 0x0403;
        const ushort mc_DefaultDeviceId = 0x6011;
        FtdiUsbDevice m_UsbDevice;


        public FT4232hVendorIdProductIdAddress(HardwareDevice devIn) : base(devIn) {
            // The as cast leaves m_UsbDevice null for any other device type, and each EEPROM call
            // then throws NullReferenceException.
            m_UsbDevice = devIn as FtdiUsbDevice;
        }

        public override uint Size { get { return mc_Size; } set { } }
        public override AccessType DefaultAccess { get { return AccessType.ReadWrite; } }

        protected override void vread(out byte rtrn) {
            throw new Exception("FT4232hVendorIdProductIdAddress::vread: data size too small");
        }
        protected override void vread(out ushort rtrn) {
            throw new Exception("FT4232hVendorIdProductIdAddress::vread: data size too small");
        }

        protected override void vread(out uint rtrn) {
            FtdiUsbDevice.Ft_Program_Data eeData = new FtdiUsbDevice.Ft_Program_Data();

            // As in the write path, the signature and version fields are set before the read. The
            // string fields are set to empty before the call and to null after it.
            eeData.Manufacturer = string.Empty;
            eeData.ManufacturerId = string.Empty;
            eeData.Description = string.Empty;
            eeData.SerialNumber = string.Empty;
            eeData.Signature1 = 0x00000000;
            eeData.Signature2 = 0xffffffff;
            eeData.Version = 0x00000004;  // EEPROM structure with FT4232H extensions
            uint status = m_UsbDevice.FT_EERead(ref eeData);
            eeData.Manufacturer = null;
            eeData.ManufacturerId = null;
            eeData.Description = null;
            eeData.SerialNumber = null;

            ushort vendorId, productId;
            // A failed read raises no error; any nonzero status yields the default IDs instead.
            if (status == 0) {
                vendorId = eeData.VendorId;
                productId = eeData.ProductId;
            } else {
                vendorId = mc_DefaultVendorId;
                productId = mc_DefaultDeviceId;
            }

            // Vendor 0x1234 and product 0x5678 give 0x12345678.
            rtrn = (uint)((vendorId << 16) | productId);
        }
        protected override void vread(out ulong rtrn) {
            uint rtrnInt;
            vread(out rtrnInt);
            // Zero-extends the packed IDs into the ulong.
            rtrn = rtrnInt;
        }

        protected override void vwrite(byte value, uint bitEnable = 0) {
            throw new Exception("FT4232hVendorIdProductIdAddress::vwrite: data size too small");
        }
        protected override void vwrite(ushort value, uint bitEnable = 0) {
            throw new Exception("FT4232hVendorIdProductIdAddress::vwrite: data size too small");
        }

        protected override void vwrite(uint value, uint bitEnable = 0) {
            uint status = 0;

            // 0x12345678 splits into vendor 0x1234 and product 0x5678.
            ushort vendorId = (ushort)((value >> 16) & 0xFFFF);
            ushort productId = (ushort)(value & 0xFFFF);

#pragma warning disable 162	// Stop warning "Unreachable code detected"
            bool eraseEE = false;

            if (eraseEE) {
                status = m_UsbDevice.FT_EraseEe();
            } else {
                FtdiUsbDevice.Ft_Program_Data ftdiData = new FtdiUsbDevice.Ft_Program_Data();

                string manufacturer = string.Empty;
                string manufacturerId = string.Empty;
                string description = string.Empty;
                string serialNumber = string.Empty;

                ftdiData.Signature1 = 0x00000000;
                ftdiData.Signature2 = 0xffffffff;
                ftdiData.Version = 0x00000004;  // EEPROM structure with FT4232H extensions
                ftdiData.Manufacturer = manufacturer;
                ftdiData.ManufacturerId = manufacturerId;
                ftdiData.Description = description;
                ftdiData.SerialNumber = serialNumber;

                // Reading first keeps every field other than the two IDs at its stored value when
                // the EEPROM is readable.
                status = m_UsbDevice.FT_EERead(ref ftdiData);
                if (status == 15) {
                    // For first programming, FT4232H EEPROM will be all blank and EEPROM read will fail.
                    // Fill out required fields with programming defaults.
                    ftdiData.VendorId = vendorId;
                    ftdiData.ProductId = productId;
                    ftdiData.Manufacturer = "EXAMPLECO";
                    ftdiData.ManufacturerId = "EX";
                    ftdiData.Description = "Multiport Adapter";
                    ftdiData.SerialNumber = "EX000001";

                    ftdiData.MaxPower = 44;   // 44 x 2 mA = 88 mA
                    ftdiData.PnP = 1;
                    ftdiData.SelfPowered = 1;
                    ftdiData.SerNumEnable8 = 1;
                    ftdiData.USBVersionEnable = 1;
                    ftdiData.USBVersion = 0x0200;
                } else if (status == 0) {
                    // Fill out required fields with read data.
                    ftdiData.VendorId = vendorId;
                    ftdiData.ProductId = productId;
                } else {
                    // Any other read status throws before programming, so the EEPROM is left as it
                    // was.
                    throw new Exception("FT4232hVendorIdProductIdAddress::vwrite: EEPROM read failed, status " + status);
                }

                // A failed program status raises an error.
                status = m_UsbDevice.FT_EeProgram(ftdiData);
                if (status != 0) {
                    throw new Exception("FT4232hVendorIdProductIdAddress::vwrite: EEPROM program failed, status " + status);
                }

                manufacturer = null;
                manufacturerId = null;
                description = null;
                serialNumber = null;
            }
#pragma warning restore 162	// Restore stop warning "Unreachable code detected"
        }
        protected override void vwrite(ulong value, uint bitEnable = 0) {
            // The upper 32 bits are discarded before the 32-bit write.
            vwrite((uint)(value & 0xFFFFFFFF));
        }
    }
}
