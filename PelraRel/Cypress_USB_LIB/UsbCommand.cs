/*
 * Names the I/O control codes for SPI and debug requests, using the same CTL_CODE layout as
 * DspCommand: device type 0x22 from bit 16, access in bits 14–15, function number in bits 2–13 and
 * transfer method in bits 0–1. The class holds only constants.
 */
using System;

namespace Cypress_USB_LIB
{
    public class UsbCommand
    {
        /*
               * Define a structure to get the  pipes configured for the AF device 
               * 
           */
        public const UInt32 FILE_DEVICE_UNKNOWN = 0x00000022;
        /*
                * Define some methods of transferring data between user buffers and drivers
                * 
                * 
         */
        public const UInt32 METHOD_BUFFERED = 0;
        public const UInt32 METHOD_IN_DIRECT = 1;
        public const UInt32 METHOD_OUT_DIRECT = 2;
        public const UInt32 METHOD_NEITHER = 3;

        /*
         * Define some access rights to the device to be installed
         * 
        */
        public const UInt32 FILE_ANY_ACCESS = 0;
        public const UInt32 FILE_READ_ACCESS = 1;
        public const UInt32 FILE_WRITE_ACCESS = 2;
        /*
         * SPI Operation
         * 
        */
        public const UInt32 SPIEREPORT = (FILE_DEVICE_UNKNOWN << 16) | (0x800 << 2) | METHOD_BUFFERED | (FILE_WRITE_ACCESS << 14);
        /// <summary>
        /// Write access adds 0x8000: 0x220000 | (0x800 &lt;&lt; 2 = 0x2000) | 0 | 0x8000 =
        /// 0x22A000, and each later function number adds 4 before its own method and access bits
        /// are applied.
        /// </summary>
        public const UInt32 SPIEWRITE = (FILE_DEVICE_UNKNOWN << 16) | (0x801 << 2) | METHOD_BUFFERED | (FILE_WRITE_ACCESS << 14);
        /// <summary>
        /// Read access adds 0x4000 instead: 0x220000 | 0x2008 | 0x4000 = 0x226008.
        /// </summary>
        public const UInt32 SPIEREAD = (FILE_DEVICE_UNKNOWN << 16) | (0x802 << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);
        /// <summary>
        /// METHOD_NEITHER sets both low bits: 0x220000 | 0x200C | 3 | 0x4000 = 0x22600F. SPIELSRQGO
        /// uses the same method with write access, giving 0x22A017.
        /// </summary>
        public const UInt32 SPIELSRQWAIT = (FILE_DEVICE_UNKNOWN << 16) | (0x803 << 2) | METHOD_NEITHER | (FILE_READ_ACCESS << 14);
        public const UInt32 SPIELSRQSET = (FILE_DEVICE_UNKNOWN << 16) | (0x804 << 2) | METHOD_BUFFERED | (FILE_WRITE_ACCESS << 14);
        public const UInt32 SPIELSRQGO = (FILE_DEVICE_UNKNOWN << 16) | (0x805 << 2) | METHOD_NEITHER | (FILE_WRITE_ACCESS << 14);
        public const UInt32 SPIEBUSBAUD = (FILE_DEVICE_UNKNOWN << 16) | (0x806 << 2) | METHOD_BUFFERED | (FILE_WRITE_ACCESS << 14);
        public const UInt32 SPIECLOCK = (FILE_DEVICE_UNKNOWN << 16) | (0x807 << 2) | METHOD_BUFFERED | (FILE_WRITE_ACCESS << 14);
        public const UInt32 SPIEDSCKL = (FILE_DEVICE_UNKNOWN << 16) | (0x808 << 2) | METHOD_BUFFERED | (FILE_WRITE_ACCESS << 14);
        public const UInt32 SPIEDTL = (FILE_DEVICE_UNKNOWN << 16) | (0x809 << 2) | METHOD_BUFFERED | (FILE_WRITE_ACCESS << 14);
        public const UInt32 SPIELOOPQ = (FILE_DEVICE_UNKNOWN << 16) | (0x80A << 2) | METHOD_BUFFERED | (FILE_WRITE_ACCESS << 14);
        public const UInt32 SPIEREVISION = (FILE_DEVICE_UNKNOWN << 16) | (0x80B << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);
        public const UInt32 SPIESTATUS = (FILE_DEVICE_UNKNOWN << 16) | (0x80C << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);
        public const UInt32 SPIESIMULATION = (FILE_DEVICE_UNKNOWN << 16) | (0x80D << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);
        public const UInt32 SPIEID = (FILE_DEVICE_UNKNOWN << 16) | (0x80E << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);
        /// <summary>
        /// Function numbers jump from 0x80E to 0x811, so 0x80F and 0x810 are not assigned in this
        /// class. This code is 0x220000 | 0x2044 | 0x8000 = 0x22A044.
        /// </summary>
        public const UInt32 DBUGWRITE = (FILE_DEVICE_UNKNOWN << 16) | (0x811 << 2) | METHOD_BUFFERED | (FILE_WRITE_ACCESS << 14);
        public const UInt32 DBUGREAD = (FILE_DEVICE_UNKNOWN << 16) | (0x812 << 2) | METHOD_BUFFERED | (FILE_READ_ACCESS << 14);
    }
}
