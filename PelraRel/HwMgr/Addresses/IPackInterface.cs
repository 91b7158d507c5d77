/*
 * Pairs a 16-bit command value with a 64-bit data value.
 */
using System;

namespace HwMgr.Addresses
{
    public interface IPackInterface
    {
        UInt16 cmdVal { get; set; }

        UInt64 dataVal { get; set; }
    }
}
