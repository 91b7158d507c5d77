/*
 * Holds the packet count and size, two one-byte flags and a baud rate for a transfer.
 */
using System;

using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace HwMgr.Addresses
{
    public struct SpieDataHeader
    {
        //32 bits
        public int packetCount;

        //32 bits
        public int packetSize;

        /// <summary>
        /// U1 marshals each flag as one byte, not as a four-byte BOOL.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public bool useDTL;

        [MarshalAs(UnmanagedType.U1)]
        public Boolean useDSCKL;

        //32 bits
        public uint baudRate;
    }
}
