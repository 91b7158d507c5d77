using System;
using HwMgr.Addresses.Serial;

namespace PelraRel.Physics.Enums
{
    /// <summary>
    /// ILB control requests that SRQnQueueAddress handles locally.
    /// </summary>
    public enum IlbControlCommand
    {
        /// <summary>Wakes a waiting interrupt queue so that it returns.</summary>
        ILB_CANCEL_INTERRUPT = BufferIoFuncCodes.ForceInterruptReturn
    }
}
