/*
 * Reads and writes a voltage setting as raw double bits packed in a UInt64. A read parses the
 * SYST:OLVOLT? reply straight into the overlay without applying Scale or Offset. A write places
 * SYST:OLVOLT between SYST:ADMINSTAT 1 and SYST:ADMINSTAT 0, reading one reply after each command.
 */
using System;

using System.Globalization;
using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("UsbPreampOverloadThresholdVoltage")]
    public class UsbPreampOverloadThresholdVAddress: WinUsbAddress
    {
        public UsbPreampOverloadThresholdVAddress(HwMgr.Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadOnly; }
        }

        [XmlProperty("scale")]
        public double Scale
        {
            get;
            set;
        }

        [XmlProperty("offset")]
        public double Offset
        {
            get;
            set;
        }

        protected override void doRead(out UInt64 rtrn)
        {
            DoubleUIntOverlay voltage = new DoubleUIntOverlay();

            string sendString = "SYST:OLVOLT?";
            m_UsbDevice.Send(sendString, sendString.Length, m_WritePipe);

            string recvBuf;
            int bytesTransferred;
            m_UsbDevice.Receive(out recvBuf, 64, out bytesTransferred, m_ReadPipe);
            // On a parse failure TryParse sets the field to 0.0, whose bit pattern comes back as
            // 0.
            double.TryParse(recvBuf.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out voltage.DoubleField);
            rtrn = voltage.UInt64Field;
        }

        protected override void doWrite(UInt64 value)
        {
            DoubleUIntOverlay voltage = new DoubleUIntOverlay();
            // The incoming value is treated as double bits, not as an integer, matching what a
            // read returns.
            voltage.UInt64Field = value;
            double vDbl = voltage.DoubleField;

            // Floors to four decimal places: 1.23456 becomes 1.2345, and -1.23456 becomes -1.2346.
            vDbl = Math.Floor(( vDbl * 10000.0)) / 10000.0;

            // ADMINSTAT 1 is sent before the new value and ADMINSTAT 0 after it; each reply is
            // read but never checked.
            string sendString = "SYST:ADMINSTAT 1";
            m_UsbDevice.Send(sendString, sendString.Length, m_WritePipe);

            string recvBuf;
            int bytesTransferred;
            m_UsbDevice.Receive(out recvBuf, 64, out bytesTransferred, m_ReadPipe);

            // ToString uses the invariant culture, so the decimal separator is always a period.
            sendString = "SYST:OLVOLT " + vDbl.ToString(CultureInfo.InvariantCulture);
            m_UsbDevice.Send(sendString, sendString.Length, m_WritePipe);

            m_UsbDevice.Receive(out recvBuf, 64, out bytesTransferred, m_ReadPipe);

            sendString = "SYST:ADMINSTAT 0";
            m_UsbDevice.Send(sendString, sendString.Length, m_WritePipe);
            m_UsbDevice.Receive(out recvBuf, 64, out bytesTransferred, m_ReadPipe);

        }
    }
}
