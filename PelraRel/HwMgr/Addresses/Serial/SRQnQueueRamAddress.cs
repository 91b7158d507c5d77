/*
 * Mirrors the interrupt-queue Ctrl protocol in memory, using two manual-reset events and an active
 * flag and doing no device I/O. QueueOnInterrupt resets both events, marks the address active and
 * blocks with no timeout. It returns 0 when ReleaseInterrupt sets the wait event and -1 when
 * ForceInterruptReturn sets the abort event. SetInterrupt only switches the active flag, and
 * ReleaseInterrupt acts only while that flag is true.
 */
using System;
using System.Threading;
using System.Xml.Serialization;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial
{
    public class SRQnQueueRamAddress : Address
    {
        private const short NumWaitEvents = 2;
        private const short AbortReturn = -1;

        /// <summary>
        /// Set by queueOnInterrupt and by a nonzero SetInterrupt, and cleared by a zero or null
        /// SetInterrupt.
        /// </summary>
        private bool activeFlag;
        private ManualResetEvent m_AbortWaitEvent;
        private ManualResetEvent m_WaitEvent;
        private ManualResetEvent[] m_WaitArray;
        public SRQnQueueRamAddress(HardwareDevice devIn)
            : base(devIn)
        {
            activeFlag = false;
            m_AbortWaitEvent = new ManualResetEvent(false);
            m_WaitEvent = new ManualResetEvent(false);
            // Array order matters: WaitAny returns index 0 for the wait event and 1 for the abort
            // event, and queueOnInterrupt maps those to 0 and -1.
            m_WaitArray = new ManualResetEvent[NumWaitEvents]{m_WaitEvent, m_AbortWaitEvent};
        }

        public override AccessType DefaultAccess
        {
            get { return AccessType.WriteOnly; }
        }

        public override int Ctrl(int function, ref object data)
        {
            // Unmatched codes, and ReleaseInterrupt while inactive, return the function code
            // unchanged.
            int retVal = function;

            switch (function)
            {
                case BufferIoFuncCodes.QueueOnInterrupt:
                    retVal = queueOnInterrupt();
                    break;

                case BufferIoFuncCodes.ReleaseInterrupt:
                    // A release while no wait is active is ignored. Because queueOnInterrupt
                    // resets the wait event, a release sent before queueing is lost in any case.
                    if (activeFlag)
                    {
                        if (m_WaitEvent.Set())
                        {
                            retVal = 0;
                        }
                        else
                        {
                            retVal = AbortReturn;
                        }
                    }
                    break;

                case BufferIoFuncCodes.SetInterrupt:
                    retVal = setInterrupt(data);
                    break;

                case BufferIoFuncCodes.ForceInterruptReturn:
                    if (m_AbortWaitEvent.Set())
                    {
                        retVal = 0;
                    }
                    else
                    {
                        retVal = AbortReturn;
                    }
                    break;
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Value transfers do nothing here: writes are dropped and reads return zero.
        /// </summary>
        protected override void vwrite(byte value, uint bitEnable = 0u) { }
        protected override void vwrite(ushort value, uint bitEnable = 0u) { }
        protected override void vwrite(uint value, uint bitEnable = 0u) { }
        protected override void vwrite(ulong value, uint bitEnable = 0u) { }
        protected override void vread(out byte rtrn) { rtrn = 0; }
        protected override void vread(out ushort rtrn) { rtrn = 0; }
        protected override void vread(out uint rtrn) { rtrn = 0; }
        protected override void vread(out ulong rtrn) { rtrn = 0; }
        private int queueOnInterrupt()
        {
            int retVal = 0;

            // Resetting before the wait discards signals from an earlier cycle, so only a release
            // or abort that comes after this point ends the wait.
            m_AbortWaitEvent.Reset();
            m_WaitEvent.Reset();
            activeFlag = true;
            // If both events are already set, WaitAny reports the lower index, so a release takes
            // precedence over an abort.
            int waitResult = WaitHandle.WaitAny(m_WaitArray, Timeout.Infinite);
            switch (waitResult)
            {
                case 0:
                    retVal = 0;
                    break;
                case 1:
                default:
                    retVal = AbortReturn;
                    break;
            }
            return retVal;
        }

        private int setInterrupt(object data)
        {
            int retVal = 0;
            // Convert.ToInt32 turns null into 0, so a null argument deactivates; a non-numeric
            // value throws to the Ctrl caller.
            int inData = Convert.ToInt32(data);
            if (inData == 0)
            {
                activeFlag = false;
            }
            else // 'any non-zero -> set'
            {
                activeFlag = true;
            }
            return retVal;
        }
    }
}
