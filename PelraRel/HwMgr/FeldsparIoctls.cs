/*
 * Holds the Windows IOCTL codes and WBDIF command bytes for the Feldspar driver, along with the
 * CTL_CODE fields those IOCTL values are built from.
 */
namespace HwMgr
{
    /// <summary>
    /// Native Feldspar Constants
    /// Used by Feldspar 
    /// </summary>
    public class FeldsparIoctls
    {
        public const uint FILE_DEVICE_UNKNOWN = 34;
        public const uint METHOD_BUFFERED = 0;
        public const uint METHOD_OUT_DIRECT = 2;
        public const uint FILE_READ_DATA = 1;
        public const uint FILE_WRITE_DATA = 2;

        /// <summary>
        /// Each IOCTL follows CTL_CODE, (device &lt;&lt; 16) | (access &lt;&lt; 14) | (function
        /// &lt;&lt; 2) | method: here 0x22 is FILE_DEVICE_UNKNOWN, access 2 is FILE_WRITE_DATA,
        /// function is 0xA01 and method 0 is METHOD_BUFFERED.
        /// </summary>
        public const uint FELDSPAR_WBDIF_IOCTL_RESET = 0x22A804; // 0x22 - device number
        public const uint FELDSPAR_WBDIF_IOCTL_START_LOAD = 0x226808;
        public const uint FELDSPAR_WBDIF_IOCTL_LOAD = 0x22A80C;
        public const uint FELDSPAR_WBDIF_IOCTL_END_LOAD = 0x22A80C;
        public const uint FELDSPAR_WBDIF_IOCTL_PING = 0x22A814;
        public const uint FELDSPAR_WBDIF_IOCTL_BIND = 0x22A818;
        public const uint FELDSPAR_WBDIF_IOCTL_WAIT_FOR_IDLE = 0x22A81C;
        public const uint FELDSPAR_WBDIF_IOCTL_SEND_IOB_MESSAGE = 0x22A820;
        /// <summary>
        /// The 0x226 prefix instead of 0x22A sets the access field to 1 (FILE_READ_DATA), so this
        /// request needs a handle with read access instead of write access.
        /// </summary>
        public const uint FELDSPAR_WBDIF_IOCTL_GET_IOB_MESSAGE = 0x226824;
        public const uint FELDSPAR_WBDIF_IOCTL_NUM_READ = 0x226828;
        public const uint FELDSPAR_WBDIF_IOCTL_GET_PATH = 0x22682C;
        /// <summary>
        /// The low two bits are 2, which selects METHOD_OUT_DIRECT, so the output buffer is locked
        /// and passed directly instead of copied.
        /// </summary>
        public const uint FELDSPAR_WBDIF_IOCTL_DMA = 0x226832;
        
        public const byte feldsparWBDIFReceiverId = 0;
        public const byte feldsparWBDIFNopCommand = 0;
        public const byte feldsparWBDIFReadRegistersCommand = 1;
        public const byte feldsparWBDIFWriteRegistersCommand = 2;
        public const byte feldsparWBDIFWaitCommand = 3;
        public const byte feldsparWBDIFReadDataCommand = 4;
        public const byte feldsparWBDIFSetVersion = 5;
        public const byte feldsparWBDIFWriteDataCommand = 6;
        public const byte feldsparWBDIFReadEepromCommand = 7;
        public const byte feldsparWBDIFWriteEepromCommand = 8;
        public const byte feldsparWBDIFFlushDataCommand = 0x10;
        public const byte feldsparWBDIFDataAvailCommand = 0x11;

        public const uint FeldsparIobReset = 0x00000001;
    }
}
