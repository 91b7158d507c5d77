using System;

namespace HwMgr.Addresses.Eeprom
{
    /* Partial support for SPD: Only random read on write address supported. */

    public class EepromSPD : EepromPart
    {
        /// <summary>
        /// 16-bit command width and a 255 top address; only random read is supported.
        /// </summary>
        const byte pageLen = 16;
        const byte cmdBits = 16;
        const byte maxAdrs = 255;
        const byte writeEnable = 0x00;          // Not meaningful for I2C devices.
        const byte writeDisable = 0x00;         // Not meaningful for I2C devices.
        const byte writeOpCd = 0x00;            // Not meaningful for I2C devices.
        const byte readOpCd = 0x00;             // Not meaningful for I2C devices.
        const byte writeStat = 0x00;            // Not meaningful for I2C devices.
        const byte readStat = 0x00;             // Not meaningful for I2C devices.

        public override int CmdWidth
        {
            get { return cmdBits; }
        }

        public override int MaxByteAdrs
        {
            get { return maxAdrs; }
        }

        public override int BytesPerPage
        {
            get { return pageLen; }
        }

        public override UInt32 WriteEnableCmd
        {
            get { return writeEnable; }
        }

        public override UInt32 WriteDisableCmd
        {
            get { return writeDisable; }
        }

        public override UInt32 WriteCmd
        {
            get { return writeOpCd; }
        }

        public override UInt32 ReadCmd
        {
            get { return readOpCd; }
        }

        public override UInt32 ReadPageCmd
        {
            // Page reads are not supported for this part and throw.
            get { throw new NotSupportedException(); }
        }

        public override UInt32 WriteStatusCmd
        {
            get { return writeStat; }
        }

        public override UInt32 ReadStatusCmd
        {
            get { return readStat; }
        }
    }
}
