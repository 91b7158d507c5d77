using System;
using System.Linq;

namespace HwMgr.Addresses.Usb {
    using Devices;

    /// <summary>
    /// This address type refers to a SCPI command no parameter
    /// </summary>
    [XmlType("InstrumentUsbScpiNoParam")]
    public class InstrumentUsbScpiNoParamAddress : InstrumentUsbScpiAddress {

        public InstrumentUsbScpiNoParamAddress(HardwareDevice devIn, System.Threading.EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        override public uint Size {
            get { return 1; }

            // The size is fixed at one, and any value assigned here is ignored.
            set { return; }
        }

        /// <summary>
        /// Property to indicate that this address is write only by default in XML setup.
        /// </summary>
        public override AccessType DefaultAccess {
            get { return AccessType.WriteOnly; }
        }

        /// <summary>
        /// Performs the specialized read operation.
        /// </summary>
        /// <param name="rtrn">User provided value variable to be populated from read operation.</param>
        protected override void doRead(out UInt64 rtrn) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Performs the specialized write operation.
        /// </summary>
        /// <param name="value">User provided value to be written for write operation.</param>
        protected override void doWrite(UInt64 value) {

            // The value is ignored; a write only sends the bare command.
            m_UsbDevice.DoCommand(Command);
        }
    }
}
