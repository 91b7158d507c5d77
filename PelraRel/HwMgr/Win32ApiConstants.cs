/*
 * Gathers Win32 wait results, CreateFile flags and parameters, and system error codes, so managed
 * code can compare native return values and build CreateFile calls.
 */
using System;

namespace HwMgr
{
    /// <summary>
    /// Native Constants
    /// 
    /// Used mostly by the Cypress USB functions but also by the simple and Impulse
    /// functions.
    /// </summary>
    public class Win32ApiConstants
    {
        // Wait status code
        public const int WAIT_STATUS_0 = 0x00000000;
        /// <summary>
        /// 0x102 is 258, the same value as WaitConstants.WaitTimeout.
        /// </summary>
        public const int WAIT_TIMEOUT = 0x0000102;
        /// <summary>
        /// Native waits return the DWORD 0xFFFFFFFF on failure, and INFINITE has the same bit
        /// pattern, so both read as -1 in a signed int.
        /// </summary>
        public const int WAIT_FAILED = -1;
        public const int ERROR_SEM_TIMEOUT = 0x000000079;
        public const int Infinite = -1;
        
        // https://msdn.microsoft.com/en-us/library/windows/desktop/aa363858(v=vs.85).aspx
        // CreateFile flags
        public const UInt32 FILE_FLAG_WRITE_THROUGH = 0x80000000;
        /// <summary>
        /// Needed for asynchronous reads and writes with an OVERLAPPED structure, which OverlapInfo
        /// keeps; without this flag the I/O call blocks.
        /// </summary>
        public const UInt32 FILE_FLAG_OVERLAPPED = 0x40000000;
        public const UInt32 FILE_FLAG_NO_BUFFERING = 0x20000000;
        public const UInt32 FILE_FLAG_RANDOM_ACCESS = 0x10000000;
        public const UInt32 FILE_FLAG_SEQUENTIAL_SCAN = 0x08000000;
        public const UInt32 FILE_FLAG_DELETE_ON_CLOSE = 0x04000000;
        public const UInt32 FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;
        public const UInt32 FILE_FLAG_POSIX_SEMANTICS = 0x01000000;
        public const UInt32 FILE_FLAG_OPEN_REPARSE_POINT = 0x00200000;
        public const UInt32 FILE_FLAG_OPEN_NO_RECALL = 0x00100000;
        public const UInt32 FILE_FLAG_FIRST_PIPE_INSTANCE = 0x00080000;

        // CreateFile File Attributes
        public const UInt32 FILE_ATTRIBUTE_NORMAL = 0x00000080;

        // Error Codes returned winerror.h (winnt.h?)
        public const int Error_Success = 0x000000000;
        public const int Error_File_Not_Found = 0x000000002;
        /// <summary>
        /// The value is hex, so it is 22, not 16.
        /// </summary>
        public const int Error_Bad_Command = 0x000000016; // Bad Command
        public const int Error_Gen_Failure = 0x00000001F;
        public const int Error_Operation_Aborted = 0x0000003E3;
        public const int Error_Io_Incomplete = 0x0000003E4;
        /// <summary>
        /// 997 means an overlapped request was queued and will finish later, so it is not a
        /// failure.
        /// </summary>
        public const int Error_Io_Pending = 0x0000003E5;
        public const int Error_Device_Not_Connected = 0x00000048F;

        // CreateFile parameters
        public const UInt32 OPEN_EXISTING = 0x000000003;
        /// <summary>
        /// GENERIC_READ | GENERIC_WRITE gives 0xC0000000 for a read-write handle.
        /// </summary>
        public const UInt32 GENERIC_READ = 0x080000000;
        public const UInt32 GENERIC_WRITE = 0x040000000;
        public const UInt32 FILE_SHARE_READ = 0x000000001;
        public const UInt32 FILE_SHARE_WRITE = 0x000000002;
    }
}
