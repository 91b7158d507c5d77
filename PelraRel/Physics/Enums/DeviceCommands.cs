using System;
using HwMgr.Addresses.Serial;

namespace PelraRel.Physics.Enums
{
    /// <summary>
    /// Function codes for Latch.Ctrl on the ILB latches. The 0x0D04xxxx codes act on the local
    /// buffer manager and the 0x0022xxxx codes pass to the driver, as BusSyncAddress and
    /// SRQnQueueAddress decode them.
    /// </summary>
    public static class DeviceCommands
    {
        /// <summary>Turns buffered (queued) writes on (BusSync).</summary>
        public const int SET_BUFFER_QUEUE_ON = 0x0D040001;
        /// <summary>Turns buffered writes off (BusSync).</summary>
        public const int SET_BUFFER_QUEUE_OFF = 0x0D040002;
        /// <summary>Returns the bytes waiting in the buffer queue (BusSync).</summary>
        public const int GET_BUFFER_Q_CNT = 0x0D040003;
        /// <summary>Reads the 32-bit hardware ID, vendor in the low half, device in the high half.</summary>
        public const int GET_HW_ID = 0x00226038;           // SerialBusDevice.SpieId
        /// <summary>Enables (1) or disables (0) the SRQ_n interrupt (SRQnQueue).</summary>
        public const int SET_ILB_INTERRUPT_FLAG = BufferIoFuncCodes.SetInterrupt;
        /// <summary>Waits for the SRQ_n interrupt; data is the timeout in ms, 0 on an interrupt (SRQnQueue).</summary>
        public const int GET_INTERRUPT_STATUS = BufferIoFuncCodes.QueueOnInterrupt;
    }
}
