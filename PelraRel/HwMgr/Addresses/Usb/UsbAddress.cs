/*
 * Abstract base for USB addresses. The two-argument constructor stores an abort wait handle, which
 * the one-argument constructor leaves null.
 */
using System.Threading;

using HwMgr.Devices;

namespace HwMgr.Addresses.Usb {
    public abstract class UsbAddress : Address {
        protected EventWaitHandle m_AbortHandle;

        public UsbAddress(HardwareDevice devIn)
            : base(devIn) {
        }

        public UsbAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn) {
            m_AbortHandle = abortHandle;
        }
    }
}
