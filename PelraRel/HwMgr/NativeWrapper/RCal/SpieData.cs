/*
 * Declares a C-style calendar time struct and a set of numeric result codes.
 */
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace HwMgr.NativeWrapper.RCal
{
    /// <summary>
    /// Fields follow the order of the C struct tm, and sequential layout keeps that order; Pack = 8
    /// adds no padding because every field is a 4-byte int, so the struct is 36 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct Tm
    {
        public int tm_sec;
        public int tm_min;
        public int tm_hour;
        public int tm_mday;
        public int tm_mon;
        public int tm_year;
        public int tm_wday;
        public int tm_yday;
        public int tm_isdst;
    }

    /// <summary>
    /// SUCCESS is zero and each failure is a distinct negative value from -1 to -23, so any result
    /// below zero means failure.
    /// </summary>
    public enum ErrorCode
    {
        SUCCESS = 0,
        E_DEVICE_NOT_FOUND = -1,
        E_FILE_NOT_FOUND = -2,
        E_UTILITY_MISSING = -3,
        E_SCPI_COMM_ERROR = -4,
        E_TRANSFER_FAILED = -5,
        E_HW_ISSUE = -6,
        E_SCPI_FORMAT_ISSUE = -7,
        E_INVALID_PARAMETER = -8,
        E_NO_MORE_DEVICES = -9,
        E_ERROR = -10,
        E_INVALID_HANDLE = -11,
        E_BAD_PARSE_FORMAT = -12,
        E_VALUE_OUT_OF_RANGE = -13,
        E_SCPI_TIMEOUT = -14,
        E_ABSOLUTE_POWER_CHARACTERIZATION_LOAD_FROM_DEVICE = -15,
        E_S21_CHARACTERIZATION_LOAD_FROM_DEVICE = -16,
        E_S22_CHARACTERIZATION_LOAD_FROM_DEVICE = -17,
        E_COULD_NOT_OPEN_FILE_FOR_WRITING = -18,
        E_COULD_NOT_WRITE_OR_CLOSE_FILE = -19,
        E_INVALID_RETURN_VALUE = -20,
        E_ABSOLUTE_POWER_PARSE_FROM_FILE = -21,
        E_S21_PARSE_FROM_FILE = -22,
        E_S22_PARSE_FROM_FILE = -23

    }

}
