/*
 * Maps 16-bit counter values onto pairs of byte transfers of the compound base address, low byte
 * first, for both reads and writes. Wider writes are logged and cut to their low 16 bits, and
 * wider reads are zero-extended from a 16-bit read. The echo and info overloads assert in Debug
 * builds and return zero, since they are not meant to be called on this address.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using HwMgr.Devices;


namespace HwMgr.Addresses.Serial
{

    [XmlType("Spie8254Counter")]
    public class Spie8254CounterAddress : Sb2CompoundAddress
    {
        public Spie8254CounterAddress(HardwareDevice hdwIn, System.Threading.EventWaitHandle abortHandle) : base(hdwIn, abortHandle)
        {
        }
        public override AccessType DefaultAccess
        {
            get { return AccessType.WriteOnly; }
        }
        protected override void vwrite(byte value, uint bitEnable = 0u)
        {
            // The bit-enable argument is ignored, and 0 is always passed down.
            base.vwrite(value, 0u);
        }
        protected override void vwrite(ushort value, uint bitEnable = 0u)
        {
            // Splits the value into two byte writes, low byte then high: 0x1234 is written as 0x34
            // then 0x12. The read overload depends on this same order.
            byte[] data = new byte[2];
            data[0] = (byte)value;
            data[1] = (byte)(value >> 8);
            base.vwrite(data[0], 0u);
            base.vwrite(data[1], 0u);
        }
        protected override void vwrite(uint value, uint bitEnable = 0u)
        {
            PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Information, "Spie8254CounterAddress::vwrite(UInt32) size mismatch");
            PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");
            // Only the low 16 bits are kept: 0x00012345 is written as 0x2345, that is 0x45 then
            // 0x23.
            vwrite((ushort)value, 0u);
        }
        protected override void vwrite(ulong value, uint bitEnable = 0u)
        {
            PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Information, "Spie8254CounterAddress::vwrite(UInt32) size mismatch");
            PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");
            vwrite((ushort)value, 0u);
        }
        protected override void vread(out byte rtrn)
        {
            base.vread(out rtrn);
        }
        protected override void vread(out ushort rtrn)
        {
            // Reads two bytes in the order they are written, low then high, and combines them as
            // high << 8 | low: reading 0x34 then 0x12 gives 0x1234.
            Byte RegLow=0, RegHigh=0;
            base.vread(out RegLow);
            base.vread(out RegHigh);
            ushort result = RegHigh;
            result <<= 8;
            result |= RegLow;
            rtrn = result;
        }
        protected override void vread(out uint rtrn)
        {
            PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Verbose, "Spie8254CounterAddress::vread(UInt32&) size mismatch");
            ushort value;
            // The upper bits of the wider result are always zero, because only a 16-bit read is
            // made.
            vread(out value);
            rtrn = value;
        }
        protected override void vread(out ulong rtrn)
        {
            PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Verbose, "Spie8254CounterAddress::vread(UInt64&) size mismatch");
            ushort value;
            vread(out value);
            rtrn = value;
        }
        protected override int vecho(byte value, int pause, List<DataPacket> stream)
        {
            // In Debug builds this assertion fails as soon as it is called, and without it the
            // method returns 0.
            Debug.Assert(false);
            return 0;
        }
        protected override int vecho(ushort value, int pause, List<DataPacket> stream)
        {
            Debug.Assert(false);
            return 0;
        }
        protected override int vecho(uint value, int pause, List<DataPacket> stream)
        {
            Debug.Assert(false);
            return 0;
        }
        protected override int vecho(ulong value, int pause, List<DataPacket> stream)
        {
            Debug.Assert(false);
            return 0;
        }
        /// <summary>
        /// Like the echo overloads, these report a width of 0 and return 0.
        /// </summary>
        protected override int vinfo(byte value, int pause, out uint width)
        {
            Debug.Assert(false);
            width = 0;
            return 0;
        }
        protected override int vinfo(ushort value, int pause, out uint width)
        {
            Debug.Assert(false);
            width = 0;
            return 0;
        }
        protected override int vinfo(uint value, int pause, out uint width)
        {
            Debug.Assert(false);
            width = 0;
            return 0;
        }
        protected override int vinfo(ulong value, int pause, out uint width)
        {
            Debug.Assert(false);
            width = 0;
            return 0;
        }
    }
}
