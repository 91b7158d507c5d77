/*
 * Reads one channel of a converter behind the Xilinx SPI bridge: it first writes a channel-select
 * word, then performs a 32-bit read and returns the low 16 bits. It reuses the register-word masks
 * of its parent. It calls the non-virtual vwriteInternal and vreadInternal because its own write
 * overloads all throw. The reported size is fixed at two bytes.
 */
using System;

using PelraRel.Physics.Logging;
using HwMgr.Devices;

namespace HwMgr.Addresses.Usb {
    [XmlType("FtdiUsbToXilinxSpiAD7888")]
    public class FT4232hToXilinxSpiToAD7888Address : FT4232hToXilinxSpiRegAddress {
        public const int ReadBytes = 2;

        const int mc_RegisterStart = 8;
        const int mc_RegisterWidth = 8;
        const int mc_RegisterMask = 0x38;  //bits 5:3 of the register address define channel to read
        const int mc_RegisterShift = 3;
        const int mc_DataStart = 0;
        const int mc_DataWidth = 16;
        const int mc_CommonControlBytes = 5;
        const int mc_CommonControlBits = 33;

        private uint m_SimSize = ReadBytes;

        public FT4232hToXilinxSpiToAD7888Address(HardwareDevice devIn) : base(devIn) { }

        [XmlProperty("size")]
        public override uint Size { get { return ReadBytes; } set { m_SimSize = value; } }
        public override AccessType DefaultAccess { get { return AccessType.ReadOnly; } }

        public override void Init() {
            base.Init();

            // base.Init has already built m_RegisterMask from the unshifted RegisterNum, so the
            // shift below affects only later readers of RegisterNum. Each further Init call shifts
            // it again: 2 becomes 16, then 128.
            Width = 32;

            RegisterNum = RegisterNum << mc_RegisterShift;
        }

        /// <summary>
        /// Logs two informational traces on every call, then truncates the 16-bit reading: 0x0ABC
        /// becomes 0xBC.
        /// </summary>
        protected override void vread(out byte rtrn) {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "MuxAdcAddress::vread(byte&) size mismatch");
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "  WARNING: Potential return magnitude loss");
            ushort rtrnLong;
            vread(out rtrnLong);
            rtrn = (byte)rtrnLong;
        }

        protected override void vread(out ushort rtrn) {
            //Enable ADC (Deassert chip select)
            vwriteInternal((uint)m_RegisterMask); //register specifies active channel
            
            //Now Read the ADC
            uint rtrnLong;
            vreadInternal(out rtrnLong);
            // Keeps the low 16 bits of the 32-bit read: received bytes 00 00 0A BC give 0x0ABC.
            rtrn = (ushort)rtrnLong;
        }
        protected override void vread(out uint rtrn) {
            ushort rtrnShort;
            vread(out rtrnShort);
            // The wider reads zero-extend the 16-bit result.
            rtrn = rtrnShort;
        }
        protected override void vread(out ulong rtrn) {
            ushort rtrnShort;
            vread(out rtrnShort);
            rtrn = rtrnShort;
        }
        protected override void vwrite(byte value, uint bitEnable = 0) {
            // Debug builds stop at the assertion; release builds go straight to the exception.
            System.Diagnostics.Debug.Assert(false);
            throw new System.Exception("FT4232hToXilinxSpiToAD7888Address::vwrite is unsupported");
        }
        protected override void vwrite(ushort value, uint bitEnable = 0) {
            System.Diagnostics.Debug.Assert(false);
            throw new System.Exception("FT4232hToXilinxSpiToAD7888Address::vwrite is unsupported");
        }
        protected override void vwrite(uint value, uint bitEnable = 0) {
            System.Diagnostics.Debug.Assert(false);
            throw new System.Exception("FT4232hToXilinxSpiToAD7888Address::vwrite is unsupported");
        }
        protected override void vwrite(ulong value, uint bitEnable = 0) {
            System.Diagnostics.Debug.Assert(false);
            throw new System.Exception("FT4232hToXilinxSpiToAD7888Address::vwrite is unsupported");
        }
    }
}
