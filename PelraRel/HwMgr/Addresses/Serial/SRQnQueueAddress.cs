/*
 * Drives an interrupt wait through Ctrl function codes on a serial address whose plain reads and
 * writes do nothing. QueueOnInterrupt blocks in the buffer manager on a private control block that
 * carries a wait event and an abort event, and ForceInterruptReturn sets that abort event.
 * ReleaseInterrupt and SetInterrupt use the inherited blocking I/O with no timeout. SetInterrupt
 * with null data also closes a gate event that holds back later QueueOnInterrupt calls until a
 * SetInterrupt with non-null data opens it again. The attribute names SRQnQueueRamAddress as the
 * type used for simulation.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial
{
    [XmlType("SRQnQueue")]
    [SimulationType(typeof(SRQnQueueRamAddress))]
    public class SRQnQueueAddress : SerialAddress, IDisposable
    {
        const byte AbortReturn = 0xff;
        /// <summary>
        /// Control block used only by queueOnInterrupt, apart from the inherited BufferIoCtrl used
        /// by the other calls; the constructor adds the wait and abort events to its Events list.
        /// </summary>
        private SerialAddressBufferMgr.IoCtrlStruct m_IoCtrl;
        private ManualResetEvent m_AbortWaitEvent;
        private ManualResetEvent m_WaitEvent;
        private bool m_IsDisposed = false;
        /// <summary>
        /// Gate checked before each QueueOnInterrupt: while it is reset, queueing callers block in
        /// Ctrl.
        /// </summary>
        private ManualResetEvent m_DisableEvent;

        public SRQnQueueAddress(HardwareDevice hdwIn, System.Threading.EventWaitHandle abortHandle) : base(hdwIn, abortHandle)
        {
            m_IoCtrl = new SerialAddressBufferMgr.IoCtrlStruct();
            m_AbortWaitEvent = new ManualResetEvent(false);
            m_WaitEvent = new ManualResetEvent(false);
            // Starting in the set state means QueueOnInterrupt does not block before the first
            // SetInterrupt call.
            m_DisableEvent = new ManualResetEvent(true); // considered set
            m_IoCtrl.Events.Add(m_WaitEvent);
            m_IoCtrl.Events.Add(m_AbortWaitEvent);
        }

        public override AccessType DefaultAccess
        {
            get { return AccessType.WriteOnly; }
        }

        /// <summary>
        /// Releases the private control block and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            if (!m_IsDisposed)
            {
                m_IoCtrl.Dispose();
                GC.SuppressFinalize(this);
            }
        }

        public override int Ctrl(int function, ref object data)
        {
            // Function codes not matched below are handed back unchanged as the result.
            int retVal = function;

            switch (function)
            {
                case BufferIoFuncCodes.QueueOnInterrupt:
                    // Blocks with no timeout while SetInterrupt has closed the gate, so the queue
                    // call waits until interrupts are enabled again.
                    m_DisableEvent.WaitOne();
                    retVal = queueOnInterrupt(function, data);
                    break;

                case BufferIoFuncCodes.ReleaseInterrupt:
                    retVal = releaseInterrupt(function);
                    break;

                case BufferIoFuncCodes.SetInterrupt:
                    // Only a null reference closes the gate: a boxed zero is non-null and opens
                    // it, even though setInterrupt converts both null and 0 to the value 0.
                    if (data == null)
                    {
                        m_DisableEvent.Reset();
                    }
                    else
                    {
                        m_DisableEvent.Set();
                    }
                    retVal = setInterrupt(function, data);
                    break;

                case BufferIoFuncCodes.ForceInterruptReturn:
                    // The result is taken from the event's Set call; when it returns false, the
                    // last Win32 error code is returned.
                    if (m_AbortWaitEvent.Set())
                    {
                        retVal = NtStatusCodes.Success;
                    }
                    else
                    {
                        retVal = Marshal.GetLastWin32Error();
                    }
                    break;
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Plain value transfers are not used on this address: writes are discarded and reads yield
        /// zero.
        /// </summary>
        protected override void vwrite(byte value, uint bitEnable = 0u) { }
        protected override void vwrite(ushort value, uint bitEnable = 0u) { }
        protected override void vwrite(uint value, uint bitEnable = 0u) { }
        protected override void vwrite(ulong value, uint bitEnable = 0u) { }
        protected override void vread(out byte rtrn) { rtrn = 0; }
        protected override void vread(out ushort rtrn) { rtrn = 0; }
        protected override void vread(out uint rtrn) { rtrn = 0; }
        protected override void vread(out ulong rtrn) { rtrn = 0; }
        private int queueOnInterrupt(int function, object data)
        {
            int retVal = 0;

            // Convert turns null data into 0, and a negative or non-numeric value throws here,
            // outside the try below, so that exception reaches the caller. The later cast to int
            // turns uint.MaxValue into -1, the same value the other calls in this class pass to
            // wait without a timeout.
            uint timeout = Convert.ToUInt32(data);
            // Both events are reset first so that a Set left from an earlier ForceInterruptReturn
            // or wait is not carried into this one.
            m_AbortWaitEvent.Reset();
            m_WaitEvent.Reset();
            // Any exception from the wait is logged with a timestamp and swallowed, and the method
            // then returns 0.
            try
            {
                // Wait for the interrupt
                retVal = BufferMgr.IoCtrlWait((uint)function, null, 0, null, 0, m_IoCtrl, (int)timeout);
            }
            catch (Exception e)
            {
                SerialAddressBufferMgr.TimeStampRuntimeError("SRQnQueueAddress::queueOnInterrupt, " + e.Message);
            }
            return retVal;
        }

        private int releaseInterrupt(int function)
        {
            int retVal = 0;

            // Prepares the inherited BufferIoCtrl for blocking use before each wait that passes
            // it.
            SetupBlockingIo();
            try
            {
                retVal = BufferMgr.IoCtrlWait((uint)function, null, 0, null, 0, BufferIoCtrl, -1);
            }
            catch (Exception e)
            {
                SerialAddressBufferMgr.TimeStampRuntimeError("SRQnQueueAddress::releaseInterrupt, " + e.Message);
            }
            return retVal;
        }

        private int setInterrupt(int function, object data)
        {
            int retVal = 0;
            // Null data converts to 0, and the value goes to the driver as a 4-byte input buffer.
            Int32 inData = Convert.ToInt32(data);
            SetupBlockingIo();
            try
            {
                BufferMgr.IoCtrlWait((uint)function, inData, 4, null, 0, BufferIoCtrl, -1);
            }
            catch (Exception e)
            {
                SerialAddressBufferMgr.TimeStampRuntimeError("SRQnQueueAddress::setInterrupt, " + e.Message);
            }
            return retVal;
        }
    }
}
