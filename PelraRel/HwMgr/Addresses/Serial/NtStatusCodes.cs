using System;

namespace HwMgr.Addresses.Serial
{
    /// <summary>
    /// NTSTATUS values that the Ctrl functions of the interrupt queue addresses return.
    /// </summary>
    public static class NtStatusCodes
    {
        public const int Success = 0;   // STATUS_SUCCESS
    }
}
